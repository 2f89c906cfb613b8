/*
 * Holds a single integer count in its settable refs property.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class Refs
    {
    public int refs { get; set; }

}
}
