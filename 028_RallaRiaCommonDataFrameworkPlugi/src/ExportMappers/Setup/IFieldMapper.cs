/*
 * Maps framework Field objects to RCD IField objects, either from a concrete List or one field at
 * a time, each with an ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IFieldMapper
    {
        IList<IField> Map(List<Field> fields, ISetup setup);

        IField Map(Field field, ISetup setup);
    }
}
