/*
 * Turns a protobuf master-data product type into the object-model ProductType by handing its
 * entity to the unique-entity mapper; the parameterless constructor supplies a default
 * UniqueEntityMapper.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
using ProductType = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductType;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
  public class ProductTypeMapper : IProductTypeMapper
  {
    private readonly IUniqueEntityMapper _uniqueEntityMapper;

    public ProductTypeMapper()
      :this(new UniqueEntityMapper())
    {
    }

    public ProductTypeMapper(IUniqueEntityMapper uniqueEntityMapper)
    {
      _uniqueEntityMapper = uniqueEntityMapper;
    }

    public ProductType Map(CardModel.Models.Protobuf.masterdata.ProductType productType)
    {
      // A null product type yields null, while a non-null one passes its entity on unchanged, even
      // if that entity is null.
      return productType == null ? null : _uniqueEntityMapper.Map<ProductType>(productType.entity);
    }
  }
}
