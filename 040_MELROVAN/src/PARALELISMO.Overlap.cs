/*
 * Runs polygon-overlap analyses on shapefiles loaded through DotSpatial, most of them started as
 * AutoCAD commands, and writes the results as shapefiles, a shared text file and AutoLISP symbols.
 * Each analysis that uses ltransfer.txt first writes "0" to it, and rewrites it with a save code
 * and area totals only after its feature loop ends. A reader that finds only "0" therefore got no
 * finished result. A PARALELISMO instance is shown as a progress window while the loops run and is
 * closed afterwards. Other commands buffer line shapefiles by 0.5, subtract one polygon set from
 * another, or turn crossed drawing polylines into polygons.
 */
namespace MELROVAN;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using DotSpatial.Data;
using DotSpatial.Topology;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms; // for progress bar
using Teltano.FieldData;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using Point = Teltano.FieldData.Point;
using Polygon = DotSpatial.Topology.Polygon;

public partial class PARALELISMO : Form
{
  /// <summary>
  /// Compares every polygon with the polygons whose envelopes meet its own. A neighbour lying
  /// wholly inside polygon i makes i a containing/coincident polygon, written to RES_COI. A partial
  /// overlap with a neighbour is intersected and the result written to RES_OVL.
  /// </summary>
  [CommandMethod("k051")]  // sobreposição AutoCAD ok
  public static void ovl()
  {

    // Identificacao bases
    Document param81 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
    // With AllowSpaces off, a space ends the input, so the typed path must contain none.
    Autodesk.AutoCAD.EditorInput.PromptStringOptions param82 = new Autodesk.AutoCAD.EditorInput.PromptStringOptions("\nAccess Nr: ");
    param82.AllowSpaces = false;
    Autodesk.AutoCAD.EditorInput.PromptResult param83 = param81.Editor.GetString(param82);
    // On cancel the method returns before ltransfer.txt is reset, so the file keeps whatever an
    // earlier run wrote.
    if (param83.Status != PromptStatus.OK) return;

    Cursor.Current = Cursors.WaitCursor;
    IFeatureSet param85 = FeatureSet.Open(param83.StringResult);
    Cursor.Current = Cursors.Default;

    // vtotal sums overlap areas, icount sums containing-polygon areas, ctotal sums the areas of
    // all polygons, and vorigem keeps the area of the first polygon only.
    double vtotal = 0;
    double icount = 0;
    double ctotal = 0;
    double vorigem = 0;

    using (StreamWriter sw = new StreamWriter(@"C:\teltano\agrocad\data\ltransfer.txt"))
    {
      sw.WriteLine("0");
      sw.Close();
    }

    // For a non-polygon file only a message is shown, and ltransfer.txt stays at "0".
    if (param85.FeatureType == FeatureType.Polygon)
    {

      PARALELISMO frmP = new PARALELISMO();
      frmP.Show();

      // Declara
      IFeatureSet param_ovr = new FeatureSet(param85.FeatureType);
      IFeatureSet param_iou = new FeatureSet(param85.FeatureType);

      frmP.txtAndamento.Text = "0";
      int tot = param85.Features.Count;
      frmP.andamento.Maximum = tot;

      // Fids of the polygons already processed, kept as strings. List.Contains is a linear search,
      // so every check costs time in proportion to the polygons done so far.
      List<string> passagem = new List<string>();

      if (param85.Features.Count > 0)
      {
        vorigem = param85.Features[0].Area();
      }

      // Gera OVERLAPPING
      for (int i = 0; i < param85.Features.Count; i++)
      {
        frmP.txtAndamento.Text = i.ToString();
        frmP.txtAndamento.Refresh();
        frmP.andamento.Value = i;
        frmP.andamento.Refresh();


        // ctotal counts each polygon once, whatever its overlaps.
        ctotal = ctotal + param85.Features[i].Area();

        try
        {
          Extent param86 = param85.Features[i].Envelope.ToExtent();
          // The envelope query returns candidates only, and feature i itself is among them; the
          // Fid test below keeps i from matching itself.
          List<IFeature> param88 = param85.Select(param86);
          for (int p = 0; p < param88.Count; p++)
          {
            if (param88[p].CoveredBy(param85.Features[i]) && param88[p].Fid != param85.Features[i].Fid)
            {
              // A neighbour already passed was reported at its own turn only if it covered feature i
              // too (the two coincide); a smaller one stored before its container is reported here.
              if (!passagem.Contains(param88[p].Fid.ToString()) || !param85.Features[i].CoveredBy(param88[p]))
              {
                // Polygon i is written and its area added once for every contained neighbour that
                // passes. A polygon holding two smaller ones therefore appears twice in RES_COI
                // and counts twice in icount.
                param_iou.AddFeature(param85.Features[i].BasicGeometry);
                icount = icount + param85.Features[i].Area();
              }

            }
            else
            {
              // A partial overlap is computed only while p has not had its own turn. Each
              // overlapping pair is thus intersected once, at the turn of whichever of the two
              // comes first in feature order.
              if (!passagem.Contains(param88[p].Fid.ToString()) && param88[p].Overlaps(param85.Features[i]))
              {

                try
                {

                  // The intersection can be multipart, so its parts are written one by one below.
                  IFeature param87 = param88[p].Intersection(param85.Features[i]);

                  if (param87 != null)
                  {
                    for (int p2 = 0; p2 < param87.NumGeometries; p2++)
                    {
                      // The threshold is tested on the area of the whole intersection, not on each
                      // part. Each part is written, and the intersection's area is added once
                      // below.
                      if (param87.Area() > 0.0000000000001)
                      {
                        param_ovr.AddFeature(param87.GetBasicGeometryN(p2));
                      }
                    }
                    if (param87.Area() > 0.0000000000001) vtotal = vtotal + param87.Area();
                  }
                }
                catch
                {
                }
              }
            }
          }
        }
        catch
        {
        }
        // Marking i only after all its neighbours are checked keeps the overlap rule above
        // pairwise.
        passagem.Add(param85.Features[i].Fid.ToString());
      }

      // Bit-like code: 1 if RES_OVL was saved, 2 if RES_COI was saved. A value of 3 means both
      // were saved. A file that is not saved keeps its previous contents on disk, and only this
      // code tells the reader which files are current.
      int qtdesave = 0;
      // Salva
      if (param_ovr.Features.Count > 0)
      {
        qtdesave = qtdesave + 1;
        param_ovr.SaveAs(@"c:\teltano\agrocad\data\RES_OVL.shp", true);
        param_ovr.Close();
      }

      if (param_iou.Features.Count > 0)
      {
        qtdesave = qtdesave + 2;
        param_iou.SaveAs(@"c:\teltano\agrocad\data\RES_COI.shp", true);
        param_iou.Close();
      }

      frmP.Close();
      // retornando a quantidade em m2

      using (StreamWriter sw = new StreamWriter(@"C:\teltano\agrocad\data\ltransfer.txt"))
      {
        // Order read by the consumer: save code, total area, overlap area, containing area, first
        // polygon's area.
        sw.WriteLine(qtdesave.ToString());
        sw.WriteLine(ctotal.ToString());
        sw.WriteLine(vtotal.ToString());
        sw.WriteLine(icount.ToString());
        sw.WriteLine(vorigem.ToString());

        sw.Close();
      }
    }
    else
    {
      MessageBox.Show("O arquivo deve conter polígonos.");
    }

  }




