/*
 * Keeps a registry of crop records. Each constructed Crop stores its attributes and registers
 * itself in three static collections: a map by numeric id, a map by upper-cased token, and the
 * ordered AllCrops list. The static FromId and FromToken methods read back from the two maps, and
 * Translate turns a crop's token into a localized name through a resource manager. The many static
 * readonly Crop fields expose individual crops by name. Because the constructor writes into the
 * shared collections, those collections must already exist when the first crop is built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using com.welvelia.galvotix.data;

namespace com.welvelia.galvotix.data
{
    public partial class Crop
    {
        /// <summary>
        /// Resource lookups go to the "data.Crop" resources in the assembly that holds the Literals
        /// type. Each crop's Token is used as the resource key, so every token needs a matching
        /// entry for Translate to find a name.
        /// </summary>
        private static readonly ResourceManager Translations = new ResourceManager("data.Crop", typeof(Literals).Assembly);

        /// <summary>
        /// Filled only by the constructor and read only by FromId. Assignment goes through the
        /// indexer, so a second crop built with an id already present replaces the first one here
        /// instead of throwing.
        /// </summary>
        private static readonly Dictionary<long, Crop> ById = new Dictionary<long, Crop>();
        /// <summary>
        /// Keys are upper-cased tokens, which makes FromToken case-insensitive. Two tokens that
        /// differ only in letter case share one key, and the crop built later wins.
        /// </summary>
        private static readonly Dictionary<string, Crop> ByToken = new Dictionary<string, Crop>();

        /// <summary>
        /// These fields are static readonly, so they can be assigned only while the type is being
        /// statically initialized. Each of them registers in the maps and in AllCrops only if it is
        /// created through the constructor.
        /// </summary>
        public static readonly Crop None;
        public static readonly Crop Alfalfa;
        public static readonly Crop Barley;
        public static readonly Crop EdibleBeans;
        public static readonly Crop NavyBeans;
        public static readonly Crop Canola;
        public static readonly Crop Flax;
        public static readonly Crop GrassSeeds;
        public static readonly Crop Lentils;
        public static readonly Crop Millet;
        public static readonly Crop Mustard;
        public static readonly Crop Oats;
        public static readonly Crop PeasBlackEyed;
        public static readonly Crop PeasField;
        public static readonly Crop PopcornYellow;
        public static readonly Crop PopcornWhite;
        public static readonly Crop RapeSeed;
        public static readonly Crop RiceLong;
        public static readonly Crop RiceMedium;
        public static readonly Crop Rye;
        public static readonly Crop Safflower;
        public static readonly Crop Sorghum;
        public static readonly Crop SunflowerOil;
        public static readonly Crop SunflowerStripe;
        public static readonly Crop WheatDurum;
        public static readonly Crop WheatHrdRdSpr;
        public static readonly Crop WheatHrdRdWtr;
        public static readonly Crop WheatSftRdWtr;
        public static readonly Crop WheatWhite;
        public static readonly Crop Chickpeas;
        public static readonly Crop Lupins;
        public static readonly Crop BarleyEuroSpr;
        public static readonly Crop BarleyEuroWtr;
        public static readonly Crop BarleyEuro6;
        public static readonly Crop CornEuro;
        public static readonly Crop OatsEuro;
        public static readonly Crop PeasEuro;
        public static readonly Crop PopcornEuro;
        public static readonly Crop RapeSeedEInd;
        public static readonly Crop RyeEuro;
        public static readonly Crop SunflowerEInd;
        public static readonly Crop SunflowerEOil;
        public static readonly Crop TriticaleEuro;
        public static readonly Crop WheatEuroFeed;
        public static readonly Crop WheatEuroWtr;
        public static readonly Crop RapeSeedEOil;
        public static readonly Crop Asparagus;
        public static readonly Crop Balm;
        public static readonly Crop Beets;
        public static readonly Crop BelgianEndive;
        public static readonly Crop BroadBeans;
        public static readonly Crop Broccoli;
        public static readonly Crop BrusselsSprouts;
        public static readonly Crop Buckwheat;
        public static readonly Crop CabbageLettuce;
        public static readonly Crop CarawaySeed;
        public static readonly Crop Carrots;
        public static readonly Crop CastorBeans;
        public static readonly Crop Cauliflower;
        public static readonly Crop Celery;
        public static readonly Crop Chervil;
        public static readonly Crop Chicory;
        public static readonly Crop ChineseCabbage;
        public static readonly Crop Clover;
        public static readonly Crop CornSilage;
        public static readonly Crop CornCobMix;
        public static readonly Crop CornSalad;
        public static readonly Crop Crambe;
        public static readonly Crop Cucumber;
        public static readonly Crop DigitalisLanate;
        public static readonly Crop Dill;
        public static readonly Crop ElephantGrass;
        public static readonly Crop Endives;
        public static readonly Crop EnglishRyeGrass;
        public static readonly Crop EveningPrimrose;
        public static readonly Crop FieldMeadowGrass;
        public static readonly Crop FodderBeet;
        public static readonly Crop FrenchBeans;
        public static readonly Crop Gherkin;
        public static readonly Crop Ginseng;
        public static readonly Crop GrainMaize;
        public static readonly Crop GrassForage;
        public static readonly Crop Grassland;
        public static readonly Crop GreenCabbage;
        public static readonly Crop GreenPeas;
        public static readonly Crop HardFescueGrass;
        public static readonly Crop HaricotBeans;
        public static readonly Crop HeadedCabbage;
        public static readonly Crop Hemp;
        public static readonly Crop Hops;
        public static readonly Crop Hypericum;
        public static readonly Crop IcebergSalad;
        public static readonly Crop ItalianRyeGrass;
        public static readonly Crop JerusalemArtichoke;
        public static readonly Crop Kale;
        public static readonly Crop Leek;
        public static readonly Crop Lettuce;
        public static readonly Crop Lucerne;
        public static readonly Crop Lupine;
        public static readonly Crop MarowfatPeas;
        public static readonly Crop Melon;
        public static readonly Crop Mushrooms;
        public static readonly Crop Onions;
        public static readonly Crop Oregano;
        public static readonly Crop Parsley;
        public static readonly Crop Peanuts;
        public static readonly Crop Picklers;
        public static readonly Crop PoppySeed;
        public static readonly Crop PotatoesSweet;
        public static readonly Crop PotatoesForChips;
        public static readonly Crop PotatoesForRetail;
        public static readonly Crop PotatoesForStarch;
        public static readonly Crop Pumpkins;
        public static readonly Crop Radicchio;
        public static readonly Crop Raddice;
        public static readonly Crop RedBeet;
        public static readonly Crop RedCabbage;
        public static readonly Crop RedFescueGrass;
        public static readonly Crop RedKidneyBeans;
        public static readonly Crop Rettich;
        public static readonly Crop Rhubarb;
        public static readonly Crop Salad;
        public static readonly Crop SavoyCabbage;
        public static readonly Crop Scorzonera;
        public static readonly Crop SeedPotatoes;
        public static readonly Crop Sesame;
        public static readonly Crop Shallots;
        public static readonly Crop SilverOnions;
        public static readonly Crop SpearGrass;
        public static readonly Crop Spinach;
        public static readonly Crop Strawberries;
        public static readonly Crop StubbelTuber;
        public static readonly Crop Sugarbeet;
        public static readonly Crop SugarCane;
        public static readonly Crop SugarCorn;
        public static readonly Crop TankardTurnip;
        public static readonly Crop TickBeans;
        public static readonly Crop Tobacco;
        public static readonly Crop Tomatoes;
        public static readonly Crop TuberFennel;
        public static readonly Crop TurnipCabbage;
        public static readonly Crop TurnipRootedCelery;
        public static readonly Crop Vetch;
        public static readonly Crop WhiteBeans;
        public static readonly Crop WhiteCabbage;
        public static readonly Crop WoodCarrot;
        public static readonly Crop SetAside;
        public static readonly Crop Hyracinth;
        public static readonly Crop Tulip;
        public static readonly Crop Narcissus;
        public static readonly Crop Gladiolus;
        public static readonly Crop Crocus;
        public static readonly Crop Lily;
        public static readonly Crop Iris;
        public static readonly Crop Dahlia;
        public static readonly Crop Apples;
        public static readonly Crop Pears;
        public static readonly Crop Peaches;
        public static readonly Crop Apricots;
        public static readonly Crop MelonsTree;
        public static readonly Crop Oranges;
        public static readonly Crop Lemons;
        public static readonly Crop Almonds;
        public static readonly Crop Vines;
        public static readonly Crop Olives;
        public static readonly Crop Jalapeno;
        public static readonly Crop Cantaloupe;
        public static readonly Crop Honeydew;
        public static readonly Crop Squash;
        public static readonly Crop GreenBeans;
        public static readonly Crop LimaBeans;
        public static readonly Crop SweetCorn;
        public static readonly Crop CanarySeed;
        public static readonly Crop CornWet;
        public static readonly Crop Soybeans;
        public static readonly Crop Cotton;
        public static readonly Crop BootStageWcs;
        public static readonly Crop EnergyCane;
        public static readonly Crop MungBean;
        public static readonly Crop Sudangrass;
        public static readonly Crop CanolaPolish;
        public static readonly Crop MustardGisilba;
        public static readonly Crop LentilCrimson;
        public static readonly Crop LentilEston;
        public static readonly Crop LentilChilean;
        public static readonly Crop LentilLaird;
        public static readonly Crop PeaTrapper;
        public static readonly Crop UnspecifiedCrop;
        public static readonly Crop Garlic;
        public static readonly Crop Rutabaga;
        public static readonly Crop Macadamia;
        public static readonly Crop Pecan;
        public static readonly Crop Walnut;
        public static readonly Crop Blueberry;
        public static readonly Crop Cranberry;
        public static readonly Crop Raspberry;
        public static readonly Crop Watermelon;
        public static readonly Crop Orchardgrass;
        public static readonly Crop DownyBromegrass;
        public static readonly Crop SmoothBromegrass;
        public static readonly Crop ReedCanaryGrass;
        public static readonly Crop TallFescue;
        public static readonly Crop TimothyGrass;
        public static readonly Crop BermudaGrass;
        public static readonly Crop Festulolium;
        public static readonly Crop GrassClover;
        public static readonly Crop GrassAlfalfa;
        public static readonly Crop ForageMix;
        public static readonly Crop Coffee;
        public static readonly Crop Basil;
        public static readonly Crop Chives;
        public static readonly Crop Coriander;
        public static readonly Crop Zucchini;
        public static readonly Crop Parsnip;
        public static readonly Crop BellPepper;
        public static readonly Crop Quinoa;
        public static readonly Crop CornSeed;
        public static readonly Crop Cherries;
        public static readonly Crop Pineapple;
        public static readonly Crop Spelt;
        public static readonly Crop Einkorn;
        public static readonly Crop Emmer;
        public static readonly Crop Cassava;
        public static readonly Crop Horseradish;
        public static readonly Crop Catnip;
        public static readonly Crop Meadowfoam;
        public static readonly Crop Phacelia;
        public static readonly Crop Fenugreek;
        public static readonly Crop Camassia;
        public static readonly Crop SpiderLilies;
        public static readonly Crop Fritillaria;
        public static readonly Crop Zantedeschia;
        public static readonly Crop Canna;
        public static readonly Crop Montbretia;
        public static readonly Crop Chasmanthe;
        public static readonly Crop OrnamentalAllium;
        public static readonly Crop BokChoy;
        public static readonly Crop GreenOnions;
        public static readonly Crop Arugula;
        public static readonly Crop Bentgrass;
        public static readonly Crop CrimsonClover;
        public static readonly Crop RedClover;
        public static readonly Crop Silvergrass;
        public static readonly Crop Sudex;
        public static readonly Crop Wheat;
        public static readonly Crop Mint;

        /// <summary>
        /// Crops are appended in the order they are constructed, and nothing is ever removed.
        /// Duplicates are not filtered here, unlike the maps. If two crops share id 5, both appear
        /// in this list while FromId(5) returns only the later one. Within a file, static field
        /// initializers run in textual order, and this list and the two maps must be created before
        /// any crop is constructed, because the constructor adds to all three.
        /// </summary>
        public static List<Crop> AllCrops { get; } = new List<Crop>();

        /// <summary>
        /// Every call registers the new instance globally, so building a crop just to compare
        /// values still adds it to ById, ByToken and AllCrops. The list and equipment arguments are
        /// stored as the given references, so later changes by the caller show through the
        /// properties.
        /// </summary>
        public Crop(long id, string token, bool active, DateTime lastModified, int? controllerId, VariableNumberRepresentation weight, VariableNumberRepresentation standardPayableMoisture, List<string> cropUse, int realCrop, bool deprecated, List<string> scientificName, List<string> alsoKnownAs, string growthStateRep, List<EquipmentType> supportedEquipmentType, bool? outOfBox, bool? dryable)
        {
            Id = id;
            Token = token;
            IsActive = active;
            LastModified = lastModified;
            ControllerId = controllerId;
            Weight = weight;
            StandardPayableMoisture = standardPayableMoisture;
            CropUse = cropUse;
            RealCrop = realCrop;
            IsDeprecated = deprecated;
            ScientificName = scientificName;
            AlsoKnownAs = alsoKnownAs;
            GrowthStateRep = growthStateRep;
            SupportedEquipmentType = supportedEquipmentType;
            IsOutOfBox = outOfBox;
            IsDryable = dryable;
            // Registration happens in a fixed order: first by id, then by token, then in the list.
            // A null token makes token.ToUpper() throw after this line has already run. The
            // instance would then sit in ById but in neither ByToken nor AllCrops.
            ById[id] = this;
            // The key is upper-cased, while the stored Token keeps its original case. ToString and
            // Translate use that original spelling.
            ByToken[token.ToUpper()] = this;
            // Added last, so AllCrops holds only crops whose registration in both maps went
            // through.
            AllCrops.Add(this);
        }

        /// <summary>
        /// The value used as the key in ById. It is fixed at construction, so the registry entry
        /// cannot drift from it.
        /// </summary>
        public long Id { get; }
        /// <summary>
        /// Kept exactly as passed in. It serves as the display string from ToString, as the
        /// resource key in Translate, and, upper-cased, as the ByToken key.
        /// </summary>
        public string Token { get; }
        public bool IsActive { get; }
        public DateTime LastModified { get; }
        public int? ControllerId { get; }
        public VariableNumberRepresentation Weight { get; }
        public VariableNumberRepresentation StandardPayableMoisture { get; }
        public List<string> CropUse { get; }
        public int RealCrop { get; }
        public bool IsDeprecated { get; }
        public List<string> ScientificName { get; }
        public List<string> AlsoKnownAs { get; }
        public string GrowthStateRep { get; }
        public List<EquipmentType> SupportedEquipmentType { get; }
        public bool? IsOutOfBox { get; }
        public bool? IsDryable { get; }

        /// <summary>
        /// Returns the token in its original case. A round trip through FromToken(crop.ToString())
        /// therefore resolves to this crop, unless another crop registered later has a token equal
        /// to it when upper-cased.
        /// </summary>
        public override string ToString()
        {
            return Token;
        }

        /// <summary>
        /// The original-case Token is the resource key, not the upper-cased form used by ByToken.
        /// ResourceManager.GetString falls back through parent cultures to the neutral resources,
        /// and when it finds no entry for the key it returns null rather than throwing. Passing a
        /// null culture makes it use the current UI culture.
        /// </summary>
        public string Translate(CultureInfo culture)
        {
            return Translations.GetString(Token, culture);
        }

        /// <summary>
        /// A direct dictionary read, so an id that no constructed crop registered throws
        /// KeyNotFoundException instead of returning null. When ids were duplicated, the result is
        /// the crop constructed last with that id.
        /// </summary>
        public static Crop FromId(long cropId)
        {
            return ById[cropId];
        }

        /// <summary>
        /// The token is upper-cased before lookup, so "abc", "Abc" and "ABC" all resolve to the
        /// crop whose token upper-cases to "ABC". A null token throws NullReferenceException from
        /// ToUpper, and an unknown token throws KeyNotFoundException.
        /// </summary>
        public static Crop FromToken(string token)
        {
            return ByToken[token.ToUpper()];
        }
    }
}
