/*
 * Converts a card-model operation prescription into the object-model form, choosing a mapper by
 * the runtime type of its Item. A variable-number representation item goes to the variable-number
 * mapper. Any other item is passed to the prescription-use mapper as a PrescriptionUse. The
 * parameterless constructor wires default mappers, and the other constructor lets callers inject
 * their own.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class OperationPrescriptionMapper : IOperationPrescriptionMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IPrescriptionUseMapper _prescriptionUseMapper;

        public OperationPrescriptionMapper() : this(new VariableNumberRepresentationMapper(),
            new PrescriptionUseMapper())
        {
        }

        public OperationPrescriptionMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper,
            IPrescriptionUseMapper prescriptionUseMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _prescriptionUseMapper = prescriptionUseMapper;
        }

        public OperationPrescription Map(CardModel.SetupModel.OperationPrescription gen4OperationPrescription)
        {
            // A null prescription yields null rather than an empty object, so callers must expect
            // null.
            if (gen4OperationPrescription == null)
            {
                return null;
            }
            // The type check must come first, because the fallback below casts with `as` and would
            // turn a variable-number item into null.
            if (gen4OperationPrescription.Item is CardModel.SetupModel.VariableNumberRepresentation)
            {
                return
                    new OperationPrescription
                    {
                        Item =
                            _variableNumberRepresentationMapper.MapToVariableNumberRepresentation(
                                (CardModel.SetupModel.VariableNumberRepresentation)gen4OperationPrescription.Item)
                    };
            }

            // The `as` cast gives null when Item is neither type or is itself null, so the
            // prescription-use mapper then receives null, and the result depends on how that
            // mapper treats it.
            return new OperationPrescription
            {
                Item =
                    _prescriptionUseMapper.Map(gen4OperationPrescription.Item as CardModel.SetupModel.PrescriptionUse)
            };
        }
    }
}
