/*
 * Contract for mapping IField items into Field objects, either one at a time or as a whole list,
 * using the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IFieldMapper
    {
        Field Map(IField eicField, ISetupModel setupModel);
        List<Field> Map(IList<IField> eicFields, ISetupModel setupModel);
    }
}
