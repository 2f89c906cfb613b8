/*
 * Measures how closely executed polylines follow planned ones. It casts perpendicular transects at
 * even spacing along each planned line and classifies each transect by the distance to the nearest
 * executed line crossing it. The totals are published as LISP variables for a follow-up LISP
 * routine. A second command walks selected polylines from their higher end over the first Civil 3D
 * surface and draws a circle wherever the ground elevation has changed by a set amount. The
 * remaining methods write the first surface's slope-arrow, slope or elevation analysis ranges to a
 * text file, and read elevation ranges back from that format or from a comma-separated .TXT.
 */
using System;
using System.IO;
using Autodesk.Aec.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using System.Windows.Forms;
using DotSpatial.Data;
namespace MELROVAN
{
  public partial class PARALELISMO : Form
  {
    /// <summary>
    /// ALCANCE_MAX is how far each transect reaches on either side of the planned line. DESVIO_MAX
    /// is the largest distance to an executed line still counted as adherent. PASSO is the target
    /// station spacing. Results leave only through the LISP variables set at the end.
    /// </summary>
    public static void AnaliseAderenciaProcedure(
      double ALCANCE_MAX,
      double DESVIO_MAX,
      double PASSO)
    {
      Document mdiActiveDocument1 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
      Editor editor = mdiActiveDocument1.Editor;
      Database database = mdiActiveDocument1.Database;
      // The LAYPRO and LAYEXE LISP variables supply the layer names of the planned and executed
      // lines, so they must be set before this runs.
      string symbol1 = mdiActiveDocument1.GetLispSymbol("LAYPRO").ToString();
      string symbol2 = mdiActiveDocument1.GetLispSymbol("LAYEXE").ToString();
      // Planned lines are lightweight polylines on the LAYPRO layer with thickness 0.1. The
      // executed-line filter further down uses thickness 0.2, so the two sets stay apart even if
      // both layer names are the same.
      TypedValue[] typedValueArray = new TypedValue[3]
      {
        new TypedValue((int)DxfCode.Start,  "LWPOLYLINE"),
        new TypedValue((int)DxfCode.LayerName,  symbol1),
        new TypedValue((int)DxfCode.Thickness,  0.1)
      };
      // SelectAll needs no picking. If nothing matches, the status is not OK and the analysis, the
      // LISP variables and the legend call are all skipped.
      PARALELISMO.acSSPrompt = editor.SelectAll(new Autodesk.AutoCAD.EditorInput.SelectionFilter(typedValueArray));
      if (PARALELISMO.acSSPrompt.Status == PromptStatus.OK)
      {
        SelectionSet selectionSet = PARALELISMO.acSSPrompt.Value;
        Transaction transaction = database.TransactionManager.StartTransaction();
        using (transaction)
        {
          try
          {
            // The form is shown modeless as a progress display, and its andamento bar tracks the
            // index of the planned line being processed.
            PARALELISMO paralelismo = new PARALELISMO();
            paralelismo.Show();
            // num1, num2 and num3 hold the lengths counted as within tolerance, outside tolerance
            // and missing. num5, num7 and num4 hold the matching station counts. num6 and num8 sum
            // the deviations of the within and outside stations so means can be taken at the end.
            double num1 = 0.0;
            double num2 = 0.0;
            double num3 = 0.0;
            double num4 = 0.0;
            double num5 = 0.0;
            double num6 = 0.0;
            double num7 = 0.0;
            double num8 = 0.0;
            paralelismo.andamento.Maximum = selectionSet.Count;
            paralelismo.txtAndamento.Text = "";
            Autodesk.AutoCAD.Geometry.Point3dCollection pts = new Autodesk.AutoCAD.Geometry.Point3dCollection();
            for (int index = 0; index < selectionSet.Count; ++index)
            {
              paralelismo.andamento.Value = index;
              ObjectId id1 = selectionSet.GetObjectIds()[index];
              Autodesk.AutoCAD.DatabaseServices.Polyline polyline1 = transaction.GetObject(id1, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline;
              // The as cast gives null for anything that is not a lightweight polyline. A line
              // shorter than PASSO would make the truncated quotient below zero and the spacing
              // infinite, so it is skipped.
              if (polyline1 != null && polyline1.Length > PASSO)
              {
                // The spacing is stretched so a whole number of intervals fits the line. For a
                // length of 105 with PASSO 10, Math.Truncate(10.5) is 10 and the spacing becomes
                // 10.5. The result is always at least PASSO and below twice PASSO.
                double num9 = polyline1.Length / Math.Truncate(polyline1.Length / PASSO);
                // flag tells whether polyline2 is an executed line found crossing a transect of
                // this planned line. Both are reset for each planned line, so tracking never
                // carries over from one planned line to the next.
                bool flag = false;
                Autodesk.AutoCAD.DatabaseServices.Polyline polyline2 = null;
                // The direction at a station is taken from a point half a spacing behind it. At
                // the first station nothing lies behind, so the point half a spacing ahead is
                // used. That reverses the angle by pi but leaves the transect segment in the same
                // place.
                Autodesk.AutoCAD.Geometry.Point3d pointAtDist1 = polyline1.GetPointAtDist(num9 / 2.0);
                // Stations run from the start to the end of the line in steps of the stretched
                // spacing, and each station is credited with one spacing of length.
                for (double distance = 0.0; distance <= polyline1.Length; distance += num9)
                {
                  if (distance > 0.0)
                    pointAtDist1 = polyline1.GetPointAtDist(distance - num9 / 2.0);
                  Autodesk.AutoCAD.Geometry.Point3d pointAtDist2 = polyline1.GetPointAtDist(distance);
                  // The angle is the chord direction over half a spacing, so on a curve it
                  // approximates the direction at the station rather than matching it.
                  double num13 = Math.Atan2(pointAtDist2.Y - pointAtDist1.Y, pointAtDist2.X - pointAtDist1.X);
                  // Both transect ends are derived from the station, ALCANCE_MAX and an angle a
                  // quarter turn to either side of the line direction.
                  Autodesk.AutoCAD.Geometry.Point2d point2d1 = PARALELISMO.PolarPoints(new Autodesk.AutoCAD.Geometry.Point2d(pointAtDist2.X, pointAtDist2.Y), num13 + Math.PI / 2.0, ALCANCE_MAX);
                  Autodesk.AutoCAD.Geometry.Point2d point2d2 = PARALELISMO.PolarPoints(new Autodesk.AutoCAD.Geometry.Point2d(pointAtDist2.X, pointAtDist2.Y), num13 - Math.PI / 2.0, ALCANCE_MAX);
                  // Transects start at colour index 12. A transect keeps that colour only when
                  // neither the tracked line nor the fence below yields a classification.
                  ObjectId id2 = PARALELISMO.CriaEstaca(point2d1, point2d2, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 12), "0");
                  // ObjectId.GetObject works through the top transaction opened above. The
                  // transect is opened for write so its colour and width can be changed.
                  Autodesk.AutoCAD.DatabaseServices.Polyline polyline3 = id2.GetObject(OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                  double num14 = 0.0;
                  // While an executed line is being tracked, only that line is tested. A crossing
                  // is classified directly and flag stays true, so the fence search below is
                  // skipped.
                  if (polyline2 != null)
                  {
                    Autodesk.AutoCAD.Geometry.Point3dCollection points1 = new Autodesk.AutoCAD.Geometry.Point3dCollection();
                    // Only the first point IntersectWith reports is used, even if the tracked line
                    // crosses the transect more than once.
                    polyline3.IntersectWith(polyline2, Intersect.OnBothOperands, points1, IntPtr.Zero, IntPtr.Zero);
                    if (points1.Count > 0)
                    {
                      num14 = pointAtDist2.DistanceTo(points1[0]);
                      // With DESVIO_MAX 0.5, a crossing 0.3 from the station turns the transect
                      // colour 3 and adds the spacing to num1. A crossing 0.8 away turns it colour
                      // 30 and adds to num2. Exactly 0.5 counts as within.
                      if (num14 <= DESVIO_MAX)
                      {
                        polyline3.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 3);
                        num1 += num9;
                        ++num5;
                        num6 += num14;
                      }
                      else
                      {
                        polyline3.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 30);
                        num2 += num9;
                        ++num7;
                        num8 += num14;
                      }
                    }
                    else
                      flag = false;
                  }
                  polyline3.ConstantWidth = PASSO / 2.0;
                  // This path is taken at a line's first station and whenever the tracked line
                  // stops crossing. A fence along the transect collects the executed lines it
                  // touches, and the nearest crossing becomes the new tracked line.
                  if (!flag)
                  {
                    pts = new Autodesk.AutoCAD.Geometry.Point3dCollection();
                    pts.Add(new Autodesk.AutoCAD.Geometry.Point3d(point2d1.X, point2d1.Y, 0.0));
                    pts.Add(new Autodesk.AutoCAD.Geometry.Point3d(point2d2.X, point2d2.Y, 0.0));
                    TypedValue[] typedValueArray2 = new TypedValue[3]
                    {
                      new TypedValue((int)DxfCode.Start,  "LWPOLYLINE"),
                      new TypedValue((int)DxfCode.LayerName,  symbol2),
                      new TypedValue((int)DxfCode.Thickness,  0.2)
                    };
                    PromptSelectionResult promptSelectionResult = editor.SelectFence(pts, new Autodesk.AutoCAD.EditorInput.SelectionFilter(typedValueArray2));
                    // When the fence selects nothing, no colour or total changes here, and flag
                    // stays false, so the station is counted as missing below.
                    if (promptSelectionResult.Status == PromptStatus.OK)
                    {
                      SelectionSet selectionSet1 = promptSelectionResult.Value;
                      // MaxValue is a sentinel. If the fence selects lines but none of them
                      // intersects the transect, it stays MaxValue and the station falls to the
                      // outside-tolerance branch with that deviation. Because flag also stays
                      // false, it is then added to the missing totals as well.
                      double num16 = double.MaxValue;
                      for (int index1 = 0; index1 < selectionSet1.Count; ++index1)
                      {
                        ObjectId id3 = selectionSet1.GetObjectIds()[index1];
                        transaction.GetObject(id3, OpenMode.ForRead);
                        Autodesk.AutoCAD.DatabaseServices.Polyline polyline4 = id3.GetObject(OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                        Autodesk.AutoCAD.Geometry.Point3dCollection points2 = new Autodesk.AutoCAD.Geometry.Point3dCollection();
                        polyline3.IntersectWith(polyline4, Intersect.OnBothOperands, points2, IntPtr.Zero, IntPtr.Zero);
                        if (points2.Count > 0)
                        {
                          num14 = pointAtDist2.DistanceTo(points2[0]);
                          // Keeping the smallest distance means that if two executed lines cross
                          // at 1.2 and 0.4 from the station, 0.4 is used and its line becomes
                          // polyline2 for the following stations.
                          if (num14 < num16)
                          {
                            num16 = num14;
                            polyline2 = polyline4;
                            flag = true;
                          }
                        }
                      }
                      if (num16 <= DESVIO_MAX)
                      {
                        polyline3.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 3);
                        num1 += num9;
                        ++num5;
                        num6 += num16;
                      }
                      else
                      {
                        polyline3.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 30);
                        num2 += num9;
                        ++num7;
                        num8 += num16;
                      }
                    }
                    // A station is missing when neither the tracked line nor the fence search
                    // produced a crossing. It adds one spacing to num3 and one to num4.
                    if (!flag)
                    {
                      num3 += num9;
                      ++num4;
                    }
                  }
                }
              }
            }
            paralelismo.Close();
            // The AMO_ variables hold counts, MED_ lengths, DSV_ mean deviations and PCT_ shares
            // of all stations. The _AC, _IN and _FA suffixes mark the within, outside and missing
            // groups.
            mdiActiveDocument1.SetLispSymbol("AMO_AC", num5);
            mdiActiveDocument1.SetLispSymbol("MED_AC", num1);
            // These divisions are done in double. A group with no stations gives NaN for its mean
            // deviation instead of throwing. With no stations at all, every percentage and ESP_MED
            // are NaN as well.
            mdiActiveDocument1.SetLispSymbol("DSV_AC", num6 / num5);
            // For example, 8 within, 1 outside and 1 missing give PCT_AC 8/10*100 = 80, PCT_IN 10
            // and PCT_FA 10.
            mdiActiveDocument1.SetLispSymbol("PCT_AC", num5 / (num5 + num7 + num4) * 100.0);
            mdiActiveDocument1.SetLispSymbol("AMO_IN", num7);
            mdiActiveDocument1.SetLispSymbol("MED_IN", num2);
            mdiActiveDocument1.SetLispSymbol("DSV_IN", num8 / num7);
            mdiActiveDocument1.SetLispSymbol("PCT_IN", num7 / (num5 + num7 + num4) * 100.0);
            mdiActiveDocument1.SetLispSymbol("AMO_FA", num4);
            mdiActiveDocument1.SetLispSymbol("MED_FA", num3);
            mdiActiveDocument1.SetLispSymbol("PCT_FA", num4 / (num5 + num7 + num4) * 100.0);
            mdiActiveDocument1.SetLispSymbol("TOT_AMO", num5 + num7 + num4);
            mdiActiveDocument1.SetLispSymbol("TOT_MED", num1 + num2 + num3);
            // Total credited length divided by station count is the average spacing used across
            // all stations.
            mdiActiveDocument1.SetLispSymbol("ESP_MED", (num1 + num2 + num3) / (num5 + num7 + num4));
            mdiActiveDocument1.SetLispSymbol("ALC_MAX", ALCANCE_MAX);
            transaction.Commit();
            // SendStringToExecute queues the expression to run after this method returns, so
            // LEGENDA_ADERE sees the committed transects and the variables set above.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(LEGENDA_ADERE) ", false, true, false);
          }
          catch (Autodesk.AutoCAD.Runtime.Exception ex)
          {
            // Only AutoCAD runtime exceptions are caught here. Any other exception leaves through
            // the using block, whose disposal discards the uncommitted transaction.
            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
            transaction.Abort();
          }
        }
      }
      Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Walks each selected polyline from its higher end and draws a circle of radius R each time
    /// the surface elevation has moved by DV since the start or the last circle.
    /// </summary>
    [CommandMethod("k613845")]
    public static void kcimba()
    {
      Document mdiActiveDocument1 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
      Editor editor = mdiActiveDocument1.Editor;
      Database database = mdiActiveDocument1.Database;
      double num1 = Convert.ToDouble(mdiActiveDocument1.GetLispSymbol("DV").ToString());
      double RAIO = Convert.ToDouble(mdiActiveDocument1.GetLispSymbol("R").ToString());
      TypedValue[] typedValueArray = new TypedValue[1]
      {
        new TypedValue((int)DxfCode.Start,  "LWPOLYLINE")
      };
      PromptSelectionResult selection = editor.GetSelection(new Autodesk.AutoCAD.EditorInput.SelectionFilter(typedValueArray));
      if (selection.Status == PromptStatus.OK)
      {
        SelectionSet selectionSet = selection.Value;
        Transaction transaction = database.TransactionManager.StartTransaction();
        using (transaction)
        {
          try
          {
            // Only the first surface in the document is used.
            ObjectId surfaceId = CivilApplication.ActiveDocument.GetSurfaceIds()[0];
            Autodesk.Civil.DatabaseServices.TinSurface tinSurface = transaction.GetObject(surfaceId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinSurface;
            for (int index = 0; index < selectionSet.Count; ++index)
            {
              ObjectId id = selectionSet.GetObjectIds()[index];
              // The polyline is opened for write because ReverseCurve may flip its direction
              // below.
              Autodesk.AutoCAD.DatabaseServices.Polyline polyline = transaction.GetObject(id, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
              Autodesk.AutoCAD.DatabaseServices.Entity entity = (Autodesk.AutoCAD.DatabaseServices.Entity) transaction.GetObject(id, OpenMode.ForWrite);
              if (polyline != null)
              {
                double length = polyline.Length;
                // Only the first and last sampled elevations are used, to decide which end is
                // higher.
                Autodesk.AutoCAD.Geometry.Point3dCollection point3dCollection = tinSurface.SampleElevations(id);
                if (point3dCollection.Count > 1)
                {
                  double z1 = point3dCollection[0].Z;
                  double z2 = point3dCollection[point3dCollection.Count - 1].Z;
                  double num5 = z1;
                  // For ends at 100 and 120, z2 is higher, so the curve is reversed and 120
                  // becomes the reference. Distance 0 is thus always at the higher end.
                  if (z2 > z1)
                  {
                    polyline.ReverseCurve();
                    num5 = z2;
                  }
                  // Samples every 0.1 drawing units, so circle positions are resolved to that step
                  // along the line.
                  for (double distance = 0.0; distance < length; distance += 0.1)
                  {
                    Autodesk.AutoCAD.Geometry.Point3d pointAtDist = polyline.GetPointAtDist(distance);
                    try
                    {
                      // A sample where FindElevationAtXY throws is skipped by the empty catch, and
                      // the reference stays unchanged.
                      double num6 = tinSurface.FindElevationAtXY(pointAtDist.X, pointAtDist.Y);
                      // The absolute difference means rising ground also triggers a circle. With
                      // DV 2 and reference 120, the first sample at or below 118, or at or above
                      // 122, gets a circle, and the reference moves to its elevation.
                      if (Math.Abs(num5 - num6) >= num1)
                      {
                        // desenha_cacimba opens its own transaction nested in this one, so the
                        // circles are kept only if this outer transaction commits.
                        PARALELISMO.desenha_cacimba(pointAtDist, RAIO);
                        num5 = num6;
                      }
                    }
                    catch
                    {
                    }
                  }
                }
              }
            }
            transaction.Commit();
          }
          catch (Autodesk.AutoCAD.Runtime.Exception ex)
          {
            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
            transaction.Abort();
          }
        }
      }
      // The LISP routine geometria_virgula is queued even when the selection was cancelled, and it
      // runs after this method returns.
      Cursor.Current = Cursors.WaitCursor;
      Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(geometria_virgula) ", false, true, false);
      Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Adds one circle to model space at the given centre and radius. Layer, colour and other
    /// properties come from the drawing's current settings through SetDatabaseDefaults.
    /// </summary>
    public static void desenha_cacimba(
      Autodesk.AutoCAD.Geometry.Point3d CENTRO,
      double RAIO)
    {
      Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
      using (Transaction transaction = database.TransactionManager.StartTransaction())
      {
        BlockTableRecord blockTableRecord = transaction.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(database), OpenMode.ForWrite) as BlockTableRecord;
        Circle entity = new Circle();
        entity.SetDatabaseDefaults();
        entity.Center = CENTRO;
        entity.Radius = RAIO;
        blockTableRecord.AppendEntity(entity);
        // AddNewlyCreatedDBObject must follow AppendEntity so the transaction takes ownership of
        // the new circle.
        transaction.AddNewlyCreatedDBObject(entity, true);
        transaction.Commit();
      }
    }

    /// <summary>
    /// Opens the SAVERESTORE dialog modally only when the document has at least one surface.
    /// Otherwise it shows a message saying there are none.
    /// </summary>
    [CommandMethod("k349340")]
    public static void mapman()
    {
      if (CivilApplication.ActiveDocument.GetSurfaceIds().Count > 0)
      {
        Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new SAVERESTORE());
      }
      else
      {
        System.Windows.Forms.MessageBox.Show("Não há superfícies neste projeto.");
      }
    }

    /// <summary>
    /// Each range of the first surface's slope-arrow analysis is written to FILE as a line of
    /// min;max;R;G;B, with min and max at four decimal places.
    /// </summary>
    public static void save_slope_arrows(string FILE)
    {
      CivilDocument activeDocument = CivilApplication.ActiveDocument;
      if (activeDocument.GetSurfaceIds().Count > 0)
      {
        using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
          try
          {
            ObjectId surfaceId = activeDocument.GetSurfaceIds()[0];
            SurfaceAnalysisSlopeArrowData[] slopeArrowData = (transaction.GetObject(surfaceId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.TinSurface).Analysis.GetSlopeArrowData();
            // With no ranges defined, a message asks for the thematic map to be set up and no file
            // is written. The transaction still commits, having changed nothing.
            if (slopeArrowData.Length != 0)
            {
              // StreamWriter with only a path creates the file or overwrites an existing one.
              using (StreamWriter streamWriter = new StreamWriter(FILE))
              {
                for (int index = 0; index < slopeArrowData.Length; ++index)
                {
                  // Numbers are formatted in the current culture, so the decimal separator may be
                  // a comma. restore_elevations parses in the same culture, so the round trip
                  // depends on matching settings.
                  string str = slopeArrowData[index].MinimumSlope.ToString("0.0000") + ";" + slopeArrowData[index].MaximumSlope.ToString("0.0000") + ";" + slopeArrowData[index].Scheme.ColorValue.R.ToString("0") + ";" + slopeArrowData[index].Scheme.ColorValue.G.ToString("0") + ";" + slopeArrowData[index].Scheme.ColorValue.B.ToString("0");
                  streamWriter.WriteLine(str);
                }
                streamWriter.Close();
              }
            }
            else
              System.Windows.Forms.MessageBox.Show("É preciso configurar o mapa temático antes de salvar");
            transaction.Commit();
          }
          catch
          {
            // Any exception, including a failed file write, aborts silently with no message.
            transaction.Abort();
          }
        }
      }
      else
      {
        System.Windows.Forms.MessageBox.Show("Não há superfícies neste projeto");
      }
    }

    /// <summary>
    /// Same format and flow as save_slope_arrows, but for the slope ranges. Only elevation ranges
    /// are read back in this file.
    /// </summary>
    public static void save_slopes(string FILE)
    {
      CivilDocument activeDocument = CivilApplication.ActiveDocument;
      if (activeDocument.GetSurfaceIds().Count > 0)
      {
        using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
          try
          {
            ObjectId surfaceId = activeDocument.GetSurfaceIds()[0];
            SurfaceAnalysisSlopeData[] analysisSlopeDataArray = (transaction.GetObject(surfaceId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.TinSurface).Analysis.GetSlopeData();
            if (analysisSlopeDataArray.Length != 0)
            {
              using (StreamWriter streamWriter = new StreamWriter(FILE))
              {
                for (int index = 0; index < analysisSlopeDataArray.Length; ++index)
                {
                  string str = analysisSlopeDataArray[index].MinimumSlope.ToString("0.0000") + ";" + analysisSlopeDataArray[index].MaximumSlope.ToString("0.0000") + ";" + analysisSlopeDataArray[index].Scheme.ColorValue.R.ToString("0") + ";" + analysisSlopeDataArray[index].Scheme.ColorValue.G.ToString("0") + ";" + analysisSlopeDataArray[index].Scheme.ColorValue.B.ToString("0");
                  streamWriter.WriteLine(str);
                }
                streamWriter.Close();
              }
            }
            else
              System.Windows.Forms.MessageBox.Show("É preciso configurar o mapa temático antes de salvar");
            transaction.Commit();
          }
          catch
          {
            transaction.Abort();
          }
        }
      }
      else
      {
        System.Windows.Forms.MessageBox.Show("Não há superfícies neste projeto");
      }
    }

    /// <summary>
    /// Same format again for the elevation ranges. This is the layout that restore_elevations reads
    /// in its semicolon branch.
    /// </summary>
    public static void save_elevations(string FILE)
    {
      CivilDocument activeDocument = CivilApplication.ActiveDocument;
      if (activeDocument.GetSurfaceIds().Count > 0)
      {
        using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
          try
          {
            ObjectId surfaceId = activeDocument.GetSurfaceIds()[0];
            SurfaceAnalysisElevationData[] analysisElevationDataArray = (transaction.GetObject(surfaceId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.TinSurface).Analysis.GetElevationData();
            if (analysisElevationDataArray.Length != 0)
            {
              using (StreamWriter streamWriter = new StreamWriter(FILE))
              {
                for (int index = 0; index < analysisElevationDataArray.Length; ++index)
                {
                  string str = analysisElevationDataArray[index].MinimumElevation.ToString("0.0000") + ";" + analysisElevationDataArray[index].MaximumElevation.ToString("0.0000") + ";" + analysisElevationDataArray[index].Scheme.ColorValue.R.ToString("0") + ";" + analysisElevationDataArray[index].Scheme.ColorValue.G.ToString("0") + ";" + analysisElevationDataArray[index].Scheme.ColorValue.B.ToString("0");
                  streamWriter.WriteLine(str);
                }
                streamWriter.Close();
              }
            }
            else
              System.Windows.Forms.MessageBox.Show("É preciso configurar o mapa temático antes de salvar");
            transaction.Commit();
          }
          catch
          {
            transaction.Abort();
          }
        }
      }
      else
      {
        System.Windows.Forms.MessageBox.Show("Não há superfícies neste projeto");
      }
    }

    /// <summary>
    /// Replaces the first surface's elevation analysis ranges with those in FILE. Beforehand it
    /// switches the surface style's plan view to show triangles and hide points and boundary.
    /// </summary>
    public static void restore_elevations(string FILE)
    {
      CivilDocument activeDocument = CivilApplication.ActiveDocument;
      Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
      if (activeDocument.GetSurfaceIds().Count > 0)
      {
        using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
          try
          {
            ObjectId surfaceId = activeDocument.GetSurfaceIds()[0];
            Autodesk.Civil.DatabaseServices.TinSurface tinSurface = transaction.GetObject(surfaceId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinSurface;
            // The style is found by the surface's current style name and edited in place, so every
            // surface using that style changes display too.
            ObjectId styleId = activeDocument.Styles.SurfaceStyles[tinSurface.StyleName];
            Autodesk.Civil.DatabaseServices.Styles.SurfaceStyle surfaceStyle = styleId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.SurfaceStyle;
            surfaceStyle.GetDisplayStylePlan(Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyleType.Triangles).Visible = true;
            surfaceStyle.GetDisplayStylePlan(Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyleType.Points).Visible = false;
            surfaceStyle.GetDisplayStylePlan(Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyleType.Boundary).Visible = false;
            // The edited style is reassigned and the surface rebuilt before the new ranges are
            // set.
            tinSurface.StyleId = styleId;
            tinSurface.Rebuild();
            string[] strArray = File.ReadAllLines(FILE);
            // The extension test is case-insensitive. A .TXT file is read in the comma layout, and
            // anything else in the semicolon layout written by the save methods.
            if (Path.GetExtension(FILE).ToUpper() == ".TXT")
            {
              // A .TXT file has two header lines, then one line per range giving an upper boundary
              // and R, G and B. A file with fewer than two lines gives a negative array size, and
              // the catch aborts.
              SurfaceAnalysisElevationData[] data = new SurfaceAnalysisElevationData[strArray.Length - 2];
              double num1 = -1.0;
              double num2 = -1.0;
              for (int index = 2; index < strArray.Length; ++index)
              {
                string[] strArray1 = strArray[index].Split(new char[1]
                {
                  ','
                });
                // With boundaries 10, 20 and 30 on rows 2 to 4, the ranges become (MinValue,10),
                // (10,20) and (20,MaxValue). Each minimum is the previous row's maximum, and the
                // last row's boundary field is ignored.
                if (num1 == -1.0)
                  num1 = double.MinValue;
                else
                  num1 = num2;
                if (index < strArray.Length - 1)
                  num2 = Convert.ToDouble(strArray1[0]);
                else
                  num2 = double.MaxValue;
                // Colour fields must parse as bytes from 0 to 255. Anything else throws and aborts
                // the whole restore.
                byte red = Convert.ToByte(strArray1[1]);
                byte green = Convert.ToByte(strArray1[2]);
                byte blue = Convert.ToByte(strArray1[3]);
                Autodesk.AutoCAD.Colors.Color color = Autodesk.AutoCAD.Colors.Color.FromRgb(red, green, blue);
                data[index - 2] = new SurfaceAnalysisElevationData(num1, num2, color);
              }
              tinSurface.Analysis.SetElevationData(data);
            }
            else
            {
              // In the semicolon layout every line is one range with its own minimum and maximum,
              // taken as written. A blank line fails to parse and aborts the restore.
              SurfaceAnalysisElevationData[] data = new SurfaceAnalysisElevationData[strArray.Length];
              for (int index = 0; index < strArray.Length; ++index)
              {
                string[] strArray2 = strArray[index].Split(new char[1]
                {
                  ';'
                });
                double minValue = Convert.ToDouble(strArray2[0]);
                double maxValue = Convert.ToDouble(strArray2[1]);
                byte red = Convert.ToByte(strArray2[2]);
                byte green = Convert.ToByte(strArray2[3]);
                byte blue = Convert.ToByte(strArray2[4]);
                Autodesk.AutoCAD.Colors.Color color = Autodesk.AutoCAD.Colors.Color.FromRgb(red, green, blue);
                data[index] = new SurfaceAnalysisElevationData(minValue, maxValue, color);
              }
              tinSurface.Analysis.SetElevationData(data);
            }
            // Commit comes before UpdateScreen so the redraw shows the new style and ranges.
            transaction.Commit();
            editor.UpdateScreen();
          }
          catch
          {
            // Any failure, from reading the file to parsing a line, lands here silently. The style
            // edits and rebuild are discarded together with the ranges.
            transaction.Abort();
          }
        }
      }
      else
      {
        System.Windows.Forms.MessageBox.Show("Não há superfícies neste projeto");
      }
    }
  }
}
