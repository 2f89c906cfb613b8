/*
 * Plain data holder for one DDI entry: its numeric id, name, definition text and unit.
 */
namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.ISO {
    public class DdiDefinition {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Definition { get; set; }
        public string Unit { get; set; }
    }
}
