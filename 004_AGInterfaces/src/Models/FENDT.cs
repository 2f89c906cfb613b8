using System;
using System.Collections.Generic;
using System.IO;
using Teltano.FieldData;
using Teltano.GeoAPI;
using Teltano.Shapefile;
using Teltano.Utils;

namespace AGInterfaces.Models
{
    internal class FENDT
    {
        /// <summary>
        /// Unzip Fendt file and read SHP files
        /// </summary>
        internal static List<Featureset> ReadFendtZip(string zipFile, int epsgIn, int epsgOut)
        {
            // The license is checked before any unzipping, so an unauthorized call leaves no
            // extracted files behind.
            if (!Licensing.authorized)
            {
                throw Teltano.Licensing.LicenseProvider.exception;
            }
            List<Featureset> RET = new List<Featureset>();
            // Any failure while unzipping or reading is swallowed, and the caller gets the
            // shapefiles read up to that point, possibly none.
            try
            {
                List<string> shps = Teltano.IO.IO.BrowseFiles(Teltano.IO.ZIP.Unzip(zipFile, true, "Fendt"), false, "*.shp");
                foreach (string shp in shps)
                {
                    var featureSet = Teltano.Shapefile.Reader.ReadSHP(shp, epsgIn, epsgOut);
                    // Shapefiles with no features are dropped so that callers never see an empty
                    // featureset.
                    if (featureSet.Features.Count > 0)
                    { RET.Add(featureSet); };
                }

            }
            catch (Exception) { }
            return RET;
        }

        /// <summary>Get the AGCO object name (designator) attribute</summary>
        internal static string GetAgcoObjNameAtt(Feature ft)
        {
            Teltano.GeoAPI.Attribute Attribute = ft.GetAttribute("designator");
            // A feature without a "designator" attribute gets an empty name instead of null.
            if (Attribute != null)
            {
                return Attribute.Value.ToString();
            }
            else
                return "";
        }


        /// <summary>Add Agko ID to setup data</summary>
        internal static Featureset AddCFTAtts(Featureset fs, string shpPath)
        {
            string obsAtt = null;
            string GEOTP = string.Empty;
            string GEOST = Path.GetFileNameWithoutExtension(shpPath);
            (string GEODE, string CFTAT, string ENVIR) = Teltano.IO.IO.GetAgcoCFTAtts(shpPath);




            // The file name must match exactly and is case-sensitive. Other names leave the type
            // empty and the obstacle flag null.
            switch (GEOST)
            {
                case "BOUNDARY": { GEOTP = "BEX"; break; }
                case "FIXED_WAYLINES": { GEOTP = "ADA"; break; }
                case "BOUNDARY_HOLES": { GEOTP = "BIN"; obsAtt = "P"; break; }
                case "AREA_OBSTACLES": { obsAtt = "NP"; GEOTP = "BIN"; break; }
            }

            foreach (var FT in fs.Features)
            {
                Feature feature = (Feature)FT;

                string GEONA = GetAgcoObjNameAtt(feature);
                List<Field> fields = new List<Field>();
                // "00" stays the group number unless a multi-part waylines file yields one below.
                string ADAPT = "00";
                //Verificar se curva é adpatativa
                if (GEOTP == "ADA")
                {
                    //DEVIDO A ESPAÇAMENTO DA LINHA REFERENCIA, CADA PARTE VIRA UMA CURVA REFERENCIA SEPARADA (AGKC X, AGKC Y, ETC), NESSE CASO QUE HÁ M995, VALIDAR SE M996 É MAIOR QUE 1 
                    if (((List<object>)fs.Features).Count > 1)
                    {

                        // With several features, each part is its own reference curve, so the
                        // group number comes from the extracted tuple's second item.
                        ADAPT = fields.ExtractAdaptiveGroupNumber(GEODE, CFTAT, ENVIR, GEONA).Item2;
                    }
                    else
                    {
                        //VERIFICA SE A CURVA ADAPTATIVA POSSUI 2 PONTOS, SE TRUE, Line (LIGHT ADAPTABLE CURVE) SE FALSE, Curve (ADAPTABLE CURVE)
                        Line lineFileset = fs.GetFeature(0);
                        // A single wayline with exactly two points is typed "LAB"; otherwise it is
                        // typed "CAB".
                        if (lineFileset.Points.Count == 2)
                        {
                            GEOTP = "LAB";
                        }
                        else
                        {
                            GEOTP = "CAB";
                        }
                    }
                }
                // Every feature gets an AGKID attribute, including files whose name matched no
                // case.
                string AKID = Database.CreateAGKID(GEODE, CFTAT, ENVIR, ADAPT, GEOTP, GEONA, obsAtt);
                feature.Attributes.Add(new Teltano.GeoAPI.Attribute("AGKID", AKID));
            }
            return fs;
        }
    }
}
