/*
 * Translates a Gen4 material classification into the setup model's enum, renaming Dry to Solid and
 * carrying Gas, Liquid and None across by name. Any value outside those four, including undefined
 * numeric enum values, falls back to None instead of throwing.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CarryOverGen4DataTypes = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
    using CarryOverDataTypes = RallaRia.CommonDataFramework.ObjectModel.Setup;

    public class MaterialClassificationMapper : IMaterialClassificationMapper
    {
        public CarryOverDataTypes.MaterialClassification Map(CarryOverGen4DataTypes.MaterialClassification gen4MaterialClassification)
        {
            switch (gen4MaterialClassification)
            {
                case CarryOverGen4DataTypes.MaterialClassification.Dry:
                    // Gen4 Dry has no same-named counterpart and maps to Solid.
                    return CarryOverDataTypes.MaterialClassification.Solid;
                case CarryOverGen4DataTypes.MaterialClassification.Gas:
                    return CarryOverDataTypes.MaterialClassification.Gas;
                case CarryOverGen4DataTypes.MaterialClassification.Liquid:
                    return CarryOverDataTypes.MaterialClassification.Liquid;
                case CarryOverGen4DataTypes.MaterialClassification.None:
                    return CarryOverDataTypes.MaterialClassification.None;
                // Unrecognized classifications are treated the same as None.
                default:
                    return CarryOverDataTypes.MaterialClassification.None;
            }
        }
    }
}
