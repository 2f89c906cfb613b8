// Stand-in: the mapping error of the RallaRia common data framework, naming the entity that failed.
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Exceptions
{
    public class EntityMappingException : Exception
    {
        public EntityMappingException(string entityId, string entityName, EntityType entityType, string message, Exception innerException)
            : base(message, innerException)
        {
            EntityId = entityId;
            EntityName = entityName;
            EntityType = entityType;
        }

        public string EntityId { get; }
        public string EntityName { get; }
        public EntityType EntityType { get; }
    }
}

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>The kinds of entity a mapping error can name.</summary>
    public enum EntityType
    {
        ABCurve,
        ABLine,
        Abline,
        Boundary,
        Circletrack,
        Client,
        CropVariety,
        Farm,
        Fertilizer,
        Field,
        Implement,
        Job,
        Machine,
        Operator,
        Product,
        VarietyLocator
    }
}
