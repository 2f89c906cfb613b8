/*
 * Declares translation of a setup-model implement type, a machine type, or a sequence of machine
 * types into ADAPT EnumeratedValue objects.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    public interface IOutOfBoxConverter
    {
        EnumeratedValue ConvertImplementType(ImplementType implementTypeName);
        EnumeratedValue ConvertMachineType(MachineType machineType);
        IEnumerable<EnumeratedValue> ConvertMachineTypes(IEnumerable<MachineType> machineTypes);
    }
}
