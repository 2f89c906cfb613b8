/*
 * Builds an `Operator` named after the module's operator, or returns null when the module is null
 * or the name is empty.
 */
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public class OperatorMapper : IOperatorMapper
    {
        public Operator Map(HidModule hidModule)
        {
            string operatorName = hidModule?.Operator;

            if ( string.IsNullOrEmpty(operatorName) )
                return null;

            return new Operator { Name = hidModule.Operator };
        }
    }

}
