/*
 * Builds one object model Frame for each frame in a protobuf session's equipment model. For each
 * frame, the working functions are first filtered against the session context. The surviving ones
 * are then mapped together with the stream factory, the session's reference data, the product
 * allocations and the frame's GPS id. Raw measurements are wrapped as variable numbers, each with
 * a representation and a unit. Connections, property data, equipment and equipment type are
 * delegated to injected sub-mappers. After a frame is built, every mapped working function
 * receives a reference back to it.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    using System.Collections.Generic;
    using System.Linq;
    using CardModel.Models.Protobuf.session;
    using ObjectModel.Log;
    using Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
    using Utilities;
    using Converters;
    using Extensions;
    using Representation.RepresentationSystem;
    using ProductAllocation = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.ProductAllocation;

    /// <summary>
    /// Class that maps Protobuf Frame to CDF Frame
    /// </summary>
    public class FrameMapper : IFrameMapper
    {
        /// <summary>
        /// The sub-mappers are assigned once in the constructor and reused for every frame mapped
        /// by this instance.
        /// </summary>
        private readonly IConnectionMapper _connectionMapper;
        private readonly IWorkingFunctionMapper _workingFunctionMapper;
        private readonly IPropertyDatasMapper _propertyDatasMapper;
        private readonly IEquipmentMapper _equipmentMapper;
        private readonly IEquipmentTypeMapper _equipmentTypeMapper;
        /// <summary>
        /// The filter runs before the working function mapper, so rejected protobuf working
        /// functions never reach it.
        /// </summary>
        private readonly IWorkingFunctionFilter _workingFunctionFilter;

        /// <summary>
        /// Constructor that allocates the dependent objects
        /// </summary>
        public FrameMapper()
            : this(new ConnectionMapper(),
                new WorkingFunctionMapper(),
                new PropertyDatasMapper(),
                new EquipmentMapper(),
                new EquipmentTypeMapper(),
                new WorkingFunctionFilter())
        {
        }

        /// <summary>
        /// Constructor that sets the dependent objects - used mainly for testing
        /// </summary>
        /// <param name="connectionMapper">Mapper for Connection</param>
        /// <param name="workingFunctionMapper">Mapper for WorkingFunction</param>
        /// <param name="propertyDatasMapper">Mapper for PropertyDatas</param>
        /// <param name="equipmentMapper">Mapper for Equipment</param>
        /// <param name="equipmentTypeMapper">Mapper for EquipmentType</param>
        /// <param name="workingFunctionFilter">Filter for WorkingFunction</param>
        public FrameMapper(IConnectionMapper connectionMapper, IWorkingFunctionMapper workingFunctionMapper, IPropertyDatasMapper propertyDatasMapper, IEquipmentMapper equipmentMapper, IEquipmentTypeMapper equipmentTypeMapper, IWorkingFunctionFilter workingFunctionFilter)
        {
            // The constructor does no null checks, so a null dependency only fails when Map first
            // uses it.
            _connectionMapper = connectionMapper;
            _workingFunctionMapper = workingFunctionMapper;
            _propertyDatasMapper = propertyDatasMapper;
            _equipmentMapper = equipmentMapper;
            _equipmentTypeMapper = equipmentTypeMapper;
            _workingFunctionFilter = workingFunctionFilter;
        }

        /// <summary>
        /// Maps Proto Frames to CDF Frames
        /// </summary>
        /// <param name="sessionContext">Proto Session Context that may have a equipment model</param>
        /// <param name="streamFactory">Stream Factory for creating streams of Working Data</param>
        /// <param name="productAllocations">List of Product Allocations to use in creating Products</param>
        /// <param name="sessionGuid">Unique Session Id</param>
        /// <returns>List of Frames</returns>
        public List<Frame> Map(ProtoSessionContext sessionContext, IStreamFactory streamFactory, List<ProductAllocation> productAllocations, System.Guid sessionGuid)
        {
            // sessionContext.equipment_model must be non-null. A null frames list gives an empty
            // result, and the output keeps the order of the protobuf frames.
            if (sessionContext.equipment_model.frames != null)
            {
                return sessionContext.equipment_model.frames.Select(protoFrame => Map(sessionContext, protoFrame, streamFactory, productAllocations, sessionGuid)).ToList();
            }
            return new List<Frame>();
        }

        private Frame Map(ProtoSessionContext sessionContext, ProtoFrame protoFrame, IStreamFactory streamFactory, List<ProductAllocation> productAllocations, System.Guid sessionGuid)
        {
            // Filtering is done before the Frame is created so that only accepted working
            // functions are passed to the working function mapper.
            var validProtoWorkingFunctions = _workingFunctionFilter.Filter(protoFrame.working_functions, sessionContext);
            // Units follow the protobuf field suffixes: metres for widths and length, millimetres
            // for turn radius and wheel base. The turn radius representation depends on frame
            // type: FT_IMPLEMENT uses vrImplementTurnRadius and every other type uses
            // vrMachineTurnRadius. EquipmentId uses the same FrameExtensions.GetEquipmentId call
            // and arguments that ImplementMapper uses for Implement.Id.
            var frame = new Frame
                        {
                            Id = protoFrame.frame_id,
                            FrameType = FrameTypeExtensions.ToCdf(protoFrame.frame_type),
                            SerialNumber = protoFrame.serial_number,
                            Model = protoFrame.model,
                            EquipmentId = FrameExtensions.GetEquipmentId(protoFrame, sessionGuid, sessionContext.source_serial_number),
                            ImplementWidth = VariableNumberConverter.Convert(protoFrame.implement_width_m, RepresentationInstanceList.vrEquipmentWidth, KnownUnitOfMeasures.MeterUom),
                            TurnRadius = VariableNumberConverter.Convert(protoFrame.turn_radius_mm, protoFrame.frame_type == EFrameType.FT_IMPLEMENT
                                ? RepresentationInstanceList.vrImplementTurnRadius
                                : RepresentationInstanceList.vrMachineTurnRadius, KnownUnitOfMeasures.MillimeterUom),
                            PhysicalWidth = VariableNumberConverter.Convert(protoFrame.physical_width_m, RepresentationInstanceList.vrPhysicalImplementWidth, KnownUnitOfMeasures.MeterUom),
                            PhysicalLength = VariableNumberConverter.Convert(protoFrame.physical_length_m, RepresentationInstanceList.vrImplementLength, KnownUnitOfMeasures.MeterUom),
                            WheelBaseAmount = VariableNumberConverter.Convert(protoFrame.wheel_base_amount_mm, RepresentationInstanceList.vrWheelBase, KnownUnitOfMeasures.MillimeterUom),
                            Connections = _connectionMapper.Map(protoFrame.connections),
                            WorkingFunctions = _workingFunctionMapper.Map(validProtoWorkingFunctions, streamFactory, sessionContext.reference_data_context, productAllocations, protoFrame.gps_id),
                            PropertyData = _propertyDatasMapper.Map(protoFrame.property_data),
                            Equipment = _equipmentMapper.Map(protoFrame.equipment),
                            EquipmentType = _equipmentTypeMapper.Map(protoFrame.equipment_type)
                        };

            // The back-reference can only be set after construction, because the Frame does not
            // exist while its working functions are being mapped.
            MapWorkingFunctionFrame(frame.WorkingFunctions, frame);

            return frame;
        }

        /// <summary>
        /// set the frame for each working function contained in the frame
        /// </summary>
        /// <param name="workingFunctions">collection of working functions to map</param>
        /// <param name="frame">a .CDF frame</param>
        private static void MapWorkingFunctionFrame(IEnumerable<WorkingFunction> workingFunctions, Frame frame)
        {
            // This check covers a null result from the working function mapper, in which case the
            // frame is returned without any back-references set.
            if (workingFunctions == null)
            {
                return;
            }
            foreach (var wfunc in workingFunctions)
            {
                wfunc.Frame = frame;
            }
        }
    }
}
