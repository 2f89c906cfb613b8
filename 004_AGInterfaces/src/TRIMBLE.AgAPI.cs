using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Teltano.TRIMBLE.AgAPI
{
    /// <summary>The resource path of each AgAPI type, below the organisation ("organizations/{orgId}/").</summary>
    public static class Resources
    {
        /// <summary>
        /// The match is on the type's simple name only, so any type called Fields, Farms and so on
        /// resolves here whatever its namespace. An unknown name throws ArgumentException.
        /// </summary>
        public static string PathOf(Type type, string objId)
        {
            switch (type.Name)
            {
                // objId is ignored for every resource that has no field filter.
                case "Clients": return "clients";
                case "Farms": return "farms";
                case "Fields": return "fields";
                case "Boundaries": return "boundaries";
                // A null objId lists everything. Otherwise the field id is escaped into the
                // fieldId query.
                case "GuidanceLines": return objId == null ? "guidanceLines" : "guidanceLines?fieldId=" + Uri.EscapeDataString(objId);
                case "Landmarks": return objId == null ? "landmarks" : "landmarks?fieldId=" + Uri.EscapeDataString(objId);
                // A single landmark needs objId; Uri.EscapeDataString throws ArgumentNullException
                // on null.
                case "Landmark": return "landmarks/" + Uri.EscapeDataString(objId);
                case "CropZones": return "cropZones";
                case "FieldOperations": return "fieldOperations";
                default: throw new ArgumentException("No AgAPI resource for " + type.Name);
            }
        }
    }
}

namespace Teltano.TRIMBLE.AgAPI.Models
{
    public class Organization { public string Id { get; set; } public string Name { get; set; } }
    /// <summary>A GeoJSON geometry (longitude, latitude).</summary>
    public class Geometry { public string Type { get; set; } public JToken Coordinates { get; set; } }
    public class Client { public string Id { get; set; } public string Name { get; set; } public bool IsRetired { get; set; } }
    public class Farm { public string Id { get; set; } public string ClientId { get; set; } public string Name { get; set; } }
    public class Field { public string Id { get; set; } public string FarmId { get; set; } public string Name { get; set; } }
    public class Boundary { public string Id { get; set; } public string FieldId { get; set; } public bool IsRetired { get; set; } public Geometry Geometry { get; set; } }
    public class GuidanceLine
    {
        public string Id { get; set; } public string FieldId { get; set; } public string Name { get; set; }
        public bool IsRetired { get; set; } public DateTime ModifiedAt { get; set; } public Geometry Geometry { get; set; }
    }
    public class Landmark
    {
        public string Id { get; set; } public string FieldId { get; set; } public string Name { get; set; } public string Type { get; set; }
        public bool IsRetired { get; set; } public DateTime ModifiedAt { get; set; } public Geometry Geometry { get; set; }
    }
    public class CropZone { public string Id { get; set; } public string FieldId { get; set; } }
    public class FieldOperation
    {
        public string Id { get; set; } public string CropZoneId { get; set; } public string Name { get; set; } public string OperationType { get; set; }
        public DateTime ModifiedAt { get; set; } public Geometry Geometry { get; set; }
    }
    /// <summary>
    /// These list type names are the names PathOf switches on.
    /// </summary>
    public class Clients : List<Client> { }
    public class Farms : List<Farm> { }
    public class Fields : List<Field> { }
    public class Boundaries : List<Boundary> { }
    public class GuidanceLines : List<GuidanceLine> { }
    public class Landmarks : List<Landmark> { }
    public class CropZones : List<CropZone> { }
    public class FieldOperations : List<FieldOperation> { }
}
