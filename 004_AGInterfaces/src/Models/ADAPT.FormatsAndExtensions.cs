/*
 * Declares nested types of the partial ADAPT model (a string pair struct, the enumeration of
 * supported plugin formats, and a holder for named shape reference layers with a screen label). It
 * also declares extension helpers that turn ADAPT shape points into Teltano points, optionally
 * reprojecting between EPSG codes, and that look up farms and growers in an ADAPT catalog by
 * reference id. The list conversion hands each point to the single-point conversion, so both
 * follow the same reprojection rule.
 */
using AGInterfaces.Models;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.WorkPlans;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using AGK_Translation_Loader;
using System;
using System.Runtime;
using System.Collections.Generic;

namespace AGInterfaces.Models
{
    internal partial class ADAPT
    {
        private struct Colunas
        {
            public string Original { get; set; }
            public string Tratada { get; set; }
        }

        /// <summary>
        /// Enumerado das tipos de plugins do ADAPT que são suportados
        /// </summary>
        public enum PluginFormat
        {
            IXRAREX,
            FieldView,
            GS4_4600,
            GS3_2630,
            GS2_2600,
            GS2_1800,
            GS2_CommandCenter,
            ISOXML,
            Precision_Planting,
            Invalid,
            Padrao,
        }

        /// <summary>
        /// Keeps a list of shape reference layers under a raw name and a screen label.
        /// </summary>
        internal class Flags
        {
            public string NOME;
            public string NOME_TELA;
            public List<ShapeReferenceLayer> FLAGS;
            public Flags(string name, List<ShapeReferenceLayer> flags)
            {
                // If the translation lookup returns an empty string, the literal "FLAGS" is used,
                // so the label prefix is never empty.
                string FLAGS = I18n.TXT("@Adapt_obj_Flags");
                if (FLAGS == "")
                    FLAGS = "FLAGS";

                this.NOME = name;
                // With the fallback caption and name "A", the label becomes "(FLAGS) " followed by
                // NomeAmigavel("A").
                this.NOME_TELA = "("+ FLAGS + ") " + NomeAmigavel(name);
                this.FLAGS = flags;
            }
        }
    }

}

namespace AGInterfaces
{
    public static class ADAPTExtension
    {
        internal static Teltano.FieldData.Point ToTcgPoint(this AgGateway.ADAPT.ApplicationDataModel.Shapes.Point POINT, int EPSG_IN = 4326, int EPSG_OUT = 4326)
        {
            Teltano.FieldData.Point ret = new Teltano.FieldData.Point(POINT.X, POINT.Y, POINT.Z);

            // Reprojection runs only when the two codes differ; with both defaults at 4326 the
            // point is returned as built, Z included.
            if (EPSG_IN != EPSG_OUT)
                ret = Teltano.GeoAPI.CS_Convertion.Reproject(ret, EPSG_IN, EPSG_OUT);

            return ret;
        }

        internal static List<Teltano.FieldData.Point> ToTcgPoint(this List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> PONTOS, int EPSG_IN = 4326, int EPSG_OUT = 4326)
        {
            List<Teltano.FieldData.Point> ret = new List<Teltano.FieldData.Point>();
            // Output keeps input order; a null list throws when enumerated.
            foreach (var item in PONTOS)
            {
                ret.Add( item.ToTcgPoint(EPSG_IN, EPSG_OUT));
            }
            return ret;
        }

        /// <summary>
        /// Retorna a Fazenda pelo Id recebido por parametro
        /// </summary>
        internal static Farm GetFarm(int id, AgGateway.ADAPT.ApplicationDataModel.ADM.Catalog _catalog)
        {
            // List.Find returns the first farm whose ReferenceId matches, or null when none does,
            // so callers must handle a missing farm.
            return _catalog.Farms.Find(x => x.Id.ReferenceId == id);
        }
        /// <summary>
        /// Retorna o cliente pelo Id recebido por parametro
        /// </summary>
        internal static Grower GetGrower(int id, AgGateway.ADAPT.ApplicationDataModel.ADM.Catalog _catalog)
        {
            // As with farms, this returns null when no grower has this ReferenceId.
            return _catalog.Growers.Find(x => x.Id.ReferenceId == id);
        }

    }

}
