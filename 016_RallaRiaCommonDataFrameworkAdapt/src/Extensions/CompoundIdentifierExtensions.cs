/*
 * Reads identifiers out of an ADAPT CompoundIdentifier, preferring entries whose Source equals the
 * shared constant. When no UUID entry exists, it derives a Guid from the shared IdGenerator.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using System;
using System.Linq;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
    public static class CompoundIdentifierExtensions
    {
        public static readonly string RallaRiaIdentifier = "http://www.welvelia.com";
        private static readonly IdGenerator Generator = new IdGenerator();

        /// <summary>
        /// Order of preference: a UUID with the matching source, then the first UUID, then an id
        /// generated from the first unique id of any type, then one from seedForNewId, and last one
        /// from ReferenceId. The seeds are used only when UniqueIds is empty. A chosen UUID that is
        /// not a valid Guid string throws FormatException.
        /// </summary>
        public static Guid FindRallaRiaId(this CompoundIdentifier compoundIdentifier, params object[] seedForNewId)
        {
            var uuidIds = compoundIdentifier.UniqueIds.Where(x => x.IdType == IdTypeEnum.UUID).ToList();
            // SingleOrDefault throws if two UUID entries carry the matching source.
            var uniqueId = uuidIds.SingleOrDefault(x => x.Source == RallaRiaIdentifier) ?? uuidIds.FirstOrDefault();
            if (uniqueId != null)
                return new Guid(uniqueId.Id);
            if (compoundIdentifier.UniqueIds.Any())
                return Generator.Generate(new object[] { compoundIdentifier.UniqueIds.FirstOrDefault()?.Id });
            if (!seedForNewId.Any())
                return Generator.Generate(new object[] { compoundIdentifier.ReferenceId });
            return Generator.Generate(seedForNewId);
        }

        public static long FindRallaRiaLongId(this CompoundIdentifier compoundIdentifier)
        {
            var longIds = compoundIdentifier.UniqueIds.Where(x => x.IdType == IdTypeEnum.LongInt).ToList();
            var uniqueId = longIds.SingleOrDefault(x => x.Source == RallaRiaIdentifier) ?? longIds.FirstOrDefault();
            // A blank id falls back to ReferenceId, while a non-numeric one makes long.Parse
            // throw.
            if (uniqueId != null && !string.IsNullOrWhiteSpace(uniqueId.Id))
                return long.Parse(uniqueId.Id);
            return compoundIdentifier.ReferenceId;
        }

        public static bool IsMatchingId(this CompoundIdentifier compoundIdentifier, string id)
        {
            // Exact, case-sensitive comparison across all unique ids, whatever their IdType.
            return compoundIdentifier.UniqueIds.Select(x => x.Id).Contains(id);
        }
    }
}
