/*
 * Keeps the add-in's license-area state in static fields and syncs it with a remote license-area
 * service over HTTP. GetAreas reads the used and maximum areas and derives AvailableArea,
 * including a percentage tolerance. SetArea closes each input polygon, drops ones that are too
 * short, that AGE_CHECK matches against a registered boundary or that fail reprojection to EPSG
 * 4326, then checks the total against AvailableArea, asks for confirmation and posts them. After a
 * successful post it calls GetAreas again and rebuilds LBndsCadastradas and the engine's allowed
 * limits from the response, so GetAreas should run first to set AvailableArea.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Teltano.FieldData;
using Newtonsoft.Json;
using Teltano.GeoAPI;
using AgroCADBaselib.LicenseArea;
using Point = Teltano.FieldData.Point;
using Teltano.Utils;
using AgroCADBaselib;

namespace AGAreaManager
{
    class DBase
    {
        /// <summary>
        /// Registered boundaries, each stored in UTM when the server points are lat/long and
        /// otherwise as received; SetArea compares new polygons against them and replaces the whole
        /// list after a successful post.
        /// </summary>
        internal static List<List<Point>> LBndsCadastradas = new List<List<Point>>();
        /// <summary>
        /// Starts at zero, so until GetAreas has run SetArea rejects any selection whose total area
        /// is above zero.
        /// </summary>
        internal static double AvailableArea { get; set; } = 0;
        internal static double BoughtArea { get; private set; } = 0;
        internal static double UsedArea = 0;
        internal static string unitOri = "ha";
        internal static string unitDest = "ha";
        /// <summary>
        /// Tolerance as a percentage of BoughtArea; it persists between calls and is only replaced
        /// by a nonzero argument to GetAreas.
        /// </summary>
        private static double Tolerance = 0;

        internal static GetLicenseAreasResponse GetAreas(double tolerance = 0)
        {
            GetLicenseAreasResponse response = null;

            try
            {
                // A zero argument keeps the stored tolerance, which is how SetArea's refresh
                // reuses it.
                if (tolerance != 0)
                {
                    Tolerance = tolerance;
                }
                response = LicenseAreaHTTP.GetLicenseAreas(Main.GetHttpCli());
                if (response == null)
                {
                    return response;
                }
                // A missing UsedArea or MaxArea counts as zero.
                UsedArea = response.UsedArea.HasValue ? response.UsedArea.Value : 0;
                BoughtArea = response.MaxArea.HasValue ? response.MaxArea.Value : 0;
                // Example: BoughtArea 100, Tolerance 5 and UsedArea 30 give 100 + 5 - 30 = 75; the
                // result goes negative when more is used than allowed.
                AvailableArea = BoughtArea + (BoughtArea * (Tolerance / 100)) - UsedArea;

                if (response.LicenseAreas == null)
                {
                    return response;
                }
            }
            catch (Exception ex)
            {
                // On an exception the error is shown and whatever response was assigned is
                // returned; fields set before the failure keep their new values.
                MessageBox.Show(ex.ToString());
            }
            return response;
        }

        /// <summary>
        /// Returns true only when the post succeeds. When LDescriptions has items it is indexed in
        /// parallel with LLPoints, so it needs at least as many entries. silentMode suppresses
        /// every message box, including the confirmation.
        /// </summary>
        internal static bool SetArea(List<List<Point>> LLPoints, string Description, int EPSG_IN, bool silentMode, List<string> LDescriptions = null)
        {
            try
            {
                bool problem = false;
                string SessionJsonString = Main.ReadSessionFile();
                if (string.IsNullOrEmpty(SessionJsonString))
                {
                    MessageBox.Show("Not Logged In", AREAS.str_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                string area_name = Description;
                double totalArea = 0;
                List<List<Point>> LLPsReload = new List<List<Point>>();
                List<LicenseAreaData> lareas = new List<LicenseAreaData>();
                int number = 0; //utilizado apenas para informar ao fazendeiro quantos limites foram cadastrados em um total de vários limites diferentes
                for (int i = 0; i < LLPoints.Count; i++)
                {
                    string area_name_i = area_name;
                    if (LDescriptions?.Count > 0)
                    {
                        area_name_i = LDescriptions[i];
                    }
                    List<Point> LP = LLPoints[i];
                    if (LP?.Count < 3)
                    {
                        continue;
                    }

                    List<Point> LPUtms = new List<Point>();
                    Point first_point = LP.FirstOrDefault();
                    Point last_point = LP.LastOrDefault();
                    // An open ring is closed by appending its first point to the caller's own
                    // list, so LLPoints[i] is changed too.
                    if (first_point.X != last_point.X || first_point.Y != last_point.Y)
                    {
                        LP.Add(LP.FirstOrDefault());
                    }
                    // Only the first point decides whether the polygon is lat/long; the UTM copy
                    // is used just for the comparison with registered boundaries.
                    if (LP[0].IsLatLong())
                    {
                        LPUtms = LP.ToUtm();
                    }
                    else
                    {
                        LPUtms = LP;
                    }
                    bool bInside = false;
                    foreach (List<Point> BndCadastrada in LBndsCadastradas)
                    {
                        // A true result against any registered boundary skips the polygon without
                        // setting problem, so it later counts as already registered.
                        if (AGE.AGENGINE.AGE_CHECK(LPUtms.ToCoordinateList_NTS(), BndCadastrada.ToCoordinateList_NTS(), 1, 0.8, true, false))
                        {
                            bInside = true;
                            break;
                        }
                    }
                    if (bInside)
                    {
                        continue;
                    }
                    // pFirst holds the first point before reprojection; if Reproject returns it
                    // unchanged the conversion is treated as failed. For 4326 input pFirst becomes
                    // a default Point, so the check matches only a default first point.
                    Point pFirst = LP[0];
                    if (EPSG_IN != 4326)
                    {
                        LP = CS_Convertion.Reproject(LP, EPSG_IN, 4326);
                    }
                    else
                    {
                        pFirst = new Point();
                    }
                    // A null result, a first point of (0, -90) or an unchanged first point marks
                    // the polygon as a problem and skips it.
                    if (LP == null || LP != null && LP[0].X == 0 && LP[0].Y == -90 || pFirst.Equals(LP?[0]))
                    {
                        problem = true;
                        continue;
                    }
                    // number counts polygons that passed every check, including ones whose area
                    // later turns out to be zero.
                    number++;

                    List<AgroCADBaselib.LicenseArea.Point> polyPoints = new List<AgroCADBaselib.LicenseArea.Point>();
                    foreach (Point p in LP)
                    {
                        polyPoints.Add(new AgroCADBaselib.LicenseArea.Point() { X = p.X, Y = p.Y });
                    }

                    double area_i = 0;

                    LLPsReload.Add(LP);
                    // The area comes from LLPoints[i], the input coordinates before reprojection,
                    // divided by 10000 and rounded to 4 decimals; for example 123456.78 becomes
                    // 12.3457.
                    area_i = Math.Round((double)LLPoints[i].Area() / 10000, 4);
                    totalArea += area_i;
                    // Zero-area polygons add nothing and are not posted, although they were
                    // counted in number.
                    if (area_i != 0)
                    {
                        byte[] wkb = AreaUtils.ToWKB(polyPoints);
                        lareas.Add(new LicenseAreaData()
                        {
                            WKB = wkb,
                            AreaSize = area_i,
                            AreaType = "BOUNDARY",
                            AttributesJSON = "{\"Name\": \"" + area_name_i + "\"}",
                            Points = polyPoints
                        });
                    }
                }
                double tapl = totalArea;
                // When the total exceeds AvailableArea nothing is posted, even in silent mode.
                if (tapl > AvailableArea)
                {
                    if (!silentMode)
                    {
                        MessageBox.Show("A área total selecionada ultrapassa o limite disponível.\n"
                                + "\nÁrea disponível: " + TeltanoMath.Area_Str(AvailableArea, DBase.unitOri, DBase.unitDest)
                                + "\nÁrea selelecionada: " + TeltanoMath.Area_Str(tapl, DBase.unitOri, DBase.unitDest),
                                AREAS.str_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }

                bool bNameNumbered = false;
                // Numbering happens only with more than one area and no descriptions: a
                // Description of "Field" gives "Field 001", "Field 002" and so on, replacing the
                // names set in the loop.
                if (lareas.Count > 1)
                {
                    if(LDescriptions == null || LDescriptions.Count == 0)
                    {
                        bNameNumbered = true;
                        for (int i = 0; i < lareas.Count; i++)
                        {
                            var area_i = lareas[i];
                            string area_name_i = area_name + " " + (i + 1).ToString("D3");
                            area_i.AttributesJSON = "{\"Name\": \"" + area_name_i + "\"}";
                        }
                    }                    
                }

                if (lareas.Count > 0)
                {
                    if (!silentMode)
                    {
                        if (MessageBox.Show(TeltanoMath.Area_Str(tapl, DBase.unitOri, DBase.unitDest) + " de área(s) válida(s) selecionada(s).\n"
                                + "Áreas cadastradas não podem ser excluídas.\n"
                                + "\nConfirma o cadastro?", AREAS.str_title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return false;
                        }
                    }

                    // OverwriteAll is false, so the new areas are sent without asking the server
                    // to replace all existing ones.
                    PostLicenseAreasRequest postlareas = new PostLicenseAreasRequest()
                    {
                        LicenseAreas = lareas,
                        OverwriteAll = false
                    };
                    bool boolres = LicenseAreaHTTP.PostLicenseAreas(Main.GetHttpCli(), postlareas);
                    if (boolres)
                    {
                        // Reloads the totals with the stored tolerance so AvailableArea reflects
                        // the areas just posted, then rebuilds the boundary list from the returned
                        // areas.
                        var response = GetAreas(Tolerance);
                        LBndsCadastradas = new List<List<Point>>();
                        List<string> lAreaBoundNames = new List<string>();
                        foreach (var larea in response.LicenseAreas)
                        {
                            AREAS.AttributesJSON attributesJSON = new AREAS.AttributesJSON();
                            string temp = larea.AttributesJSON;
                            // An empty attributes object gets the placeholder name instead of
                            // being deserialized.
                            if (temp != "{}")
                            {
                                attributesJSON = JsonConvert.DeserializeObject<AREAS.AttributesJSON>(temp);
                            }
                            else
                            {
                                attributesJSON.Name = AREAS.str_no_description;
                            }
                            List<Point> lp = new List<Point>();
                            // Points are decoded from the WKB and each lat/long point is converted
                            // to UTM, matching the UTM form SetArea uses for comparison.
                            larea.Points = AreaUtils.FromWKB(larea.WKB);
                            foreach (var p in larea.Points)
                            {
                                if (CoordinateSystemConversion.IsLatLong(p.X, p.Y))
                                {
                                    var pUTM = CoordinateSystemConversion.ToUtm(p.Y, p.X, false);
                                    lp.Add(pUTM);
                                }
                                else
                                {
                                    lp.Add(new Point(p.X, p.Y));
                                }
                            }
                            if (lp.Count > 0)
                            {
                                LBndsCadastradas.Add(lp);
                                lAreaBoundNames.Add(attributesJSON.Name);
                            }
                        }
                        // The engine's allowed limits and descriptions are only replaced when at
                        // least one boundary came back, so an empty response leaves the old ones
                        // in place.
                        if (LBndsCadastradas.Count > 0)
                        {
                            AGE.AGENGINE.AGE_ALLOWED_LIMITS = LBndsCadastradas;
                            AGE.AGENGINE.AGE_ALLOWED_DESCRIPTIONS = lAreaBoundNames;
                        }

                        if (!silentMode)
                        {
                            // A number below the input count means some polygons were skipped for
                            // any of the reasons above, yet the message reports the whole
                            // difference as already registered.
                            if (number < LLPoints.Count)
                            {
                                if (bNameNumbered)
                                {
                                    MessageBox.Show("Cadastrado com sucesso: " + number.ToString("D2") + "\n" + "Já cadastrado: " + (LLPoints.Count - number).ToString("D2"), AREAS.str_title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    MessageBox.Show("O limite selecionado já estava cadastrado", AREAS.str_title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                MessageBox.Show("Cadastro concluído com sucesso.", AREAS.str_title);
                            }
                        }
                    }
                    else
                    {
                        if (!silentMode)
                        {
                            MessageBox.Show("Upload Error. \"Post Result\" = " + boolres.ToString(), AREAS.str_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return boolres;
                    }
                    // The reload flag is set only on the successful post path.
                    AREAS.reloadFromServer = true;
                    return boolres;
                }
                else if (number == 0 & lareas.Count == 0)
                {
                    if (!silentMode)
                    {
                        // The message depends on whether any polygon failed reprojection and on
                        // whether one or several were selected.
                        if (!problem && LLPoints.Count == 1)
                        {
                            MessageBox.Show("O limite selecionado já estava cadastrado.", AREAS.str_title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else if (!problem && LLPoints.Count > 1)
                        {
                            MessageBox.Show("Os limites selecionados já estavam cadastrados.", AREAS.str_title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else if (problem && LLPoints.Count == 1)
                        {
                            MessageBox.Show("Erro ao cadastrar o limite selecionado!\n\n"
                            + "Possíveis causas:\n"
                            + "a) Sistema de coordenadas do projeto incorreto;\n"
                            + "b) O limite não está em uma área georreferenciada válida.", AREAS.str_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (problem && LLPoints.Count > 1)
                        {
                            MessageBox.Show("Erro ao cadastrar os limites selecionados!\n\n"
                                            + "Possíveis causas:\n"
                                            + "a) Sistema de coordenadas do projeto incorreto;\n"
                                            + "b) Os limites não estão em uma área georreferenciada válida.", AREAS.str_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the refresh after posting, makes the method
                // return false; the details are shown only outside silent mode.
                if (!silentMode)
                {
                    MessageBox.Show(ex.ToString());
                }
                return false;
            }
        }
    }
}
