/*
 * Builds the setup, field boundary, headland, flag and guidance-line data for an export card from
 * in-memory points, then writes the card out. CarregaSetup copies setup.fds into the factory's
 * card folder and imports it. CriaCFT then finds or adds the client, farm and field in that
 * imported setup. Each boundary builder creates an arc-degree polygon layer, adds the exterior
 * part, then interior and headland parts numbered by an incrementing nameID. exportar exports
 * whichever streams are present, builds the card model and records success or failure in
 * RETORNO.TXT. SalvaSetup copies the card's setup.fds back to a named setup folder.
 */
using AGK_Translation_Loader;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Teltano.FieldData;
using Point = Teltano.FieldData.Point;
using FlagType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.FlagType;

namespace ExportaDados
{
    public partial class frmExportar : Form
    {
        private void CriaImplemento(ISetupStream setupStream)
        {
            //atribuição através da criação com valores default

            ImplementDefinition value = new ImplementDefinition();
            value.ImplementSettings = new ImplementSettings();

            ImplementSettings eqSettings = new ImplementSettings();
            ImplementOffsets offsets = new ImplementOffsets();

            var Metro = UnitSystemManager.Instance.UnitOfMeasures["m"];

            // The front offset is 2.22 in the "m" unit; the same instance is later placed on the
            // setup's implement.
            VariableNumber vn = new VariableNumber("vrImplementFrontOffset", Metro,
                                                    2.22);

            offsets.FrontOffset = vn;

            eqSettings.Offsets = offsets;

            value.ImplementSettings = eqSettings;

            // Fixed indexes assume the setup holds at least two implements; a shorter list makes
            // this indexing fail.
            setupStream.Setup.Implements[1].EquipmentDefinition.ImplementSettings.Offsets.FrontOffset = vn;

            // vn is reassigned, so the front offset already stored keeps its 2.22 m instance.
            vn = new VariableNumber("vrLateralControlPointToConnectionOffset", Metro,
                                        5.55);

            setupStream.Setup.Implements[1].EquipmentDefinition.ImplementSettings.Offsets.ControlPoint.LateralOffset = vn;

            setupStream.Setup.Machines[2].EquipmentDefinition.MachineSettings.Offsets.ConnectionDistances[1].NonSteeringAxleToConnectionOffset.ToString();
        }

