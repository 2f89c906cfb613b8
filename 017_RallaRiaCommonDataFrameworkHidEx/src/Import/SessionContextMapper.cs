/*
 * Builds one SessionContext from the HidModules of a session. The setup and log entities come from
 * the first module alone, each through its injected mapper. The event stream mapper receives the
 * whole sequence, and every context carries an IsHidFile property set to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public class SessionContextMapper : ISessionContextMapper
    {
        private readonly IFieldMapper _fieldMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IClientMapper _clientMapper;
        private readonly IGinMapper _ginMapper;
        private readonly IProducerMapper _producerMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IOperatorMapper _operatorMapper;
        private readonly IEventStreamMapper _eventStreamMapper;

        /// <summary>
        /// This default wiring builds a fresh set of concrete mappers for each instance.
        /// </summary>
        public SessionContextMapper()
            : this(new FieldMapper(), new FarmMapper(), new ClientMapper(), new GinMapper(), new ProducerMapper(), new MachineMapper(), new OperatorMapper(), new EventStreamMapper())
        {

        }

        public SessionContextMapper(IFieldMapper fieldMapper, IFarmMapper farmMapper, IClientMapper clientMapper, IGinMapper ginMapper, IProducerMapper producerMapper, IMachineMapper machineMapper, IOperatorMapper operatorMapper, IEventStreamMapper eventStreamMapper)
        {
            _fieldMapper = fieldMapper;
            _farmMapper = farmMapper;
            _clientMapper = clientMapper;
            _ginMapper = ginMapper;
            _producerMapper = producerMapper;
            _machineMapper = machineMapper;
            _operatorMapper = operatorMapper;
            _eventStreamMapper = eventStreamMapper;
        }

        public SessionContext Map(IEnumerable<HidModule> contextHidModules)
        {
            // Only the first module feeds the entity mappers, so values that differ in later
            // modules never reach them. An empty sequence gives null here, and every entity mapper
            // then receives that null. The sequence is read here and again by the event stream
            // mapper, so it must allow two enumerations.
            var hidModule = contextHidModules.FirstOrDefault();
            // A new Guid is drawn on every call, so mapping the same modules twice gives two
            // contexts with different Ids.
            var result = new SessionContext
                         {
                             Id = Guid.NewGuid(),
                             Field = _fieldMapper.Map(hidModule),
                             Farm = _farmMapper.Map(hidModule),
                             Client = _clientMapper.Map(hidModule),
                             Gin = _ginMapper.Map(hidModule),
                             Producer = _producerMapper.Map(hidModule),
                             Machine = _machineMapper.Map(hidModule),
                             EquipmentOperator = _operatorMapper.Map(hidModule),
                             EventStream = _eventStreamMapper.Map(contextHidModules),
                             Properties = AddHidFileProperty()
                         };
            return result;
        }

        /// <summary>
        /// A new list is built on each call, so no two contexts share the same Properties instance.
        /// </summary>
        private static List<Property> AddHidFileProperty()
        {
            var properties = new List<Property>
                             {
                                 new Property
                                 {
                                     Key = "IsHidFile",
                                     Value = true
                                 }
                             };
            return properties;
        }
    }
}
