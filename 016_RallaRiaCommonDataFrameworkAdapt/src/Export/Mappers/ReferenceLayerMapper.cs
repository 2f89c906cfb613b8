/*
 * Builds the ADAPT reference layers for a setup model by joining two mappers' results. The flag
 * session mapper and the variety locator mapper each receive the same setup model and catalog. A
 * null setup model returns an empty list without calling either mapper.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ReferenceLayer = AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers.ReferenceLayer;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
   public class ReferenceLayerMapper : IReferenceLayerMapper
   {
      private readonly IVarietyLocatorMapper _varietyLocatorMapper;
      private readonly IFlagSessionMapper _flagSessionMapper;

      public ReferenceLayerMapper() : this(new VarietyLocatorMapper(), new FlagSessionMapper())
      {
      }

      public ReferenceLayerMapper(IVarietyLocatorMapper varietyLocatorMapper, IFlagSessionMapper flagSessionMapper)
      {
         _varietyLocatorMapper = varietyLocatorMapper;
         _flagSessionMapper = flagSessionMapper;
      }

      public IEnumerable<ReferenceLayer> Map(ISetupModel setupModel, Catalog catalog)
      {
         var output = new List<ReferenceLayer>();

         if (setupModel == null) return output;

         // Flag-session layers are added first, so they always come before the variety-locator
         // layers in the output.
         output.AddRange(_flagSessionMapper.Map(setupModel, catalog).ToList());
         output.AddRange(_varietyLocatorMapper.Map(setupModel, catalog));


         return output;
      }

   }
}
