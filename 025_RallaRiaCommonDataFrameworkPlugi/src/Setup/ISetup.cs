using System;
using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// A generic interface to a Setup, based on the different versions of the Setup. Guaranteed to contain all
    /// known information contained in the most recent Setup
	/// </summary>
	public interface ISetup
	{
		/// <summary>
		/// Lists all Brand instances.
		/// </summary>
		IList<IBrand> Brands { get; set; }
		/// <summary>
		/// Returns the first Brand instance whose ID matches id; otherwise, null.
		/// </summary>
		IBrand FindBrand(Guid id);
		/// <summary>
		/// Returns the first Brand instance whose Name matches name; otherwise, null.
		/// </summary>
		IBrand FindBrand(string name);
		/// <summary>
		/// Lists all Chemical instancess.
		/// </summary>
		IList<IChemical> Chemicals { get; set; }
		/// <summary>
		/// Returns the first Chemical instance whose ID matches id; otherwise, null.
		/// </summary>
		IChemical FindChemical(Guid id);
		/// <summary>
		/// Returns the first Chemical instance whose Name matches name; otherwise, null.
		/// </summary>
		IChemical FindChemical(string name);
		/// <summary>
		/// Lists all ChemicalType instances.
		/// </summary>
		IList<IProductType> ChemicalTypes { get; set; }
		/// <summary>
		/// Returns the first ChemicalType instance whose ID matches id; otherwise, null.
		/// </summary>
		IProductType FindChemicalType(Guid id);
		/// <summary>
		/// Returns the first ChemicalType instance whose Name matches name; otherwise, null.
		/// </summary>
		IProductType FindChemicalType(string name);
		/// <summary>
		/// Lists all Client instances.
		/// </summary>
		IList<IClient> Clients { get; set; }
		/// <summary>
		/// Returns the first Client instance whose ID matches id; otherwise, null.
		/// </summary>
		IClient FindClient(Guid id);
		/// <summary>
		/// Returns the first Client instance whose Name matches name; otherwise, null.
		/// </summary>
		IClient FindClient(string name);
		/// <summary>
		/// Lists all Crop instances.
		/// </summary>
		IList<ICrop> Crops { get; set; }
		/// <summary>
		/// Returns the first Crop instance whose ID matches id; otherwise, null.
		/// </summary>
		ICrop FindCrop(int id);
		/// <summary>
		/// Returns the first Crop instance whose Name matches name; otherwise, null.
		/// </summary>
		ICrop FindCrop(string name);
		/// <summary>
		/// Returns the first Crop instance whose CropVarieties contains variety; otherwise, null.
		/// </summary>
		ICrop FindCrop(ICropVariety variety);
		/// <summary>
		/// Returns the first CropVariety instance whose ID matches id; otherwise, null.
		/// </summary>
		ICropVariety FindCropVariety(Guid id);
		/// <summary>
		/// Returns the first CropVariety instance whose Name matches name; otherwise, null.
		/// </summary>
		ICropVariety FindCropVariety(string name);
		/// <summary>
		/// Lists all Farm instances.
		/// </summary>
		IList<IFarm> Farms { get; set; }
		/// <summary>
		/// Returns the first Farm instance whose ID matches id; otherwise, null.
		/// </summary>
		IFarm FindFarm(Guid id);
		/// <summary>
		/// Returns the first Farm instance whose Name matches name; otherwise, null.
		/// </summary>
		IFarm FindFarm(string name);
		/// <summary>
		/// Lists all Fertilizer instances.
		/// </summary>
		IList<IFertilizer> Fertilizers { get; set; }
		/// <summary>
		/// Returns the first Fertilizer instance whose ID matches id; otherwise, null.
		/// </summary>
		IFertilizer FindFertilizer(Guid id);
		/// <summary>
		/// Returns the first Fertilizer instance whose Name matches name; otherwise, null.
		/// </summary>
		IFertilizer FindFertilizer(string name);
		/// <summary>
		/// Lists all FertilizerType instances.
		/// </summary>
		IList<IProductType> FertilizerTypes { get; set; }
		/// <summary>
		/// Returns the first FertilizerType instance whose ID matches id; otherwise, null.
		/// </summary>
		IProductType FindFertilizerType(Guid id);
		/// <summary>
		/// Returns the first FertilizerType instance whose Name matches name; otherwise, null.
		/// </summary>
		IProductType FindFertilizerType(string name);
		/// <summary>
		/// Lists all Field instances.
		/// </summary>
		IList<IField> Fields { get; set; }
		/// <summary>
		/// Returns the first Field instance whose ID matches id; otherwise, null.
		/// </summary>
		IField FindField(Guid id);
		/// <summary>
		/// Returns the first Field instance whose Name matches name; otherwise, null.
		/// </summary>
		IField FindField(string name);
		/// <summary>
		/// Lists all Flag instances.
		/// </summary>
		IList<IFlag> Flags { get; set; }
		/// <summary>
		/// Returns the first Flag instance whose ID matches id; otherwise, null.
		/// </summary>
		IFlag FindFlag(Guid id);
		/// <summary>
		/// Returns the first Flag instance whose Name matches name; otherwise, null.
		/// </summary>
		IFlag FindFlag(string name);
		/// <summary>
		/// Lists all Implement instances.
		/// </summary>
		IList<IImplement> Implements { get; set; }
		/// <summary>
		/// Returns the first Implement instance whose ID matches id; otherwise, null.
		/// </summary>
		IImplement FindImplement(Guid id);
		/// <summary>
		/// Returns the first Implement instance whose Name matches name; otherwise, null.
		/// </summary>
		IImplement FindImplement(string name);
		/// <summary>
		/// Lists all ImplementModel instances.
		/// </summary>
		IList<IImplementModel> ImplementModels { get; set; }
		/// <summary>
		/// Returns the first ImplementModel instance whose ID matches id; otherwise, null.
		/// </summary>
		IImplementModel FindImplementModel(Guid id);
		/// <summary>
		/// Returns the first ImplementModel instance whose Name matches name; otherwise, null.
		/// </summary>
		IImplementModel FindImplementModel(string name);
		/// <summary>
		/// Lists all ImplementType instances.
		/// </summary>
		IList<IImplementType> ImplementTypes { get; set; }
		/// <summary>
		/// Returns the first ImplementType instance whose ID matches id; otherwise, null.
		/// </summary>
		IImplementType FindImplementType(Guid id);
		/// <summary>
		/// Returns the first ImplementType instance whose Name matches name; otherwise, null.
		/// </summary>
		IImplementType FindImplementType(string name);
		/// <summary>
		/// Lists all Job instances.
		/// </summary>
		IList<IJob> Jobs { get; set; }
		/// <summary>
		/// Returns the first Job instance whose ID matches id; otherwise, null.
		/// </summary>
		IJob FindJob(Guid id);
		/// <summary>
		/// Returns the first Job instance whose Name matches name; otherwise, null.
		/// </summary>
		IJob FindJob(string name);
		/// <summary>
		/// Returns the first JobTask instance whose ID matches id; otherwise, null.
		/// </summary>
		IJobTask FindJobTask(Guid id);
		/// <summary>
		/// Returns the first JobTask instance whose Name matches name; otherwise, null.
		/// </summary>
		IJobTask FindJobTask(string name);
		/// <summary>
		/// Lists all Machine instances.
		/// </summary>
		IList<IMachine> Machines { get; set; }
		/// <summary>
		/// Returns the first Machine instance whose ID matches id; otherwise, null.
		/// </summary>
		IMachine FindMachine(Guid id);
		/// <summary>
		/// Returns the first Machine instance whose Name matches name; otherwise, null.
		/// </summary>
		IMachine FindMachine(string name);
		/// <summary>
		/// Lists all MachineModel instances.
		/// </summary>
		IList<IMachineModel> MachineModels { get; set; }
		/// <summary>
		/// Returns the first MachineModel instance whose ID matches id; otherwise, null.
		/// </summary>
		IMachineModel FindMachineModel(Guid id);
		/// <summary>
		/// Returns the first MachineModel instance whose Name matches name; otherwise, null.
		/// </summary>
		IMachineModel FindMachineModel(string name);
		/// <summary>
		/// Lists all MachineType instances.
		/// </summary>
		IList<IMachineType> MachineTypes { get; set; }
		/// <summary>
		/// Returns the first MachineType instance whose ID matches id; otherwise, null.
		/// </summary>
		IMachineType FindMachineType(Guid id);
		/// <summary>
		/// Returns the first MachineType instance whose Name matches name; otherwise, null.
		/// </summary>
		IMachineType FindMachineType(string name);
		/// <summary>
		/// Lists all Operator instances.
		/// </summary>
		IList<IOperator> Operators { get; set; }
		/// <summary>
		/// Returns the first Operator instance whose ID matches id; otherwise, null.
		/// </summary>
		IOperator FindOperator(Guid id);
		/// <summary>
		/// Returns the first Operator instance whose Name matches name; otherwise, null.
		/// </summary>
		IOperator FindOperator(string name);
		/// <summary>
		/// Lists all Product instances.
		/// </summary>
		IList<IProduct> Products { get; }
		/// <summary>
		/// Returns the first Product instance whose ID matches id; otherwise, null.
		/// </summary>
		IProduct FindProduct(Guid id);
		/// <summary>
		/// Returns the first Product instance whose Name matches name; otherwise, null.
		/// </summary>
		IProduct FindProduct(string name);
		/// <summary>
		/// Lists all ProductType instances.
		/// </summary>
		IList<IProductType> ProductTypes { get; }
		/// <summary>
		/// Returns the first ProductType instance whose ID matches id; otherwise, null.
		/// </summary>
		IProductType FindProductType(Guid id);
		/// <summary>
		/// Returns the first ProductType instance whose Name matches name; otherwise, null.
		/// </summary>
		IProductType FindProductType(string name);
		/// <summary>
		/// Lists all ProductMix instances.
		/// </summary>
		IList<IProductMix> ProductMixes { get; set; }
		/// <summary>
		/// Returns the first ProductMix instance whose ID matches id; otherwise, null.
		/// </summary>
		IProductMix FindProductMix(Guid id);
		/// <summary>
		/// Returns the first ProductMix instance whose Name matches name; otherwise, null.
		/// </summary>
		IProductMix FindProductMix(string name);
		/// <summary>
		/// Lists all Sequence instances.
		/// </summary>
		IList<ISequence> Sequences { get; set; }
		/// <summary>
		/// Returns the first Sequence instance whose ID matches id; otherwise, null.
		/// </summary>
		ISequence FindSequence(Guid id);
		/// <summary>
		/// Returns the first Sequence instance whose Name matches name; otherwise, null.
		/// </summary>
		ISequence FindSequence(string name);
		/// <summary>
		/// Lists all Task instances.
		/// </summary>
		IList<ITask> Tasks { get; set; }
		/// <summary>
		/// Returns the first Task instance whose ID matches id; otherwise, null.
		/// </summary>
		ITask FindTask(Guid id);
		/// <summary>
		/// Returns the first Task instance whose Name matches name; otherwise, null.
		/// </summary>
		ITask FindTask(string name);
		/// <summary>
		/// Lists all UserDefinedType instances.
		/// </summary>
		IList<IUserDefinedType> UserDefinedTypes { get; set; }
		/// <summary>
		/// Returns the first UserDefinedType instance whose ID matches id; otherwise, null.
		/// </summary>
		IUserDefinedType FindUserDefinedType(Guid id);
		/// <summary>
		/// Returns the first UserDefinedType instance whose Name matches name; otherwise, null.
		/// </summary>
		IUserDefinedType FindUserDefinedType(string name);
		/// <summary>
		/// Returns the first UserDefinedType instance whose Instances contains instance; otherwise, null.
		/// </summary>
		IUserDefinedType FindUserDefinedType(IUserDefinedTypeInstance instance);
		/// <summary>
		/// Returns the first UserDefinedTypeInstance instance whose ID matches id; otherwise, null.
		/// </summary>
		IUserDefinedTypeInstance FindUserDefinedTypeInstance(Guid id);
		/// <summary>
		/// Returns the first UserDefinedTypeInstance instance whose Name matches name; otherwise, null.
		/// </summary>
		IUserDefinedTypeInstance FindUserDefinedTypeInstance(string name);
		/// <summary>
		/// Lists all ProductDetail instances.
		/// </summary>
		IList<IProductDetail> ProductDetails { get; set; }
		/// <summary>
		/// Returns the first ProductDetail instance that matches the name, type, and value parameter; otherwise, null.
		/// </summary>
		IProductDetail FindProductDetail(string name, ProductDetailType type, VariableNumber value);
		/// <summary>
		/// Lists all TankFillCalculatorMix instances.
		/// </summary>
		IList<ITankFillCalculatorMix> TankMixes { get; set; }
		/// <summary>
		/// Returns the TankFillCalculatorMix instance that has the specified identifier.
		/// </summary>
		ITankFillCalculatorMix FindTankMix(Guid id);
		/// <summary>
		/// Gets or sets the RCD display information.
		/// </summary>
		/// <value>
		/// The RCD display information.
		/// </value>
		IDisplayInformation DisplayInformation { get; set; }

		/// <summary>
		/// The Date and time that Setup was created.
		/// </summary>
		DateTime CreatedDateTime { get; set; }
	}
}
