using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    /// <summary>
    /// Maps needed entity tables from CDF to RCD
    /// </summary>
    public interface IEntityMapper
    {
        /// <summary>
        /// Maps the specified CDF entity.
        /// </summary>
        /// <param name="cdfEntity">The CDF entity.</param>
        /// <param name="eicEntity">The eic entity.</param>
        /// <param name="existingNames">a list of names to avoid so that this name doesn't conflict with others.</param>
        void Map(UniqueEntity cdfEntity, INamedStateEntity<Guid> eicEntity, IList<string> existingNames);

        /// <summary>
        /// Maps the specified CDF entity.
        /// </summary>
        /// <param name="cdfEntity">The CDF entity.</param>
        /// <param name="eicEntity">The eic entity.</param>
        void Map(UniqueEntity cdfEntity, INamedStateEntity<Guid> eicEntity);

        /// <summary>
        /// Overloads pair a source entity kind with a target entity whose key is Guid or int; each
        /// one either takes names to avoid or does not.
        /// </summary>
        void Map(DefinedEntity cdfEntity, INamedStateEntity<int> eicEntity, IList<string> existingNames);

        void Map(DefinedEntity cdfEntity, INamedStateEntity<int> eicEntity);

        void Map(DefinedEntity cdfEntity, INamedEntity<int> eicEntity, IList<string> existingNames);

        void Map(DefinedEntity cdfEntity, INamedEntity<int> eicEntity);

        /// <summary>
        /// The existingNames list holds names already taken, so a mapped name does not clash with
        /// one of them.
        /// </summary>
        void Map(UniqueEntity cdfEntity, INamedEntity<Guid> eicEntity, IList<string> existingNames);

        void Map(UniqueEntity cdfEntity, INamedEntity<Guid> eicEntity);

        /// <summary>
        /// Overloads for bare IEntity targets take no name list, since those targets have no name
        /// to clash.
        /// </summary>
        void Map(DefinedEntity cdfEntity, IEntity<int> eicEntity);

        void Map(UniqueEntity cdfEntity, IEntity<Guid> eicEntity);

        /// <summary>
        /// A plain Entity source maps only to Guid-keyed targets.
        /// </summary>
        void Map(Entity cdfEntity, IEntity<Guid> eicEntity);

        void Map(Entity cdfEntity, INamedStateEntity<Guid> eicEntity);
    }
}
