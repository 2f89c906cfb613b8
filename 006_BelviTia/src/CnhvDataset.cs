/*
 * Builds a dataset from one task file. Initialize, or one of the Initialize* methods, stores the
 * task, its trip log and an index, and sets the dataset type. The DatasetSampleCollection and
 * PropertyCollection getters then build their collections on first access and cache them. Sample
 * loaders read one log record by record, pass each record's id to FindNext on the trip log with a
 * running index, and in most loaders drop fixes whose combined latitude or longitude fall outside
 * ±90 and ±180. Property methods read one summary record and add one PropertyEntry per value; the
 * dataset type picks the loader and property method, and types without their own branch fall back
 * to the task's own type. FreeSampleCollection drops the cached samples so the next access loads
 * them again.
 */
using System;
using BelviTia;

class CnhvDataset : ICNHV2Dataset
{
    /// <summary>
    /// Index of this dataset within its task, returned by ID. The app-rate code uses taskIndex - 1
    /// as a zero-based product and zone index, so a value of 1 selects entry 0. Every initializer
    /// except Initialize sets it to 0.
    /// </summary>
    protected int taskIndex;
    /// <summary>
    /// Source of every log file read by the loaders and property methods; it is set only by the
    /// Initialize methods and is null before that.
    /// </summary>
    protected TaskFile task;
    /// <summary>
    /// Trip log from the task, searched for a position for each record; loaders that need positions
    /// add nothing while it is null.
    /// </summary>
    protected GpsLogFile pointList;
    /// <summary>
    /// Selects which loader and which property method run. It stays Undefined unless an Initialize
    /// method sets it, and in that case both collection getters switch on the task's own type
    /// instead.
    /// </summary>
    protected CNHV2DatasetType datasetType;
    /// <summary>
    /// Lazily built sample cache; null means not loaded yet, or released by FreeSampleCollection.
    /// </summary>
    protected DatasetSampleCollection sampleBag;
    /// <summary>
    /// Lazily built property cache, filled on the first PropertyCollection access.
    /// </summary>
    protected PropertyBag propertyBag;
    /// <summary>
    /// taskIndex keeps its default 0 here; nothing can be loaded until an Initialize method
    /// supplies a task.
    /// </summary>
    public CnhvDataset()
    {
        this.task = null;
        this.pointList = null;
        this.sampleBag = null;
        this.propertyBag = null;
        this.datasetType = CNHV2DatasetType.CNHV2DatasetTypeUndefined;
    }
    /// <summary>
    /// Harvest loader: each record in the harvest load log is paired with the trip-log position
    /// found for its id, and the shared summary record and a per-record constituent entry are
    /// attached. Nothing is added when the log is absent or fails validation.
    /// </summary>
    protected void LoadHarvestSamples()
    {
        // The harvest load log comes from GetFilePath, the same call BadSampleCount uses for this
        // dataset type.
        HarvestLoadLogFile v2Harvest = this.task.GetFilePath();
        DatasetSample tempSample;
        if (v2Harvest != null && v2Harvest.ValidateFile())
        {
            // Search cursor passed by ref to FindNext. Whatever value FindNext leaves in it is
            // handed to the next record's call, and it restarts at 0 on each load.
            int lastPointIndex = 0;
            int count = v2Harvest.GetRecordCount();
            // Read once and passed to every sample; the position values below are also offset by
            // its r() and s() results.
            FileHeader gpsRecord = this.task.GetFileHeader();
            // The summary record is null when its file is absent.
            HarvestLoadSummaryFile harvestSummary = this.task.GetSkippedCount();
            // Evaluated once outside the loop, so every sample shares the same summary record, or
            // null when there is no summary file.
            FlowSource harvestRecord = harvestSummary != null ? harvestSummary.Save() : null;
            // May be null; every sample then gets a null constituent record.
            NirConstituentLog lossRecord = this.task.GetNirConstituentLog();
            for (int i = 0; i < count; i++)
            {
                // Records are read by position. A null record is skipped without calling FindNext,
                // so the cursor is left where it was.
                CropSource v2Time = v2Harvest.GetHarvestLoadAt(i);
                if (v2Time != null && this.pointList != null)
                {
                    uint referenceTime = v2Time.GetId();
                    // A null result means no position was found for this id, and the record is
                    // skipped without adding a sample.
                    GpsPositionRecord v2Position = this.pointList.FindNext(referenceTime, ref lastPointIndex);
                    if (v2Position != null)
                    {
                        // Example: if r() returns 89.5 and GetTimestamp returns 1.0, lat is 90.5,
                        // the bound check below fails and the record is dropped. With 89.5 and
                        // 0.25 it passes.
                        double lat = gpsRecord.r() + v2Position.GetTimestamp();
                        double lon = gpsRecord.s() + v2Position.GetIdType();
                        // Out-of-range points are discarded silently; nothing in this class counts
                        // them, so BadSampleCount does not include them.
                        if (lat >= -90.0 && lat <= 90.0 && lon >= -180.0 && lon <= 180.0)
                        {
                            NirSensorRecord harvestLoss = null;
                            if (lossRecord != null)
                            {
                                // i counts every load record, including those rejected above, so
                                // the constituent entry stays aligned with its load record even
                                // when earlier records produced no sample.
                                harvestLoss = lossRecord.GetConstituent(i);
                            }
                            tempSample = new DatasetSample();
                            tempSample.SetCropSources(gpsRecord, v2Position, v2Time, harvestRecord, harvestLoss);
                            this.sampleBag.c(tempSample);
                        }
                    }
                }
            }
        }
        return;
    }

