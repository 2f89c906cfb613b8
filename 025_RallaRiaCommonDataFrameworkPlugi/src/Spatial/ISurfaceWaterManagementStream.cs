/*
 * Combines the stream, target-stream, import, export, validation, disposal and field-entity
 * contracts with settable surface-water data: contour and best-fit levee contours, ditch and levee
 * tracks, survey data, drainage and depression maps, and lists of ditch, benchmark and
 * drain-design records.
 */
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface ISurfaceWaterManagementStream : IRcdStream, ITargetStream, IImport, IExport, IValidate, IDisposable, IFieldEntity
    {
        IContourData BestFitLevee { get; set; }

        IDitchTrack DitchTrack { get; set; }

        ILeveeTrack LeveeTrack { get; set; }

        ISurveyData SurveyData { get; set; }

        IDrainageMap DrainageMap { get; set; }

        IDepressionMap DepressionMap { get; set; }

        IList<IDitchData> DitchData { get; set; }

        IList<IBenchmarkElevation> BenchmarkElevationData { get; set; }


        IList<IDrainDesign> DrainDesign { get; set; }
        IContourData ContourData { get; set; }
    }
}