        /// <summary>
        /// Static, yet it writes into the shared _pathExport folder; any of the three streams may
        /// be null and is then skipped.
        /// </summary>
        private static void exportar(RcdModelFactory factory, ISetupStream setupStream, IFieldImportExportStream stream, IFieldABCurveStream streamAB)
        {
            try
            {
                #region export
                if (setupStream != null)
                    setupStream.Export();

                if (stream != null)
                    stream.Export();
                if (streamAB != null)
                    streamAB.Export();

                // The card model is built only after every present stream has exported, so the
                // files it gathers are already written.
                factory.CreateCardModel();

                // The file is overwritten (append false) with "1" only when all steps above
                // succeed.
                StreamWriter sw = new StreamWriter(_pathExport + "\\RETORNO.TXT", false);
                sw.WriteLine("1");
                sw.Close();
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception from export, card creation or the success write lands here and
                // replaces the file content with "0"; an exception while writing this file escapes
                // the method.
                StreamWriter sw = new StreamWriter(_pathExport + "\\RETORNO.TXT", false);
                sw.WriteLine("0");
                sw.Close();
                MessageBox.Show("Erro durante a gravação do cartão! \n\n" + ex.ToString());
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Turns coordinates into a line layer on the curve, one single-point shape per coordinate,
        /// while honouring a background worker's cancellation.
        /// </summary>
        private void CriaValoresNaLinha(ICurvedTrackLine curvaAdaptavel, List<Point> coord, BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            #region espera para leitura (amarrar com aba da camada)

            // Coordinates are stored in arc degrees on both axes.
            UnitOfMeasure _UOM = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"]; //arcdeg (Rota No Modo Adaptativa) 


            DefShapeLayerBase def = null;

            curvaAdaptavel.GeometryType = GeometryType.Line;
            def = (new DefLineShapeLayer(_UOM, _UOM));

            // The Slope value column is created on the same layer the points are added to.
            curvaAdaptavel.Slope = def.AddSpatialValueDouble();

            foreach (var p in coord)
            {
                // Cancellation is checked before each point; returning here leaves ShapeLayer
                // unassigned, so a cancelled curve gets no layer at all.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Each coordinate becomes its own shape with one part and one point.
                def.NewShape().
                    NewPart().NewPoint().
                    SetXY(p.X, p.Y);

                // Slope is set after each point is added, taking that point's Z; with an empty
                // coord list no shapes are made but the empty layer is still assigned.
                curvaAdaptavel.Slope.Value = Convert.ToDouble(p.Z);
            }
            curvaAdaptavel.ShapeLayer = (ISpatialShapeLayer)def;

            #endregion
        }

        /// <summary>
        /// Splits a code into client, farm and field, and accepts it only when exactly three parts
        /// result.
        /// </summary>
        internal static bool LeCodigo(string codigo, out string cLIENTE, out string fAZENDA, out string tALHAO)
        {
            string[] dados = codigo.Split(_separador);
            dados.ToString();

            // The outputs are set before the length check because out parameters must be assigned
            // on the false path too; a rejected code leaves all three empty.
            cLIENTE = string.Empty;
            fAZENDA = string.Empty;
            tALHAO = string.Empty;

            // A code with one separator gives two parts and an empty code gives one, so both
            // return false; a null code throws on Split.
            if (dados.Length != 3)
            {
                return false;
            }

            cLIENTE = dados[0]; //cliente
            fAZENDA = dados[1];   //fazenda
            tALHAO = dados[2];    //talhao

            return true;
        }

        /// <summary>
        /// This finds or creates the client, farm and field in the setup, matching names without
        /// regard to case. pos receives the index of the field in Setup.Fields; an exception on the
        /// way is passed on to the caller.
        /// </summary>
        private ISetupStream CriaCFT(RcdModelFactory factory, ISetupStream setupStream, string cliente, string fazenda, string talhao, out int pos)
        {
            pos = -1;
            string setupItem = "";

            // Invoke reads the combo box on the control's own thread; a null SelectedItem throws
            // here.
            cbxSetup.Invoke(new Action(() =>
            {
                setupItem = cbxSetup.SelectedItem.ToString();
            })
            );

            try
            {
                #region Cliente
                IClient client = null;
                for (int i = 0; i < setupStream.Setup.Clients.Count; i++)
                {
                    // Both names are upper-cased, so "fazenda a" and "FAZENDA A" match.
                    if (setupStream.Setup.Clients[i].Name.ToUpper() == cliente.ToUpper())
                    {
                        client = setupStream.Setup.Clients[i];
                        break;
                    }
                }
                // A newly added client is looked up again by name so the instance held by the
                // setup is the one used below. The list is set, so the setup writes it.
                if (client == null)
                {
                    // The list is copied with the new client appended and then assigned back as a
                    // whole.
                    setupStream.Setup.Clients = new List<IClient>(setupStream.Setup.Clients) { factory.CreateClient(cliente) };
                    client = setupStream.Setup.FindClient(cliente);
                }
                #endregion

                #region Fazenda
                IFarm farm = null;
                for (int i = 0; i < setupStream.Setup.Farms.Count; i++)
                {
                    // The farm must also belong to a client of the same name, so equal farm names
                    // under different clients stay separate.
                    if (setupStream.Setup.Farms[i].Name.ToUpper() == fazenda.ToUpper()
                        && setupStream.Setup.Farms[i].Client.Name.ToUpper() == cliente.ToUpper())
                    {
                        farm = setupStream.Setup.Farms[i];
                        break;
                    }
                }
                if (farm == null)
                {
                    // The new farm is the appended last entry: another client's farm may have the same name.
                    setupStream.Setup.Farms = new List<IFarm>(setupStream.Setup.Farms) { factory.CreateFarm(fazenda, client) };
                    farm = setupStream.Setup.Farms.Last();
                }
                #endregion

                #region Talhão

                //Contador dos talhões duplicados
                int cont = 0;

                IField field = null;

                for (int i = 0; i < setupStream.Setup.Fields.Count; i++)
                {                    
                    // Field and farm names match here, but the field is taken only when the client
                    // also matches.
                    if (setupStream.Setup.Fields[i].Name.ToUpper() == talhao.ToUpper() && setupStream.Setup.Fields[i].Farm.Name.ToUpper() == fazenda.ToUpper())
                    {
                        if (setupStream.Setup.Fields[i].Farm.Client.Name.ToUpper() == cliente.ToUpper())
                        {
                            field = setupStream.Setup.Fields[i];
                            pos = i;
                            break;
                        }
                        else
                        {
                            // A same-named field under another client sets cont to the number of
                            // fields on that farm whose names start with talhao (case-sensitive).
                            // Example: "T1" exists for another client, so cont is 1 and the new
                            // field is named "T1-1"; if "T1-1" also exists, cont is 2 and it
                            // becomes "T1-2".
                            cont = setupStream.Setup.Fields.Where(x => x.Name.StartsWith(talhao) & x.Farm.Name == fazenda).ToList().Count;
                        }
                    }
                }

                if (cont > 0)
                {
                    // The suffix changes only the name used at creation; a field found by the loop
                    // is returned unchanged.
                    talhao = talhao + "-" + cont.ToString();
                }

                if (field == null)
                {
                    // The new field gets an area value of 500 in the "ac" unit with representation
                    // 10.
                    setupStream.Setup.Fields = new List<IField>(setupStream.Setup.Fields) { factory.CreateField(talhao, farm, CreateVariableNumber(10, "ac", 500.0)) };
                    // The field was appended, so its index is the last one.
                    pos = setupStream.Setup.Fields.Count - 1;
                }
                #endregion

                #region Valida Setup
                // Export runs only when the setup reports it is not valid.
                if (!setupStream.IsValid)
                {
                    setupStream.Export();
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw;
            }
            return setupStream;
        }

        /// <summary>
        /// Returns either a folder path or a setup name, and CarregaSetup tells these apart by the
        /// backslash.
        /// </summary>
        private string DetectaSetupExistente(string subfolderJD)
        {
            string setupItem = "";

            string pathSetup = Path.Combine(new DirectoryInfo(txtCaminho.Text).FullName, subfolderJD);

            // A setup.fds under the chosen folder and subfolder wins over the combo box selection.
            if (File.Exists(Path.Combine(pathSetup, "setup.fds")))
            {
                setupItem = pathSetup;
            }
            else
            {
                // The fallback is the selected setup name, read on the control's thread.
                cbxSetup.Invoke(new Action(() =>
                {
                    setupItem = cbxSetup.SelectedItem.ToString();
                })
                );
            }

            return setupItem;
        }

        private static ISetupStream CarregaSetup(RcdModelFactory factory, string setup)
        {
            ISetupStream setupStream = factory.CreateSetupStream();
            string dirOrigin = string.Empty;
            string fileName = "setup.fds";
            // A value without a backslash is treated as a setup name under the fixed setups
            // folder; any other value is used as the folder itself.
            if (setup.IndexOf("\\") == -1)
            {
                dirOrigin = @"C:\Teltano\AgroCAD\JDPlugin\Setups\" + setup;
            }
            else
            {
                DirectoryInfo dd = new DirectoryInfo(setup);
                dirOrigin = setup;
            }

            string dirDestination = factory.CardPath.ToString();

            string setupCompl = Path.Combine(dirOrigin, fileName);
            string setupDestination = Path.Combine(dirDestination, fileName);

            // A failure to create the card folder is only shown in a message box, so the copy
            // below then fails.
            if (!Directory.Exists(dirDestination))
            {
                try
                {
                    Directory.CreateDirectory(dirDestination);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }

            // An existing setup.fds in the card folder is kept, so changes already made in the
            // card are not replaced by the source.
            if (!File.Exists(setupDestination))
            {
                File.Copy(setupCompl, setupDestination, true);
            }

            // Import runs only after the copy, so the card folder holds setup.fds when the stream
            // reads it.
            setupStream.Import();

            return setupStream;
        }

        /// <summary>
        /// Reverse of CarregaSetup: the card's setup.fds overwrites the copy in the named setup
        /// folder, creating that folder if needed. setup must be a name, as it is appended to the
        /// fixed folder.
        /// </summary>
        private static void SalvaSetup(RcdModelFactory factory, string setup)
        {
            string fileName = "setup.fds";

            string dirOrigin = factory.CardPath.ToString();

            string dirDestination = @"C:\Teltano\AgroCAD\JDPlugin\Setups\" + setup;

            string setupOld = Path.Combine(dirOrigin, fileName);
            string setupNew = Path.Combine(dirDestination, fileName);

            if (!Directory.Exists(dirDestination))
            {
                Directory.CreateDirectory(dirDestination);
            }

            File.Copy(setupOld, setupNew, true);
        }

        private static DefinedTypeValue CreateDefinedType(int domainID, int domainTag)
        {
            // The cast throws InvalidCastException if the representation found is not a
            // DefinedRepresentation.
            var definedRepresentation = (DefinedRepresentation)RepresentationManager.Instance.Representations[domainID];

            var member = definedRepresentation.EnumerationMembers[domainTag];

            return new DefinedTypeValue(definedRepresentation, member);
        }

        private static DefinedTypeValue CreateDefinedTypeVal(int rep, int enumRep)
        {
            // Same lookup as CreateDefinedType.
            var definedRepresentation = (DefinedRepresentation)RepresentationManager.Instance.Representations[rep];

            var member = definedRepresentation.EnumerationMembers[enumRep];

            return new DefinedTypeValue(definedRepresentation, member);
        }

        private static VariableNumber CreateVariableNumber(int rep, string uom, double val)
        {
            // The unit is looked up by its string key; rep names the representation the number
            // carries.
            var bn = new BaseNumber(val, UnitSystemManager.Instance.UnitOfMeasures[uom]);

            return new VariableNumber(rep, bn);
        }

        private static IFieldFlagStream CreateFlagExportStream(RcdModelFactory factory, IField field, IList<IFlag> namedFlags, IMBR mbr, List<Flag> Flags)
        {
            IFieldFlagStream FlagExportStream = factory.CreateFieldFlagStream(field, namedFlags);
            // Layers are built for the stream's own field ID and bounding rectangle.
            FlagExportStream.FlagSessionLayers = CreateFlagLayers(factory, field.ID, namedFlags, FlagType.Simple, mbr, Flags);
            return FlagExportStream;
        }

        /// <summary>
        /// A session layer is created and passed to CreatePointFlagLayers for each named flag.
        /// Flags are matched to named flags by Name.
        /// </summary>
        private static IList<IFlagSessionLayer> CreateFlagLayers(RcdModelFactory factory, Guid fieldID, IList<IFlag> namedFlag, FlagType flagType, IMBR mbr, List<Flag> Flags)
        {
            List<IFlagSessionLayer> flagLayers = new List<IFlagSessionLayer>();
            // One coordinate list is reused for every named flag. Clearing it after each layer is
            // safe because CreatePointFlagLayers copies the points into shapes.
            List<Point> flagCoords = new List<Point>();

            foreach (IFlag flag in namedFlag)
            {
                IFlagSessionLayer flagLayer = factory.CreateFlagSessionLayer(fieldID, mbr);
                foreach (var item in Flags)
                {
                    // Names match case-sensitively; a named flag with no matching flags still gets
                    // a layer with no points.
                    if (item.Name == flag.Name)
                    {
                        flagCoords.Add(item.Point);
                    }
                }

                flagLayers.Add(CreatePointFlagLayers(flagLayer, flag, flagCoords));
                flagCoords.Clear();
            }

            return flagLayers;
        }

        private static IFlagSessionLayer CreatePointFlagLayers(IFlagSessionLayer flagLayer, IFlag namedFlag, List<Point> flagCoords)
        {
            flagLayer.FlagType = FlagType.Simple;
            flagLayer.NamedFlag = namedFlag;

            // Flag layers use the same representation as boundaries with another member, so the
            // two kinds stay distinct.
            flagLayer.SignalType = CreateDefinedType(1028, 5124);


            UnitOfMeasure _UOM = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
            DefShapeLayerBase def = null;

            flagLayer.GeometryType = GeometryType.Point;

            // Each coordinate becomes its own point shape, like the line points in
            // CriaValoresNaLinha.
            def = new DefPointShapeLayer(_UOM, _UOM);
            foreach (var p in flagCoords)
            {
                def.NewShape().
                    NewPart().NewPoint().
                    SetXY(p.X, p.Y);
            }

            flagLayer.ShapeLayer = (ISpatialShapeLayer)def;

            return flagLayer;
        }

        private IBoundary CriaBoundary(RcdModelFactory factory, IField field, bool useDrivenHeadlands, IMBR mbr, List<Point> LPontos)
        {
            var _UOM = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
            IBoundary boundary = factory.CreateBoundary(BoundaryType.Field, field, mbr);
            boundary.GeometryType = GeometryType.Polygon;
            boundary.SignalType = CreateDefinedType(1028, 5131);
            DefPolygonShapeLayer def = new DefPolygonShapeLayer(_UOM, _UOM);
            // The source projection is geographic, in line with the arc-degree units.
            def.SourceProjection = new GeographicProjection();
            boundary.SpatialColumns = CreateSpatialColumns(def);
            boundary.ShapeLayer = def;

            // The exterior ring is always part 0.
            int nameID = 0;
            CreateExteriorPart(boundary, nameID, LPontos);

            return boundary;
        }

        private IBoundary CriaBoundary(RcdModelFactory factory, IField field, bool useDrivenHeadlands, IMBR mbr, List<Point> LPontos, List<Boundary> LIntBnds)
        {
            var _UOM = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
            IBoundary boundary = factory.CreateBoundary(BoundaryType.Field, field, mbr);
            boundary.GeometryType = GeometryType.Polygon;
            boundary.SignalType = CreateDefinedType(1028, 5131);
            DefPolygonShapeLayer def = new DefPolygonShapeLayer(_UOM, _UOM);
            def.SourceProjection = new GeographicProjection();
            boundary.SpatialColumns = CreateSpatialColumns(def);
            boundary.ShapeLayer = def;

            int nameID = 0;
            CreateExteriorPart(boundary, nameID, LPontos);
            // Pre-increment gives the interior part ID 1.
            CreateInteriorPart(boundary, factory, ++nameID, LIntBnds);

            return boundary;
        }

        private IBoundary CriaBoundary(RcdModelFactory factory, IField field, bool useDrivenHeadlands, IMBR mbr, List<Point> LPontos, List<Boundary> fsAuxIntBound, List<Headland> fsAuxHead, bool hbin, IList<IHeadlandGroup> headlandGroups)
        {
            var _UOM = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
            IBoundary boundary = factory.CreateBoundary(BoundaryType.Field, field, mbr);
            boundary.GeometryType = GeometryType.Polygon;
            boundary.SignalType = CreateDefinedType(1028, 5131);
            DefPolygonShapeLayer def = new DefPolygonShapeLayer(_UOM, _UOM);
            def.SourceProjection = new GeographicProjection();
            boundary.SpatialColumns = CreateSpatialColumns(def);
            boundary.ShapeLayer = def;


            // The boundary's own dictionary is filled, keyed by each driven exterior group's index
            // in headlandGroups, then assigned back.
            IDictionary<int, IHeadlandGroup> lookup = boundary.DrivenHeadlandGroupLookups;
            for (int i = 0; i < headlandGroups.Count; i++)
            {
                if (headlandGroups[i].IsDrivenExterior == true)
                {
                    lookup.Add(i, headlandGroups[i]);
                }
            }
            boundary.DrivenHeadlandGroupLookups = lookup;

            int nameID = 0;
            CreateExteriorPart(boundary, nameID, LPontos);
            CreateInteriorPart(boundary, factory, ++nameID, fsAuxIntBound);

            if (useDrivenHeadlands)
            {
                // Arguments are evaluated left to right, so ++nameID, nameID passes the same value
                // twice. After the interior part (1), the first headland part gets name and parent
                // 2.
                foreach (int lookupID in boundary.DrivenHeadlandGroupLookups.Keys)
                {
                    if (hbin == true)
                    {
                        // hbin chooses the interior headland points over the exterior ones for
                        // every group.
                        CreateDrivenInteriorHeadlandPart(boundary, ++nameID, nameID, lookupID, fsAuxHead);
                    }
                    else
                    {
                        CreateDrivenExteriorHeadlandPart(boundary, ++nameID, nameID, lookupID, fsAuxHead);
                    }
                }
            }

            return boundary;
        }

        private static IBoundary CriaBoundary(RcdModelFactory factory, IField field, bool useDrivenHeadlands, IMBR mbr, List<Point> LPontos, List<Boundary> fsAuxIntBound, List<Headland> fsAuxHeadExt, List<Headland> fsAuxHeadInt, IList<IHeadlandGroup> headlandGroups)
        {
            var _UOM = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
            IBoundary boundary = factory.CreateBoundary(BoundaryType.Field, field, mbr);
            boundary.GeometryType = GeometryType.Polygon;
            boundary.SignalType = CreateDefinedType(1028, 5131);
            DefPolygonShapeLayer def = new DefPolygonShapeLayer(_UOM, _UOM);
            def.SourceProjection = new GeographicProjection();
            boundary.SpatialColumns = CreateSpatialColumns(def);
            boundary.ShapeLayer = def;


            IDictionary<int, IHeadlandGroup> lookup = boundary.DrivenHeadlandGroupLookups;
            for (int i = 0; i < headlandGroups.Count; i++)
            {
                if (headlandGroups[i].IsDrivenExterior == true)
                {
                    lookup.Add(i, headlandGroups[i]);
                }
            }
            boundary.DrivenHeadlandGroupLookups = lookup;

            int nameID = 0;
            CreateExteriorPart(boundary, nameID, LPontos);
            CreateInteriorPart(boundary, factory, ++nameID, fsAuxIntBound);

            if (useDrivenHeadlands)
            {
                // Each driven group gets two parts. Example: after the interior part 1, exterior
                // gets name and parent 2, and interior gets 3 and 3.
                foreach (int lookupID in boundary.DrivenHeadlandGroupLookups.Keys)
                {
                    CreateDrivenExteriorHeadlandPart(boundary, ++nameID, nameID, lookupID, fsAuxHeadExt);
                    CreateDrivenInteriorHeadlandPart(boundary, ++nameID, nameID, lookupID, fsAuxHeadInt);
                }
            }
            return boundary;
        }

        private IList<IHeadlandGroup> CreateHeadlands(RcdModelFactory factory, bool useDrivenHeadlands, double offsetEX)
        {
            IList<IHeadlandGroup> headlandGroups = new List<IHeadlandGroup>();

            // Without driven headlands the list is empty, so CriaBoundary finds no lookups and
            // writes no headland parts.
            if (useDrivenHeadlands)
            {
                // The headland label comes from the translation table.
                IHeadlandGroup headland = factory.CreateHeadland(I18n.TXT("@JD_EXP_CABECEIRA"), CreateExteriorHeadlandOffset(offsetEX));
                // A boundary's first group must be a driven exterior one; CriaBoundary writes the headland parts of those alone.
                headland.IsDrivenExterior = true;
                headland.IsTurnPredictor = true;

                headlandGroups.Add(headland);
            }

            return headlandGroups;
        }

        private static IList<IHeadlandGroup> CreateHeadlands(RcdModelFactory factory, bool useDrivenHeadlands, double offsetEX, double offsetIN)
        {
            IList<IHeadlandGroup> headlandGroups = new List<IHeadlandGroup>();

            if (useDrivenHeadlands)
            {
                // Same as the overload above, plus an interior offset.
                IHeadlandGroup headland = factory.CreateHeadland(I18n.TXT("@JD_EXP_CABECEIRA"), CreateExteriorHeadlandOffset(offsetEX), CreateInteriorHeadlandOffset(offsetIN));
                // A boundary's first group must be a driven exterior one; CriaBoundary writes the headland parts of those alone.
                headland.IsDrivenExterior = true;
                headland.IsTurnPredictor = true;

                headlandGroups.Add(headland);
            }

            return headlandGroups;
        }

        private static VariableNumber CreateExteriorHeadlandOffset(double offset)
        {
            // The unit key comes from a translated string, so it depends on the loaded
            // translation; 14 and 162 separate exterior from interior offsets.
            return CreateVariableNumber(14, I18n.TXT("@JD_EXP_UNIDADE"), offset);
        }

        private static VariableNumber CreateInteriorHeadlandOffset(double offset)
        {
            return CreateVariableNumber(162, I18n.TXT("@JD_EXP_UNIDADE"), offset);
        }

        private static void CreateDrivenExteriorHeadlandPart(IBoundary boundary, int nameID, int parentNameID, int headlandLookupID, List<Headland> fsAuxHeadExt)
        {
            // The part takes the boundary's own signal type tag and part kind 4, and uses only the
            // first headland's points; an empty list throws here.
            int type = boundary.SignalType.EnumerationMember.Representation.DomainTag;
            CreateBoundaryPart(boundary, 4, nameID, parentNameID, headlandLookupID, type, fsAuxHeadExt[0].Points);
        }
    }
}
