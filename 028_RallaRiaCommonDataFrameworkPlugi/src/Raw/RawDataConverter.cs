/*
 * Lists a card's contents as flat CardModelItem entries and looks up the stream behind an entry.
 * Listing emits the setup stream, then each log stream, then each field import/export stream, with
 * IDs converted to strings. For profile cards, each profile contributes a Profile entry followed
 * by its own streams. Detail lookup walks the same streams in the same order, matches on that
 * string ID, imports the matching stream and returns it. Listing and lookup each have overloads
 * for profile and non-profile factories.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Raw
{
    public class RawDataConverter : IRawDataConverter
    {
        public List<CardModelItem> GetCardModelItems(string cardPath, IRcdProfileModelFactory profileModelFactory)
        {
            var cardModelItems = new List<CardModelItem>();

            // SelectProfile runs before CreateCardModel on each pass, so each card model is
            // created while its profile is selected.
            foreach (string profile in profileModelFactory.AvailableProfiles)
            {
                profileModelFactory.SelectProfile(profile);
                var cardModel = profileModelFactory.CreateCardModel();

                // Profile entries carry only a name, type and path, and their Id is not set. For
                // example, profiles A and B give: Profile A, then A's streams, then Profile B,
                // then B's streams.
                cardModelItems.Add(new CardModelItem
                {
                    Name = profile,
                    Type = "Profile",
                    Path = cardPath
                });
                
                ConvertStreamsToRawData(cardPath, cardModelItems, cardModel);
            }
            return cardModelItems;
        }

        public List<CardModelItem> GetCardModelItems(string cardPath, IRcdModelFactory modelFactory)
        {
            var cardModelItems = new List<CardModelItem>();
            var cardModel = modelFactory.CreateCardModel();
            ConvertStreamsToRawData(cardPath, cardModelItems, cardModel);
            return cardModelItems;
        }

        /// <summary>
        /// Returns the profile name for a Profile entry, the imported stream for a stream entry, or
        /// null when nothing matches. The first matching profile in AvailableProfiles wins, so a
        /// stream ID shared across profiles resolves to the earlier profile.
        /// </summary>
        public object GetDetails(CardModelItem cardModelItem, IRcdProfileModelFactory profileModelFactory)
        {
            // Return profile
            foreach (string profile in profileModelFactory.AvailableProfiles)
            {
                profileModelFactory.SelectProfile(profile);
                var cardModel = profileModelFactory.CreateCardModel();

                // Profile entries are matched by Name, and this check runs before the profile's
                // streams, which are matched by Id.
                if (cardModelItem.Name == profile)
                {
                    return profile;
                }

                object streamDetails = GetStreamDetails(cardModelItem, cardModel);
                if (streamDetails != null)
                {
                    return streamDetails;
                }
            }

            return null;
        }

        public object GetDetails(CardModelItem cardModelItem, IRcdModelFactory modelFactory)
        {
            var cardModel = modelFactory.CreateCardModel();
            return GetStreamDetails(cardModelItem, cardModel);
        }

        /// <summary>
        /// SetupStream is dereferenced without a null check, so a card model without one throws
        /// here; its entry is always added before any other stream entry.
        /// </summary>
        private static void ConvertStreamsToRawData(string cardPath, List<CardModelItem> cardModelItems, IRcdCardModel cardModel)
        {
            // Setup stream
            cardModelItems.Add(new CardModelItem
            {
                Id = cardModel.SetupStream.ID.ToString(),
                Name = cardModel.SetupStream.Name,
                Type = "SetupStream",
                Path = cardPath
            });

            // Log Streams
            foreach (ILogStream stream in cardModel.LogStreams)
            {
                cardModelItems.Add(new CardModelItem
                {
                    Id = stream.ID.ToString(),
                    Name = stream.Name,
                    Type = "LogStream",
                    Path = cardPath
                });
            }

            // Field import/export streams follow the log streams, and GetStreamDetails searches in
            // this same order.
            foreach (IFieldImportExportStream stream in cardModel.FieldImportExportStreams)
            {
                cardModelItems.Add(new CardModelItem
                {
                    Id = stream.ID.ToString(),
                    Name = stream.Name,
                    Type = "FieldImportExportStream",
                    Path = cardPath
                });
            }
        }

        /// <summary>
        /// Import is called on the matched stream before it is returned, so callers receive loaded
        /// content; when nothing matches, nothing is imported and null is returned.
        /// </summary>
        private static object GetStreamDetails(CardModelItem cardModelItem, IRcdCardModel cardModel)
        {
            // Setup stream
            if (cardModelItem.Id == cardModel.SetupStream.ID.ToString())
            {
                cardModel.SetupStream.Import();
                return cardModel.SetupStream;
            }

            // Log streams
            foreach (ILogStream stream in cardModel.LogStreams)
            {
                if (cardModelItem.Id == stream.ID.ToString())
                {
                    stream.Import();
                    return stream;
                }
            }

            foreach (IFieldImportExportStream stream in cardModel.FieldImportExportStreams)
            {
                if (cardModelItem.Id == stream.ID.ToString())
                {
                    stream.Import();
                    return stream;
                }
            }

            return null;
        }
    }
}
