using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    /// <summary>
    /// Implement settings mapper for our latest implement setup. Maps all new properties from Implement Settings.
    /// </summary>
    public class ImplementSettings2630Mapper : ImplementSettingsMapperBase
    {
        public ImplementSettings2630Mapper(IRcdModelFactory factory)
            : base(factory)
        {
        }

        public ImplementSettings2630Mapper(IRcdModelFactory factory, IImplementOffsetsMapper implementOffsetsMapper)
            : base(factory, implementOffsetsMapper)
        {
        }

        /// <summary>
        /// Maps all of the implement setup properties from the base class and then it also maps the hitch type and
        /// in-ground turn radius associated with the 2630 version of ImplementSetup
        /// </summary>
        public override IImplementSettings Map(ImplementSettings cdfImplementSettings)
        {
            // Checked here too because base.Map returns null for null input, and the assignments
            // below would then run on null.
            if (cdfImplementSettings == null) return null;
            IImplementSettings implementSettings = base.Map(cdfImplementSettings);
            
            // Hitch type and in-ground turn radius are assigned without any default when missing.
            implementSettings.HitchType = cdfImplementSettings.HitchType;
            implementSettings.ImplementInGroundTurnRadius = cdfImplementSettings.InGroundTurnRadius;
            
            return implementSettings;
        }
    }
}
