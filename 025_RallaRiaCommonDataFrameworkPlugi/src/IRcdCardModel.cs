using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>
    /// Represents the API that is exposed by the RCD Card Model.
    /// </summary>
    public interface IRcdCardModel : IDisposable
    {
        /// <summary>
        /// Deletes all targetStreams from their respective directory.
        /// </summary>
        void DeleteAllStreams();

        /// <summary>
        /// Copies all targetStreams to their respective directory (specified by the parameter cardpath) that do not already have an existing file.
        /// </summary>
        /// <param name="overwrite">Indicates if an existing file should be overwritten.</param>
        void CopyAllStreams(string cardPath, bool overwrite);

        /// <summary>
        /// Copies all targetStreams to their respective directory (specified by the parameter cardpath) that do not already have an existing file.
        /// </summary>
        void CopyAllStreams(string cardPath);

        /// <summary>
        /// Refreshing all targetStreams in their respective directories. The directory information is refreshed prior to refreshing the collection.
        /// </summary>
        void Refresh();

        /// <summary>
        /// The card path.
        /// </summary>
        string CardPath { get; set; }

        /// <summary>
        /// Receives a collection of current load streams that are referenced by this card model. 
        /// </summary>
        IList<ILoadStream> LoadStreams { get; }

        /// <summary>
        /// Receives the current setup stream that is being referenced by this target instance. 
        /// </summary>
        ISetupStream SetupStream { get; }

        /// <summary>
        /// Receives a collection of current log streams that are referenced by this reference instance. 
        /// </summary>
        IList<ILogStream> LogStreams { get; }

        /// <summary>
        /// Receives a collection of current spray calculator streams that are referenced by this reference instance. 
        /// </summary>
        IList<ITankFillCalculatorStream> TankFillCalculatorStreams { get; }

        /// <summary>
        /// The typed lists give access to members specific to each stream interface; GetAllStreams,
        /// GetAllImportableStreams and GetStreams hand back only the IRcdStream view.
        /// </summary>
        IList<IFieldExportStream> FieldExportStreams { get; }

        IList<IFieldImportExportStream> FieldImportExportStreams { get; } 
        
        /// <summary>
        /// A list, unlike the single GlobalStream and GlobalABCurveStream, so a card may carry any
        /// number of these.
        /// </summary>
        IList<IFieldFlagStream> FieldFlagStreams { get; }

        /// <summary>
        /// A single instance rather than a list. Together with the setup stream it is left out of
        /// GetAllStreams and GetAllImportableStreams, so code walking those lists must read it
        /// here.
        /// </summary>
        IGlobalStream GlobalStream { get; }

        /// <summary>
        /// List form of the AB curve streams; GlobalABCurveStream is held separately as one
        /// instance.
        /// </summary>
        IList<IFieldABCurveStream> FieldABCurveStreams { get; }

        /// <summary>
        /// Receives a collection of current surface water management streams that are referenced by this instance. This is a 3.0 artifact.
        /// </summary>
        /// <see cref="ISurfaceWaterManagementStream"/> for more information.
        /// <remarks>Each card can, and to some practical extent mut have zero or one surface water management stream. The specified collection is represented as such to assign a view model for a card model instance in the UI.</remarks>
        IList<ISurfaceWaterManagementStream> SurfaceWaterManagementStreams { get; }

        /// <summary>
        /// A single instance, like GlobalStream and SetupStream, rather than a list.
        /// </summary>
        IGlobalABCurveStream GlobalABCurveStream { get; }

        /// <summary>
        /// Receives a collection of current transport log streams that are referenced by this instance.
        /// </summary>
        IList<ITransportLogStream> TransportLogStreams { get; }

        /// <summary>
        /// Receives a collection of current fuel diary streams that are referenced by this instance.
        /// </summary>
        IList<IFuelDiaryStream> FuelDiaryStreams { get; }

        /// <summary>
        /// Receives a collection of all streams (with the exception of the setup stream and the global stream).
        /// </summary>
        /// <remarks>This member is an aggregation of all targetStreams (with the exception of setup targetsstreams and global targetstreams).
        /// </remarks>
        /// <returns>Returns an IList collection of IRcdStream.</returns>
        IList<IRcdStream> GetAllStreams();

        /// <summary>
        /// Receives a collection of all streams (with the exception of the setup stream and the global stream) that can be imported.
        /// </summary>
        /// <remarks>This member is an aggregation of all targetStreams (with the exception of setup targetsstreams and global targetstreams) that
        /// can be imported.
        /// </remarks>
        /// <returns>Returns an IList collection of Importable IRcdStream.</returns>
        IList<IRcdStream> GetAllImportableStreams();

        /// <summary>
        /// Receives a collection of streams that match the supplied as the oter enum field. 
        /// </summary>
        /// <see cref="TargetStreamType"/>
        /// <returns>Returns an IList collection of IRcdStream that match the supplied type.</returns>
        IList<IRcdStream> GetStreams(TargetStreamType type);
    }
}
