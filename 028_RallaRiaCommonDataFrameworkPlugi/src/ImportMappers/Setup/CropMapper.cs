/*
 * Converts imported crops into framework Crop objects without consulting or changing the setup
 * model's collections; the model only supplies the unit-of-measure system for numeric conversion.
 * Every call therefore returns a new Crop, even for a crop mapped before.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using Crop = RallaRia.CommonDataFramework.ObjectModel.Setup.Crop;


namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public class CropMapper : ICropMapper
	{
		private readonly EntityMapper _entityMapper;

		public CropMapper()
		{
			_entityMapper = new EntityMapper();
		}

		public IList<Crop> Map(IList<ICrop> crops, ISetupModel cdfSetup)
		{
			if (crops == null) {
				return new List<Crop>();
			}

			// Map each of the crops and add it the result
			return crops.Select(crop => Map(crop, cdfSetup)).ToList();
		}

		public Crop Map(ICrop crop, ISetupModel cdfSetup)
		{
			if (crop == null) {
				return null;
			}

			var cdfCrop = _entityMapper.Map<Crop>(crop);

			// Weight and StandardPayableMoisture both go through NumberConverter with the setup's
			// unit system, so they follow the model's unit settings.
			cdfCrop.Weight = NumberConverter.Convert(crop.Weight, cdfSetup.UnitOfMeasureSystem);

			cdfCrop.LegacyId = crop.LegacyTag;
			cdfCrop.LegacyIdSpecified = true;

			cdfCrop.StandardPayableMoisture = NumberConverter.Convert(crop.StandardPayableMoisture, cdfSetup.UnitOfMeasureSystem);

			return cdfCrop;
		}
	}
}
