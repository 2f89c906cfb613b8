/*
 * Writes one object model into a profile of a card. The profile named by the object model is
 * selected if it already exists and created otherwise. A card model is then created, and an
 * exporter obtained from the mapper factory maps the object model using the display info given at
 * construction. Object models without a setup model are skipped entirely.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper
{
    public class ProfileModelExporter : IProfileModelExporter
    {
        private readonly DisplayInfo _displayInfo;

        /// <summary>
        /// Used when the object model's Profile is null, empty or whitespace.
        /// </summary>
        public const string DefaultProfileName = "Default";

        public ProfileModelExporter(DisplayInfo targetDisplay)
        {
            _displayInfo = targetDisplay;
        }

        public void Export(IRcdProfileModelFactory factory, IMapperFactory mapperFactory, IObjectModel objectModel)
        {
            if (objectModel.SetupModel != null)
            {
                var profileName = GetProfileName(objectModel);
                // The lookup and creation below use the value ModelUtil.RemoveReservedProfileNames
                // returns, not the raw name.
                profileName = ModelUtil.RemoveReservedProfileNames(profileName);
                if (factory.AvailableProfiles.Contains(profileName))
                    factory.SelectProfile(profileName);
                else
                    factory.CreateProfile(profileName);

                MapAndExport(factory, mapperFactory, objectModel);
            }
        }

        private void MapAndExport(IRcdProfileModelFactory factory, IMapperFactory mapperFactory, IObjectModel objectModel)
        {
            // The card model is created after the profile is selected or created and before the
            // exporter is obtained.
            factory.CreateCardModel();
            GetObjectModelMapper(factory, mapperFactory).Map(objectModel, _displayInfo);
        }

        private IObjectModelExporter GetObjectModelMapper(IRcdProfileModelFactory factory, IMapperFactory mapperFactory)
        {
            return mapperFactory.CreateObjectModelExporter(factory);
        }

        private string GetProfileName(IObjectModel objectModel)
        {
            var profileName = DefaultProfileName;
            // For example, a Profile of "  " gives "Default", while a Profile of "North" is kept
            // as "North".
            if (!string.IsNullOrWhiteSpace(objectModel.Profile))
                profileName = objectModel.Profile;
            return profileName;
        }
    }
}
