/*
 * Converts GeoJSON text into the library's featuresets and can write them out as shapefiles. Each
 * GEOJSON_IMPORT instance checks its license once in the constructor and keeps an output folder,
 * format and base file name for every later call. GeoJson_Converter rewrites a few fixed tokens in
 * the text. It then parses the text first as a single Feature and otherwise as a
 * FeatureCollection, and branches on the output format. Results and failures pile up in the public
 * lists across calls.
 */
using GeoJSON.Net;
using GeoJSON.Net.Feature;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Teltano.GeoAPI;
using Teltano.Licensing;
using static GEOJSON_CORE.ShapefileExtensions;
using static GEOJSON_CORE.TeltanoExtensions;
using Feature = GeoJSON.Net.Feature.Feature;

namespace Teltano.GeoJson
{
    /// <summary>
    /// Holds conversion settings plus running lists of converted files, unconverted files and
    /// exceptions, which callers read after one or more calls.
    /// </summary>
    public class GEOJSON_IMPORT
    {
        private string _outputPath;
        private OutputFormat _outputFormat;
        private string _baseName;

        /// <summary>
        /// Set only in the constructor, so a secret that fails validation blocks every conversion
        /// for the life of the instance.
        /// </summary>
        public bool authorized { get; private set; }
        public List<Exception> _exceptions = new List<Exception>();
        public List<string> _filesConverted = new List<string>();
        public List<string> _filesNotConverted = new List<string>();

        /// <summary>
        /// Initializes the license provider before validating the feature, so the check uses this
        /// secret. A null or empty baseName becomes "geojson".
        /// </summary>
        public GEOJSON_IMPORT(string secret, string outputPath, OutputFormat outputFormat, string baseName = null)
        {
            LicenseProvider.Initialize(secret, "");
            this.authorized = LicenseProvider.ValidateFeature("GEOJSON-IMP");
            _outputPath = outputPath;
            _outputFormat = outputFormat;
            _baseName = string.IsNullOrEmpty(baseName) ? "geojson" : baseName;
        }

        private class TypedFeatureProps
        {
            [JsonProperty("name")]
            public string Name { get; set; }
            [JsonProperty("value")]
            public double Value { get; set; }
        }

        /// <summary>
        /// Returns different types by outcome: false when unlicensed or on any exception, a
        /// Featureset, a list of featuresets, the parsed Feature, or null when neither parse yields
        /// data.
        /// </summary>
        public object GeoJson_Converter(string json)
        {
            try
            {
                if (!this.authorized)
                {
                    _filesNotConverted.Add("");
                    _exceptions.Add(LicenseProvider.exception);
                    return false;
                }

                // Only the first matching rewrite runs; for example, text containing both
                // "-7000000," and ",0,1]" has only the first token removed.
                if (json.Contains("-7000000,\n"))
                {
                    json = json.Replace("-7000000,\n", "");
                }
                else if (json.Contains("-7000000,"))
                {
                    json = json.Replace("-7000000,", "");
                }
                else if (json.Contains(",0,1]"))
                {
                    json = json.Replace(",0,1]", ",1]");
                }

                // Replaces the process-wide Json.NET defaults, so later JsonConvert calls
                // anywhere, including GeoJson_Deserialize, also treat all properties as optional.
                JsonConvert.DefaultSettings = () => new JsonSerializerSettings
                {
                    ContractResolver = new NeverRequiredContractResolver()
                };

                string converterType = null;
                dynamic initialObject;

                // A collection parsed as a Feature leaves Geometry null, which sends it to the
                // collection parse. Text with neither Geometry nor Features leaves converterType
                // null.
                initialObject = JsonConvert.DeserializeObject<Feature>(json);
                if (initialObject.Geometry != null)
                {
                    converterType = "FEATURE";
                }
                else
                {
                    initialObject = JsonConvert.DeserializeObject<FeatureCollection>(json);
                    if (initialObject.Features != null)
                    {
                        converterType = "COLLECTION";
                    }
                }

                switch (converterType)
                {
                    case "FEATURE":
                        Feature featureList = (Feature)initialObject;
                        var Featureset = featureList.ToFeatureset();

                        switch (_outputFormat)
                        {
                            case OutputFormat.SHP:
                                // GetFileNameWithoutExtension drops folders and extension: a base
                                // name "data/roads.json" gives "roads.shp".
                                string _filenameGeojson = Path.GetFileNameWithoutExtension(_baseName) + ".shp";

                                if (Featureset.ToShapefile(_outputPath, _filenameGeojson))
                                {
                                    _filesConverted.Add(_file);
                                }
                                else
                                {
                                    _filesNotConverted.Add(_file);
                                    _exceptions.Add(_exception);
                                }
                                break;
                            case OutputFormat.Teltano_Featureset:
                                return new List<Featureset>() { Featureset };
                            // Reached only for an enum value other than the two declared ones.
                            default:
                                return featureList;
                        }
                        initialObject = null;
                        // The SHP branch breaks to here, so the featureset is returned even if
                        // writing failed.
                        return Featureset;



                    case "COLLECTION":
                        FeatureCollection featureCollection = (FeatureCollection)initialObject;
                        List<Featureset> FeaturesetList = featureCollection.ToFeatureset();

                        switch (_outputFormat)
                        {
                            case OutputFormat.SHP:
                                int count = 1;
                                foreach (var item in FeaturesetList)
                                {
                                    // Names are numbered only when there are several featuresets:
                                    // three give roads_1.shp, roads_2.shp and roads_3.shp, while a
                                    // single one gives roads.shp.
                                    string _filenameGeojson = Path.GetFileNameWithoutExtension(_baseName) + ".shp";

                                    if (FeaturesetList.Count > 1)
                                    {
                                        _filenameGeojson = Path.GetFileNameWithoutExtension(_baseName) + "_" + count.ToString() + ".shp";
                                    }
                                    count += 1;

                                    if (item.ToShapefile(_outputPath, _filenameGeojson))
                                    {
                                        _filesConverted.Add(_file);
                                    }
                                    else
                                    {
                                        _filesNotConverted.Add(_file);
                                        _exceptions.Add(_exception);
                                    }
                                }
                                break;
                            case OutputFormat.Teltano_Featureset:
                                return FeaturesetList;
                        }
                        return FeaturesetList;

                    default:
                        return null;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Generic parse with the current Json.NET defaults and no license check.
        /// </summary>
        public T GeoJson_Deserialize<T>(string json)
        {

            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// Selects whether the converter writes shapefiles or hands featuresets back to the caller.
        /// </summary>
        public enum OutputFormat
        {
            SHP,
            Teltano_Featureset
        }
    }
    /// <summary>
    /// Resets every property to Required.Default, so members the target types mark as required may
    /// be missing from the input without the deserializer throwing.
    /// </summary>
    internal class NeverRequiredContractResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var jsonProperty = base.CreateProperty(member, memberSerialization);
            jsonProperty.Required = Required.Default;
            return jsonProperty;
        }
    }

}
