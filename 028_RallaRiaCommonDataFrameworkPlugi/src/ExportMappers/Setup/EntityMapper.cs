/*
 * Copies shared fields from framework entities (integer-keyed DefinedEntity, Guid-keyed
 * UniqueEntity) onto RCD entities through layered Map overloads that each call the next narrower
 * one: the state overload calls the named overload, and the named overload calls the base
 * overload. The base step sets ID, LastModified and HostID, the named step adds a unique name from
 * the injected name finder, and the state step finally copies Active. Overloads without a name
 * list pass null through to the name finder.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class EntityMapper : IEntityMapper
    {
        /// <summary>
        /// Supplies the Name for the named overloads; the parameterless constructor uses a default
        /// UniqueNameFinder.
        /// </summary>
        private readonly IUniqueNameFinder _uniqueNameFinder;

        public EntityMapper(IUniqueNameFinder uniqueNameFinder)
        {
            _uniqueNameFinder = uniqueNameFinder;
        }

        public EntityMapper() : this(new UniqueNameFinder()) { }

        public void Map(UniqueEntity cdfEntity, INamedStateEntity<Guid> eicEntity, IList<string> existingNames)
        {
            // Base and name fields are filled first, so they stay set even when Active cannot be
            // assigned below.
            Map(cdfEntity, (INamedEntity<Guid>)eicEntity, existingNames);
            try
            {
                // A target that rejects state raises NotSupportedException; it is swallowed so the
                // mapping still succeeds without Active.
                eicEntity.Active = cdfEntity.Active;
            }
            catch (NotSupportedException)
            { }
        }

        public void Map(UniqueEntity cdfEntity, INamedStateEntity<Guid> eicEntity)
        {
            Map(cdfEntity, eicEntity, null);
        }
		
		/// <summary>
		/// Unlike the typed overloads, this one sets no ID, only LastModified and HostID.
		/// </summary>
		public void Map(Entity cdfEntity, IEntity<Guid> eicEntity)
        {
            eicEntity.LastModified = GetLastModified(cdfEntity);

            Guid hostId;

            // HostID is set only when SourceNode parses as a Guid; a null or non-Guid value leaves
            // the target's existing HostID untouched.
            if (Guid.TryParse(cdfEntity.SourceNode, out hostId))
            {
                eicEntity.HostID = hostId;
            }
        }

        public void Map(Entity cdfEntity, INamedStateEntity<Guid> eicEntity)
        {
            Map(cdfEntity, (IEntity<Guid>)eicEntity);
            try
            {
                eicEntity.Active = cdfEntity.Active;
            }
            catch (NotSupportedException)
            { }
        }

        public void Map(DefinedEntity cdfEntity, INamedStateEntity<int> eicEntity, IList<string> existingNames)
        {
            Map(cdfEntity, (INamedEntity<int>)eicEntity, existingNames);

            try
            {
                eicEntity.Active = cdfEntity.Active;
            }
            catch (NotSupportedException)
            {
            }
        }

        public void Map(DefinedEntity cdfEntity, INamedStateEntity<int> eicEntity)
        {
            Map(cdfEntity, eicEntity, null);
        }

        public void Map(DefinedEntity cdfEntity, INamedEntity<int> eicEntity, IList<string> existingNames)
        {
            Map(cdfEntity, (IEntity<int>)eicEntity);

            // The name comes from the finder and not from the target's current Name, so a name
            // already set on the target is overwritten.
            eicEntity.Name = _uniqueNameFinder.FindUniqueName(cdfEntity, existingNames);
        }

        public void Map(DefinedEntity cdfEntity, INamedEntity<int> eicEntity)
        {
            Map(cdfEntity, eicEntity, null);
        }

        public void Map(UniqueEntity cdfEntity, INamedEntity<Guid> eicEntity, IList<string> existingNames)
        {
            Map(cdfEntity, (IEntity<Guid>)eicEntity);

            eicEntity.Name = _uniqueNameFinder.FindUniqueName(cdfEntity, existingNames);
        }

        public void Map(UniqueEntity cdfEntity, INamedEntity<Guid> eicEntity)
        {
            Map(cdfEntity, eicEntity, null);
        }

		public void Map(DefinedEntity cdfEntity, IEntity<int> eicEntity)
        {
            // Narrows the framework Id to int for the integer-keyed target.
            eicEntity.ID = (int)cdfEntity.Id;

            eicEntity.LastModified = GetLastModified(cdfEntity);

            Guid hostId;

            if (Guid.TryParse(cdfEntity.SourceNode, out hostId))
            {
                eicEntity.HostID = hostId;
            }
        }

        public void Map(UniqueEntity cdfEntity, IEntity<Guid> eicEntity)
        {
            eicEntity.ID = cdfEntity.Id;

            eicEntity.LastModified = GetLastModified(cdfEntity);

            Guid hostId;

            if (Guid.TryParse(cdfEntity.SourceNode, out hostId))
            {
                eicEntity.HostID = hostId;
            }
        }

        /// <summary>
        /// Falls back through the dates: with LastModified null and CreationDate set, the creation
        /// date is used; with both null, the fixed value 1970-01-01 is returned.
        /// </summary>
        private static DateTime GetLastModified(Entity cdfEntity)
        {
            return cdfEntity.LastModified ?? cdfEntity.CreationDate ?? new DateTime(1970, 1, 1);
        }
    }
}
