/*
 * Converts a setup operation prescription into its card-model form, choosing a mapper by the
 * runtime type of the prescription's Item. A variable number representation goes to its dedicated
 * mapper; anything else is treated as a prescription use. A null prescription maps to null, and a
 * non-null one always produces a new card-model prescription.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class OperationPrescriptionMapper : IOperationPrescriptionMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IPrescriptionUseMapper _prescriptionUseMapper;

        public OperationPrescriptionMapper() : this(new VariableNumberRepresentationMapper(),
            new PrescriptionUseMapper())
        {
        }
        
        public OperationPrescriptionMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper, IPrescriptionUseMapper prescriptionUseMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _prescriptionUseMapper = prescriptionUseMapper;
        }

        public CardModel.SetupModel.OperationPrescription Map(ObjectModel.Setup.OperationPrescription comOperationPrescription)
        {
            // Null input short-circuits to null rather than an empty prescription, so callers must
            // allow a null result.
            if (comOperationPrescription == null) return null;

            //If we have a VariableNumberRepresentation, use the mapper.
            if (comOperationPrescription.Item is ObjectModel.Setup.VariableNumberRepresentation)
            {
                // The direct cast is guarded by the type check above, so it cannot throw here.
                return new CardModel.SetupModel.OperationPrescription
                {
                    Item = _variableNumberRepresentationMapper.MapToVariableNumberRepresentation(
                        (ObjectModel.Setup.VariableNumberRepresentation) comOperationPrescription.Item)
                };
            }
            
            //Otherwise, default to standard prescriptionUse mapper.
            var prescriptionUse = comOperationPrescription.Item as ObjectModel.Setup.PrescriptionUse;
            
            // An Item of any other type, or a null Item, becomes null through the as-cast and is
            // still passed to the prescription use mapper. The resulting wrapper is created either
            // way.
            return new CardModel.SetupModel.OperationPrescription
            {
                Item = _prescriptionUseMapper.Map(prescriptionUse)
            };
        }
    }
}
