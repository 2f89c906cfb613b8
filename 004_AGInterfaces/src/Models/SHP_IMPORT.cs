/*
 * Stamps each feature of a featureset with an "AGKID" attribute built from client, farm, field,
 * group, object-type code and a feature name. Client, farm and field come from the first feature's
 * CLIENT, FARM and FIELD attributes; only when all three are empty are they parsed from the
 * shapefile name. The object type is then chosen from the file name. Each feature's name comes
 * from its NAME attribute or a default. Database.CreateAGKID builds the key, which replaces any
 * AGKID already present, and the same featureset instance is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltano.FieldData;
using Teltano.GeoAPI;
using Teltano.Utils;
using AGK_Translation_Loader;

namespace AGInterfaces.Models {
    internal class SHP_IMPORT {
        /// <summary>
        /// Features[0] is read before any guard, so the featureset must hold at least one feature.
        /// </summary>
        internal static Teltano.GeoAPI.Featureset AddCFTAtts(Teltano.GeoAPI.Featureset fs, string shpPath) {
            string KIDObjectType = string.Empty;
            string shpName = System.IO.Path.GetFileNameWithoutExtension(shpPath);
            string cltx = fs.Features[0].GetAttribute("CLIENT")?.Value?.ToString();
            string frmx = fs.Features[0].GetAttribute("FARM")?.Value?.ToString();
            string fldx = fs.Features[0].GetAttribute("FIELD")?.Value?.ToString();
            // Stays "00" unless the file name gives a fourth part or the ADA case below computes a
            // group.
            string KIDGroup = "00";
            try {
                if (string.IsNullOrEmpty(cltx) && string.IsNullOrEmpty(frmx) && string.IsNullOrEmpty(fldx)) {
                    int nt = -1;
                    // A '#' in the name takes priority over "__". For example, "C#F#Fd#01#BEX" has
                    // four '#', splitting into five parts: client C, farm F, field Fd, group 01,
                    // type BEX.
                    if (shpName.Contains("#")) {
                        nt = shpName.Count(x => x == '#');
                    } else {
                        nt = shpName.CountSubstring("__");
                    }
                    if (nt >= 4) {
                        string[] vs = shpName.Contains("#") ? shpName.Split('#') : shpName.Split(new[] { "__" }, StringSplitOptions.None);
                        cltx = vs[0];
                        frmx = vs[1];
                        fldx = vs[2];
                        KIDGroup = vs[3];
                        // The type is the last part, so any parts between the fourth and the last
                        // are ignored; the name switch below can still override it.
                        KIDObjectType = vs[vs.Length - 1];
                    }
                }
            } catch { }
            // Cases are tested in order and the first match wins, so "BEX_HEX" becomes BEX, not
            // HBE. The HEX and HIN names map to the codes HBE and HBI. If nothing matches, the
            // type parsed from the name, or an empty string, is kept.
            switch (shpName) {
                case "Boundary":
                case string _ when shpName.StartsWith("BEX") || shpName.EndsWith("BEX") || shpName.Contains("Boundary") || shpName.StartsWith("_perimeter"):
                    KIDObjectType = "BEX"; break;
                case "LineFeature":
                case string _ when shpName.StartsWith("ADA") || shpName.EndsWith("ADA") || shpName.StartsWith("_project") || shpName.StartsWith("_runline"):
                    KIDObjectType = "ADA"; break;
                case "Swaths":
                case string _ when shpName.StartsWith("CAB") || shpName.EndsWith("CAB"):
                    KIDObjectType = "CAB"; break;
                case "AreaFeature":
                case string _ when shpName.StartsWith("BIN") || shpName.EndsWith("BIN"):
                    KIDObjectType = "BIN"; break;
                case "PointFeature":
                case string _ when shpName.StartsWith("FLG") || shpName.EndsWith("FLG"):
                    KIDObjectType = "FLG"; break;
                case "HEX":
                case string _ when shpName.StartsWith("HEX") || shpName.EndsWith("HEX"):
                    KIDObjectType = "HBE"; break;
                case "HIN":
                case string _ when shpName.StartsWith("HIN") || shpName.EndsWith("HIN"):
                    KIDObjectType = "HBI"; break;
                case string _ when shpName.StartsWith("LAB") || shpName.EndsWith("LAB"):
                    KIDObjectType = "LAB"; break;
            }
            foreach (dynamic dF in fs.Features) {
                Feature feature = (Feature)dF;
                // Only BIN sets an order value ("NP"); every other type passes null.
                string? order = null;
                string prcname = "";
                switch (KIDObjectType) {
                    case "ADA":
                        // The ?? fallback handles a missing attribute or value, and the emptiness
                        // check handles a blank NAME. Both end with the same upper-cased
                        // translated default, and the other cases follow the same pattern.
                        prcname = feature.GetAttribute("NAME")?.Value?.ToString() ?? I18n.TXT("@JD_EXP_CURVA").ToUpper();
                        if (string.IsNullOrEmpty(prcname)) {
                            prcname = I18n.TXT("@JD_EXP_CURVA").ToUpper();
                        }
                        // For adaptive lines the group is recomputed per feature from client,
                        // farm, field and name. The result replaces KIDGroup for the rest of the
                        // loop.
                        KIDGroup = new List<Teltano.FieldData.Field>().ExtractAdaptiveGroupNumber(cltx, frmx, fldx, prcname).Item2;
                        break;
                    case "BIN":
                        prcname = feature.GetAttribute("NAME")?.Value?.ToString() ?? I18n.TXT("@Adapt_obj_BoundaryInt").ToUpper();
                        if (string.IsNullOrEmpty(prcname)) {
                            prcname = I18n.TXT("@Adapt_obj_BoundaryInt").ToUpper();
                        }
                        order = "NP";
                        break;
                    case "BEX":
                        prcname = feature.GetAttribute("NAME")?.Value?.ToString() ?? I18n.TXT("@Adapt_obj_BoundaryExt").ToUpper();
                        if (string.IsNullOrEmpty(prcname)) {
                            prcname = I18n.TXT("@Adapt_obj_BoundaryExt").ToUpper();
                        }
                        break;
                    case "LAB":
                        prcname = feature.GetAttribute("NAME")?.Value?.ToString() ?? I18n.TXT("@Adapt_obj_AbLine").ToUpper();
                        if (string.IsNullOrEmpty(prcname)) {
                            prcname = I18n.TXT("@Adapt_obj_AbLine").ToUpper();
                        }
                        break;
                    case "CAB":
                        prcname = feature.GetAttribute("NAME")?.Value?.ToString() ?? I18n.TXT("@Adapt_obj_AbCurve").ToUpper();
                        if (string.IsNullOrEmpty(prcname)) {
                            prcname = I18n.TXT("@Adapt_obj_AbCurve").ToUpper();
                        }
                        break;
                    case "HBE":
                        prcname = feature.GetAttribute("NAME")?.Value?.ToString() ?? I18n.TXT("@Adapt_obj_HeadlandExt").ToUpper();
                        if (string.IsNullOrEmpty(prcname)) {
                            prcname = I18n.TXT("@Adapt_obj_HeadlandExt").ToUpper();
                        }
                        break;
                    case "HBI":
                        prcname = feature.GetAttribute("NAME")?.Value?.ToString() ?? I18n.TXT("@Adapt_obj_HeadlandInt").ToUpper();
                        if (string.IsNullOrEmpty(prcname)) {
                            prcname = I18n.TXT("@Adapt_obj_HeadlandInt").ToUpper();
                        }
                        break;
                    case "FLG":
                        // Flags fall back to the literal "FLAG" rather than a translated text.
                        prcname = feature.GetAttribute("NAME")?.Value?.ToString() ?? "FLAG";
                        if (string.IsNullOrEmpty(prcname)) {
                            prcname = "FLAG";
                        }
                        break;
                }
                // Types not handled in the switch reach this call with an empty name.
                string eKID = Database.CreateAGKID(cltx, frmx, fldx, KIDGroup, KIDObjectType, prcname, order);
                // When no key is produced, the feature is left as it was, including any existing
                // AGKID.
                if (!string.IsNullOrEmpty(eKID)) {
                    // The old AGKID is removed before adding, so the feature does not end up with
                    // two attributes of that name from this step.
                    int vAId = feature.Attributes.GetAttributesNames().IndexOf("AGKID");
                    if (vAId != -1) {
                        feature.Attributes.RemoveAt(vAId);
                    }
                    feature.Attributes.Add(new Teltano.GeoAPI.Attribute("AGKID", eKID));
                }
            }
            return fs;
        }
    }
}
