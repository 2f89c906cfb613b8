namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map point.
    /// </summary>
    public interface IPointMapper
    {
        /// <summary>
        /// Maps Point type from Gen4 model to CDF model.
        /// </summary>
        /// <param name="gen4Point">Gen4 point instance.</param>
        /// <returns>Point type.</returns>
        Point Map(CardModel.SetupModel.Point gen4Point);

        /// <summary>
        /// Maps object to point.
        /// </summary>
        /// <param name="coordinates">Coordinates as array of object.</param>
        /// <returns>Return point type.</returns>
        Point Map(object[] coordinates);

        /// <summary>
        /// Maps list of double to point.
        /// </summary>
        /// <param name="coordinate">Coordinate as list of double.</param>
        /// <returns>Return point type.</returns>
        Point Map(List<double> coordinate);
    }
}
