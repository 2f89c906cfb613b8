using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using OperationTypeValue = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.OperationType;
	/// <summary>
	/// Provides a converter to and from <see cref="OperationType"/> instances and operation classification bit flags.
	/// </summary>
	public static class OperationTypeConverter
	{
		/// <summary>
		/// Converts an operation type setting value from
		/// RCD specifications into the appropriate enumeration value.
		/// </summary>
		/// <param name="opClassValue">The representation text value
		/// from the operation type dataset file.</param>
		/// <returns>The operation type.</returns>
		public static OperationTypeValue GetOpType(string opClassValue)
		{
            // An empty meter list is passed, so the conversion relies only on the text value and
            // has no meter data to draw on.
            return OperationType.GetOpType(opClassValue, new List<IMeter>());
		}

		/// <summary>
		/// Converts a specified operation type into the name of the representation
		/// value that corresponds to the type, i.e. "dtiApplication".
		/// </summary>
		/// <param name="operationType">The operation type to get the
		/// representation value name for.</param>
		/// <returns>The representation value name for the specified operation type.</returns>
		public static string GetOpTypeName(OperationTypeValue operationType)
		{
			// Each single bit is matched exactly; a value combining several flags, or any bit not
			// listed, falls through to the null result.
			switch(operationType)
			{
				case OperationTypeValue.TillageBit:
					return "dtiTillage";

				case OperationTypeValue.ApplicationBit:
					return "dtiApplication";

				case OperationTypeValue.SeedingBit:
					return "dtiSeeding";

				case OperationTypeValue.SurfaceWaterMgmtBit:
					return "dtiSurfaceWaterManagement";

				case OperationTypeValue.HarvestBit:
					return "dtiHarvest";

				case OperationTypeValue.OtherBit:
					return "dtiOther";

				// TotalYieldMeasurementBit and HarvestBit both map to "dtiHarvest", so converting
				// that name back with GetOpType cannot give TotalYieldMeasurementBit.
				case OperationTypeValue.TotalYieldMeasurementBit:
					// This is a deprecated bit. This value previously only corresponds to the forage harvest
					// operation type, therefore, we return this definition to the user (dtiHarvest).
					return "dtiHarvest";
			}

			// Callers must handle null for combined or unlisted operation types.
			return null;
		}

	}
}
