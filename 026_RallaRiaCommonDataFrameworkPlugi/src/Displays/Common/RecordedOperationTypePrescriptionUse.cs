/*
 * Exposes a prescription use read from the log XML: the prescription id parsed from
 * prescriptionRef, the rate multiplier, the prescription state column and the meters it drives.
 * Meters start empty and are filled only by SetReferences(equipConfigs). That method resolves each
 * MeterRef against the equipment configurations and also clears the namespace on the state column.
 * The parameterless overload throws, so callers must pass configurations.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using DFModels = RallaRia.CommonDataFramework.Plugins.RCD.Models;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	/// <remarks/>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
	[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
	public class RecordedOperationTypePrescriptionUse : DFModels.RCD.Log.IPrescriptionUse
	{
		/// <remarks/>
		[global::System.Xml.Serialization.XmlElementAttribute("MeterRef")]
		public RecordedOperationTypePrescriptionUseMeterRef[] _MeterRef;

		/// <remarks/>
		public DefinedTypeRepresentationColumn dtPrescriptionState;

		/// <remarks/>
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public string prescriptionRef;

		/// <remarks/>
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double multiplier;

		/// <remarks/>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool multiplierSpecified;

		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		[DisplayName("Prescription ID")]
		[XmlIgnore]
		public Guid RxID
		{
			get
			{
				// A missing or empty prescriptionRef yields Guid.Empty; any other text is parsed
				// and throws FormatException if it is not a valid GUID.
				if (String.IsNullOrEmpty(prescriptionRef))
				{
					return Guid.Empty;
				}
				else
				{
					return new Guid(prescriptionRef);
				}
			}
		}

		[XmlIgnore]
		public double RxMultiplier
		{
			get
			{
				// multiplierSpecified is not checked. When the attribute was absent, the field
				// keeps its default 0 and this getter returns 0.
				return multiplier;
			}
		}

		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		[DisplayName("Prescription State")]
		[XmlIgnore]
		public DFModels.RCD.Spatial.DefinedTypeColumn RxState
		{
			get
			{
				// A new column object is built from dtPrescriptionState on every read.
				return ModelUtil.CreateDefinedTypeCol(dtPrescriptionState);
			}
		}

		/// <summary>
		/// SetReferences only appends to this list, and nothing here clears it.
		/// </summary>
		private readonly List<DFModels.RCD.Log.IMeter> _meters = new List<DFModels.RCD.Log.IMeter>();

		[TypeConverter(typeof(CollectionConverter<DFModels.RCD.Log.IMeter>))]
		[XmlIgnore]
		public IList<DFModels.RCD.Log.IMeter> Meters
		{
			get
			{
				// AsReadOnly wraps the live list, so a view taken before SetReferences still shows
				// meters added later.
				return _meters.AsReadOnly();
			}
		}

		/// <summary>Sets the reference objects for this prescription use.</summary>
		public void SetReferences()
		{
			throw new NotSupportedException();
		}
		
		/// <summary>Sets the reference objects for this prescription use.</summary>
		public void SetReferences(IList<DFModels.RCD.Log.IEquipmentConfiguration> equipConfigs)
		{
			// _MeterRef is null when the XML had no MeterRef elements, and Meters then stays
			// empty.
			if (_MeterRef != null)
			{
				foreach (RecordedOperationTypePrescriptionUseMeterRef r in _MeterRef)
				{
					// Each reference id is handed over in document order, together with the list
					// to fill and the configurations to search.
					ModelUtil.AddMeterIfFound(r.idRef, _meters, equipConfigs, null);
				}
			}
			
			// This runs whether or not any meter references were present.
			ModelUtil.ClearNamespace(dtPrescriptionState);
		}

		/// <summary>Validates references that have been set to other entities.</summary>
		/// <param name="errors">The collection to store error messages.</param>
		/// <returns>Always true.</returns>
		public Boolean ValidateReferences(ICollection<string> errors)
		{
			return true;
		}
	}
}
