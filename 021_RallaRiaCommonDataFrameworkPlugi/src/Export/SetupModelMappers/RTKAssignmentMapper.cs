/*
 * Converts setup-model RTK assignments into card-model ones, copying the date, item and
 * base-station reference across and translating the element-name choice through an
 * item-choice-type mapper.
 */
using System.Collections.Generic;
using System.Linq;
using CommonDataFramework.ObjectModel.ObjectModelReferenceInterface.Export;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class RTKAssignmentMapper:IRTKAssignmentMapper
    {
        private readonly IItemChoiceTypeMapper _itemChoiceTypeMapper;

        public RTKAssignmentMapper():this(new ItemChoiceTypeMapper())
        {
        }

        public RTKAssignmentMapper(IItemChoiceTypeMapper itemChoiceTypeMapper)
        {
            _itemChoiceTypeMapper = itemChoiceTypeMapper;
        }

        public List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.RTKAssignment> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.RTKAssignment> rtkAssignments)
        {
            // Nulls are filtered out before mapping, which the private single-item Map relies on
            // because it has no null check of its own; a null input list gives an empty list.
            return rtkAssignments?.Where(x => x != null).Select(Map).ToList() ??
                new List<RTKAssignment>();
        }

        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.RTKAssignment Map(RallaRia.CommonDataFramework.ObjectModel.Setup.RTKAssignment rtkAssignment)
        {
            // Item and RTKBaseStationRef are assigned directly without conversion, and only
            // ItemElementName passes through the choice-type mapper.
            return new CardModel.SetupModel.RTKAssignment
            {
                AssignmentDateTime = rtkAssignment.AssignmentDateTime,
                Item = rtkAssignment.Item,
                RTKBaseStationRef = rtkAssignment.RTKBaseStationRef,
                ItemElementName = _itemChoiceTypeMapper.Map(rtkAssignment.ItemElementName)
            };
        }
    }
}
