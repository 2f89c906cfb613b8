namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Converters
{
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

    /// <summary>
    /// Creates a Setup converter for the display version.
    /// </summary>
    public class SetupConverter
    {
        /// <summary>
        /// Gets the corresponding <see cref="ISetupConverter"/> for the given <param name="displayInfo"></param>.
        /// </summary>
        /// <param name="displayInfo">The <see cref="DisplayInfo"/> of the display. </param>
        /// <returns>A converter corresponding to the correct type. </returns>
        public static ISetupConverter GetConverter(DisplayInfo displayInfo)
        {
            // Only the two GS3 2630 entries get the current converter; every other display,
            // Command Center included, falls through to the previous converter, unlike the spatial
            // catalog factories.
            if (displayInfo == DisplayInfo.Current_GS3_2630 || 
                displayInfo == DisplayInfo.Previous_GS3_2630)
            {
                return new SetupCurrentConverter();
            }
            else
            {
                return new SetupPreviousConverter();
            }
        }
    }

    /// <summary>
    /// Converts the Setup class for the GS3 Display - FieldType, Implement, and SwathLookAheadTimes.
    /// </summary>
    public class SetupCurrentConverter : ISetupConverter
    {
        /// <summary>
        /// Sets any specified value fields of the given <param name="fields"></param> for the GS3 Display.
        /// </summary>
        /// <param name="fields">The fields of the <see cref="Setup"/> instance. </param>
        public virtual void Set(IList<IField> fields)
        {
            // The cast in the foreach header throws InvalidCastException if any item is not a
            // FieldType.
            foreach (FieldType fieldType in fields)
            {
                // Copies the public Comment into the serialized field so it is written for
                // displays that support it.
                fieldType._Comment = fieldType.Comment;
            }
        }

        /// <summary>
        /// Sets any specified value fields of the given <param name="implements"></param> for the GS3 Display.
        /// </summary>
        /// <param name="implements">The implements of the <see cref="Setup"/> instance. </param>
        public virtual void Set(IList<IImplement> implements)
        {
            // Each implement must be a SetupTypeImplement or the loop throws at the cast.
            foreach (SetupTypeImplement setupTypeImplement in implements)
            {
                SetIsoName(setupTypeImplement);

                SetSwathLookAheadTime(setupTypeImplement);
            }
        }

        protected virtual void SetIsoName(SetupTypeImplement implement)
        {
            implement._ISONAME = implement.ISOName;
        }

        protected virtual void SetSwathLookAheadTime(SetupTypeImplement implement)
        {
            // Implements without an equipment definition or look-ahead times are left untouched,
            // so no swath settings are created for them.
            if (implement.EquipmentDefinition == null || implement.EquipmentDefinition.SwathLookAheadTimes == null)
            {
                return;
            }

            foreach (SwathLookAheadTimes swathLookAheadTimes in implement.EquipmentDefinition.SwathLookAheadTimes)
            {
                // Attributes are set on each entry before copying, so the copied array carries the
                // per-entry values.
                SetSwathAttributes(swathLookAheadTimes);
            }

            // A fresh settings object replaces any existing one; _ImplementDefinition must already
            // be non-null here.
            implement._ImplementDefinition._ImplementSwathSettings = new ImplementSwathSettings();
            ModelUtil.CopyToArray(ref implement._ImplementDefinition._ImplementSwathSettings._LookAheadTimes, implement.EquipmentDefinition.SwathLookAheadTimes,
                SwathLookAheadTimes.Create);
        }

        protected virtual void SetSwathAttributes(SwathLookAheadTimes swathLookAheadTimes)
        {
            swathLookAheadTimes._ISOName = swathLookAheadTimes.ISOName;
    
            swathLookAheadTimes._ConfigName = swathLookAheadTimes.ConfigName;

            swathLookAheadTimes._TankName = swathLookAheadTimes.TankName;
        }
    }

    /// <summary>
    /// Converts the Setup class for the Previous Carbon Display version.
    /// </summary>
    public class SetupPreviousConverter : SetupCurrentConverter
    {
        protected override void SetSwathAttributes(SwathLookAheadTimes swathLookAheadTimes)
        {
            // Nulling the serialized fields keeps these attributes out of the output for older
            // displays.
            swathLookAheadTimes._ISOName = null;
            swathLookAheadTimes._ConfigName = null;
            swathLookAheadTimes._TankName = null;
        }

        protected override void SetIsoName(SetupTypeImplement implement)
        {
            implement._ISONAME = null;
        }

        public override void Set(IList<IField> fields)
        {
            foreach (FieldType fieldType in fields)
            {
                // Comments are dropped for older displays even when set on the model.
                fieldType._Comment = null;
            }
        }

        protected override void SetSwathLookAheadTime(SetupTypeImplement implement)
        {
            // The same guard as the base applies, so swath settings are cleared only when
            // look-ahead times exist.
            if (implement.EquipmentDefinition == null || implement.EquipmentDefinition.SwathLookAheadTimes == null)
            {
                return;
            }

            // Without swath settings the look-ahead times never reach the serialized implement
            // definition.
            implement._ImplementDefinition._ImplementSwathSettings = null;
        }

    }
}
