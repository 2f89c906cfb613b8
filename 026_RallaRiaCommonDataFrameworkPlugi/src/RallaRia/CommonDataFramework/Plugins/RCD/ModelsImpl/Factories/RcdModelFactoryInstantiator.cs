/*
 * Picks the concrete model factory for the display described by a DisplayInfo and hands each
 * factory the host id given to the constructor. A GS2 display name is matched first, before the
 * card model type is looked at. Otherwise only the Profile2, Profile3 and Profile4 card model
 * types are accepted, and CreateProfileModelFactory then chooses by display name. Any combination
 * matched by neither step ends in NotSupportedException.
 */
using System;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories
{
    public class RcdModelFactoryInstantiator : IRcdModelFactoryInstantiator
    {
        private readonly Guid _hostId;

        public RcdModelFactoryInstantiator(Guid hostId)
        {
            _hostId = hostId;
        }

        public IRcdModelFactory CreateModelFactory(string cardPath, DisplayInfo displayInfo)
        {
            if (displayInfo.DisplayName == DisplayName.GS2)
            {
                return GS2ModelFactory.Create(cardPath, _hostId, true);
            }

            // Even with an accepted model type, the profile factory still throws for a display
            // name outside its switch.
            if (displayInfo.CardModelType == CardModelType.Profile2 ||
                displayInfo.CardModelType == CardModelType.Profile3 ||
                displayInfo.CardModelType == CardModelType.Profile4)
            {
                return CreateProfileModelFactory(cardPath, displayInfo);
            }

            throw new NotSupportedException("No matching display found.");
        }

        public IRcdProfileModelFactory CreateProfileModelFactory(string cardPath, DisplayInfo displayInfo)
        {
            switch (displayInfo.DisplayName)
            {
                case DisplayName.GS3T:
                    return GS3BModelFactory.Create(cardPath, _hostId, _hostId, true);
                case DisplayName.GS3:
                case DisplayName.GS3HD:
                    return GS3ModelFactory.Create(cardPath, _hostId, _hostId, true);
                case DisplayName.CommandCenter:
                    return CommandCenterModelFactory.Create(cardPath, _hostId, _hostId, true);
                default:
                    throw new NotSupportedException("No matching display found");
            }
        }
    }
}
