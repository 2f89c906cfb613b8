using System;
using System.IO;
using System.Text;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Gis.Map.Project;
using Autodesk.Gis.Map.Utilities;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.Gis.Map;
using Autodesk.Gis.Map.ImportExport;
using Autodesk.Gis.Map.Constants;
using Microsoft.VisualBasic;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using Microsoft.VisualBasic.CompilerServices;

namespace Comandos
{
    /// <summary>
    /// This is a class that implements the AutoCAD .NET
    /// commands.
    /// </summary>
    public partial class Comandos
    {
        // Extrai a malha (grid) a partir de uma superfície TIN
        [CommandMethod("CDS_ExtractGrid")]
        public void CDS_ExtractGrid()
        {
            // Without a valid login the command ends before touching the drawing or writing any
            // file.
            if (Teltano.LicenseSystem.CheckLogin() == false)
            {
                return;
            }
            // Makes the code-page encodings available before any text file is read or written in
            // this command.
            global::System.Text.Encoding.RegisterProvider(global::System.Text.CodePagesEncodingProvider.Instance);

            // Pega o documento atual e o database atual, inicia uma transacao.
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    // Usuario seleciona a superficie TIN no desenho
                    ObjectId id = promptForTinSurface();

                    // execute the following only if the user selected
                    // a surface, otherwise report that no surface was selected
                    if (id != ObjectId.Null)
                    {
                        // Obtem o documento atual de civil 3D
                        CivilDocument civdoc = CivilApplication.ActiveDocument;

                        // verifique se o estilo da superfície exista ou inclua um em
                        // caso contrário
                        if (!civdoc.Styles.SurfaceStyles.Contains("TERRENO"))
                        {
                            // A new TERRENO style gets a 100-unit grid with exaggerated 3D
                            // display. An existing TERRENO style is used as it is, with no
                            // changes.
                            ObjectId id2 = civdoc.Styles.SurfaceStyles.Add("TERRENO");
                            SurfaceStyle styl = (SurfaceStyle)id2.GetObject(OpenMode.ForWrite);
                            styl.GridStyle.PrimaryGridInterval = 100;
                            styl.GridStyle.SecondaryGridInterval = 100;
                            styl.GridStyle.DisplayMode = SurfaceDisplay3dType.ExaggerateElevation;
                            styl.GridStyle.FlattenToElevationBy = 0;
                        }

                        // Obtenha a superficie TIN
                        TinSurface surfc = id.GetObject(OpenMode.ForWrite) as TinSurface;

                        // Muda o estilo do terreno para odem de aparencia
                        ObjectId Surfstyle = civdoc.Styles.SurfaceStyles["TERRENO"];
                        surfc.StyleId = Surfstyle;

                        // Faz a extração da superfície TIN para polylines para obter a malha
                        ObjectIdCollection newEntIds = surfc.ExtractGridded(SurfaceExtractionSettingsType.Model);

                        foreach (ObjectId entId in newEntIds)
                        {
                            // Altera a cor da polyline para vermelha (enumerada como 1)
                            Polyline3d pl3d = entId.GetObject(OpenMode.ForWrite) as Polyline3d;
                            // Only 3D polylines are recoloured. Any other entity returned by the
                            // extraction keeps its colour.
                            if (pl3d != null)
                            {
                                using (pl3d)
                                {
                                    pl3d.Color = Color.FromRgb(255, 0, 0);
                                }
                            }
                        }

                        // Faça o commit antes de encerrar o comando
                        tr.Commit();
                    }
                    else
                    {
                        ed.WriteMessage("\nNo TIN Surface selected.");
                    }
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    ed.WriteMessage("Failed to create volume surface: {0}", ex.Message);
                    tr.Abort();
                }
            }
        }

        // Relatório da área do mapa
        [CommandMethod("AGKRELMAPA")]
        public void Agk_Rel_Mapa()
        {
            if (Teltano.LicenseSystem.CheckLogin() == false)
            {
                return;
            }
            global::System.Text.Encoding.RegisterProvider(global::System.Text.CodePagesEncodingProvider.Instance);

            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            // Write the status flag "0" before anything else, so the file reads as "no result" if
            // the command stops early. Only the success path rewrites it with "1", then mean
            // elevation, 2D area and the sum of vertex elevations, one value per line.
            StreamWriter arqmapa = new StreamWriter(@"c:\teltano\agrocad\data\relmap.txt", false, Encoding.Default);
            arqmapa.WriteLine("0");
            arqmapa.Close();

            // Pega o documento atual e o database atual, inicia uma transacao.
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    // Usuario seleciona o mapa base
                    PromptStringOptions vpso = new PromptStringOptions("\nHandle: ");
                    vpso.AllowSpaces = false;

                    long v_handleult;
                    // The handle is typed as hexadecimal, so "2A3" gives 675. An empty or non-hex
                    // reply makes Convert.ToInt64 throw.
                    v_handleult = System.Convert.ToInt64(doc.Editor.GetString(vpso).StringResult, 16);

                    Handle v_handleult1 = new Handle(v_handleult);
                    // The handle is looked up in this database only; the false argument means no
                    // object is created for an unknown handle.
                    ObjectId id = db.GetObjectId(false, v_handleult1, 0);

                    // execute the following only if the user selected
                    // a surface, otherwise report that no surface was selected
                    if (id != ObjectId.Null && id.GetObject(OpenMode.ForRead) is TinSurface surfc)
                    {
                        // Obtem o documento atual de civil 3D
                        CivilDocument civdoc = CivilApplication.ActiveDocument;

                        // Resgata as informacoes da superfice
                        double NElevMed = surfc.GetGeneralProperties().MeanElevation;
                        double nSArea = surfc.GetTerrainProperties().SurfaceArea2D;

                        double NElTotal = 0;

                        // Para cada vertice foi obtida a elevacao l(ida no documento TIN)
                        foreach (var surfVertex in surfc.Vertices)
                        {
                            // Location[2] is the vertex Z. The total is a plain sum of elevations,
                            // for example vertices at 10, 12 and 14 give 36, so a reader must
                            // divide by the vertex count to get a mean.
                            NElTotal = NElTotal + surfVertex.Location[2];
                        }

                        StreamWriter relatorio = new StreamWriter(@"c:\teltano\agrocad\data\relmap.txt", false, Encoding.Default);
                        relatorio.WriteLine("1");
                        // ToString uses the current culture, so the decimal separator in the file
                        // follows the machine's regional settings (for example 12,5 rather than
                        // 12.5). Any reader of this file has to parse it the same way.
                        relatorio.WriteLine(NElevMed.ToString());
                        relatorio.WriteLine(nSArea.ToString());
                        relatorio.WriteLine(NElTotal.ToString());
                        relatorio.Close();
                        // Faça o commit antes de encerrar o comando
                        tr.Commit();
                    }
                    else
                    {
                        ed.WriteMessage("\nNo map was selected.");
                    }
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    ed.WriteMessage("Failed to create volume surface: {0}", ex.Message);
                    tr.Abort();
                }
            }
        }

        // Private method to let the user select a MapTin project feature class
        // (TinSurface) from the current drawing.
        private ObjectId promptForTinSurface()
        {
            // Returns ObjectId.Null when the prompt ends with any status other than OK, including
            // cancel. Callers test for Null to tell that nothing was chosen.
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;

            // Method variable to house the current object id, we will only return it
            // in case the object selected is valid.
            ObjectId id;

            // Create a prompt entity options to allow the user to select a valid MapTin
            // surface in the drawing.
            PromptEntityOptions peo = new PromptEntityOptions("\n" + AGK_Translation_Loader.I18n.TXT("@cmd_string6"));

            // We must only allow valid MapTin features. The following message will be diplayed
            // to the user in case the user selects an object that is not valid.
            peo.SetRejectMessage("\n" + AGK_Translation_Loader.I18n.TXT("@cmd_string43"));

            // Only allow TIN surfaces to be selected.
            peo.AddAllowedClass(typeof(Autodesk.Civil.DatabaseServices.TinSurface), true);

            // Set the default ObjectId to a NULL value, in case the user does not select a valid object.
            id = ObjectId.Null;

            // Get the user input.
            PromptEntityResult entres = ed.GetEntity(peo);

            // Check for correct status before returning any value, otherwise the value of id will stay null;
            if (entres.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
            {
                // AddAllowedClass above was called with exactMatch true, so only TinSurface
                // itself, not a derived class, reaches this point.
                id = entres.ObjectId;
            }
            else
            {
                id = ObjectId.Null;
            }
            return id;
        }

        // Funcao para identificar se o ponto pertence a superficie
        // Caso positivo ela retorna a elevação no vértice desejado
        // Caso negativo retorna falso
        public object taDentro(TinSurface oSurface, Point2d ponto)
        {
            try
            {
                // FindElevationAtXY throws when X,Y falls outside the surface. The result is
                // therefore either a boxed double elevation or the boolean false, and callers must
                // convert it.
                return oSurface.FindElevationAtXY(ponto.X, ponto.Y);
            }
            catch (System.Exception ex)
            {
                return false;
            }
        }

        [CommandMethod("AgkRecob")]
        public void AgkRecob()
        {
            if (Teltano.LicenseSystem.CheckLogin() == false)
            {
                return;
            }
            global::System.Text.Encoding.RegisterProvider(global::System.Text.CodePagesEncodingProvider.Instance);

            CivilDocument civdoc = CivilApplication.ActiveDocument;
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Transaction tr = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
            Editor ed = doc.Editor;

            try
            {
                // Registra as superfícies ativas no DWG
                var vSurfaces = civdoc.GetSurfaceIds();

                // Caso existam superecies ativas
                if (vSurfaces.Count > 0)
                {
                    // Obtem o Id das superfícies
                    var surfaceId = vSurfaces[0];

                    // Registra as propriedades da superfície gerada no dwg
                    TinSurface tinSurface = (TinSurface)surfaceId.GetObject(OpenMode.ForWrite);
                    SurfaceGeneralProperties psurfaceGenProp = tinSurface.GetGeneralProperties();

                    // Lê os pontos do arquivo de entrada e grava no arquivo de saída
                    StreamReader sr = File.OpenText("f:\\fall line\\\\fall.txt");
                    // The file is opened for appending, so repeated runs add lines after earlier
                    // results. Each line written is X;Y;input Z;surface Z.
                    StreamWriter relatorio = new StreamWriter("f:\\fall line\\\\raise.txt", true, Encoding.UTF8);

                    // Busca a elevacao naquele determinado ponto
                    while (sr.Peek() != -1)
                    {
                        string[] vlinha_arq_entr = sr.ReadLine().Split(";"[0]);
                        double vVertice_X = Conversions.ToDouble(vlinha_arq_entr[0]);
                        // The input Z is not used to query the surface; it is copied to the output
                        // next to the surface elevation for comparison.
                        double vVertice_Y = Conversions.ToDouble(vlinha_arq_entr[1]);
                        double nVertice_Z = Conversions.ToDouble(vlinha_arq_entr[2]);
                        // Conversions.ToBoolean turns the returned elevation into true for any
                        // non-zero value and false for zero. So a point whose surface elevation is
                        // exactly 0 is skipped in the same way as a point outside the surface.
                        if (Conversions.ToBoolean(taDentro(tinSurface, new Point2d(vVertice_X, vVertice_Y))))
                        {
                            double z = tinSurface.FindElevationAtXY(vVertice_X, vVertice_Y);
                            relatorio.WriteLine(Conversions.ToString(vVertice_X) + ";" + Conversions.ToString(vVertice_Y) + ";" + Conversions.ToString(nVertice_Z) + ";" + Conversions.ToString(z));
                        }
                    }
                    sr.Close();
                    relatorio.Close();
                }
                else
                {
                    ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string64"));
                }

                // Faça o commit antes de encerrar o comando
                tr.Commit();
            }
            // Se algum erro ocorreu
            catch (System.Exception ex)
            {
                ed.WriteMessage(ex.Message);
                tr.Abort();
            }
        }

        [CommandMethod("ImpShp")]
        public void ImpShp()
        {
            if (Teltano.LicenseSystem.CheckLogin() == false)
            {
                return;
            }
            global::System.Text.Encoding.RegisterProvider(global::System.Text.CodePagesEncodingProvider.Instance);

            Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            try
            {
                Importer shpImp = HostMapApplicationServices.Application.Importer;
                shpImp.Init("SHP", "f:\\coverage.shp");
                shpImp.ImportPolygonsAsClosedPolylines = true;
                shpImp.AuditClassifiedAfterImport = false;
                InputLayer inputLayer = shpImp[0];
                inputLayer.ImportFromInputLayerOn = true;
                shpImp.Import(true);
            }
            catch (MapImportExportException ex)
            {
                ed.WriteMessage("Erro = " + Conversions.ToString(ex.ErrorCode));
            }
        }

        [CommandMethod("AgkTema")]
        public void temanalise()
        {
            if (Teltano.LicenseSystem.CheckLogin() == false)
            {
                return;
            }
            global::System.Text.Encoding.RegisterProvider(global::System.Text.CodePagesEncodingProvider.Instance);

            // Referencias
            CivilDocument civdoc = CivilApplication.ActiveDocument;
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            // Verifica se o documento possui estilo "Terreno"
            if (civdoc.Styles.SurfaceStyles.Contains("TERRENO"))
            {
                // Inicia transacoes
                using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // Seleciona os pontos da nuvem
                        TypedValue[] filterList = new TypedValue[1];
                        filterList.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 0);

                        // Cria uma superfície com o estilo TERRENO
                        string vNomeSup = "Temático";
                        ObjectId vEstiloSup = civdoc.Styles.SurfaceStyles["TERRENO"];
                        var vTempIdSup = TinSurface.Create(vNomeSup, vEstiloSup);
                        TinSurface vSurf = (TinSurface)vTempIdSup.GetObject(OpenMode.ForWrite);

                        // Seleciona os pontos da nuvem
                        Point3dCollection ptCol = new Point3dCollection();

                        // Lê as coordenadas no arquivo
                        try
                        {
                            using (StreamReader ler_pontos = new StreamReader(@"c:\teltano\agrocad\data\info.tmk"))
                            {
                                string pt = ler_pontos.ReadLine();
                                // Reading stops at the first empty line or at end of file, so any
                                // lines after a blank line are ignored. Each line is expected as
                                // X;Y;Z.
                                while (!string.IsNullOrEmpty(pt))
                                {
                                    string[] c_v = pt.Split(";"[0]);
                                    ptCol.Add(new Point3d(Conversions.ToDouble(c_v[0]), Conversions.ToDouble(c_v[1]), Conversions.ToDouble(c_v[2])));

                                    pt = ler_pontos.ReadLine();
                                }
                            }
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            Console.WriteLine("Erro de transferência de dados");
                            Console.WriteLine(ex.Message);
                        }

                        // Se existirem pontos selecionados
                        if (ptCol.Count > 0)
                        {
                            // Limpa a superfície de quaisquer vértices
                            if (vSurf.Vertices.Count > 0)
                            {
                                // The surface was just created, so it is normally empty. This
                                // guard makes sure only the points from the file define it.
                                vSurf.DeleteVertices(vSurf.Vertices);
                            }

                            // Adiciona os vértices na superfície
                            vSurf.AddVertices(ptCol);

                            // Determina o número de faixas de elevação
                            double wSMax = vSurf.GetGeneralProperties().MaximumElevation;
                            double wSMin = vSurf.GetGeneralProperties().MinimumElevation;
                            double wElevMed = vSurf.GetGeneralProperties().MeanElevation; // Not used
                            // The number of bands is the whole part of the square root of the
                            // point count, kept between 1 and 50. For example, 300 points give
                            // sqrt 17.3, so 17 bands; 4000 points give 63, which is held at 50.
                            int nmFaixas = (int)Math.Sqrt(vSurf.GetGeneralProperties().NumberOfPoints);
                            if (nmFaixas == 0)
                            {
                                nmFaixas = 1;
                            }
                            else
                            {
                                if (nmFaixas > 50)
                                {
                                    nmFaixas = 50;
                                }
                            }

                            int wNumFaixas = Convert.ToInt32(Math.Truncate((wSMax - wSMin) / nmFaixas)); // Not used

                            // Se o numero de faixas for menor que 50
                            if (nmFaixas <= 50)
                            {
                                // Classifica os vértices da superfície em faixas de elevação
                                TinSurface tinSurface = (TinSurface)vTempIdSup.GetObject(OpenMode.ForWrite);
                                var elevationData = tinSurface.Analysis.GetElevationData();
                                // The returned bands replace the surface's elevation analysis data
                                // in the next line.
                                SurfaceAnalysisElevationData[] tinSurfaceElevData = CalculateElevationRegions(tinSurface, nmFaixas, 150);
                                tinSurface.Analysis.SetElevationData(tinSurfaceElevData);

                                // Aplica o estilo de superfície e sobrepõe um estilo de analise da superfície
                                if (civdoc.Styles.SurfaceStyles.Contains("TERRENO"))
                                {
                                    // Obtem o estilo de superficie
                                    SurfaceStyle styl;
                                    // This edits the shared TERRENO style itself, so every surface
                                    // drawn with that style changes, not only the new thematic
                                    // surface.
                                    styl = (SurfaceStyle)civdoc.Styles.SurfaceStyles["TERRENO"].GetObject(OpenMode.ForWrite);

                                    // Determina a forma de aparecer de cada tipo de apresentacao
                                    // Plan é para visualizacao em planta baixa
                                    styl.GetDisplayStylePlan(SurfaceDisplayStyleType.Elevations).Visible = true;
                                    styl.GetDisplayStylePlan(SurfaceDisplayStyleType.Triangles).Visible = false;
                                    styl.GetDisplayStyleModel(SurfaceDisplayStyleType.Triangles).Visible = true;
                                    styl.GetDisplayStylePlan(SurfaceDisplayStyleType.Boundary).Visible = false;
                                    styl.BoundaryStyle.DisplayExteriorBoundaries = true;
                                    styl.BoundaryStyle.DisplayInteriorBoundaries = false;
                                    styl.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour).Visible = false;
                                    styl.GetDisplayStylePlan(SurfaceDisplayStyleType.MinorContour).Visible = false;
                                    styl.GetDisplayStylePlan(SurfaceDisplayStyleType.UserContours).Visible = false;
                                    styl.GetDisplayStylePlan(SurfaceDisplayStyleType.Directions).Visible = false;
                                    styl.GetDisplayStylePlan(SurfaceDisplayStyleType.Elevations).Visible = true;
                                    styl.GetDisplayStylePlan(SurfaceDisplayStyleType.Slopes).Visible = false;
                                    styl.GetDisplayStylePlan(SurfaceDisplayStyleType.SlopeArrows).Visible = false;
                                    styl.GetDisplayStylePlan(SurfaceDisplayStyleType.Watersheds).Visible = false;
                                }

                                // Reconstroi a superfície
                                tinSurface.Rebuild();

                                // Efetua o commit das operações
                                tr.Commit();
                            }
                            // Caso a faixa de elevação seja maior que 50
                            else
                            {
                                Interaction.MsgBox("São permitidas no máximo 50 faixas de elevação.", MsgBoxStyle.OkOnly, null);
                            }
                        }
                        // Se nenhum ponto foi selecionado
                        else
                        {
                            Interaction.MsgBox("É necessário selecionar pontos válidos", MsgBoxStyle.OkOnly, null);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        ed.WriteMessage("Não foi possível classificar a superfície em faixas de elevação: {0}", ex.Message);
                        tr.Abort();
                    }
                }
            }
            // Se não existir estilo terreno
            else
            {
                ed.WriteMessage("O estilo da superfície que o AgroCAD utiliza não está disponível neste projeto.");
            }
        }

        [CommandMethod("AgkXlim")]
        public void XLim()
        {
            if (Teltano.LicenseSystem.CheckLogin() == false)
            {
                return;
            }
            global::System.Text.Encoding.RegisterProvider(global::System.Text.CodePagesEncodingProvider.Instance);

            // Referencias
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            CivilDocument civdoc = CivilApplication.ActiveDocument;

            // Open the Selection set
            TypedValue[] filterlist = new TypedValue[1];
            // Group code 0 with "LWPOLYLINE" limits the selection to lightweight polylines, which
            // are taken as the contour lines.
            filterlist.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter filter = new SelectionFilter(filterlist);
            Document doc1 = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc1.Database;
            Editor ed1 = doc1.Editor;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                try
                {
                    // Pede para selecionar a attribute da CD
                    ed1.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string46"));

                    // Cria a selecao de curvas de nivel
                    PromptSelectionResult acSSPrompt = ed1.GetSelection(filter);

                    // Se o prompt foi efetuado
                    if (acSSPrompt.Status != PromptStatus.OK)
                    {
                        // Leaving here disposes the transaction without a commit. Nothing has been
                        // created at this point.
                        return;
                    }

                    // Registra as curvas inseridas
                    ObjectId[] col_curvas = acSSPrompt.Value.GetObjectIds();

                    // Iniciando uma nova superfície TIN
                    string SurfName = AGK_Translation_Loader.I18n.TXT("@cmd_string47");

                    // Obtem o estilo de superficie, se nao existir ele cria
                    ObjectId SurfStyleId;
                    if (civdoc.Styles.SurfaceStyles.Contains("TERRENO"))
                    {
                        SurfStyleId = civdoc.Styles.SurfaceStyles["TERRENO"];
                    }
                    else
                    {
                        // A style created here keeps its default settings until the contour
                        // settings below are applied to it.
                        SurfStyleId = civdoc.Styles.SurfaceStyles.Add("TERRENO");
                    }

                    ObjectId SurfStyle = civdoc.Styles.SurfaceStyles["TERRENO"];
                    ObjectId tempIdSurf = TinSurface.Create(SurfName, SurfStyle);
                    TinSurface MySurf = (TinSurface)tempIdSurf.GetObject(OpenMode.ForWrite);

                    // Adiciona as curvas na superfície
                    if (!(doc == null))
                    {
                        // The four numbers are the mid-ordinate distance, maximum distance,
                        // weeding distance and weeding angle used when the contour vertices are
                        // turned into surface data.
                        MySurf.ContoursDefinition.AddContours(new ObjectIdCollection(col_curvas), 3.0, 3.0, 2.0, 4.0);

                        // Transforma as curvas de nivel de um determinado intervalo em curvas maiores (de maior ênfase)
                        // Valores de controle da polyline
                        PromptDoubleOptions pdlop = new PromptDoubleOptions("\n" + AGK_Translation_Loader.I18n.TXT("@cmd_string27"));

                        // Coloca o valor default da distancia em 15 metros
                        pdlop.AllowNone = true;
                        pdlop.AllowZero = false;
                        pdlop.AllowNegative = false;

                        // Guarda o valor no wDist. Escape ends the command with nothing created.
                        PromptDoubleResult wDistResult = ed.GetDouble(pdlop);
                        if (wDistResult.Status == PromptStatus.Cancel)
                        {
                            return;
                        }
                        double wDist = Conversions.ToDouble(wDistResult.Value.ToString());

                        // Caso seja pressionado enter
                        if (wDist == 0d)
                        {
                            wDist = 15.0;
                        }

                        // Triangles longer than wDist are not built. Contours farther apart than
                        // this stay unconnected, and the border extracted below follows those
                        // gaps.
                        MySurf.BuildOptions.UseMaximumTriangleLength = true;
                        MySurf.BuildOptions.MaximumTriangleLength = wDist;

                        // Suaviza as curvas
                        SurfaceStyle surfstyl;
                        // As in AgkTema, these settings change the shared TERRENO style for every
                        // surface that uses it.
                        surfstyl = (SurfaceStyle)civdoc.Styles.SurfaceStyles["TERRENO"].GetObject(OpenMode.ForWrite);
                        surfstyl.ContourStyle.SmoothContours = true;
                        surfstyl.ContourStyle.SmoothingType = ContourSmoothingType.AddVertices;
                        surfstyl.ContourStyle.SmoothingFactor = 10;
                        surfstyl.ContourStyle.MajorContourColorScheme = ColorSchemeType.Blue;
                        surfstyl.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour).Color = Color.FromRgb(255, 0, 0);
                        surfstyl.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour).Layer = "0";
                        surfstyl.GetDisplayStylePlan(SurfaceDisplayStyleType.MinorContour).Color = Color.FromRgb(0, 255, 0);
                        surfstyl.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour).Layer = "0";
                        surfstyl.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour).Visible = true;
                        surfstyl.GetDisplayStylePlan(SurfaceDisplayStyleType.MinorContour).Visible = true;
                        surfstyl.GetDisplayStylePlan(SurfaceDisplayStyleType.UserContours).Visible = false;
                        surfstyl.GetDisplayStylePlan(SurfaceDisplayStyleType.Directions).Visible = false;
                        surfstyl.GetDisplayStylePlan(SurfaceDisplayStyleType.Elevations).Visible = false;
                        surfstyl.GetDisplayStylePlan(SurfaceDisplayStyleType.Slopes).Visible = false;
                        surfstyl.GetDisplayStylePlan(SurfaceDisplayStyleType.SlopeArrows).Visible = false;
                        surfstyl.GetDisplayStylePlan(SurfaceDisplayStyleType.Watersheds).Visible = false;

                        // SurfStyleId and SurfStyle refer to the same TERRENO style, so this
                        // assignment keeps the style the surface was created with.
                        MySurf.StyleId = SurfStyleId;

                        MySurf.Rebuild();

                        // The border is taken in plan view after the rebuild, so it reflects the
                        // maximum triangle length set above.
                        MySurf.ExtractBorder(SurfaceExtractionSettingsType.Plan);

                        tr.Commit();
                        ed.Regen();
                    }
                }
                // Caso ocorra algum erro
                catch (System.Exception ex)
                {
                    ed1.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string29") + " {0}", ex.Message);
                    tr.Abort();
                }
            }
        }
    }
}
