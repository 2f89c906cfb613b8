/*
 * Holds static state shared across the class, small record classes and drawing commands that work
 * on the active document. One path turns a Civil 3D TIN surface into contour polylines and a
 * border, using the intervals, colors and smoothing of the surface style. Another path reads
 * selected REABAST block references and turns each distance attribute into a travel time at a
 * given speed. Those times are staggered by a fixed interval per stop and passed to Tabela_Reab,
 * which asks for an insertion point and adds a table to model space. The remaining members build
 * and dispose the borderless progress form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.IO;
using NetTopologySuite;
using NetTopologySuite.Geometries;
using NetTopologySuite.Index.Strtree;
using AGK_Translation_Loader;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Npgsql;
using Microsoft.CSharp.RuntimeBinder;
namespace MELROVAN
{
  public

  partial class PARALELISMO : System.Windows.Forms.Form
  {
    /// <summary>
    /// Static fields belong to the class rather than to one form instance, so their contents are
    /// shared by all code in the class and last from one command to the next until changed. FIMSTR
    /// starts as true, AREABRUTA as 0 and CORLAYER as 1, every collection starts empty, and the two
    /// ObjectId fields start as ObjectId.Null.
    /// </summary>
    public static ObjectIdCollection ObjIds = new ObjectIdCollection();
    public static ObjectIdCollection SbpIds = new ObjectIdCollection();
    public static List<ObjectIdCollection> Hachurar = new List<ObjectIdCollection>();
    public static List<string> LHAND = new List<string>();
    public static List<string> HTEMP = new List<string>();
    public static bool FIMSTR = true;
    public static double AREABRUTA = 0;
    public static short CORLAYER = 1;
    public static List<TinSurfaceTriangle> TRIS = new List<TinSurfaceTriangle>();
    public static List<Point2dCollection> LLPTS = new List<Point2dCollection>();
    public static List<ObjectId> ESBOCOS_VIRGULAS = new List<ObjectId>();
    public static List<string> LLAY = new List<string>();
    public static List<double> LQTD = new List<double>();
    public static List<double> LCMP = new List<double>();
    public static List<double> LMED = new List<double>();
    public static string STRCONEXAO_WELTETRA = "";
    public static List<ObjectId> PROCESSADOS = new List<ObjectId>();
    public static List<Point2dCollection> LLL = new List<Point2dCollection>();
    public static ObjectId SFCSMP = ObjectId.Null;
    public static ObjectId SFCORI = ObjectId.Null;
    /// <summary>
    /// VertCnt and the nested classes after it only hold fields and have no logic. Their
    /// constructors assign nothing, so string, list and Coordinate fields stay null and numeric
    /// fields stay 0 until the caller fills them.
    /// </summary>
    public class VertCnt
    {
      public string COORD;
      public double QTD;
      public VertCnt() {
}
    }
    /// <summary>
    /// The four List fields are null after construction, so a caller must create each list before
    /// adding entries.
    /// </summary>
    public class WELTETRA_TAL
    {
      public string CODTAL;
      public string ARETAL;
      public List<string> CODVAR;
      public List<string> NOMVAR;
      public List<string> PLATAL;
      public List<string> CORTAL;
      public string DISTAL;
      public string SOLTAL;
      public string TSOTAL;
      public WELTETRA_TAL() {
}
    }
    public class PROJETO_TAL
    {
      public string CODTAL;
      public string ARETAL;
      public PROJETO_TAL() {
}
    }
    public class LEGENDA_VIR
    {
      public string SF;
      public string FU;
      public string PR;
      public string SE;
      public string KM;
      public string FA;
      public string PR_L1;
      public string PR_L2;
      public string PR_L3;
      public string ACAN;
      public string ACAR;
      public string ATOT;
      public string ESC;
      public string MUN;
      public string DAT;
      public string REV;
      public string UTM;
      public string LL;
      public string TEL;
      public string DES;
      public string TIP;
      public string REF;
      public string CSO;
      public string UNI;
      public LEGENDA_VIR() {
}
    }
    public class TAB_AGRO
    {
      public string CODTAL;
      public double LATTAL;
      public double LONTAL;
      public string LATTALDMS;
      public string LONTALDMS;
      public double UTMX;
      public double UTMY;
      public TAB_AGRO() {
}
    }
    public class TAB_SOMA
    {
      public string COD;
      public double QTD;
      public double CMP;
      public TAB_SOMA() {
}
    }
    public class OLD_REG
    {
      public Coordinate CENTROID;
      public double AREA;
      public ObjectId IDTAL;
      public OLD_REG() {
}
    }
    public class NEW_REG
    {
      public List<Coordinate> COORDS;
      public double AREA;
      public ObjectId IDTAL;
      public NEW_REG() {
}
    }
    public class LBL_REG
    {
      public string S_CODE;
      public string S_AREA;
      public double D_AREA;
      public ObjectId IDLBL;
      public LBL_REG() {
}
    }
    public class RES_REG
    {
      public string CODE;
      public ObjectId IDLBL;
      public ObjectId IDTAL;
      public Coordinate CENTROID;
      public RES_REG() {
}
    }
    public class LBL_UPD
    {
      public ObjectId IDAPG;
      public ObjectId IDLBL;
      public ObjectId IDNEW;
      public string NRO;
      public string AREA;
      public string AREAREAL;
      public LBL_UPD() {
}
    }
    /// <summary>
    /// POS is a Point3d struct, so it starts at the origin rather than as null.
    /// </summary>
    public class VALVULA
    {
      public int NUM;
      public Point3d POS;
      public double DIS;
      public string HAN;
      public VALVULA() {
}
    }

    /// <summary>
    /// Locks the active document and does all reads and writes in one transaction. If the user
    /// cancels the surface pick, or the drawing has no surfaces, the method returns without
    /// committing. The using block then disposes the transaction and no contours are kept.
    /// </summary>
    public static void extrai_curvas()
    {
      using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
      {
        Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        Editor ed = doc.Editor;
        Transaction tr = doc.Database.TransactionManager.StartTransaction();
        using (tr)
        {
          try
          {
            ObjectIdCollection surfaceIds = CivilApplication.ActiveDocument.GetSurfaceIds();
            ObjectId surfaceId = ObjectId.Null;
            // With exactly one surface it is used without a prompt; with more, the user must pick
            // one, and cancelling ends the command.
            if (surfaceIds.Count > 0)
            {
              surfaceId = surfaceIds[0];
              if (surfaceIds.Count > 1)
              {
                PromptSelectionOptions opts = new PromptSelectionOptions();
                opts.MessageForAdding = I18n.TXT("@SLOPES_string4");
                opts.SingleOnly = true;
                TypedValue[] filterValues = new TypedValue[1];
                filterValues.SetValue(new TypedValue((int)DxfCode.Start, "TINSURFACE"), 0);
                SelectionFilter filter = new SelectionFilter(filterValues);
                // The filter limits the pick to TINSURFACE entities, and SingleOnly ends the
                // prompt after one pick, so the code reads only index 0.
                acSSPrompt = ed.GetSelection(opts, filter);
                if (acSSPrompt.Status == PromptStatus.OK)
                {
                  surfaceId = acSSPrompt.Value[0].ObjectId;
                }
                else
                {
                  return;
                }
              }
              TinSurface surface = tr.GetObject(surfaceId, OpenMode.ForWrite) as TinSurface;
              double maxElevation = surface.GetGeneralProperties().MaximumElevation;
              SurfaceStyle style = tr.GetObject(surface.StyleId, OpenMode.ForRead) as SurfaceStyle;
              DisplayStyle displayStyle = style.GetDisplayStylePlan(SurfaceDisplayStyleType.MinorContour);
              // Both colors default to ACI 7 and are replaced only when the style returns a plan
              // display for minor or major contours.
              Autodesk.AutoCAD.Colors.Color minorColor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 7);
              if (displayStyle != null)
              {
                minorColor = displayStyle.Color;
              }
              displayStyle = style.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour);
              Autodesk.AutoCAD.Colors.Color majorColor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 7);
              if (displayStyle != null)
              {
                majorColor = displayStyle.Color;
              }
              double minorInterval = style.ContourStyle.MinorContourInterval;
              double majorInterval = style.ContourStyle.MajorContourInterval;
              bool smooth = style.ContourStyle.SmoothContours;
              ContourSmoothingType smoothingType = style.ContourStyle.SmoothingType;
              int smoothingFactor = style.ContourStyle.SmoothingFactor;
              ObjectIdCollection contourIds = new ObjectIdCollection();
              // The XTRACTCONTOURS flags decide which parts are extracted. Each extraction covers
              // elevations from 0 up to the surface maximum, and the style's smoothing type and
              // factor are passed only when smoothing is on.
              if (XTRACTCONTOURS.XMINOR)
              {
                if (!smooth)
                {
                  contourIds = surface.ExtractContours(0d, maxElevation, minorInterval);
                }
                else
                {
                  contourIds = surface.ExtractContours(0d, maxElevation, minorInterval, smoothingType, smoothingFactor);
                }
                foreach (ObjectId contourId in contourIds)
                {
                  Polyline contour = tr.GetObject(contourId, OpenMode.ForWrite) as Polyline;
                  contour.Color = minorColor;
                  // Minor contours whose elevation is an exact multiple of the major interval are
                  // erased so they do not duplicate the major contours extracted next. With minor
                  // 1 and major 5, the contours at 0, 5, 10 and 15 are erased, while those at 6 to
                  // 9 stay.
                  if (Math.Truncate(contour.Elevation / majorInterval) == contour.Elevation / majorInterval)
                  {
                    contour.Erase();
                  }
                }
              }
              if (XTRACTCONTOURS.XMAJOR)
              {
                if (!smooth)
                {
                  contourIds = surface.ExtractContours(0d, maxElevation, majorInterval);
                }
                else
                {
                  contourIds = surface.ExtractContours(0d, maxElevation, majorInterval, smoothingType, smoothingFactor);
                }
                foreach (ObjectId contourId in contourIds)
                {
                  (tr.GetObject(contourId, OpenMode.ForWrite) as Polyline).Color = majorColor;
                }
              }
              if (XTRACTCONTOURS.XBORDER)
              {
                // The border polylines are extracted with plan settings and are not recolored.
                contourIds = surface.ExtractBorder(Autodesk.Civil.SurfaceExtractionSettingsType.Plan);
              }
              surface.Rebuild();
            }
            else
            {
              ed.WriteMessage(I18n.TXT("@SLOPES_string5"));
              return;
            }
            tr.Commit();
          }
          catch (Autodesk.AutoCAD.Runtime.Exception ex)
          {
            MessageBox.Show(ex.Message.ToString());
            tr.Abort();
          }
        }
        // The cursor reset runs only when the method reaches this point, not after the early
        // returns above.
        System.Windows.Forms.Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// The TREA command only opens the TEMPOREA dialog modally; no drawing work happens here.
    /// </summary>
    [CommandMethod("TREA")]
  public void reatime()
    {
      Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new TEMPOREA());
    }

    /// <summary>
    /// Lets the user select inserts of the REABAST block and reads them in one transaction. VEL
    /// divides the distance to give hours, TRB is the number of hours added per stop already
    /// listed, and DTM_INI is the start time used for the end time and the footer.
    /// </summary>
    public static void reatime_do(double VEL, double TRB, int HINI, int MINI, DateTime DTM_INI)
    {
      Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
      Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
      List<List<string>> rows = new List<List<string>>();
      try
      {
        TypedValue[] filterValues = new TypedValue[2];
        filterValues.SetValue(new TypedValue((int)DxfCode.Start, "INSERT"), 0);
        filterValues.SetValue(new TypedValue((int)DxfCode.BlockName, "REABAST"), 1);
        SelectionFilter filter = new SelectionFilter(filterValues);
        PromptSelectionResult selection = ed.GetSelection(filter);
        if (selection.Status != PromptStatus.OK)
        {
          return;
        }
        foreach (ObjectId blockId in selection.Value.GetObjectIds())
        {
          BlockReference blockRef = (BlockReference)tr.GetObject(blockId, OpenMode.ForWrite);
          BlockTableRecord blockDef = (BlockTableRecord)tr.GetObject(blockRef.BlockTableRecord, OpenMode.ForWrite);
          // Any failure on a block is swallowed and that block is left out of the rows, for
          // example when it has fewer than four attributes or its distance text is not a number.
          try
          {
            AttributeCollection attributes = blockRef.AttributeCollection;
            AttributeReference distanceAtt = (AttributeReference)tr.GetObject(attributes[1], OpenMode.ForRead);
            AttributeReference volumeAtt = (AttributeReference)tr.GetObject(attributes[2], OpenMode.ForRead);
            AttributeReference nameAtt = (AttributeReference)tr.GetObject(attributes[3], OpenMode.ForRead);
            // Attributes are read by position: 1 is distance, 2 is volume and 3 is name. The
            // distance is divided by 1000 and then by VEL to give hours. For 4500 and VEL 30 that
            // is 0.15 h, shown as "00 h 09 min" and kept as "0.15000" in element 6 for the sums
            // below.
            double hours = Convert.ToDouble(distanceAtt.TextString) / 1000d / VEL;
            double wholeHours = Math.Truncate(hours);
            double minutes = (hours - wholeHours) * 60d;
            string time = wholeHours.ToString("00") + " h " + minutes.ToString("00") + " min";
            // Moves the insertion point to Z 0. The change is made through the transaction and
            // kept by the commit below.
            blockRef.Position = new Point3d(blockRef.Position.X, blockRef.Position.Y, 0d);
            rows.Add(new List<string>() { nameAtt.TextString.ToUpper(), blockRef.Position.X.ToString("0.00"), blockRef.Position.Y.ToString("0.00"), distanceAtt.TextString, volumeAtt.TextString, time, hours.ToString("0.00000") });
          }
          catch
          {
          }
          blockDef.Dispose();
        }
        // The commit happens before the table is built, so the Z changes stay even if the user
        // later cancels the point prompt.
        tr.Commit();
        if (rows.Count > 0)
        {
          // Rows are ordered by the formatted travel-time text held in element 5.
          rows = rows.OrderBy(x => x[5]).ToList();
          List<List<string>> table = new List<List<string>>();
          double accumulated = 0d;
          double lastTrip = 0d;
          DateTime endTime;
          foreach (List<string> row in rows)
          {
            List<string> line = new List<string>();
            line.Add(row[0]);
            line.Add(row[1]);
            line.Add(row[2]);
            line.Add(row[3]);
            line.Add(row[4]);
            // Each stop's time is its own trip plus TRB for every stop listed before it. With TRB
            // 0.5 and trips of 0.15 h and 0.40 h, the rows show "00 h 09 min" and "00 h 54 min".
            double total = Convert.ToDouble(row[6]) + accumulated;
            double totalHours = Math.Truncate(total);
            double totalMinutes = (total - totalHours) * 60d;
            string totalTime = totalHours.ToString("00") + " h " + totalMinutes.ToString("00") + " min";
            line.Add(totalTime);
            accumulated += TRB;
            lastTrip = Convert.ToDouble(row[6]) * 60d;
            table.Add(line);
          }
          // The end time adds TRB once per row plus the last row's trip in minutes. For the two
          // rows above, accumulated is 1.0 h, so the end is 60 + 24 = 84 minutes after DTM_INI.
          endTime = DTM_INI.AddMinutes(accumulated * 60d + lastTrip);
          if (table.Count > 0)
          {
            Tabela_Reab(table, DTM_INI, endTime);
          }
        }
      }
      catch (Autodesk.AutoCAD.Runtime.Exception ex)
      {
        ed.WriteMessage("Exception: " + ex.Message);
      }
      finally
      {
        // The transaction is disposed here in every case; after a cancelled selection it was never
        // committed.
        tr.Dispose();
      }
    }

    /// <summary>
    /// Nothing is drawn if the point prompt is cancelled. The table has DADOS.Count + 3 rows and 6
    /// columns: row 0 is the title, row 1 the headers, rows 2 onward hold one data row each, and
    /// the last row is a footer. With 2 data rows, the footer is row 4. Each data row must have no
    /// more than six strings, one per column.
    /// </summary>
    public static void Tabela_Reab(List<List<string>> DADOS, DateTime DTM_INI, DateTime DTM_FIM)
    {
      Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
      Database db = doc.Database;
      PromptPointResult pointResult = doc.Editor.GetPoint(I18n.TXT("@TEMPOREA_string1"));
      if (pointResult.Status == PromptStatus.OK)
      {
        Autodesk.AutoCAD.DatabaseServices.Table table = new Autodesk.AutoCAD.DatabaseServices.Table();
        table.TableStyle = db.Tablestyle;
        table.SetSize(DADOS.Count + 3, 6);
        table.SetRowHeight(3.5);
        table.Columns[0].Width = 15d;
        table.Columns[1].Width = 15d;
        table.Columns[2].Width = 15d;
        table.Columns[3].Width = 15d;
        table.Columns[4].Width = 15d;
        table.Columns[5].Width = 15d;
        ObjectId textStyleId = Weltetra_Estilo_Texto();
        table.Position = pointResult.Value;
        table.Cells[0, 0].TextHeight = 1.5;
        table.Cells[0, 0].Alignment = CellAlignment.MiddleCenter;
        table.Cells[0, 0].TextString = I18n.TXT("@TEMPOREA_TEMPOREA").ToUpper();
        table.Cells[0, 0].TextStyleId = textStyleId;
        table.SetRowHeight(3d);
        table.Rows[1].TextHeight = 1.5;
        table.Cells[1, 0].TextString = I18n.TXT("@TEMPOREA_string2");
        table.Cells[1, 0].TextStyleId = textStyleId;
        table.Cells[1, 1].TextString = I18n.TXT("@TEMPOREA_string3");
        table.Cells[1, 1].TextStyleId = textStyleId;
        table.Cells[1, 2].TextString = I18n.TXT("@TEMPOREA_string4");
        table.Cells[1, 2].TextStyleId = textStyleId;
        table.Cells[1, 3].TextString = I18n.TXT("@TEMPOREA_string5");
        table.Cells[1, 3].TextStyleId = textStyleId;
        table.Cells[1, 4].TextString = I18n.TXT("@TEMPOREA_string6");
        table.Cells[1, 4].TextStyleId = textStyleId;
        table.Cells[1, 5].TextString = I18n.TXT("@TEMPOREA_string7");
        table.Cells[1, 5].TextStyleId = textStyleId;
        // Data rows start at table row 2 because rows 0 and 1 hold the title and the headers.
        for (int row = 0; row < DADOS.Count; row++)
        {
          for (int col = 0; col < DADOS[row].Count; col++)
          {
            table.Cells[row + 2, col].TextHeight = 1.5;
            table.Cells[row + 2, col].Alignment = CellAlignment.MiddleCenter;
            table.Cells[row + 2, col].TextStyleId = textStyleId;
            string value = DADOS[row][col];
            table.Cells[row + 2, col].TextString = value;
            table.Cells[row + 2, col].TextStyleId = textStyleId;
          }
        }
        // The footer's first three cells and last three cells are merged into two cells. They show
        // the start time and the end time as hours and minutes.
        Autodesk.AutoCAD.DatabaseServices.CellRange range = Autodesk.AutoCAD.DatabaseServices.CellRange.Create(table, DADOS.Count + 2, 0, DADOS.Count + 2, 2);
        table.MergeCells(range);
        range = Autodesk.AutoCAD.DatabaseServices.CellRange.Create(table, DADOS.Count + 2, 3, DADOS.Count + 2, 5);
        table.MergeCells(range);
        table.Cells[DADOS.Count + 2, 0].TextHeight = 1.5;
        table.Cells[DADOS.Count + 2, 0].Alignment = CellAlignment.MiddleCenter;
        table.Cells[DADOS.Count + 2, 0].TextStyleId = textStyleId;
        table.Cells[DADOS.Count + 2, 0].TextString = I18n.TXT("@TEMPOREA_string8") + DTM_INI.Hour.ToString("00") + ":" + DTM_INI.Minute.ToString("00");
        table.Cells[DADOS.Count + 2, 3].TextHeight = 1.5;
        table.Cells[DADOS.Count + 2, 3].Alignment = CellAlignment.MiddleCenter;
        table.Cells[DADOS.Count + 2, 3].TextStyleId = textStyleId;
        table.Cells[DADOS.Count + 2, 3].TextString = I18n.TXT("@TEMPOREA_string9") + DTM_FIM.Hour.ToString("00") + ":" + DTM_FIM.Minute.ToString("00");
        // The table is laid out before it joins a database. It is then appended to model space in
        // its own transaction and belongs to the drawing only after that commit.
        table.GenerateLayout();
        Transaction tr = doc.TransactionManager.StartTransaction();
        using (tr)
        {
          table.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 7);
          BlockTable blockTable = (BlockTable)tr.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);
          ((BlockTableRecord)tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite)).AppendEntity(table);
          tr.AddNewlyCreatedDBObject(table, true);
          tr.Commit();
        }
      }
    }

    /// <summary>
    /// Releases the designer component container only on an explicit dispose, then lets the base
    /// form release its own resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a borderless dark gray window, 1067 by 53, with no control box or taskbar entry. The
    /// progress bar spans the window and the bold white label sits over its left end. The wait
    /// cursor is shown over all of it. Load runs PARALELISMO_Load and clicking the bar runs
    /// andamento_Click. SuspendLayout and ResumeLayout wrap the changes so layout is worked out
    /// once at the end.
    /// </summary>
    private void InitializeComponent()
    {
      andamento = new ProgressBar();
      txtAndamento = new Label();
      this.SuspendLayout();
      andamento.Location = new System.Drawing.Point(10, 11);
      andamento.Name = "andamento";
      andamento.Size = new Size(1045, 30);
      andamento.TabIndex = 8;
      andamento.UseWaitCursor = true;
      andamento.Click += new EventHandler(andamento_Click);
      txtAndamento.AutoSize = true;
      txtAndamento.BackColor = System.Drawing.Color.Transparent;
      txtAndamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, (byte)0);
      txtAndamento.ForeColor = System.Drawing.Color.White;
      txtAndamento.Location = new System.Drawing.Point(13, 13);
      txtAndamento.Name = "txtAndamento";
      txtAndamento.Size = new Size(36, 25);
      txtAndamento.TabIndex = 9;
      txtAndamento.Text = "---";
      txtAndamento.UseWaitCursor = true;
      this.AutoScaleDimensions = new SizeF(120f, 120f);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.AutoSize = true;
      this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
      this.ClientSize = new Size(1067, 53);
      this.ControlBox = false;
      this.Controls.Add(txtAndamento);
      this.Controls.Add(andamento);
      this.FormBorderStyle = FormBorderStyle.None;
      this.Name = "PARALELISMO";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Desvios de Paralelismo";
      this.UseWaitCursor = true;
      this.Load += new EventHandler(PARALELISMO_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