    /// <summary>
    /// App-rate loader: needs a valid applied log, a valid product tank file, and a zone entry at
    /// taskIndex - 1 in the tank table. Each kept record becomes a section sample tied to that zone
    /// index.
    /// </summary>
    protected void LoadAppRateSamples()
    {
        // The applied log comes from GetFileName and the product tank file from GetDirectory.
        // AddAppRateProperties reads the same GetDirectory file for tank history.
        AppliedLog v2PrescriptionRate = this.task.GetFileName();
        FieldMapLog v2ProductTank = this.task.GetDirectory();
        DatasetSample tempSample;
        if (v2PrescriptionRate != null && v2PrescriptionRate.ValidateFile() && v2ProductTank != null && v2ProductTank.ValidateFile())
        {
            int lastPointIndex = 0;
            ProfileTable productRateRecord = v2ProductTank.a();
            // Example: taskIndex 2 needs GetZoneCount() of at least 2, so that zone index 1
            // exists. With one zone, nothing is loaded.
            if (productRateRecord != null && productRateRecord.GetZoneCount() > this.taskIndex - 1)
            {
                FileHeader gpsRecord = this.task.GetFileHeader();
                int count = v2PrescriptionRate.GetRecordCount();

                for (int i = 0; i < count; i++)
                {
                    // A null entry is skipped without a FindNext call, leaving the cursor
                    // unchanged.
                    SectionMap v2Location = v2PrescriptionRate.GetEntry(i);
                    if (v2Location != null && this.pointList != null)
                    {
                        uint referenceTime = v2Location.GetId();
                        GpsPositionRecord v2Position = this.pointList.FindNext(referenceTime, ref lastPointIndex);
                        if (v2Position != null)
                        {
                            double lat = gpsRecord.r() + v2Position.GetTimestamp();
                            double lon = gpsRecord.s() + v2Position.GetIdType();
                            if (lat >= -90.0 && lat <= 90.0 && lon >= -180.0 && lon <= 180.0)
                            {
                                tempSample = new DatasetSample();
                                // The zero-based zone index is passed as is, so every sample from
                                // this dataset receives the same index.
                                tempSample.SetSectionSources(gpsRecord, v2Position, v2Location, productRateRecord, this.taskIndex - 1);
                                this.sampleBag.c(tempSample);
                            }
                        }
                    }
                }
            }
        }
        return;
    }

    /// <summary>
    /// Nothing is loaded without a GPS track. When the cotton summary file is absent, the summary
    /// record passed on is null.
    /// </summary>
    protected void LoadCottonSamples()
    {
        DatasetSample tempSample;
        if (this.pointList != null)
        {
            // The cotton summary file comes from GetCottonHarvestLog and the per-load weights from
            // GetCottonLoadLog; only the weight log must exist and validate.
            CottonHarvestLog v2Cotton = this.task.GetCottonHarvestLog();
            CottonLoadLog v2Weight = this.task.GetCottonLoadLog();
            if (v2Weight != null && v2Weight.ValidateFile())
            {
                int lastPointIndex = 0;
                int count = v2Weight.GetRecordCount();
                // The summary file is not validated here. Its record is read whenever the file
                // object exists; otherwise null is passed to every sample.
                CottonIndexSource cottonRecord = v2Cotton != null ? v2Cotton.a() : null;
                FileHeader gpsRecord = this.task.GetFileHeader();
                for (int i = 0; i < count; i++)
                {
                    CottonSample v2Time = v2Weight.GetLoad(i);
                    if (v2Time != null && this.pointList != null)
                    {
                        uint referenceTime = v2Time.GetId();
                        // The cursor works as in the harvest loader, carried across records and
                        // reset to 0 at the start of each load.
                        GpsPositionRecord v2Position = this.pointList.FindNext(referenceTime, ref lastPointIndex);
                        if (v2Position != null)
                        {
                            double lat = gpsRecord.r() + v2Position.GetTimestamp();
                            double lon = gpsRecord.s() + v2Position.GetIdType();
                            if (lat >= -90.0 && lat <= 90.0 && lon >= -180.0 && lon <= 180.0)
                            {
                                tempSample = new DatasetSample();
                                tempSample.SetCottonSources(gpsRecord, v2Position, v2Time, cottonRecord);
                                this.sampleBag.c(tempSample);
                            }
                        }
                    }
                }
            }
        }
        return;
    }

    /// <summary>
    /// SiteV loader: walks the task's trip log directly instead of matching another log against it,
    /// and turns each in-range position record into a sample. Records are read by index, so no
    /// FindNext cursor is needed.
    /// </summary>
    protected void LoadSiteVSamples()
    {
        // This is the same getter that fills pointList in the Initialize methods, fetched again
        // here.
        GpsLogFile v2Tree = this.task.GetTripLog();
        if (v2Tree != null)
        {
            if (v2Tree.ValidateFile())
            {
                FileHeader gpsRecord = this.task.GetFileHeader();
                int count = v2Tree.GetRecordCount();
                DatasetSample tempSample;
                for (int i = 0; i < count; i++)
                {
                    // The explicit cast throws if GetRecord returns an object of another type. A
                    // null record passes the cast and is skipped by the check below.
                    GpsPositionRecord v2Position = (GpsPositionRecord)v2Tree.GetRecord(i);
                    // Unlike most other loaders, a missing header skips every record here instead
                    // of being passed on to the sample.
                    if (v2Position != null && gpsRecord != null)
                    {
                        double lat = gpsRecord.r() + v2Position.GetTimestamp();
                        double lon = gpsRecord.s() + v2Position.GetIdType();
                        if (lat >= -90.0 && lat <= 90.0 && lon >= -180.0 && lon <= 180.0)
                        {
                            tempSample = new DatasetSample();
                            tempSample.SetPositionSources(gpsRecord, v2Position);
                            this.sampleBag.c(tempSample);
                        }
                    }
                }
            }
        }
        return;
    }

    /// <summary>
    /// Vehicle performance loader: each fuel sample is matched to a trip position and kept whenever
    /// both a position and a header exist. No latitude or longitude range check is made, so
    /// out-of-range fixes are kept.
    /// </summary>
    protected void LoadVehiclePerformance()
    {
        // Trip samples come from GetTripSample; BadSampleCount also reads skipped records from
        // this file for this dataset type.
        TripSample v2Thermal = this.task.GetTripSample();
        if (v2Thermal != null && v2Thermal.ValidateFile())
        {
            int lastPointIndex = 0;
            int count = v2Thermal.GetRecordCount();
            FileHeader gpsRecord = this.task.GetFileHeader();
            for (int i = 0; i < count; i++)
            {
                FuelSource v2Time = v2Thermal.GetSample(i);
                if (v2Time != null && this.pointList != null)
                {
                    uint referenceTime = v2Time.GetId();
                    GpsPositionRecord v2Position = this.pointList.FindNext(referenceTime, ref lastPointIndex);
                    // The header is tested on every record, although it is read once before the
                    // loop.
                    if (v2Position != null && gpsRecord != null)
                    {
                        DatasetSample tempSample = new DatasetSample();
                        tempSample.SetFuelSources(gpsRecord, v2Position, v2Time);
                        this.sampleBag.c(tempSample);
                    }
                }
            }
        }
        return;
    }
    /// <summary>
    /// Marker loader: each non-null marker record becomes a sample by itself, with no trip-log
    /// lookup and no range check. The header is passed on even when it is null.
    /// </summary>
    protected void LoadMarkerLog()
    {
        // Only the marker log must exist and validate; pointList plays no part here.
        MarkerLog v2Marker = this.task.GetMarkerLog();
        if (v2Marker != null && v2Marker.ValidateFile())
        {
            FileHeader gpsRecord = this.task.GetFileHeader();
            int count = v2Marker.GetRecordCount();
            for (int i = 0; i < count; i++)
            {
                GpsFixRecord v2MarkerRecord = v2Marker.GetMarker(i);
                if (v2MarkerRecord != null)
                {
                    DatasetSample tempSample = new DatasetSample();
                    tempSample.SetMarkerSources(gpsRecord, v2MarkerRecord);
                    this.sampleBag.c(tempSample);
                }
            }
        }
        return;
    }

