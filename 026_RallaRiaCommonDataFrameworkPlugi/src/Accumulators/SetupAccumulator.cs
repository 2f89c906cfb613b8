/*
 * Holds the reference lists of a setup (brands, chemicals, crops, farms, fields, machines, jobs,
 * mixes, user-defined types and more) and answers lookups over them. Each collection is a plain
 * field exposed through a property whose setter checks the value with ModelUtil.VerifyNotNull
 * before storing the reference. The Find methods hand a list to ModelUtil helpers to match by
 * Guid, int or name. The nested ones search child lists, such as crop varieties, each job's task
 * and user-defined type instances. Products and ProductTypes are rebuilt on every read from the
 * chemical and fertilizer lists, and Initialize and Create share list references rather than
 * copying the lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

using RallaRia.Representation.RepresentationSystem;

using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;

using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using GeneralDb = RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Accumulators
{
    /// <summary>
    /// The type converter on the class and the collection converters on each property govern how
    /// the setup shows in a property-grid style editor, and XmlIgnore on every public property
    /// keeps all of these members out of XmlSerializer output.
    /// </summary>
    [TypeConverter(typeof(GeneralDb.ExpandableObjectWithoutDisplayConverter))]
    public class SetupAccumulator : ISetup
    {
        /// <summary>
        /// Each collection property below follows one pattern: the getter hands back the live field
        /// list, so callers can add to or remove from it in place, and the setter checks for null
        /// and then stores the caller's list reference itself, so later changes the caller makes to
        /// that list show up here.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IBrand>))]
        public IList<IBrand> Brands
        {
            get { return (_brands); }
            set 
            {
                // Only assignments through this setter pass the null check; Initialize writes the
                // field directly and does not.
                ModelUtil.VerifyNotNull(value, "Brands");
                _brands = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IChemical>))]
        public IList<IChemical> Chemicals
        {
            get { return (_chemicals); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "Chemicals");
                _chemicals = value;
            }
        }

        /// <summary>
        /// Chemical types and fertilizer types are separate lists of the same IProductType
        /// interface; ProductTypes concatenates both in that order.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IProductType>))]
        public IList<IProductType> ChemicalTypes
        {
            get { return (_chemicalTypes); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "ChemicalTypes");
                _chemicalTypes = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IClient>))]
        public IList<IClient> Clients
        {
            get { return (_clients); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "Clients");
                _clients = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<ICrop>))]
        public IList<ICrop> Crops
        {
            get { return (_crops); }
            set 
            {
                // The null check runs before the count check, so a null list is handled by
                // VerifyNotNull and never reaches the Count read below.
                ModelUtil.VerifyNotNull(value, "Crops");

                // Caps the list at 256 entries: a list of 256 crops is accepted and a list of 257
                // throws. The cap is tested only when a list is assigned here, so crops added
                // later to the stored list, or a list set through Initialize, are not counted
                // against it.
                if (value.Count > 256)
                {
                    // The exception carries "value" as the parameter name, not "Crops", unlike the
                    // names passed to VerifyNotNull.
                    throw (new ArgumentOutOfRangeException("value"));
                }

                _crops = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IFarm>))]
        public IList<IFarm> Farms
        {
            get { return (_farms); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "Farms");
                _farms = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IFertilizer>))]
        public IList<IFertilizer> Fertilizers
        {
            get { return (_fertilizers); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "Fertilizers");
                _fertilizers = value;
            }
        }

        /// <summary>
        /// Fertilizer types feed the second half of ProductTypes, after all chemical types.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IProductType>))]
        public IList<IProductType> FertilizerTypes
        {
            get { return (_fertilizerTypes); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "FertilizerTypes");
                _fertilizerTypes = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IField>))]
        public IList<IField> Fields
        {
            get { return (_fields); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "Fields");
                _fields = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IFlag>))]
        public IList<IFlag> Flags
        {
            get { return (_flags); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "Flags");
                _flags = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IImplement>))]
        public IList<IImplement> Implements
        {
            get { return (_implements); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "Implements");
                _implements = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IImplementModel>))]
        public IList<IImplementModel> ImplementModels
        {
            get { return (_implementModels); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "ImplementModels");
                _implementModels = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IImplementType>))]
        public IList<IImplementType> ImplementTypes
        {
            get { return (_implementTypes); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "ImplementTypes");
                _implementTypes = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IJob>))]
        public IList<IJob> Jobs
        {
            get { return (_jobs); }
            set
            {
                ModelUtil.VerifyNotNull(value, "Jobs");
                _jobs = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IMachine>))]
        public IList<IMachine> Machines
        {
            get { return (_machines); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "Machines");
                _machines = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IMachineModel>))]
        public IList<IMachineModel> MachineModels
        {
            get { return (_machineModels); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "MachineModels");
                _machineModels = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IMachineType>))]
        public IList<IMachineType> MachineTypes
        {
            get { return (_machineTypes); }
            set
            {
                ModelUtil.VerifyNotNull(value, "MachineTypes");
                _machineTypes = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IOperator>))]
        public IList<IOperator> Operators
        {
            get { return (_operators); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "Operators");
                _operators = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IProductMix>))]
        public IList<IProductMix> ProductMixes
        {
            // The backing field for ProductMixes is _mixes, and Initialize fills it from the
            // source setup's ProductMixes.
            get { return (_mixes); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "ProductMixes");
                _mixes = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<ITankFillCalculatorMix>))]
        public IList<ITankFillCalculatorMix> TankMixes
        {
            get { return (_tankMixes); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "TankMixes");
                _tankMixes = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<ISequence>))]
        public IList<ISequence> Sequences
        {
            get { return (_sequences); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "Sequences");
                _sequences = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<ITask>))]
        public IList<ITask> Tasks
        {
            get { return (_tasks); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "Tasks");
                _tasks = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IUserDefinedType>))]
        public IList<IUserDefinedType> UserDefinedTypes
        {
            // The backing field for UserDefinedTypes is _udts; the instance lookups further down
            // walk each entry's Instances list.
            get { return (_udts); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "UserDefinedTypes");
                _udts = value;
            }
        }

        /// <summary>
        /// Browsable(false) hides this computed list from the property grid, and with no setter it
        /// cannot be assigned; it is rebuilt on every read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public IList<IProduct> Products
        {
            get
            {
                // A fresh list is built on each read, so adding to or removing from the result has
                // no effect on the setup. For 3 chemicals and 2 fertilizers it returns 5 items,
                // the chemicals first.
                List<IProduct> products = new List<IProduct>();

                // The fields can be null when Initialize copied nulls from another setup, so each
                // source is tested before it is enumerated; a null source adds nothing.
                if (_chemicals != null)
                {
                    foreach (IChemical chemical in _chemicals)
                    {
                        products.Add(chemical);
                    }
                }

                if (_fertilizers != null)
                {
                    foreach (IFertilizer fertilizer in _fertilizers)
                    {
                        products.Add(fertilizer);
                    }
                }

                return (products);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public IList<IProductType> ProductTypes
        {
            get
            {
                // Built the same way as Products: chemical types first, then fertilizer types, in
                // a new list on every read.
                List<IProductType> types = new List<IProductType>();

                if (_chemicalTypes != null)
                {
                    foreach (IProductType type in _chemicalTypes)
                    {
                        types.Add(type);
                    }
                }

                if (_fertilizerTypes != null)
                {
                    foreach (IProductType type in _fertilizerTypes)
                    {
                        types.Add(type);
                    }
                }

                return (types);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TypeConverter(typeof(GeneralDb.CollectionConverter<IProductDetail>))]
        public IList<IProductDetail> ProductDetails
        {
            get { return (_productDetails); }
            set 
            {
                ModelUtil.VerifyNotNull(value, "ProductDetails");
                _productDetails = value;
            }
        }

        public IBrand FindBrand(Guid id)
        {
            // The Guid and name lookups below all delegate to ModelUtil.FindById or FindByName
            // with the live property list; what they return when nothing matches is decided there.
            return (ModelUtil.FindById(Brands, id));
        }

        public IBrand FindBrand(string name)
        {
            return (ModelUtil.FindByName(Brands, name));
        }

        public IChemical FindChemical(Guid id)
        {
            return (ModelUtil.FindById(Chemicals, id));
        }

        public IChemical FindChemical(string name)
        {
            return (ModelUtil.FindByName(Chemicals, name));
        }

        public IProductType FindChemicalType(Guid id)
        {
            return (ModelUtil.FindById(ChemicalTypes, id));
        }

        public IProductType FindChemicalType(string name)
        {
            return (ModelUtil.FindByName(ChemicalTypes, name));
        }

        public ICrop FindCrop(int id)
        {
            // Crops are looked up by an int id here, not a Guid.
            return (ModelUtil.FindById(Crops, id));
        }

        public ICrop FindCrop(string name)
        {
            // Matches with the C# string == operator on Name through a predicate passed to
            // ModelUtil.Find, not through FindByName. A null name matches a crop whose Name is
            // null.
            return (ModelUtil.Find(Crops, delegate(ICrop entity)
                                              {
                                                  return (entity.Name == name);
                                              }));
        }

        public ICrop FindCrop(ICropVariety cropVariety)
        {
            // The foreach casts each ICrop to SetupTypeProductsCrop, so any other ICrop
            // implementation in the list throws InvalidCastException. The first crop whose
            // ContainsVariety returns true is returned, and null comes back when none does or the
            // list is empty.
            foreach (SetupTypeProductsCrop crop in Crops)
            {
                if (crop.ContainsVariety(cropVariety))
                {
                    return (crop);
                }
            }

            return (null);
        }

        public ICropVariety FindCropVariety(Guid id)
        {
            // The ModelUtil.FindById method group becomes the finder delegate, with T inferred as
            // Guid, for the generic helper that searches every crop's varieties.
            return (FindCropVariety(ModelUtil.FindById, id));
        }

        public ICropVariety FindCropVariety(string name)
        {
            return (FindCropVariety(ModelUtil.FindByName, name));
        }

        public IClient FindClient(Guid id)
        {
            return (ModelUtil.FindById(Clients, id));
        }

        public IClient FindClient(string name)
        {
            return (ModelUtil.FindByName(Clients, name));
        }

        public IFarm FindFarm(Guid id)
        {
            return (ModelUtil.FindById(Farms, id));
        }

        public IFarm FindFarm(string name)
        {
            return (ModelUtil.FindByName(Farms, name));
        }

        public IFertilizer FindFertilizer(Guid id)
        {
            return (ModelUtil.FindById(Fertilizers, id));
        }

        public IFertilizer FindFertilizer(string name)
        {
            return (ModelUtil.FindByName(Fertilizers, name));
        }

        public IProductType FindFertilizerType(Guid id)
        {
            return (ModelUtil.FindById(FertilizerTypes, id));
        }

        public IProductType FindFertilizerType(string name)
        {
            return (ModelUtil.FindByName(FertilizerTypes, name));
        }

        public IField FindField(Guid id)
        {
            return (ModelUtil.FindById(Fields, id));
        }

        public IField FindField(string name)
        {
            return (ModelUtil.FindByName(Fields, name));
        }

        public IFlag FindFlag(Guid id)
        {
            return (ModelUtil.FindById(Flags, id));
        }

        public IFlag FindFlag(string name)
        {
            return (ModelUtil.FindByName(Flags, name));
        }

        public IImplement FindImplement(Guid id)
        {
            return (ModelUtil.FindById(Implements, id));
        }

        public IImplement FindImplement(string name)
        {
            return (ModelUtil.FindByName(Implements, name));
        }

        public IProduct FindProduct(Guid id)
        {
            // Each call rebuilds the combined chemical and fertilizer list through the Products
            // getter, so the lookup always sees the current contents of both lists, at the cost of
            // a new list per call.
            return (ModelUtil.FindById(Products, id));
        }

        public IProduct FindProduct(string name)
        {
            return (ModelUtil.FindByName(Products, name));
        }

        public IMachine FindMachine(Guid id)
        {
            return (ModelUtil.FindById(Machines, id));
        }

        public IMachine FindMachine(string name)
        {
            return (ModelUtil.FindByName(Machines, name));
        }

        public IOperator FindOperator(Guid id)
        {
            return (ModelUtil.FindById(Operators, id));
        }

        public IOperator FindOperator(string name)
        {
            return (ModelUtil.FindByName(Operators, name));
        }

        public IProductMix FindProductMix(Guid id)
        {
            return (ModelUtil.FindById(ProductMixes, id));
        }

        public IProductMix FindProductMix(string name)
        {
            return (ModelUtil.FindByName(ProductMixes, name));
        }

        public ITankFillCalculatorMix FindTankMix(Guid id)
        {
            return (ModelUtil.FindById(TankMixes, id));
        }
        
        /// <summary>
        /// These two auto-properties are not set by Initialize. Create copies them along with
        /// everything else, because MemberwiseClone copies their backing fields.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IDisplayInformation DisplayInformation { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public DateTime CreatedDateTime { get; set; }

        public ISequence FindSequence(Guid id)
        {
            return (ModelUtil.FindById(Sequences, id));
        }

        public ISequence FindSequence(string name)
        {
            return (ModelUtil.FindByName(Sequences, name));
        }

        public ITask FindTask(Guid id)
        {
            return (ModelUtil.FindById(Tasks, id));
        }

        public ITask FindTask(string name)
        {
            return (ModelUtil.FindByName(Tasks, name));
        }

        public IUserDefinedType FindUserDefinedType(Guid id)
        {
            return (ModelUtil.FindById(UserDefinedTypes, id));
        }

        public IUserDefinedType FindUserDefinedType(string name)
        {
            return (ModelUtil.FindByName(UserDefinedTypes, name));
        }

        public IUserDefinedType FindUserDefinedType(IUserDefinedTypeInstance userDefinedTypeInstance)
        {
            // As in FindCrop with a variety, every entry is cast to SetupTypeUserDefinedType
            // during the loop. The first type whose ContainsInstance returns true wins, and null
            // comes back when none matches.
            foreach (SetupTypeUserDefinedType userDefinedType in UserDefinedTypes)
            {
                if (userDefinedType.ContainsInstance(userDefinedTypeInstance))
                {
                    return (userDefinedType);
                }
            }

            return (null);
        }

        public IMachineType FindMachineType(Guid id)
        {
            return (ModelUtil.FindById(MachineTypes, id));
        }

        public IMachineType FindMachineType(string name)
        {
            return (ModelUtil.FindByName(MachineTypes, name));
        }

        public IImplementType FindImplementType(Guid id)
        {
            return (ModelUtil.FindById(ImplementTypes, id));
        }

        public IImplementType FindImplementType(string name)
        {
            return (ModelUtil.FindByName(ImplementTypes, name));
        }

        public IJob FindJob(Guid id)
        {
            return (ModelUtil.FindById(Jobs, id));
        }

        public IJob FindJob(string name)
        {
            return (ModelUtil.FindByName(Jobs, name));
        }

        public IJobTask FindJobTask(Guid id)
        {
            // Goes through the generic helper, which treats each job's single Task as that job's
            // child collection.
            return (FindJobTask(ModelUtil.FindById, id));
        }

        public IJobTask FindJobTask(string name)
        {
            return (FindJobTask(ModelUtil.FindByName, name));
        }

        public IProductType FindProductType(Guid id)
        {
            // Searches the combined list from ProductTypes, so a matching chemical type is found
            // ahead of a fertilizer type with the same id, as long as the helper returns the first
            // hit.
            return (ModelUtil.FindById(ProductTypes, id));
        }

        public IProductType FindProductType(string name)
        {
            return (ModelUtil.FindByName(ProductTypes, name));
        }

        public IMachineModel FindMachineModel(Guid id)
        {
            return (ModelUtil.FindById(MachineModels, id));
        }

        public IMachineModel FindMachineModel(string name)
        {
            return (ModelUtil.FindByName(MachineModels, name));
        }

        public IImplementModel FindImplementModel(Guid id)
        {
            return (ModelUtil.FindById(ImplementModels, id));
        }

        public IImplementModel FindImplementModel(string name)
        {
            return (ModelUtil.FindByName(ImplementModels, name));
        }

        public IUserDefinedTypeInstance FindUserDefinedTypeInstance(Guid id)
        {
            return (FindUserDefinedTypeInstance(ModelUtil.FindById, id));
        }

        public IUserDefinedTypeInstance FindUserDefinedTypeInstance(string name)
        {
            return (FindUserDefinedTypeInstance(ModelUtil.FindByName, name));
        }

        public IProductDetail FindProductDetail(string name, ProductDetailType type, VariableNumber value)
        {
            // The loop casts each IProductDetail to the ProductDetails class, and the static
            // ProductDetails.AreEqual compares it with the given name, detail type and value. The
            // first entry that matches is returned, and null comes back when there is none.
            foreach (ProductDetails productDetail in ProductDetails)
            {
                if (Displays.Common.ProductDetails.AreEqual(productDetail, name, type, value))
                {
                    return (productDetail);
                }
            }

            return (null);
        }

        internal static ISetup Create(SetupAccumulator setup)
        {
            // MemberwiseClone is shallow: the new object gets its own field slots, but all 24 list
            // fields point at the same list instances. Adding a brand through the clone's Brands
            // therefore also changes the source's Brands, while assigning a new list to either
            // object's property does not affect the other.
            return ((ISetup)setup.MemberwiseClone());
        }

        /// <summary>
        /// A derived class calls this to adopt the lists of another setup. The setters are
        /// bypassed, so neither the null check nor the 256-crop cap runs, and a null setup argument
        /// throws NullReferenceException on the first property read. DisplayInformation and
        /// CreatedDateTime keep their current values.
        /// </summary>
        protected void Initialize(ISetup setup)
        {
            // Note the simple assignments to the internal data structures
            // has to reflect the public property assignment criteria.  At the
            // moment, they are just designed not to clone the information
            // passed in (for scale reasons).

            _brands           = setup.Brands;
            // Each of the 24 list fields takes the source's reference, matching the 24 field
            // declarations below; a field left out here would keep its empty default list.
            _chemicals        = setup.Chemicals;
            _chemicalTypes    = setup.ChemicalTypes;
            _clients          = setup.Clients;
            _crops            = setup.Crops;
            _farms            = setup.Farms;
            _fertilizers      = setup.Fertilizers;
            _fertilizerTypes  = setup.FertilizerTypes;
            _fields           = setup.Fields;
            _flags            = setup.Flags;
            _implements       = setup.Implements;
            _implementModels  = setup.ImplementModels;
            _implementTypes   = setup.ImplementTypes;
            _jobs             = setup.Jobs;
            _machines         = setup.Machines;
            _machineModels    = setup.MachineModels;
            _machineTypes     = setup.MachineTypes;
            _operators        = setup.Operators;
            _mixes            = setup.ProductMixes;
            _sequences        = setup.Sequences;
            _tasks            = setup.Tasks;
            _udts             = setup.UserDefinedTypes;
            _productDetails   = setup.ProductDetails;
            _tankMixes        = setup.TankMixes;
        }

        /// <summary>
        /// The selector gives ModelUtil.FindEntityInstance each crop's Varieties list as the child
        /// collection in which finder looks for token; T is Guid or string according to the public
        /// overload that calls it.
        /// </summary>
        private ICropVariety FindCropVariety<T>(ModelUtil.EntityFinder<ICropVariety, T> finder, T token)
        {
            return (ModelUtil.FindEntityInstance(Crops, finder, token, delegate(ICrop crop) { return (crop.Varieties); }));
        }
        
        private IJobTask FindJobTask<T>(ModelUtil.EntityFinder<IJobTask, T> finder, T token)
        {
            // Each job contributes a one-element array holding its Task, so this search looks only
            // at the Task of each job.
            return (ModelUtil.FindEntityInstance(Jobs, finder, token, delegate(IJob job) {
                                                                              return new IJobTask[] { job.Task };} ));
        }

        private IUserDefinedTypeInstance FindUserDefinedTypeInstance<T>(ModelUtil.EntityFinder<IUserDefinedTypeInstance, T> finder, T token)
        {
            // The Instances list of each user-defined type is the child collection searched for
            // the Guid or name.
            return (ModelUtil.FindEntityInstance(UserDefinedTypes, finder, token, delegate(IUserDefinedType type) { return (type.Instances); }));
        }

        /// <summary>
        /// Every list field starts as an empty List, so a newly built accumulator answers each Find
        /// with whatever the helpers return for an empty list, and the Products and ProductTypes
        /// getters return empty lists rather than failing.
        /// </summary>
        private IList<IBrand> _brands = new List<IBrand>();
        private IList<IChemical> _chemicals = new List<IChemical>();
        private IList<IProductType> _chemicalTypes = new List<IProductType>();
        private IList<IClient> _clients = new List<IClient>();
        private IList<ICrop> _crops = new List<ICrop>();
        private IList<IFarm> _farms = new List<IFarm>();
        private IList<IFertilizer> _fertilizers = new List<IFertilizer>();
        private IList<IProductType> _fertilizerTypes = new List<IProductType>();
        private IList<IField> _fields = new List<IField>();
        private IList<IFlag> _flags = new List<IFlag>();
        private IList<IImplement> _implements = new List<IImplement>();
        private IList<IImplementModel> _implementModels = new List<IImplementModel>();
        private IList<IImplementType> _implementTypes = new List<IImplementType>();
        private IList<IJob> _jobs = new List<IJob>();
        private IList<IMachine> _machines = new List<IMachine>();
        private IList<IMachineModel> _machineModels = new List<IMachineModel>();
        private IList<IMachineType> _machineTypes = new List<IMachineType>();
        private IList<IOperator> _operators = new List<IOperator>();
        private IList<IProductMix> _mixes = new List<IProductMix>();
        private IList<ISequence> _sequences = new List<ISequence>();
        private IList<ITask> _tasks = new List<ITask>();
        private IList<IUserDefinedType> _udts = new List<IUserDefinedType>();
        private IList<IProductDetail> _productDetails = new List<IProductDetail>();
        private IList<ITankFillCalculatorMix> _tankMixes = new List<ITankFillCalculatorMix>();
    }
}
