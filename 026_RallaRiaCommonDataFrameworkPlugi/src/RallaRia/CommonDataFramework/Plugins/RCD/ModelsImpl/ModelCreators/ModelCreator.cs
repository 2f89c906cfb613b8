/*
 * Builds the in-memory model objects and the file-backed streams for one card directory. The
 * constructor normalises the card path and creates a GlobalVersionFile for it, then refuses to
 * continue if the card's recorded version is newer than MaxMajor.MaxMinor. Stream factories join
 * CardPath with a catalog file name, using a per-field directory from ModelUtil.GetFieldDir where
 * needed, and seed field streams with a fresh SetupAccumulator holding just that field, its farm
 * and its client. Entity factories check their arguments, stamp the inherited HostID and generate
 * a new Guid when no id is given. Out-of-box entities come from MasterSetup and are re-stamped
 * with this host's HostID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using static RallaRia.CommonDataFramework.Plugins.RCD.Models.Delegates;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Accumulators;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using OperationType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.OperationType;
using ChemicalType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.ChemicalType;
using FertilizerType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.FertilizerType;
using VariableRepresentationColumn = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.ModelCreators
{
    /// <summary>
    /// Abstract base for card model creators. Subclasses supply the supported version range through
    /// the four abstract properties. The constructor reads MaxMajor and MaxMinor before any derived
    /// constructor body runs, so the overrides must not depend on derived instance state.
    /// </summary>
    public abstract class ModelCreator : ModelFactory, IRcdModelCreator
    {
        /// <summary>
        /// Product type id that CreateProductMixCarrier requires. A product is accepted as a
        /// carrier only when product.ProdType.ID equals this value.
        /// </summary>
        private readonly Guid _carrierId = new Guid("{3c6cb8e5-3416-40da-ae1f-e683a028ac0e}");

        /// <summary>
        /// Root of the card, always ending in a directory separator once SetCardPath has run.
        /// CardPath returns it, and every stream and spatial path in this class is built from it.
        /// </summary>
        private string _cardPath;

        /// <summary>
        /// The order matters here. SetCardPath must run before Initialize because the compatibility
        /// check in Initialize reads the GlobalVersionFile that SetCardPath creates. If the card's
        /// version is too new, the constructor throws GlobalVersionException and no instance is
        /// returned.
        /// </summary>
        protected ModelCreator(string cardPath, DisplayInfo displayInfo, Guid hostId, Guid appId, bool throwLicensingErrors, bool doCaching)
            : base(displayInfo, hostId, appId)
        {
            // Passes createIfNeeded as false, so construction only records the path and builds the
            // version file object; it never creates the directory on disk.
            SetCardPath(cardPath, false);

            ThrowLicensingErrors = throwLicensingErrors;

            // Runs after the path and licensing flag are set, so both are already available while
            // the caching and compatibility steps run.
            Initialize(doCaching);
        }

        /// <summary>
        /// The minimum supported version pair. It is declared for subclasses, while the
        /// compatibility test in this class reads only MaxMajor and MaxMinor.
        /// </summary>
        protected abstract int MinMinor { get; }

        protected abstract int MinMajor { get; }

        protected abstract int MaxMinor { get; }

        /// <summary>
        /// MaxMajor together with MaxMinor is the highest global version accepted. The pair is
        /// passed to every GlobalVersionFile built here and compared against the card's version in
        /// IsCompatible.
        /// </summary>
        protected abstract int MaxMajor { get; }

        /// <summary>
        /// Replaces the card root and builds a new GlobalVersionFile for it. Streams created later
        /// pick up the new path, because they read CardPath and GlobalVersionFile at the moment
        /// they are created.
        /// </summary>
        public void SetCardPath(string cardPath, bool createIfNeeded)
        {
            _cardPath = cardPath;

            // Appends a separator so that the concatenations and Path.Combine calls below stay
            // inside the folder. For example, "/media/card" becomes "/media/card/" on Linux, and
            // "C:\card" becomes "C:\card\" on Windows. A path that already ends with the separator
            // is left as it is.
            if (!_cardPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                _cardPath += Path.DirectorySeparatorChar;
            }

            // The directory is created only when the caller asks for it and it does not exist yet.
            // All file access goes through FileSystem.Current rather than System.IO directly.
            if (createIfNeeded && !FileSystem.Current.DirectoryExists(_cardPath))
            {
                // Any exception from CreateDirectory is caught and dropped. The method therefore
                // goes on to build the version file whether or not the folder now exists.
                try
                {
                    FileSystem.Current.CreateDirectory(_cardPath);
                }
                catch (Exception)
                {
                }
            }

            // Runs on every call, so the version file object always tracks the most recent path
            // given.
            SetGlobalVersionFile(cardPath);
        }

        /// <summary>
        /// Delegates to SwathLookAheadTimes.Create. The method is virtual so that subclasses can
        /// supply a different implementation.
        /// </summary>
        public virtual ILookAheadTimes CreateLookAheadTimes(double onTime, double offTime, OperationType operationType)
        {
            return SwathLookAheadTimes.Create(onTime, offTime, operationType);
        }

        /// <summary>
        /// Throws GlobalVersionException when IsCompatible is false. The message is formatted with
        /// the supported maximum first and the card's version second. Because the method is
        /// internal, the same check can be rerun after a card has been written or changed.
        /// </summary>
        internal void CheckGlobalVersionCompatibility()
        {
            if (!IsCompatible)
            {
                throw new GlobalVersionException(string.Format(Strings.GlobalVersionFileMismatchFmt, MaxMajor, MaxMinor, GlobalVersionFile.Major, GlobalVersionFile.Minor));
            }
        }

        /// <summary>
        /// CompileSchemas runs only when caching is requested, but the version check runs every
        /// time. A card that is too new therefore fails construction whatever the doCaching flag
        /// is.
        /// </summary>
        private void Initialize(bool doCaching)
        {
            if (doCaching)
            {
                CompileSchemas();
            }

            CheckGlobalVersionCompatibility();
        }

        private void CompileSchemas()
        {
            var schemas = SetupFile.Prefix + RCDLogFile.Prefix + SpatialCatalog3.Namespace + SpatialCatalog4.Namespace + SpatialCatalog7.Namespace + SpatialCatalog.Namespace + SpatialCatalog2.Namespace + SpatialCatalog5.Namespace + SpatialCatalog6.Namespace;
        }

        /// <summary>
        /// Shared version state. Every stream and catalog built by this class is handed the
        /// instance held here when it is created. SetCardPath replaces it.
        /// </summary>
        public GlobalVersionFile GlobalVersionFile { get; set; }
        
        /// <summary>
        /// The version file is bounded by MaxMajor and MaxMinor, so it knows the newest version
        /// this creator accepts.
        /// </summary>
        private void SetGlobalVersionFile(string cardPath)
        {
            GlobalVersionFile = new GlobalVersionFile(cardPath, MaxMajor, MaxMinor);
        }

        /// <summary>
        /// Set once in the constructor and read-only from outside the class.
        /// </summary>
        public bool ThrowLicensingErrors { get; private set; }
        
        /// <summary>
        /// Each read of this property can touch the file system, because the version file is
        /// re-read whenever it exists. When the file is missing, the comparison uses whatever Major
        /// and Minor the GlobalVersionFile object already holds.
        /// </summary>
        public bool IsCompatible
        {
            get
            {
                if (GlobalVersionFile.Exists)
                {
                    GlobalVersionFile.Read();
                }

                // Older major versions are always accepted. An equal major version needs a minor
                // version at or below the limit. With a maximum of 3.2: 2.9 passes, 3.2 passes,
                // 3.3 fails and 4.0 fails.
                return GlobalVersionFile.Major < MaxMajor || GlobalVersionFile.Major == MaxMajor && GlobalVersionFile.Minor <= MaxMinor;
            }
        }

        /// <summary>
        /// Exposes the inherited CurrentDisplayInfo under the name used by the interface.
        /// MasterSetup lookups below are keyed by this value.
        /// </summary>
        public DisplayInfo DisplayInfo
        {
            get { return CurrentDisplayInfo; }
        }

        /// <summary>
        /// Returns the normalised root, ending in a separator, rather than the string the caller
        /// originally passed.
        /// </summary>
        public override string CardPath
        {
            get { return _cardPath; }
        }

        /// <summary>
        /// The setup file always sits directly in the card root. For example, CardPath "/card/"
        /// gives "/card/setup.fds". The call goes through the virtual three-argument overload, so
        /// subclasses can change the stream type.
        /// </summary>
        public ISetupStream CreateSetupStream()
        {
            return CreateSetupStream(CardPath, Path.Combine(CardPath, "setup.fds"), CurrentDisplayInfo);
        }

        /// <summary>
        /// The null check runs before any stream is created. The given setup then replaces whatever
        /// the new stream would otherwise hold.
        /// </summary>
        public ISetupStream CreateSetupStream(ISetup setup)
        {
            if (setup == null)
            {
                throw new ArgumentNullException("setup");
            }

            var setupStream = CreateSetupStream();
            setupStream.Setup = setup;

            return setupStream;
        }

        /// <summary>
        /// The global AB curve catalog sits in the card root and is not specific to any field.
        /// </summary>
        public IGlobalABCurveStream CreateGlobalABCurveStream()
        {
            return CreateAbCurveGlobalStream(CardPath, Path.Combine(CardPath, SpatialCatalogNames.ABCurvesCatalog), CurrentDisplayInfo);
        }

        /// <summary>
        /// Builds a per-field AB curve catalog. The cast to SpatialCatalog2 holds because the
        /// non-virtual CreateAbCurveFieldStream always constructs that type. field.Farm and
        /// field.Farm.Client are dereferenced, so the field must already be attached to a farm.
        /// </summary>
        public IFieldABCurveStream CreateFieldABCurveStream(IField field)
        {
            if (field == null)
            {
                throw new ArgumentNullException("field");
            }

            // The file path is the field's own directory plus the AB curve catalog name. For a
            // field with id F, this is ModelUtil.GetFieldDir(CardPath, display, F) combined with
            // SpatialCatalogNames.ABCurvesCatalog.
            var abStream = CreateAbCurveFieldStream(CardPath, GetFieldSpecificFilePath(field, SpatialCatalogNames.ABCurvesCatalog), CurrentDisplayInfo);
            ((SpatialCatalog2)abStream).Setup = CreateSetup();
            ((SpatialCatalog2)abStream).Setup.Clients = new List<IClient> { field.Farm.Client };
            ((SpatialCatalog2)abStream).Setup.Farms = new List<IFarm> { field.Farm };
            ((SpatialCatalog2)abStream).Setup.Fields = new List<IField> { field };
            ((SpatialCatalog2)abStream).Field = field;

            return abStream;
        }

        /// <summary>
        /// Only field.ID is used. The Guid overload does the real work, so both entry points
        /// produce identical streams.
        /// </summary>
        public virtual IFieldExportStream CreateFieldExportStream(IField field)
        {
            if (field == null)
            {
                throw new ArgumentNullException("field");
            }

            return CreateFieldExportStream(field.ID);
        }

        /// <summary>
        /// Unlike the other field streams, the export-only catalog gets no seeded Setup. It only
        /// records FieldID, so the stream knows which field it belongs to.
        /// </summary>
        public virtual IFieldExportStream CreateFieldExportStream(Guid fieldId)
        {
            var exportStream = CreateFieldExportStream(CardPath, GetFieldSpecificFilePath(fieldId, SpatialCatalogNames.ExportOnlyCatalog), CurrentDisplayInfo);
            ((SpatialCatalog3)exportStream).FieldID = fieldId;
            return exportStream;
        }

        /// <summary>
        /// Uses the same seeding pattern as the AB curve stream, applied to SpatialCatalog7. The
        /// field's farm and client must be present because both are read when filling the setup
        /// lists.
        /// </summary>
        public IFieldImportExportStream CreateFieldImportExportStream(IField field)
        {
            if (field == null)
            {
                throw new ArgumentNullException("field");
            }

            var exportStream = CreateFieldImportExportStream(CardPath, GetFieldSpecificFilePath(field, SpatialCatalogNames.ImportExportCatalog), CurrentDisplayInfo);
            ((SpatialCatalog7)exportStream).Setup = CreateSetup();
            ((SpatialCatalog7)exportStream).Setup.Clients = new List<IClient> { field.Farm.Client };
            ((SpatialCatalog7)exportStream).Setup.Farms = new List<IFarm> { field.Farm };
            ((SpatialCatalog7)exportStream).Setup.Fields = new List<IField> { field };
            ((SpatialCatalog7)exportStream).Field = field;

            return exportStream;
        }

        /// <summary>
        /// Builds a per-field flag catalog. The flags list must be non-null and contain at least
        /// one entry, because the first flag's id becomes part of the file name.
        /// </summary>
        public IFieldFlagStream CreateFieldFlagStream(IField field, IList<IFlag> flags)
        {
            if (field == null)
            {
                throw new ArgumentNullException("field");
            }

            if (flags == null)
            {
                throw new ArgumentNullException("flags");
            }

            if (flags.Count == 0)
            {
                throw new ArgumentOutOfRangeException("flags");
            }

            // Only flags[0] determines the file name: its ID, converted by ModelUtil.ConvertGuid,
            // fills the placeholder in FieldFlagCatalog. Flags after the first are recorded only
            // in Setup.Flags below.
            var flagStream = CreateFieldFlagStream(CardPath, GetFieldSpecificFilePath(field, string.Format(SpatialCatalogNames.FieldFlagCatalog, ModelUtil.ConvertGuid(flags[0].ID, true))), CurrentDisplayInfo);
            ((SpatialCatalog4)flagStream).Setup = CreateSetup();
            ((SpatialCatalog4)flagStream).Setup.Clients = new List<IClient> { field.Farm.Client };
            ((SpatialCatalog4)flagStream).Setup.Farms = new List<IFarm> { field.Farm };
            ((SpatialCatalog4)flagStream).Setup.Fields = new List<IField> { field };
            ((SpatialCatalog4)flagStream).Setup.Flags = flags;
            ((SpatialCatalog4)flagStream).Field = field;

            return flagStream;
        }

        /// <summary>
        /// Same seeding as the other field catalogs, but for the surface water management catalog,
        /// SpatialCatalog5, which holds no flags.
        /// </summary>
        public ISurfaceWaterManagementStream CreateSurfaceWaterManagementStream(IField field)
        {
            if (field == null)
            {
                throw new ArgumentNullException("field");
            }

            var stream = CreateSurfaceWaterManagementStream(CardPath, GetFieldSpecificFilePath(field, SpatialCatalogNames.WaterManagementCatalog), CurrentDisplayInfo);
            ((SpatialCatalog5)stream).Setup = CreateSetup();
            ((SpatialCatalog5)stream).Setup.Clients = new List<IClient> { field.Farm.Client };
            ((SpatialCatalog5)stream).Setup.Farms = new List<IFarm> { field.Farm };
            ((SpatialCatalog5)stream).Setup.Fields = new List<IField> { field };
            ((SpatialCatalog5)stream).Field = field;

            return stream;
        }

        /// <summary>
        /// Constructs SpatialCatalog6 directly with the same arguments that
        /// CreateGlobalStream(string, string, DisplayInfo) would pass, pointing at the global
        /// catalog in the card root.
        /// </summary>
        public IGlobalStream CreateGlobalStream()
        {
            return new SpatialCatalog6(HostID, CardPath, Path.Combine(CardPath, SpatialCatalogNames.GlobalCatalog), ModelUtil.CreateImportStream, ModelUtil.CreateExportStream, () => CreateCardModel(), GlobalVersionFile, CurrentDisplayInfo);
        }

        /// <summary>
        /// Creates a prescription export stream outside the field directories. The fieldId is only
        /// recorded on the stream and is not used in the path.
        /// </summary>
        public IFieldExportStream CreateGlobalRxStream(Guid fieldId, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            // The file sits in a folder named after the prescription and shares its name. For
            // example, name "RxA" with CardPath "/card/" gives "/card/RxA/RxA.grx".
            var exportStream = CreateFieldExportStream(CardPath, Path.Combine(Path.Combine(CardPath, name), name + ".grx"), CurrentDisplayInfo);
            ((SpatialCatalog3)exportStream).FieldID = fieldId;

            return exportStream;
        }

        /// <summary>
        /// Hands this creator's stream factories to the card model as delegates, so the model can
        /// open any catalog type without knowing the concrete classes. Each stream in turn receives
        /// a lambda that calls back here, so it can build its own card model when needed.
        /// </summary>
        public virtual IRcdCardModel CreateCardModel()
        {
            // The display passed here is taken from CurrentDisplayInfo.
            return new RcdCardModel(
                CardPath,
                CurrentDisplayInfo,
                DeleteStream,
                CreateSetupStream,
                CreateLogStream,
                CreateAbCurveFieldStream,
                CreateAbCurveGlobalStream,
                CreateFieldExportStream,
                CreateFieldFlagStream,
                CreateFieldImportExportStream,
                CreateGlobalStream,
                CreateSurfaceWaterManagementStream,
                CreateTankFillCalculatorStream,
                CreateTransportLogStream,
                CreateFuelDiaryStream,
                CreateLoadStream);
        }

        /// <summary>
        /// Each call returns a new, empty accumulator. The field stream factories above depend on
        /// this so that each catalog gets its own setup.
        /// </summary>
        public ISetup CreateSetup()
        {
            return new SetupAccumulator();
        }

        public IDefaultSeedLot CreateDefaultSeedLot()
        {
            return new DefaultLotType();
        }

        public ISeedWeight CreateSeedWeight()
        {
            return new DefaultLotTypeSeedWeight();
        }

        /// <summary>
        /// The id-less overloads throughout this class generate Guid.NewGuid, so every call
        /// produces a distinct identity. Use the Guid overload to recreate an entity whose id is
        /// already known.
        /// </summary>
        public IBrand CreateBrand(string name)
        {
            return CreateBrand(Guid.NewGuid(), name);
        }

        /// <summary>
        /// Only null is rejected, so an empty name is accepted. The inherited HostID is passed to
        /// the constructor, marking the brand as created by this host.
        /// </summary>
        public IBrand CreateBrand(Guid id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new SetupTypeBrand(id, HostID) { Name = name };
        }

        public IOperator CreateOperator(string name)
        {
            return CreateOperator(Guid.NewGuid(), name);
        }

        /// <summary>
        /// Follows the same pattern as the brand: a null check on the name, then the id and HostID
        /// go to the constructor and the name goes into the initializer.
        /// </summary>
        public IOperator CreateOperator(Guid id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new OperatorType(id, HostID) { Name = name };
        }

        public IProductMix CreateProductMix(string name, VariableNumber solutionRate, IList<IProductMixComponent> productComponents)
        {
            return CreateProductMix(Guid.NewGuid(), name, solutionRate, productComponents);
        }

        /// <summary>
        /// Name, solution rate and component list are all required to be non-null.
        /// </summary>
        public IProductMix CreateProductMix(Guid id, string name, VariableNumber solutionRate, IList<IProductMixComponent> productComponents)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (solutionRate == null)
            {
                throw new ArgumentNullException("solutionRate");
            }

            if (productComponents == null)
            {
                throw new ArgumentNullException("productComponents");
            }

            IProductMix productMix = new ProductMixType(id, HostID) { Name = name, SolutionRate = solutionRate };
            // An empty component list is accepted but is not assigned, so MixComponents keeps the
            // ProductMixType default. Only a list with at least one component replaces it.
            if (productComponents.Any())
            {
                productMix.MixComponents = productComponents;
            }

            return productMix;
        }

        /// <summary>
        /// The component carries no id or HostID; it only pairs an existing product with its rate
        /// within a mix.
        /// </summary>
        public IProductMixComponent CreateProductMixComponent(IProduct product, VariableNumber solutionRate)
        {
            if (product == null)
            {
                throw new ArgumentNullException("product");
            }

            if (solutionRate == null)
            {
                throw new ArgumentNullException("solutionRate");
            }

            return new ProductMixTypeProductMixComponent { Product = product, SolutionRate = solutionRate };
        }

        /// <summary>
        /// Accepts only products whose product type id equals _carrierId. product.ProdType is
        /// dereferenced, so it must be set.
        /// </summary>
        public IProductMixCarrier CreateProductMixCarrier(IProduct product, VariableNumber solutionRate)
        {
            if (product == null)
            {
                throw new ArgumentNullException("product");
            }

            if (product.ProdType.ID != _carrierId)
            {
                throw new ArgumentException("Product", "product");
            }

            // The solution rate is optional here. Passing null leaves SolutionRate at the
            // carrier's default instead of assigning null to it.
            return solutionRate == null ? new ProductMixTypeCarrier { Product = product } : new ProductMixTypeCarrier { Product = product, SolutionRate = solutionRate };
        }

        public IClient CreateClient(string name)
        {
            return CreateClient(Guid.NewGuid(), name);
        }

        public IClient CreateClient(Guid id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            // Clients are the top of the client, farm and field hierarchy and need only a name.
            return new ParticipantType(id, HostID) { Name = name };
        }

        public IFarm CreateFarm(string name, IClient client)
        {
            return CreateFarm(Guid.NewGuid(), name, client);
        }

        /// <summary>
        /// A farm cannot exist without its client. Both checks run before construction, and the
        /// name is checked first.
        /// </summary>
        public IFarm CreateFarm(Guid id, string name, IClient client)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (client == null)
            {
                throw new ArgumentNullException("client");
            }

            return new SetupTypeFarm(id, HostID) { Name = name, Client = client };
        }

        public IField CreateField(string name, IFarm farm, VariableNumber area)
        {
            return CreateField(Guid.NewGuid(), name, farm, area);
        }

        /// <summary>
        /// Name and farm are required, but area is not checked, so a field can be created with a
        /// null area.
        /// </summary>
        public IField CreateField(Guid id, string name, IFarm farm, VariableNumber area)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (farm == null)
            {
                throw new ArgumentNullException("farm");
            }

            return new SetupTypeField(id, HostID) { Name = name, Farm = farm, Area = area };
        }

        public ITask CreateTask(string name)
        {
            return CreateTask(Guid.NewGuid(), name);
        }

        /// <summary>
        /// Creates the setup-level task entity. This is a different type from the job task created
        /// by CreateJobTask.
        /// </summary>
        public ITask CreateTask(Guid id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new SetupTypeTask(id, HostID) { Name = name };
        }

        /// <summary>
        /// Checks the single definition for null before wrapping it. Otherwise a null would end up
        /// inside a one-element list, and the list-level null check would not see it.
        /// </summary>
        public IJob CreateJob(string name, IJobTask task, IJobFieldDefinition fieldDefinition)
        {
            if (fieldDefinition == null)
            {
                throw new ArgumentNullException("fieldDefinition");
            }

            return CreateJob(name, task, new List<IJobFieldDefinition> { fieldDefinition });
        }

        /// <summary>
        /// Same wrapping as the overload above, but with a caller-supplied id.
        /// </summary>
        public IJob CreateJob(Guid id, string name, IJobTask task, IJobFieldDefinition fieldDefinition)
        {
            if (fieldDefinition == null)
            {
                throw new ArgumentNullException("fieldDefinition");
            }

            return CreateJob(id, name, task, new List<IJobFieldDefinition> { fieldDefinition });
        }

        public IJob CreateJob(string name, IJobTask task, IList<IJobFieldDefinition> fieldDefinitions)
        {
            return CreateJob(Guid.NewGuid(), name, task, fieldDefinitions);
        }

        /// <summary>
        /// Name, task and the definition list must be non-null, but an empty list is accepted.
        /// </summary>
        public IJob CreateJob(Guid id, string name, IJobTask task, IList<IJobFieldDefinition> fieldDefinitions)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (task == null)
            {
                throw new ArgumentNullException("task");
            }

            if (fieldDefinitions == null)
            {
                throw new ArgumentNullException("fieldDefinitions");
            }

            // New jobs start with empty notes, sequence 1 and status Deactivated. The caller's
            // definition list is assigned as is.
            return new JobType(id, HostID) { Name = name, Notes = "", Sequence = 1, Task = task, FieldDefinitions = fieldDefinitions, Status = JobStatus.Deactivated };
        }

        public IJobTask CreateJobTask(string name)
        {
            return CreateJobTask(Guid.NewGuid(), name);
        }

        /// <summary>
        /// Job tasks follow the same name-only pattern as the other setup entities and are stamped
        /// with HostID.
        /// </summary>
        public IJobTask CreateJobTask(Guid id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new JobTypeJobTask(id, HostID) { Name = name, };
        }

        /// <summary>
        /// Maps the OperationType enum onto a member of the "dtOperationClass" defined
        /// representation. id and groupId must both be zero or greater.
        /// </summary>
        public IOperation CreateOperation(int id, int groupId, OperationType type)
        {
            if (id < 0)
            {
                throw new ArgumentOutOfRangeException("id");
            }

            if (groupId < 0)
            {
                throw new ArgumentOutOfRangeException("groupID");
            }

            // The representation is looked up in the RepresentationManager singleton and cast to
            // DefinedRepresentation, because only a defined representation exposes
            // EnumerationMembers.
            var repres = (DefinedRepresentation)RepresentationManager.Instance.Representations["dtOperationClass"];
            EnumerationMember member;

            // Each supported operation type selects one enumeration member by key. For example,
            // OperationType.Seeding selects "dtiSeeding" and OperationType.SurfaceWater selects
            // "dtiSurfaceWaterManagement".
            switch (type)
            {
                case OperationType.Application:
                    member = repres.EnumerationMembers["dtiApplication"];
                    break;

                case OperationType.Harvest:
                    member = repres.EnumerationMembers["dtiHarvest"];
                    break;

                case OperationType.Other:
                    member = repres.EnumerationMembers["dtiOther"];
                    break;

                case OperationType.Seeding:
                    member = repres.EnumerationMembers["dtiSeeding"];
                    break;

                case OperationType.SurfaceWater:
                    member = repres.EnumerationMembers["dtiSurfaceWaterManagement"];
                    break;

                case OperationType.Tillage:
                    member = repres.EnumerationMembers["dtiTillage"];
                    break;

                // Any value without a case above, including an out-of-range integer cast to
                // OperationType, ends here with NotSupportedException.
                default:
                    throw new NotSupportedException(string.Format(Strings.InvalidEnumeratedTypeErrorFmt, type));
            }

            // The chosen member is paired with its representation in a DefinedTypeValue, which the
            // operation stores together with its numeric ids.
            return new TaskBaseTypeOperation(id, groupId, new DefinedTypeValue(repres, member));
        }

        /// <summary>
        /// The three CreateOperationalValue overloads each fill exactly one of DefinedTypeValue,
        /// VariableValue or UserDefinedTypeInstance. Which one is filled depends on the static type
        /// of the argument.
        /// </summary>
        public IOperationalValue CreateOperationalValue(DefinedTypeValue val)
        {
            if (val == null)
            {
                throw new ArgumentNullException("val");
            }

            return new OperationTypeOperationalValue { DefinedTypeValue = val };
        }

        /// <summary>
        /// Fills only VariableValue. The other two slots keep their defaults.
        /// </summary>
        public IOperationalValue CreateOperationalValue(VariableNumber val)
        {
            if (val == null)
            {
                throw new ArgumentNullException("val");
            }

            return new OperationTypeOperationalValue { VariableValue = val };
        }

        /// <summary>
        /// Fills only UserDefinedTypeInstance, for values that refer to a user-defined type
        /// instance.
        /// </summary>
        public IOperationalValue CreateOperationalValue(IUserDefinedTypeInstance val)
        {
            if (val == null)
            {
                throw new ArgumentNullException("val");
            }

            return new OperationTypeOperationalValue { UserDefinedTypeInstance = val };
        }

        /// <summary>
        /// Links a field into a job. fieldSequence may be zero but not negative, and the planned
        /// area must be present.
        /// </summary>
        public IJobFieldDefinition CreateJobFieldDefinition(IField field, int fieldSequence, VariableNumber plannedFieldArea)
        {
            if (field == null)
            {
                throw new ArgumentNullException("field");
            }

            if (fieldSequence < 0)
            {
                throw new ArgumentOutOfRangeException("fieldSequence");
            }

            if (plannedFieldArea == null)
            {
                throw new ArgumentNullException("plannedFieldArea");
            }

            return new JobTypeJobFieldDefinition { Notes = "", Field = field, FieldSequence = fieldSequence, PlannedFieldArea = plannedFieldArea };
        }
        /// <summary>
        /// rxId is passed through unchecked, so Guid.Empty is accepted. rxRepresentation must be
        /// non-null.
        /// </summary>
        public IJobPrescriptionLayerReference CreateJobRxLayerReference(Guid rxId, string rxRepresentation, int operationId)
        {
            if (rxRepresentation == null)
            {
                throw new ArgumentNullException("rxRepresentation");
            }

            if (operationId < 0)
            {
                throw new ArgumentNullException("operationID");
            }

            return new JobTypeJobFieldDefinitionPrescriptionLayerRef(rxId, rxRepresentation, operationId);
        }

        public IImplement CreateImplement(string name, string serialNumber, IImplementType type)
        {
            return CreateImplement(Guid.NewGuid(), name, serialNumber, type);
        }

        /// <summary>
        /// The implement type goes to the constructor, while name and serial number go into the
        /// initializer. All three are required, and an empty serial number is accepted.
        /// </summary>
        public IImplement CreateImplement(Guid id, string name, string serialNumber, IImplementType type)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (serialNumber == null)
            {
                throw new ArgumentNullException("serialNumber");
            }

            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            return new SetupTypeImplement(id, HostID, type) { Name = name, SerialNumber = serialNumber };
        }

        public IImplementType CreateImplementType(string name)
        {
            return CreateImplementType(Guid.NewGuid(), name);
        }

        /// <summary>
        /// Implement types need only a name. The matching out-of-box types come from
        /// CreateOutOfBoxImplementType instead.
        /// </summary>
        public IImplementType CreateImplementType(Guid id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new SetupTypeImplementType(id, HostID) { Name = name };
        }

        public IMachine CreateMachine(string name, string serialNumber, IMachineType type)
        {
            return CreateMachine(Guid.NewGuid(), name, serialNumber, type);
        }

        /// <summary>
        /// Mirrors CreateImplement for machines. The machine type is passed to the constructor and
        /// the serial number must be non-null.
        /// </summary>
        public IMachine CreateMachine(Guid id, string name, string serialNumber, IMachineType type)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (serialNumber == null)
            {
                throw new ArgumentNullException("serialNumber");
            }

            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            return new SetupTypeMachine(id, HostID, type) { Name = name, SerialNumber = serialNumber };
        }

        public IMachineType CreateMachineType(string name)
        {
            return CreateMachineType(Guid.NewGuid(), name);
        }

        /// <summary>
        /// Machine types follow the same name-only pattern and are stamped with HostID.
        /// </summary>
        public IMachineType CreateMachineType(Guid id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new SetupTypeMachineType(id, HostID) { Name = name };
        }

        public IUserDefinedType CreateUserDefinedType(string name)
        {
            return CreateUserDefinedType(Guid.NewGuid(), name);
        }

        /// <summary>
        /// This overload creates a root user-defined type, using the constructor that takes no
        /// parent.
        /// </summary>
        public IUserDefinedType CreateUserDefinedType(Guid id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new SetupTypeUserDefinedType(id, HostID) { Name = name };
        }

        public IUserDefinedType CreateUserDefinedType(string name, IUserDefinedType parent)
        {
            return CreateUserDefinedType(Guid.NewGuid(), name, parent);
        }

        /// <summary>
        /// Same as the root overload, but the parent is required and is passed to the constructor
        /// to build a child type.
        /// </summary>
        public IUserDefinedType CreateUserDefinedType(Guid id, string name, IUserDefinedType parent)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            return new SetupTypeUserDefinedType(id, HostID, parent) { Name = name };
        }

        public IUserDefinedTypeInstance CreateUserDefinedTypeInstance(string name)
        {
            return CreateUserDefinedTypeInstance(Guid.NewGuid(), name);
        }

        /// <summary>
        /// The instance is created without any link to a type. Only id, HostID and name are set
        /// here.
        /// </summary>
        public IUserDefinedTypeInstance CreateUserDefinedTypeInstance(Guid id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new SetupTypeUserDefinedTypeUserDefinedTypeInstance(id, HostID) { Name = name };
        }

        /// <summary>
        /// Crops use integer ids instead of Guids. This overload fills the legacy tag with -1.
        /// </summary>
        public ICrop CreateCrop(int id, string name)
        {
            return CreateCrop(id, -1, name);
        }

        /// <summary>
        /// The id must be zero or greater. legacyTag is stored unchecked, so negative values other
        /// than the -1 default are accepted.
        /// </summary>
        public ICrop CreateCrop(int id, int legacyTag, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (id < 0)
            {
                throw new ArgumentOutOfRangeException("id");
            }

            return new SetupTypeProductsCrop(id, HostID) { Name = name, LegacyTag = legacyTag };
        }

        public ICropVariety CreateCropVariety(string name)
        {
            return CreateCropVariety(Guid.NewGuid(), name);
        }

        public ICropVariety CreateCropVariety(Guid id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new SetupTypeProductsCropCropVariety(id, HostID) { Name = name };
        }

        public IProductType CreateChemicalType(string name)
        {
            return CreateChemicalType(Guid.NewGuid(), name);
        }

        /// <summary>
        /// Returns IProductType backed by SetupTypeChemicalType. The fertilizer counterpart below
        /// returns the same interface with a different concrete type, so the concrete type records
        /// which kind it is.
        /// </summary>
        public IProductType CreateChemicalType(Guid id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new SetupTypeChemicalType(id, HostID) { Name = name };
        }

        public IProductType CreateFertilizerType(string name)
        {
            return CreateFertilizerType(Guid.NewGuid(), name);
        }

        /// <summary>
        /// Fertilizer product type counterpart of CreateChemicalType, with the same name-only
        /// validation.
        /// </summary>
        public IProductType CreateFertilizerType(Guid id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new SetupTypeFertilizerType(id, HostID) { Name = name };
        }

        public IChemical CreateChemical(string name, IProductType chemicalType)
        {
            return CreateChemical(Guid.NewGuid(), name, chemicalType);
        }

        /// <summary>
        /// The chemical's product type is required and goes to the constructor. It is not checked
        /// to be a chemical type rather than a fertilizer type.
        /// </summary>
        public IChemical CreateChemical(Guid id, string name, IProductType chemicalType)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (chemicalType == null)
            {
                throw new ArgumentNullException("chemicalType");
            }

            return new SetupTypeProductsChemical(id, HostID, chemicalType) { Name = name };
        }

        public IFertilizer CreateFertilizer(string name, IProductType fertilizerType)
        {
            return CreateFertilizer(Guid.NewGuid(), name, fertilizerType);
        }

        /// <summary>
        /// Same shape as CreateChemical. Any IProductType is accepted as the fertilizer type.
        /// </summary>
        public IFertilizer CreateFertilizer(Guid id, string name, IProductType fertilizerType)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (fertilizerType == null)
            {
                throw new ArgumentNullException("fertilizerType");
            }

            return new SetupTypeProductsFertilizer(id, HostID, fertilizerType) { Name = name };
        }

        public IFlag CreateFlag(string name)
        {
            return CreateFlag(Guid.NewGuid(), name);
        }

        /// <summary>
        /// Named flags created here can later be grouped into a flag catalog through
        /// CreateFieldFlagStream.
        /// </summary>
        public IFlag CreateFlag(Guid id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new SetupTypeNamedFlagType(id, HostID) { Name = name };
        }

        public IMachineModel CreateMachineModel(string name, int modelId, IMachineType machineType)
        {
            return CreateMachineModel(Guid.NewGuid(), name, modelId, machineType);
        }

        /// <summary>
        /// Null checks run before the range check. For example, with a null name and modelId -1,
        /// the exception names "name".
        /// </summary>
        public IMachineModel CreateMachineModel(Guid id, string name, int modelId, IMachineType machineType)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (machineType == null)
            {
                throw new ArgumentNullException("machineType");
            }

            if (modelId < 0)
            {
                throw new ArgumentOutOfRangeException("modelID");
            }

            return new SetupTypeMachineModel(id, HostID) { Name = name, ModelID = modelId, MachineType = machineType };
        }

        /// <summary>
        /// Returns an empty definition. Its settings and offsets are built separately by the
        /// factories below.
        /// </summary>
        public IMachineDefinition CreateMachineDefinition()
        {
            return new MachineDefinition();
        }

        /// <summary>
        /// Settings must carry a set of offsets. Only the offsets are set here.
        /// </summary>
        public IMachineSettings CreateMachineSettings(IMachineOffsets offsets)
        {
            if (offsets == null)
            {
                throw new ArgumentNullException("offsets");
            }

            return new MachineSettings { Offsets = offsets };
        }

        /// <summary>
        /// Both the receiver offset and the offset from the GPS to the non-steering axle are
        /// required.
        /// </summary>
        public IMachineOffsets CreateMachineOffsets(VariableNumber receiverOffset, VariableNumber gpsToNonSteeringAxleOffset)
        {
            if (receiverOffset == null)
            {
                throw new ArgumentNullException("receiverOffset");
            }

            if (gpsToNonSteeringAxleOffset == null)
            {
                throw new ArgumentNullException("gpsToNonSteeringAxleOffset");
            }

            return new MachineOffsets { ReceiverOffset = receiverOffset, GPSToNonSteeringAxleOffset = gpsToNonSteeringAxleOffset };
        }

        /// <summary>
        /// turnSensitivity is a byte, so its 0–255 range is enforced by the type and not checked
        /// further. Only the turn radius is checked for null.
        /// </summary>
        public IMachineAutomationSettings CreateMachineAutomationSettings(VariableNumber turnRadius, byte turnSensitivity)
        {
            if (turnRadius == null)
            {
                throw new ArgumentNullException("turnRadius");
            }

            return new MachineDefinitionMachineAutomationSettings { TurnRadius = turnRadius, TurnSensitivity = turnSensitivity };
        }

        /// <summary>
        /// Pairs a connection type, as a defined value, with the distance from the non-steering
        /// axle. Both are required.
        /// </summary>
        public IConnectionDistance CreateConnectionDistance(DefinedTypeValue connType, VariableNumber nonSteeringAxleToConnOffset)
        {
            if (connType == null)
            {
                throw new ArgumentNullException("connType");
            }

            if (nonSteeringAxleToConnOffset == null)
            {
                throw new ArgumentNullException("nonSteeringAxleToConnOffset");
            }

            return new MachineOffsetsConnectionDistance { ConnectionType = connType, NonSteeringAxleToConnectionOffset = nonSteeringAxleToConnOffset };
        }

        public IImplementModel CreateImplementModel(string name, int modelId, IImplementType implementType)
        {
            return CreateImplementModel(Guid.NewGuid(), name, modelId, implementType);
        }

        /// <summary>
        /// Implement counterpart of CreateMachineModel, with the same check order: nulls first,
        /// then a model id that must not be negative.
        /// </summary>
        public IImplementModel CreateImplementModel(Guid id, string name, int modelId, IImplementType implementType)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (implementType == null)
            {
                throw new ArgumentNullException("implementType");
            }

            if (modelId < 0)
            {
                throw new ArgumentOutOfRangeException("modelID");
            }

            return new SetupTypeImplementModel(id, HostID) { Name = name, ModelID = modelId, ImplementType = implementType };
        }

        /// <summary>
        /// Virtual so that subclasses can return a derived definition. The base version returns an
        /// empty ImplementDefinition.
        /// </summary>
        public virtual IImplementDefinition CreateImplementDefinition()
        {
            return new ImplementDefinition();
        }

        /// <summary>
        /// All four parts are required. implementWidth is stored as Width and
        /// physicalImplementWidth as PhysicalWidth, so the two widths are kept separate.
        /// </summary>
        public IImplementSettings CreateImplementSettings(IImplementOffsets offsets, IDistanceChoice implementWidth, VariableNumber physicalImplementWidth, IDistanceChoice trackSpacing)
        {
            if (offsets == null)
            {
                throw new ArgumentNullException("offsets");
            }

            if (implementWidth == null)
            {
                throw new ArgumentNullException("implementWidth");
            }

            if (physicalImplementWidth == null)
            {
                throw new ArgumentNullException("physicalImplementWidth");
            }

            if (trackSpacing == null)
            {
                throw new ArgumentNullException("trackSpacing");
            }

            return new ImplementSettings { Offsets = offsets, Width = implementWidth, TrackSpacing = trackSpacing, PhysicalWidth = physicalImplementWidth };
        }

        /// <summary>
        /// The control point, the implement length and the front offset must all be present.
        /// </summary>
        public IImplementOffsets CreateImplementOffsets(IReferencePoint controlPoint, VariableNumber implementLength, VariableNumber frontOffset)
        {
            if (controlPoint == null)
            {
                throw new ArgumentNullException("controlPoint");
            }

            if (implementLength == null)
            {
                throw new ArgumentNullException("implementLength");
            }

            if (frontOffset == null)
            {
                throw new ArgumentNullException("frontOffset");
            }

            return new ImplementOffsets { ControlPoint = controlPoint, Length = implementLength, FrontOffset = frontOffset };
        }

        public IImplementAutomationSettings CreateImplementAutomationSettings(DefinedTypeValue headlandCoverageSetting, DefinedTypeValue passableCoverageSetting, VariableNumber turnRadius, IImplementBoundarySequences boundarySequences)
        {
            // The settings object is created before validation, so a failed check simply discards
            // it.
            IImplementAutomationSettings imAutomationSettingObject = new ImplementDefinitionImplementAutomationSettings();

            if (headlandCoverageSetting == null)
            {
                throw new ArgumentNullException("headlandCoverageSetting");
            }

            if (passableCoverageSetting == null)
            {
                throw new ArgumentNullException("passableCoverageSetting");
            }

            if (turnRadius == null)
            {
                throw new ArgumentNullException("turnRadius");
            }

            if (boundarySequences == null)
            {
                throw new ArgumentNullException("boundarySequences");
            }

            // Properties are assigned only after all four checks have passed, so a returned object
            // always has every setting filled.
            imAutomationSettingObject.HeadlandCoverageSetting = headlandCoverageSetting;
            imAutomationSettingObject.PassableCoverageSetting = passableCoverageSetting;
            imAutomationSettingObject.TurnRadius = turnRadius;
            imAutomationSettingObject.BoundarySequences = boundarySequences;

            return imAutomationSettingObject;
        }

        /// <summary>
        /// Returns an empty container for boundary sequences. It is required by
        /// CreateImplementAutomationSettings.
        /// </summary>
        public IImplementBoundarySequences CreateImplementBoundarySequences()
        {
            return new ImplementAutomationSettingsBoundarySequences();
        }

        public IBoundarySequence CreateBoundarySequence()
        {
            return new BoundarySequence();
        }

        public ISequence CreateSequence(string name)
        {
            return CreateSequence(Guid.NewGuid(), name);
        }

        /// <summary>
        /// Sequences follow the same name-only pattern and are stamped with HostID.
        /// </summary>
        public ISequence CreateSequence(Guid id, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new SetupTypeSequence(id, HostID) { Name = name };
        }

        public IFunctionDefinition CreateFunctionDefinition()
        {
            return new SequenceDefinitionFunctionDefinition();
        }

        /// <summary>
        /// A DistanceChoice holds either a plain distance or a row-based distance. This overload
        /// fills only Distance.
        /// </summary>
        public IDistanceChoice CreateDistance(VariableNumber variableDistance)
        {
            if (variableDistance == null)
            {
                throw new ArgumentNullException("variableDistance");
            }

            return new DistanceChoice { Distance = variableDistance };
        }

        /// <summary>
        /// Fills only RowDistance. Which form a caller gets depends on the argument type.
        /// </summary>
        public IDistanceChoice CreateDistance(IRowDistance rowDistance)
        {
            if (rowDistance == null)
            {
                throw new ArgumentNullException("rowDistance");
            }

            return new DistanceChoice { RowDistance = rowDistance };
        }

        /// <summary>
        /// Row distance is given as a number of rows and a row width. Both are required.
        /// </summary>
        public IRowDistance CreateRowDistance(VariableNumber numRows, VariableNumber rowWidth)
        {
            if (numRows == null)
            {
                throw new ArgumentNullException("numRows");
            }

            if (rowWidth == null)
            {
                throw new ArgumentNullException("rowWidth");
            }

            return new DistanceChoiceRowDistance { NumberOfRows = numRows, RowWidth = rowWidth };
        }

        /// <summary>
        /// Both offsets are required and passed straight to the constructor.
        /// </summary>
        public IReferencePoint CreateRefPoint(VariableNumber inlineOffset, VariableNumber lateralOffset)
        {
            if (inlineOffset == null)
            {
                throw new ArgumentNullException("inlineOffset");
            }

            if (lateralOffset == null)
            {
                throw new ArgumentNullException("lateralOffset");
            }

            return new ReferencePointType(inlineOffset, lateralOffset);
        }

        /// <summary>
        /// Checks the vertical offset first, then delegates to the two-argument overload for the
        /// other two. If all three are null, the exception therefore names
        /// verticalToCuttingEdgeOffset.
        /// </summary>
        public IReceiverPoint CreateReceiverPoint(VariableNumber inlineOffset, VariableNumber lateralOffset, VariableNumber verticalToCuttingEdgeOffset)
        {
            if (verticalToCuttingEdgeOffset == null)
            {
                throw new ArgumentNullException("verticalToCuttingEdgeOffset");
            }

            var receiverPoint = CreateReceiverPoint(inlineOffset, lateralOffset);
            receiverPoint.VerticalToCuttingEdgeOffset = verticalToCuttingEdgeOffset;

            return receiverPoint;
        }

        /// <summary>
        /// Creates the receiver point without a vertical offset. The three-argument overload adds
        /// it afterwards.
        /// </summary>
        public IReceiverPoint CreateReceiverPoint(VariableNumber inlineOffset, VariableNumber lateralOffset)
        {
            if (inlineOffset == null)
            {
                throw new ArgumentNullException("inlineOffset");
            }

            if (lateralOffset == null)
            {
                throw new ArgumentNullException("lateralOffset");
            }

            return new ImplementOffsetsReceiverPoint(inlineOffset, lateralOffset);
        }

        public IProductDetail CreateProductDetail(string name, ProductDetailType type, VariableNumber value)
        {
            return CreateProductDetail(Guid.NewGuid(), name, type, value);
        }

        /// <summary>
        /// Only the name is checked, so value may be null. The VariableNumber goes into
        /// VariableValue.
        /// </summary>
        public IProductDetail CreateProductDetail(Guid id, string name, ProductDetailType type, VariableNumber value)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new ProductDetails(id, HostID) { Name = name, Type = type, VariableValue = value };
        }

        public IProductDetail CreateProductDetail(string name, ProductDetailType type, bool value)
        {
            return CreateProductDetail(Guid.NewGuid(), name, type, value);
        }

        /// <summary>
        /// Boolean counterpart. The flag is stored in BooleanValue, so one detail carries either a
        /// number or a boolean depending on the overload used.
        /// </summary>
        public IProductDetail CreateProductDetail(Guid id, string name, ProductDetailType type, bool value)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new ProductDetails(id, HostID) { Name = name, Type = type, BooleanValue = value };
        }

        public ITankFillCalculatorMix CreateTankFillCalculatorMix()
        {
            return CreateTankFillCalculatorMix(Guid.NewGuid());
        }

        /// <summary>
        /// No validation. The mix gets only its id and HostID, and its contents are filled later by
        /// the caller.
        /// </summary>
        public ITankFillCalculatorMix CreateTankFillCalculatorMix(Guid id)
        {
            return new TankFillCalculatorMixType(id, HostID);
        }

        public IJobNote CreateJobNote(string content)
        {
            return CreateJobNote(Guid.NewGuid(), content);
        }

        /// <summary>
        /// An empty content string is accepted. Only null is rejected.
        /// </summary>
        public IJobNote CreateJobNote(Guid id, string content)
        {
            if (content == null)
            {
                throw new ArgumentNullException("content");
            }

            return new JobNoteType(id, HostID) { Content = content };
        }

        /// <summary>
        /// The overload is chosen by argument type. A branded entity and a product mix both become
        /// TransportProductTransportType under the given product class.
        /// </summary>
        public IProductTransport CreateProductTransport(TransportProductClass productClass, IBrandedEntity product)
        {
            if (product == null)
            {
                throw new ArgumentNullException("product");
            }

            return new TransportProductTransportType(productClass, product);
        }

        /// <summary>
        /// Product mix form of the transport. The mix must be non-null.
        /// </summary>
        public IProductTransport CreateProductTransport(TransportProductClass productClass, IProductMix productMix)
        {
            if (productMix == null)
            {
                throw new ArgumentNullException("productMix");
            }

            return new TransportProductTransportType(productClass, productMix);
        }

        /// <summary>
        /// Non-product transport is described by a user-defined type instance, which is required.
        /// </summary>
        public IOtherTransport CreateOtherTransport(IUserDefinedTypeInstance udtInstance)
        {
            if (udtInstance == null)
            {
                throw new ArgumentNullException("udtInstance");
            }

            return new TransportOtherTransportType { UserDefinedTypeInstance = udtInstance };
        }

        /// <summary>
        /// rows must contain at least one range. productId and color must agree: Guid.Empty
        /// requires NotPlanting, and any other id forbids it.
        /// </summary>
        public IProductInfo CreateProductInfo(Guid productId, VarietyColor color, IList<IOperationRowRange> rows)
        {
            if (rows == null)
            {
                throw new ArgumentNullException("rows");
            }

            if (rows.Count < 1)
            {
                throw new ArgumentOutOfRangeException("rows", string.Format(Strings.InvalidListNumErrorFmt, "rows", rows.Count, "at least 1"));
            }

            // Worked cases: Guid.Empty with NotPlanting is accepted. Guid.Empty with any other
            // colour throws. A real id with NotPlanting also throws.
            if (productId == Guid.Empty && color != VarietyColor.NotPlanting)
            {
                throw new ArgumentOutOfRangeException("color", Strings.RowNotPlantingMustBeUsedError);
            }

            if (productId != Guid.Empty && color == VarietyColor.NotPlanting)
            {
                throw new ArgumentOutOfRangeException("color", Strings.RowNotPlantingCannotBeUsedError);
            }

            // The VarietyColor value is cast to a byte and used as a key into RcdColorTable to get
            // the stored map colour.
            return new OperationTypeProductUseProductInfo { ProductID = productId, MapColor = RcdColorTable.GetColor((byte)color), RowRange = rows };
        }

        /// <summary>
        /// No checks are made, so a start index after the end index, or negative indices, are
        /// accepted as given.
        /// </summary>
        public IOperationRowRange CreateOperationRowRange(int startRowIndex, int endRowIndex)
        {
            return new OperationTypeProductUseProductInfoRowRange(startRowIndex, endRowIndex);
        }

        public IABCurve CreateABCurve(string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            return CreateABCurve(Guid.NewGuid(), name, a, b, mbr, heading, eastShiftComponent, northShiftComponent);
        }

        /// <summary>
        /// Every argument is required. Unlike ABLine, the curve also receives CardPath,
        /// CurrentDisplayInfo and the bounding rectangle through its constructor.
        /// </summary>
        public IABCurve CreateABCurve(Guid id, string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            if (b == null)
            {
                throw new ArgumentNullException("b");
            }

            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            if (heading == null)
            {
                throw new ArgumentNullException("heading");
            }

            if (eastShiftComponent == null)
            {
                throw new ArgumentNullException("eastShiftComponent");
            }

            if (northShiftComponent == null)
            {
                throw new ArgumentNullException("northShiftComponent");
            }

            return new ABCurveType(CardPath, CurrentDisplayInfo, id, HostID, mbr) { Name = name, APoint = a, BPoint = b, Heading = heading, EastShiftComponent = eastShiftComponent, NorthShiftComponent = northShiftComponent };
        }

        /// <summary>
        /// No null checks. The reference point and the projection type are stored as given.
        /// </summary>
        public IABLineSpatialProjection CreateABLineSpatialProjection(ISpatialProjectionReferencePoint referencePoint, ProjectionType projectionType)
        {
            return new ABLineTypeSpatialProjection { ReferencePoint = referencePoint, ProjectionType = projectionType };
        }

        /// <summary>
        /// Elevation may be null, since it is not checked.
        /// </summary>
        public ISpatialProjectionReferencePoint CreateABLineSpatialProjectionReferencePoint(VariableNumber elevation)
        {
            return new ABLineTypeSpatialProjectionReferencePoint { Elevation = elevation };
        }

        public IABLine CreateABLine(string name, IAPoint a, IBPoint b, DefinedTypeValue saveMethod, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            return CreateABLine(Guid.NewGuid(), name, a, b, saveMethod, heading, eastShiftComponent, northShiftComponent);
        }

        /// <summary>
        /// Needs the same inputs as the AB curve, plus a save method, but no bounding rectangle and
        /// no card path.
        /// </summary>
        public IABLine CreateABLine(Guid id, string name, IAPoint a, IBPoint b, DefinedTypeValue saveMethod, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            if (b == null)
            {
                throw new ArgumentNullException("b");
            }

            if (saveMethod == null)
            {
                throw new ArgumentNullException("saveMethod");
            }

            if (heading == null)
            {
                throw new ArgumentNullException("heading");
            }

            if (eastShiftComponent == null)
            {
                throw new ArgumentNullException("eastShiftComponent");
            }

            if (northShiftComponent == null)
            {
                throw new ArgumentNullException("northShiftComponent");
            }

            return new ABLineType(id, HostID) { Name = name, APoint = a, BPoint = b, SaveMethod = saveMethod, Heading = heading, EastShiftComponent = eastShiftComponent, NorthShiftComponent = northShiftComponent };
        }

        /// <summary>
        /// Both integers are stored unchecked, so zero and negative values are accepted.
        /// </summary>
        public ITramLineAttribute CreateTramLineAttribute(int tramOffset, int tramSpacing)
        {
            return new TramLineAttributeType { TramOffset = tramOffset, TramSpacing = tramSpacing };
        }

        public IBenchmarkElevation CreateBenchmarkElevation(string name, DateTime recordedDate, IPoint controlPoint, VariableNumber elevation)
        {
            return CreateBenchmarkElevation(Guid.NewGuid(), name, recordedDate, controlPoint, elevation);
        }

        /// <summary>
        /// recordedDate is a value type and needs no null check. Name, control point and elevation
        /// are required.
        /// </summary>
        public IBenchmarkElevation CreateBenchmarkElevation(Guid id, string name, DateTime recordedDate, IPoint controlPoint, VariableNumber elevation)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (controlPoint == null)
            {
                throw new ArgumentNullException("controlPoint");
            }

            if (elevation == null)
            {
                throw new ArgumentNullException("elevation");
            }

            return new BenchmarkDataType(id, HostID) { Name = name, RecordedDate = recordedDate, ControlPoint = controlPoint, Elevation = elevation };
        }

        public IBoundary CreateBoundary(BoundaryType type, Guid fieldId, IMBR mbr)
        {
            return CreateBoundary(Guid.NewGuid(), type, fieldId, mbr);
        }

        /// <summary>
        /// Only mbr is checked. fieldId is stored even when it is Guid.Empty. The boundary receives
        /// the card path and display, as the other spatial items do.
        /// </summary>
        public IBoundary CreateBoundary(Guid id, BoundaryType type, Guid fieldId, IMBR mbr)
        {
            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            return new SpatialCatalogSpatialItemsBoundary(CardPath, CurrentDisplayInfo, id, HostID, type, fieldId, mbr);
        }

        public IBoundary CreateBoundary(BoundaryType type, IField field, IMBR mbr)
        {
            return CreateBoundary(Guid.NewGuid(), type, field, mbr);
        }

        /// <summary>
        /// Takes the id from the field and delegates, so a null field is reported before the mbr
        /// check in the Guid overload.
        /// </summary>
        public IBoundary CreateBoundary(Guid id, BoundaryType type, IField field, IMBR mbr)
        {
            if (field == null)
            {
                throw new ArgumentNullException("field");
            }

            return CreateBoundary(id, type, field.ID, mbr);
        }

        /// <summary>
        /// With no id given, the attribute gets ID 0.
        /// </summary>
        public IBoundaryAttribute CreateBoundaryAttribute(bool isExterior)
        {
            return CreateBoundaryAttribute(0, isExterior);
        }

        public IBoundaryAttribute CreateBoundaryAttribute(int id, bool isExterior)
        {
            return new SpatialCatalogSpatialItemsBoundaryNameIDPair(isExterior) { ID = id };
        }

        /// <summary>
        /// The two overloads that take no interior offset pass null, so the headland records only
        /// an exterior offset.
        /// </summary>
        public IHeadlandGroup CreateHeadland(string name, VariableNumber exteriorOffset)
        {
            return CreateHeadland(name, exteriorOffset, null);
        }

        public IHeadlandGroup CreateHeadland(string name, VariableNumber exteriorOffset, VariableNumber interiorOffset)
        {
            return CreateHeadland(Guid.NewGuid(), name, exteriorOffset, interiorOffset);
        }

        public IHeadlandGroup CreateHeadland(Guid id, string name, VariableNumber exteriorOffset)
        {
            return CreateHeadland(id, name, exteriorOffset, null);
        }

        /// <summary>
        /// Only the exterior offset is required. A null interiorOffset is stored as given.
        /// </summary>
        public IHeadlandGroup CreateHeadland(Guid id, string name, VariableNumber exteriorOffset, VariableNumber interiorOffset)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (exteriorOffset == null)
            {
                throw new ArgumentNullException("exteriorOffset");
            }

            return new SpatialCatalogSpatialItemsHeadLand(id, HostID) { Name = name, ExteriorOffset = exteriorOffset, InteriorOffset = interiorOffset };
        }

        public ICircleTrack CreateCircleTrack(string name, IPoint centerPoint, DefinedTypeValue saveMethod, VariableNumber radiusOffset, VariableNumber radialHeading, VariableNumber radialShift)
        {
            return CreateCircleTrack(Guid.NewGuid(), name, centerPoint, saveMethod, radiusOffset, radialHeading, radialShift);
        }

        /// <summary>
        /// saveMethod is not null-checked here, unlike in CreateABLine, so a circle track can be
        /// stored without one.
        /// </summary>
        public ICircleTrack CreateCircleTrack(Guid id, string name, IPoint centerPoint, DefinedTypeValue saveMethod, VariableNumber radiusOffset, VariableNumber radialHeading, VariableNumber radialShift)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (centerPoint == null)
            {
                throw new ArgumentNullException("centerPoint");
            }

            if (radiusOffset == null)
            {
                throw new ArgumentNullException("radiusOffset");
            }

            if (radialHeading == null)
            {
                throw new ArgumentNullException("radialHeading");
            }

            if (radialShift == null)
            {
                throw new ArgumentNullException("radialShift");
            }

            return new CircleType(id, HostID) { Name = name, CenterPoint = centerPoint, SaveMethod = saveMethod, RadiusOffset = radiusOffset, RadialHeading = radialHeading, RadialShift = radialShift };
        }

        public IContourData CreateContourData(IMBR mbr, VariableRepresentationColumn elevationColumn)
        {
            return CreateContourData(Guid.NewGuid(), mbr, elevationColumn);
        }

        /// <summary>
        /// The bounding rectangle and the elevation column are both required. The column describes
        /// which data holds the elevations.
        /// </summary>
        public IContourData CreateContourData(Guid id, IMBR mbr, VariableRepresentationColumn elevationColumn)
        {
            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            if (elevationColumn == null)
            {
                throw new ArgumentNullException("elevationColumn");
            }

            return new ContourDataType(CardPath, CurrentDisplayInfo, id, HostID) { MBR = mbr, ElevationColumn = elevationColumn };
        }

        /// <summary>
        /// Supplies the fixed name "CurvedTrackLineName" when the caller gives none.
        /// </summary>
        public ICurvedTrackLine CreateCurvedTrackLine(IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            return CreateCurvedTrackLine(Guid.NewGuid(), mbr, refPoint, eastShiftComponent, northShiftComponent, "CurvedTrackLineName");
        }

        public ICurvedTrackLine CreateCurvedTrackLine(Guid id, IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent, string name)
        {
            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            if (refPoint == null)
            {
                throw new ArgumentNullException("refPoint");
            }

            if (eastShiftComponent == null)
            {
                throw new ArgumentNullException("eastShiftComponent");
            }

            if (northShiftComponent == null)
            {
                throw new ArgumentNullException("northShiftComponent");
            }

            // This is stricter than the other name checks, because an empty string is also
            // rejected here.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            return new CurvedTrackLineType(CardPath, CurrentDisplayInfo, id, HostID, name) { MBR = mbr, RefPoint = refPoint, EastShiftComponent = eastShiftComponent, NorthShiftComponent = northShiftComponent };
        }

        public IDepressionMap CreateDepressionMap(IMBR mbr, string classColumnName)
        {
            return CreateDepressionMap(Guid.NewGuid(), mbr, classColumnName);
        }

        /// <summary>
        /// The class column name must be non-null. An empty string passes.
        /// </summary>
        public IDepressionMap CreateDepressionMap(Guid id, IMBR mbr, string classColumnName)
        {
            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            if (classColumnName == null)
            {
                throw new ArgumentNullException("classColumnName");
            }

            return new DepressionMapDataType(CardPath, CurrentDisplayInfo, id, HostID) { MBR = mbr, DepressionClassColumnName = classColumnName };
        }

        public IDitchData CreateDitchData(IMBR mbr, Guid trackId)
        {
            return CreateDitchData(Guid.NewGuid(), mbr, trackId);
        }

        /// <summary>
        /// Besides the bounding rectangle, the ditch must reference a track. Guid.Empty is rejected
        /// with ArgumentException.
        /// </summary>
        public IDitchData CreateDitchData(Guid id, IMBR mbr, Guid trackId)
        {
            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            if (trackId == Guid.Empty)
            {
                throw new ArgumentException("trackId");
            }

            return new DitchDataType(CardPath, CurrentDisplayInfo, id, HostID) { MBR = mbr, DitchTrackID = trackId };
        }

        public IDitchTrack CreateDitchTrack(IMBR mbr, ISpatialPoint refPoint)
        {
            return CreateDitchTrack(Guid.NewGuid(), mbr, refPoint);
        }

        /// <summary>
        /// The reference point is stored through the initializer, while the bounding rectangle goes
        /// to the constructor.
        /// </summary>
        public IDitchTrack CreateDitchTrack(Guid id, IMBR mbr, ISpatialPoint refPoint)
        {
            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            if (refPoint == null)
            {
                throw new ArgumentNullException("refPoint");
            }

            return new DitchTrackType(CardPath, CurrentDisplayInfo, id, HostID, mbr) { RefPoint = refPoint };
        }

        public IDitchTrackData CreateDitchTrackData(string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            return CreateDitchTrackData(Guid.NewGuid(), name, a, b, mbr, heading, eastShiftComponent, northShiftComponent);
        }

        /// <summary>
        /// Track data is validated like an AB curve, but all values, including the bounding
        /// rectangle, are set through the initializer.
        /// </summary>
        public IDitchTrackData CreateDitchTrackData(Guid id, string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            if (b == null)
            {
                throw new ArgumentNullException("b");
            }

            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            if (heading == null)
            {
                throw new ArgumentNullException("heading");
            }

            if (eastShiftComponent == null)
            {
                throw new ArgumentNullException("eastShiftComponent");
            }

            if (northShiftComponent == null)
            {
                throw new ArgumentNullException("northShiftComponent");
            }

            return new DitchTrackTypeTrackData(id, HostID) { Name = name, APoint = a, BPoint = b, MBR = mbr, Heading = heading, EastShiftComponent = eastShiftComponent, NorthShiftComponent = northShiftComponent };
        }

        public IDrainageMap CreateDrainageMap(IMBR mbr)
        {
            return CreateDrainageMap(Guid.NewGuid(), mbr);
        }

        /// <summary>
        /// Only a bounding rectangle is required.
        /// </summary>
        public IDrainageMap CreateDrainageMap(Guid id, IMBR mbr)
        {
            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            return new DrainageMapDataType(CardPath, CurrentDisplayInfo, id, HostID) { MBR = mbr };
        }

        public IDrainDesign CreateDrainDesign(IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, IDitchData ditchData, Guid ditchTrackId)
        {
            return CreateDrainDesign(Guid.NewGuid(), mbr, drainType, equipmentWidth, cutVolume, ditchData, ditchTrackId);
        }

        /// <summary>
        /// This overload takes the ditch data object itself. The overload further down takes only
        /// its id. drainType goes to the constructor and is also assigned to DrainType in the
        /// initializer.
        /// </summary>
        public IDrainDesign CreateDrainDesign(Guid id, IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, IDitchData ditchData, Guid ditchTrackId)
        {
            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            if (drainType == null)
            {
                throw new ArgumentNullException("drainType");
            }

            if (equipmentWidth == null)
            {
                throw new ArgumentNullException("equipmentWidth");
            }

            if (cutVolume == null)
            {
                throw new ArgumentNullException("cutVolume");
            }

            if (ditchData == null)
            {
                throw new ArgumentNullException("ditchData");
            }

            if (ditchTrackId == Guid.Empty)
            {
                throw new ArgumentException("ditchTrackId");
            }

            return new DrainDesignType(CardPath, CurrentDisplayInfo, id, HostID, drainType, ditchData, ditchTrackId) { MBR = mbr, DrainType = drainType, EquipmentWidth = equipmentWidth, CutVolume = cutVolume };
        }

        /// <summary>
        /// Id-based form, for when the ditch data object is not loaded.
        /// </summary>
        public IDrainDesign CreateDrainDesign(IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, Guid ditchDataId, Guid ditchTrackId)
        {
            return CreateDrainDesign(Guid.NewGuid(), mbr, drainType, equipmentWidth, cutVolume, ditchDataId, ditchTrackId);
        }

        /// <summary>
        /// Both the ditch data id and the ditch track id must be non-empty Guids. The other inputs
        /// are checked for null first.
        /// </summary>
        public IDrainDesign CreateDrainDesign(Guid id, IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, Guid ditchDataId, Guid ditchTrackId)
        {
            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            if (drainType == null)
            {
                throw new ArgumentNullException("drainType");
            }

            if (equipmentWidth == null)
            {
                throw new ArgumentNullException("equipmentWidth");
            }

            if (cutVolume == null)
            {
                throw new ArgumentNullException("cutVolume");
            }


            if (ditchDataId == Guid.Empty)
            {
                throw new ArgumentException("ditchDataId");
            }

            if (ditchTrackId == Guid.Empty)
            {
                throw new ArgumentException("ditchTrackId");
            }

            return new DrainDesignType(CardPath, CurrentDisplayInfo, id, HostID, drainType, ditchDataId, ditchTrackId) { MBR = mbr, DrainType = drainType, EquipmentWidth = equipmentWidth, CutVolume = cutVolume };
        }

        public IFlagSessionLayer CreateFlagSessionLayer(Guid fieldId, IMBR mbr)
        {
            return CreateFlagSessionLayer(Guid.NewGuid(), fieldId, mbr);
        }

        /// <summary>
        /// Each layer gets a new Session Guid, so two layers created for the same field never share
        /// a session. The width data plane is fixed to "Width".
        /// </summary>
        public IFlagSessionLayer CreateFlagSessionLayer(Guid id, Guid fieldId, IMBR mbr)
        {
            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            return new SpatialCatalogSpatialItemsFlagSessionLayer(CardPath, CurrentDisplayInfo, id, HostID, fieldId, mbr) { WidthDataPlaneID = "Width", Session = Guid.NewGuid() };
        }

        public ILeveeTrack CreateLeveeTrack(IMBR mbr, ISpatialPoint refPoint)
        {
            return CreateLeveeTrack(Guid.NewGuid(), mbr, refPoint);
        }

        /// <summary>
        /// Levee counterpart of CreateDitchTrack.
        /// </summary>
        public ILeveeTrack CreateLeveeTrack(Guid id, IMBR mbr, ISpatialPoint refPoint)
        {
            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            if (refPoint == null)
            {
                throw new ArgumentNullException("refPoint");
            }

            return new LeveeTrackType(CardPath, CurrentDisplayInfo, id, HostID, mbr) { RefPoint = refPoint };
        }

        public ILeveeTrackData CreateLeveeTrackData(string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            return CreateLeveeTrackData(Guid.NewGuid(), name, a, b, mbr, heading, eastShiftComponent, northShiftComponent);
        }

        /// <summary>
        /// Levee counterpart of CreateDitchTrackData, with the same validation.
        /// </summary>
        public ILeveeTrackData CreateLeveeTrackData(Guid id, string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            if (b == null)
            {
                throw new ArgumentNullException("b");
            }

            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            if (heading == null)
            {
                throw new ArgumentNullException("heading");
            }

            if (eastShiftComponent == null)
            {
                throw new ArgumentNullException("eastShiftComponent");
            }

            if (northShiftComponent == null)
            {
                throw new ArgumentNullException("northShiftComponent");
            }

            return new LeveeTrackTypeTrackData(id, HostID) { Name = name, APoint = a, BPoint = b, MBR = mbr, Heading = heading, EastShiftComponent = eastShiftComponent, NorthShiftComponent = northShiftComponent };
        }

        /// <summary>
        /// The default overload uses arc degrees for both the source and the target unit.
        /// </summary>
        public IMBR CreateMBR(double north, double south, double east, double west)
        {
            return CreateMBR("arcdeg", "arcdeg", north, south, east, west);
        }

        /// <summary>
        /// Only "arcdeg" is accepted for both units. For example, a source unit of "m" throws
        /// ArgumentOutOfRangeException. Null units are caught first by ModelUtil.VerifyNotNull.
        /// </summary>
        public IMBR CreateMBR(string sourceUom, string targetUom, double north, double south, double east, double west)
        {
            ModelUtil.VerifyNotNull(sourceUom, "sourceUom");
            ModelUtil.VerifyNotNull(targetUom, "targetUom");

            if (sourceUom != "arcdeg")
            {
                throw new ArgumentOutOfRangeException("sourceUOM");
            }

            if (targetUom != "arcdeg")
            {
                throw new ArgumentOutOfRangeException("targetUOM");
            }

            return new MBRType(sourceUom, targetUom, north, south, east, west);
        }

        /// <summary>
        /// Raw longitude and latitude doubles are passed through with no range check. Longitude
        /// comes first in the A point and B point factories.
        /// </summary>
        public IAPoint CreateAPoint(double longitude, double latitude)
        {
            return new ABLineTypeAPoint(longitude, latitude);
        }

        public IBPoint CreateBPoint(double longitude, double latitude)
        {
            return new ABLineTypeBPoint(longitude, latitude);
        }
        public ISpatialPoint CreateSpatialPoint(double longitude, double latitude)
        {
            // Wraps each double in a VariableNumber with the longitude or latitude representation
            // and the "arcdeg" unit, then reuses the VariableNumber overload.
            var lonVNum = new VariableNumber(RepresentationInstanceList.vrLongitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], longitude);
            var latVNum = new VariableNumber(RepresentationInstanceList.vrLatitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], latitude);

            return CreateSpatialPoint(lonVNum, latVNum);
        }

        public ISpatialPoint CreateSpatialPoint(VariableNumber longitude, VariableNumber latitude)
        {
            if (longitude == null)
            {
                throw new ArgumentNullException("longitude");
            }

            if (latitude == null)
            {
                throw new ArgumentNullException("latitude");
            }

            // Uses the fully qualified name because System.Drawing also has a Point type, which is
            // in scope through the using directives.
            return new DataModels.RCD.Displays.Common.Point(longitude, latitude);
        }

        /// <summary>
        /// All CreateRxLayer overloads end in the internal five-argument version. Only the bool
        /// overload lets callers set usePrescriptionName; the others pass false.
        /// </summary>
        public IPrescriptionLayer CreateRxLayer(string name, Guid fieldId, IMBR mbr)
        {
            return CreateRxLayer(Guid.NewGuid(), name, fieldId, mbr);
        }

        public IPrescriptionLayer CreateRxLayer(Guid id, string name, Guid fieldId, IMBR mbr)
        {
            return CreateRxLayer(id, name, fieldId, mbr, false);
        }

        public IPrescriptionLayer CreateRxLayer(string name, IField field, IMBR mbr)
        {
            return CreateRxLayer(Guid.NewGuid(), name, field, mbr);
        }

        /// <summary>
        /// Takes the field's id and delegates, so a null field is reported before the name and mbr
        /// checks.
        /// </summary>
        public IPrescriptionLayer CreateRxLayer(Guid id, string name, IField field, IMBR mbr)
        {
            if (field == null)
            {
                throw new ArgumentNullException("field");
            }

            return CreateRxLayer(id, name, field.ID, mbr, false);
        }

        public IPrescriptionLayer CreateRxLayer(string name, Guid fieldId, IMBR mbr, bool usePrescriptionName)
        {
            return CreateRxLayer(Guid.NewGuid(), name, fieldId, mbr, usePrescriptionName);
        }

        /// <summary>
        /// Name and bounding rectangle are required. fieldId is not checked, so Guid.Empty is
        /// accepted.
        /// </summary>
        internal IPrescriptionLayer CreateRxLayer(Guid id, string name, Guid fieldId, IMBR mbr, bool usePrescriptionName)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            return new SpatialCatalogSpatialItemsPrescriptionLayer(CardPath, CurrentDisplayInfo, id, HostID, fieldId, mbr, usePrescriptionName) { Name = name };
        }

        /// <summary>
        /// Uses only the product's id, so this overload and the Guid overload produce equal data
        /// values.
        /// </summary>
        public IPrescriptionData CreateRxData(string dataPlaneId, IBrandedEntity product, PrescriptionType type)
        {
            if (product == null)
            {
                throw new ArgumentNullException("product");
            }

            return CreateRxData(dataPlaneId, product.ID, type);
        }

        /// <summary>
        /// The data plane id must be non-null. productId is stored even when it is Guid.Empty.
        /// </summary>
        public IPrescriptionData CreateRxData(string dataPlaneId, Guid productId, PrescriptionType type)
        {
            if (dataPlaneId == null)
            {
                throw new ArgumentNullException("dataPlaneID");
            }

            return new SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValue(dataPlaneId, productId, type);
        }

        /// <summary>
        /// A reference data value needs only the id of its data plane.
        /// </summary>
        public IReferenceData CreateReferenceData(string dataPlaneId)
        {
            if (dataPlaneId == null)
            {
                throw new ArgumentNullException("dataPlaneID");
            }

            return new SpatialCatalogSpatialItemsReferenceLayerReferenceDataValue(dataPlaneId);
        }

        public IReferenceLayer CreateReferenceLayer(string name, IField field, IMBR mbr)
        {
            return CreateReferenceLayer(Guid.NewGuid(), name, field, mbr);
        }

        /// <summary>
        /// Field overload: it takes field.ID and delegates, matching the Rx layer pattern.
        /// </summary>
        public IReferenceLayer CreateReferenceLayer(Guid id, string name, IField field, IMBR mbr)
        {
            if (field == null)
            {
                throw new ArgumentNullException("field");
            }

            return CreateReferenceLayer(id, name, field.ID, mbr);
        }

        public IReferenceLayer CreateReferenceLayer(string name, Guid fieldId, IMBR mbr)
        {
            return CreateReferenceLayer(Guid.NewGuid(), name, fieldId, mbr);
        }

        /// <summary>
        /// Only the name and the bounding rectangle are checked, and the layer is tied to the card
        /// path and display.
        /// </summary>
        public IReferenceLayer CreateReferenceLayer(Guid id, string name, Guid fieldId, IMBR mbr)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            return new SpatialCatalogSpatialItemsReferenceLayer(CardPath, CurrentDisplayInfo, id, HostID, fieldId, mbr) { Name = name };
        }

        /// <summary>
        /// The legend collection must be non-empty. The ranged and string overloads differ only in
        /// the legend collection type, which decides which one is called.
        /// </summary>
        public virtual IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage, IBackgroundImageRangedLegends backgroundImageLegends)
        {
            if (backgroundImage == null)
            {
                throw new ArgumentNullException("backgroundImage");
            }

            if (backgroundImageLegends == null)
            {
                throw new ArgumentNullException("backgroundImageLegends");
            }

            if (backgroundImageLegends.Count == 0)
            {
                throw new ArgumentOutOfRangeException("backgroundImageLegends");
            }

            return new SpatialCatalogSpatialItemsReferenceLayerBackgroundImage(backgroundImage, backgroundImageLegends);
        }

        /// <summary>
        /// String-legend form of CreateBackgroundImage, with the same null and empty checks.
        /// </summary>
        public virtual IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage, IBackgroundImageStringLegends backgroundImageLegends)
        {
            if (backgroundImage == null)
            {
                throw new ArgumentNullException("backgroundImage");
            }

            if (backgroundImageLegends == null)
            {
                throw new ArgumentNullException("backgroundImageLegends");
            }

            if (backgroundImageLegends.Count == 0)
            {
                throw new ArgumentOutOfRangeException("backgroundImageLegends");
            }

            return new SpatialCatalogSpatialItemsReferenceLayerBackgroundImage(backgroundImage, backgroundImageLegends);
        }

        public virtual IBackgroundImageRangedLegends CreateBackgroundImageRangedLegends()
        {
            return new SpatialCatalogSpatialItemsReferenceLayerBackgroundImageRangedLegends();
        }

        public virtual IBackgroundImageStringLegends CreateBackgroundImageStringLegends()
        {
            return new SpatialCatalogSpatialItemsReferenceLayerBackgroundImageStringLegends();
        }

        /// <summary>
        /// The colour must be non-null and must pass IsValidBackgroundMapColor. The minimum and
        /// maximum are not compared, so a minimum above the maximum is accepted.
        /// </summary>
        public virtual IBackgroundImageRangedLegend CreateBackgroundImageRangedLegend(RcdColor color, double minimumValue, double maximumValue, UnitOfMeasure unitOfMeasure)
        {
            if (color == null)
            {
                throw new ArgumentNullException("color");
            }

            if (!color.IsValidBackgroundMapColor)
            {
                throw new ArgumentOutOfRangeException(Strings.InvalidBackgroundMapColorSpecifiedError);
            }

            if (unitOfMeasure == null)
            {
                throw new ArgumentNullException("unitOfMeasure");
            }

            return new SpatialCatalogSpatialItemsReferenceLayerReferenceDataValueRangedLegend(color, unitOfMeasure, minimumValue, maximumValue);
        }

        /// <summary>
        /// The legend text is checked through ModelUtil.VerifyName instead of a plain null check.
        /// </summary>
        public virtual IBackgroundImageStringLegend CreateBackgroundImageStringLegend(RcdColor color, string legendText)
        {
            if (color == null)
            {
                throw new ArgumentNullException("color");
            }

            if (!color.IsValidBackgroundMapColor)
            {
                throw new ArgumentOutOfRangeException(Strings.InvalidBackgroundMapColorSpecifiedError);
            }

            ModelUtil.VerifyName(legendText);

            return new SpatialCatalogSpatialItemsReferenceLayerReferenceDataValueDiscreteStringLegend(color, legendText);
        }

        public ISurveyData CreateSurveyData(IMBR mbr)
        {
            return CreateSurveyData(Guid.NewGuid(), mbr);
        }

        /// <summary>
        /// Survey data needs only a bounding rectangle, and gets the card path and display like the
        /// other spatial data types.
        /// </summary>
        public ISurveyData CreateSurveyData(Guid id, IMBR mbr)
        {
            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            return new SurveyDataType(CardPath, CurrentDisplayInfo, id, HostID) { MBR = mbr };
        }

        /// <summary>
        /// The alias map links product ids to byte aliases and must have at least one entry. The
        /// data plane id is fixed to "VarietyColumn".
        /// </summary>
        public IVarietyData CreateVarietyData(IDictionary<Guid, byte> productAliasMap)
        {
            if (productAliasMap == null)
            {
                throw new ArgumentNullException("productAliasMap");
            }

            if (productAliasMap.Count == 0)
            {
                throw new ArgumentOutOfRangeException("productAliasMap");
            }

            return new SpatialCatalogSpatialItemsVarietyLocatorLayerVarietyDataValue { ProductAliasMap = productAliasMap, DataPlaneID = "VarietyColumn" };
        }

        public IVarietyLocatorLayer CreateVarietyLocatorLayer(IMBR mbr, IVarietyData varietyData)
        {
            return CreateVarietyLocatorLayer(Guid.NewGuid(), mbr, varietyData);
        }

        /// <summary>
        /// The variety data object and the bounding rectangle are both required. The data is set
        /// through the initializer.
        /// </summary>
        public IVarietyLocatorLayer CreateVarietyLocatorLayer(Guid id, IMBR mbr, IVarietyData varietyData)
        {
            if (mbr == null)
            {
                throw new ArgumentNullException("mbr");
            }

            if (varietyData == null)
            {
                throw new ArgumentNullException("varietyData");
            }

            return new SpatialCatalogSpatialItemsVarietyLocatorLayer(CardPath, CurrentDisplayInfo, id, HostID, mbr) { Data = varietyData };
        }

        /// <summary>
        /// Out-of-box entities are looked up in the MasterSetup instance for the current display.
        /// HostID is then overwritten on the returned object so that it matches this creator's
        /// host.
        /// </summary>
        public IImplementModel CreateOutOfBoxImplementModel(ImplementModel type)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxImplementModel(type));
        }

        public IMachineModel CreateOutOfBoxMachineModel(MachineModel type)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxMachineModel(type));
        }

        public IImplementType CreateOutOfBoxImplementType(ImplementType type)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxImplementType(type));
        }

        public IMachineType CreateOutOfBoxMachineType(MachineType type)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxMachineType(type));
        }

        /// <summary>
        /// includeInstances is passed straight to MasterSetup, which decides whether the returned
        /// type carries its instances.
        /// </summary>
        public IUserDefinedType CreateOutOfBoxTillageType(bool includeInstances)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxTillageType(includeInstances));
        }

        public IUserDefinedTypeInstance CreateOutOfBoxTillageTypeInstance(TillageType type)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxTillageType(type));
        }

        public IUserDefinedType CreateOutOfBoxTillagePractice(bool includeInstances)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxTillagePractice(includeInstances));
        }

        public IUserDefinedTypeInstance CreateOutOfBoxTillagePracticeInstance(TillagePractice type)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxTillagePractice(type));
        }

        public IUserDefinedType CreateOutOfBoxLoadCartType(bool includeInstances)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxLoadCartType(includeInstances));
        }

        public IUserDefinedTypeInstance CreateOutOfBoxLoadCartTypeInstance(LoadCartType type)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxLoadCartType(type));
        }

        public IUserDefinedType CreateOutOfBoxResidueManagementType(bool includeInstances)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxResidueManagementType(includeInstances));
        }

        public IUserDefinedTypeInstance CreateOutOfBoxResidueManagementTypeInstance(ResidueManagementType type)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxResidueManagementType(type));
        }

        public IUserDefinedType CreateOutOfBoxOtherType()
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxOtherType());
        }

        public IUserDefinedType CreateOutOfBoxTransportType()
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxTransportType());
        }

        public IUserDefinedType CreateOutOfBoxBalingType()
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxBalingType());
        }

        public IUserDefinedType CreateOutOfBoxConditioningType()
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxConditioningType());
        }

        public IUserDefinedType CreateOutOfBoxMiscellaneousType()
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxMiscellaneousType());
        }

        public IUserDefinedType CreateOutOfBoxMowingType()
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxMowingType());
        }

        public IUserDefinedType CreateOutOfBoxScoutingType()
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxScoutingType());
        }

        public IUserDefinedType CreateOutOfBoxSoilSamplingType()
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxSoilSamplingType());
        }

        public IProductType CreateOutOfBoxChemicalType(ChemicalType type)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxChemicalType(type));
        }

        public IProductType CreateOutOfBoxFertilizerType(FertilizerType type)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxFertilizerType(type));
        }

        /// <summary>
        /// The CarrierType value selects one of the carrier chemicals held by MasterSetup.
        /// </summary>
        public IChemical CreateOutOfBoxChemical(CarrierType type)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxChemicalCarrier(type));
        }

        public IFlag CreateOutOfBoxFlag(Flags type)
        {
            return GetEntityWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxFlag(type));
        }

        /// <summary>
        /// The list-returning out-of-box methods re-stamp HostID on each element and return the
        /// list they were given.
        /// </summary>
        public IList<IChemical> CreateOutOfBoxCarrierChemicals()
        {
            return GetEntitiesWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxCarrierChemicals());
        }

        public IList<IImplementModel> CreateOutOfBoxImplementModels()
        {
            return GetEntitiesWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxImplementModels());
        }

        public IList<IMachineModel> CreateOutOfBoxMachineModels()
        {
            return GetEntitiesWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxMachineModels());
        }

        public IList<IImplementType> CreateOutOfBoxImplementTypes()
        {
            return GetEntitiesWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxImplementTypes());
        }

        public IList<IMachineType> CreateOutOfBoxMachineTypes()
        {
            return GetEntitiesWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxMachineTypes());
        }

        public IList<IUserDefinedTypeInstance> CreateOutOfBoxTillageTypeInstances()
        {
            return GetEntitiesWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxTillageTypeInstances());
        }

        public IList<IUserDefinedTypeInstance> CreateOutOfBoxTillagePracticeInstances()
        {
            return GetEntitiesWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxTillagePracticeInstances());
        }

        public IList<IUserDefinedTypeInstance> CreateOutOfBoxLoadCartTypeInstances()
        {
            return GetEntitiesWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxLoadCartTypeInstances());
        }

        public IList<IUserDefinedTypeInstance> CreateOutOfBoxResidueManagementTypeInstances()
        {
            return GetEntitiesWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxResidueManagementTypeInstances());
        }

        public IList<IProductType> CreateOutOfBoxChemicalTypes()
        {
            return GetEntitiesWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxChemicalTypes());
        }

        public IList<IProductType> CreateOutOfBoxFertilizerTypes()
        {
            return GetEntitiesWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxFertilizerTypes());
        }

        public IList<IFlag> CreateOutOfBoxFlags()
        {
            return GetEntitiesWithCorrectHostId(MasterSetup.GetInstance(DisplayInfo).FindOutOfBoxFlags());
        }

        /// <summary>
        /// Sets HostID on the object passed in and returns that same object. Every caller in this
        /// class passes an interface type, so the change lands on the shared object rather than on
        /// a copy.
        /// </summary>
        private T GetEntityWithCorrectHostId<T>(T entity)
            where T : IEntity<Guid>
        {
            entity.HostID = HostID;
            return entity;
        }

        /// <summary>
        /// The class constraint guarantees each element is a reference, so the assignment changes
        /// the listed objects themselves. An empty list is returned unchanged.
        /// </summary>
        private IList<T> GetEntitiesWithCorrectHostId<T>(IList<T> entities)
            where T : class, IEntity<Guid>
        {
            foreach (var entity in entities)
            {
                entity.HostID = HostID;
            }

            return entities;
        }

        /// <summary>
        /// Only the entity's ID is used, so fields and other Guid entities map to the same
        /// directory scheme.
        /// </summary>
        private string GetFieldSpecificFilePath(IEntity<Guid> field, string fileName)
        {
            return GetFieldSpecificFilePath(field.ID, fileName);
        }

        private string GetFieldSpecificFilePath(Guid fieldId, string fileName)
        {
            // The per-field directory comes from ModelUtil.GetFieldDir, given the card root, the
            // display and the field id. The catalog file name is then appended.
            return Path.Combine(ModelUtil.GetFieldDir(CardPath, CurrentDisplayInfo, fieldId), fileName);
        }

        /// <summary>
        /// Every stream constructor below receives the same set of inputs: HostID, the paths,
        /// ModelUtil's import and export factories, a lambda that builds a new card model, the
        /// shared GlobalVersionFile and the display. Only the setup stream factory is virtual.
        /// </summary>
        public virtual ISetupStream CreateSetupStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return new SetupFile(HostID, cardPath, filePath, ModelUtil.CreateImportStream, ModelUtil.CreateExportStream, () => CreateCardModel(), GlobalVersionFile, currentDisplayInfo);
        }

        /// <summary>
        /// Same construction pattern, producing the RCD log file stream.
        /// </summary>
        public ILogStream CreateLogStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return new RCDLogFile(HostID, cardPath, filePath, ModelUtil.CreateImportStream, ModelUtil.CreateExportStream, () => CreateCardModel(), GlobalVersionFile, currentDisplayInfo);
        }

        /// <summary>
        /// SpatialCatalog backs the global AB curve stream, and SpatialCatalog2 below backs the
        /// per-field one. Field-level callers cast to these concrete types after creating them.
        /// </summary>
        public IGlobalABCurveStream CreateAbCurveGlobalStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return new SpatialCatalog(HostID, cardPath, filePath, ModelUtil.CreateImportStream, ModelUtil.CreateExportStream, () => CreateCardModel(), GlobalVersionFile, currentDisplayInfo);
        }

        public IFieldABCurveStream CreateAbCurveFieldStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return new SpatialCatalog2(HostID, cardPath, filePath, ModelUtil.CreateImportStream, ModelUtil.CreateExportStream, () => CreateCardModel(), GlobalVersionFile, currentDisplayInfo);
        }

        /// <summary>
        /// SpatialCatalog3 backs both field export streams and global prescription streams.
        /// </summary>
        public IFieldExportStream CreateFieldExportStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return new SpatialCatalog3(HostID, cardPath, filePath, ModelUtil.CreateImportStream, ModelUtil.CreateExportStream, () => CreateCardModel(), GlobalVersionFile, currentDisplayInfo);
        }

        /// <summary>
        /// SpatialCatalog4 backs the per-field flag stream.
        /// </summary>
        public IFieldFlagStream CreateFieldFlagStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return new SpatialCatalog4(HostID, cardPath, filePath, ModelUtil.CreateImportStream, ModelUtil.CreateExportStream, () => CreateCardModel(), GlobalVersionFile, currentDisplayInfo);
        }

        /// <summary>
        /// SpatialCatalog5 backs the surface water management stream.
        /// </summary>
        public ISurfaceWaterManagementStream CreateSurfaceWaterManagementStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return new SpatialCatalog5(HostID, cardPath, filePath, ModelUtil.CreateImportStream, ModelUtil.CreateExportStream, () => CreateCardModel(), GlobalVersionFile, currentDisplayInfo);
        }

        /// <summary>
        /// SpatialCatalog6 backs the global stream. The parameterless CreateGlobalStream builds the
        /// same type directly.
        /// </summary>
        public IGlobalStream CreateGlobalStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return new SpatialCatalog6(HostID, cardPath, filePath, ModelUtil.CreateImportStream, ModelUtil.CreateExportStream, () => CreateCardModel(), GlobalVersionFile, currentDisplayInfo);
        }

        /// <summary>
        /// SpatialCatalog7 backs the per-field import/export stream.
        /// </summary>
        public IFieldImportExportStream CreateFieldImportExportStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return new SpatialCatalog7(HostID, cardPath, filePath, ModelUtil.CreateImportStream, ModelUtil.CreateExportStream, () => CreateCardModel(), GlobalVersionFile, currentDisplayInfo);
        }

        /// <summary>
        /// The tank fill, transport log, fuel diary and load streams are only handed to the card
        /// model as delegates. This class has no convenience wrappers for them.
        /// </summary>
        public ITankFillCalculatorStream CreateTankFillCalculatorStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return new RCDTankFillCalculatorFile(HostID, cardPath, filePath, ModelUtil.CreateImportStream, ModelUtil.CreateExportStream, () => CreateCardModel(), GlobalVersionFile, currentDisplayInfo);
        }

        public ITransportLogStream CreateTransportLogStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return new RCDTransportLogFile(HostID, cardPath, filePath, ModelUtil.CreateImportStream, ModelUtil.CreateExportStream, () => CreateCardModel(), GlobalVersionFile, currentDisplayInfo);
        }

        public IFuelDiaryStream CreateFuelDiaryStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return new RCDFuelDiaryFile(HostID, cardPath, filePath, ModelUtil.CreateImportStream, ModelUtil.CreateExportStream, () => CreateCardModel(), GlobalVersionFile, currentDisplayInfo);
        }

        public ILoadStream CreateLoadStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return new RCDLoadFile(HostID, cardPath, filePath, ModelUtil.CreateImportStream, ModelUtil.CreateExportStream, () => CreateCardModel(), GlobalVersionFile, currentDisplayInfo);
        }

        /// <summary>
        /// Given to the card model as its delete callback. The stream must derive from
        /// TargetStream, otherwise the cast throws InvalidCastException.
        /// </summary>
        protected static void DeleteStream(IRcdStream stream)
        {
            ((TargetStream)stream).Delete();
        }
    }
}
