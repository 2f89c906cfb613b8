/*
 * Declares converting an ADAPT representation into the representation system's own Representation
 * type, aliased JRepresentation, one representation per call.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using JRepresentation = RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Representation
{
    public interface IAdaptRepresentationConverter
    {
        JRepresentation.Representation MapRepresentation(AdaptApplicationDataModel.Representations.Representation representation);
    }
}
