using System;
using System.Collections.Generic;

namespace AGInterfaces.TAPModels
{
    /// <summary>The clients of the TAP account, each with its farms and fields (resource "clients").</summary>
    public class Clients : List<Client> { }
    /// <summary>
    /// The Farms list starts empty rather than null.
    /// </summary>
    public class Client { public string Name { get; set; } public List<Farm> Farms { get; set; } = new List<Farm>(); }
    public class Farm { public string Name { get; set; } public List<Field> Fields { get; set; } = new List<Field>(); }
    /// <summary>
    /// Boundaries, guidance lines and tasks all start as empty lists.
    /// </summary>
    public class Field
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<Boundary> Boundaries { get; set; } = new List<Boundary>();
        public List<GuidanceLine> GuidanceLines { get; set; } = new List<GuidanceLine>();
        public List<Task> Tasks { get; set; } = new List<Task>();
    }
    public class Boundary { public string Name { get; set; } public string Id { get; set; } }
    /// <summary>
    /// CreatedAt is not nullable, so a missing value reads as DateTime.MinValue.
    /// </summary>
    public class GuidanceLine { public string Id { get; set; } public string GuidanceType { get; set; } public DateTime CreatedAt { get; set; } public string Name { get; set; } }
    public class Task { public string Id { get; set; } public string OperationType { get; set; } public DateTime CreatedAt { get; set; } public string Name { get; set; } }
    public class Flag { public string Name { get; set; } public string Id { get; set; } }
}