    /// <summary>
    /// Extended vehicle loader: the extended trip log and its summary file must both exist and
    /// validate, and the summary must yield a record, before any trip record is read.
    /// </summary>
    protected void LoadExtendedVehicle()
    {
        // Unload supplies the extended trip log and Load supplies the summary file;
        // AddMarkerLogProperties reads the same Load file.
        ExtendedTripLog v2PositionRecord = this.task.Unload();
        ExtendedSummaryFile v2ExtVehPerfDesc = this.task.Load();
        DatasetSample tempSample;
        if (v2PositionRecord != null && v2ExtVehPerfDesc != null && v2PositionRecord.ValidateFile() && v2ExtVehPerfDesc.ValidateFile())
        {
            int lastPointIndex = 0;
            // One summary record is shared by every sample built below.
            ExtendedSummary v2ExtMonDescRecord = v2ExtVehPerfDesc.a();
            if (v2ExtMonDescRecord != null)
            {
                FileHeader gpsRecord = this.task.GetFileHeader();
                int count = v2PositionRecord.GetRecordCount();
                for (int i = 0; i < count; i++)
                {
                    EngineSource v2ExtPositionRecord = v2PositionRecord.GetTrip(i);
                    if (v2ExtPositionRecord != null && this.pointList != null)
                    {
                        uint referenceTime = v2ExtPositionRecord.GetId();
                        GpsPositionRecord v2Position = this.pointList.FindNext(referenceTime, ref lastPointIndex);

                        // As in the vehicle performance loader, no latitude or longitude range
                        // check is applied before the sample is added.
                        if (v2Position != null && gpsRecord != null)
                        {
                            tempSample = new DatasetSample();
                            tempSample.SetStatusSources(gpsRecord, v2Position, v2ExtMonDescRecord, v2ExtPositionRecord);
                            this.sampleBag.c(tempSample);
                        }
                    }
                }
            }
        }
        return;
    }

    /// <summary>
    /// Idle event loader: each non-null event from the idle log becomes a sample on its own, with
    /// no header and no trip-log position.
    /// </summary>
    protected void LoadIdleEvents()
    {

        IdleEventLog idle = this.task.GetIdleEventLog();
        if (idle != null && idle.ValidateFile())
        {
            int count = idle.GetRecordCount();
            for (int i = 0; i < count; i++)
            {
                PositionRecord ievent = idle.GetIdleEvent(i);
                if (ievent != null)
                {
                    DatasetSample tempSample = new DatasetSample();
                    tempSample.SetIdleSource(ievent);
                    this.sampleBag.c(tempSample);
                }
            }
        }
        return;
    }
    /// <summary>
    /// Transport event loader: one sample per non-null transport event, built the same way as in
    /// the idle loader with no position matching.
    /// </summary>
    protected void LoadTransportEvents()
    {
        TransportLog transport = this.task.GetTransportLog();
        if (transport != null && transport.ValidateFile())
        {
            int count = transport.GetRecordCount();
            for (int i = 0; i < count; i++)
            {
                TransportEvent tevent = transport.GetTransport(i);
                if (tevent != null)
                {
                    DatasetSample tempSample = new DatasetSample();
                    tempSample.SetTransportSource(tevent);
                    this.sampleBag.c(tempSample);
                }
            }
        }
        return;
    }
    /// <summary>
    /// In the forage loader a sample is added only when FindNext returns a position. The loss
    /// records are indexed by i, as in the harvest loader.
    /// </summary>
    protected void LoadForageSamples()
    {
        // Forage records come from GetForageHarvestLog; the shared summary record comes from
        // GetForageLoadLog, the file AddForageProperties also reads.
        ForageHarvestLog v2For = this.task.GetForageHarvestLog();
        if (v2For != null && v2For.ValidateFile())
        {
            int lastPointIndex = 0;
            int count = v2For.GetRecordCount();
            FileHeader gpsRecord = this.task.GetFileHeader();
            // Read once before the loop and attached to every forage sample.
            ForageRecord forRecord = this.task.GetForageLoadLog().a();
            NirConstituentLog lossRecord = this.task.GetNirConstituentLog();
            for (int i = 0; i < count; i++)
            {
                FlagsRecord v2Time = v2For.GetForageHarvest(i);
                if (v2Time != null && this.pointList != null)
                {
                    uint referenceTime = v2Time.GetId();
                    GpsPositionRecord v2Position = this.pointList.FindNext(referenceTime, ref lastPointIndex);

                    // The coordinate range test used by the harvest loader is not applied here, so
                    // any matched position yields a sample.
                    if (v2Position != null)
                    {
                        NirSensorRecord forLoss = null;
                        if (lossRecord != null)
                        {
                            forLoss = lossRecord.GetConstituent(i);
                        }
                        DatasetSample tempSample = new DatasetSample();
                        tempSample.SetMoistureSources(gpsRecord, v2Position, v2Time, forRecord, forLoss);
                        this.sampleBag.c(tempSample);
                    }
                }
            }
        }
        return;
    }
    /// <summary>
    /// As with forage, samples are kept only when a GPS position matched, and no range check is
    /// done.
    /// </summary>
    protected void LoadCaneSamples()
    {
        // Cane records come from GetCaneHarvestLog and the shared summary record from
        // GetSugarCaneHarvestLog, the file AddCaneProperties also reads.
        CaneHarvestLog v2Sug = this.task.GetCaneHarvestLog();
        if (v2Sug != null && v2Sug.ValidateFile())
        {
            int lastPointIndex = 0;
            int count = v2Sug.GetRecordCount();
            FileHeader gpsRecord = this.task.GetFileHeader();
            // Read once and attached to every cane sample.
            CaneHarvestSummaryRecord sugRecord = this.task.GetSugarCaneHarvestLog().a();
            for (int i = 0; i < count; i++)
            {
                CaneHarvestLogRecord v2Time = v2Sug.GetCaneHarvest(i);
                if (v2Time != null && this.pointList != null)
                {
                    uint referenceTime = v2Time.GetId();
                    GpsPositionRecord v2Position = this.pointList.FindNext(referenceTime, ref lastPointIndex);
                    if (v2Position != null)
                    {
                        DatasetSample tempSample = new DatasetSample();
                        tempSample.SetProteinSources(gpsRecord, v2Position, v2Time, sugRecord);
                        this.sampleBag.c(tempSample);
                    }
                }
            }
        }
        return;
    }

