/*
 * Converts ADAPT shape points into Teltano FieldData points and looks up farms and growers in an
 * ADAPT catalog by their reference id, all as extension methods for use within the assembly.
 */
using System.Collections.Generic;

using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.PluginManager;
using Teltano.FieldData;

namespace Teltano.ISOXML
{
    public static class ADAPTExtension
    {
        /// <summary>
        /// Copies X, Y and Z straight into a new FieldData point.
        /// </summary>
        internal static Teltano.FieldData.Point ToTcgPoint (this AgGateway.ADAPT.ApplicationDataModel.Shapes.Point POINT, int EPSG_IN = 4326, int EPSG_OUT = 4326)
        {
            return new Teltano.FieldData.Point(POINT.X, POINT.Y, POINT.Z);
        }

        /// <summary>
        /// Converts each point in order through the single-point overload, so the new list matches
        /// the input in length and order; an empty input gives an empty list.
        /// </summary>
        internal static List<Teltano.FieldData.Point> ToTcgPoint(this List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> PONTOS, int EPSG_IN = 4326, int EPSG_OUT = 4326)
        {
            List<Teltano.FieldData.Point> lPontos = new List<FieldData.Point>();
            foreach(AgGateway.ADAPT.ApplicationDataModel.Shapes.Point p in PONTOS)
            {
                lPontos.Add(p.ToTcgPoint(EPSG_IN, EPSG_OUT));
            }
            return lPontos;
        }

        
        /// <summary>
        /// List.Find returns the first farm whose reference id matches, so duplicates resolve to
        /// the earliest, and null when none matches.
        /// </summary>
        internal static Farm GetFarm(this int id, Catalog _catalog)
        {
            // finds the farm with the matching id
            return _catalog.Farms.Find(x => x.Id.ReferenceId == id);
        }

        /// <summary>
        /// Same first-match-or-null lookup as GetFarm, over the catalog's growers.
        /// </summary>
        internal static Grower GetGrower(this int id, Catalog _catalog)
        {
            // finds the grower with the matching id
            return _catalog.Growers.Find(x => x.Id.ReferenceId == id);
        }

    }
}
