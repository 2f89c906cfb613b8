using Autodesk.AutoCAD.EditorInput;
using Autodesk.Gis.Map.ObjectData;

namespace Comandos
{
	public partial class Comandos
	{
		/// <summary>
		/// The add-in's extension application: AutoCAD creates it when the assembly is loaded.
		/// </summary>
		public sealed partial class MyApplication
		{
			/// <summary>
			/// The object data table that RemoveTable removes: the one the coverage import
			/// (ImpShp, f:\coverage.shp) creates.
			/// </summary>
			private const string m_tableName = "coverage";

			private static Editor AcadEditor => Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

			/// <summary>
			/// Loads the program's texts (I18n), which the commands read; the add-in's Main, which
			/// also does this, is not called by AutoCAD.
			/// </summary>
			public void Initialize()
			{
				AGK_Translation_Loader.I18n.Load();
			}

			public void Terminate()
			{
			}

			private static bool IsTableExisted(Tables tables, string tableName) => tables.IsTableDefined(tableName);

			/// <summary>
			/// Removes the table; false when Map refuses.
			/// </summary>
			private static bool RemoveTable(Tables tables, string tableName)
			{
				try
				{
					tables.RemoveTable(tableName);
					return true;
				}
				catch (Autodesk.Gis.Map.MapException)
				{
					return false;
				}
			}
		}
	}
}