    /// <summary>
    /// Harvest properties: each value from the summary record is added as its own PropertyEntry, in
    /// a fixed order. Nothing is added when the file is missing, fails validation or yields no
    /// record.
    /// </summary>
    protected void AddHarvestProperties()
    {
        // The summary file is fetched through GetSkippedCount, the same call the harvest loader
        // uses for its shared summary record.
        HarvestLoadSummaryFile v2HarvMonSummRecord = this.task.GetSkippedCount();
        if (v2HarvMonSummRecord != null && v2HarvMonSummRecord.ValidateFile())
        {
            FlowSource harvestSummRecord = v2HarvMonSummRecord.Save();
            if (harvestSummRecord != null)
            {
                // Each property gets a new PropertyEntry, created just before its value is set and
                // added right after.
                PropertyEntry tempProp = new PropertyEntry();
                uint monitorSerialNumber = harvestSummRecord.a();
                tempProp.d(CNHV2PropertyType.CNHV2PropertyTypeMonitorSerialNumber, monitorSerialNumber);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double yield = harvestSummRecord.n();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeYieldWetSummary, yield);
                this.propertyBag.c(tempProp);

                tempProp = new PropertyEntry();
                double userYield = harvestSummRecord.i();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeUserEnteredYieldWetSummary, userYield);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                // Entry 0 of j is read unconditionally; entries 1 to 3 are read only under the
                // count test below.
                double moisture = harvestSummRecord.j(0).i();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeAverageMoistureSummary, moisture);
                this.propertyBag.c(tempProp);

