// Stand-in for AgGateway ADAPT: ApplicationDataModel.Products, written from its callers (016, 004).
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Representations;

namespace AgGateway.ADAPT.ApplicationDataModel.Products
{
    public enum ProductTypeEnum { Mix, Crop, Variety, Fertilizer, Chemical, Seed, CropProtection = Chemical }
    public enum ProductFormEnum { Unknown, Gas, Liquid, Solid, Particle }
    public enum ProductStatusEnum { Active, Inactive }
    public enum CategoryEnum { Seed, Additive, Adjuvant, Carrier, CarrierDilutant, Defoliant, Fungicide, GrowthRegulator, Herbicide, Insecticide, Manure, Nitrogen, NitrogenStabilizer, Other }

    public abstract class Product
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public ProductTypeEnum ProductType { get; set; }
        public ProductFormEnum Form { get; set; }
        public ProductStatusEnum Status { get; set; }
        public CategoryEnum Category { get; set; }
        public int? BrandId { get; set; }
        public int? ManufacturerId { get; set; }
        public bool HasCropVariety { get; set; }
        public NumericRepresentationValue Density { get; set; }
        public List<ProductComponent> ProductComponents { get; set; } = new List<ProductComponent>();
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public class MixProduct : Product { public NumericRepresentationValue TotalQuantity { get; set; } public bool IsTemporary { get; set; } }
    public class CropProtectionProduct : Product { }
    public class CropNutritionProduct : Product { public bool IsManure { get; set; } }
    public class CropVarietyProduct : Product
    {
        public int CropId { get; set; }
        public bool GeneticallyEnhanced { get; set; }
    }

    public class HarvestedCommodityProduct : Product { public int CropId { get; set; } }

    public class ProductComponent
    {
        public int IngredientId { get; set; }
        public NumericRepresentationValue Quantity { get; set; }
        public bool IsProduct { get; set; }
        public bool IsCarrier { get; set; }
    }

    public abstract class Ingredient
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public class CropNutritionIngredient : Ingredient { }

    public class Crop
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Name { get; set; }
        public int? ParentId { get; set; }
        public NumericRepresentationValue ReferenceWeight { get; set; }
        public NumericRepresentationValue StandardPayableMoisture { get; set; }
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }
}
