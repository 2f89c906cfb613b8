/*
 * Converts a list of protobuf RTK assignments into common-model ones. The assignment time is
 * copied as is, the base station and item references are passed through GuidUtility.RemoveBraces,
 * and the item element name goes through the item choice type mapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;
using Gen4 = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Common = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class RtkAssignmentMapper : IRtkAssignmentMapper
    {
        private readonly IItemChoiceTypeMapper _itemChoiceTypeMapper;

        public RtkAssignmentMapper() : this(new ItemChoiceTypeMapper())
        {
        }

        public RtkAssignmentMapper(IItemChoiceTypeMapper itemChoiceTypeMapper)
        {
            _itemChoiceTypeMapper = itemChoiceTypeMapper;
        }

        public List<Common.RTKAssignment> Map(List<Gen4.RTKAssignment> rtkAssignments)
        {
            // Null entries are filtered out here, which is why the private Map dereferences its
            // argument without a null check. A null list gives an empty one.
            return rtkAssignments?.Where(x => x != null).Select(Map).ToList() ?? new List<Common.RTKAssignment>();
        }

        private Common.RTKAssignment Map(Gen4.RTKAssignment rtkAssignment)
        {
            return new Common.RTKAssignment
            {
                AssignmentDateTime = rtkAssignment.AssignmentDateTime,
                RTKBaseStationRef = string.IsNullOrEmpty(rtkAssignment.RTKBaseStationRef) ? rtkAssignment.RTKBaseStationRef : GuidUtility.RemoveBraces(rtkAssignment.RTKBaseStationRef),
                Item = string.IsNullOrEmpty(rtkAssignment.Item) ? rtkAssignment.Item : GuidUtility.RemoveBraces(rtkAssignment.Item),
                ItemElementName = _itemChoiceTypeMapper.Map(rtkAssignment.ItemElementName)
            };
        }
    }
}
