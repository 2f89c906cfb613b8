/*
 * Wraps one task measurement read from the log XML and turns its raw fields into model values. The
 * serialized type attribute is mapped to the model enum each time Type is read. The meter
 * reference is resolved only when SetReferences is called with the equipment configurations. Until
 * then Meter stays null, so callers need to deserialize first, then call
 * SetReferences(equipConfigs), then read Meter.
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
	public class InitialBlockTypeLogTaskRegionTaskMeasurements : DFModels.RCD.Log.ITaskMeasurement
	{

		/// <remarks/>
		[global::System.Xml.Serialization.XmlElementAttribute("MeterRef")]
		public InitialBlockTypeLogTaskRegionTaskMeasurementsMeterRef _MeterRef;

		/// <remarks/>
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public InitialBlockTypeLogTaskRegionTaskMeasurementsTaskMeasurementType taskMeasurementType;

		/// <summary>
		/// Filled only by SetReferences(equipConfigs) and only when a MeterRef element was read; it
		/// then holds whatever ModelUtil.FindMeter returns for that reference id.
		/// </summary>
		private DFModels.RCD.Log.IMeter _meter;

		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		public DFModels.RCD.Log.IMeter Meter
		{
			get
			{
				// No lookup happens here, so reading Meter before SetReferences(equipConfigs)
				// returns null.
				return _meter;
			}
		}

		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		[DisplayName("Task Measurement Type")]
		public DFModels.RCD.Enums.TaskMeasurementType Type
		{
			get
			{
				// Each of the three serialized values maps one to one onto the model enum; for
				// example weather becomes TaskMeasurementType.Weather.
				switch (taskMeasurementType)
				{
					case InitialBlockTypeLogTaskRegionTaskMeasurementsTaskMeasurementType.observation: return DFModels.RCD.Enums.TaskMeasurementType.Observation;
					case InitialBlockTypeLogTaskRegionTaskMeasurementsTaskMeasurementType.weather: return DFModels.RCD.Enums.TaskMeasurementType.Weather;
					case InitialBlockTypeLogTaskRegionTaskMeasurementsTaskMeasurementType.machineInfo: return DFModels.RCD.Enums.TaskMeasurementType.MachineInfo;
				}
				// Any serialized value without a case above ends up here, and the exception
				// message is that value's name.
				throw new NotSupportedException(taskMeasurementType.ToString());
			}
		}

		/// <summary>Sets the reference objects for this task measurement.</summary>
		public void SetReferences()
		{
			// A meter can only be found with equipment configurations to search, so this overload
			// cannot resolve anything.
			throw new NotSupportedException();
		}

		/// <summary>Sets the reference objects for this task measurement.</summary>
		public void SetReferences(IList<DFModels.RCD.Log.IEquipmentConfiguration> equipConfigs)
		{
			// When the XML had no MeterRef element, _meter is left as it was.
			if (_MeterRef != null) 
			{ 
				_meter = ModelUtil.FindMeter(_MeterRef.idRef, equipConfigs); 
			}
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
