/*
 * Converts source look-ahead time entries into factory look-ahead objects. On and off times are
 * taken as raw source values, the operation class is resolved through OperationTypeConverter from
 * its enumeration domain id, and the config, ISO and tank names are copied across. A null input
 * gives an empty list rather than null.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class ImplementSwathSettingsMapper : IImplementSwathSettingsMapper
    {
        private readonly IRcdModelFactory _factory;

        public ImplementSwathSettingsMapper(IRcdModelFactory factory)
        {
            _factory = factory;
        }
        
        #region Implementation of IImplementSwathSettingsMapper

        public IList<ILookAheadTimes> Map(IList<LookAheadTimes> lookAheadTimes)
        {
            // The empty list is the result when the input is null, so callers never receive null
            // from this mapper.
            var lookAheadSettings = new List<ILookAheadTimes>();
            if (null != lookAheadTimes)
                lookAheadSettings = lookAheadTimes.Select(CreateLookAheadTimes).ToList();
            return lookAheadSettings;
        }

        private ILookAheadTimes CreateLookAheadTimes(LookAheadTimes lookAheadTimes)
        {
            // SourceValue is read as stored, with no unit conversion. OffTime, OnTime and
            // OperationClass must be non-null, or this throws.
            var offTime = lookAheadTimes.OffTime.SourceValue;
            var onTime = lookAheadTimes.OnTime.SourceValue;
            var opClass = OperationTypeConverter.GetOpType(lookAheadTimes.OperationClass.EnumerationMember.DomainId);
            // The factory takes the on time first and the off time second, the reverse of the
            // order they are read above.
            var lookAhead = _factory.CreateLookAheadTimes(onTime, offTime, opClass);
            
            lookAhead.ConfigName = lookAheadTimes.ConfigName;
            lookAhead.ISOName = lookAheadTimes.ISOName;
            lookAhead.TankName = lookAheadTimes.TankName;
            return lookAhead;
        }

        #endregion
    }
}
