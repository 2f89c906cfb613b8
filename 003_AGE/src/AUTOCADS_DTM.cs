/*
 * Runs the GODTM terrain model command as a loop around the DTM dialog. Saved options DTM_01 to
 * DTM_14 are read from the drawing's custom fields, six terrain layers are set up, and the surface
 * points are loaded before the dialog opens. The dialog's choices come back through
 * AGENGINE._dtmRet and are written back to the same fields whatever the result. RETURN then picks
 * an action: show the surface, reset, remove or add points, or select a boundary. Any nonzero
 * result rebuilds points and triangles and calls the command again, so the dialog reopens until it
 * returns 0.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Geometries;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AGE
{
    public partial class AUTOCAD
    {
        [CommandMethod("GODTM")]
        public void aeDTM()
        {
            /////////////////////////////////////////
            //  Login validation
            /////////////////////////////////////////
            if (!Teltano.LicenseSystem.CheckLogin()) return;

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            //  Load the last DTM parameters.
            DTM.AGE_DTM_PARAMETERS = ReadCustomFields(db, new List<string>() { "DTM_01", "DTM_02", "DTM_03", "DTM_04", "DTM_05", "DTM_06", "DTM_07", "DTM_08", "DTM_09", "DTM_10", "DTM_11", "DTM_12", "DTM_13", "DTM_14" });

            //  Create DTM layers.
            Cria_Layer(AGENGINE.LAY_TERRAIN_POINTS, AGENGINE.RGB_TERRAIN_POINTS);
            // These layers are set up on every pass, including each reopening of the dialog
            // through the recursive call at the end.
            Cria_Layer(AGENGINE.LAY_TERRAIN_TRIANGLES, AGENGINE.RGB_TERRAIN_TRIANGLES);
            Cria_Layer(AGENGINE.LAY_TERRAIN_BOUNDARIES, AGENGINE.RGB_TERRAIN_BOUNDARIES);
            Cria_Layer(AGENGINE.LAY_TERRAIN_MASKS, AGENGINE.RGB_TERRAIN_MASKS);
            Cria_Layer(AGENGINE.LAY_TERRAIN_SLOPEARROWS, AGENGINE.RGB_TERRAIN_SLOPEARROWS);
            Cria_Layer(AGENGINE.LAY_TERRAIN_CONTOURS, AGENGINE.RGB_TERRAIN_CONTOURS);

            //  Load DTM points.
            if (DTM.AGE_DTM_PARAMETERS[9] == "1")
            {
                // Index 9 of the zero-based parameter list is DTM_10, the value saved from SELLIM.
                // A stored "1" therefore loads the points with that flag set, and anything else
                // loads them with false.
                AGENGINE.AGE_TERRAIN_POINTS = GetSurfacePoints(true);
            }
            else
            {
                AGENGINE.AGE_TERRAIN_POINTS = GetSurfacePoints(false);
            }

            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new DTM());

            // Every field is read whatever RETURN holds, because the settings below are saved even
            // when the dialog returns 0.
            int RET = AGENGINE._dtmRet.RETURN;
            bool LIMTRI = AGENGINE._dtmRet.LIMTRI;
            // MAXTRI goes straight into the shared AGENGINE.AGE_TERRAIN_MAXEDGE rather than a
            // local, and DTM_09 is saved from that field below.
            AGENGINE.AGE_TERRAIN_MAXEDGE = AGENGINE._dtmRet.MAXTRI;
            bool FIXARROWSZ = AGENGINE._dtmRet.FIXARROWSZ;
            double ARROWSZ = AGENGINE._dtmRet.ARROWSZ;
            double DVCURVAS = AGENGINE._dtmRet.DVCURVAS;
            int IMESTRAS = AGENGINE._dtmRet.IMESTRAS;
            bool SELLIM = AGENGINE._dtmRet.SELLIM;
            bool SHOW_LIM = AGENGINE._dtmRet.SHOW_LIM;
            bool SHOW_TRI = AGENGINE._dtmRet.SHOW_TRI;
            bool SHOW_CUR = AGENGINE._dtmRet.SHOW_CUR;
            bool SHOW_PTS = AGENGINE._dtmRet.SHOW_PTS;
            bool SHOW_ELE = AGENGINE._dtmRet.SHOW_ELE;
            bool SHOW_DEC = AGENGINE._dtmRet.SHOW_DEC;
            bool SHOW_SET = AGENGINE._dtmRet.SHOW_SET;

            // Each entry is a name/value pair. Booleans become "1" or "0", matching the test on
            // DTM_10 above, so the next run restores what the user left.
            List<List<string>> settings = new List<List<string>>();

            if (SHOW_LIM)
            {
                settings.Add(new List<string>() { "DTM_01", "1" });
            }
            else
            {
                settings.Add(new List<string>() { "DTM_01", "0" });
            }

            if (SHOW_PTS)
            {
                settings.Add(new List<string>() { "DTM_02", "1" });
            }
            else
            {
                settings.Add(new List<string>() { "DTM_02", "0" });
            }

            if (SHOW_TRI)
            {
                settings.Add(new List<string>() { "DTM_03", "1" });
            }
            else
            {
                settings.Add(new List<string>() { "DTM_03", "0" });
            }

            if (SHOW_CUR)
            {
                settings.Add(new List<string>() { "DTM_04", "1" });
            }
            else
            {
                settings.Add(new List<string>() { "DTM_04", "0" });
            }

            if (SHOW_ELE)
            {
                settings.Add(new List<string>() { "DTM_05", "1" });
            }
            else
            {
                settings.Add(new List<string>() { "DTM_05", "0" });
            }

            if (SHOW_DEC)
            {
                settings.Add(new List<string>() { "DTM_06", "1" });
            }
            else
            {
                settings.Add(new List<string>() { "DTM_06", "0" });
            }

            if (SHOW_SET)
            {
                settings.Add(new List<string>() { "DTM_07", "1" });
            }
            else
            {
                settings.Add(new List<string>() { "DTM_07", "0" });
            }

            if (LIMTRI)
            {
                settings.Add(new List<string>() { "DTM_08", "1" });
            }
            else
            {
                settings.Add(new List<string>() { "DTM_08", "0" });
            }

            // Numbers are stored with two decimals in the current culture; for example, a maximum
            // edge of 12.345 is saved as "12.35". The count IMESTRAS is stored as a whole number.
            settings.Add(new List<string>() { "DTM_09", AGENGINE.AGE_TERRAIN_MAXEDGE.ToString("0.00") });

            if (SELLIM)
            {
                settings.Add(new List<string>() { "DTM_10", "1" });
            }
            else
            {
                settings.Add(new List<string>() { "DTM_10", "0" });
            }

            settings.Add(new List<string>() { "DTM_11", DVCURVAS.ToString("0.00") });

            settings.Add(new List<string>() { "DTM_12", IMESTRAS.ToString("0") });

            if (FIXARROWSZ)
            {
                settings.Add(new List<string>() { "DTM_13", "1" });
            }
            else
            {
                settings.Add(new List<string>() { "DTM_13", "0" });
            }

            settings.Add(new List<string>() { "DTM_14", ARROWSZ.ToString("0.00") });

            // Saving happens before RETURN is checked, so even a result of 0 keeps the user's last
            // choices.
            WriteCustomFields(db, settings);

            // The RETURN codes 1 to 5 exclude each other, and only code 1 passes the display
            // options on to aeSurface_Show.
            if (RET == 1)
            {
                aeSurface_Show(doc, db, ed, SELLIM, true, LIMTRI, SHOW_LIM, SHOW_TRI, SHOW_CUR, SHOW_PTS, SHOW_ELE, SHOW_DEC, SHOW_SET, FIXARROWSZ, ARROWSZ, DVCURVAS, IMESTRAS);
            }

            if (RET == 2)
            {
                aeSurface_ResetPts(db, ed);
            }

            if (RET == 3)
            {
                aeSurface_RemovePts(db, ed);
            }

            if (RET == 4)
            {
                aeSurface_AddPts(db, ed);
            }

            if (RET == 5)
            {
                aeSelectBoundary(db, ed);
            }

            // After any action, the points are reloaded with the current SELLIM and the triangles
            // are rebuilt with LIMTRI. Then aeDTM calls itself to reopen the dialog; each round
            // adds a stack frame until the dialog returns 0.
            if (RET != 0)
            {
                AGENGINE.AGE_TERRAIN_POINTS = GetSurfacePoints(SELLIM);
                AGENGINE.AGE_TERRAIN_TRIANGLES = AGENGINE.AGE_DTM_CREATE(LIMTRI);
                aeDTM();
            }
        }
    }
}
