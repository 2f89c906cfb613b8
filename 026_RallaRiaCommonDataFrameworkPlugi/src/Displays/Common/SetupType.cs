namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using RallaRia.CommonDataFramework.Plugins.RCD.Models;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Converters;
    using RallaRia.Representation.RepresentationSystem;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [GeneratedCode("xsd", "2.0.50727.3038"), Serializable, DesignerCategory("code"), XmlType(Namespace="urn:schemas-rallaria-com:RCD:Setup"), TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter)), Guid("D5776006-D67D-4DB4-A702-50455F241DE4")]
    public class SetupType : ISetup, IRcdEntityProcessor, IEntityProcessor
    {
        private List<IClient> _clients = new List<IClient>();
        protected List<IImplement> _implements = new List<IImplement>();
        protected List<IMachine> _machines = new List<IMachine>();
        private List<IOperator> _operators = new List<IOperator>();
        [XmlElement("FileSchemaVersion")]
        public FileSchemaContentVersionInfoType _FileSchemaVersion;
        [XmlElement("Synchronization", Namespace="urn:schemas-rallaria-com:BasicTypes")]
        public RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common.Synchronization _Synchronization;
        [XmlElement("Participant")]
        public SetupTypeParticipant[] _Participant;
        [XmlElement("Farm")]
        public SetupTypeFarm[] _Farm;
        [XmlElement("Field")]
        public SetupTypeField[] _Field;
        [XmlElement("FertilizerType")]
        public SetupTypeFertilizerType[] _FertilizerType;
        [XmlElement("ChemicalType")]
        public SetupTypeChemicalType[] _ChemicalType;
        [XmlElement("Products")]
        public SetupTypeProducts _Products;
        [XmlElement("MachineType")]
        public SetupTypeMachineType[] _MachineType;
        [XmlElement("ImplementType")]
        public SetupTypeImplementType[] _ImplementType;
        [XmlArray("Equipment"), XmlArrayItem("Implement", typeof(SetupTypeImplement), IsNullable=false), XmlArrayItem("Machine", typeof(SetupTypeMachine), IsNullable=false)]
        public EquipmentType[] _Equipment;
        [XmlElement("Task")]
        public SetupTypeTask[] _Task;
        [XmlArray("FlagTypes"), XmlArrayItem("NamedFlagType", IsNullable=false)]
        public SetupTypeNamedFlagType[] _FlagTypes;
        [XmlElement("Brand")]
        public SetupTypeBrand[] _Brand;
        [XmlElement("Job")]
        public JobType[] _Job;
        [XmlElement("UserDefinedType")]
        public SetupTypeUserDefinedType[] _UserDefinedType;
        [XmlElement("Sequence")]
        public SetupTypeSequence[] _Sequence;
        [XmlElement("MachineModel")]
        public SetupTypeMachineModel[] _MachineModel;
        [XmlElement("ImplementModel")]
        public SetupTypeImplementModel[] _ImplementModel;
        [XmlElement("ProductDetails")]
        public RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common.ProductDetails[] _ProductDetails;

        private SetupType() : this(DisplayInfo.Current_GS2_2600)
        {
        }

        public SetupType(DisplayInfo displayInfo)
        {
            this._FileSchemaVersion = GetFileSchemaVersion(displayInfo);
            this._Synchronization = new RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common.Synchronization();
            this._Synchronization._EntityDeletions = new string[0];
            this._Synchronization._NodeVersions = new NodeVersionsNode[1];
            this._Synchronization._NodeVersions[0] = new NodeVersionsNode();
            this._Synchronization._NodeVersions[0].lastSeen = DateTime.UtcNow;
            this._Synchronization._NodeVersions[0].uuid = ModelUtil.ConvertGuid(Guid.NewGuid());
        }

        public ICrop FindCrop(int id)
        {
            if (this._Products == null)
            {
                return null;
            }
            return ModelUtil.FindById<SetupTypeProductsCrop>((ICollection<SetupTypeProductsCrop>) this._Products._Crop, id);
        }

        public ICrop FindCrop(string name)
        {
            if (this._Products == null)
            {
                return null;
            }
            return ModelUtil.Find<ICrop>(this._Products._Crop, entity => entity.Name == name);
        }

        public ICrop FindCrop(ICropVariety cropVariety)
        {
            if ((this._Products == null) || (this._Products._Crop == null))
            {
                return null;
            }
            return this._Products._Crop.FirstOrDefault<SetupTypeProductsCrop>(crop => crop.ContainsVariety(cropVariety));
        }

        public ICropVariety FindCropVariety(Guid id)
        {
            return this.FindCropVariety<Guid>(new ModelUtil.EntityFinder<ICropVariety, Guid>(ModelUtil.FindById<ICropVariety>), id);
        }

        public ICropVariety FindCropVariety(string name)
        {
            return this.FindCropVariety<string>(new ModelUtil.EntityFinder<ICropVariety, string>(ModelUtil.FindByName<ICropVariety>), name);
        }

        private ICropVariety FindCropVariety<T>(ModelUtil.EntityFinder<ICropVariety, T> finder, T token)
        {
            if (this._Products == null)
            {
                return null;
            }
            return ModelUtil.FindEntityInstance<SetupTypeProductsCrop, ICropVariety, T>(this._Products._Crop, finder, token, (ModelUtil.EntityInstanceGetter<SetupTypeProductsCrop, ICropVariety>) (crop => crop.Varieties));
        }

        public IFertilizer FindFertilizer(Guid id)
        {
            if (this._Products == null)
            {
                return null;
            }
            return ModelUtil.FindById<SetupTypeProductsFertilizer>((ICollection<SetupTypeProductsFertilizer>) this._Products._Fertilizer, id);
        }

        public IFertilizer FindFertilizer(string name)
        {
            if (this._Products == null)
            {
                return null;
            }
            return ModelUtil.FindByName<SetupTypeProductsFertilizer>(this._Products._Fertilizer, name);
        }

        public IProductType FindFertilizerType(Guid id)
        {
            return ModelUtil.FindById<SetupTypeFertilizerType>((ICollection<SetupTypeFertilizerType>) this._FertilizerType, id);
        }

        public IProductType FindFertilizerType(string name)
        {
            return ModelUtil.FindByName<SetupTypeFertilizerType>(this._FertilizerType, name);
        }

        public IField FindField(Guid id)
        {
            return ModelUtil.FindById<SetupTypeField>((ICollection<SetupTypeField>) this._Field, id);
        }

        public IField FindField(string name)
        {
            return ModelUtil.FindByName<SetupTypeField>(this._Field, name);
        }

        public IFlag FindFlag(Guid id)
        {
            return ModelUtil.FindById<SetupTypeNamedFlagType>((ICollection<SetupTypeNamedFlagType>) this._FlagTypes, id);
        }

        public IFlag FindFlag(string name)
        {
            return ModelUtil.FindByName<SetupTypeNamedFlagType>(this._FlagTypes, name);
        }

        public IImplement FindImplement(Guid id)
        {
            return ModelUtil.FindById<IImplement>((ICollection<IImplement>) this._implements, id);
        }

        public IImplement FindImplement(string name)
        {
            return ModelUtil.FindByName<IImplement>(this._implements, name);
        }

        public IMachine FindMachine(Guid id)
        {
            return ModelUtil.FindById<IMachine>((ICollection<IMachine>) this._machines, id);
        }

        public IMachine FindMachine(string name)
        {
            return ModelUtil.FindByName<IMachine>(this._machines, name);
        }

        public IOperator FindOperator(string name)
        {
            return ModelUtil.FindByName<IOperator>(this._operators, name);
        }

        public IOperator FindOperator(Guid id)
        {
            return ModelUtil.FindById<IOperator>((ICollection<IOperator>) this._operators, id);
        }

        public Models.RCD.Setup.IProduct FindProduct(Guid id)
        {
            return ModelUtil.FindById<Models.RCD.Setup.IProduct>((ICollection<Models.RCD.Setup.IProduct>) this.Products, id);
        }

        public Models.RCD.Setup.IProduct FindProduct(string name)
        {
            return ModelUtil.FindByName<Models.RCD.Setup.IProduct>(this.Products, name);
        }

        public IProductMix FindProductMix(Guid id)
        {
            if (this._Products == null)
            {
                return null;
            }
            return ModelUtil.FindById<ProductMixType>((ICollection<ProductMixType>) this._Products._ProductMix, id);
        }

        public IProductMix FindProductMix(string name)
        {
            if (this._Products == null)
            {
                return null;
            }
            return ModelUtil.FindByName<ProductMixType>(this._Products._ProductMix, name);
        }

        public ITankFillCalculatorMix FindTankMix(Guid id)
        {
            if (this._Products == null)
            {
                return null;
            }
            return ModelUtil.FindById<TankFillCalculatorMixType>((ICollection<TankFillCalculatorMixType>) this._Products._TankFillCalculatorMix, id);
        }

        public ISequence FindSequence(Guid id)
        {
            return ModelUtil.FindById<SetupTypeSequence>((ICollection<SetupTypeSequence>) this._Sequence, id);
        }

        public ISequence FindSequence(string name)
        {
            return ModelUtil.FindByName<SetupTypeSequence>(this._Sequence, name);
        }

        public ITask FindTask(Guid id)
        {
            return ModelUtil.FindById<SetupTypeTask>((ICollection<SetupTypeTask>) this._Task, id);
        }

        public ITask FindTask(string name)
        {
            return ModelUtil.FindByName<SetupTypeTask>(this._Task, name);
        }

        public IUserDefinedType FindUserDefinedType(Guid id)
        {
            return ModelUtil.FindById<SetupTypeUserDefinedType>((ICollection<SetupTypeUserDefinedType>) this._UserDefinedType, id);
        }

        public IUserDefinedType FindUserDefinedType(string name)
        {
            return ModelUtil.FindByName<SetupTypeUserDefinedType>(this._UserDefinedType, name);
        }

        public IUserDefinedType FindUserDefinedType(IUserDefinedTypeInstance userDefinedTypeInstance)
        {
            if (this._UserDefinedType == null)
            {
                return null;
            }
            return this.UserDefinedTypes.Cast<SetupTypeUserDefinedType>().FirstOrDefault<SetupTypeUserDefinedType>(type => type.ContainsInstance(userDefinedTypeInstance));
        }

        public IBrand FindBrand(Guid id)
        {
            return ModelUtil.FindById<SetupTypeBrand>((ICollection<SetupTypeBrand>) this._Brand, id);
        }

        public IBrand FindBrand(string name)
        {
            return ModelUtil.FindByName<SetupTypeBrand>(this._Brand, name);
        }

        public IChemical FindChemical(Guid id)
        {
            if (this._Products == null)
            {
                return null;
            }
            return ModelUtil.FindById<SetupTypeProductsChemical>((ICollection<SetupTypeProductsChemical>) this._Products._Chemical, id);
        }

        public IChemical FindChemical(string name)
        {
            if (this._Products == null)
            {
                return null;
            }
            return ModelUtil.FindByName<SetupTypeProductsChemical>(this._Products._Chemical, name);
        }

        public IProductType FindChemicalType(Guid id)
        {
            return ModelUtil.FindById<SetupTypeChemicalType>((ICollection<SetupTypeChemicalType>) this._ChemicalType, id);
        }

        public IProductType FindChemicalType(string name)
        {
            return ModelUtil.FindByName<SetupTypeChemicalType>(this._ChemicalType, name);
        }

        public IClient FindClient(Guid id)
        {
            return ModelUtil.FindById<IClient>((ICollection<IClient>) this._clients, id);
        }

        public IClient FindClient(string name)
        {
            return ModelUtil.FindByName<IClient>(this._clients, name);
        }

        public IFarm FindFarm(Guid id)
        {
            return ModelUtil.FindById<SetupTypeFarm>((ICollection<SetupTypeFarm>) this._Farm, id);
        }

        public IFarm FindFarm(string name)
        {
            return ModelUtil.FindByName<SetupTypeFarm>(this._Farm, name);
        }

        public IMachineType FindMachineType(Guid id)
        {
            return ModelUtil.FindById<SetupTypeMachineType>((ICollection<SetupTypeMachineType>) this._MachineType, id);
        }

        public IMachineType FindMachineType(string name)
        {
            return ModelUtil.FindByName<SetupTypeMachineType>(this._MachineType, name);
        }

        public IImplementType FindImplementType(Guid id)
        {
            return ModelUtil.FindById<SetupTypeImplementType>((ICollection<SetupTypeImplementType>) this._ImplementType, id);
        }

        public IImplementType FindImplementType(string name)
        {
            return ModelUtil.FindByName<SetupTypeImplementType>(this._ImplementType, name);
        }

        public IJob FindJob(Guid id)
        {
            return ModelUtil.FindById<JobType>((ICollection<JobType>) this._Job, id);
        }

        public IJob FindJob(string name)
        {
            return ModelUtil.FindByName<JobType>(this._Job, name);
        }

        public IJobTask FindJobTask(Guid id)
        {
            return this.FindJobTask<Guid>(new ModelUtil.EntityFinder<IJobTask, Guid>(ModelUtil.FindById<IJobTask>), id);
        }

        public IJobTask FindJobTask(string name)
        {
            return this.FindJobTask<string>(new ModelUtil.EntityFinder<IJobTask, string>(ModelUtil.FindByName<IJobTask>), name);
        }

        private IJobTask FindJobTask<T>(ModelUtil.EntityFinder<IJobTask, T> finder, T token)
        {
            return ModelUtil.FindEntityInstance<JobType, IJobTask, T>(this._Job, finder, token, (ModelUtil.EntityInstanceGetter<JobType, IJobTask>) (type => new IJobTask[] { type._JobTask }));
        }

        public IProductType FindProductType(Guid id)
        {
            return ModelUtil.FindById<IProductType>((ICollection<IProductType>) this.ProductTypes, id);
        }

        public IProductType FindProductType(string name)
        {
            return ModelUtil.FindByName<IProductType>(this.ProductTypes, name);
        }

        public IMachineModel FindMachineModel(Guid id)
        {
            return ModelUtil.FindById<SetupTypeMachineModel>((ICollection<SetupTypeMachineModel>) this._MachineModel, id);
        }

        public IMachineModel FindMachineModel(string name)
        {
            return ModelUtil.FindByName<SetupTypeMachineModel>(this._MachineModel, name);
        }

        public IImplementModel FindImplementModel(Guid id)
        {
            return ModelUtil.FindById<SetupTypeImplementModel>((ICollection<SetupTypeImplementModel>) this._ImplementModel, id);
        }

        public IImplementModel FindImplementModel(string name)
        {
            return ModelUtil.FindByName<SetupTypeImplementModel>(this._ImplementModel, name);
        }

        public IUserDefinedTypeInstance FindUserDefinedTypeInstance(Guid id)
        {
            return this.FindUserDefinedTypeInstance<Guid>(new ModelUtil.EntityFinder<IUserDefinedTypeInstance, Guid>(ModelUtil.FindById<IUserDefinedTypeInstance>), id);
        }

        public IUserDefinedTypeInstance FindUserDefinedTypeInstance(string name)
        {
            return this.FindUserDefinedTypeInstance<string>(new ModelUtil.EntityFinder<IUserDefinedTypeInstance, string>(ModelUtil.FindByName<IUserDefinedTypeInstance>), name);
        }

        private IUserDefinedTypeInstance FindUserDefinedTypeInstance<T>(ModelUtil.EntityFinder<IUserDefinedTypeInstance, T> finder, T token)
        {
            return ModelUtil.FindEntityInstance<SetupTypeUserDefinedType, IUserDefinedTypeInstance, T>(this._UserDefinedType, finder, token, (ModelUtil.EntityInstanceGetter<SetupTypeUserDefinedType, IUserDefinedTypeInstance>) (type => type.Instances));
        }

        public Models.RCD.Setup.IProductDetail FindProductDetail(string name, ProductDetailType type, VariableNumber value)
        {
            if (this._ProductDetails == null)
            {
                return null;
            }
            return this._ProductDetails.FirstOrDefault<RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common.ProductDetails>(delegate (RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common.ProductDetails productDetail) {
                return RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common.ProductDetails.AreEqual(productDetail, name, type, value);
            });
        }

        public void SetReferences(ISetup setup)
        {
            this.SetReferences();
        }

        public void SetReferences()
        {
            this.SetParticipantReferences();
            ModelUtil.SetReferences(this._Farm, this);
            ModelUtil.SetReferences(this._Field, this);
            this.SetProductReferences();
            ModelUtil.SetReferences(this._ImplementType, this);
            this.SetMachineTypeReferences();
            ModelUtil.SetReferences(this._ImplementModel, this);
            ModelUtil.SetReferences(this._MachineModel, this);
            this.SetEquipmentReferences();
            ModelUtil.SetReferences(this._Sequence, this);
            ModelUtil.SetReferences(this._UserDefinedType, this);
            ModelUtil.SetReferences(this._Task, this);
            ModelUtil.SetReferences(this._Job, this);
            ModelUtil.SetReferences(this._FlagTypes, this);
        }

        public bool ValidateReferences(ICollection<string> errors)
        {
            ModelUtil.ValidateReferences(this._Farm, errors);
            ModelUtil.ValidateReferences(this._Field, errors);
            ModelUtil.ValidateReferences(this._Participant, errors);
            ModelUtil.ValidateReferences(this._MachineType, errors);
            ModelUtil.ValidateReferences(this._MachineModel, errors);
            ModelUtil.ValidateReferences(this._ImplementType, errors);
            ModelUtil.ValidateReferences(this._ImplementModel, errors);
            ModelUtil.ValidateReferences(this._Equipment, errors);
            ModelUtil.ValidateReferences(this._Sequence, errors);
            ModelUtil.ValidateReferences(this._UserDefinedType, errors);
            ModelUtil.ValidateReferences(this._Task, errors);
            this.ValidateJobReferences(errors);
            this.ValidateProductReferences(errors);
            return (errors.Count == 0);
        }

        public static FileSchemaContentVersionInfoType GetFileSchemaVersion(DisplayInfo displayInfo)
        {
            SchemaBuilder instance = SchemaBuilder.GetInstance(displayInfo);
            return new FileSchemaContentVersionInfoType((BasicVersionInfoType)instance.SetupVersion, (BasicVersionInfoType)instance.RepresentationSystemContentVersion, (BasicVersionInfoType)instance.UnitSystemContentVersion);
        }

        internal static void Set(ISetup toSet, ISetup toCopy, DisplayInfo displayInfo)
        {
            ISetupConverter converter = SetupConverter.GetConverter(displayInfo);
            converter.Set(toCopy.Fields);
            converter.Set(toCopy.Implements);
            toSet.Clients = toCopy.Clients;
            toSet.Farms = toCopy.Farms;
            toSet.Fields = toCopy.Fields;
            toSet.Operators = toCopy.Operators;
            toSet.Brands = toCopy.Brands;
            toSet.Crops = toCopy.Crops;
            SetCropProperties(toSet.Crops, toCopy.Crops);
            toSet.Flags = toCopy.Flags;
            toSet.Implements = toCopy.Implements;
            toSet.ImplementModels = toCopy.ImplementModels;
            toSet.ImplementTypes = toCopy.ImplementTypes;
            toSet.Machines = toCopy.Machines;
            toSet.MachineModels = toCopy.MachineModels;
            SetMachineModelProperties(toSet.MachineModels, toCopy.MachineModels);
            toSet.MachineTypes = toCopy.MachineTypes;
            SetMachineTypeProperties(toSet.MachineTypes, toCopy.MachineTypes);
            toSet.ChemicalTypes = toCopy.ChemicalTypes;
            toSet.Chemicals = toCopy.Chemicals;
            SetChemicalProperties(toSet.Chemicals, toCopy.Chemicals);
            toSet.FertilizerTypes = toCopy.FertilizerTypes;
            toSet.Fertilizers = toCopy.Fertilizers;
            SetFertilizerProperties(toSet.Fertilizers, toCopy.Fertilizers);
            toSet.Jobs = toCopy.Jobs;
            SetJobProperties(toSet.Jobs, toCopy.Jobs);
            toSet.Sequences = toCopy.Sequences;
            SetSequenceProperties(toSet.Sequences, toCopy.Sequences);
            toSet.Tasks = toCopy.Tasks;
            SetTaskProperties(toSet.Tasks, toCopy.Tasks);
            toSet.UserDefinedTypes = toCopy.UserDefinedTypes;
            SetUserDefinedTypeProperties(toSet.UserDefinedTypes, toCopy.UserDefinedTypes);
            toSet.ProductMixes = toCopy.ProductMixes;
            SetProductMixProperties(toSet.ProductMixes, toCopy.ProductMixes);
            toSet.ProductDetails = toCopy.ProductDetails;
            toSet.TankMixes = toCopy.TankMixes;
        }

        internal static SetupType Create(ISetup setup, DisplayInfo displayInfo)
        {
            if (setup == null)
            {
                return null;
            }
            SetupType toSet = new SetupType(displayInfo);
            Set(toSet, setup, displayInfo);
            return toSet;
        }

        private void SetEquipmentReferences()
        {
            if (this._Equipment != null)
            {
                foreach (EquipmentType type in this._Equipment)
                {
                    if (type is SetupTypeImplement)
                    {
                        this.SetImplementReferences(type);
                    }
                    else
                    {
                        this.SetMachineReferences(type);
                    }
                }
            }
        }

        private void SetMachineReferences(EquipmentType equip)
        {
            SetupTypeMachine machine = equip as SetupTypeMachine;
            if (machine != null)
            {
                machine.SetReferences(this);
                this._machines.Add(machine);
            }
        }

        protected virtual void SetImplementReferences(EquipmentType equip)
        {
            SetupTypeImplement implement = equip as SetupTypeImplement;
            if (implement != null)
            {
                implement.SetReferences(this);
                this._implements.Add(implement);
            }
        }

        private void SetProductReferences()
        {
            if (this._Products != null)
            {
                List<CropInputComponentType> cropInputComponents = this.SetChemicalAndFertilizerReferences();
                this.SetCropReferences(cropInputComponents);
                this.SetProductDetailsReferences(cropInputComponents);
                this.SetProductDetailsReferences();
                this.SetProductMixReferences();
                this.SetTankMixReferences();
            }
        }

        private void SetProductDetailsReferences()
        {
            if (this._ProductDetails != null)
            {
                foreach (RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common.ProductDetails details in this._ProductDetails)
                {
                    details.SetReferences();
                }
            }
        }

        private void SetProductDetailsReferences(IEnumerable<CropInputComponentType> cropInputComponents)
        {
            if (this._ProductDetails != null)
            {
                foreach (CropInputComponentType type in cropInputComponents)
                {
                    type.SetReferences(this._ProductDetails);
                }
            }
        }

        private void SetProductMixReferences()
        {
            if (this._Products._ProductMix != null)
            {
                foreach (ProductMixType type in this._Products._ProductMix)
                {
                    type.SetReferences(this);
                }
            }
        }

        private void SetCropReferences(List<CropInputComponentType> cropInputComponents)
        {
            if (this._Products._Crop != null)
            {
                foreach (SetupTypeProductsCrop crop in this._Products._Crop)
                {
                    crop.SetReferences(this);
                    if (crop._CropVariety != null)
                    {
                        cropInputComponents.AddRange(crop._CropVariety);
                    }
                }
            }
        }

        private List<CropInputComponentType> SetChemicalAndFertilizerReferences()
        {
            List<CropInputComponentType> list = new List<CropInputComponentType>();
            if (this._Products._Chemical != null)
            {
                list.AddRange(this._Products._Chemical);
            }
            if (this._Products._Fertilizer != null)
            {
                list.AddRange(this._Products._Fertilizer);
            }
            foreach (CropInputComponentType type in list)
            {
                ((EntityReplicationType) type).SetReferences(this);
            }
            return list;
        }

        private void SetTankMixReferences()
        {
            if (this._Products._TankFillCalculatorMix != null)
            {
                ModelUtil.SetReferences(this._Products._TankFillCalculatorMix, this);
            }
        }

        private void SetMachineTypeReferences()
        {
            if (this._MachineType != null)
            {
                foreach (SetupTypeMachineType type in this._MachineType)
                {
                    type.SetReferences(this._ImplementType);
                }
            }
        }

        private void SetParticipantReferences()
        {
            if (this._Participant != null)
            {
                foreach (SetupTypeParticipant participant in this._Participant)
                {
                    if (participant._Item != null)
                    {
                        if (participant._Item is OperatorType)
                        {
                            this.SetOperatorReferences(participant);
                        }
                        else
                        {
                            this.SetClientReferences(participant);
                        }
                    }
                }
            }
        }

        private void SetClientReferences(SetupTypeParticipant participant)
        {
            participant._Item.SetReferences();
            this._clients.Add((IClient) participant._Item);
        }

        private void SetOperatorReferences(SetupTypeParticipant participant)
        {
            OperatorType item = participant._Item as OperatorType;
            if (item != null)
            {
                item.SetReferences();
                this._operators.Add(item);
            }
        }

        private void InitParticipants()
        {
            if ((this._clients.Count + this._operators.Count) > 0)
            {
                this._Participant = new SetupTypeParticipant[this._clients.Count + this._operators.Count];
                int num = 0;
                while (num < this._clients.Count)
                {
                    this._Participant[num] = new SetupTypeParticipant();
                    this._Participant[num]._Item = ParticipantType.Create(this._clients[num]);
                    num++;
                }
                for (int i = 0; i < this._operators.Count; i++)
                {
                    this._Participant[num + i] = new SetupTypeParticipant();
                    this._Participant[num + i]._Item = OperatorType.Create(this._operators[i]);
                }
            }
            else
            {
                this._Participant = null;
            }
        }

        protected virtual void InitEquipment()
        {
            if ((this._implements.Count + this._machines.Count) > 0)
            {
                this._Equipment = new EquipmentType[this._implements.Count + this._machines.Count];
                int num = 0;
                while (num < this._implements.Count)
                {
                    this._Equipment[num] = SetupTypeImplement.Create(this._implements[num]);
                    num++;
                }
                for (int i = 0; i < this._machines.Count; i++)
                {
                    this._Equipment[num + i] = SetupTypeMachine.Create(this._machines[i]);
                }
            }
            else
            {
                this._Equipment = null;
            }
        }

        private void ValidateJobReferences(ICollection<string> errors)
        {
            if (this._Job != null)
            {
                List<int> list = new List<int>();
                foreach (JobType type in this._Job)
                {
                    if (list.Contains(type.Sequence))
                    {
                        errors.Add(string.Format(Strings.JobSequenceSameError, type.Name, type.Sequence));
                        break;
                    }
                    list.Add(type.Sequence);
                    type.ValidateReferences(errors);
                }
            }
        }

        private void ValidateProductReferences(ICollection<string> errors)
        {
            if (this._Products != null)
            {
                ModelUtil.ValidateReferences(this._Products._Chemical, errors);
                ModelUtil.ValidateReferences(this._Products._Fertilizer, errors);
                ModelUtil.ValidateReferences(this._Products._Crop, errors);
                ModelUtil.ValidateReferences(this._Products._ProductMix, errors);
                ModelUtil.ValidateReferences(this._Products._TankFillCalculatorMix, errors);
            }
        }

        private static void SetCropProperties(IList<ICrop> toSetCrops, IList<ICrop> toCopyCrops)
        {
            ModelUtil.SetEntityProperties<ICrop>(toSetCrops, toCopyCrops, delegate (ICrop toSetCrop, ICrop toCopyCrop) {
                ((SetupTypeProductsCrop) toSetCrop).SetVarieties(toCopyCrop.Varieties);
                SetCropVarietyProperties(toSetCrop.Varieties, toCopyCrop.Varieties);
            });
        }

        private static void SetCropVarietyProperties(IList<ICropVariety> toSetCropVarieties, IList<ICropVariety> toCopyCropVarieties)
        {
            ModelUtil.SetEntityProperties<ICropVariety>(toSetCropVarieties, toCopyCropVarieties, delegate (ICropVariety toSetCropVariety, ICropVariety toCopyCropVariety) {
                ((CropInputComponentType) toSetCropVariety).SetProductDetails(toCopyCropVariety.ProductDetails, false);
            });
        }

        private static void SetChemicalProperties(IList<IChemical> toSetProducts, IList<IChemical> toCopyProducts)
        {
            ModelUtil.SetEntityProperties<IChemical>(toSetProducts, toCopyProducts, delegate (IChemical toSetProduct, IChemical toCopyProduct) {
                ((CropInputComponentType) toSetProduct).SetProductDetails(toCopyProduct.ProductDetails, false);
            });
        }

        private static void SetFertilizerProperties(IList<IFertilizer> toSetProducts, IList<IFertilizer> toCopyProducts)
        {
            ModelUtil.SetEntityProperties<IFertilizer>(toSetProducts, toCopyProducts, delegate (IFertilizer toSetProduct, IFertilizer toCopyProduct) {
                ((CropInputComponentType) toSetProduct).SetProductDetails(toCopyProduct.ProductDetails, false);
            });
        }

        private static void SetUserDefinedTypeProperties(IList<IUserDefinedType> toSetUdts, IList<IUserDefinedType> toCopyUdts)
        {
            ModelUtil.SetEntityProperties<IUserDefinedType>(toSetUdts, toCopyUdts, delegate (IUserDefinedType toSetUdt, IUserDefinedType toCopyUdt) {
                ((SetupTypeUserDefinedType) toSetUdt).SetInstances(toCopyUdt.Instances);
            });
        }

        private static void SetMachineModelProperties(IList<IMachineModel> toSetModels, IList<IMachineModel> toCopyModels)
        {
            ModelUtil.SetEntityProperties<IMachineModel>(toSetModels, toCopyModels, delegate (IMachineModel toSetModel, IMachineModel toCopyModel) {
                ((SetupTypeMachineModel) toSetModel).SetFunctionTypes(toCopyModel.FunctionTypes, false);
                if (SetupTypeMachineModel.ContainsOffsets(toSetModel) && SetupTypeMachineModel.ContainsOffsets(toCopyModel))
                {
                    SetupTypeMachineModel.GetOffsets(toSetModel).SetConnectionDistances(SetupTypeMachineModel.GetOffsets(toCopyModel).ConnectionDistances);
                }
            });
        }

        private static void SetMachineTypeProperties(IList<IMachineType> toSetTypes, IList<IMachineType> toCopyTypes)
        {
            ModelUtil.SetEntityProperties<IMachineType>(toSetTypes, toCopyTypes, delegate (IMachineType toSetType, IMachineType toCopyType) {
                ((SetupTypeMachineType) toSetType).SetCompatibleImplementTypes(toCopyType.CompatibleImplementTypes);
            });
        }

        private static void SetTaskProperties(IList<ITask> toSetTasks, IList<ITask> toCopyTasks)
        {
            ModelUtil.SetEntityProperties<ITask>(toSetTasks, toCopyTasks, delegate (ITask toSetTask, ITask toCopyTask) {
                ((TaskBaseType) toSetTask).SetImplements(toCopyTask.Implements);
                ((TaskBaseType) toSetTask).SetOperations(toCopyTask.Operations, false);
                SetOperationProperties(toSetTask.Operations, toCopyTask.Operations);
            });
        }

        private static void SetOperationProperties(IList<IOperation> toSetOperations, IList<IOperation> toCopyOperations)
        {
            ModelUtil.SetEntityProperties<IOperation>(toSetOperations, toCopyOperations, delegate (IOperation toSetOperation, IOperation toCopyOperation) {
                ((OperationType) toSetOperation).SetOperationalValues(toCopyOperation.OperationalValues);
            });
        }

        private static void SetJobProperties(IList<IJob> toSetJobs, IList<IJob> toCopyJobs)
        {
            ModelUtil.SetEntityProperties<IJob>(toSetJobs, toCopyJobs, delegate (IJob toSetJob, IJob toCopyJob) {
                ((JobType) toSetJob).SetFieldDefinitions(toCopyJob.FieldDefinitions);
                SetJobTaskProperties(toSetJob.Task, toCopyJob.Task);
                ((JobType) toSetJob).SetJobNotes(toCopyJob.JobNotes);
            });
        }

        private static void SetJobTaskProperties(IJobTask toSetTask, IJobTask toCopyTask)
        {
            ((TaskBaseType) toSetTask).SetImplements(toCopyTask.Implements);
            ((TaskBaseType) toSetTask).SetOperations(toCopyTask.Operations, false);
        }

        private static void SetProductMixProperties(IList<IProductMix> toSetProductMixes, IList<IProductMix> toCopyProductMixes)
        {
            ModelUtil.SetEntityProperties<IProductMix>(toSetProductMixes, toCopyProductMixes, delegate (IProductMix toSetProductMix, IProductMix toCopyProductMix) {
                ((ProductMixType) toSetProductMix).SetMixComponents(toCopyProductMix.MixComponents, false);
            });
        }

        private static void SetSequenceProperties(IList<ISequence> toSetSequences, IList<ISequence> toCopySequences)
        {
            ModelUtil.SetEntityProperties<ISequence>(toSetSequences, toCopySequences, delegate (ISequence toSetSequence, ISequence toCopySequence) {
                ((SequenceDefinition) toSetSequence).SetFunctionDefinitions(toCopySequence.FunctionDefinitions);
            });
        }

        [XmlIgnore]
        public IDisplayInformation DisplayInformation { get; set; }
        [XmlIgnore, Browsable(false)]
        internal Synchronization Synchronization
        {
            get {
                return this._Synchronization;
            }
        }
        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IBrand>))]
        public IList<IBrand> Brands
        {
            get {
                return ModelUtil.CreateList<IBrand>(this._Brand);
            }
            set {
                ModelUtil.VerifyNotNull<IList<IBrand>>(value, "Brands");
                ModelUtil.CopyToArray<SetupTypeBrand, IBrand>(ref this._Brand, value, new ModelUtil.TypeCreator<IBrand, SetupTypeBrand>(SetupTypeBrand.Create), true);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IChemical>))]
        public IList<IChemical> Chemicals
        {
            get {
                if (this._Products == null)
                {
                    return new List<IChemical>();
                }
                return ModelUtil.CreateList<IChemical>(this._Products._Chemical);
            }
            set {
                ModelUtil.VerifyNotNull<IList<IChemical>>(value, "Chemicals");
                if (this._Products == null)
                {
                    this._Products = new SetupTypeProducts();
                }
                ModelUtil.CopyToArray<SetupTypeProductsChemical, IChemical>(ref this._Products._Chemical, value, new ModelUtil.TypeCreator<IChemical, SetupTypeProductsChemical>(SetupTypeProductsChemical.Create), true);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IProductType>))]
        public IList<IProductType> ChemicalTypes
        {
            get {
                return ModelUtil.CreateList<IProductType>(this._ChemicalType);
            }
            set {
                ModelUtil.VerifyNotNull<IList<IProductType>>(value, "ChemicalTypes");
                ModelUtil.CopyToArray<SetupTypeChemicalType, IProductType>(ref this._ChemicalType, value, new ModelUtil.TypeCreator<IProductType, SetupTypeChemicalType>(SetupTypeChemicalType.Create), true);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IClient>))]
        public IList<IClient> Clients
        {
            get {
                return this._clients;
            }
            set {
                ModelUtil.VerifyNotNull<IList<IClient>>(value, "Clients");
                this._clients = new List<IClient>(value);
                this.InitParticipants();
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<ICrop>))]
        public IList<ICrop> Crops
        {
            get {
                if (this._Products == null)
                {
                    return new List<ICrop>();
                }
                return ModelUtil.CreateList<ICrop>(this._Products._Crop);
            }
            set {
                ModelUtil.VerifyNotNull<IList<ICrop>>(value, "Crops");
                if (value.Count > 256)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                if (this._Products == null)
                {
                    this._Products = new SetupTypeProducts();
                }
                ModelUtil.CopyToArray<SetupTypeProductsCrop, ICrop>(ref this._Products._Crop, value, new ModelUtil.TypeCreator<ICrop, SetupTypeProductsCrop>(SetupTypeProductsCrop.Create), true);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IFarm>))]
        public IList<IFarm> Farms
        {
            get {
                return ModelUtil.CreateList<IFarm>(this._Farm);
            }
            set {
                ModelUtil.VerifyNotNull<IList<IFarm>>(value, "Farms");
                ModelUtil.CopyToArray<SetupTypeFarm, IFarm>(ref this._Farm, value, new ModelUtil.TypeCreator<IFarm, SetupTypeFarm>(SetupTypeFarm.Create), true);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IFertilizer>))]
        public IList<IFertilizer> Fertilizers
        {
            get {
                if (this._Products == null)
                {
                    return new List<IFertilizer>();
                }
                return ModelUtil.CreateList<IFertilizer>(this._Products._Fertilizer);
            }
            set {
                ModelUtil.VerifyNotNull<IList<IFertilizer>>(value, "Fertilizers");
                if (this._Products == null)
                {
                    this._Products = new SetupTypeProducts();
                }
                ModelUtil.CopyToArray<SetupTypeProductsFertilizer, IFertilizer>(ref this._Products._Fertilizer, value, new ModelUtil.TypeCreator<IFertilizer, SetupTypeProductsFertilizer>(SetupTypeProductsFertilizer.Create), true);
            }
        }

        [TypeConverter(typeof(CollectionConverter<IProductType>)), XmlIgnore]
        public IList<IProductType> FertilizerTypes
        {
            get {
                return ModelUtil.CreateList<IProductType>(this._FertilizerType);
            }
            set {
                ModelUtil.VerifyNotNull<IList<IProductType>>(value, "FertilizerTypes");
                ModelUtil.CopyToArray<SetupTypeFertilizerType, IProductType>(ref this._FertilizerType, value, new ModelUtil.TypeCreator<IProductType, SetupTypeFertilizerType>(SetupTypeFertilizerType.Create), true);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IField>))]
        public IList<IField> Fields
        {
            get {
                return ModelUtil.CreateList<IField>(this._Field);
            }
            set {
                ModelUtil.VerifyNotNull<IList<IField>>(value, "Field");
                ModelUtil.CopyToArray<SetupTypeField, IField>(ref this._Field, value, new ModelUtil.TypeCreator<IField, SetupTypeField>(SetupTypeField.Create), true);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IFlag>))]
        public IList<IFlag> Flags
        {
            get {
                return ModelUtil.CreateList<IFlag>(this._FlagTypes);
            }
            set {
                ModelUtil.VerifyNotNull<IList<IFlag>>(value, "Flags");
                ModelUtil.CopyToArray<SetupTypeNamedFlagType, IFlag>(ref this._FlagTypes, value, new ModelUtil.TypeCreator<IFlag, SetupTypeNamedFlagType>(SetupTypeNamedFlagType.Create), true);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IImplement>))]
        public IList<IImplement> Implements
        {
            get {
                return this._implements;
            }
            set {
                ModelUtil.VerifyNotNull<IList<IImplement>>(value, "Implements");
                this._implements = new List<IImplement>(value);
                this.InitEquipment();
            }
        }

        [TypeConverter(typeof(CollectionConverter<IImplementModel>)), XmlIgnore]
        public IList<IImplementModel> ImplementModels
        {
            get {
                return ModelUtil.CreateList<IImplementModel>(this._ImplementModel);
            }
            set {
                ModelUtil.VerifyNotNull<IList<IImplementModel>>(value, "ImplementModels");
                ModelUtil.CopyToArray<SetupTypeImplementModel, IImplementModel>(ref this._ImplementModel, value, new ModelUtil.TypeCreator<IImplementModel, SetupTypeImplementModel>(SetupTypeImplementModel.Create), true);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IImplementType>))]
        public IList<IImplementType> ImplementTypes
        {
            get {
                return ModelUtil.CreateList<IImplementType>(this._ImplementType);
            }
            set {
                ModelUtil.VerifyNotNull<IList<IImplementType>>(value, "ImplementTypes");
                ModelUtil.CopyToArray<SetupTypeImplementType, IImplementType>(ref this._ImplementType, value, new ModelUtil.TypeCreator<IImplementType, SetupTypeImplementType>(SetupTypeImplementType.Create), true);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IJob>))]
        public IList<IJob> Jobs
        {
            get {
                return ModelUtil.CreateList<IJob>(this._Job);
            }
            set {
                ModelUtil.VerifyNotNull<IList<IJob>>(value, "Jobs");
                ModelUtil.CopyToArray<JobType, IJob>(ref this._Job, value, new ModelUtil.TypeCreator<IJob, JobType>(JobType.Create), true);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IMachine>))]
        public IList<IMachine> Machines
        {
            get {
                return this._machines;
            }
            set {
                ModelUtil.VerifyNotNull<IList<IMachine>>(value, "Machines");
                this._machines = new List<IMachine>(value);
                this.InitEquipment();
            }
        }

        [TypeConverter(typeof(CollectionConverter<IMachineModel>)), XmlIgnore]
        public IList<IMachineModel> MachineModels
        {
            get {
                return ModelUtil.CreateList<IMachineModel>(this._MachineModel);
            }
            set {
                ModelUtil.VerifyNotNull<IList<IMachineModel>>(value, "MachineModels");
                ModelUtil.CopyToArray<SetupTypeMachineModel, IMachineModel>(ref this._MachineModel, value, new ModelUtil.TypeCreator<IMachineModel, SetupTypeMachineModel>(SetupTypeMachineModel.Create), true);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IMachineType>))]
        public IList<IMachineType> MachineTypes
        {
            get {
                return ModelUtil.CreateList<IMachineType>(this._MachineType);
            }
            set {
                ModelUtil.VerifyNotNull<IList<IMachineType>>(value, "MachineTypes");
                ModelUtil.CopyToArray<SetupTypeMachineType, IMachineType>(ref this._MachineType, value, new ModelUtil.TypeCreator<IMachineType, SetupTypeMachineType>(SetupTypeMachineType.Create), true);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IOperator>))]
        public IList<IOperator> Operators
        {
            get {
                return this._operators;
            }
            set {
                ModelUtil.VerifyNotNull<IList<IOperator>>(value, "Operators");
                this._operators = new List<IOperator>(value);
                this.InitParticipants();
            }
        }

        [Browsable(false), XmlIgnore]
        public IList<Models.RCD.Setup.IProduct> Products
        {
            get {
                List<Models.RCD.Setup.IProduct> list = new List<Models.RCD.Setup.IProduct>();
                if (this._Products != null)
                {
                    if (this._Products._Chemical != null)
                    {
                        list.AddRange(this._Products._Chemical);
                    }
                    if (this._Products._Fertilizer != null)
                    {
                        list.AddRange(this._Products._Fertilizer);
                    }
                }
                return list.AsReadOnly();
            }
        }

        [XmlIgnore, Browsable(false)]
        public IList<IProductType> ProductTypes
        {
            get {
                List<IProductType> list = new List<IProductType>();
                if (this._ChemicalType != null)
                {
                    list.AddRange(this._ChemicalType);
                }
                if (this._FertilizerType != null)
                {
                    list.AddRange(this._FertilizerType);
                }
                return list.AsReadOnly();
            }
        }

        [TypeConverter(typeof(CollectionConverter<IProductMix>)), XmlIgnore]
        public IList<IProductMix> ProductMixes
        {
            get {
                if (this._Products == null)
                {
                    return new List<IProductMix>();
                }
                return ModelUtil.CreateList<IProductMix>(this._Products._ProductMix);
            }
            set {
                ModelUtil.VerifyNotNull<IList<IProductMix>>(value, "ProductMixes");
                if (this._Products == null)
                {
                    this._Products = new SetupTypeProducts();
                }
                ModelUtil.CopyToArray<ProductMixType, IProductMix>(ref this._Products._ProductMix, value, new ModelUtil.TypeCreator<IProductMix, ProductMixType>(ProductMixType.Create), true);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<ISequence>))]
        public IList<ISequence> Sequences
        {
            get {
                return ModelUtil.CreateList<ISequence>(this._Sequence);
            }
            set {
                ModelUtil.VerifyNotNull<IList<ISequence>>(value, "Sequences");
                ModelUtil.CopyToArray<SetupTypeSequence, ISequence>(ref this._Sequence, value, new ModelUtil.TypeCreator<ISequence, SetupTypeSequence>(SetupTypeSequence.Create), true);
            }
        }

        [TypeConverter(typeof(CollectionConverter<ITask>)), XmlIgnore]
        public IList<ITask> Tasks
        {
            get {
                return ModelUtil.CreateList<ITask>(this._Task);
            }
            set {
                ModelUtil.VerifyNotNull<IList<ITask>>(value, "Tasks");
                ModelUtil.CopyToArray<SetupTypeTask, ITask>(ref this._Task, value, new ModelUtil.TypeCreator<ITask, SetupTypeTask>(SetupTypeTask.Create), true);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IUserDefinedType>))]
        public IList<IUserDefinedType> UserDefinedTypes
        {
            get {
                return ModelUtil.CreateList<IUserDefinedType>(this._UserDefinedType);
            }
            set {
                ModelUtil.VerifyNotNull<IList<IUserDefinedType>>(value, "UserDefinedTypes");
                ModelUtil.CopyToArray<SetupTypeUserDefinedType, IUserDefinedType>(ref this._UserDefinedType, value, new ModelUtil.TypeCreator<IUserDefinedType, SetupTypeUserDefinedType>(SetupTypeUserDefinedType.Create), true);
            }
        }

        [TypeConverter(typeof(CollectionConverter<Models.RCD.Setup.IProductDetail>)), XmlIgnore]
        public IList<Models.RCD.Setup.IProductDetail> ProductDetails
        {
            get {
                return ModelUtil.CreateList<Models.RCD.Setup.IProductDetail>(this._ProductDetails);
            }
            set {
                ModelUtil.VerifyNotNull<IList<Models.RCD.Setup.IProductDetail>>(value, "ProductDetails");
                ModelUtil.CopyToArray<RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common.ProductDetails, Models.RCD.Setup.IProductDetail>(ref this._ProductDetails, value, new ModelUtil.TypeCreator<Models.RCD.Setup.IProductDetail, RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common.ProductDetails>(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common.ProductDetails.Create));
            }
        }

        [TypeConverter(typeof(CollectionConverter<ITankFillCalculatorMix>)), XmlIgnore]
        public IList<ITankFillCalculatorMix> TankMixes
        {
            get {
                if (this._Products == null)
                {
                    return new List<ITankFillCalculatorMix>();
                }
                return ModelUtil.CreateList<ITankFillCalculatorMix>(this._Products._TankFillCalculatorMix);
            }
            set {
                ModelUtil.VerifyNotNull<IList<ITankFillCalculatorMix>>(value, "TankMixes");
                if (this._Products == null)
                {
                    this._Products = new SetupTypeProducts();
                }
                ModelUtil.CopyToArray<TankFillCalculatorMixType, ITankFillCalculatorMix>(ref this._Products._TankFillCalculatorMix, value, new ModelUtil.TypeCreator<ITankFillCalculatorMix, TankFillCalculatorMixType>(TankFillCalculatorMixType.Create), true);
            }
        }

        [XmlIgnore]
        public DateTime CreatedDateTime { get; set; }
    }
}
