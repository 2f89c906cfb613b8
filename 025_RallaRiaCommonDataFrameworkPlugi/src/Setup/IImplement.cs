/*
 * Equipment typed by implement type, definition and model, adding an ISO name.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IImplement : IEquipment<IImplementType, IImplementDefinition, IImplementModel>
    {
        string ISOName { get; set; }
    }
}
