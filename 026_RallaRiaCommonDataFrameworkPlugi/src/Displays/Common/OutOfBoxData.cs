using System;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	/// <summary>
	/// <para>Provides common configuration data for an out of the box 
	/// representation that is used to help identify the representation.</para>
	/// <para>This is usually composed with representations that are
	/// read and populated from XML configuration.</para>
	/// </summary>
	internal class OutOfBoxData
	{
		#region Properties

		/// <summary>
		/// Gets the name of this out of box data item.
		/// </summary>
		[XmlIgnore]
		public string Name
		{ get { return _name; } }

		/// <summary>
		/// Gets the external unique identifier for this out of
		/// box data item.
		/// </summary>
		[XmlIgnore]
		public Guid ID
		{ get { return _id; } }

		/// <summary>
		/// Gets the RefID of this out of box data item.
		/// </summary>
		[XmlIgnore]
		public int RefID
		{ get { return _refID; } }

		/// <summary>
		/// Gets whether this out of box data item has
		/// a RefID for identification purposes.
		/// </summary>
		[XmlIgnore]
		public bool HasRefID
		{ get { return _refID != -1; } }
		#endregion Properties

		#region Constructor Methods

		/// <overloads>Constructor.</overloads>
		/// <summary>
		/// Initializes the new <see cref="OutOfBoxData"/> object with the specified data.
		/// </summary>
		/// <param name="name">The name of the representation as it appears in the main configuration file.</param>
		/// <param name="id">The unique identifier of the representation for lookup purposes.</param>
		public
		OutOfBoxData(string name, Guid id)
		{
			// _refID keeps its initializer of -1 here, so an entry built this way reports HasRefID
			// as false.
			_name = name;
			_id = id;
		}

		/// <summary>
		/// Initializes the new <see cref="OutOfBoxData"/> object with the specified data.
		/// </summary>
		/// <param name="name">The name of the representation as it appears in the main configuration file.</param>
		/// <param name="id">The unique identifier of the representation for lookup purposes.</param>
		/// <param name="refID">The XML reference ID of the representation for lookup purposes.</param>
		public
		OutOfBoxData(string name, Guid id, int refID):
			this(name, id)
		{
			// A refID of -1 passed here cannot be told apart from having no RefID; HasRefID will
			// be false.
			_refID = refID;
		}
		#endregion
		#region Private Data Members

		private string			_name;
		private Guid			_id;
		/// <summary>
		/// -1 marks that no RefID is set; HasRefID tests for it. All properties are read-only and
		/// marked XmlIgnore, so XML serialization neither reads nor writes them, and the values can
		/// come only from the constructors.
		/// </summary>
		private int				_refID		= -1;

		#endregion
	}
}
