/*
 * Declares the conversion of a List of session ProtoConnectionRelationship values into a List of
 * object-model Log ConnectionRelationship entries.
 */
using System.Collections.Generic;
using oml = RallaRia.CommonDataFramework.ObjectModel.Log;
using ph =  RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IConnectionRelationshipMapper
	{
		List<oml.ConnectionRelationship> Map(List<ph::ProtoConnectionRelationship> protoConnectionRelationships);
	}
}
