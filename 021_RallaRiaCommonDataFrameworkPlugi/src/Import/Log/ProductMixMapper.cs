/*
 * Converts protobuf master-data product mixes into object-model ProductMix instances, resolving
 * each component against the chemical, fertilizer and product-type lists in a
 * ReferenceDataContext. The full Map sets the carrier, the remaining components and the mix
 * solution rate. The carrier comes from the explicit carrier field when present, otherwise from
 * the first component whose product type is named "Carrier". MapComponents applies the opposite
 * test, so that carrier component is left out of Components. Every mix and component rate passes
 * through MapSolutionRate, which sorts the unit into one of four solution-rate representations
 * using lists built once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.Representation.RepresentationSystem;
using ProductMix = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMix;
using ProductMixComponent = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMixComponent;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
  public class ProductMixMapper : IProductMixMapper
  {
    private readonly IUniqueEntityMapper _uniqueEntityMapper;
    private readonly IChemicalMapper _chemicalMapper;
    private readonly IFertilizerMapper _fertilizerMapper;
    /// <summary>
    /// Unit choices for each of the four solution-rate representations, filled once by the
    /// constructor and read only by MapSolutionRate.
    /// </summary>
    private readonly List<UnitOfMeasurePreference> _solutionRateLiquids;
    private readonly List<UnitOfMeasurePreference> _solutionRateMasses;
    private readonly List<UnitOfMeasurePreference> _solutionRateLiquidDistances;
    private readonly List<UnitOfMeasurePreference> _solutionRateMassDistances;

    public ProductMixMapper()
      : this(new UniqueEntityMapper(), new ChemicalMapper(), new FertilizerMapper())
    {
    }

    public ProductMixMapper(IUniqueEntityMapper uniqueEntityMapper, IChemicalMapper chemicalMapper, IFertilizerMapper fertilizerMapper)
    {
      _uniqueEntityMapper = uniqueEntityMapper;
      _chemicalMapper = chemicalMapper;
      _fertilizerMapper = fertilizerMapper;
      // Union keeps the defaults first and drops repeats, so a unit listed as both a default and a
      // preference appears once.
      _solutionRateLiquids = RepresentationInstanceList.vrSolutionRateLiquid.UnitOfMeasureDefaults.Union(RepresentationInstanceList.vrSolutionRateLiquid.UnitOfMeasurePreferences).ToList();
      _solutionRateMasses = RepresentationInstanceList.vrSolutionRateMass.UnitOfMeasureDefaults.Union(RepresentationInstanceList.vrSolutionRateMass.UnitOfMeasurePreferences).ToList();
      _solutionRateLiquidDistances = RepresentationInstanceList.vrSolutionRateLiquidDistance.UnitOfMeasureDefaults.Union(RepresentationInstanceList.vrSolutionRateLiquidDistance.UnitOfMeasurePreferences).ToList();
      _solutionRateMassDistances = RepresentationInstanceList.vrSolutionRateMassDistance.UnitOfMeasureDefaults.Union(RepresentationInstanceList.vrSolutionRateMassDistance.UnitOfMeasurePreferences).ToList();
    }

    /// <summary>
    /// Maps only the identity fields of the mix entity, leaving carrier, components and solution
    /// rate unset; returns null when the mix, its crop input or its entity is missing.
    /// </summary>
    public ProductMix Map(CardModel.Models.Protobuf.masterdata.ProductMix productMix)
    {
      return productMix?.crop_input?.entity == null ? null : _uniqueEntityMapper.Map<ProductMix>(productMix.crop_input.entity);
    }

    /// <summary>
    /// Unlike the single-argument overload, this also fills carrier, components and solution rate
    /// from the reference data.
    /// </summary>
    public ProductMix Map(CardModel.Models.Protobuf.masterdata.ProductMix productMix, ReferenceDataContext referenceDataContext)
    {
      if (productMix?.crop_input?.entity == null)
        return null;

      var productMixObject = _uniqueEntityMapper.Map<ProductMix>(productMix.crop_input.entity);
      // An explicit carrier field wins; without one, the carrier is searched for among the
      // components.
      productMixObject.Carrier = productMix.carrier == null ? MapCarrierFromComponents(productMix, referenceDataContext) : MapCarrierProduct(productMix.carrier, referenceDataContext);
      productMixObject.Components = MapComponents(productMix, referenceDataContext);
      // The entered rate is used when present, and the safe rate only when the entered one is
      // null.
      productMixObject.SolutionRate = MapSolutionRate(productMix.entered_solution_rate ?? productMix.safe_solution_rate);

      return productMixObject;
    }

    private VariableNumber MapSolutionRate(SolutionRate solutionRate)
    {
      if (solutionRate == null)
        return null;

      VariableRepresentation representation;
      // The four lists are tried in a fixed order and the first one holding the unit decides, so a
      // unit present in both the liquid and mass lists maps to the liquid representation. A unit
      // in none of them gives null.
      if (_solutionRateLiquids.Any(x => x.UnitOfMeasure.DomainID.Equals(solutionRate.unit_of_measure)))
        representation = RepresentationInstanceList.vrSolutionRateLiquid;
      else if (_solutionRateMasses.Any(x => x.UnitOfMeasure.DomainID.Equals(solutionRate.unit_of_measure)))
        representation = RepresentationInstanceList.vrSolutionRateMass;
      else if (_solutionRateLiquidDistances.Any(x => x.UnitOfMeasure.DomainID.Equals(solutionRate.unit_of_measure)))
        representation = RepresentationInstanceList.vrSolutionRateLiquidDistance;
      else if (_solutionRateMassDistances.Any(x => x.UnitOfMeasure.DomainID.Equals(solutionRate.unit_of_measure)))
        representation = RepresentationInstanceList.vrSolutionRateMassDistance;
      else
        return null;

      return new VariableNumber(representation.DomainId, solutionRate.unit_of_measure, solutionRate.value.Value);
    }

    private ProductMixComponent MapCarrierFromComponents(CardModel.Models.Protobuf.masterdata.ProductMix productMix, ReferenceDataContext referenceDataContext)
    {
      foreach (var productMixComponent in productMix.product_mix_component)
      {
        var productTypeErid = "";
        switch (productMixComponent.crop_input_type)
        {
          case ECropInputType.CIT_Fertilizer:
            // A component not present in the reference data keeps the empty identifier, so it never
            // counts as a carrier.
            productTypeErid = referenceDataContext.fertilizer.FirstOrDefault(x => x.crop_input.entity.erid == productMixComponent.crop_input_erid)?.crop_input.product_type_erid ?? "";
            break;

          case ECropInputType.CIT_Chemical:
            productTypeErid = referenceDataContext.chemical.FirstOrDefault(x => x.crop_input.entity.erid == productMixComponent.crop_input_erid)?.crop_input.product_type_erid ?? "";
            break;
        }

        // Only the first component whose product type is named exactly "Carrier" is returned; when
        // no component matches, MapProduct receives null and the carrier ends up null.
        if (referenceDataContext.product_type.FirstOrDefault(x => x.entity.erid == productTypeErid) != null && referenceDataContext.product_type.FirstOrDefault(x => x.entity.erid == productTypeErid).entity.name == "Carrier")
        {
          return MapProduct(productMixComponent, referenceDataContext);
        }
      }
      return MapProduct(null, referenceDataContext);
    }

    private List<ProductMixComponent> MapComponents(CardModel.Models.Protobuf.masterdata.ProductMix productMix, ReferenceDataContext referenceDataContext)
    {
      var components = new List<ProductMixComponent>();
      foreach (var productMixComponent in productMix.product_mix_component)
      {
        var productTypeErid = "";
        switch (productMixComponent.crop_input_type)
        {
          case ECropInputType.CIT_Fertilizer:
            productTypeErid = referenceDataContext.fertilizer.FirstOrDefault(x => x.crop_input.entity.erid == productMixComponent.crop_input_erid)?.crop_input.product_type_erid ?? "";
            break;

          case ECropInputType.CIT_Chemical:
            productTypeErid = referenceDataContext.chemical.FirstOrDefault(x => x.crop_input.entity.erid == productMixComponent.crop_input_erid)?.crop_input.product_type_erid ?? "";
            break;
        }

        // This is the inverse of the carrier test: components whose product type is unknown or not
        // named "Carrier" are kept, and a null result from MapProduct is added as it is.
        if (referenceDataContext.product_type.FirstOrDefault(x => x.entity.erid == productTypeErid) == null || referenceDataContext.product_type.FirstOrDefault(x => x.entity.erid == productTypeErid).entity.name != "Carrier")
        {
          components.Add(MapProduct(productMixComponent, referenceDataContext));
        }
      }

      return components;
    }

    private ProductMixComponent MapCarrierProduct(CardModel.Models.Protobuf.masterdata.ProductMixComponent mixComponent, ReferenceDataContext referenceDataContext)
    {
      if (mixComponent == null || mixComponent == new CardModel.Models.Protobuf.masterdata.ProductMixComponent())
      {
        return null;
      }

      // Without a product id, the component is resolved by its crop input type and erid. With one,
      // the id is tried as a chemical first, and as a fertilizer only when the chemical lookup
      // yields null.
      if (string.IsNullOrEmpty(mixComponent.product_erid))
      {
        return MapProductMixComponent(mixComponent, referenceDataContext);
      }

      var product = FindChemicalProduct(mixComponent.product_erid, referenceDataContext) ?? FindFertilizerProduct(mixComponent.product_erid, referenceDataContext);

      return MapProductMixComponent(product, mixComponent);
    }

    private ProductMixComponent MapProduct(CardModel.Models.Protobuf.masterdata.ProductMixComponent mixComponent, ReferenceDataContext referenceDataContext)
    {
      if (mixComponent == null || mixComponent == new CardModel.Models.Protobuf.masterdata.ProductMixComponent())
      {
        return null;
      }

      return MapProductMixComponent(mixComponent, referenceDataContext);
    }

    private ProductMixComponent MapProductMixComponent(CardModel.Models.Protobuf.masterdata.ProductMixComponent mixComponent, ReferenceDataContext referenceDataContext)
    {
      EpaProduct product;
      // Only fertilizer and chemical inputs are resolved; any other crop input type gives no
      // component.
      switch (mixComponent.crop_input_type)
      {
        case ECropInputType.CIT_Fertilizer:
          product = FindFertilizerProduct(mixComponent.crop_input_erid, referenceDataContext);
          break;

        case ECropInputType.CIT_Chemical:
          product = FindChemicalProduct(mixComponent.crop_input_erid, referenceDataContext);
          break;

        default:
          return null;
      }

      return MapProductMixComponent(product, mixComponent);
    }

    private ProductMixComponent MapProductMixComponent(EpaProduct product, CardModel.Models.Protobuf.masterdata.ProductMixComponent mixComponent)
    {
      // A component whose rate unit fits none of the solution-rate representations is dropped,
      // even when its product was found.
      var _solutionRate = MapSolutionRate(mixComponent.entered_solution_rate ?? mixComponent.safe_solution_rate);
      if (_solutionRate == null)
        return null;
      return new ProductMixComponent
      {
        SolutionRate = _solutionRate,
        Product = product
      };
    }

    private EpaProduct FindFertilizerProduct(string id, ReferenceDataContext referenceDataContext)
    {
      var fertilizers = referenceDataContext.fertilizer.Where(c => c.crop_input.entity.erid == id).ToList();
      // When several entries share the erid, the first whose name lacks "~1" is taken, so "A"
      // beats "A~1"; if every match contains "~1", the mapper receives null. With zero or one
      // match, the first entry or null is used.
      var fertilizer = fertilizers.Count > 1 ? fertilizers.FirstOrDefault(c => !c.crop_input.entity.name.Contains("~1")) : fertilizers.FirstOrDefault();

      return _fertilizerMapper.Map(fertilizer, referenceDataContext.product_type);
    }

    private EpaProduct FindChemicalProduct(string id, ReferenceDataContext referenceDataContext)
    {
      var chemicals = referenceDataContext.chemical.Where(c => c.crop_input.entity.erid == id).ToList();
      // The same duplicate rule as FindFertilizerProduct, applied to the chemical list.
      var chemical = chemicals.Count > 1 ? chemicals.FirstOrDefault(c => !c.crop_input.entity.name.Contains("~1")) : chemicals.FirstOrDefault();

      return _chemicalMapper.Map(chemical, referenceDataContext.product_type);
    }
  }
}
