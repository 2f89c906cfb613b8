/*
 * Converts an ADAPT application data model into an object model: duplicate device element and
 * device model descriptions in the catalog are renamed in place, then the documentation and setup
 * mappers read that same catalog and documents, and the catalog description becomes the profile.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using RallaRia.CommonDataFramework.ObjectModel;
using System.Linq;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	public class Importer : IImporter
	{
		private readonly IDocumentationMapper _documentationMapper;
		private readonly ISetupModelMapper _setupModelMapper;

		/// <summary>
		/// Uses default mapper implementations; the other constructor accepts injected ones.
		/// </summary>
		public Importer() : this(new DocumentationMapper(), new SetupModelMapper())
		{
		}

		public Importer(IDocumentationMapper documentationMapper, ISetupModelMapper setupModelMapper)
		{
			_documentationMapper = documentationMapper;
			_setupModelMapper = setupModelMapper;
		}

		public IObjectModel Map(ApplicationDataModel applicationDataModel)
		{
			// Renaming must run first because both mappers read the mutated catalog.
			RenameDuplicates(applicationDataModel.Catalog);

			return new ObjectModel.ObjectModel
			{
				Documentation = _documentationMapper.Map(applicationDataModel.Catalog, applicationDataModel.Documents, applicationDataModel.Documents?.LoggedData),
				SetupModel = _setupModelMapper.Map(applicationDataModel.Catalog, applicationDataModel.Documents, applicationDataModel.ReferenceLayers),
				Profile = string.IsNullOrEmpty(applicationDataModel.Catalog.Description) ? "Default" : applicationDataModel.Catalog.Description
			};
		}

		private static void RenameDuplicates(Catalog catalog)
		{
			RenameDuplicateImplements(catalog);
			RenameDuplicateModels(catalog);
		}

		private static void RenameDuplicateImplements(Catalog catalog)
		{
			if (catalog.DeviceElements == null)
				return;
			// Only descriptions shared by two or more elements change; for example three elements
			// described "Drill" become "Drill0", "Drill1" and "Drill2" in catalog order.
			var deviceImplements = catalog.DeviceElements.GroupBy(i => i.Description).Where(group => group.Count() > 1).ToList();
			foreach (var inner in deviceImplements)
			{ 
				for (var x = 0; x < inner.Count(); x++)
					inner.ElementAt(x).Description += x.ToString();
			}
		}

		private static void RenameDuplicateModels(Catalog catalog)
		{
			if (catalog.DeviceModels == null)
				return;
			// Models are suffixed separately from elements, so a model and an element can still
			// share a description.
			var deviceModels = catalog.DeviceModels.GroupBy(i => i.Description).Where(group => group.Count() > 1).ToList();
			foreach (var inner in deviceModels)
			{
				for (var x = 0; x < inner.Count(); x++)
					inner.ElementAt(x).Description += x.ToString();
			}
		}
	}
}
