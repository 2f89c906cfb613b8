/*
 * Declares merging an original value with a new one, overloaded for strings and for ADAPT
 * NumericRepresentationValue objects.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;

namespace RallaRia.CommonDataFramework.AdaptMapper
{
    public interface IValueMerger
    {
        string Merge(string original, string newValue);
        NumericRepresentationValue Merge(NumericRepresentationValue original, NumericRepresentationValue newValue);
    }
}
