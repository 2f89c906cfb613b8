/*
 * Declares four conversions from ADAPT values into Setup types. A product becomes a ProductType, a
 * device element type becomes an ImplementType or a MachineType, and an ADAPT Crop becomes a
 * CDF.Crop. JAD and Adapt both alias the ADAPT Products namespace.
 */
using System.Runtime.CompilerServices;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;
using JAD = AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using Adapt = AgGateway.ADAPT.ApplicationDataModel.Products;
using CDM = RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers;


namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters {
    public interface IOutOfBoxDataConverter {
        /// <summary>
        /// isCarrier is optional, and callers that omit it pass false.
        /// </summary>
        CDF.ProductType ConvertProductType(JAD.Product product, bool isCarrier = false);
        CDF.ImplementType ConvertImplementType(EnumeratedValue deviceElementType);
        CDF.MachineType ConvertMachineType(EnumeratedValue deviceElementType);
        CDF.Crop ConvertCrop(Adapt.Crop crop);
    }
}
