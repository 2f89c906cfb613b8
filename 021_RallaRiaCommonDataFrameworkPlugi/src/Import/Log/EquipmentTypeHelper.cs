/*
 * Translates a nullable protobuf equipment type into a display name, an implement identifier or a
 * machine identifier, with one fixed value per listed enum member. All three methods follow one
 * pattern: null, members without a case, and members grouped under a case that breaks out of the
 * switch all reach a single default after the switch. The identifiers are constant GUIDs parsed
 * from string literals on every call, so none of the methods ever returns null or Guid.Empty.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class EquipmentTypeHelper : IEquipmentTypeHelper
    {
        /// <summary>
        /// Returns an English display name, which is never null.
        /// </summary>
        public string GetName(EEquipmentType? value)
        {
            if (value != null)
            {
                switch (value)
                {
                    // Spreader, slurry tanker, articulated tractor, both track tractor types and
                    // the undefined vehicle type break out of the switch and get "Unknown", the
                    // same result as null or any member with no case.
                    case EEquipmentType.ET_SPREADER:
                    case EEquipmentType.ET_SLURRY_TANKER:
                    case EEquipmentType.ET_ARTICULATED_TRACTOR:
                    case EEquipmentType.ET_TRACK_TRACTOR:
                    case EEquipmentType.ET_TRACK_TRACTOR_4WD:
                    case EEquipmentType.ET_UNDEFINED_VEHICLE_TYPE:
                        break;

                    case EEquipmentType.ET_COMBINE:
                        return "Combine";
                    case EEquipmentType.ET_COTTON_HARVESTER:
                        return "Cotton Harvester";
                    case EEquipmentType.ET_FORAGE_HARVESTER:
                        return "Forage Harvester";
                    case EEquipmentType.ET_SPRAYER:
                        return "Sprayer";
                    case EEquipmentType.ET_TRACTOR:
                        return "Tractor";
                    case EEquipmentType.ET_OTHER:
                        return "Other";
                    case EEquipmentType.ET_BALER:
                        return "Baler";
                    case EEquipmentType.ET_PLANTER:
                        return "Planter";
                    case EEquipmentType.ET_ROW_CROP_TRACTOR:
                        return "Row Crop Tractor";
                    case EEquipmentType.ET_SEEDER:
                        return "Seeder";
                    case EEquipmentType.ET_TILLAGE:
                        return "Tillage";
                    // The undefined equipment type gets its own label, which is separate from the
                    // "Unknown" fallback.
                    case EEquipmentType.ET_UNDEFINED_EQUIPMENT:
                        return "Undefined Equipment";
                    case EEquipmentType.ET_STEAMER:
                        return "Steamer";
                }
            }

            return "Unknown";
        }

        public Guid GetImplementOutOfBoxId(EEquipmentType? type)
        {
            if (type != null)
            {
                switch (type)
                {
                    // Combine, tractor, spreader, slurry tanker and forage harvester have no
                    // implement id of their own and fall to the default below.
                    case EEquipmentType.ET_COMBINE:
                    case EEquipmentType.ET_TRACTOR:
                    case EEquipmentType.ET_SPREADER:
                    case EEquipmentType.ET_SLURRY_TANKER:
                    case EEquipmentType.ET_FORAGE_HARVESTER:
                        break;
                    case EEquipmentType.ET_BALER:
                        return new Guid("{bc43b404-cc50-41bf-9c44-a675545f72a1}");
                    case EEquipmentType.ET_OTHER:
                        return new Guid("{bcb321b9-521d-4761-9e64-f59816a2ab6b}");
                    case EEquipmentType.ET_PLANTER:
                        return new Guid("{da444c99-a25f-4a8e-99b0-925b4071c601}");
                    case EEquipmentType.ET_ROW_CROP_TRACTOR:
                        return new Guid("{d2b57f21-0410-4a57-91b5-5f81c1189465}");
                    case EEquipmentType.ET_SEEDER:
                        return new Guid("{c19852e3-5acd-43bd-aa6f-8e536ce55275}");
                    case EEquipmentType.ET_SPRAYER:
                        return new Guid("{a29fb2e7-c75d-4521-91fa-c9a4311c5f53}");
                    case EEquipmentType.ET_TILLAGE:
                        return new Guid("{cd805caf-9b07-4943-8ddb-4d46fe4a306a}");
                    case EEquipmentType.ET_UNDEFINED_EQUIPMENT:
                        return new Guid("{392661ef-7ad2-46fc-aca8-1786e2c839a0}");
                    case EEquipmentType.ET_COTTON_HARVESTER:
                        return new Guid("{770a906d-84e4-4977-b444-3b6a76054152}");
                    case EEquipmentType.ET_STEAMER:
                        return new Guid("{0134d36d-f4bc-47da-9350-a2fa00844cc9}");
                }
            }

            // The default is the same GUID as ET_UNDEFINED_EQUIPMENT, so null, unlisted members
            // and the grouped cases above all return that identifier.
            return new Guid("{392661ef-7ad2-46fc-aca8-1786e2c839a0}");
        }

        /// <summary>
        /// Besides ET_OTHER, only combine, cotton harvester, forage harvester, sprayer and tractor
        /// get a distinct machine id; every other member reaches the default.
        /// </summary>
        public Guid GetMachineOutOfBoxId(EEquipmentType? type)
        {
            if (type != null)
            {
                switch (type)
                {
                    case EEquipmentType.ET_COMBINE:
                        return new Guid("{d8dce5b0-cc8d-4c34-afac-27d93793bd86}");
                    case EEquipmentType.ET_COTTON_HARVESTER:
                        return new Guid("{574705bc-c7d5-4a07-9501-5515d02268ec}");
                    case EEquipmentType.ET_FORAGE_HARVESTER:
                        return new Guid("{99edf0e0-4abb-42d3-9798-327439a39c38}");
                    case EEquipmentType.ET_SPRAYER:
                        return new Guid("{6cf945ec-9e62-4bcc-a402-41d917bd906c}");
                    case EEquipmentType.ET_TRACTOR:
                        return new Guid("{82115264-9385-460c-bfbe-177a59445fd9}");
                    case EEquipmentType.ET_SPREADER:
                    // Spreader and seeder break out explicitly and so return the same value as an
                    // unlisted member such as planter or baler.
                    case EEquipmentType.ET_SEEDER:
                        break;
                    case EEquipmentType.ET_OTHER:
                        return new Guid("{502355a9-53fa-4b08-99e6-ec1f5aefab31}");
                }
            }

            // The default equals the ET_OTHER value, so ET_OTHER, null, spreader, seeder and every
            // unlisted member all return one identical GUID.
            return new Guid("{502355a9-53fa-4b08-99e6-ec1f5aefab31}");
        }
    }
}
