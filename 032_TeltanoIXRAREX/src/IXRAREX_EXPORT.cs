/*
 * Writes farm field data into a card through the CNHV2 card API. Fields come either from a JSON
 * file or from a list, and they are grouped into growers, farms and fields. Each field's
 * boundaries, headlands, prescriptions and guidance lines are added as setup objects. The three
 * ExportCN1 overloads all lead to the last one, which checks a license and opens a setup card on
 * the target folder; for a path ending in .cn1 it first copies the existing card's contents in
 * through CopyCardContents. After WriteCard, the .cn1 case moves task files and the written card
 * folder back onto the target path, while static state such as LCurvesNames and the datum settings
 * is shared by every section of an export.
 */
using AGK_Translation_Loader;
using BelviTia;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Teltano.FieldData;
using Teltano.Licensing;
using Teltano.Utils;

namespace Teltano.IXRAREX
{
    /// <summary>
    /// Every member is static, so datumApply, authorized and LCurvesNames keep their values between
    /// calls and are shared by all callers in the process.
    /// </summary>
    public class IXRAREX_EXPORT
    {
        /// <summary>
        /// Chooses the form, the usage and the localized name of the prescription product.
        /// NOTDEFINED, which the five-argument overload passes, is handled exactly like SEED in
        /// both switches of ExportCN1.
        /// </summary>
        public enum ProductType
        {
            NOTDEFINED = 0,
            LIQUID = 1,
            DRY = 2,
            SEED = 3,
        };
        /// <summary>
        /// Separator used only by LeCodigo to split a code into its three parts.
        /// </summary>
        static char _separador = '#';
        /// <summary>
        /// EPSG code written into every datum that ExportCN1 creates; 4326 is the EPSG code for WGS
        /// 84 geographic coordinates.
        /// </summary>
        static double datumNumber = 4326;
        /// <summary>
        /// When false, no datum object is created for boundaries, headlands or guidance lines. It
        /// is internal, so other code in the assembly can switch it, and the value persists across
        /// exports.
        /// </summary>
        internal static bool datumApply = true;
        /// <summary>
        /// Name list used by the adaptive, AB-curve and AB-line sections to detect repeated names.
        /// Each section replaces it with a new list before use, so names are only compared within
        /// one section of one field.
        /// </summary>
        static List<string> LCurvesNames = new List<string>();

        public static Exception _exception;
        /// <summary>
        /// Result of the latest license check in ExportCN1. It is set before any file work and
        /// stays false when validation fails.
        /// </summary>
        public static bool authorized { get; private set; }

        /// <summary>
        /// Export data to a CN1 card file
        /// </summary>
        /// <param name="secret">Token to authenticate user license with IXRAREXTools assembly</param>
        /// <param name="cardPath">Path to export the CN1 card file</param>
        /// <param name="ipts">If IPTS is set to true, points that are distant than the DMAX will be interpolated</param>
        /// <param name="DMAX">DMAX value in meters.</param>
        /// <param name="jsonFile">String path to the json file that will be exported to CN1 card</param>
        public static bool ExportCN1(string secret, string cardPath, bool ipts, double DMAX, string jsonFile)
        {
            // The whole file is read and deserialized in one step. An unreadable file or invalid
            // JSON throws here, before the license check and outside ExportCN1's catch, so the
            // caller gets the exception instead of a false result.
            List<Field> LFields = JsonConvert.DeserializeObject<List<Field>>(File.ReadAllText(jsonFile));
            return ExportCN1(secret, cardPath, ipts, DMAX, LFields);
        }

