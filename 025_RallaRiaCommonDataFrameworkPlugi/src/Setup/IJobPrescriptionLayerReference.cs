/*
 * Exposes a prescription layer's Guid, its representation name, and an operation ID.
 */
using System;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	public interface IJobPrescriptionLayerReference
	{
		Guid RxLayerID { get; set; }
		string RxRepresentation { get; set; }
		int OperationID { get; set; }
	}
}
