/*
 * Turns RCD machine records into setup machines. A machine the setup already holds under the same
 * Id is reused; otherwise a new one is built and appended to setup.Machines. Building a machine
 * resolves its type and model through the injected type and model mappers, and those mappers
 * register whatever they create in the same setup, so repeated references resolve to shared
 * instances. On the way, a left lateral receiver offset and a rear-axle GPS distance are forced
 * negative, and front rigid three-point connection offsets are negated. Exceptions raised while
 * building are rethrown as EntityMappingException with the machine's Id and name.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class MachineMapper : IMachineMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IMachineModelMapper _machineModelMapper;
        private readonly IMachineTypeMapper _machineTypeMapper;
        private readonly IEntityMapper _entityMapper;

        /// <summary>
        /// Builds default collaborators that share the given factory; the EntityMapper is created
        /// without it.
        /// </summary>
        public MachineMapper(IRcdModelFactory factory) : this(factory, new MachineModelMapper(factory), new MachineTypeMapper(factory), new EntityMapper())
        {
            
        }

        /// <summary>
        /// Nothing is null-checked here, so a null collaborator only fails when a machine is first
        /// built.
        /// </summary>
        public MachineMapper(IRcdModelFactory factory, IMachineModelMapper machineModelMapper, IMachineTypeMapper machineTypeMapper, IEntityMapper entityMapper)
        {
            _factory = factory;
            _machineModelMapper = machineModelMapper;
            _machineTypeMapper = machineTypeMapper;
            _entityMapper = entityMapper;
        }

        /// <summary>
        /// A null list gives null, not an empty list. A null element gives a null entry. Two
        /// records with the same Id give the same instance, because the first is added to setup
        /// before the second is looked up.
        /// </summary>
        public IList<IMachine> Map(IList<Machine> machines, ISetup setup)
        {
            if (machines == null)
                return null;

            return machines.Select(x => Map(x, setup)).ToList();
        }

        public IMachine Map(Machine machine, ISetup setup)
        {
            if (machine == null)
                return null;

            // Lookup by Id comes first, so a record whose Id is already in setup is not rebuilt,
            // even if its other fields differ.
            return setup.FindMachine(machine.Id) ?? CreateAndAddMachine(machine, setup);
        }

        private IMachine CreateAndAddMachine(Machine machine, ISetup setup)
        {
            if (setup.Machines == null)
            {
                // The list is created on demand so that the Add below does not fail on a fresh
                // setup.
                setup.Machines = new List<IMachine>();
            }

            // The machine is built before anything is added, so a build that throws leaves
            // setup.Machines unchanged.
            var newMachine = CreateMachine(machine, setup);
            setup.Machines.Add(newMachine);
            return newMachine;
        }

        private IMachine CreateMachine(Machine machine, ISetup setup)
        {
            try
            {
                // If there is no type, or it maps to null, an out-of-box Tractor type is used.
                // This method does not add it to setup.MachineTypes.
                var machineType =
                    _machineTypeMapper.Map(machine.MachineType, setup)
                    ?? _factory.CreateOutOfBoxMachineType(RCD.Models.RCD.Enums.MachineType.Tractor);


                // A null serial number becomes an empty string, and the name goes through
                // NameSanitizer.
                var newMachine = _factory.CreateMachine(
                    machine.Id,
                    NameSanitizer.Clean(machine.Name),
                    machine.SerialNumber ?? string.Empty,
                    machineType);

                // Shared entity data is copied right after creation, before the definition and
                // model are attached.
                _entityMapper.Map(machine, newMachine);

                newMachine.EquipmentDefinition = GetMachineDefinition(machine.MachineDefinition);

                // A null model gives a null EquipmentModel. A new model is registered in
                // setup.MachineModels by the model mapper.
                newMachine.EquipmentModel = _machineModelMapper.Map(machine.MachineModel, setup);

                return newMachine;
            }
            catch (System.Exception ex)
            {
                // Every exception from the try block is wrapped here, with the original kept as
                // the inner exception.
                throw new EntityMappingException(machine.Id.ToString(), machine.Name,
                    RallaRia.CommonDataFramework.ObjectModel.Setup.EntityType.Machine, ex.Message, ex);
            }
        }

        /// <summary>
        /// A null definition gives null. Otherwise the definition is created even if both of its
        /// parts come back null.
        /// </summary>
        private IMachineDefinition GetMachineDefinition(MachineDefinition machineDefinition)
        {
            IMachineDefinition result = null;

            if (machineDefinition != null)
            {
                result = _factory.CreateMachineDefinition();

                result.AutomationSettings = GetMachineAutomationSettings(machineDefinition.MachineAutomationSettings);

                result.MachineSettings = GetMachineSettings(machineDefinition.MachineSettings);
            }

            return result;
        }

        private IMachineAutomationSettings GetMachineAutomationSettings(
            MachineAutomationSettings machineAutomationSettings)
        {
            // Without a turn radius, no automation settings are produced, even if a turn
            // sensitivity is present.
            if (machineAutomationSettings == null || machineAutomationSettings.TurnRadius == null)
            {
                return null;
            }

            return _factory.CreateMachineAutomationSettings(
                machineAutomationSettings.TurnRadius,
                machineAutomationSettings.TurnSensitivity);
        }

        private IMachineSettings GetMachineSettings(MachineSettings machineSettings)
        {
            // A missing lateral offset type or receiver offset drops the whole settings object,
            // and the hitch type with it.
            if (machineSettings == null || machineSettings.Offsets == null
                || machineSettings.Offsets.LateralOffsetType == null
                || machineSettings.Offsets.ReceiverOffset == null)
            {
                return null;
            }

            var offsets = GetMachineOffsets(machineSettings.Offsets);

            var result = _factory.CreateMachineSettings(offsets);
            result.HitchType = machineSettings.HitchType;

            return result;
        }

        private IMachineOffsets GetMachineOffsets(MachineOffsets machineOffsets)
        {
            var receiverOffset = machineOffsets.ReceiverOffset;
            var gpsToNonSteeringAxleOffset = machineOffsets.GPSToNonSteeringAxleOffset;

            // For a left lateral offset the sign is forced rather than flipped: 0.5 and -0.5 both
            // become -0.5. Any other lateral type keeps the sign as given.
            if (machineOffsets.LateralOffsetType != null
                && machineOffsets.LateralOffsetType.EnumerationMember == Representation
                    .RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiLateralLeft)
            {
                receiverOffset.SourceValue = System.Math.Abs(receiverOffset.SourceValue) * -1;
            }

            // A rear axle location likewise forces the GPS-to-axle distance negative, so 2.0
            // becomes -2.0.
            if (machineOffsets.NonSteeringAxleLocation != null
                && machineOffsets.NonSteeringAxleLocation.EnumerationMember == Representation
                    .RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRearAxle)
            {
                gpsToNonSteeringAxleOffset.SourceValue = System.Math.Abs(gpsToNonSteeringAxleOffset.SourceValue) * -1;
            }

            // The factory receives the sign-adjusted values. The axle location and the vertical
            // receiver offset are copied unchanged.
            var result = _factory.CreateMachineOffsets(receiverOffset, gpsToNonSteeringAxleOffset);
            result.NonSteeringAxleLocation = machineOffsets.NonSteeringAxleLocation;
            result.ReceiverVerticalOffset = machineOffsets.MachineReceiverVerticalOffset;

            result.ConnectionDistances = GetConnectionDistances(machineOffsets.ConnectionDistances);

            return result;
        }


        private IList<IConnectionDistance> GetConnectionDistances(IList<ConnectionDistance> connectionDistances)
        {
            // A null input gives an empty list, unlike the null returned by the public Map
            // methods.
            if (connectionDistances == null)
            {
                return new List<IConnectionDistance>();
            }

            return connectionDistances.Select(GetConnectionDistance).ToList();
        }


        private IConnectionDistance GetConnectionDistance(ConnectionDistance connectionDistance)
        {
            var connectionType = connectionDistance.ConnectionType;
            var nonSteeringAxleToConnectionOffset = connectionDistance.NonSteeringAxleToConnectionOffset;

            // Only front rigid three-point connections are sign-flipped, by plain negation rather
            // than Abs: 1.2 becomes -1.2 and -1.2 becomes 1.2. The flip is made on a copy, so the
            // source keeps its value.
            if (connectionType.EnumerationMember == Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiFrontRigidThreePoint)
            {
                nonSteeringAxleToConnectionOffset = nonSteeringAxleToConnectionOffset.Multiply(-1);
            }

            // Offsets for every other connection type pass through with their sign unchanged.
            return _factory.CreateConnectionDistance(connectionType, nonSteeringAxleToConnectionOffset);
        }
    }
}