                // Example: when j() returns 5, the values at j(1), j(2) and j(3) are added as
                // protein, oil and starch. When it returns 4 or less, only moisture is recorded.
                if (harvestSummRecord.j() >= 5)
                {
                    tempProp = new PropertyEntry();
                    double protein = harvestSummRecord.j(1).i();
                    tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeAverageProteinSummary, protein);
                    this.propertyBag.c(tempProp);
                    tempProp = new PropertyEntry();
                    double oil = harvestSummRecord.j(2).i();
                    tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeAverageOilSummary, oil);
                    this.propertyBag.c(tempProp);
                    tempProp = new PropertyEntry();
                    double starch = harvestSummRecord.j(3).i();
                    tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeAverageStarchSummary, starch);
                    this.propertyBag.c(tempProp);
                }
                tempProp = new PropertyEntry();
                // The value from k() is stored as the data delay entry, as an int.
                int timeDelay = harvestSummRecord.k();
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeDataDelay, timeDelay);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                string sUID = harvestSummRecord.l();
                // When l() returns null or an empty string, the bag gets no product SUID entry.
                if (sUID != null && sUID.Length > 0)
                {
                    tempProp.b(CNHV2PropertyType.CNHV2PropertyTypeProductSUID, sUID);
                    this.propertyBag.c(tempProp);
                }
                tempProp = new PropertyEntry();
                string name = harvestSummRecord.l();
                // The name entry is added only when l() returns a non-empty string; the stored
                // value then comes from m().
                if (name != null && name.Length > 0)
                {
                    name = harvestSummRecord.m();
                    tempProp.b(CNHV2PropertyType.CNHV2PropertyTypeProductName, name);
                    this.propertyBag.c(tempProp);
                }
            }
        }
        return;
    }
    /// <summary>
    /// App-rate properties: every product value is read at index taskIndex - 1. When the product
    /// table has no entry there, the value becomes an empty string or zero, but the entry is still
    /// added.
    /// </summary>
    protected void AddAppRateProperties()
    {
        AppRateProductFile v2ARMonSummRecord = this.task.GetApplicationRateLog();
        // The tank history file is fetched up front but used only after all product entries, under
        // its own validation.
        FieldMapLog v2ProductTankHist = this.task.GetDirectory();
        if (v2ARMonSummRecord != null && v2ARMonSummRecord.ValidateFile())
        {
            ProductTable arSummRecord = v2ARMonSummRecord.a();
            if (arSummRecord != null)
            {
                PropertyEntry tempProp = new PropertyEntry();
                string sUID = string.Empty;
                // Example: taskIndex 3 with two products gives index 2; 2 > 2 fails and the SUID
                // stays empty. With three products, GetProductId(2) is read. The same guard
                // repeats for each value below.
                if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                {
                    sUID = arSummRecord.GetProductId(this.taskIndex - 1);
                }
                tempProp.b(CNHV2PropertyType.CNHV2PropertyTypeProductSUID, sUID);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                string name = string.Empty;
                if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                {
                    name = arSummRecord.GetProductTitle(this.taskIndex - 1);
                }
                tempProp.b(CNHV2PropertyType.CNHV2PropertyTypeProductName, name);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                // Form and usage are cast to int and stay 0 when the product index is out of
                // range.
                int form = 0;
                if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                {
                    form = (int)(arSummRecord.GetProductForm(this.taskIndex - 1));
                }
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeProductForm, form);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                int usage = 0;
                if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                {
                    usage = (int)(arSummRecord.GetProductUsage(this.taskIndex - 1));
                }
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeProductUsage, usage);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double areaApplied = 0.0;
                if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                {
                    // Area applied is the product's rate scale multiplied by the header's q()
                    // result; for example, 2.0 and 1.5 give 3.0. It stays 0.0 without a product at
                    // that index.
                    areaApplied = arSummRecord.GetRateScale(this.taskIndex - 1) * this.task.GetFileHeader().q();
                }
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeAreaApplied, areaApplied);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double amountApplied = 0.0;
                if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                {
                    amountApplied = arSummRecord.GetPreciseRate(this.taskIndex - 1);
                }
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeAmountApplied, amountApplied);
                this.propertyBag.c(tempProp);

                tempProp = new PropertyEntry();
                string implementSUID = string.Empty;
                if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                {
                    implementSUID = arSummRecord.GetRevisionCode(this.taskIndex - 1);
                }
                tempProp.b(CNHV2PropertyType.CNHV2PropertyTypeImplementSUID, implementSUID);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                string presSUID = string.Empty;
                if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                {
                    presSUID = arSummRecord.GetBatchCode(this.taskIndex - 1);
                }
                tempProp.b(CNHV2PropertyType.CNHV2PropertyTypePrescriptionSUID, presSUID);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                int timeDelay = 0;
                if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                {
                    // The data delay entry takes GetLevelCount at the product index.
                    timeDelay = arSummRecord.GetLevelCount(this.taskIndex - 1);
                }
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeDataDelay, timeDelay);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                string containerSUID = string.Empty;
                if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                {
                    containerSUID = arSummRecord.GetRegionCode(this.taskIndex - 1);
                }
                tempProp.b(CNHV2PropertyType.CNHV2PropertyTypeContainerSUID, containerSUID);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double capacity = 0.0;
                if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                {
                    capacity = arSummRecord.GetUnitWeight(this.taskIndex - 1);
                }
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeContainerCapacity, capacity);
                this.propertyBag.c(tempProp);
                // The four seed-sense entries are added only when the product has advanced seed
                // sense and is not desktop-ignored.
                if ((arSummRecord.HasAdvancedSeedSense(this.taskIndex - 1)) && (!arSummRecord.IsDesktopIgnored(this.taskIndex - 1)))
                {
                    tempProp = new PropertyEntry();
                    double singulation = 0.0;
                    if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                    {
                        singulation = arSummRecord.GetSeedSenseRateA(this.taskIndex - 1);
                    }
                    tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeSingulationPercentage, singulation);
                    this.propertyBag.c(tempProp);
                    tempProp = new PropertyEntry();
                    double skips = 0.0;
                    if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                    {
                        skips = arSummRecord.GetSeedSenseRateB(this.taskIndex - 1);
                    }
                    tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeSkipsPercentage, skips);
                    this.propertyBag.c(tempProp);
                    tempProp = new PropertyEntry();
                    double multiples = 0.0;
                    if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                    {
                        multiples = arSummRecord.GetSeedSenseRateC(this.taskIndex - 1);
                    }
                    tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeMultiplesPercentage, multiples);
                    this.propertyBag.c(tempProp);
                    tempProp = new PropertyEntry();
                    double variation = 0.0;
                    if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                    {
                        variation = arSummRecord.GetSeedSenseRateD(this.taskIndex - 1);
                    }
                    tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeCoefficientOfVariation, variation);
                    this.propertyBag.c(tempProp);
                }
                // The four down-force entries follow the same two-part condition, with
                // HasDownForceLogging in place of the seed-sense test.
                if ((arSummRecord.HasDownForceLogging(this.taskIndex - 1)) && (!arSummRecord.IsDesktopIgnored(this.taskIndex - 1)))
                {
                    tempProp = new PropertyEntry();
                    double downMargin = 0.0;
                    if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                    {
                        downMargin = arSummRecord.GetForceLogRateA(this.taskIndex - 1);
                    }
                    tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeDownForceMargin, downMargin);
                    this.propertyBag.c(tempProp);
                    tempProp = new PropertyEntry();
                    double downForce = 0.0;
                    if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                    {
                        downForce = arSummRecord.GetForceLogRateB(this.taskIndex - 1);
                    }
                    tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeDownForce, downForce);
                    this.propertyBag.c(tempProp);
                    tempProp = new PropertyEntry();
                    double contact = 0.0;
                    if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                    {
                        contact = arSummRecord.GetForceLogRateC(this.taskIndex - 1);
                    }
                    tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeGroundContactPercentage, contact);
                    this.propertyBag.c(tempProp);
                    tempProp = new PropertyEntry();
                    double ride = 0.0;
                    if (arSummRecord.GetProductCount() > this.taskIndex - 1)
                    {
                        ride = arSummRecord.GetForceLogRateD(this.taskIndex - 1);
                    }
                    tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeRowUnitRidePercentage, ride);
                    this.propertyBag.c(tempProp);
                }
                // Tank history is read independently of the product table; its entries are added
                // only when the file exists, validates and yields a table.
                if ((v2ProductTankHist != null) && (v2ProductTankHist.ValidateFile()))
                {
                    ProfileTable productTankHist = v2ProductTankHist.a();
                    if (productTankHist != null)
                    {
                        tempProp = new PropertyEntry();
                        // The antenna Z, X and Y offsets come from GetIdString, GetIdType and
                        // GetId, in that order.
                        double gpsOffsetZ = productTankHist.GetIdString();
                        tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeGPSAntennaZOffset, gpsOffsetZ);
                        this.propertyBag.c(tempProp);
                        tempProp = new PropertyEntry();
                        double gpsOffsetX = productTankHist.GetIdType();
                        tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeGPSAntennaXOffset, gpsOffsetX);
                        this.propertyBag.c(tempProp);
                        tempProp = new PropertyEntry();
                        double gpsOffsetY = productTankHist.GetId();
                        tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeGPSAntennaYOffset, gpsOffsetY);
                        this.propertyBag.c(tempProp);
                        tempProp = new PropertyEntry();
                        long sections = 0;
                        // Section and subsection counts fall back to 0 when the zone table has no
                        // entry at taskIndex - 1.
                        if (productTankHist.GetZoneCount() > this.taskIndex - 1)
                        {
                            sections = productTankHist.GetRangeCount(this.taskIndex - 1);
                        }
                        tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeNumberOfSections, sections);
                        this.propertyBag.c(tempProp);
                        tempProp = new PropertyEntry();
                        long subSections = 0;
                        if (productTankHist.GetZoneCount() > this.taskIndex - 1)
                        {
                            subSections = productTankHist.GetPointTotal(this.taskIndex - 1);
                        }
                        tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeNumberOfSubSections, subSections);
                        this.propertyBag.c(tempProp);
                    }
                }
            }
        }
        return;
    }

    /// <summary>
    /// Cotton properties: five entries from the cotton summary record, added only when the summary
    /// file validates and yields a record.
    /// </summary>
    protected void AddCottonProperties()
    {
        CottonHarvestLog v2CottnMonSummRecord = this.task.GetCottonHarvestLog();
        if (v2CottnMonSummRecord != null && v2CottnMonSummRecord.ValidateFile())
        {
            CottonIndexSource cottonSummRecord = v2CottnMonSummRecord.a();
            if (cottonSummRecord != null)
            {
                PropertyEntry tempProp = new PropertyEntry();
                uint monitorSerialNumber = cottonSummRecord.a();
                tempProp.d(CNHV2PropertyType.CNHV2PropertyTypeMonitorSerialNumber, monitorSerialNumber);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double mass = cottonSummRecord.m();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeUserEnteredCottonMassSummary, mass);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double baleWeight = cottonSummRecord.f();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeCottonWeightToBaleConversion, baleWeight);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double linter = cottonSummRecord.g();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeCottonLintPercentage, linter);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double yield = cottonSummRecord.n();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeCottonMassSummary, yield);
                this.propertyBag.c(tempProp);

            }
        }
        return;
    }

    protected void AddSiteVProperties()
    {
        SiteVFile v2TreeMonitor = this.task.GetYieldLog();
        if (v2TreeMonitor != null)
        {
            bool valid = v2TreeMonitor.ValidateFile();
        }
        return;
    }

    /// <summary>
    /// Vehicle properties: reads a summary record from the SiteVFile obtained through GetYieldLog
    /// and adds one entry per value. The three fuel figures are stored as doubles and the rest
    /// after an int cast.
    /// </summary>
    protected void AddVehicleProperties()
    {
        SiteVFile v2TreeMonitor = this.task.GetYieldLog();
        if (v2TreeMonitor != null && v2TreeMonitor.ValidateFile())
        {
            BaseRecord v2PerfSummRecord = v2TreeMonitor.a();
            if (v2PerfSummRecord != null)
            {
                PropertyEntry tempProp = new PropertyEntry();
                double fuelUsedInWork = v2PerfSummRecord.a();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeFuelUsedInWork, fuelUsedInWork);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double fuelUsedOutofWork = v2PerfSummRecord.b();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeFuelUsedOutofWork, fuelUsedOutofWork);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double fuelUsedRoading = v2PerfSummRecord.c();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeFuelUsedRoading, fuelUsedRoading);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                long totalEnginePowerInWork = (int)(v2PerfSummRecord.d());
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeTotalEnginePowerInWork, totalEnginePowerInWork);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                int totalEnginePowerOutofWork = (int)(v2PerfSummRecord.e());
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeTotalEnginePowerOutofWork, totalEnginePowerOutofWork);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                int totalPercentEnginePowerInWork = (int)(v2PerfSummRecord.f());
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeTotalPercentEnginePowerInWork, totalPercentEnginePowerInWork);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                int totalPercentEnginePowerOutofWork = (int)(v2PerfSummRecord.g());
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeTotalPercentEnginePowerOutofWork, totalPercentEnginePowerOutofWork);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                int totalPercentPTOLoadInWork = (int)(v2PerfSummRecord.h());
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeTotalPercentPTOLoadInWork, totalPercentPTOLoadInWork);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                int totalPercentPTOLoadOutofWork = (int)(v2PerfSummRecord.i());
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeTotalPercentPTOLoadOutofWork, totalPercentPTOLoadOutofWork);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                int totalPercentTransmissionLoadInWork = (int)(v2PerfSummRecord.j());
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeTotalPercentTransmissionLoadInWork, totalPercentTransmissionLoadInWork);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                int totalPercentTransmissionLoadOutofWork = (int)(v2PerfSummRecord.k());
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeTotalPercentTransmissionLoadOutofWork, totalPercentTransmissionLoadOutofWork);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                int totalPercentSlipInWork = (int)(v2PerfSummRecord.l());
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeTotalPercentSlipInWork, totalPercentSlipInWork);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                int separatorTime = (int)(v2PerfSummRecord.m());
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeSeperatorTime, separatorTime);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                int headerTime = (int)(v2PerfSummRecord.n());
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeHeaderTime, headerTime);
                this.propertyBag.c(tempProp);
            }
        }
        return;
    }

    /// <summary>
    /// Marker log properties: reads the main record of the extended summary file, the same file the
    /// extended vehicle loader uses, and adds the engine and elevator hour entries from it.
    /// </summary>
    protected void AddMarkerLogProperties()
    {
        ExtendedSummaryFile v2ExtPerfDesc = this.task.Load();
        if (v2ExtPerfDesc != null && v2ExtPerfDesc.ValidateFile())
        {
            ExtendedSummary v2ExtPerfDescMain = v2ExtPerfDesc.a();
            if (v2ExtPerfDescMain != null)
            {
                PropertyEntry tempProp = new PropertyEntry();
                double engineHours = v2ExtPerfDescMain.aa();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeInitialEngineHours, engineHours);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double elevatorHours = v2ExtPerfDescMain.ab();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeInitialElevatorHours, elevatorHours);
                this.propertyBag.c(tempProp);
            }
        }
        return;
    }

    /// <summary>
    /// Forage properties follow the harvest summary order using the forage summary record. The wet
    /// yield is read through GetNutrientValue, with the header's h() result as its argument.
    /// </summary>
    protected void AddForageProperties()
    {
        ForageLoadLog v2HarvMonSummRecord = this.task.GetForageLoadLog();
        if (v2HarvMonSummRecord != null && v2HarvMonSummRecord.ValidateFile())
        {
            ForageRecord forSummRecord = v2HarvMonSummRecord.a();
            if (forSummRecord != null)
            {
                PropertyEntry tempProp = new PropertyEntry();
                uint monitorSerialNumber = forSummRecord.GetId2();
                tempProp.d(CNHV2PropertyType.CNHV2PropertyTypeMonitorSerialNumber, monitorSerialNumber);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double forage = forSummRecord.GetNutrientValue(this.task.GetFileHeader().h());
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeYieldWetSummary, forage);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double userForage = forSummRecord.GetIdString();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeUserEnteredYieldWetSummary, userForage);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double moisture = forSummRecord.GetNutrients().i();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeAverageMoistureSummary, moisture);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                int timeDelay = forSummRecord.GetRecVersion();
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeDataDelay, timeDelay);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                string sUID = forSummRecord.GetName();
                // The SUID entry and the name entry are both added only when GetName returns a
                // non-empty string; the name value comes from GetLabel.
                if (sUID.Length > 0)
                {
                    tempProp.b(CNHV2PropertyType.CNHV2PropertyTypeProductSUID, sUID);
                    this.propertyBag.c(tempProp);
                }
                tempProp = new PropertyEntry();
                if (forSummRecord.GetName().Length > 0)
                {
                    string name = forSummRecord.GetLabel();
                    tempProp.b(CNHV2PropertyType.CNHV2PropertyTypeProductName, name);
                    this.propertyBag.c(tempProp);
                }
            }
        }
        return;
    }

    /// <summary>
    /// Cane properties follow the same pattern as forage: the serial number comes from GetTotal and
    /// the wet yield from GetCalibratedValue.
    /// </summary>
    protected void AddCaneProperties()
    {
        CaneSummaryFile v2HarvMonSummRecord = this.task.GetSugarCaneHarvestLog();
        if (v2HarvMonSummRecord != null && v2HarvMonSummRecord.ValidateFile())
        {
            CaneHarvestSummaryRecord sugSummRecord = v2HarvMonSummRecord.a();
            if (sugSummRecord != null)
            {
                PropertyEntry tempProp = new PropertyEntry();
                uint monitorSerialNumber = sugSummRecord.GetTotal();
                tempProp.d(CNHV2PropertyType.CNHV2PropertyTypeMonitorSerialNumber, monitorSerialNumber);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double harvest = sugSummRecord.GetCalibratedValue();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeYieldWetSummary, harvest);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                double userHarvest = sugSummRecord.GetIdString();
                tempProp.a(CNHV2PropertyType.CNHV2PropertyTypeUserEnteredYieldWetSummary, userHarvest);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                int timeDelay = sugSummRecord.GetRecVersion();
                tempProp.c(CNHV2PropertyType.CNHV2PropertyTypeDataDelay, timeDelay);
                this.propertyBag.c(tempProp);
                tempProp = new PropertyEntry();
                string sUID = sugSummRecord.GetName();
                if (sUID.Length > 0)
                {
                    tempProp.b(CNHV2PropertyType.CNHV2PropertyTypeProductSUID, sUID);
                    this.propertyBag.c(tempProp);
                }
                tempProp = new PropertyEntry();
                // As for forage, the name entry depends on GetName being non-empty, while its
                // value comes from GetCropName.
                if (sugSummRecord.GetName().Length > 0)
                {
                    string name = sugSummRecord.GetCropName();
                    tempProp.b(CNHV2PropertyType.CNHV2PropertyTypeProductName, name);
                    this.propertyBag.c(tempProp);
                }
            }
        }
        return;
    }


    /// <summary>
    /// Binds the dataset to a task and maps the task type to a dataset type. Harvest, app-rate and
    /// cotton map to types the collection getters never test directly, so those getters reach their
    /// task-type switch for them.
    /// </summary>
    public void Initialize(TaskFile taskFile, int index)
    {
        this.task = taskFile;
        // Fetched once here and reused by every position lookup in the loaders.
        this.pointList = taskFile.GetTripLog();
        this.taskIndex = index;
        // Scouting and unlisted task types leave datasetType unchanged, Undefined after
        // construction, which also routes both getters through the task-type switch.
        switch (taskFile.GetTaskType())
        {
            case TaskFile.TaskType.V2_TTHarvest:
                this.datasetType = CNHV2DatasetType.CNHV2DatasetTypeGrainHarvest;
                break;
            case TaskFile.TaskType.V2_TTAppRate:
                this.datasetType = CNHV2DatasetType.CNHV2DatasetTypeAppRate;
                break;
            case TaskFile.TaskType.V2_TTCotton:
                this.datasetType = CNHV2DatasetType.CNHV2DatasetTypeCotton;
                break;
            case TaskFile.TaskType.V2_TTSiteV:
                this.datasetType = CNHV2DatasetType.CNHV2DatasetTypeSiteV;
                break;
            case TaskFile.TaskType.V2_TTForage:
                this.datasetType = CNHV2DatasetType.CNHV2DatasetTypeForage;
                break;
            case TaskFile.TaskType.V2_TTSugarCane:
                this.datasetType = CNHV2DatasetType.CNHV2DatasetTypeCane;
                break;
            case TaskFile.TaskType.V2_TTScouting:
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Vehicle performance dataset with index 0; the getters route it to LoadVehiclePerformance and
    /// AddVehicleProperties.
    /// </summary>
    public void InitializeVehiclePerformance(TaskFile taskFile)
    {
        this.task = taskFile;
        this.pointList = taskFile.GetTripLog();
        this.taskIndex = 0;
        this.datasetType = CNHV2DatasetType.CNHV2DatasetTypeVehiclePerformance;
    }
    /// <summary>
    /// Leaves every field as the constructor set it, so PropertyCollection returns null because no
    /// task is set.
    /// </summary>
    public void InitializeEmpty(TaskFile taskFile) { }
    /// <summary>
    /// Marker log dataset with index 0; samples come from LoadMarkerLog and properties from
    /// AddMarkerLogProperties.
    /// </summary>
    public void InitializeMarkerLog(TaskFile taskFile)
    {
        this.task = taskFile;
        this.pointList = taskFile.GetTripLog();
        this.taskIndex = 0;
        this.datasetType = CNHV2DatasetType.CNHV2DatasetTypeMarkerLog;
    }
    /// <summary>
    /// Extended vehicle dataset with index 0; samples come from LoadExtendedVehicle, and its
    /// PropertyCollection branch returns null.
    /// </summary>
    public void InitializeExtendedVehicle(TaskFile taskFile)
    {
        this.task = taskFile;
        this.pointList = taskFile.GetTripLog();
        this.taskIndex = 0;
        this.datasetType = CNHV2DatasetType.CNHV2DatasetTypeExtendedVehiclePerformance;
    }
    /// <summary>
    /// Idle event dataset with index 0; samples come from LoadIdleEvents, and its
    /// PropertyCollection branch also returns null.
    /// </summary>
    public void InitializeIdleEvents(TaskFile taskFile)
    {
        this.task = taskFile;
        this.pointList = taskFile.GetTripLog();
        this.taskIndex = 0;
        this.datasetType = CNHV2DatasetType.CNHV2DatasetTypeIdleEventLog;
    }
    /// <summary>
    /// Transport event dataset with index 0. LoadTransportEvents supplies the samples, while
    /// PropertyCollection has no branch for this type and falls back to the task-type switch.
    /// </summary>
    public void InitializeTransportEvents(TaskFile taskFile)
    {
        this.task = taskFile;
        this.pointList = taskFile.GetTripLog();
        this.taskIndex = 0;
        this.datasetType = CNHV2DatasetType.CNHV2DatasetTypeTransportEventLog;
    }
    /// <summary>
    /// SiteV dataset with index 0. Initialize gives the same type for SiteV tasks, but keeps the
    /// caller's index.
    /// </summary>
    public void InitializeSiteV(TaskFile taskFile)
    {
        this.task = taskFile;
        this.pointList = taskFile.GetTripLog();
        this.taskIndex = 0;
        this.datasetType = CNHV2DatasetType.CNHV2DatasetTypeSiteV;
    }
    /// <summary>
    /// Returns taskIndex, so every dataset set up by a single-purpose initializer reports 0.
    /// </summary>
    public int ID
    {
        get { return this.taskIndex; }
    }
    /// <summary>
    /// Built on first access. The bag is assigned to sampleBag before any loader runs, because each
    /// loader adds to this.sampleBag directly; later calls return the cached bag.
    /// </summary>
    public ICNHV2DatasetSampleColl DatasetSampleCollection
    {
        get
        {
            if (this.sampleBag == null)
            {
                DatasetSampleCollection tempSampleColl = new DatasetSampleCollection();
                this.sampleBag = tempSampleColl;
                string time = DateTime.Now.ToString();

                if (this.datasetType == CNHV2DatasetType.CNHV2DatasetTypeVehiclePerformance)
                {
                    this.LoadVehiclePerformance();
                }
                else if (this.datasetType == CNHV2DatasetType.CNHV2DatasetTypeMarkerLog)
                {
                    this.LoadMarkerLog();
                }
                else if (this.datasetType == CNHV2DatasetType.CNHV2DatasetTypeExtendedVehiclePerformance)
                {
                    this.LoadExtendedVehicle();
                }
                else if (this.datasetType == CNHV2DatasetType.CNHV2DatasetTypeIdleEventLog)
                {
                    this.LoadIdleEvents();
                }
                else if (this.datasetType == CNHV2DatasetType.CNHV2DatasetTypeTransportEventLog)
                {
                    this.LoadTransportEvents();
                }
                else if (this.datasetType == CNHV2DatasetType.CNHV2DatasetTypeSiteV)
                {
                    this.LoadSiteVSamples();
                }
                else if (this.datasetType == CNHV2DatasetType.CNHV2DatasetTypeForage)
                {
                    this.LoadForageSamples();
                }
                else if (this.datasetType == CNHV2DatasetType.CNHV2DatasetTypeCane)
                {
                    this.LoadCaneSamples();
                }
                //if datasetType is undefined extract dataset type from task spec
                else
                {
                    // Reached for the GrainHarvest, AppRate, Cotton and Undefined types; the
                    // task's own type picks the loader, and any other task type leaves the bag
                    // empty.
                    switch (this.task.GetTaskType())
                    {
                        case TaskFile.TaskType.V2_TTHarvest:
                            this.LoadHarvestSamples();
                            break;
                        case TaskFile.TaskType.V2_TTSiteV:
                            this.LoadSiteVSamples();
                            break;
                        case TaskFile.TaskType.V2_TTAppRate:
                            this.LoadAppRateSamples();
                            break;
                        case TaskFile.TaskType.V2_TTCotton:
                            this.LoadCottonSamples();
                            break;
                        case TaskFile.TaskType.V2_TTScouting:
                            // Scouting leaves sampleBag null, so the getter returns null and
                            // repeats this check on every access.
                            this.sampleBag = null;
                            break;
                        default:
                            break;
                    }
                }


            }
            return this.sampleBag;
        }
    }
    /// <summary>
    /// Built on first access like the sample collection; the bag is assigned before the Add method
    /// runs, because each Add method writes to this.propertyBag directly.
    /// </summary>
    public ICNHV2PropertyColl PropertyCollection
    {
        get
        {
            if (this.propertyBag == null)
            {
                PropertyBag tempPropColl = new PropertyBag();
                this.propertyBag = tempPropColl;

                if (this.datasetType == CNHV2DatasetType.CNHV2DatasetTypeVehiclePerformance)
                {

                    this.AddVehicleProperties();
                }
                else if (this.datasetType == CNHV2DatasetType.CNHV2DatasetTypeMarkerLog)
                {
                    this.AddMarkerLogProperties();
                }
                else if (this.datasetType == CNHV2DatasetType.CNHV2DatasetTypeExtendedVehiclePerformance)
                {
                    return null; // not supported right now
                }
                else if (this.datasetType == CNHV2DatasetType.CNHV2DatasetTypeIdleEventLog)
                {
                    return null; // not supported yet
                }
                else if (this.datasetType == CNHV2DatasetType.CNHV2DatasetTypeSiteV)
                {
                    this.AddSiteVProperties();
                }
                else if (this.datasetType == CNHV2DatasetType.CNHV2DatasetTypeForage)
                {
                    this.AddForageProperties();
                }
                else if (this.datasetType == CNHV2DatasetType.CNHV2DatasetTypeCane)
                {
                    this.AddCaneProperties();
                }
                //if datasetType is undefined extract dataset type from task spec
                else if (this.task != null)
                {
                    // Reached for the GrainHarvest, AppRate, Cotton, TransportEventLog and
                    // Undefined types when a task is set.
                    switch (this.task.GetTaskType())
                    {
                        case TaskFile.TaskType.V2_TTHarvest:
                            this.AddHarvestProperties();
                            break;
                        case TaskFile.TaskType.V2_TTSiteV:
                            this.AddSiteVProperties();
                            break;
                        case TaskFile.TaskType.V2_TTAppRate:
                            this.AddAppRateProperties();
                            break;
                        case TaskFile.TaskType.V2_TTCotton:
                            this.AddCottonProperties();
                            break;
                        case TaskFile.TaskType.V2_TTScouting:
                            this.propertyBag = null; // but not supported yet
                            break;
                        default:
                            // Unknown task types give a null property collection, whereas the
                            // sample getter returns an empty bag for them.
                            this.propertyBag = null;
                            break;
                    }
                }
                else
                {
                    // Without a task nothing can be read, so the getter returns null.
                    this.propertyBag = null;
                }

            }
            return this.propertyBag;
        }
    }
    public CNHV2DatasetType Type
    {
        get { return this.datasetType; }
    }
    /// <summary>
    /// Adds the trip log's skipped count to that of the harvest load log for grain harvest, or of
    /// the trip sample file for vehicle performance; other types report the trip log's count alone.
    /// Example: 3 skipped in the trip log and 2 in the harvest log give 5. Returns 0 when the trip
    /// log or the task is missing.
    /// </summary>
    public int BadSampleCount
    {
        get
        {
            int sampleCount = 0;
            if (this.pointList != null && this.task != null)
            {
                sampleCount = this.pointList.GetSkippedCount();
                switch (this.datasetType)
                {
                    case CNHV2DatasetType.CNHV2DatasetTypeGrainHarvest:
                        HarvestLoadLogFile v2Harvest = this.task.GetFilePath();
                        if (v2Harvest != null)
                        {
                            sampleCount += v2Harvest.GetSkippedCount();
                        }
                        break;
                    case CNHV2DatasetType.CNHV2DatasetTypeVehiclePerformance:
                        TripSample Thermal = this.task.GetTripSample();
                        if (Thermal != null)
                        {
                            sampleCount += Thermal.GetSkippedCount();
                        }
                        break;
                    default:
                        break;
                }
            }
            return sampleCount;
        }
    }
    /// <summary>
    /// Calls b() on the cached bag, then Save on the task, and clears sampleBag so the next
    /// DatasetSampleCollection access loads the samples again. Does nothing when no samples are
    /// cached.
    /// </summary>
    public void FreeSampleCollection()
    {
        if (this.sampleBag != null)
        {
            this.sampleBag.b();
            this.task.Save();
            this.sampleBag = null;
        }
    }
}