  /// <summary>
  /// roda_kpli
  /// </summary>
  public static string roda_kpli(Document doc, IFeatureSet f_proj, IFeatureSet f_exec, int PosProj, int PosExec, double tolUp, double tolDn, bool SOBREP)
  {
    // Run totals per class. r_area holds VERMELHA pieces, v_area holds VERDE, rexec_area holds
    // AZUL, and total_area holds every written piece, NENHUMA included.
    double r_area = 0;
    double v_area = 0;
    double rexec_area = 0;
    double total_area = 0;

    // Substring keeps "F" plus the first nine characters of the default GUID text, which are eight
    // hex digits and a hyphen, e.g. "F1a2b3c4d-". The result is the output shapefile name and the
    // return value.
    string nameshp_kpli = "F" + string.Format("{0}", Guid.NewGuid());

    nameshp_kpli = nameshp_kpli.Substring(0, 10);

    using (StreamWriter sw = new StreamWriter(@"C:\teltano\agrocad\data\ltransfer.txt"))
    {
      sw.WriteLine("0");
      sw.Close();
    }

    if (f_exec.FeatureType == FeatureType.Polygon)
    {

      PARALELISMO frmP = new PARALELISMO();
      frmP.Show();

      // Declara
      IFeatureSet param_ovr = new FeatureSet(f_exec.FeatureType);
      // The columns are added before any feature, so every feature added to param_ovr gets these
      // fields in its DataRow.
      DataColumn param_col1 = new DataColumn("AGKLASSE", typeof(string));
      DataColumn param_col3 = new DataColumn("PROJETADO", typeof(double));
      DataColumn param_col4 = new DataColumn("EXECUTADO", typeof(double));
      DataColumn param_col7 = new DataColumn("RAZAO", typeof(double));
      DataColumn param_col8 = new DataColumn("GRUPO", typeof(string));


      param_ovr.DataTable.Columns.Add(param_col1);
      param_ovr.DataTable.Columns.Add(param_col3);
      param_ovr.DataTable.Columns.Add(param_col4);
      param_ovr.DataTable.Columns.Add(param_col7);
      param_ovr.DataTable.Columns.Add(param_col8);

      IFeatureSet param_sob = new FeatureSet(f_exec.FeatureType);
      IFeatureSet param_iou = new FeatureSet(f_exec.FeatureType);

      frmP.txtAndamento.Text = "0";
      int tot = f_exec.Features.Count;
      frmP.andamento.Maximum = tot;

      // Gera OVERLAPPING
      for (int i = 0; i < f_exec.Features.Count; i++)
      {
        frmP.txtAndamento.Text = i.ToString();
        frmP.txtAndamento.Refresh();
        frmP.andamento.Value = i;
        frmP.andamento.Refresh();


        ToPoint(f_exec.Features[i].Coordinates);
        Extent param86 = f_exec.Features[i].Envelope.ToExtent();

        // Candidates are the projected polygons whose envelope meets executed polygon i.
        List<IFeature> param88 = f_proj.Select(param86);

        // Per-executed-polygon class sums, moved into the run totals after all candidates are
        // done.
        double Sob_Area = 0;
        double IOU_Area = 0;
        double Amar_Area = 0;

        for (int p = 0; p < param88.Count; p++)
        {
          double partilha = 0;

          double pol1 = 0;
          double pol2 = 0;

          try
          {

            // Both values are read as text and converted with the current culture. Missing or
            // non-numeric values throw, and the outer catch then skips only this pair.
            pol2 = System.Convert.ToDouble(f_exec.Features[i].DataRow[PosExec].ToString());
            pol1 = System.Convert.ToDouble(param88[p].DataRow[PosProj].ToString());

            // A projected value of zero or less leaves partilha at 0, which classifies as NENHUMA.
            if (pol1 > 0)
            {
              partilha = pol2 / pol1;
            }

            string agklasse = "VERDE";

            // Example with tolUp=10 and tolDn=5: pol1=200 and pol2=230 give 1.15 > 1.10, so AZUL;
            // pol2=192 gives 0.96, which is within [0.95, 1.10], so VERDE; pol2=180 gives 0.90, so
            // VERMELHA.
            if (partilha == 0)
            {
              agklasse = "NENHUMA";
            }
            else if (partilha > 1 + tolUp / 100)
            {
              agklasse = "AZUL";
            }
            else if (partilha < (1 - tolDn / 100))
            {
              agklasse = "VERMELHA";
            }
            else
            {
              agklasse = "VERDE";
            }


            if (param88[p].Intersects(f_exec.Features[i]) || param88[p].Overlaps(f_exec.Features[i]) ||
              param88[p].Covers(f_exec.Features[i]))
            {

              try
              {

                IFeature param87 = param88[p].Intersection(f_exec.Features[i]);

                // When the projected polygon covers the executed one, the executed feature is used
                // whole instead of the computed intersection.
                if (param88[p].Covers(f_exec.Features[i]))
                {
                  param87 = f_exec.Features[i];
                }

                if (param87 != null)
                {
                  for (int p2 = 0; p2 < param87.NumGeometries; p2++)
                  {
                    // The threshold tests the whole intersection's area, but each part is written
                    // and measured separately.
                    if (param87.Area() > 0.00000000000001)
                    {
                      IFeature param89 = param_ovr.AddFeature(param87.GetBasicGeometryN(p2));

                      //setar propriedade de custo como G, A, R 
                      double area1 = ToPoint(param89.BasicGeometry.Coordinates).Area();

                      param89.DataRow["AGKLASSE"] = agklasse;
                      param89.DataRow["PROJETADO"] = pol1;
                      param89.DataRow["EXECUTADO"] = pol2;
                      param89.DataRow["RAZAO"] = partilha;
                      // GRUPO ties every piece to the Fid of the projected polygon it came from,
                      // so pieces can be regrouped by projected polygon.
                      param89.DataRow["GRUPO"] = param88[p].Fid.ToString();

                      // VERDE goes to Amar_Area, VERMELHA to Sob_Area and AZUL to IOU_Area. These
                      // become AREA_G, AREA_R and AREA_B below. NENHUMA pieces reach only
                      // total_area.
                      if (agklasse == "VERDE") { Amar_Area = Amar_Area + area1; }
                      if (agklasse == "VERMELHA") { Sob_Area = Sob_Area + area1; }
                      if (agklasse == "AZUL") { IOU_Area = IOU_Area + area1; }

                      total_area = total_area + area1;
                    }
                  }
                }
              }
              catch
              {
              }
            }
          }
          catch
          {
          }
        }
        if (Sob_Area + Amar_Area + IOU_Area > 0)
        {
          r_area = r_area + Sob_Area;
          v_area = v_area + Amar_Area;
          rexec_area = rexec_area + IOU_Area;
        }
      }



      int qtdesave = 0;
      // Salva
      if (param_ovr.Features.Count > 0)
      {
        qtdesave = qtdesave + 1;
        // Saved under the generated name, which the caller receives as the return value to locate
        // this file.
        param_ovr.SaveAs(@"c:\teltano\agrocad\data\" + nameshp_kpli + ".shp", true);
        param_ovr.Close();
        param_ovr.Dispose();
      }

      if (param_sob.Features.Count > 0)
      {
        qtdesave = qtdesave + 1;
        param_sob.SaveAs(@"c:\teltano\agrocad\data\RES_SOB.shp", true);
        param_sob.Close();
        param_sob.Dispose();
      }

      if (param_iou.Features.Count > 0)
      {
        qtdesave = qtdesave + 2;
        param_iou.SaveAs(@"c:\teltano\agrocad\data\RES_COI.shp", true);
        param_iou.Close();
        param_iou.Dispose();
      }



      frmP.Close();

      // retornando a quantidade em m2

      doc.SetLispSymbol("AREA_TOT", total_area);
      // These Lisp symbols carry the same four totals written to ltransfer.txt below, in the same
      // order.
      doc.SetLispSymbol("AREA_R", r_area);
      doc.SetLispSymbol("AREA_G", v_area);
      doc.SetLispSymbol("AREA_B", rexec_area);

      using (StreamWriter sw = new StreamWriter(@"C:\teltano\agrocad\data\ltransfer.txt"))
      {
        sw.WriteLine(qtdesave.ToString());

        sw.WriteLine(total_area.ToString());
        sw.WriteLine(r_area.ToString());
        sw.WriteLine(v_area.ToString());
        sw.WriteLine(rexec_area.ToString());

        sw.Close();
      }
    }
    else
    {
      MessageBox.Show("O arquivo deve conter polígonos.");
    }

    // The name is returned even when no file was saved, including for non-polygon input.
    return nameshp_kpli;
  }

  /// <summary>
  /// Converts coordinates one by one, keeping their order and Z values.
  /// </summary>
  public static List<Point> ToPoint(IList<Coordinate> points)
  {
    List<Point> pointsFD = new List<Point>();
    foreach (Coordinate point in points)
    {
      pointsFD.Add(ToPoint(point));
    }
    return pointsFD;
  }

  public static Point ToPoint(Coordinate point)
  {
    return new Point(point.X, point.Y, point.Z);
  }



  /// <summary>
  /// Reads three paths from Lisp symbols: SHPTGT is the set to clip, SHPMAP holds the polygons to
  /// subtract, and SHPDIF is the output. INSERE_CLIP_OVL is queued to run only when something was
  /// left to save.
  /// </summary>
  [CommandMethod("k051clip")]
  public static void kovlclip()
  {

    // Identificacao bases
    Document dacad_001 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

    Cursor.Current = Cursors.WaitCursor;

    string SHPTGT = dacad_001.GetLispSymbol("SHPTGT").ToString();
    string CLICARS = dacad_001.GetLispSymbol("SHPMAP").ToString();
    string OUTSHP = dacad_001.GetLispSymbol("SHPDIF").ToString();

    IFeatureSet SourceFeatures = FeatureSet.Open(SHPTGT);
    IFeatureSet TargetFeatures = FeatureSet.Open(CLICARS);

    Cursor.Current = Cursors.WaitCursor;

    IFeatureSet OutFeatures = new FeatureSet(SourceFeatures.FeatureType);


    // EraseFeatures keeps the shapes of its first argument. So SHPTGT features are the ones cut,
    // and SHPMAP polygons are subtracted from them.
    OutFeatures = EraseFeatures(SourceFeatures, TargetFeatures, null);

    if (OutFeatures.Features.Count > 0)
    {
      OutFeatures.SaveAs(OUTSHP, true);

      Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(INSERE_CLIP_OVL) ", false, true, false);
    }
  }


  /// <summary>
  /// Subtracts every source polygon whose envelope meets a target polygon from that target, in
  /// source order. Each surviving remainder is added with the attributes of its original target
  /// feature. It returns null on null input or when the handler reports a cancel.
  /// </summary>
  public static DotSpatial.Data.FeatureSet EraseFeatures(
      DotSpatial.Data.IFeatureSet TargetFeatures,
      DotSpatial.Data.IFeatureSet SourceFeatures,
      DotSpatial.Data.ICancelProgressHandler cancelProgressHandler = null)
  {
    if (TargetFeatures == null || SourceFeatures == null) return null;

    var output = new DotSpatial.Data.FeatureSet();
    // Copying the schema first lets CopyAttributes find matching columns on each added feature.
    output.CopyTableSchema(TargetFeatures);


    PARALELISMO frmP = new PARALELISMO();
    frmP.Show();

    frmP.txtAndamento.Text = "0";
    int tot = TargetFeatures.Features.Count;
    frmP.andamento.Maximum = tot;

    for (Int16 i = 0; i <= TargetFeatures.Features.Count - 1; i++)
    {
      frmP.txtAndamento.Text = i.ToString();
      frmP.txtAndamento.Refresh();
      frmP.andamento.Value = i;
      frmP.andamento.Refresh();


      DotSpatial.Data.IFeature targetGeom = TargetFeatures.Features[i];

      for (Int16 j = 0; j <= SourceFeatures.Features.Count - 1; j++)
      {
        try
        {

          DotSpatial.Data.IFeature sourceGeom = SourceFeatures.Features[j];

          // The envelope test is a cheap prefilter; Difference does the exact subtraction.
          if (sourceGeom.Envelope.Intersects(targetGeom.Envelope) || sourceGeom.Contains(targetGeom))
            targetGeom = targetGeom.Difference(sourceGeom);

          // A null difference means the target was erased completely, so no further sources are
          // tried and the feature is dropped.
          if (targetGeom == null) break;
        }
        catch { }
      }
      // If a Difference throws, the catch leaves targetGeom at its last good value. The feature is
      // then kept with only the earlier subtractions applied.
      if (targetGeom != null)
        output.AddFeature(targetGeom).CopyAttributes(TargetFeatures.GetFeature(i));

      if (cancelProgressHandler != null)
      {
        if (cancelProgressHandler.Cancel) return null;
        // Integer percent: for example, i=5 of 20 shapes gives 5*100/20 = 25.
        int progressMeterValue = System.Convert.ToInt32(i * 100 / TargetFeatures.ShapeIndices.Count);
        cancelProgressHandler.Progress(string.Empty, progressMeterValue, string.Empty);
      }
    }
    frmP.Close();
    return output;
  }

  /// <summary>
  /// Adds every source feature to TargetFeatures with its attributes, changing that set in place,
  /// and returns it.
  /// </summary>
  public static FeatureSet AppendFeatures(FeatureSet TargetFeatures, FeatureSet SourceFeatures)
  {
    {
      DotSpatial.Data.IFeature feature;

      for (short Index = 0; Index <= SourceFeatures.ShapeIndices.Count - 1; Index++)
      {

        feature = SourceFeatures.GetFeature(Index);

        TargetFeatures.AddFeature(feature).CopyAttributes(SourceFeatures.GetFeature(Index));
      }
    }

    return TargetFeatures;
  }

  // corta_ovl
  public static void corta_ovl(IFeatureSet f_base, IFeatureSet f_compa)
  {
    using (StreamWriter sw = new StreamWriter(@"C:\teltano\agrocad\data\ltransfer.txt"))
    {
      sw.WriteLine("0");
      sw.Close();
    }


    if (f_base.FeatureType == FeatureType.Polygon)
    {

      PARALELISMO frmP = new PARALELISMO();
      frmP.Show();

      // Declara
      IFeatureSet param_ovr = new FeatureSet(f_base.FeatureType);

      frmP.txtAndamento.Text = "0";
      int tot = f_base.Features.Count;
      frmP.andamento.Maximum = tot;

      // Gera OVERLAPPING
      for (int i = 0; i < f_base.Features.Count; i++)
      {
        frmP.txtAndamento.Text = i.ToString();
        frmP.txtAndamento.Refresh();
        frmP.andamento.Value = i;
        frmP.andamento.Refresh();


        try
        {
          IFeature pol1 = f_base.Features[i];

          // There is no envelope prefilter here, so every base polygon is tested against every
          // compare polygon.
          for (int i2 = 0; i2 < f_compa.Features.Count; i2++)
          {
            if (pol1.Contains(f_compa.Features[i2]))
            {
              for (int p2 = 0; p2 < f_compa.Features[i2].NumGeometries; p2++)
              {
                param_ovr.AddFeature(f_compa.Features[i2].GetBasicGeometryN(p2));
              }
            }
          }
        }
        catch
        {
        }

      }

      int qtdesave = 0;
      // Salva
      if (param_ovr.Features.Count > 0)
      {
        param_ovr.SaveAs(@"c:\teltano\agrocad\data\RES_DIF.shp", true);
      }

      frmP.Close();

      using (StreamWriter sw = new StreamWriter(@"C:\teltano\agrocad\data\ltransfer.txt"))
      {
        sw.WriteLine(qtdesave.ToString());
        sw.Close();
      }
    }
    else
    {
      MessageBox.Show("O arquivo deve conter polígonos.");
    }

  }

  /// <summary>
  /// Buffers the lines of a fixed shapefile by 0.5 map units, then intersects each buffer with each
  /// buffer it overlaps. Overlaps is symmetric and there is no visited list, so each overlapping
  /// pair is written twice, once from each side.
  /// </summary>
  private void pis()
  {

    Cursor.Current = Cursors.WaitCursor;
    IFeatureSet param85 = FeatureSet.Open("d:\\shapes\\EIXOS.SHP");
    Cursor.Current = Cursors.WaitCursor;

    IFeatureSet param_buf = param85.Buffer(0.5, false);


    IFeatureSet param_ovr = new FeatureSet();

    for (int i = 0; i < param_buf.Features.Count; i++)
    {

      Extent param86 = param_buf.Features[i].BasicGeometry.Envelope.ToExtent();
      List<IFeature> param88 = param_buf.Select(param86);

      for (int p = 0; p < param88.Count; p++)
      {
        if (param_buf.Features[i].Overlaps(param88[p]) && param_buf.Features[i].Intersects(param88[p]))
        {
          IFeature param87 = param_buf.Features[i].Intersection(param88[p]);

          if (param87 != null)
          {
            for (int p2 = 0; p2 < param87.NumGeometries; p2++)
            {
              param_ovr.AddFeature(param87.GetBasicGeometryN(p2));
            }
          }
        }
      }
    }

    Cursor.Current = Cursors.Default;

    param_buf.SaveAs("d:\\shapes\\BUFFER.shp", true);
    param_ovr.SaveAs("d:\\shapes\\OVERLAP.shp", true);
    MessageBox.Show("Finished");
  }

  /// <summary>
  /// Buffers the line shapefile EIXOS_PLANTAS by 0.5 units into AREAS_PLANTAS; the name says plant
  /// axes.
  /// </summary>
  [CommandMethod("kpla")]  // buffer plantas
  public static void AgkBuffer()
  {
    Cursor.Current = Cursors.WaitCursor;
    IFeatureSet param0001 = FeatureSet.Open("c:\\teltano\\agrocad\\data\\EIXOS_PLANTAS.SHP");
    IFeatureSet param0002 = param0001.Buffer(0.5, false);
    param0002.SaveAs("c:\\teltano\\agrocad\\data\\AREAS_PLANTAS.shp", true);

    Cursor.Current = Cursors.Default;
  }

  /// <summary>
  /// Same buffering as kpla, applied to the EIXOS_RASTROS lines.
  /// </summary>
  [CommandMethod("kras")] // buffer rascunhos
  public static void AgkPiso()
  {
    Cursor.Current = Cursors.WaitCursor;
    IFeatureSet param0001 = FeatureSet.Open("c:\\teltano\\agrocad\\data\\EIXOS_RASTROS.SHP");
    IFeatureSet param0002 = param0001.Buffer(0.5, false);
    param0002.SaveAs("c:\\teltano\\agrocad\\data\\AREAS_RASTROS.shp", true);

    Cursor.Current = Cursors.Default;
  }

  /// <summary>
  /// For each LWPOLYLINE on layer AREAS_RASTROS, uses its vertices as a fence to select the
  /// LWPOLYLINEs on AREAS_PLANTAS that it crosses. Each crossed polyline is stored as a polygon and
  /// saved to OVERLAPS.shp.
  /// </summary>
  [CommandMethod("kpis")]  // pisteio inteligente
  public static void AgkPiso2()
  {
    Document docV = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
    Editor edV = docV.Editor;
    Database dbV = docV.Database;
    IFeatureSet param0002 = new FeatureSet();

    TypedValue[] acFilterList0 = new TypedValue[2];
    acFilterList0.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
    acFilterList0.SetValue(new TypedValue((int)DxfCode.LayerName, "AREAS_RASTROS"), 1);
    SelectionFilter SSFltPola = new SelectionFilter(acFilterList0);
    acSSPrompt = edV.SelectAll(SSFltPola);

    if ((acSSPrompt.Status == PromptStatus.OK))
    {
      SelectionSet SSPol = acSSPrompt.Value;

      Transaction acTrans = dbV.TransactionManager.StartTransaction();
      using (acTrans)
      {
        try
        {
          for (int i = 0; i < SSPol.Count; i++)
          {
            Autodesk.AutoCAD.Geometry.Point3dCollection c1 = new Autodesk.AutoCAD.Geometry.Point3dCollection();
            ObjectId Pol_Id = SSPol.GetObjectIds()[i];
            Polyline PPol = acTrans.GetObject(Pol_Id, OpenMode.ForRead) as Polyline;

            List<Coordinate> coordList = new List<Coordinate>();

            if (PPol != null)
            {
              int Vta = PPol.NumberOfVertices;
              for (int v = 0; v < Vta; v++)
              {
                Autodesk.AutoCAD.Geometry.Point3d pt1 = PPol.GetPoint3dAt(v);
                // Point3dCollection.Contains compares exactly, so a repeated vertex, such as a
                // closing vertex equal to the first, is kept only once in the fence.
                if (!c1.Contains(pt1))
                {
                  c1.Add(pt1);
                  coordList.Add(new Coordinate(pt1.X, pt1.Y));
                }
              }
              Polygon newpoly = new Polygon(coordList);

              TypedValue[] acFilterList = new TypedValue[2];
              acFilterList.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
              acFilterList.SetValue(new TypedValue((int)DxfCode.LayerName, "AREAS_PLANTAS"), 1);
              SelectionFilter SSFlt = new SelectionFilter(acFilterList);
              PromptSelectionResult acSSPro_strip = edV.SelectFence(c1, SSFlt);

              if ((acSSPro_strip.Status == PromptStatus.OK))
              {
                SelectionSet SSPro_strip = acSSPro_strip.Value;

                for (int p = 0; p < SSPro_strip.Count; p++)
                {
                  ObjectId Pro_strip_Id = SSPro_strip.GetObjectIds()[p];
                  Polyline PPro_strip = acTrans.GetObject(Pro_strip_Id, OpenMode.ForRead) as Polyline;

                  List<Coordinate> coordLis = new List<Coordinate>();

                  if (PPro_strip != null)
                  {
                    int Vtas = PPro_strip.NumberOfVertices;
                    for (int v = 0; v < Vtas; v++)
                    {
                      Autodesk.AutoCAD.Geometry.Point2d pt1 = PPro_strip.GetPoint2dAt(v);
                      coordLis.Add(new Coordinate(pt1.X, pt1.Y));
                    }

                    // A plant polygon is added once for every rastro polyline whose fence crosses
                    // it, so duplicates are possible.
                    Polygon ProStripPol = new Polygon(coordLis);

                    param0002.AddFeature(ProStripPol);

                  }
                }
              }
            }
          }

          MessageBox.Show("" + param0002.Features.Count);
          param0002.SaveAs("d:\\shapes\\OVERLAPS.shp", true);

          // The commit comes after the save; entities are only read, so it ends the transaction
          // without changes to the drawing.
          acTrans.Commit();
        }
        catch (Exception ex)
        {
          // Only AutoCAD runtime exceptions are caught here, since Exception is aliased to that
          // type; other exceptions leave the method.
          MessageBox.Show("" + ex.Message);
          acTrans.Abort();
        }
      }
    }
    Cursor.Current = Cursors.Default;
  }
}
