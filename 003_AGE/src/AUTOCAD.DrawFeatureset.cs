/*
 * Draws a field-data featureset into the active AutoCAD drawing, putting each geometry type on its
 * own field layer and optionally attaching each feature's attributes as Map 3D object data. The
 * single method dispatches on the featureset's geometry type. For points, lines and single
 * polygons it first flattens every feature into lists of X/Y/Z coordinate triples, with a parallel
 * list of attribute sets. A second pass then creates the drawing entities and attaches the
 * matching attribute record by index. Multipolygons are flattened and drawn one feature at a time,
 * and a progress form plus a wait cursor are kept up while work runs.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.Gis.Map.Constants;
using Autodesk.Gis.Map.Project;
using static Autodesk.Gis.Map.HostMapApplicationServices;

using Teltano.GeoAPI;
using Teltano.FieldData;
using System.IO;


namespace AGE {
    public partial class AUTOCAD {        

        /// <summary>
        /// Returns true once a supported geometry type has been drawn, and false for any other type
        /// or when an AutoCAD runtime exception is caught. ADDATTS is a by-value copy, so switching
        /// it off below affects only this call. Every drawing case creates its own object data
        /// table, named per call, before any entity is drawn. CriaODTable builds that table from
        /// the first feature's attributes, so every later feature is assumed to carry compatible
        /// attributes.
        /// </summary>
        private bool drawFeatureset(Featureset fs, bool ADDATTS)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            // This instance is replaced in each geometry case, so the catch block always closes
            // whichever progress form is current; before a case runs it closes this unshown one.
            PROGRESS pro = new PROGRESS();

            try
            {                

                // Attribute attachment is dropped when the first feature has an empty attribute
                // list, since there would be no fields to build a table from. A null list makes
                // the null-conditional comparison false, so ADDATTS stays on in that case.
                if (ADDATTS && fs?.Features.Count>0)
                {
                    if (fs.Features[0].Attributes?.Count == 0)
                    {
                        ADDATTS = false;
                    }
                }

                GeometryType t = fs.GeometryType;

                switch (t)
                {
                    
                    
                    case GeometryType.Point:


                        // Cria_Layer is called with the point layer name and colour before any
                        // point is created on that layer.
                        Cria_Layer(AGENGINE.LAY_FIELD_POINTS, AGENGINE.RGB_FIELD_POINTS);

                        Autodesk.Gis.Map.ObjectData.Table tb = null;

                        if (ADDATTS)
                        {
                            // Only the point case guards table creation. If it fails, tb stays
                            // null and is still passed to AnexaOD for every point.
                            try
                            {

                                // Path.GetTempFileName creates a uniquely named temp file, and its
                                // name, upper-cased with the first three characters dropped, makes
                                // the table name unique for this call. Repeated imports therefore
                                // never collide on an existing table name.
                                String TABELA_OD = "AGK-PTO-" + System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetTempFileName()).ToUpper().Substring(3);
                                CriaODTable(((Teltano.GeoAPI.Point)fs.Features[0]).Attributes, TABELA_OD);
                                tb = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables[TABELA_OD];
                            }
                            catch {  }
                        }


                        // pontos and attrPonto are filled in step, so index n in one always
                        // matches index n in the other when the attributes are attached later.
                        List<List<double>> pontos = new List<List<double>>();
                        List<List<Teltano.GeoAPI.Attribute>> attrPonto = new List<List<Teltano.GeoAPI.Attribute>>();

                        // The progress bar runs from 0 to the feature count, one step per feature,
                        // so Value never passes Maximum.
                        pro = new PROGRESS();
                        pro.Show();
                        pro.andamento.Maximum = fs.Features.Count;
                        pro.andamento.Minimum = 0;
                        pro.andamento.Value = 0;
                        pro.txtAndamento.Text = AGK_Translation_Loader.I18n.TXT("@GOFARM_string5");
                        pro.txtAndamento.Refresh();

                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                        foreach (Object obj in fs.Features)
                        {

                            // A feature that is not a GeoAPI Point throws InvalidCastException
                            // here. The catch below handles only AutoCAD runtime exceptions, so
                            // that error leaves the method.
                            Teltano.GeoAPI.Point ponto = (Teltano.GeoAPI.Point)obj;
                                                        
                            pro.andamento.Value = pro.andamento.Value + 1;

                            List<double> pao = new List<double>();
                            pao.Add(ponto.point.X);
                            pao.Add(ponto.point.Y);
                            // Z is nullable, and a missing height is stored as 0. Every triple is
                            // always [X, Y, Z]; for example, a point at (10, 20) with no Z becomes
                            // [10, 20, 0].
                            if (ponto.point.Z != null)
                            {
                                pao.Add((double)ponto.point.Z);
                            } else
                            {
                                pao.Add(0);
                            }



                            if (pao.Count > 0)
                            {
                                pontos.Add(pao);
                                attrPonto.Add(ponto.Attributes);
                                
                            }

                        }

                        

                        // The bar is reset for the drawing pass and sized to the number of
                        // collected points.
                        pro.andamento.Maximum = pontos.Count;
                        pro.andamento.Minimum = 0;
                        pro.andamento.Value = 0;
                        pro.txtAndamento.Text = AGK_Translation_Loader.I18n.TXT("@GOFARM_string5");
                        pro.txtAndamento.Refresh();


                        int c = 0;

                        foreach (List<double> apt in pontos)
                        {

                            pro.andamento.Value = pro.andamento.Value + 1;


                            // CriaPT draws the triple on the field points layer and returns the
                            // new entity's id, which the attachment step needs.
                            ObjectId pt = CriaPT(apt, AGENGINE.LAY_FIELD_POINTS);

                             
                                                        
                            if (ADDATTS)
                            {
                                // c advances once per point whether or not attributes are
                                // attached, which keeps it aligned with attrPonto.
                                AnexaOD(pt, attrPonto[c], tb);
                            }
                            
                            c += 1;                        

                        }

                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        pro.Close();
                        
                        return true;
                                        
                    


                    case GeometryType.LineString:

                        // Lines go on their own layer and colour, separate from points and
                        // polygons.
                        Cria_Layer(AGENGINE.LAY_FIELD_LINES, AGENGINE.RGB_FIELD_LINES);

                        Autodesk.Gis.Map.ObjectData.Table line_od = null;

                        if (ADDATTS)
                        {
                            // The table is built the same way as for points but with a line
                            // prefix. There is no try here, so an AutoCAD runtime exception from
                            // table creation ends the method through the outer catch.
                            String TABELA_LIN_OD = "AGK-LIN-" + Path.GetFileNameWithoutExtension(System.IO.Path.GetTempFileName()).ToUpper().Substring(3);

                            CriaODTable(((Teltano.GeoAPI.Line)fs.Features[0]).Attributes, TABELA_LIN_OD);
                            line_od = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables[TABELA_LIN_OD];
                        }





                        // Each entry is one line's vertex list (a list of [X, Y, Z] triples),
                        // paired by index with that line's attributes in attrLinha.
                        List<List<List<double>>> paraComps = new List<List<List<double>>>();

                        List<List<Teltano.GeoAPI.Attribute>> attrLinha = new List<List<Teltano.GeoAPI.Attribute>>();
                        
                        pro = new PROGRESS();
                        pro.Show();
                        pro.andamento.Maximum = fs.Features.Count;
                        pro.andamento.Minimum = 0;
                        pro.andamento.Value = 0;
                        pro.txtAndamento.Text = AGK_Translation_Loader.I18n.TXT("@GOFARM_string5");
                        pro.txtAndamento.Refresh();

                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;


                        foreach (Object obj in fs.Features)
                        {

                            Teltano.GeoAPI.Line feat = (Teltano.GeoAPI.Line)obj;

                            pro.andamento.Value = pro.andamento.Value + 1;

                            List<List<double>> comp = new List<List<double>>();

                            // Vertices are copied in their stored order, with a missing Z replaced
                            // by 0, as for points.
                            foreach (Teltano.FieldData.Point ponto in feat.Points)
                            {
                                List<double> dd = new List<double>();
                                dd.Add(ponto.X);
                                dd.Add(ponto.Y);
                                if (ponto.Z != null)
                                {
                                    dd.Add((double)ponto.Z);
                                } else
                                {
                                    dd.Add(0);
                                }

                                
                                comp.Add(dd);
                            }
                                                      

                            // A line with no vertices is skipped in both lists together, so later
                            // indexes stay paired. Three features where the middle one is empty
                            // give two entries, holding the first and third features' attributes.
                            if (comp.Count>0) {
                                paraComps.Add(comp);
                                attrLinha.Add(feat.Attributes);
                            }
                        }

                        

                        // The drawing pass is sized to the non-empty lines only, which can be
                        // fewer than the feature count.
                        pro.andamento.Maximum = paraComps.Count;
                        pro.andamento.Minimum = 0;
                        pro.andamento.Value = 0;
                        pro.txtAndamento.Text = AGK_Translation_Loader.I18n.TXT("@GOFARM_string5");
                        pro.txtAndamento.Refresh();

                        
                        int a = 0;


                        foreach (List<List<double>> lista in paraComps)
                        {

                            pro.andamento.Value = pro.andamento.Value + 1;

                            // Lines pass false as CriaPL's last argument, while the polygon cases
                            // pass true.
                            ObjectId pl = CriaPL(lista, AGENGINE.LAY_FIELD_LINES, false);


                            
                            if (ADDATTS)
                            {
                                AnexaOD(pl, attrLinha[a], line_od);                                
                            }
                            
                            a += 1;
                        }
                        
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        pro.Close();
                        return true;
                                        
                    
                    // The braces give this case its own scope. The multipolygon case declares
                    // comps, i and pl inside nested blocks, and without a separate scope here
                    // those names would clash with the ones declared below.
                    case GeometryType.Polygon:
                    {


                        Cria_Layer(AGENGINE.LAY_FIELD_POLYGONS, AGENGINE.RGB_FIELD_POLYGONS);

                        Autodesk.Gis.Map.ObjectData.Table pol_od = null;

                        if (ADDATTS)
                        {
                            String TABELA_POL_OD = "AGK-POL-" + System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetTempFileName()).ToUpper().Substring(3);
                            CriaODTable(((Teltano.GeoAPI.Polygon)fs.Features[0]).Attributes, TABELA_POL_OD);

                            pol_od = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables[TABELA_POL_OD];
                        }


                        // Each ring of a polygon becomes its own entry, so comps can hold more
                        // entries than there are features.
                        List<List<List<double>>> comps = new List<List<List<double>>>();
                        List<List<Teltano.GeoAPI.Attribute>> attrPoly = new List<List<Teltano.GeoAPI.Attribute>>();


                        pro = new PROGRESS();
                        pro.Show();
                        pro.andamento.Maximum = fs.Features.Count;
                        pro.andamento.Minimum = 0;
                        pro.andamento.Value = 0;
                        pro.txtAndamento.Text = AGK_Translation_Loader.I18n.TXT("@GOFARM_string5");
                        pro.txtAndamento.Refresh();

                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                        foreach (Object obj in fs.Features)
                        {
                            Teltano.GeoAPI.Polygon poly = (Teltano.GeoAPI.Polygon)obj;

                            
                            // Progress in this pass counts features, not rings.
                            pro.andamento.Value = pro.andamento.Value + 1;

                            //Adiciona o anel de fora primeiro

                            List<List<double>> _ff = new List<List<double>>();

                            foreach (Teltano.FieldData.Point ponto in poly.OuterRing)
                            {

                                List<double> dd = new List<double>();
                                dd.Add(ponto.X);
                                dd.Add(ponto.Y);
                                if (ponto.Z != null)
                                {
                                    dd.Add((double)ponto.Z);
                                }
                                else
                                {
                                    dd.Add(0);
                                }

                                // The outer ring is added before the inner rings, so each
                                // polygon's shell is drawn ahead of its holes.
                                _ff.Add(dd);
                            }

                            // An empty outer ring is skipped, but the polygon's inner rings are
                            // still processed below.
                            if (_ff.Count > 0)
                            {
                                comps.Add(_ff);
                                attrPoly.Add(poly.Attributes);                                
                            }


                            //adicionar o anel de dentro depois
                            foreach (Teltano.GeoAPI.Ring ring in poly.InnerRings)
                            {
                                // Each inner ring is turned into its own vertex list, in the same
                                // triple format as the outer ring.
                                List<List<Double>> holds = new List<List<double>>();

                                foreach (Teltano.FieldData.Point ponto in ring.Points)
                                {
                                    List<double> dd = new List<double>();
                                    dd.Add(ponto.X);
                                    dd.Add(ponto.Y);
                                    if (ponto.Z != null)
                                    {
                                        dd.Add((double)ponto.Z);
                                    }
                                    else
                                    {
                                        dd.Add(0);
                                    }

                                    holds.Add(dd);
                                }

                                if (holds.Count > 0)
                                {
                                    comps.Add(holds);
                                    // Every hole gets a copy of the parent polygon's attributes. A
                                    // polygon with one outer ring and two holes yields three
                                    // entries and three separate polylines, each with the same
                                    // object data record.
                                    attrPoly.Add(poly.Attributes);                                    
                                }
                                
                                
                            }

                        }


                        
                        // The drawing pass is sized to the total number of rings collected, not to
                        // the number of features.
                        pro.andamento.Maximum = comps.Count;
                        pro.andamento.Minimum = 0;
                        pro.andamento.Value = 0;
                        pro.txtAndamento.Text = AGK_Translation_Loader.I18n.TXT("@GOFARM_string5");
                        pro.txtAndamento.Refresh();


                        int i = 0;

                        foreach (List<List<double>> paraPoly in comps)
                        {
                            pro.andamento.Value = pro.andamento.Value + 1;

                            // Outer rings and holes are drawn the same way, as separate polylines
                            // on the polygon layer; no link between a shell and its holes is kept.
                            ObjectId pl = CriaPL(paraPoly, AGENGINE.LAY_FIELD_POLYGONS, true);
                            
                            if (ADDATTS)
                            {                             
                                // i follows comps one entry at a time, so attrPoly[i] is the
                                // attribute set of the polygon that ring came from.
                                AnexaOD(pl, attrPoly[i], pol_od);                                
                            }
                            i += 1;
                        }
                                                
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        pro.Close();

                        return true;
                    }
                                        
                    


                    case GeometryType.MultiPolygon:


                        // Multipolygons share the polygon layer and colour, but they get their own
                        // table name prefix.
                        Cria_Layer(AGENGINE.LAY_FIELD_POLYGONS, AGENGINE.RGB_FIELD_POLYGONS);

                        Autodesk.Gis.Map.ObjectData.Table mpol_od = null;

                        if (ADDATTS)
                        {
                            String TABELA_MPOL_OD = "AGK-MPO-" + System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetTempFileName()).ToUpper().Substring(3);
                            CriaODTable(((Teltano.GeoAPI.MultiPolygon)fs.Features[0]).Attributes, TABELA_MPOL_OD);

                            mpol_od = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables[TABELA_MPOL_OD];
                        }




                        // Here the bar covers only features, because there is no separate drawing
                        // pass. Each multipolygon is drawn as soon as it has been flattened.
                        pro = new PROGRESS();
                        pro.Show();
                        pro.andamento.Maximum = fs.Features.Count;
                        pro.andamento.Minimum = 0;
                        pro.andamento.Value = 0;
                        pro.txtAndamento.Text = AGK_Translation_Loader.I18n.TXT("@GOFARM_string5");
                        pro.txtAndamento.Refresh();

                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                        foreach (Object obj in fs.Features)
                        {
                            Teltano.GeoAPI.MultiPolygon mpoli = (Teltano.GeoAPI.MultiPolygon)obj;

                            
                            pro.andamento.Value = pro.andamento.Value + 1;

                            // These lists are rebuilt for each feature, so they hold only the
                            // current multipolygon's rings, and memory does not grow with the
                            // whole featureset.
                            List<List<List<double>>> comps = new List<List<List<double>>>();
                            List< List <Teltano.GeoAPI.Attribute>> attrs = new List<List<Teltano.GeoAPI.Attribute>>();

                            foreach (Teltano.GeoAPI.Polygon poly in mpoli.Polygons)
                            {                                
                                //Adiciona o anel de fora primeiro

                                List<List<double>> _ff = new List<List<double>>();

                                // Each member polygon contributes its outer ring first and then
                                // its holes, in the same way as the single-polygon case.
                                foreach (Teltano.FieldData.Point ponto in poly.OuterRing)
                                {

                                    List<double> dd = new List<double>();
                                    dd.Add(ponto.X);
                                    dd.Add(ponto.Y);

                                    if (ponto.Z != null)
                                    {
                                        dd.Add((double)ponto.Z);
                                    }
                                    else
                                    {
                                        dd.Add(0);
                                    }


                                    _ff.Add(dd);
                                }

                                if (_ff.Count > 0)
                                {
                                    comps.Add(_ff);
                                    // Attributes come from the multipolygon, not from the member
                                    // polygon, so every ring of every part gets the same record.
                                    attrs.Add(mpoli.Attributes);
                                }


                                //adicionar o anel de dentro depois
                                foreach (Teltano.GeoAPI.Ring ring in poly.InnerRings)
                                {
                                    List<List<Double>> holds = new List<List<double>>();

                                    foreach (Teltano.FieldData.Point ponto in ring.Points)
                                    {
                                        List<double> dd = new List<double>();
                                        dd.Add(ponto.X);
                                        dd.Add(ponto.Y);
                                        if (ponto.Z != null)
                                        {
                                            dd.Add((double)ponto.Z);
                                        }
                                        else
                                        {
                                            dd.Add(0);
                                        }

                                        holds.Add(dd);
                                    }

                                    if (holds.Count > 0)
                                    {
                                        comps.Add(holds);
                                        // A multipolygon with two parts, each with one hole,
                                        // produces four entries here, all with the feature's
                                        // attributes.
                                        attrs.Add(mpoli.Attributes);
                                    }


                                }


                            }
                                        
                            // The index restarts at 0 for each feature because attrs holds only
                            // this feature's entries.
                            int i = 0;
                            foreach (List<List<double>> paraPoly in comps)
                            {
                                ObjectId pl = CriaPL(paraPoly, AGENGINE.LAY_FIELD_POLYGONS, true);
                                
                                                                
                                if (ADDATTS)
                                {
                                    AnexaOD(pl, attrs[i], mpol_od);                                   
                                }
                                i += 1;
                            }
                        }

                        // The cursor is restored and the progress form closed only after every
                        // feature has been drawn.
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        pro.Close();
                        return true;

                    // Any other geometry type draws nothing and falls through to return false.
                    default:
                        break;
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception Ex)
            {
                // Only AutoCAD runtime exceptions are handled here. They restore the cursor, close
                // the current progress form and print the message to the command line before false
                // is returned. Other exception types skip this cleanup and leave the method.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                pro.Close();
                ed.WriteMessage(Ex.Message.ToString() + "\n");
            }

            // This is reached only from the default branch or after a caught exception, because
            // every drawing case returns true on its own.
            return false;
        }
        
    }
}
