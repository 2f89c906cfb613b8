/*
 * Builds COM implements from a Gen4 setup model. If the COM model already holds an implement with
 * the same GUID, that implement is reused. Otherwise a new one is created and added to the COM
 * model's implement list. Creation copies the common equipment fields and maps the definition. It
 * then finds the implement's model and type by GUID string in the Gen4 model's lists and hands
 * each to its own mapper together with the COM model. Because every new implement is registered,
 * mapping the same GUID again returns the same object rather than a duplicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using C = RallaRia.CommonDataFramework.ObjectModel.Setup;
using G = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
	/// <summary>
	///   Mapping helper for converting the Gen4 implement definition to the COM implement.
	/// </summary>
	public class ImplementMapper : IImplementMapper
	{
		private readonly IEquipmentMapper _equipmentMapper;
		private readonly IImplementDefinitionMapper _implementDefinitionMapper;
		private readonly IImplementModelMapper _implementModelMapper;
		private readonly IImplementTypeMapper _implementTypeMapper;

		public ImplementMapper() 
			: this(new EquipmentMapper(),
			       new ImplementDefinitionMapper(),
			       new ImplementModelMapper(),
			       new ImplementTypeMapper())
		{
		}

		public ImplementMapper(
			IEquipmentMapper equipmentMapper,
			IImplementDefinitionMapper implementDefinitionMapper,
			IImplementModelMapper implementModelMapper,
			IImplementTypeMapper implementTypeMapper)
		{
			_equipmentMapper = equipmentMapper;
			_implementDefinitionMapper = implementDefinitionMapper;
			_implementModelMapper = implementModelMapper;
			_implementTypeMapper = implementTypeMapper;
		}

		public List<C.Implement> Map(G.SetupModel gen4SetupModel, C.ISetupModel comSetupModel)
		{
			// A null Implement list yields an empty list. Entries with a null or empty GUID are
			// dropped here, so the single-item Map never puts null into the result.
			return gen4SetupModel.Implement?
			       .Where(gen4Implement => !string.IsNullOrEmpty(gen4Implement?.StringGuid))
			       .Select(gen4Implement => Map(gen4Implement, gen4SetupModel, comSetupModel))
			       .ToList() ?? new List<C.Implement>();
		}

		public C.Implement Map(G.Implement gen4Implement, G.SetupModel gen4SetupModel, ISetupModel comSetupModel)
		{
			if (string.IsNullOrEmpty(gen4Implement?.StringGuid))
				return null;
			// Guid.Parse throws FormatException on a string that is not a GUID. Looking up before
			// creating is what keeps one COM implement per GUID.
			return comSetupModel.FindImplement(Guid.Parse(gen4Implement.StringGuid)) ??
			       CreateAndAddImplement(gen4Implement, gen4SetupModel, comSetupModel);
		}

		private C.Implement CreateAndAddImplement(G.Implement gen4Implement, G.SetupModel gen4SetupModel, ISetupModel comSetupModel)
		{
			var implement = _equipmentMapper.Map<C.Implement>(gen4Implement);
			implement.ImplementDefinition = _implementDefinitionMapper.Map(gen4Implement.ImplementDefinition, comSetupModel);			
			implement.ImplementModel = MapImplementModel(gen4Implement, comSetupModel, gen4SetupModel);
			implement.ImplementType = MapImplementType(gen4Implement, comSetupModel, gen4SetupModel);
			// The list is created on demand so the first new implement can be added even when the
			// COM model starts with none.
			if (comSetupModel.Implements == null)
				comSetupModel.Implements = new List<C.Implement>();

			comSetupModel.Implements.Add(implement);
			return implement;
		}

		private C.ImplementModel MapImplementModel(G.Implement gen4Implement, ISetupModel comSetupModel, G.SetupModel gen4SetupModel)
		{
			// The match is an exact, case-sensitive string comparison. FirstOrDefault returns null
			// when nothing matches, and that null is passed on to the model mapper unchanged.
			var gen4ImplementModel =
					gen4SetupModel.ImplementModel.FirstOrDefault(x => x.StringGuid == gen4Implement.ImplementModel);
			return _implementModelMapper.Map(gen4ImplementModel, gen4SetupModel, comSetupModel);
		}

		private C.ImplementType MapImplementType(G.Implement gen4Implement, ISetupModel comSetupModel, G.SetupModel gen4SetupModel)
		{
			// This uses the same lookup as the model. The type mapper receives only the COM model,
			// not the Gen4 one.
			var gen4ImplementType =
				gen4SetupModel.ImplementType.FirstOrDefault(
					x => x.StringGuid == gen4Implement.ImplementType);
			return _implementTypeMapper.Map(gen4ImplementType, comSetupModel);

		}
	}
}