        /// <summary>
        /// Export data to a CN1 card file
        /// </summary>
        /// <param name="secret">Token to authenticate user license with IXRAREXTools assembly</param>
        /// <param name="cardPath">Path to export the CN1 card file</param>
        /// <param name="ipts">If IPTS is set to true, points that are distant than the DMAX will be interpolated</param>
        /// <param name="DMAX">DMAX value in meters.</param>
        /// <param name="LFields">List of Fields that will be exporte</param>
        public static bool ExportCN1(string secret, string cardPath, bool ipts, double DMAX, List<Field> LFields)
        {
            // Passes ProductType.NOTDEFINED, so prescriptions from this overload get the seed
            // product.
            return ExportCN1(secret, cardPath, ipts, DMAX, LFields, ProductType.NOTDEFINED);
        }
        public static bool ExportCN1(string secret, string cardPath, bool ipts, double DMAX, List<Field> LFields, ProductType productType)
        {
            // A DMAX below 1 turns interpolation off whatever ipts says. For example, DMAX 0.5
            // with ipts true writes the guidance points unchanged.
            if (DMAX < 1)
            {
                ipts = false;
            }
            bool CN1 = false;
            // The .cn1 suffix decides two things: whether an existing card at cardPath is merged
            // in, and whether the written card folder is flattened onto cardPath afterwards. The
            // test ignores case, so "Card.CN1" also matches. cardPath is still treated as a
            // directory.
            if (cardPath.EndsWith(".cn1", StringComparison.InvariantCultureIgnoreCase))
            {
                CN1 = true;
            }
            ICNHV2SetupCard IXRAREXCard = null;
            try
            {
                // The license is validated before any input is checked, so an unlicensed call
                // fails even with an empty list. A failed check rethrows the provider's stored
                // exception, and the outer catch turns it into an alert and a false result.
                LicenseProvider.Initialize(secret, "");
                authorized = LicenseProvider.ValidateFeature("IXRAREX-EXP", new string[] { });
                if (!authorized)
                {
                    throw LicenseProvider.exception;
                }

                // An empty list returns false with no alert and without touching the disk; this
                // happens only after the license check has passed.
                if (LFields.Count == 0)
                {
                    return false;
                }

                // The merged list replaces the local reference here. Everything below, including
                // the name lookup in CopyCardContents, works on this merged list.
                LFields = LFields.MergeRepeatedFields();

                // Creates the writable setup card from the shared license key. If the factory
                // leaves the card null, the failure is reported as a structure error through the
                // outer catch.
                CNHV2ClassFactory.CreateInstanceLic(Utils_Export._lic_key, out IXRAREXCard);
                if (IXRAREXCard == null)
                {
                    throw new Exception(I18n.TXT("@IXRAREX_Gravacao_ErroEstrutura"));
                }

                // cardPath is used as a folder even when it ends in .cn1. It is created when
                // missing, and a failure to create it is rethrown with the folder path added to
                // the message.
                DirectoryInfo di = new DirectoryInfo(cardPath);
                if (!di.Exists)
                {
                    try
                    {
                        di.Create();
                    }
                    catch
                    {
                        throw new Exception(I18n.TXT("@IXRAREX_Gravacao_ErroDiretorio") + " \"" + di + "\"");
                    }
                }

                // Keeps the caller's target path. In the AgroCAD host, cardPath may be redirected
                // to a work folder below, and the result is copied back to this path after
                // writing.
                string pathAgroCad = cardPath;

                // Under AgroCAD the card is built away from the target. For a drive root such as
                // "D:\" a random subfolder "D:\<random>" is used. For a folder directly under the
                // root, such as "D:\Card" (whose parent equals the root), the work folder becomes
                // "D:\<random>\Card". Deeper paths are used in place.
                if (Utils.Assembly.IsAgroCAD())
                {

                    string agroCAD = di.Parent?.FullName;

                    if (Path.GetPathRoot(cardPath) == cardPath)
                    {
                        // The random subfolder is created at once, so OpenCard and WriteCard work
                        // inside it and nothing is written to the root itself until the final copy
                        // back.
                        cardPath = Path.Combine(cardPath, Path.GetRandomFileName());
                        di = new DirectoryInfo(cardPath);
                        di.Create();
                    }
                    else if (Path.GetPathRoot(cardPath) == agroCAD)
                    {
                        cardPath = Path.Combine(agroCAD, Path.GetRandomFileName(), di.Name);
                        di = new DirectoryInfo(cardPath);
                        di.Create();
                        // The current target contents, such as a card already there, are copied
                        // into the work folder so that the .cn1 merge below finds them.
                        Teltano.IO.IO.CopyFilesRecursively(pathAgroCad, cardPath);
                    }
                }

                // di.FullName names the same folder as cardPath, including after any redirection
                // above.
                IXRAREXCard.OpenCard(di.FullName);

                // For a .cn1 target, the existing card in that folder is opened and its data is
                // copied into the setup card before any new data. This way the new fields are
                // matched against, and added to, what the card already holds.
                if (CN1)
                {
                    ICNHV2Card existingCard;
                    CNHV2ClassFactory.CreateInstanceLic(Utils_Export._lic_key, out existingCard);
                    existingCard.OpenCard(cardPath);
                    CopyCardContents(IXRAREXCard, existingCard, LFields);
                }

                // Fields are handled in list order. Each one is placed under its grower and farm,
                // and its sections are then written in a fixed order: product and prescription,
                // external boundaries, external headlands, internal boundaries, internal
                // headlands, adaptive curves, AB curves, AB lines.
                for (int i = 0; i < LFields.Count; i++) // Passa por cada campo
                {
                    Field field = LFields[i];
                    string growerName = field.ClientName;
                    string farmName = field.FarmName;
                    string fieldName = field.FieldName;

                    // Names are cut to 18 characters before matching and writing, so two names
                    // that share their first 18 characters land on the same grower, farm or field.
                    // These Length reads need non-null names; a null one raises an exception that
                    // ends the export through the outer catch.
                    if (growerName.Length > 18)
                    {
                        growerName = growerName.Substring(0, 18);
                    }
                    if (farmName.Length > 18)
                    {
                        farmName = farmName.Substring(0, 18);
                    }
                    if (fieldName.Length > 18)
                    {
                        fieldName = fieldName.Substring(0, 18);
                    }

                    // Bracketed label, such as "[G]-[F]-[T]", that appears in every section's
                    // error alert to identify the field.
                    string fieldLocal = "[" + growerName + "]-[" + farmName + "]-[" + fieldName + "]";


                    // A field with any empty name is skipped silently, and nothing is written for
                    // it. The non-short-circuit | evaluates all three tests.
                    if (!(string.IsNullOrEmpty(growerName) | string.IsNullOrEmpty(farmName) | string.IsNullOrEmpty(fieldName)))
                    {
                        ICNHV2SetupGrower growerCN = null;
                        string CNGrowerSUID = string.Empty;
                        // Growers are matched by name, ignoring case, and the first match is
                        // reused along with its SUID. Otherwise a new grower with a fresh SUID is
                        // added. Growers copied from an existing card are part of this search.
                        foreach (ICNHV2SetupGrower grower in IXRAREXCard.SetupGrowerCollection)
                        {
                            if (grower.Name.Equals(growerName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                growerCN = grower;
                                CNGrowerSUID = grower.SUID;
                                break;
                            }
                        }
                        if (growerCN == null)
                        {
                            CNGrowerSUID = V2_SUID.GenerateSUID();
                            IXRAREXCard.SetupGrowerCollection.NewSetupGrower(out growerCN, CNGrowerSUID);
                            growerCN.Name = growerName;
                        }

                        ICNHV2SetupFarm farmCN = null;
                        string CNFarmSUID = string.Empty;
                        // A farm is reused only when both its name and its grower SUID match, so
                        // the same farm name under two growers gives two farms. A new farm is
                        // linked to the grower found or created above.
                        foreach (ICNHV2SetupFarm farm in IXRAREXCard.SetupFarmCollection)
                        {
                            if (farm.Name.Equals(farmName, StringComparison.InvariantCultureIgnoreCase) && farm.GrowerSUID == CNGrowerSUID)
                            {
                                farmCN = farm;
                                CNFarmSUID = farm.SUID;
                                break;
                            }
                        }
                        if (farmCN == null)
                        {
                            CNFarmSUID = V2_SUID.GenerateSUID();
                            IXRAREXCard.SetupFarmCollection.NewSetupFarm(out farmCN, CNFarmSUID);
                            farmCN.SetupGrower = growerCN;
                            farmCN.Name = farmName;
                        }

                        ICNHV2SetupField fieldCN = null;
                        string CNFieldSUID = string.Empty;

                        // Fields are searched only within the chosen farm's collection, by name
                        // and ignoring case. A match, such as a field copied from an existing
                        // card, receives the new sections on top of whatever it already holds.
                        foreach (ICNHV2SetupField fieldCand in farmCN.SetupFieldCollection)
                        {
                            if (fieldCand.Name.Equals(fieldName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                fieldCN = fieldCand;
                                CNFieldSUID = fieldCand.SUID;
                                break;
                            }
                        }
                        if (fieldCN == null)
                        {
                            CNFieldSUID = V2_SUID.GenerateSUID();
                            farmCN.SetupFieldCollection.NewSetupField(out fieldCN, CNFieldSUID);
                            fieldCN.Name = fieldName;
                        }
                        bool hasExtBnd = false;
                        bool hasExtHeadland = false;
                        bool hasIntBnd = false;
                        bool hasIntHeadland = false;
                        bool hasAdaptive = false;
                        bool hasGPS1 = false;
                        bool hasABCurves = false;
                        bool hasPrescriptions = false;

                        // A null list counts as having no items here, because null > 0 is false.
                        if (field.Adaptives?.Count > 0)
                        {
                            hasAdaptive = true;
                        }
                        if (field.ABLines?.Count > 0)
                        {
                            hasGPS1 = true;
                        }
                        if (field.ABCurves?.Count > 0)
                        {
                            hasABCurves = true;
                        }

                        List<Boundary> LExtBnds = new List<Boundary>();
                        List<Boundary> LIntBnds = new List<Boundary>();
                        List<Headland> LExtHeadlands = new List<Headland>();
                        List<Headland> LIntHeadlands = new List<Headland>();

                        // If field.Boundaries is null, the list is taken as empty. The same
                        // applies to the headland and internal lists.
                        LExtBnds = field.Boundaries?.Where(x => x.Type == Boundary.BoundaryType.EXTERNAL)?.ToList() ?? new List<Boundary>();

                        if (LExtBnds.Count > 0)
                        {
                            hasExtBnd = true;
                            // Headlands are examined only when the field has at least one external
                            // boundary, so a field without one gets no external headlands written.
                            // The same rule applies to internal headlands and internal boundaries.
                            LExtHeadlands = field.Headlands?.Where(x => x.Type == Boundary.BoundaryType.EXTERNAL)?.ToList() ?? new List<Headland>();
                            if (LExtHeadlands.Count > 0)
                            {
                                hasExtHeadland = true;    
                            }
                            // A prescription is built only when some boundary has a rate above
                            // zero. Once it exists, boundaries without a rate still get rate-0
                            // polygons in it.
                            if (LExtBnds.Count(x=>x.Rate != null && x.Rate.Value >0) > 0)
                            {
                                hasPrescriptions = true;
                            }
                        }
                        LIntBnds = field.Boundaries?.Where(x => x.Type == Boundary.BoundaryType.INTERNAL)?.ToList() ?? new List<Boundary>();

                        if (LIntBnds.Count > 0)
                        {
                            hasIntBnd = true;
                            LIntHeadlands = field.Headlands?.Where(x => x.Type == Boundary.BoundaryType.INTERNAL)?.ToList() ?? new List<Headland>();
                            if (LIntHeadlands.Count > 0)
                            {
                                hasIntHeadland = true;
                            }
                            if (LIntBnds.Count(x => x.Rate != null && x.Rate.Value > 0) > 0)
                            {
                                hasPrescriptions = true;
                            }
                        }

                        // Stays null when there are no prescriptions; every later use is guarded
                        // by hasPrescriptions.
                        ICNHV2SetupPrescription prescription = null;
                        //Produto
                        if (hasPrescriptions)
                        {
                            string bndName = string.Empty;

                            // Localized product name used to look for an existing product on the
                            // card. SEED and NOTDEFINED share the same name.
                            switch (productType)
                            {
                                case ProductType.SEED:
                                case ProductType.NOTDEFINED:
                                    bndName = I18n.TXT("@ProductSEED");
                                    break;
                                case ProductType.LIQUID:
                                    bndName = I18n.TXT("@ProductSPRAY");
                                    break;
                                case ProductType.DRY:
                                    bndName = I18n.TXT("@ProductSPREAD");
                                    break;
                                default:
                                    break;
                            }

                            ICNHV2SetupProduct product = null;
                            // IsProductInColl fills product when the card already has one under
                            // that name, for example one copied from an existing card. Otherwise a
                            // new product is created with a fresh SUID and the form, usage and
                            // name for the type.
                            IXRAREXCard.SetupProductCollection.IsProductInColl(bndName, ref product);

                            ICNHV2SetupProduct setProduct = null;
                            string setProductSUID = string.Empty;
                            if (product == null)
                            {
                                setProductSUID = V2_SUID.GenerateSUID();
                                IXRAREXCard.SetupProductCollection.NewSetupProduct(out setProduct, setProductSUID);

                                switch (productType)
                                {
                                    case ProductType.SEED:
                                    case ProductType.NOTDEFINED:
                                        setProduct.Form = CNHV2ProductForm.CNHV2ProductFormSeed;
                                        setProduct.Usage = CNHV2ProductUsage.CNHV2ProductUsageSeedPlant;
                                        setProduct.Name = I18n.TXT("@ProductSEED");
                                        break;
                                    case ProductType.LIQUID:
                                        setProduct.Form = CNHV2ProductForm.CNHV2ProductFormLiquid;
                                        setProduct.Usage = CNHV2ProductUsage.CNHV2ProductUsageGeneric;
                                        setProduct.Name = I18n.TXT("@ProductSPRAY");
                                        break;
                                    case ProductType.DRY:
                                        setProduct.Form = CNHV2ProductForm.CNHV2ProductFormDryGranular;
                                        setProduct.Usage = CNHV2ProductUsage.CNHV2ProductUsageFertilizer;
                                        setProduct.Name = I18n.TXT("@ProductSPREAD");
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                setProduct = product;
                                setProductSUID = product.SUID;
                            }

                            // One prescription per field, with a fresh SUID, named after the field
                            // and tied to the product's SUID and form. Every boundary polygon
                            // written below adds a rate polygon to it.
                            prescription = fieldCN.SetupPrescriptionCollection.NewPrescription(V2_SUID.GenerateSUID());
                            prescription.Name = (fieldCN.Name);
                            prescription.ProductSUID = (setProductSUID);
                            prescription.ProductForm = (setProduct.Form);
                        }

                        #region Limite Externo
                        // Each external boundary becomes an outer polygon of the field boundary. A
                        // failure anywhere in this block shows an alert, clears hasExtBnd and lets
                        // the other sections go on. The internal-boundary section reads hasExtBnd,
                        // so this block must run before it.
                        if (hasExtBnd)
                        {
                            try
                            {

                                int bndIndex = 0;
                                ICNHV2SetupBoundary CNFieldBnd = fieldCN.SetupBoundary;

                                // bndName starts as the localized default and is not reset for
                                // each boundary, so an unnamed boundary takes the name of the last
                                // named one before it. For example, names "A" then "" give "A" and
                                // "A".
                                string bndName = I18n.TXT("@IXRAREX_Gravacao_LimiteExt_Nome");
                                double area = 0;
                                for (int j = 0, count = LExtBnds.Count; j < count; j++) //Itera por cada boundary dentro do campo
                                {
                                    Boundary _b = LExtBnds[j];

                                    bndIndex++;
                                    // Every external boundary adds its own outer polygon to the
                                    // single SetupBoundary of the field, so two external
                                    // boundaries give two outer rings.
                                    ICNHV2SetupBoundaryPolygon spatialPolygon = CNFieldBnd.NewSetupBoundaryPolygon(CNHV2PolygonType.CNHV2PolygonTypePolygonOuter);
                                    string boundaryName = _b.Name;

                                    if (!string.IsNullOrEmpty(boundaryName))
                                    {
                                        bndName = boundaryName;
                                    }

                                    spatialPolygon.Name = (bndName);

                                    // The field area sums each boundary's stored Area when it is
                                    // positive, and otherwise the value from Points.Area(). For
                                    // example, a stored 12.5 plus a boundary with Area 0 whose
                                    // points give 3 yields 15.5. The sum replaces any area copied
                                    // from an existing card.
                                    if(_b.Area > 0)
                                    {
                                        area += _b.Area;
                                    }
                                    else
                                    {
                                        area += _b.Points.Area();
                                    }

                                    ICNHV2SpatialPointColl CNSpatialPointCollectionExt = spatialPolygon.SpatialPolygon.SpatialPointCollection;

                                    ICNHV2SpatialPolygon setupPolygonPrescription = null;
                                    ICNHV2SpatialPointColl setupPolygonPrescriptionPointColl = null;

                                    if (hasPrescriptions)
                                    {
                                        if (_b.Rate.HasValue)
                                        {
                                            // The rate is divided by 10000 before it is stored on
                                            // the polygon; a Rate of 25000 becomes 2.5. A boundary
                                            // without a rate gets a rate-0 polygon, so its shape
                                            // still appears in the prescription.
                                            setupPolygonPrescription = prescription.NewPolygon((_b.Rate.Value/10000));
                                        }
                                        else
                                        {
                                            setupPolygonPrescription = prescription.NewPolygon(0);
                                        }
                                        setupPolygonPrescriptionPointColl = setupPolygonPrescription.SpatialPointCollection;
                                    }
                                    // Closes the ring by appending the first point when the last
                                    // point differs in X or Y. This changes the Points list of the
                                    // input boundary itself. Points[0] needs a non-empty list; an
                                    // empty one ends this section through its catch.
                                    if (_b.Points[0].X != _b.Points.LastOrDefault().X || _b.Points[0].Y != _b.Points.LastOrDefault().Y)
                                    {
                                        _b.Points.Add(_b.Points[0]);
                                    }
                                    for (int k = 0; k < _b.Points.Count; k++) // Passa por cada ponto dentro de um poligono
                                    {
                                        ICNHV2SpatialPoint NewPoint;
                                        // Points are passed as (Y, X). CopyCardContents shows that
                                        // NewPoint takes latitude first, so Y is latitude and X is
                                        // longitude. The same point also goes into the rate
                                        // polygon, so both polygons carry the same points.
                                        CNSpatialPointCollectionExt.NewPoint(_b.Points[k].Y, _b.Points[k].X, out NewPoint);

                                        if (hasPrescriptions)
                                        {
                                            setupPolygonPrescriptionPointColl.NewPoint(_b.Points[k].Y, _b.Points[k].X, out NewPoint);
                                        }
                                    }
                                }
                                // The datum is created once, after all polygons are added, on the
                                // field's SetupBoundary. The headland and internal sections call
                                // CreateDatum again on that same object.
                                if (datumApply)
                                {
                                    ICNHV2SetupDatum setupDatum = CNFieldBnd.CreateDatum();
                                    if(setupDatum != null)
                                        setupDatum.EPSG = datumNumber;
                                }
                                fieldCN.Area= area;

                            }
                            catch (System.Exception e)
                            {
                                Msg.Alert(I18n.TXT("@IXRAREX_Gravacao_LimiteExt_Erro") + ":\n\n" + fieldLocal + "\n\n" + e.Message, I18n.TXT("@IXRAREX_Gravacao_Erro"), "OK", "Warning");
                                hasExtBnd = false;
                            }
                        }
                        #endregion
                        #region Cabeceira Externa
                        // External headlands are written as outer polygons of the same field
                        // boundary, with boundary type Other, and they never get prescription
                        // polygons. Their names follow the same carry-over rule as external
                        // boundaries.
                        if (hasExtHeadland)
                        {
                            try
                            {
                                int headlandIndex = 0;
                                ICNHV2SetupBoundary CNFieldHeadland = fieldCN.SetupBoundary;

                                string headlandName = I18n.TXT("@IXRAREX_Gravacao_CabeceiraExt_Nome");
                                
                                for (int j = 0, count = LExtHeadlands.Count; j < count; j++)
                                {
                                    Headland _h = LExtHeadlands[j];
                                    headlandIndex++;

                                    ICNHV2SpatialPointColl CNSpatialPointCollectionExt = null;
                                    ICNHV2SetupBoundaryPolygon spatialPolygon = CNFieldHeadland.NewSetupBoundaryPolygon(CNHV2PolygonType.CNHV2PolygonTypePolygonOuter);
                                    spatialPolygon.BoundaryType = CNHV2BoundaryObstacleType.CNHV2BoundaryObstacleTypeOther;
                                    string headlandAreaName = _h.Name;
                                    if (!string.IsNullOrEmpty(headlandAreaName))
                                    {
                                        headlandName = headlandAreaName;
                                    }

                                    spatialPolygon.Name = (headlandName);
                                    CNSpatialPointCollectionExt = spatialPolygon.SpatialPolygon.SpatialPointCollection;



                                    if (_h.Points[0].X != _h.Points.LastOrDefault().X || _h.Points[0].Y != _h.Points.LastOrDefault().Y)
                                    {
                                        _h.Points.Add(_h.Points[0]);
                                    }

                                    for (int k = 0; k < _h.Points.Count; k++)
                                    {
                                        ICNHV2SpatialPoint NewPoint;
                                        CNSpatialPointCollectionExt.NewPoint(_h.Points[k].Y, _h.Points[k].X, out NewPoint);
                                    }
                                }
                                if (datumApply)
                                {
                                    ICNHV2SetupDatum setupDatum = CNFieldHeadland.CreateDatum();
                                    if (setupDatum != null)
                                        setupDatum.EPSG = datumNumber;
                                }
                            }
                            catch (System.Exception e)
                            {
                                Msg.Alert(I18n.TXT("@IXRAREX_Gravacao_CabeceiraExt_Erro") + ":\n\n" + fieldLocal + "\n\n" + e.Message, I18n.TXT("@IXRAREX_Gravacao_Erro"), "OK", "Warning");
                                hasExtHeadland = false;
                            }
                        }
                        #endregion
                        #region Limite Interno
                        // Internal boundaries are split by passability. Passable ones become
                        // warning obstacles in the field's obstacle collection. So does every
                        // internal boundary when hasExtBnd is false, which includes the case where
                        // the external section failed. The remaining ones become inner polygons of
                        // the field boundary.
                        if (hasIntBnd)
                        {
                            try
                            {
                                int bndIndex = 0;
                                // The obstacle collection is reached through an additional
                                // interface of the setup field and cast to the obstacle collection
                                // type.
                                ICNHV2SetupObstacleColl setupFieldObsCollection = (ICNHV2SetupObstacleColl)fieldCN.GetAdditionalInterface(CNHV2DAdditionalInterface.CNHV2AdditionalInterfaceSetupObstacle);
                                ICNHV2SetupBoundary CNFieldBnds = fieldCN.SetupBoundary;

                                string bndName = I18n.TXT("@IXRAREX_Gravacao_LimiteInt_Nome");

                                for (int j = 0, count = LIntBnds.Count; j < count; j++) //Itera por cada boundary dentro do campo
                                {
                                    Boundary _b = LIntBnds[j];
                                    bool passable = _b.Passable;
                                    bndIndex++;
                                    // A non-passable boundary is treated as passable when no
                                    // external boundary was written, so it is stored as an
                                    // obstacle and not in the field boundary.
                                    if (!passable)
                                    {
                                        if (!hasExtBnd)
                                        {
                                            passable = true;
                                        }
                                    }
                                    if (passable)
                                    {
                                        // Obstacles are created as inner polygons with type
                                        // Warning and subtype Other.
                                        ICNHV2SetupObstacle setupobstacle1 = setupFieldObsCollection.NewSetupObstacle(CNHV2PolygonType.CNHV2PolygonTypePolygonInner);
                                        setupobstacle1.ObstacleType = CNHV2ObstacleType.CNHV2ObstacleTypeWarning;
                                        setupobstacle1.ObstacleSubType = CNHV2BoundaryObstacleType.CNHV2BoundaryObstacleTypeOther;
                                        string boundaryName = _b.Name;

                                        if (!string.IsNullOrEmpty(boundaryName))
                                        {
                                            bndName = boundaryName;
                                        }
                                        // A boundary that still carries the default name gets the
                                        // suffix "_P" here, giving "<default>_P", while a named
                                        // one keeps its name. The name carries over between
                                        // boundaries the same way as in the external section.
                                        if (bndName == I18n.TXT("@IXRAREX_Gravacao_LimiteInt_Nome"))
                                        {
                                            if (passable)
                                            {
                                                setupobstacle1.Name = bndName + "_P";
                                            }
                                            else
                                            {
                                                setupobstacle1.Name = bndName + "_NP";
                                            }
                                        }
                                        else
                                        {
                                            setupobstacle1.Name = (bndName);
                                        }


                                        ICNHV2SpatialPointColl CNSpatialPointsCollectionInt = setupobstacle1.SpatialPolygon.SpatialPointCollection;

                                        ICNHV2SpatialPolygon setupPolygonPrescription = null;
                                        ICNHV2SpatialPointColl setupPolygonPrescriptionPointColl = null;

                                        if (hasPrescriptions)
                                        {
                                            if (_b.Rate.HasValue)
                                            {
                                                setupPolygonPrescription = prescription.NewPolygon(_b.Rate.Value/10000);
                                            }
                                            else
                                            {
                                                setupPolygonPrescription = prescription.NewPolygon(0);
                                            }
                                            setupPolygonPrescriptionPointColl = setupPolygonPrescription.SpatialPointCollection;
                                        }

                                        if (_b.Points[0].X != _b.Points.LastOrDefault().X || _b.Points[0].Y != _b.Points.LastOrDefault().Y)
                                        {
                                            _b.Points.Add(_b.Points[0]);
                                        }
                                        {
                                            ICNHV2SpatialPoint NewPoint;
                                            for (int k = 0; k < _b.Points.Count; k++) // Passa por cada ponto dentro de um poligono
                                            {
                                                CNSpatialPointsCollectionInt.NewPoint(_b.Points[k].Y, _b.Points[k].X, out NewPoint);
                                                if (hasPrescriptions)
                                                {
                                                    setupPolygonPrescriptionPointColl.NewPoint(_b.Points[k].Y, _b.Points[k].X, out NewPoint);
                                                }
                                            }
                                        }


                                    }
                                    else
                                    {
                                        // Reached only for non-passable boundaries while hasExtBnd
                                        // is true, so the polygon is created as an inner polygon
                                        // of the field boundary with type Other.
                                        ICNHV2SetupBoundaryPolygon spatialPolygonInBndColl = null;
                                        if (passable)
                                        {
                                            spatialPolygonInBndColl = CNFieldBnds.NewSetupBoundaryPolygon(CNHV2PolygonType.CNHV2PolygonTypePolygonInner);
                                        }
                                        else
                                        {
                                            if (hasExtBnd)// cria interno automatico + "outraboundarycollection"
                                            {
                                                spatialPolygonInBndColl = CNFieldBnds.NewSetupBoundaryPolygon(CNHV2PolygonType.CNHV2PolygonTypePolygonInner);

                                            }
                                            else// cria externo
                                            {
                                                spatialPolygonInBndColl = CNFieldBnds.NewSetupBoundaryPolygon(CNHV2PolygonType.CNHV2PolygonTypePolygonOuter);
                                            }
                                        }
                                        spatialPolygonInBndColl.BoundaryType = CNHV2BoundaryObstacleType.CNHV2BoundaryObstacleTypeOther;
                                        string boundaryName = _b.Name;
                                        if (!string.IsNullOrEmpty(boundaryName))
                                        {
                                            bndName = boundaryName;
                                        }
                                        spatialPolygonInBndColl.Name = (bndName);


                                        ICNHV2SpatialPointColl CNSpatialPointsCollectionInt = spatialPolygonInBndColl.SpatialPolygon.SpatialPointCollection;

                                        ICNHV2SpatialPolygon setupPolygonPrescription = null;
                                        ICNHV2SpatialPointColl setupPolygonPrescriptionPointColl = null;

                                        if (hasPrescriptions)
                                        {
                                            if (_b.Rate.HasValue)
                                            {
                                                setupPolygonPrescription = prescription.NewPolygon(_b.Rate.Value/10000);
                                            }
                                            else
                                            {
                                                setupPolygonPrescription = prescription.NewPolygon(0);
                                            }
                                            setupPolygonPrescriptionPointColl = setupPolygonPrescription.SpatialPointCollection;
                                        }

                                        if (_b.Points[0].X != _b.Points.LastOrDefault().X || _b.Points[0].Y != _b.Points.LastOrDefault().Y)
                                        {
                                            _b.Points.Add(_b.Points[0]);
                                        }



                                        for (int k = 0; k < _b.Points.Count; k++) // Passa por cada ponto dentro de um poligono
                                        {
                                            ICNHV2SpatialPoint NewPoint;
                                            CNSpatialPointsCollectionInt.NewPoint(_b.Points[k].Y, _b.Points[k].X, out NewPoint);

                                            if (hasPrescriptions)
                                            {
                                                setupPolygonPrescriptionPointColl.NewPoint(_b.Points[k].Y, _b.Points[k].X, out NewPoint);
                                            }
                                        }

                                    }
                                }

                                // Datum creation for internal boundaries has its own try, so a
                                // failure there is ignored with no alert and does not clear
                                // hasIntBnd.
                                if (datumApply)
                                {
                                    try
                                    {
                                        ICNHV2SetupDatum setupDatum = CNFieldBnds.CreateDatum();
                                        if(setupDatum != null)
                                            setupDatum.EPSG = datumNumber;
                                    }
                                    catch
                                    {

                                    }
                                }



                            }
                            catch (System.Exception e)
                            {
                                Msg.Alert(I18n.TXT("@IXRAREX_Gravacao_LimiteInt_Erro") + ":\n\n" + fieldLocal + "\n\n" + e.Message, I18n.TXT("@IXRAREX_Gravacao_Erro"), "OK", "Warning");
                                hasIntBnd = false;

                            }
                        }
                        #endregion

                        #region Cabeceira Interna
                        // Internal headlands become inner polygons of the field boundary, named
                        // with the localized default plus a 1-based index, as in "<default> 1",
                        // "<default> 2". The headland's own Name is not used.
                        if (hasIntHeadland)
                        {
                            try
                            {
                                int headlandIndex = 0;
                                ICNHV2SetupBoundary CNFieldHeadland = fieldCN.SetupBoundary;

                                string bndName = I18n.TXT("@IXRAREX_Gravacao_CabeceiraInt_Nome");

                                for (int j = 0, count = LIntHeadlands.Count; j < count; j++) //Itera por cada headland dentro do campo
                                {
                                    Headland _h = LIntHeadlands[j];
                                    headlandIndex++;

                                    ICNHV2SetupBoundaryPolygon spatialPolygon = CNFieldHeadland.NewSetupBoundaryPolygon(CNHV2PolygonType.CNHV2PolygonTypePolygonInner);
                                    spatialPolygon.BoundaryType = CNHV2BoundaryObstacleType.CNHV2BoundaryObstacleTypeOther;
                                    spatialPolygon.Name = (bndName + " " + headlandIndex.ToString());

                                    ICNHV2SpatialPointColl CNSpatialPointsCollectionInt = spatialPolygon.SpatialPolygon.SpatialPointCollection;

                                    if (_h.Points[0].X != _h.Points.LastOrDefault().X || _h.Points[0].Y != _h.Points.LastOrDefault().Y)
                                    {
                                        _h.Points.Add(_h.Points[0]);
                                    }

                                    for (int k = 0; k < _h.Points.Count; k++) // Passa por cada ponto dentro de um poligono
                                    {
                                        ICNHV2SpatialPoint NewPoint;
                                        CNSpatialPointsCollectionInt.NewPoint(_h.Points[k].Y, _h.Points[k].X, out NewPoint);
                                    }
                                }
                                if (datumApply)
                                {
                                    ICNHV2SetupDatum setupDatum = CNFieldHeadland.CreateDatum();
                                    if (setupDatum != null)
                                        setupDatum.EPSG = datumNumber;
                                }


                            }
                            catch (System.Exception e)
                            {
                                Msg.Alert(I18n.TXT("@IXRAREX_Gravacao_CabeceiraInt_Erro") + ":\n\n" + fieldLocal + "\n\n" + e.Message, I18n.TXT("@IXRAREX_Gravacao_Erro"), "OK", "Warning");
                                hasIntHeadland = false;
                            }
                        }
                        #endregion

                        #region Adaptive
                        // Adaptive curves are grouped by their Group key and the groups are sorted
                        // by key. Each group becomes one swath group of curve guidances, named
                        // after the most common curve name in the group.
                        if (hasAdaptive)
                        {
                            LCurvesNames = new List<string>();
                            List<IGrouping<string, AdaptiveCurve>> curveGroups = field.Adaptives.GroupBy(x => x.Group).OrderBy(x => x.Key).ToList();
                            for (int i2 = 0; i2 < curveGroups.Count; i2++)
                            {
                                IGrouping<string, AdaptiveCurve> curveGroup = curveGroups[i2];
                                string swathGroup1 = curveGroup.Key;
                                List<AdaptiveCurve> LCurves = curveGroup.ToList();

                                string adaptiveName1 = LCurves.FindMostCommonName();
                                // An empty name, or the generic "CURVA" or "CURVE" in any case, is
                                // replaced by "Multi1".
                                if (string.IsNullOrEmpty(adaptiveName1) || adaptiveName1?.ToUpperInvariant() == "CURVA" || adaptiveName1?.ToUpperInvariant() == "CURVE")
                                {
                                    adaptiveName1 = "Multi1";
                                }
                                //Gambi pra lidar com a exportação do GML. Nele as curvas estã destinguidas pelo "Grupo", diferente da exportação pata CN1 que está distinguida pelo nome.
                                //Essa forma de calcular o adaptiveName1 nao diferencia o grupo do nome.
                                bool curveNameIsInList = false;
                                // The first group to use a name registers it and sets the flag. A
                                // later group with the same name gets its key appended, but only
                                // when there are several groups and its key is not "00". For
                                // example, groups "00" and "01" both named "Row" give "Row" and
                                // "Row 01".
                                if (!LCurvesNames.Contains(adaptiveName1))
                                {
                                    curveNameIsInList = true;
                                    LCurvesNames.Add(adaptiveName1);
                                }

                                if (curveGroups.Count > 1 && swathGroup1 != "00" && curveNameIsInList == false)
                                {
                                    adaptiveName1 += " " + swathGroup1;
                                }

                                string nameRef = adaptiveName1;

                                int swathNumber1 = 0;
                                string swathGroupUID = BelviTia.V2_SUID.GenerateSUID();

                                // For a .cn1 target, an existing guidance with the same name,
                                // possibly copied from the card, supplies its swath group and
                                // number. New curves then join that group and are numbered after
                                // it, so an existing number 3 makes the next curves 4 and 5. With
                                // no break, the last match wins.
                                if (CN1)
                                {
                                    ICNHV2SetupGuidance setupGuide1 = null;
                                    foreach (ICNHV2SetupGuidance SetupGuidance in fieldCN.SetupGuidanceCollection)
                                    {
                                        if (SetupGuidance.Name.Equals(nameRef, StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            setupGuide1 = SetupGuidance;
                                        }
                                    }

                                    if (setupGuide1 != null)
                                    {
                                        swathGroupUID = setupGuide1.SwathGroup;
                                        swathNumber1 = setupGuide1.SwathNumber;
                                    }
                                }

                                ICNHV2SetupGuidanceColl CNGuidanceCollection = fieldCN.SetupGuidanceCollection;

                                try
                                {
                                    foreach (AdaptiveCurve adaptiveCurve in LCurves)
                                    {
                                        // Curves with fewer than two points are skipped with no
                                        // message and use no swath number.
                                        if (adaptiveCurve.Points.Count >= 2)
                                        {
                                            ICNHV2SetupGuidance setupGuide = CNGuidanceCollection.NewSetupGuidance();
                                            setupGuide.SwathType = CNHV2SwathType.CNHV2SwathTypeCurve;
                                            // Fallback for an empty group id, such as a reused
                                            // guidance whose SwathGroup was empty. In that case
                                            // the first new guidance's SUID becomes the group for
                                            // the rest of the set.
                                            if (swathGroupUID == string.Empty)
                                            {
                                                swathGroupUID = setupGuide.SUID;
                                            }
                                            setupGuide.SwathGroup = swathGroupUID;
                                            swathNumber1++;
                                            setupGuide.SwathNumber = swathNumber1;
                                            setupGuide.Name = nameRef;


                                            List<Point> fPoints = null;
                                            // With interpolation on, the points come from
                                            // Espacamento_Minimo(DMAX); otherwise the curve's own
                                            // list is used as it is.
                                            if (ipts)
                                            {
                                                fPoints = adaptiveCurve.Points.Espacamento_Minimo(DMAX);
                                            }
                                            else
                                            {
                                                fPoints = adaptiveCurve.Points;
                                            }

                                            ICNHV2SpatialPointColl CNSpatialPointsCollection2 = setupGuide.SpatialPointCollection;
                                            for (int i3 = 0; i3 < fPoints.Count(); i3++)
                                            {
                                                ICNHV2SpatialPoint NewPoint2;
                                                CNSpatialPointsCollection2.NewPoint(fPoints[i3].Y, fPoints[i3].X, out NewPoint2);
                                            }
                                            setupGuide.DateCreated = DateTime.UtcNow;
                                            setupGuide.DateModified = DateTime.UtcNow;

                                            // Adaptive datums also get a ReferenceDate, and their
                                            // failures are ignored silently. A failure elsewhere
                                            // in a group shows an alert and skips that group's
                                            // remaining curves, while later groups are still
                                            // written.
                                            if (datumApply)
                                            {
                                                try
                                                {
                                                    ICNHV2SetupDatum setupDatum = setupGuide.CreateDatum();
                                                    if (setupDatum != null)
                                                    {
                                                        setupDatum.EPSG = datumNumber;
                                                        setupDatum.ReferenceDate = DateTime.UtcNow;
                                                    }
                                                }
                                                catch
                                                {

                                                }
                                            }

                                        }
                                    }
                                }
                                catch (System.Exception e)
                                {
                                    Msg.Alert(I18n.TXT("@IXRAREX_Gravacao_Adapt_Erro") + ":\n\n" + fieldLocal + "\n\n" + e.Message, I18n.TXT("@IXRAREX_Gravacao_Erro"), "OK", "Warning");

                                }

                            }
                        }
                        #endregion

                        #region CAB
                        // Each AB curve with at least two points becomes its own curve guidance.
                        // SwathGroup is set to the guidance's own SUID, so the swathGroupUID taken
                        // from the first curve is not applied. Swath numbers count 1, 2, ... over
                        // the curves actually written.
                        if (hasABCurves)
                        {
                            try
                            {
                                ICNHV2SetupGuidanceColl CNGuidanceCollection = fieldCN.SetupGuidanceCollection;
                                int CNBndIndex = 0;
                                string swathGroupUID = string.Empty;
                                LCurvesNames = new List<string>();

                                for (int j = 0, count = field.ABCurves.Count; j < count; j++)
                                {
                                    ABCurve _ab = field.ABCurves[j];

                                    if (_ab.Points.Count >= 2)

                                    {

                                        ICNHV2SetupGuidance setupGuide3 = CNGuidanceCollection.NewSetupGuidance();
                                        setupGuide3.SwathType = CNHV2SwathType.CNHV2SwathTypeCurve;
                                        if (swathGroupUID == string.Empty)
                                        {
                                            swathGroupUID = setupGuide3.SUID;
                                        }
                                        CNBndIndex++;
                                        setupGuide3.SwathNumber = CNBndIndex;
                                        setupGuide3.SwathGroup = setupGuide3.SUID;
                                        string abName = _ab.Name;
                                        if (string.IsNullOrEmpty(abName))
                                        {
                                            abName = I18n.TXT("@IXRAREX_Gravacao_CAB_Nome");
                                        }

                                        // A repeated name gets a number based on how many
                                        // registered names start with it, so "AB", "AB", "AB"
                                        // become "AB", "AB 2", "AB 3". The count also includes
                                        // names that only begin with it: with "AB1" and "AB"
                                        // registered, another "AB" becomes "AB 3".
                                        if (!LCurvesNames.Contains(abName))
                                        {
                                            LCurvesNames.Add(abName);
                                        }
                                        else
                                        {
                                            int nOccourences = LCurvesNames.FindAll(x => x.StartsWith(abName)).Count;
                                            abName = abName + " " + (nOccourences + 1).ToString();
                                            LCurvesNames.Add(abName);
                                        }

                                        setupGuide3.Name = (abName);


                                        List<Point> fPoints = null;
                                        if (ipts)
                                        {
                                            fPoints = _ab.Points.Espacamento_Minimo(DMAX);
                                        }
                                        else
                                        {
                                            fPoints = _ab.Points;
                                        }

                                        ICNHV2SpatialPointColl CNSpatialPointsCollection3 = setupGuide3.SpatialPointCollection;
                                        for (int i4 = 0; i4 < fPoints.Count(); i4++)
                                        {
                                            ICNHV2SpatialPoint NewPoint3;
                                            CNSpatialPointsCollection3.NewPoint(fPoints[i4].Y, fPoints[i4].X, out NewPoint3);
                                        }
                                        // AB curves and lines set only DateCreated, whereas
                                        // adaptive curves also set DateModified.
                                        setupGuide3.DateCreated = DateTime.UtcNow;

                                        if (datumApply)
                                        {
                                            ICNHV2SetupDatum setupDatum = setupGuide3.CreateDatum();
                                            if (setupDatum != null)
                                            {
                                                setupDatum.EPSG = datumNumber;
                                            }
                                        }
                                    }
                                }
                            }
                            catch (System.Exception e)
                            {
                                Msg.Alert(I18n.TXT("@IXRAREX_Gravacao_CAB_Erro") + ":\n\n" + fieldLocal + "\n\n" + e.Message, I18n.TXT("@IXRAREX_Gravacao_Erro"), "OK", "Warning");
                                hasABCurves = false;

                            }
                        }
                        #endregion

                        #region GPS
                        // Each AB line with both A and B present becomes a line guidance of
                        // exactly two points, A then B. It uses its own SUID as swath group and
                        // the same duplicate-name numbering as AB curves. LCurvesNames is reset
                        // here, so line names are not checked against AB-curve names.
                        if (hasGPS1)
                        {
                            try
                            {
                                ICNHV2SetupGuidanceColl CNGuidanceCollection = fieldCN.SetupGuidanceCollection;
                                int CNBndIndex = 0;
                                string swathGroupUID = string.Empty;

                                LCurvesNames = new List<string>();

                                for (int j = 0, count = field.ABLines.Count; j < count; j++)
                                {
                                    ABLine _gps = field.ABLines[j];
                                    // The non-short-circuit | reads both A and B. A line missing
                                    // either point is skipped with no message and uses no swath
                                    // number.
                                    if (!(_gps.A == null | _gps.B == null))
                                    {

                                        ICNHV2SetupGuidance setupGuide2 = CNGuidanceCollection.NewSetupGuidance();
                                        setupGuide2.SwathType = CNHV2SwathType.CNHV2SwathTypeLine;
                                        if (swathGroupUID == string.Empty)
                                        {
                                            swathGroupUID = setupGuide2.SUID;
                                        }
                                        CNBndIndex++;
                                        setupGuide2.SwathNumber = CNBndIndex;
                                        setupGuide2.SwathGroup = (setupGuide2.SUID);
                                        string abName = _gps.Name;
                                        if (string.IsNullOrEmpty(abName))
                                        {
                                            abName = I18n.TXT("@IXRAREX_Gravacao_LAB_Nome");
                                        }
                                        if (!LCurvesNames.Contains(abName))
                                        {
                                            LCurvesNames.Add(abName);
                                        }
                                        else
                                        {
                                            int nOccourences = LCurvesNames.FindAll(x => x.StartsWith(abName)).Count;
                                            abName = abName + " " + (nOccourences + 1).ToString();
                                            LCurvesNames.Add(abName);
                                        }
                                        
                                        setupGuide2.Name = (abName);

                                        ICNHV2SpatialPointColl CNSpatialPointsCollection = setupGuide2.SpatialPointCollection;

                                        ICNHV2SpatialPoint NewPoint;
                                        CNSpatialPointsCollection.NewPoint(_gps.A.Y, _gps.A.X, out NewPoint);
                                        CNSpatialPointsCollection.NewPoint(_gps.B.Y, _gps.B.X, out NewPoint);
                                        setupGuide2.DateCreated = DateTime.UtcNow;

                                        if (datumApply)
                                        {
                                            ICNHV2SetupDatum setupDatum = setupGuide2.CreateDatum();
                                            if (setupDatum != null)
                                            {
                                                setupDatum.EPSG = datumNumber;
                                            }
                                        }
                                    }

                                }

                            }
                            catch (System.Exception e)
                            {
                                Msg.Alert(I18n.TXT("@IXRAREX_Gravacao_LAB_Erro") + ":\n\n" + fieldLocal + "\n\n" + e.Message, I18n.TXT("@IXRAREX_Gravacao_Erro"), "OK", "Warning");                                
                                hasGPS1 = false;
                            }
                        }
                        #endregion

                    }
                }

                // Writing and the .cn1 post-processing share one try. Any failure is logged to
                // standard error and replaced by a generic localized error, which the outer catch
                // then reports.
                try
                {
                    IXRAREXCard.WriteCard();
                    // The code expects WriteCard to leave the card in a subfolder named CardName
                    // under di. For .cn1, task files from the shared folder are copied into that
                    // subfolder, index.vy1 and shared are deleted, and the subfolder's contents
                    // are copied up into cardPath before the subfolder is removed. So
                    // "D:\Card.cn1\<CardName>\x" ends up as "D:\Card.cn1\x".
                    if (CN1)
                    {
                        string newCardPath = di.FullName + "\\" + IXRAREXCard.CardName;
                        CopyExistingTaskFiles(di.FullName, newCardPath);
                        File.Delete(di.FullName + "\\index.vy1");
                        Directory.Delete(di.FullName + "\\shared", true);
                        Utils_Export.DirectoryCopy(newCardPath, cardPath, true);
                        Directory.Delete(di.FullName + "\\" + IXRAREXCard.CardName, true);
                    }
                    // Under AgroCAD with a redirected work folder, the result is copied back to
                    // the original target and the work folder is deleted.
                    if (Utils.Assembly.IsAgroCAD() && cardPath != pathAgroCad)
                    {
                        Teltano.IO.IO.CopyFilesRecursively(cardPath, pathAgroCad);
                        Teltano.IO.IO.DeleteFolderRecursively2(cardPath, true);
                    }
                }
                catch (System.Exception e)
                {
                    Console.Error.WriteLine(e.ToString());
                    throw new Exception(I18n.TXT("@IXRAREX_Gravacao_ErroGravacao"));
                }

                return true;
            }
            catch (Exception ex)
            {
                // Every failure ends here, license failures included. The full exception text is
                // shown, the card subfolder under cardPath is deleted if it exists, and false is
                // returned. The subfolder path uses the possibly redirected cardPath, so under
                // AgroCAD it points into the work folder.
                Msg.Alert(I18n.TXT("@IXRAREX_Gravacao_ErroGeral") + "\n\n" + ex.ToString(), "", "OK", "None");
                if (IXRAREXCard != null)
                {
                    DirectoryInfo pasta = new DirectoryInfo(cardPath + "\\" + IXRAREXCard.CardName);
                    if (pasta.Exists)
                        pasta.Delete(true);
                    //remove o cartão (somente pasta principal) se teve falha na sua criação por completo
                }
                return false;
            }
        }

        /// <summary>
        /// Copies an opened card's data into the setup card. Every product is copied, and growers
        /// and farms are added when not already present by SUID. For each field, prescriptions,
        /// boundaries, obstacles and guidance are copied only when no incoming field matches or the
        /// match lacks that data, while tasks and area are always copied. It runs before the main
        /// loop, so name matching there finds these copies.
        /// </summary>
        private static void CopyCardContents(ICNHV2SetupCard setupCard, ICNHV2Card existingCard, List<Field> LFields)
        {

            for (int i = 0; i < existingCard.ProductCollection.Count; i++)
            {
                ICNHV2Product prod = existingCard.ProductCollection.get_Entry(i);
                ICNHV2SetupProduct setProd = null;
                // Products are added under their original SUIDs with no presence check, so copied
                // prescriptions still refer to them through ProductSUID, and ExportCN1's lookup by
                // name can reuse them.
                setupCard.SetupProductCollection.NewSetupProduct(out setProd, prod.SUID);
                setProd.Form = prod.Form;
                setProd.Usage = prod.Usage;
                setProd.Name = prod.Name;
            }

            for (int i = 0; i < existingCard.GrowerCollection.Count; i++)
            {
                ICNHV2Grower grower = existingCard.GrowerCollection.Entry(i);
                ICNHV2SetupGrower setGrower = null;
                string TMP_SUID = grower.SUID;
                // IsGrowerInColl receives the grower's SUID and fills setGrower on a hit; only
                // missing growers are added. Farms and fields below follow the same pattern.
                setupCard.SetupGrowerCollection.IsGrowerInColl(ref TMP_SUID, ref setGrower);
                if (setGrower == null)
                {
                    setupCard.SetupGrowerCollection.AddGrower(grower, out setGrower);
                }
            }

            for (int i = 0; i < existingCard.FarmCollection.Count; i++)
            {
                ICNHV2Farm farm = existingCard.FarmCollection.get_Entry(i);
                ICNHV2SetupFarm setFarm = null;
                string TMP_SUID = farm.SUID;
                setupCard.SetupFarmCollection.IsFarmInColl(ref TMP_SUID, ref setFarm);
                if (setFarm == null)
                {
                    setupCard.SetupFarmCollection.AddFarm(farm, out setFarm);
                }

                var growerName = farm.GrowerName;
                for (int j = 0; j < farm.FieldCollection.Count; j++)
                {
                    ICNHV2Field field = farm.FieldCollection.get_Entry(j);

                    // The incoming field that matches by field, farm and grower name, ignoring
                    // case, decides which old data is kept. The comparison uses the incoming names
                    // as they are, before the 18-character cut that the main loop applies.
                    var fld = LFields.Find(x => x.FieldName.Equals(field.Name, StringComparison.OrdinalIgnoreCase) && x.FarmName.Equals(farm.Name, StringComparison.OrdinalIgnoreCase) && x.ClientName.Equals(growerName, StringComparison.OrdinalIgnoreCase));

                    ICNHV2SetupField setField = null;
                    string TMP_SUIF = field.SUID;
                    setFarm.SetupFieldCollection.IsFieldInColl(ref TMP_SUIF, ref setField);
                    if (setField == null)
                    {
                        setFarm.SetupFieldCollection.AddField(field, out setField);
                    }


                    ICNHV2SetupPrescriptionColl setupPrescriptionCollection = setField.SetupPrescriptionCollection;
                    ICNHV2SetupPrescription sprescription = null;
                    // Prescriptions are copied only for fields with no incoming match, so a
                    // matched field's old prescriptions are not carried over, even when the new
                    // data has none.
                    if (fld == null)
                    {
                        for (int r = 0; r < field.PrescriptionCollection.Count; r++)
                        {
                            ICNHV2Prescription prescription = field.PrescriptionCollection.get_Entry(r);
                            sprescription = setupPrescriptionCollection.NewPrescription(prescription.SUID);
                            sprescription.Name = prescription.Name;
                            sprescription.ProductSUID = prescription.ProductSUID;
                            sprescription.ProductForm = prescription.ProductForm;

                            for (int s = 0; s < prescription.AttributeCollection.Count; s++)
                            {
                                ICNHV2SpatialPointColl CNSpatialPointCollectionPrescription = prescription.SpatialPolygonCollection.Entry(s).SpatialPointCollection;

                                // Attribute entry s supplies the rate for polygon entry s. The
                                // value is converted to double and stored as is, without the
                                // division by 10000 used for new rates.
                                ICNHV2SpatialPointColl newPolygonPoints = sprescription.NewPolygon(Convert.ToDouble(prescription.AttributeCollection.Entry(s).Value)).SpatialPointCollection;
                                for (int k = 0; k < CNSpatialPointCollectionPrescription.Count; k++)
                                {
                                    ICNHV2SpatialPoint CNPrescriptionPoint = CNSpatialPointCollectionPrescription.Entry(k);
                                    ICNHV2SpatialPoint NewPoint;
                                    newPolygonPoints.NewPoint(CNPrescriptionPoint.Latitude, CNPrescriptionPoint.Longitude, out NewPoint);
                                }
                            }
                        }
                    }


                    // Because & binds tighter than ||, the old boundary polygons are kept either
                    // when there is no match, or when the match has no external boundaries and a
                    // non-null, empty Headlands list. A null Boundaries or Headlands list makes
                    // its comparison false, so nothing is kept.
                    if (fld == null || fld.Boundaries?.Where(x => x.Type == Boundary.BoundaryType.EXTERNAL)?.ToList().Count == 0 & fld.Headlands?.Count == 0)
                    {
                        for (int k = 0; k < field.Boundary.BoundaryPolygonCollection.Count; k++)
                        {
                            ICNHV2BoundaryPolygon outerBoundary = field.Boundary.BoundaryPolygonCollection.Entry(k);
                            ICNHV2SetupBoundaryPolygon setOuterBoundary = setField.SetupBoundary.NewSetupBoundaryPolygon(outerBoundary.SpatialPolygon.Type);
                            ICNHV2SpatialPointColl collection = setOuterBoundary.SpatialPolygon.SpatialPointCollection;
                            for (int l = 0; l < outerBoundary.SpatialPolygon.SpatialPointCollection.Count; l++)
                            {
                                ICNHV2SpatialPoint outerPoint = outerBoundary.SpatialPolygon.SpatialPointCollection.Entry(l);
                                ICNHV2SpatialPoint point;
                                collection.NewPoint(outerPoint.Latitude, outerPoint.Longitude, out point);
                            }
                            setOuterBoundary.Name = (outerBoundary.Name);
                        }
                    }


                    // The same test for internal boundaries decides whether the old obstacles are
                    // copied. Each one becomes an inner obstacle that keeps its type, subtype,
                    // name and points.
                    if (fld == null || fld.Boundaries?.Where(x => x.Type == Boundary.BoundaryType.INTERNAL)?.ToList().Count == 0 & fld.Headlands?.Count == 0)
                    {
                        // The old field's obstacle collection comes through an additional
                        // interface; when it is null or empty, nothing is copied.
                        ICNHV2ObstacleColl oColl = (ICNHV2ObstacleColl)field.GetAdditionalInterface(CNHV2DAdditionalInterface.CNHV2AdditionalInterfaceObstacle);
                        if (oColl != null)
                        {
                            if (oColl.Count > 0)
                            {
                                ICNHV2SetupObstacleColl thisFieldObstacleCollectionExisting = (ICNHV2SetupObstacleColl)setField.GetAdditionalInterface(CNHV2DAdditionalInterface.CNHV2AdditionalInterfaceSetupObstacle);
                                foreach (ICNHV2Obstacle ECN_InnerOneBoundary in oColl)
                                {
                                    ICNHV2SetupObstacle CN_New = thisFieldObstacleCollectionExisting.NewSetupObstacle(CNHV2PolygonType.CNHV2PolygonTypePolygonInner);
                                    CN_New.ObstacleType = ECN_InnerOneBoundary.ObstacleType;
                                    CN_New.ObstacleSubType = ECN_InnerOneBoundary.ObstacleSubType;
                                    CN_New.Name = ECN_InnerOneBoundary.Name;

                                    ICNHV2SpatialPointColl CN_InnerBoundaryColl = CN_New.SpatialPolygon.SpatialPointCollection;
                                    for (int i01 = 0; i01 < ECN_InnerOneBoundary.SpatialPolygon.SpatialPointCollection.Count; i01++)
                                    {
                                        ICNHV2SpatialPoint InnerBoundaryPoint = ECN_InnerOneBoundary.SpatialPolygon.SpatialPointCollection.Entry(i01);
                                        ICNHV2SpatialPoint p;
                                        CN_InnerBoundaryColl.NewPoint(InnerBoundaryPoint.Latitude, InnerBoundaryPoint.Longitude, out p);
                                    }
                                }
                            }
                        }
                    }


                    // Unlike the checks above, a null ABCurves, ABLines or Adaptives list counts
                    // as empty here, and the non-short-circuit & evaluates all three.
                    if (fld == null || (fld.ABCurves?.Count ?? 0) == 0 & (fld.ABLines?.Count ?? 0) == 0 & (fld.Adaptives?.Count ?? 0) == 0)
                    {
                        for (int k = 0; k < field.GuidanceCollection.Count; k++)
                        {
                            ICNHV2Guidance guide = field.GuidanceCollection.get_Entry(k);
                            ICNHV2SetupGuidance setGuide = null;
                            string TMP_SUGU = guide.SUID;
                            // Guidance is looked up by SUID in the setup field, and entries not
                            // found are added whole.
                            setField.SetupGuidanceCollection.IsGuidanceInColl(ref TMP_SUGU, ref setGuide);
                            if (setGuide == null)
                            {
                                setField.SetupGuidanceCollection.AddGuidance(guide, out setGuide);
                            }
                            else
                            {
                                // A guidance already present gets the old points only when it has
                                // none and is not the first entry (k > 0). Errors on individual
                                // points are ignored.
                                if (k > 0 && setGuide.SpatialPointCollection.Count == 0)
                                {
                                    for (int l = 0; l < guide.SpatialPointCollection.Count; l++)
                                    {
                                        ICNHV2SpatialPoint point = guide.SpatialPointCollection.Entry(l);
                                        try
                                        {
                                            ICNHV2SpatialPoint np;
                                            setGuide.SpatialPointCollection.NewPoint(point.Latitude, point.Longitude, out np);
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }

                    // Tasks are added for every field, whatever the incoming data, so every old
                    // task reaches the new card.
                    for (int k = 0; k < field.TaskCollection.Count; k++)
                    {
                        ICNHV2Task cnTask = field.TaskCollection.get_Entry(k);
                        ICNHV2Task task = null;
                        setField.SetupTaskCollection.AddTask(cnTask, out task);
                    }
                    // Area of the old field; ExportCN1 overwrites it when it writes external
                    // boundaries for this field.
                    setField.Area = field.Area;
                }

            }
        }

        /// <summary>
        /// Copies files matching "*.t*o" from shared\&lt;category&gt;\&lt;task&gt; under basePath
        /// to the same relative place under newPath, found by replacing basePath in the full name.
        /// For example, basePath "C:\c" and newPath "C:\c\N" map "C:\c\shared\a\b\x.t1o" to
        /// "C:\c\N\shared\a\b\x.t1o". Errors on single files are swallowed, but a missing shared
        /// folder throws from the enumeration.
        /// </summary>
        private static void CopyExistingTaskFiles(string basePath, string newPath)
        {
            string[] shareDirs = Directory.EnumerateDirectories(Path.Combine(basePath, "shared")).ToArray();
            foreach (string taskCategoryDir in shareDirs)
            {
                string[] taskFiles = Directory.EnumerateDirectories(taskCategoryDir).ToArray();
                foreach (string taskDir in taskFiles)
                {
                    string[] LFiles = Directory.EnumerateFiles(taskDir, "*.t*o").ToArray();
                    foreach (string taskFile in LFiles)
                    {
                        try
                        {
                            FileInfo fileInfo = new FileInfo(taskFile);
                            string copyTo = fileInfo.FullName.Replace(basePath, newPath);
                            File.Copy(taskFile, copyTo, true);

                        }
                        catch (Exception e)
                        {
                            e.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors sourcePath into targetPath, first every subdirectory and then every file with
        /// overwrite. Each target path is formed by replacing sourcePath inside the source path.
        /// </summary>
        private static void CopyFilesRecursively(string sourcePath, string targetPath)
        {
            //Now Create all of the directories
            foreach (string dirPath in Directory.GetDirectories(sourcePath, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(dirPath.Replace(sourcePath, targetPath));
            }

            //Copy all the files & Replaces any files with the same name
            foreach (string newPath in Directory.GetFiles(sourcePath, "*.*", SearchOption.AllDirectories))
            {
                File.Copy(newPath, newPath.Replace(sourcePath, targetPath), true);
            }
        }

        /// <summary>
        /// Splits a code on '#' and returns true only when there are exactly three parts. "A#B#C"
        /// gives A, B and C, while "A#B" or "A#B#C#D" return false with all outputs empty. Empty
        /// parts are accepted, so "A##C" returns true with an empty middle value.
        /// </summary>
        internal static bool LeCodigo(string codigo, out string cLIENTE, out string fAZENDA, out string tALHAO)
        {
            string[] r = codigo.Split(_separador);
            cLIENTE = string.Empty;
            fAZENDA = string.Empty;
            tALHAO = string.Empty;
            if (r.Length != 3)
                return false;
            cLIENTE = r[0];
            fAZENDA = r[1];
            tALHAO = r[2];

            return true;
        }
    }
}
