using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// Represents a stream of data that contains Load data
	/// </summary>
	public interface ILoadStream : IRcdStream, ITargetStream, IImport, IExport, IValidate
	{
		/// <summary>
		/// The instance of the Load loaded by the import, or that will be saved through export
		/// </summary>
		Log.ILoad Load { get; set; }
	}
}
