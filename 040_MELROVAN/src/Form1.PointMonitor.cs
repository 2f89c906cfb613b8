/*
 * Adds cursor tooltips that describe curves carrying AGKEXPORT extended data in the drawing. The
 * SMONITOR command hooks a handler onto the PointMonitor event of the active document's editor,
 * and XMONITOR unhooks it from whichever document is active at that moment, so both must be run in
 * the same drawing. On each cursor update the handler selects entities in a small crossing window
 * around the computed point and opens the first one in a transaction. For a curve, it turns the
 * last extended-data value into localized tooltip lines.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using AGK_Translation_Loader;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace MELROVAN
{
    public partial class Form1 : System.Windows.Forms.Form
    {



        /// <summary>
        /// The command methods are static, so the subscription belongs to the editor, not to an
        /// instance; each SMONITOR run adds one more subscription and each XMONITOR run removes
        /// one.
        /// </summary>
        public class PointMonitorTooltips
        {
            [CommandMethodAttribute("SMONITOR")]
            public static void StartMonitor()
            {
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
                ed.PointMonitor += ed_PointMonitor;
            }

            [CommandMethodAttribute("XMONITOR")]
            public static void StopMonitor()
            {
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
                ed.PointMonitor -= ed_PointMonitor;
            }

            /// <summary>
            /// Runs on every cursor update while subscribed; the sender is the editor that raised
            /// the event, which gives the document whose transaction manager opens the entity.
            /// </summary>
            private static void ed_PointMonitor(object sender, PointMonitorEventArgs e)
            {
                Editor ed = (Editor)sender;
                Document doc = ed.Document;
                // Only compute if requested

                if (!e.Context.PointComputed) return;
                // Do a crossing selection around the monitored point
                // First get the aperture size in pixels

                try
                {
                    // PICKBOX comes back boxed as a short and is cast directly; its value is the
                    // pick aperture in pixels.
                    short appSize = (short)Application.GetSystemVariable("PICKBOX");
                    // appSize is in pixels, get num pixels in a
                    // square with unit side

                    Point2d pixels = e.Context.DrawContext.Viewport.GetNumPixelsInUnitSquare(
                      e.Context.ComputedPoint
                    );
                    // From this figure out a point that's half the
                    // width of the aperture to the right and half the
                    // height of the aperture up

                    double dist = appSize / pixels.X;
                    // With PICKBOX 3 and 10 pixels per drawing unit, dist is 0.3, so the window
                    // runs from the point minus (0.3, 0.3) to the point plus (0.3, 0.3).
                    Vector3d delta = new Vector3d(dist, dist, 0);
                    PromptSelectionResult psr =
                      ed.SelectCrossingWindow(
                        e.Context.ComputedPoint - delta,
                        e.Context.ComputedPoint + delta
                      );
                    // An empty or cancelled selection leaves the tooltip as it was.
                    if (psr.Status == PromptStatus.OK && psr.Value.Count > 0)
                    {
                        // Provide a tooltip for the first selected entity
                        string tt = "";
                        // Starts empty and is replaced by each split of an extended-data value.
                        string[] props = { };

                        using (var tr = doc.TransactionManager.StartTransaction())
                        {
                            // Only the first selected id is examined, even when the window catches
                            // several entities.
                            ObjectId id = psr.Value.GetObjectIds()[0];
                            DBObject obj =
                                  tr.GetObject(id, OpenMode.ForRead);
                            if (obj != null)
                            {
                                // Non-curve entities leave tt empty, so no tooltip text is added
                                // for them.
                                if (obj as Curve != null)
                                {
                                    ResultBuffer oX = obj.GetXDataForApplication("AGKEXPORT");
                                    if (oX != null)
                                    {

                                        Char delimeter = Convert.ToChar("#");
                                        ResultBufferEnumerator rbe = oX.GetEnumerator();

                                        // Each pass overwrites props, so only the last value in
                                        // the buffer survives the loop.
                                        while (rbe.MoveNext())
                                        {
                                            props = rbe.Current.Value.ToString().Split(delimeter);
                                        }
                                        // The fifth '#'-separated field picks the heading text;
                                        // for a value such as a#b#c#d#LAB the LAB case applies,
                                        // and any unlisted code gets the default text. With fewer
                                        // than five fields the index throws, and the empty catch
                                        // drops the tooltip at that cursor position.
                                        switch (props[4])
                                        {
                                            case "BEX":
                                                tt += I18n.TXT("@f1_string23");
                                                break;
                                            case "ADA":
                                                tt += I18n.TXT("@f1_string24");
                                                break;
                                            case "LAB":
                                                tt += I18n.TXT("@f1_string25");
                                                break;
                                            case "CAB":
                                                tt += I18n.TXT("@f1_string26");
                                                break;
                                            case "BIN":
                                                tt += I18n.TXT("@f1_string27");
                                                break;
                                            case "HBE":
                                                tt += I18n.TXT("@f1_string28");
                                                break;
                                            case "HBI":
                                                tt += I18n.TXT("@f1_string29");
                                                break;
                                            case "MEI":
                                                tt += I18n.TXT("@f1_string30");
                                                break;
                                            default:
                                                tt += I18n.TXT("@f1_string31");
                                                break;
                                        }
                                        // Fields one to four each become a labelled line ending in
                                        // a newline; in the a#b#c#d#LAB example these lines carry
                                        // a, b, c and d.
                                        tt += I18n.TXT("@f1_string32") + props[0] + "\n";
                                        tt += I18n.TXT("@f1_string33") + props[1] + "\n";
                                        tt += I18n.TXT("@f1_string34") + props[2] + "\n";
                                        tt += I18n.TXT("@f1_string35") + props[3] + "\n";

                                    }
                                    else
                                    {
                                        // A curve without this application's extended data still
                                        // gets a tooltip, with fixed text.
                                        tt = I18n.TXT("@f1_string36");
                                    }

                                }
                            }
                            // The transaction only reads; committing ends it before the tooltip is
                            // appended.
                            tr.Commit();
                        }
                        if (tt != "")
                            e.AppendToolTipText(tt);
                    }
                }
                catch
                { }
            }

        }

    }
}
