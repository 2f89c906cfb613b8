/*
 * Declares a one-method contract that maps a masterdata Operator to a Setup Operator; the Setup
 * alias keeps the two Operator types apart.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IOperatorMapper
    {
        Setup.Operator Map(Operator protoOperator);
    }
}
