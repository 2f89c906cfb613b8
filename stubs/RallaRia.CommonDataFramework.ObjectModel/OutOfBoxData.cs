// Stand-in: the out-of-box setup types of the RallaRia object model, with the names their callers look
// up (each with a fixed id made from its kind and name). The crop lists and crop aliases hold no
// entries: the callers name none, and fall back to their own mapping when a crop is not found.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel
{
    public static class OutOfBoxData
    {
        public static List<ImplementType> ImplementTypes { get; } = Names("ImplementType",
            "Planter", "Seeder", "Tillage", "Pull Behind Sprayer", "Liquid Fert. Tool", "NH3 Tool", "Grain Drill", "Dry Spreader",
            "Belt Pickup", "Draper", "Platform", "Corn Head", "Row Crop Head", "Row Units", "Row Dependent", "Row Independent",
            "Boom", "Rotary Ditcher", "Scraper", "Pickup", "Air Cart", "Cart", "Chopping Corn Head", "Rigid Platform",
            "Flexible Draper", "Flex Platform", "Hydraflex Platform", "Unknown Head", "Baler", "Cotton Stripper",
            "Cane Harvester", "Cotton Picker", "Rotary", "Other")
            .Select(n => new ImplementType { Id = n.Id, Name = n.Name, Active = true }).ToList();

        public static List<MachineType> MachineTypes { get; } = Names("MachineType",
            "Tractor", "Combine", "Sprayer", "Cotton Picker", "Cotton Stripper", "Forage Harvester", "Utility Vehicle",
            "Pickup Truck", "Cane Harvester", "Windrower", "Other")
            .Select(n => new MachineType { Id = n.Id, Name = n.Name, Active = true }).ToList();

        /// <summary>"Carrier" is the type of the products that carry a mix.</summary>
        public static List<ProductType> ChemicalTypes { get; } = Names("ChemicalType",
            "Carrier", "Additive", "Fungicide", "Growth Regulator", "Herbicide", "Insecticide", "Nitrogen Stabilizer",
            "Adjuvant", "Defoliant")
            .Select(n => new ProductType { Id = n.Id, Name = n.Name, Active = true, IsCarrier = n.Name == "Carrier" }).ToList();

        public static List<ProductType> FertilizerTypes { get; } = Names("FertilizerType", "Fertilizer", "Manure")
            .Select(n => new ProductType { Id = n.Id, Name = n.Name, Active = true }).ToList();

        public static List<Crop> OriginalCrops { get; } = new List<Crop>();
        public static List<Crop> Crops { get; } = new List<Crop>();

        /// <summary>Crop ids by lower-case alias name; null for a name with no alias.</summary>
        public static CropAliases Alias { get; } = new CropAliases();

        private static IEnumerable<(Guid Id, string Name)> Names(string kind, params string[] names)
        {
            using (var md5 = MD5.Create())
            {
                return names.Select(n => (new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(kind + ":" + n))), n)).ToList();
            }
        }
    }

    public class CropAliases
    {
        private readonly Dictionary<string, string> _aliases = new Dictionary<string, string>();

        public string this[string name] => name != null && _aliases.TryGetValue(name, out var id) ? id : null;

        public void Add(string name, string cropId) => _aliases[name] = cropId;
    }
}
