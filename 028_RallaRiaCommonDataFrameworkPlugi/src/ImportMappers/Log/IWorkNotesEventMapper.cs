/*
 * Contract that turns a setup Task and a timestamp into a list of log EventItem objects.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
	public interface IWorkNotesEventMapper
	{
		List<EventItem> Map(Task task, DateTime timeStamp);
	}
}
