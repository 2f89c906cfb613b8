using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>
    /// All overloads take the same prescription settings and differ in the input: one file, an
    /// array of files, or one file plus fileNameToSave. GetRxInfo takes the same settings and
    /// returns an IRxInfo instead of converting.
    /// </summary>
    public interface IRxConverter
    {
        /// <summary>
        /// Converst a single prescription.
        /// </summary>
        void Convert(string path, string fileName, PrescriptionType rxType, string rxColumnName, double lossOfGpsRate, double outOfFieldRate, string unitOfMeasure);
        
        /// <summary>
        /// Converts a number of precriptions.
        /// </summary>
        void Convert(string path, string[] fileNames, PrescriptionType rxType, string rxColumnName, double lossOfGpsRate, double outOfFieldRate, string unitOfMeasure);

        /// <summary>
        /// Converts a single prescription and adds the resulting file to the card.
        /// </summary>
        void Convert(string path, string fileName, PrescriptionType rxType, string rxColumnName, double lossOfGpsRate, double outOfFieldRate, string unitOfMeasure, string fileNameToSave);

        /// <summary>
        /// Receeves the prescription bitmap data from the file defined by the parameters listed.
        /// </summary>
        IRxInfo GetRxInfo(string path, string fileName, PrescriptionType rxType, string rxColumnName, double lossOfGpsRate, double outOfFieldRate, string unitOfMeasure);
    }
}
