/*
 * Civil 3D commands that color the first surface of the drawing by elevation or slope, and set the
 * "TERRENO" surface style to show that analysis. Each command passes a license check, opens one
 * transaction, asks for a band count, a percent limit or an arrow scale where it needs one, and
 * writes analysis ranges to the surface. It then switches the style's plan-view components so that
 * only the chosen analysis and the exterior boundary stay visible, while triangles stay visible in
 * model view. Slope classes come from a two-class split at a limit, from evenly spaced classes
 * built by CalculateSlopeRegions, or from a settings file read by CustomSlopes, which the arrow
 * toggle also uses. Exceptions inside a command's try block are written to the command line and
 * the transaction is aborted.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using AGK_Translation_Loader;
using Microsoft.VisualBasic;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using Microsoft.VisualBasic.CompilerServices;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Comandos
{
    public partial class Comandos
    {
        /// <summary>
        /// Elevation analysis: asks for a band count from 1 to 50, writes elevation ranges to the
        /// first surface, then rebuilds the surface and commits. It does nothing unless the
        /// "TERRENO" style exists.
        /// </summary>
        [CommandMethod("AgkElv")]
        public void ElevAnalysis()
        {
            // When the license check does not return true, the command ends silently without
            // touching the drawing.
            if (Teltano.LicenseSystem.CheckLogin() == true) {

                // Makes the legacy code-page encodings available through Encoding.GetEncoding for
                // the rest of the process.
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

                CivilDocument cdoc = CivilApplication.ActiveDocument;
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Editor editor = doc.Editor;
                if (cdoc.Styles.SurfaceStyles.Contains("TERRENO"))
                {
                    // All surface and style edits share this one transaction. Leaving the using
                    // block without Commit aborts it, so early returns and rejected input leave
                    // the drawing unchanged.
                    using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // Empty input, zero and negative values are refused at the prompt, so
                            // a value that gets through is at least 1.
                            PromptIntegerOptions pko = new PromptIntegerOptions("\n" + I18n.TXT("@cmd_string17"));
                            pko.AllowNone = false;
                            pko.AllowZero = false;
                            pko.AllowNegative = false;

                            PromptIntegerResult stepsResult = editor.GetInteger(pko);
                            // Escape returns while the transaction is still uncommitted, and
                            // disposing it rolls everything back.
                            if (stepsResult.Status == PromptStatus.Cancel)
                            {
                                return;
                            }
                            int steps = Conversions.ToInteger(stepsResult.Value.ToString());
                            // Counts above 50 are rejected with a message box. That branch never
                            // commits, so nothing is written.
                            if (steps <= 50)
                            {
                                // Only the first surface id of the document is used, whatever its
                                // name. If that surface is not a TIN surface, the cast throws and
                                // the catch below reports it.
                                TinSurface surface = ((TinSurface)cdoc.GetSurfaceIds()[0].GetObject(OpenMode.ForWrite));
                                surface.Analysis.GetElevationData();

                                {
                                    // Ranges are built from the surface and the validated count of
                                    // 1 to 50.
                                    surface.Analysis.SetElevationData(CalculateElevationRegions(
                                        surface,
                                        steps,
                                        150
                                    ));

                                    if (cdoc.Styles.SurfaceStyles.Contains("TERRENO"))
                                    {
                                        // These settings change the style object itself, so every
                                        // surface that uses "TERRENO" shows the same components,
                                        // not just the one analyzed here.
                                        SurfaceStyle style = (SurfaceStyle)cdoc.Styles.SurfaceStyles["TERRENO"].GetObject(OpenMode.ForWrite);

                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.Elevations).Visible = true;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.Triangles).Visible = false;
                                        style.GetDisplayStyleModel(SurfaceDisplayStyleType.Triangles).Visible = true;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.Border).Visible = false;
                                        style.BoundaryStyle.DisplayExteriorBoundaries = true;
                                        style.BoundaryStyle.DisplayInteriorBoundaries = false;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour).Visible = false;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.MinorContour).Visible = false;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.UserContours).Visible = false;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.Directions).Visible = false;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.Elevations).Visible = true;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.Slopes).Visible = false;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.SlopeArrows).Visible = false;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.Watersheds).Visible = false;
                                    }

                                    // The rebuild runs before the commit, so a failure here is
                                    // reported by the catch below and the transaction is aborted.
                                    surface.Rebuild();
                                    trans.Commit();
                                }
                            }
                            else
                            {
                                Interaction.MsgBox(I18n.TXT("@cmd_string18"), MsgBoxStyle.OkOnly);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // The localized prefix is followed by the exception text. The abort
                            // then drops any analysis data or style changes already made in this
                            // transaction.
                            editor.WriteMessage(I18n.TXT("@cmd_string19") + " {0}", new object[] { ex.Message });
                            trans.Abort();
                        }
                    }
                }
            
            
            }
        }

        /// <summary>
        /// Two-class slope map: slopes up to a percent limit are drawn green and steeper slopes
        /// red. Unlike the other commands, it runs even without a "TERRENO" style and then only
        /// changes the surface analysis.
        /// </summary>
        [CommandMethod("AgkMec")]
        public void TemaMecaniz()
        {
            if (Teltano.LicenseSystem.CheckLogin() == true) {

                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

                CivilDocument cdoc = CivilApplication.ActiveDocument;
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Editor editor = doc.Editor;

                using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        PromptIntegerOptions pko = new PromptIntegerOptions("\n" + I18n.TXT("@cmd_string20"));
                        pko.AllowNone = true;
                        pko.AllowZero = false;
                        pko.AllowNegative = false;

                        // The limit is a whole percent. Pressing Enter gives 0, which falls back
                        // to 12%. Escape ends the command with nothing changed.
                        PromptIntegerResult limiteResult = editor.GetInteger(pko);
                        if (limiteResult.Status == PromptStatus.Cancel)
                        {
                            return;
                        }
                        // Zero and negative values are refused at the prompt, so the only way to
                        // get 0 here is the Enter fallback described above.
                        int limite = Conversions.ToInteger(limiteResult.Value.ToString());
                        if (limite == 0)
                        {
                            limite = 12;
                        }

                        {
                            // The first surface id of the document is analyzed. A non-TIN surface
                            // makes the cast throw, which the catch reports.
                            ObjectId surfaceId = cdoc.GetSurfaceIds()[0];
                            TinSurface surface = ((TinSurface)surfaceId.GetObject(OpenMode.ForWrite));
                            TerrainSurfaceProperties props = surface.GetTerrainProperties();
                            // Exactly two classes split at limite/100, because surface slopes are
                            // fractions. With the default 12 and a surface from 0.01 to 0.40, the
                            // classes are 0.01 to 0.12 in ACI 3 (green) and 0.12 to 0.40 in ACI 1
                            // (red).
                            SurfaceAnalysisSlopeData[] arr = new SurfaceAnalysisSlopeData[2];
                            arr[0] = new SurfaceAnalysisSlopeData(props.MinimumGradeOrSlope, limite / 100d, Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 3));
                            arr[1] = new SurfaceAnalysisSlopeData(limite / 100d, props.MaximumGradeOrSlope, Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 1));

                            // The current slope ranges are read and the result discarded. The next
                            // call installs the two new classes.
                            surface.Analysis.GetSlopeData();
                            surface.Analysis.SetSlopeData(arr);

                            // The style is changed only if it exists. The surface analysis above
                            // is committed either way.
                            if (cdoc.Styles.SurfaceStyles.Contains("TERRENO"))
                            {
                                SurfaceStyle style = (SurfaceStyle)cdoc.Styles.SurfaceStyles["TERRENO"].GetObject(OpenMode.ForWrite);

                                style.GetDisplayStylePlan(SurfaceDisplayStyleType.Slopes).Visible = true;
                                style.GetDisplayStylePlan(SurfaceDisplayStyleType.Triangles).Visible = false;
                                style.GetDisplayStyleModel(SurfaceDisplayStyleType.Triangles).Visible = true;
                                style.GetDisplayStylePlan(SurfaceDisplayStyleType.Border).Visible = false;
                                style.BoundaryStyle.DisplayExteriorBoundaries = true;
                                style.BoundaryStyle.DisplayInteriorBoundaries = false;
                                style.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour).Visible = false;
                                style.GetDisplayStylePlan(SurfaceDisplayStyleType.MinorContour).Visible = false;
                                style.GetDisplayStylePlan(SurfaceDisplayStyleType.UserContours).Visible = false;
                                style.GetDisplayStylePlan(SurfaceDisplayStyleType.Directions).Visible = false;
                                style.GetDisplayStylePlan(SurfaceDisplayStyleType.Elevations).Visible = false;
                                style.GetDisplayStylePlan(SurfaceDisplayStyleType.Slopes).Visible = true;
                                style.GetDisplayStylePlan(SurfaceDisplayStyleType.SlopeArrows).Visible = false;
                                style.GetDisplayStylePlan(SurfaceDisplayStyleType.Watersheds).Visible = false;
                            }

                            // No rebuild is requested here, unlike the elevation command. The
                            // commit stores both the slope classes and any style change.
                            trans.Commit();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Any failure after the prompt, such as a cast or style error, is reported
                        // and the whole transaction rolled back.
                        editor.WriteMessage(I18n.TXT("@cmd_string21") + " {0}", new object[] { ex.Message });
                        trans.Abort();
                    }
                }
            
            
            }
        }

        /// <summary>
        /// Builds steps evenly spaced slope classes from the surface's minimum slope up to twice
        /// its mean slope, plus one red class from there to the maximum. The array therefore has
        /// steps + 1 entries.
        /// </summary>
        private SurfaceAnalysisSlopeData[] CalculateSlopeRegions(TinSurface surface, int steps, short startColor)
        {
            double min = surface.GetTerrainProperties().MinimumGradeOrSlope;
            double mean = surface.GetTerrainProperties().MeanGradeOrSlope;
            // The bands span from min to 2 × mean. For example, min 0, mean 0.05 and steps 5 give
            // a width of 0.02, so the bands are 0–0.02, 0.02–0.04 and so on up to 0.08–0.10.
            double step = ((mean * 2d) - min) / steps;
            Autodesk.AutoCAD.Colors.Color color;

            // The extra slot holds the catch-all class above twice the mean.
            var arr = new SurfaceAnalysisSlopeData[checked(steps + 1)];
            int i = 0;
            while (i < steps)
            {
                // Colors step through even ACI indexes starting at 100: 100, 102, 104 and so on.
                // The only caller limits steps to 50, so the highest is 198, inside the 0–255 ACI
                // range and the checked short cast.
                color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, (checked((short)(100 + i * 2))));
                arr[i] = new SurfaceAnalysisSlopeData(min + step * i, min + step * checked(i + 1), color);
                checked { i++; }
            }
            color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 1);
            // After the loop, i equals steps, so this class starts at min + step × steps, which is
            // 2 × mean, and ends at the surface maximum in ACI 1 (red).
            arr[i] = new SurfaceAnalysisSlopeData(min + step * i, surface.GetTerrainProperties().MaximumGradeOrSlope, color);
            return arr;
        }

        /// <summary>
        /// Reads slope classes from a two-line settings file. The first line holds comma-separated
        /// break values in percent, and the second holds ACI color numbers, one per class. The
        /// range is widened so the surface's own minimum and maximum slopes are covered.
        /// </summary>
        private SurfaceAnalysisSlopeData[] CustomSlopes(TinSurface surface)
        {
            try
            {
                // The file must have at least two lines. If it has fewer, ReadLine returns null
                // and the Split below throws; that exception is not of the AutoCAD type caught
                // here, so it reaches the calling command's catch.
                StreamReader streamReader = My.MyProject.Computer.FileSystem.OpenTextFileReader("C:\\\\teltano\\\\agrocad\\\\config\\\\DEFAULT_SLOPES.TXT");
                double min = surface.GetTerrainProperties().MinimumGradeOrSlope;
                double max = surface.GetTerrainProperties().MaximumGradeOrSlope;
                string text = streamReader.ReadLine();
                string default_string = streamReader.ReadLine();
                string[] default_array = text.Split(',');
                string[] color_array = default_string.Split(',');

                // Surface slopes are fractions, so they are multiplied by 100 to compare with the
                // percent values in the file. A minimum below the first break is prepended as a
                // new lowest break.
                if ((min * 100d) < System.Convert.ToDouble(default_array[0], CultureInfo.InvariantCulture))
                {
                    text = (min * 100d).ToString(CultureInfo.InvariantCulture) + "," + text;
                }

                // A maximum above the last break is appended, adding one more class at the top.
                if ((max * 100d) > System.Convert.ToDouble(default_array.Last(), CultureInfo.InvariantCulture))
                {
                    text = text + "," + (max * 100d).ToString(CultureInfo.InvariantCulture);
                }

                default_array = text.Split(',');
                color_array = default_string.Split(',');

                // One class per pair of neighboring breaks. For example, breaks "0,5,10,20" with a
                // surface maximum of 35% become "0,5,10,20,35", which gives four classes: 0–5,
                // 5–10, 10–20 and 20–35.
                var arr = new SurfaceAnalysisSlopeData[checked(unchecked(default_array.Length) - 2 + 1)];
                Autodesk.AutoCAD.Colors.Color color;
                int lastIndex = checked(unchecked(default_array.Length) - 2);
                int i = 0;
                while (i <= lastIndex)
                {
                    // Colors are matched by position in the widened break list. A prepended
                    // minimum therefore shifts every color down one class, and the color line
                    // needs at least as many entries as there are classes, or the index throws.
                    color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, System.Convert.ToInt16(color_array[i]));
                    arr[i] = new SurfaceAnalysisSlopeData(System.Convert.ToDouble(default_array[i], CultureInfo.InvariantCulture) / 100d, System.Convert.ToDouble(default_array[checked(i + 1)], CultureInfo.InvariantCulture) / 100d, color);
                    checked { i++; }
                }
                return arr;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // Only AutoCAD runtime exceptions become an empty class array here. File, parsing
                // and index errors from .NET propagate to the caller.
                var arr = new SurfaceAnalysisSlopeData[0];
                ProjectData.ClearProjectError();
                return arr;
            }
        }

        /// <summary>
        /// Slope analysis: Enter selects the classes from the settings file, and a count from 1 to
        /// 50 builds evenly spaced classes. Both paths then set the "TERRENO" style to show slopes.
        /// </summary>
        [CommandMethod("AgkQSlo")]
        public void SlopeAnalysis()
        {
            if (Teltano.LicenseSystem.CheckLogin() == true) {

                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

                CivilDocument cdoc = CivilApplication.ActiveDocument;
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Editor editor = doc.Editor;
                if (cdoc.Styles.SurfaceStyles.Contains("TERRENO"))
                {
                    using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            PromptIntegerOptions pko = new PromptIntegerOptions("\n" + I18n.TXT("@cmd_string22"));
                            pko.AllowNone = true;
                            pko.AllowZero = false;
                            pko.AllowNegative = false;

                            // Pressing Enter yields 0 and selects the classes from the settings
                            // file. Any other positive value is a band count for evenly computed
                            // classes. Escape ends the command with nothing changed.
                            PromptIntegerResult stepsResult = editor.GetInteger(pko);
                            if (stepsResult.Status == PromptStatus.Cancel)
                            {
                                return;
                            }
                            // The prompt refuses zero and negatives, so 0 can only come from
                            // pressing Enter.
                            int steps = stepsResult.Value;
                            if (steps == 0)
                            {
                                // The first surface id of the document is used. A non-TIN surface
                                // throws on the cast and is reported by the catch.
                                ObjectId surfaceId = cdoc.GetSurfaceIds()[0];
                                TinSurface surface = ((TinSurface)surfaceId.GetObject(OpenMode.ForWrite));
                                surface.Analysis.GetSlopeData();

                                // If the settings file raised an AutoCAD runtime exception,
                                // CustomSlopes returns an empty array and that is what gets set
                                // here.
                                surface.Analysis.SetSlopeData(CustomSlopes(surface));

                                if (cdoc.Styles.SurfaceStyles.Contains("TERRENO"))
                                {
                                    SurfaceStyle style = (SurfaceStyle)cdoc.Styles.SurfaceStyles["TERRENO"].GetObject(OpenMode.ForWrite);

                                    style.GetDisplayStylePlan(SurfaceDisplayStyleType.Slopes).Visible = true;
                                    style.GetDisplayStylePlan(SurfaceDisplayStyleType.Triangles).Visible = false;
                                    style.GetDisplayStyleModel(SurfaceDisplayStyleType.Triangles).Visible = true;
                                    style.GetDisplayStylePlan(SurfaceDisplayStyleType.Border).Visible = false;
                                    style.BoundaryStyle.DisplayExteriorBoundaries = true;
                                    style.BoundaryStyle.DisplayInteriorBoundaries = false;
                                    style.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour).Visible = false;
                                    style.GetDisplayStylePlan(SurfaceDisplayStyleType.MinorContour).Visible = false;
                                    style.GetDisplayStylePlan(SurfaceDisplayStyleType.UserContours).Visible = false;
                                    style.GetDisplayStylePlan(SurfaceDisplayStyleType.Directions).Visible = false;
                                    style.GetDisplayStylePlan(SurfaceDisplayStyleType.Elevations).Visible = false;
                                    style.GetDisplayStylePlan(SurfaceDisplayStyleType.Slopes).Visible = true;
                                    style.GetDisplayStylePlan(SurfaceDisplayStyleType.SlopeArrows).Visible = false;
                                    style.GetDisplayStylePlan(SurfaceDisplayStyleType.Watersheds).Visible = false;
                                }
                            }
                            else
                            {
                                int stepCount = Conversions.ToInteger(steps.ToString());
                                // Counts above 50 show a message box. The commit below still runs,
                                // but nothing has been changed by then.
                                if (stepCount <= 50)
                                {
                                    ObjectId surfaceId = cdoc.GetSurfaceIds()[0];
                                    TinSurface surface = ((TinSurface)surfaceId.GetObject(OpenMode.ForWrite));
                                    surface.Analysis.GetSlopeData();

                                    // The count is passed through as the number of even bands; the
                                    // 100 is a separate argument.
                                    surface.Analysis.SetSlopeData(CalculateSlopeRegions(
                                        surface,
                                        stepCount,
                                        100
                                    ));

                                    if (cdoc.Styles.SurfaceStyles.Contains("TERRENO"))
                                    {
                                        SurfaceStyle style = (SurfaceStyle)cdoc.Styles.SurfaceStyles["TERRENO"].GetObject(OpenMode.ForWrite);

                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.Slopes).Visible = true;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.Triangles).Visible = false;
                                        style.GetDisplayStyleModel(SurfaceDisplayStyleType.Triangles).Visible = true;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.Border).Visible = false;
                                        style.BoundaryStyle.DisplayExteriorBoundaries = true;
                                        style.BoundaryStyle.DisplayInteriorBoundaries = false;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour).Visible = false;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.MinorContour).Visible = false;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.UserContours).Visible = false;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.Directions).Visible = false;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.Elevations).Visible = false;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.Slopes).Visible = true;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.SlopeArrows).Visible = false;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.Watersheds).Visible = false;
                                    }
                                }
                                else
                                {
                                    Interaction.MsgBox(I18n.TXT("@cmd_string23"), MsgBoxStyle.OkOnly);
                                }
                            }

                            // This single commit covers both branches and the rejected-count case.
                            trans.Commit();
                        }
                        catch (System.Exception ex)
                        {
                            // The localized prefix is followed by the exception text, and the
                            // abort undoes any slope data or style change from this run.
                            editor.WriteMessage(I18n.TXT("@cmd_string24") + " {0}", new object[] { ex.Message });
                            trans.Abort();
                        }
                    }
                }
            
            
            }
        }

        /// <summary>
        /// Toggles slope arrows on the "TERRENO" style. The slope classes from the settings file
        /// are reapplied first, and the scale is asked for only when the arrows are being switched
        /// on.
        /// </summary>
        [CommandMethod("AgkArrows")]
        public void ShowArrows()
        {
            if (Teltano.LicenseSystem.CheckLogin() == true) {

                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

                CivilDocument cdoc = CivilApplication.ActiveDocument;
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Editor editor = doc.Editor;
                if (cdoc.Styles.SurfaceStyles.Contains("TERRENO"))
                {
                    using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // The first surface id of the document is used. A non-TIN surface
                            // makes the cast throw, which the catch reports.
                            ObjectId surfaceId = cdoc.GetSurfaceIds()[0];
                            TinSurface surface = ((TinSurface)surfaceId.GetObject(OpenMode.ForWrite));
                            surface.Analysis.GetSlopeData();
                            // The file-based classes are set before the toggle on every run, so
                            // both turning arrows on and turning them off also refresh the slope
                            // classes.
                            surface.Analysis.SetSlopeData(CustomSlopes(surface));

                            if (cdoc.Styles.SurfaceStyles.Contains("TERRENO"))
                            {
                                ObjectId styleId = cdoc.Styles.SurfaceStyles["TERRENO"];
                                SurfaceStyle style = (SurfaceStyle)styleId.GetObject(OpenMode.ForWrite);

                                // The plan-view visibility of slope arrows decides the direction
                                // of the toggle: hidden leads to a prompt and showing them,
                                // visible leads to hiding them.
                                if (style.GetDisplayStylePlan(SurfaceDisplayStyleType.SlopeArrows).Visible == false)
                                {
                                    PromptDistanceOptions pdo = new PromptDistanceOptions("\n" + I18n.TXT("@cmd_string80"));
                                    PromptDoubleResult scaResult = editor.GetDistance(pdo);
                                    // Escape ends the command with nothing changed, the slope
                                    // classes included.
                                    if (scaResult.Status == PromptStatus.Cancel)
                                    {
                                        return;
                                    }
                                    double sca = scaResult.Value;
                                    // A zero distance leaves the arrows hidden and the scale
                                    // unchanged, but the commit below still stores the reapplied
                                    // slope classes.
                                    if (sca != 0) {
                                        double card = Conversions.ToDouble(sca.ToString());
                                        style.SlopeArrowStyle.ArrowScale = card;
                                        style.GetDisplayStylePlan(SurfaceDisplayStyleType.SlopeArrows).Visible = true;
                                    }
                                }
                                else
                                {
                                    // Turning arrows off keeps the existing arrow scale for the
                                    // next time they are shown.
                                    style.GetDisplayStylePlan(SurfaceDisplayStyleType.SlopeArrows).Visible = false;
                                }
                            }

                            // Commits the slope classes together with whichever arrow change was
                            // made.
                            trans.Commit();
                        }
                        catch (System.Exception ex)
                        {
                            // Unlike the other commands, the error is written without a localized
                            // prefix, showing only the exception text.
                            editor.WriteMessage("{0}", new object[] { ex.Message });
                            trans.Abort();
                        }
                    }
                }
            
            
            }
        }
    }
}
