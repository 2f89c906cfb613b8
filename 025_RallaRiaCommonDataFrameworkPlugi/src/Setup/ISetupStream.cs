using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// Represents a stream of data that contains setups
	/// </summary>
	public interface ISetupStream : IRcdStream, ITargetStream, IImport, IExport, IValidate
	{
		/// <summary>
		/// The instance of the Setup loaded by the import, or that will be saved through export
		/// </summary>
		ISetup Setup { get; set; }
	}
}
