using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    /// <summary>
    /// RCD Log Operation within a task region.
    /// </summary>
    public interface ILogOperation : ILocalEntity
    {
        /// <summary>
        /// Group number of this operation.
        /// </summary>
        Int32 GroupID { get; }
        /// <summary>
        /// TFC Session ID.
        /// </summary>
        Guid TankFillCalculatorSessionID { get; }

        /// <summary>
        /// TankID in the TFC Session referred to by TankFillCalculatorSessionID
        /// </summary>
        Guid TankFillCalculatorTankID { get; }
        /// <summary>
        /// Module identifier of this operation.
        /// </summary>
        String ModuleID { get; }
        /// <summary>
        /// Operation type; it decides which of Crop, CropVariety and Product apply.
        /// </summary>
        OperationType Type { get; }
        /// <summary>
        /// Operation class, held as a defined type value.
        /// </summary>
        DefinedTypeValue OperationClass { get; }

        /// <summary>
        /// Id References ICrop for Harvest, optional for Seeding, also valid for Tillage(?).
        /// </summary>
        ICrop Crop { get; }
        /// <summary>
        /// Id references ICropVariety for Harvest and optional for Seeding.
        /// </summary>
        ICropVariety CropVariety { get; }

        /// <summary>
        /// Id references IProduct for Application, optional for Seeding.
        /// </summary>
        IProduct Product { get; }
        /// <summary>
        /// Product mix in use, if the operation applies a mix.
        /// </summary>
        IProductMixUse ProductMixUse { get; }
        IProductInfoUse ProductInfoUse { get; }
        /// <summary>
        /// Load tied to this operation, if any.
        /// </summary>
        ILoad Load { get; }
        /// <summary>
        /// High and low inoculant dosing choices, held as user defined type instances.
        /// </summary>
        IUserDefinedTypeInstance InoculantDosingHigh { get; }
        IUserDefinedTypeInstance InoculantDosingLow { get; }

        /// <summary>
        /// Meters and prescriptions used by this operation.
        /// </summary>
        IList<IMeter> Meters { get; }
        IList<IPrescriptionUse> PrescriptionUses { get; }

        /// <summary>
        /// User defined and defined type values set on this operation.
        /// </summary>
        IList<IUserDefinedTypeInstance> UserDefinedTypeInstances { get; }
        IList<DefinedTypeValue> DefinedTypeInstances { get; }

        /// <summary>
        /// Collection of Lot Numbers.
        /// </summary>
        IList<String> LotNumbers { get; }

        /// <summary>
        /// Tank Number Variable Number.
        /// </summary>
        Int32 TankNumber { get; }
    }
}
