/*
 * Acts as one sample of a dataset. It holds references to parsed source records and derives the
 * sample's position, GPS data, status and attributes from whichever records are present. Each
 * Set…Sources method stores only the arguments that are not null, so several calls add to the
 * sample, and a null argument never clears a source set earlier. Position properties add the
 * header's base values from position.s() and position.r() to the per-record values. When those
 * records are missing, they fall back to the marker, idle or transport record, and then to zero.
 * AttributeCollection and the two section collections are built lazily on first read and then
 * cached. Sources set after that first read have no effect on what those collections hold.
 */
using BelviTia;
using System;

/// <summary>
/// Sample of a Dataset
/// </summary>
internal class DatasetSample : BelviTia.ICNHV2DatasetSample
{
    /// <summary>
    /// Base offsets: its s() and r() results are added to the per-sample longitude and latitude
    /// values, and AddMoistureAttributes passes its h() value into the moisture scaling.
    /// </summary>
    protected FileHeader position;
    protected GpsPositionRecord sampleInfo;
    protected CropSource cropData;
    protected FlowSource flowData;
    protected FuelSource fuelData;
    protected ProfileTable sectionData;
    protected SectionMap rateData;
    protected GpsFixRecord markerData;
    /// <summary>
    /// Selects which module of the position the section and rate lookups address; it is passed
    /// unchanged into every sectionData and rateData call.
    /// </summary>
    protected int sectionIndex;
    protected CottonSample cottonData;
    protected CottonIndexSource cottonIndexData;
    protected ExtendedSummary statusFlags;
    protected EngineSource engineData;
    protected PositionRecord idleData;
    protected TransportEvent transportData;
    protected FlagsRecord moistureData;
    protected ForageRecord moistureBaseData;
    protected CaneHarvestLogRecord proteinData;
    protected CaneHarvestSummaryRecord proteinBaseData;
    protected NirSensorRecord additionalInterface;
    /// <summary>
    /// Stays null until AttributeCollection first runs. The Add…Attributes methods write into this
    /// field, so it must be assigned before any of them is called.
    /// </summary>
    protected AttributeSet attributeSet;
    /// <summary>
    /// Both section lists are built on demand from sectionData, rateData and sectionIndex, then
    /// reused on later reads.
    /// </summary>
    protected SampleSectionList sampleSections;
    protected SampleSubSectionList sampleSubSections;

    /// <summary>
    /// Constructor
    /// </summary>
    public DatasetSample()
        : base()
    {
        // With every source null, each property falls through to its default: 0,
        // DateTime.MinValue, an Undefined enum member, or null for the section collections.
        this.position = null;
        this.sampleInfo = null;
        this.cropData = null;
        this.flowData = null;
        this.fuelData = null;
        this.sectionData = null;
        this.rateData = null;
        this.markerData = null;
        this.sectionIndex = 0;
        this.cottonData = null;
        this.cottonIndexData = null;
        this.engineData = null;
        this.statusFlags = null;
        this.idleData = null;
        this.transportData = null;
        this.moistureData = null;
        this.moistureBaseData = null;
        this.proteinData = null;
        this.proteinBaseData = null;
        this.additionalInterface = null;
        this.attributeSet = null;
        this.sampleSections = null;
        this.sampleSubSections = null;
    }


    /// <summary>
    /// Adds the crop flow, moisture and protein attributes
    /// </summary>
    protected void AddCropFlowAttributes()
    {
        Attribute pdata = new Attribute();
        double adata;

        // Crop flow comes from flowData combined with cropData.b() and the first cropData.d value.
        // That d(0) value is also stored as moisture just below. The flag marks the value valid
        // only when it is at least zero and not infinite; NaN also fails because NaN >= 0 is
        // false. For example, -0.5 is stored but marked invalid.
        adata = this.flowData.o(this.cropData.b(), this.cropData.d(0));
        pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeSampleCropFlow, adata, ((((adata >= 0) == true) && (this.IsFinite(adata) == true))));
        this.attributeSet.c(pdata);

        Attribute pdata2 = new Attribute();
        adata = this.cropData.d(0);
        pdata2.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeMoisture, adata, ((((adata >= 0) == true) && (this.IsFinite(adata) == true))));
        this.attributeSet.c(pdata2);

        // The protein attribute is added only when flowData.j() is 5 or more. Below that, the set
        // holds just crop flow and moisture.
        if (this.flowData.j() >= 5)
        {
            Attribute pdata4 = new Attribute();
            adata = this.cropData.d(1);
            pdata4.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeProtein, adata, ((((adata >= 0) == true) && (this.IsFinite(adata) == true))));
            this.attributeSet.c(pdata4);
        }
    }

    /// <summary>
    /// Checks for infinite doubles
    /// </summary>
    /// <param name="value">the double to check</param>
    /// <returns>returns true if the double is OK</returns>
    private bool IsFinite(double value)
    {
        // NaN is not rejected here. Callers pair this with an adata >= 0 test, which is false for
        // NaN, so the combined check rejects NaN, both infinities and negative values.
        return !double.IsInfinity(value);
    }


    /// <summary>
    /// Adds the application rate and target rate attributes
    /// </summary>
    protected void AddApplicationAttributes()
    {
        int i;
        Attribute pdata = new Attribute();
        double adata;

        // The application rate is read for the current module only, using sectionIndex.
        adata = this.rateData.GetOffset(this.sectionIndex);
        pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeApplicationRate, adata, ((((adata >= 0) == true) && (this.IsFinite(adata) == true))));
        this.attributeSet.c(pdata);

        // The target rate is a width-weighted mean over this module's ranges whose rate status is
        // nonzero; ranges with status zero add neither value nor width. For example, active ranges
        // of width 2 and 3 with values 10 and 20 give (10*2 + 20*3) / 5 = 16.
        i = this.sectionData.GetRangeCount(this.sectionIndex);
        // With zero ranges, no target-rate attribute is added at all, so the set holds only the
        // application rate.
        if (i > 0)
        {
            double tdsumwidth;
            double tdsum;
            double width;

            tdsum = 0;
            tdsumwidth = 0;
            for (int index = 0; index < i; index++)
            {
                if (this.rateData.GetStatus(this.sectionIndex, index) != 0)
                {
                    width = this.sectionData.GetRangeStep(this.sectionIndex, index);
                    tdsum = tdsum + (this.rateData.GetStartTime(this.sectionIndex, index) * width);
                    tdsumwidth = tdsumwidth + width;
                }
            }
            // When every range is inactive, the summed width is zero. The result is then set to 0
            // rather than divided by zero, and 0 passes the validity test.
            if (tdsumwidth > 0)
            {
                tdsum = tdsum / tdsumwidth;
            }
            else
            {
                tdsum = 0;
            }
            Attribute pdata2 = new Attribute();
            pdata2.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeTargetRate, tdsum, ((((tdsum >= 0) == true) && (this.IsFinite(tdsum) == true))));
            this.attributeSet.c(pdata2);
        }
    }


    /// <summary>
    /// Adds the cotton mass attribute
    /// </summary>
    protected void AddCottonAttributes()
    {
        Attribute pdata = new Attribute();
        double adata;

        // Only cottonData is checked before this method is chosen. cottonIndexData is passed
        // through as stored, which is null if SetCottonSources never received one.
        adata = this.cottonData.h(this.cottonIndexData);
        pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeCottonMass, adata, ((((adata >= 0) == true) && (this.IsFinite(adata) == true))));
        this.attributeSet.c(pdata);
    }


    /// <summary>
    /// Adds the fuel and engine load attributes
    /// </summary>
    protected void AddFuelAttributes()
    {
        Attribute pdata = new Attribute();
        double adata;

        // For these seven fuel and engine values, validity is the sign test alone. Unlike the crop
        // and application attributes, there is no infinity check, so any value of zero or more
        // counts as valid.
        adata = this.fuelData.a();
        pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeFuelUsed, adata, (adata >= 0 ? true : false));
        this.attributeSet.c(pdata);

        Attribute pdata2 = new Attribute();
        adata = this.fuelData.b();
        pdata2.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeFuelEconomy, adata, (adata >= 0 ? true : false));
        this.attributeSet.c(pdata2);

        Attribute pdata4 = new Attribute();
        adata = this.fuelData.c();
        pdata4.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeEnginePower, adata, (adata >= 0 ? true : false));
        this.attributeSet.c(pdata4);

        Attribute pdata6 = new Attribute();
        adata = this.fuelData.d();
        pdata6.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeEngineLoad, adata, (adata >= 0 ? true : false));
        this.attributeSet.c(pdata6);

        Attribute pdata8 = new Attribute();
        adata = this.fuelData.e();
        pdata8.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypePTOLoad, adata, (adata >= 0 ? true : false));
        this.attributeSet.c(pdata8);

        Attribute pdata10 = new Attribute();
        adata = this.fuelData.f();
        pdata10.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeTransmissionLoad, adata, (adata >= 0 ? true : false));
        this.attributeSet.c(pdata10);

        Attribute pdata12 = new Attribute();
        adata = this.fuelData.g();
        pdata12.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeSlip, adata, (adata >= 0 ? true : false));
        this.attributeSet.c(pdata12);
    }


    /// <summary>
    /// Adds the marker attributes
    /// </summary>
    protected void AddMarkerAttributes()
    {
        Attribute pdata = new Attribute();
        string adata;

        // Marker strings are marked valid when they differ from string.Empty; an empty identifier
        // or name is still added, but flagged invalid.
        adata = this.markerData.GetIdString();
        pdata.b(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeMarkerSUID, adata, ((adata != string.Empty) == true));
        this.attributeSet.c(pdata);

        Attribute pdata2 = new Attribute();
        adata = this.markerData.GetStation();
        pdata2.b(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeMarkerName, adata, ((adata != string.Empty) == true));
        this.attributeSet.c(pdata2);
    }


    /// <summary>
    /// Adds the engine status attributes
    /// </summary>
    protected void AddEngineAttributes()
    {
        // Each engine attribute is added only when its matching statusFlags test is true, so the
        // set can hold anywhere from none to all of them. statusFlags is read here without a null
        // check, yet AttributeCollection only checks engineData. SetStatusSources must therefore
        // have supplied both.
        if (this.statusFlags.a() == true)
        {
            Attribute pdata = new Attribute();
            double adata;

            adata = this.engineData.b();
            // Temperatures count as valid in the closed range -40 to 1270.68. Values outside it
            // are still stored, but flagged invalid.
            pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeCoolantTemperature, adata, ((((adata >= -40) == true) && (adata <= 1270.68) == true)));
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.b() == true)
        {
            Attribute pdata = new Attribute();
            double adata;

            adata = this.engineData.c();
            // Pressures count as valid from 0 up to 4.294967294E+06 inclusive.
            pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeEngineOilPressure, adata, ((((adata >= 0) == true) && (adata <= 4.294967294E+06) == true)));
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.c() == true)
        {
            Attribute pdata = new Attribute();
            double adata;

            adata = this.engineData.d();
            // Speeds count as valid from 0 up to 6553.4 inclusive; the conveyor and fan speeds
            // below use the same bounds.
            pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeEngineRPMs, adata, ((((adata >= 0) == true) && (adata <= 6553.4) == true)));
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.d() == true)
        {
            Attribute pdata = new Attribute();
            double adata;

            adata = this.engineData.e();
            pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeHydraulicOilTemperature, adata, ((((adata >= -40) == true) && (adata <= 1270.68) == true)));
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.e() == true)
        {
            Attribute pdata = new Attribute();
            double adata;

            adata = this.engineData.f();
            // Voltage counts as valid from 0 up to 655.34 inclusive.
            pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeBatteryVoltage, adata, ((((adata >= 0) == true) && (adata <= 655.34) == true)));
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.f() == true)
        {
            Attribute pdata = new Attribute();
            double adata;

            adata = this.engineData.g();
            pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeConveyorRPMs, adata, ((((adata >= 0) == true) && (adata <= 6553.4) == true)));
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.g() == true)
        {
            Attribute pdata = new Attribute();
            double adata;

            adata = this.engineData.h();
            pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeBaseCutterPressure, adata, ((((adata >= 0) == true) && (adata <= 4.294967294E+06) == true)));
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.h() == true)
        {
            Attribute pdata = new Attribute();
            double adata;

            adata = this.engineData.i();
            pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeFanSpeedRPMs, adata, ((((adata >= 0) == true) && (adata <= 6553.4) == true)));
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.i() == true)
        {
            Attribute pdata = new Attribute();
            bool adata;
            adata = this.engineData.j();
            // The boolean status attributes go through the lh overload and are always marked
            // valid, whatever their value.
            pdata.lh(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeCoolantTemperatureOOR, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.j() == true)
        {
            Attribute pdata = new Attribute();
            bool adata;

            adata = this.engineData.k();
            pdata.lh(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeCoolantLevelLow, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.k() == true)
        {
            Attribute pdata = new Attribute();
            bool adata;

            adata = this.engineData.l();
            pdata.lh(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeEngineOilPressureOOR, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.l() == true)
        {
            Attribute pdata = new Attribute();
            bool adata;

            adata = this.engineData.m();
            pdata.lh(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeEngineOilLevelLow, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.m() == true)
        {
            Attribute pdata = new Attribute();
            bool adata;

            adata = this.engineData.n();
            pdata.lh(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeHydraulicOilTemperatureOOR, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.n() == true)
        {
            Attribute pdata = new Attribute();
            bool adata;

            adata = this.engineData.o();
            pdata.lh(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeHydraulicOilLevelLow, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.o() == true)
        {
            Attribute pdata = new Attribute();
            bool adata;

            adata = this.engineData.p();
            pdata.lh(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeFuelFilterStatusOK, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.p() == true)
        {
            Attribute pdata = new Attribute();
            bool adata;

            adata = this.engineData.q();
            pdata.lh(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeOilFilterStatusOK, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.q() == true)
        {
            Attribute pdata = new Attribute();
            bool adata;

            adata = this.engineData.r();
            pdata.lh(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeAirFilterStatusOK, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.r() == true)
        {
            Attribute pdata = new Attribute();
            bool adata;
            adata = this.engineData.s();
            pdata.lh(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeSoftwareEmergencyStopCode, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.s() == true)
        {
            Attribute pdata = new Attribute();
            int adata;

            adata = this.engineData.t();
            // Integer settings and statuses go through the c overload and are always marked valid;
            // no range is checked.
            pdata.c(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeUnloadAugerStatus, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.t() == true)
        {
            Attribute pdata = new Attribute();
            long adata;

            adata = this.engineData.u();
            // The concave setting is a long and uses the a overload; it is always marked valid.
            pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeConcaveSetting, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.u() == true)
        {
            Attribute pdata = new Attribute();
            int adata;

            adata = this.engineData.v();
            pdata.c(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeSieve1Setting, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.v() == true)
        {
            Attribute pdata = new Attribute();
            int adata;

            adata = this.engineData.w();
            pdata.c(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeSieve2Setting, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.w() == true)
        {
            Attribute pdata = new Attribute();
            int adata;

            adata = this.engineData.x();
            pdata.c(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeElevatorStatus, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.x() == true)
        {
            Attribute pdata = new Attribute();
            int adata;
            adata = this.engineData.y();
            pdata.c(BelviTia.CNHV2AttributeType.CNHV2AttributeTypePowerSetting, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.y() == true)
        {
            Attribute pdata = new Attribute();
            int adata;

            adata = this.engineData.z();
            pdata.c(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeBaseCutterMode, adata, true);
            this.attributeSet.c(pdata);
        }
        if (this.statusFlags.z() == true)
        {
            Attribute pdata = new Attribute();
            double adata;

            adata = this.engineData.aa();
            // The chopper pressure is stored as a double and always marked valid, with no sign or
            // range check.
            pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeChopperHydrPress, adata, true);
            this.attributeSet.c(pdata);
        }

    }

    /// <summary>
    /// Adds the idle attributes
    /// </summary>
    protected void AddIdleAttributes()
    {
        Attribute pdata = new Attribute();
        int adata;

        // The idle reason counts as valid unless the quality value equals 255.
        adata = this.idleData.GetQuality();
        pdata.c(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeIdleReason, adata, ((adata == 255) == false));
        this.attributeSet.c(pdata);

        Attribute pdata2 = new Attribute();
        string adata2;

        adata2 = this.idleData.Stamp();
        // The idle reason text counts as valid when it is not string.Empty.
        pdata2.b(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeIdleReasonText, adata2, ((adata2 != string.Empty) == true));
        this.attributeSet.c(pdata2);

        Attribute pdata3 = new Attribute();
        // The duration counts as valid only when it is strictly positive, so 0 is stored but
        // flagged invalid.
        adata = this.idleData.IsDeleted();
        pdata3.c(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeDuration, adata, ((adata > 0) == true));
        this.attributeSet.c(pdata3);
    }

    /// <summary>
    /// Adds the transport attributes
    /// </summary>
    protected void AddTransportAttributes()
    {
        Attribute pdata = new Attribute();
        int adata;

        adata = this.transportData.a();
        // The event type counts as valid only for 0 or 1; any other integer is stored but flagged
        // invalid.
        pdata.c(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeTransportEventType, adata, ((adata == 0) | (adata == 1)));
        this.attributeSet.c(pdata);

        Attribute pdata2 = new Attribute();
        string adata2;

        adata2 = this.transportData.b();
        pdata2.b(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeTransportSUID, adata2, ((adata2 != string.Empty) == true));
        this.attributeSet.c(pdata2);

        Attribute pdata3 = new Attribute();
        adata2 = this.transportData.c();
        pdata3.b(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeTransportName, adata2, ((adata2 != string.Empty) == true));
        this.attributeSet.c(pdata3);

        Attribute pdata4 = new Attribute();
        double adata3;
        adata3 = this.transportData.d();
        // The capacity counts as valid for zero or more, with no infinity check.
        pdata4.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeCapacity, adata3, ((adata3 >= 0) == true));
        this.attributeSet.c(pdata4);
    }

    /// <summary>
    /// Adds the crop flow and moisture attributes
    /// </summary>
    protected void AddMoistureAttributes()
    {
        Attribute pdata = new Attribute();
        double adata;

        // Flow is rescaled from the moisture record's stamp and its MarkDeleted value, which is
        // also the moisture stored below, together with position.h(). position is dereferenced
        // here, yet AttributeCollection checks only moistureData and moistureBaseData.
        // SetMoistureSources must therefore have supplied a position.
        adata = this.moistureBaseData.GetScaledValue(this.moistureData.Stamp(), this.moistureData.MarkDeleted(), this.position.h());
        pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeSampleCropFlow, adata, ((((adata >= 0) == true) && (this.IsFinite(adata) == true))));
        this.attributeSet.c(pdata);

        Attribute pdata2 = new Attribute();
        adata = this.moistureData.MarkDeleted();
        pdata2.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeMoisture, adata, ((((adata >= 0) == true) && (this.IsFinite(adata) == true))));
        this.attributeSet.c(pdata2);
    }

    /// <summary>
    /// Adds the crop flow attribute
    /// </summary>
    protected void AddProteinAttributes()
    {
        Attribute pdata = new Attribute();
        double adata;

        // The calibrated value is looked up at the log record's stamp. It is stored under the same
        // SampleCropFlow type that the crop and moisture paths use, so readers find it by that
        // type.
        adata = this.proteinBaseData.GetCalibratedValueAt(this.proteinData.Stamp());
        pdata.a(BelviTia.CNHV2AttributeType.CNHV2AttributeTypeSampleCropFlow, adata, ((((adata >= 0) == true) && (this.IsFinite(adata) == true))));
        this.attributeSet.c(pdata);
    }

    /// <summary>
    /// Finishes the attributes, making them all available at once.
    /// </summary>
    /// <param name="position">the position</param>
    /// <param name="sampleInfo">the sample information</param>
    /// <param name="cropData">the crop data</param>
    /// <param name="flowData">the flow data</param>
    /// <param name="additionalInterface">the NIR sensor record</param>
    public void SetCropSources(FileHeader position, GpsPositionRecord sampleInfo, CropSource cropData, FlowSource flowData, NirSensorRecord additionalInterface)
    {
        // Only non-null arguments replace stored references. A null keeps whatever an earlier
        // setter stored, so sources from several setter calls can coexist on one sample.
        if (position != null)
        {
            this.position = position;
        }
        if (sampleInfo != null)
        {
            this.sampleInfo = sampleInfo;
        }
        if (cropData != null)
        {
            this.cropData = cropData;
        }
        // If cropData and flowData are both present, AttributeCollection chooses the crop-flow
        // attributes before any other kind, even when rate, fuel or other sources were also set.
        if (flowData != null)
        {
            this.flowData = flowData;
        }
        if (additionalInterface != null)
        {
            // The same field is written by SetMoistureSources. Whichever setter runs last with a
            // non-null record decides what GetAdditionalInterface returns.
            this.additionalInterface = additionalInterface;
        }
    }


    /// <summary>
    /// Finishes the attributes, making them all available at once.
    /// </summary>
    /// <param name="position">the position</param>
    /// <param name="sampleInfo">the sample information</param>
    /// <param name="rateData">the rate</param>
    /// <param name="sectionData">the product</param>
    /// <param name="sectionIndex">the index of the module in a position</param>
    public void SetSectionSources(FileHeader position, GpsPositionRecord sampleInfo, SectionMap rateData, ProfileTable sectionData, int sectionIndex)
    {
        if (position != null)
        {
            this.position = position;
        }
        if (sampleInfo != null)
        {
            this.sampleInfo = sampleInfo;
        }
        if (sectionData != null)
        {
            this.sectionData = sectionData;
        }
        if (rateData != null)
        {
            this.rateData = rateData;
        }
        // Unlike the references above, sectionIndex is always overwritten, including with 0.
        this.sectionIndex = sectionIndex;
    }


    /// <summary>
    /// Finishes the attributes, making them all available at once.
    /// </summary>
    /// <param name="position">the position</param>
    /// <param name="sampleInfo">the sample information</param>
    /// <param name="cottonData">the cotton data</param>
    /// <param name="cottonIndexData">the cotton index data</param>
    public void SetCottonSources(FileHeader position, GpsPositionRecord sampleInfo, CottonSample cottonData, CottonIndexSource cottonIndexData)
    {
        if (position != null)
        {
            this.position = position;
        }
        if (sampleInfo != null)
        {
            this.sampleInfo = sampleInfo;
        }
        if (cottonData != null)
        {
            this.cottonData = cottonData;
        }
        if (cottonIndexData != null)
        {
            this.cottonIndexData = cottonIndexData;
        }
    }


    /// <summary>
    /// Finishes the attributes, making them all available at once.
    /// </summary>
    /// <param name="position">the position</param>
    /// <param name="sampleInfo">the sample information</param>
    public void SetPositionSources(FileHeader position, GpsPositionRecord sampleInfo)
    {
        // This setter gives position and GPS values but no attribute source. If nothing else is
        // set, AttributeCollection returns an empty set.
        if (position != null)
        {
            this.position = position;
        }
        if (sampleInfo != null)
        {
            this.sampleInfo = sampleInfo;
        }
    }


    /// <summary>
    /// Finishes the attributes, making them all available at once.
    /// </summary>
    /// <param name="position">the position</param>
    /// <param name="sampleInfo">the sample information</param>
    /// <param name="fuelData">the fuel data</param>
    public void SetFuelSources(FileHeader position, GpsPositionRecord sampleInfo, FuelSource fuelData)
    {
        if (position != null)
        {
            this.position = position;
        }
        if (sampleInfo != null)
        {
            this.sampleInfo = sampleInfo;
        }
        if (fuelData != null)
        {
            this.fuelData = fuelData;
        }
    }


    /// <summary>
    /// Finishes the attributes, making them all available at once.
    /// </summary>
    /// <param name="position">the position</param>
    /// <param name="markerData">the marker</param>
    public void SetMarkerSources(FileHeader position, GpsFixRecord markerData)
    {
        // No sampleInfo is taken here. Longitude and Latitude use the marker branch only while
        // sampleInfo is still null, because the sampleInfo branch is tested first.
        if (position != null)
        {
            this.position = position;
        }
        if (markerData != null)
        {
            this.markerData = markerData;
        }
    }


    /// <summary>
    /// Finishes the attributes, making them all available at once.
    /// </summary>
    /// <param name="position">the position</param>
    /// <param name="sampleInfo">the sample information</param>
    /// <param name="statusFlags">the status</param>
    /// <param name="engineData">the data</param>
    public void SetStatusSources(FileHeader position, GpsPositionRecord sampleInfo, ExtendedSummary statusFlags, EngineSource engineData)
    {
        if (position != null)
        {
            this.position = position;
        }
        if (sampleInfo != null)
        {
            this.sampleInfo = sampleInfo;
        }
        if (statusFlags != null)
        {
            this.statusFlags = statusFlags;
        }
        if (engineData != null)
        {
            this.engineData = engineData;
        }
    }


    /// <summary>
    /// Finishes the attributes, making them all available at once.
    /// </summary>
    /// <param name="idleData">the idle data</param>
    public void SetIdleSource(PositionRecord idleData)
    {
        // The idle record carries its own coordinates. Longitude, Latitude and Elevation read them
        // directly, without adding the position header's base values.
        if (idleData != null)
        {
            this.idleData = idleData;
        }
    }

    /// <summary>
    /// Finishes the attributes, making them all available at once.
    /// </summary>
    /// <param name="transportData">the transport event</param>
    public void SetTransportSource(TransportEvent transportData)
    {
        // A transport record is read only when no sampleInfo, marker or idle source was set, since
        // those come earlier in each fallback chain.
        if (transportData != null)
        {
            this.transportData = transportData;
        }
    }

    /// <summary>
    /// Finishes the attributes, making them all available at once.
    /// </summary>
    /// <param name="position">the position</param>
    /// <param name="sampleInfo">the sample information</param>
    /// <param name="moistureData">the moisture data</param>
    /// <param name="moistureBaseData">the moisture base data</param>
    /// <param name="additionalInterface">the NIR sensor record</param>
    public void SetMoistureSources(FileHeader position, GpsPositionRecord sampleInfo, FlagsRecord moistureData, ForageRecord moistureBaseData, NirSensorRecord additionalInterface)
    {
        if (position != null)
        {
            this.position = position;
        }
        if (sampleInfo != null)
        {
            this.sampleInfo = sampleInfo;
        }
        if (moistureData != null)
        {
            this.moistureData = moistureData;
        }
        if (moistureBaseData != null)
        {
            this.moistureBaseData = moistureBaseData;
        }
        if (additionalInterface != null)
        {
            this.additionalInterface = additionalInterface;
        }
    }


    /// <summary>
    /// Finishes the attributes, making them all available at once.
    /// </summary>
    /// <param name="position">the position</param>
    /// <param name="sampleInfo">the sample information</param>
    /// <param name="proteinData">the log data</param>
    /// <param name="proteinBaseData">the summary data</param>
    public void SetProteinSources(FileHeader position, GpsPositionRecord sampleInfo, CaneHarvestLogRecord proteinData, CaneHarvestSummaryRecord proteinBaseData)
    {
        if (position != null)
        {
            this.position = position;
        }
        if (sampleInfo != null)
        {
            this.sampleInfo = sampleInfo;
        }
        if (proteinData != null)
        {
            this.proteinData = proteinData;
        }
        if (proteinBaseData != null)
        {
            this.proteinBaseData = proteinBaseData;
        }
    }


    /// <summary>
    /// Returns the CNHV2Longitude
    /// </summary>
    public double Longitude
    {
        get
        {
            // The non-short-circuit & evaluates both operands, but the result matches &&. For
            // example, a header base of 10.0 plus a sample value of 0.25 returns 10.25.
            if ((this.position != null) & (this.sampleInfo != null))
            {
                double call;
                double earlier;

                call = this.position.s();
                earlier = this.sampleInfo.GetIdType();
                return call + earlier;
            }
            else if ((this.position != null) & (this.markerData != null))
            {
                double call;
                double earlier;

                call = this.position.s();
                earlier = this.markerData.MarkDeleted();
                return call + earlier;
            }
            else if (this.idleData != null)
            {
                return this.idleData.GetId();
            }
            else if (this.transportData != null)
            {
                return this.transportData.f();
            }
            else
            {
                // With none of these sources, the result is 0 rather than an error, so callers
                // cannot tell a missing position from a true zero.
                return 0;
            }
        }
    }

    /// <summary>
    /// Returns the CNHV2Latitude
    /// </summary>
    public double Latitude
    {
        get
        {
            // Mirrors Longitude, but uses position.r() as the base and GetTimestamp() on
            // sampleInfo as the per-sample latitude value.
            if ((this.position != null) & (this.sampleInfo != null))
            {
                double call;
                double earlier;
                call = this.position.r();
                earlier = this.sampleInfo.GetTimestamp();
                return call + earlier;
            }
            else if ((this.position != null) && (this.markerData != null))
            {
                double call;
                double earlier;

                call = this.position.r();
                earlier = this.markerData.Stamp();
                return call + earlier;
            }
            else if (this.idleData != null)
            {
                return this.idleData.GetIdType();
            }
            else if (this.transportData != null)
            {
                return this.transportData.e();
            }
            else
            {
                return 0;
            }
        }
    }


    /// <summary>
    /// Returns the CNHV2SamplingInterval
    /// </summary>
    public double SamplingInterval
    {
        get
        {
            // SamplingInterval, Distance, Width, UTC and Heading come only from sampleInfo and
            // have no fallback source; they return 0 without it.
            if (this.sampleInfo != null)
            {
                return this.sampleInfo.MarkDeleted();
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Returns the CNHV2Distance
    /// </summary>
    public double Distance
    {
        get
        {
            if (this.sampleInfo != null)
            {
                return this.sampleInfo.IsDeleted();
            }
            else
            {
                return 0;
            }
        }
    }


    /// <summary>
    /// Returns the CNHV2Width
    /// </summary>
    public double Width
    {
        get
        {
            if (this.sampleInfo != null)
            {
                return this.sampleInfo.GetRecType();
            }
            else
            {
                return 0;
            }
        }
    }


    /// <summary>
    /// Returns the CNHV2UTC
    /// </summary>
    public int UTC
    {
        get
        {
            if (this.sampleInfo != null)
            {
                return this.sampleInfo.GetName();
            }
            else
            {
                return 0;
            }
        }
    }


    /// <summary>
    /// Returns the CNHV2Heading
    /// </summary>
    public double Heading
    {
        get
        {
            if (this.sampleInfo != null)
            {
                return this.sampleInfo.GetHeading();
            }
            else
            {
                return 0;
            }
        }
    }


    /// <summary>
    /// Returns the CNHV2Elevation
    /// </summary>
    public double Elevation
    {
        get
        {
            // Elevation tries sampleInfo, then the marker, idle and transport records, in that
            // order, and returns 0 if none is set.
            if (this.sampleInfo != null)
            {
                return this.sampleInfo.GetId();
            }
            else if (this.markerData != null)
            {
                return this.markerData.IsDeleted();
            }
            else if (this.idleData != null)
            {
                return this.idleData.GetTimestamp();
            }
            else if (this.transportData != null)
            {
                return this.transportData.g();
            }
            else
            {
                return 0;
            }

        }
    }

    /// <summary>
    /// Returns the CNHV2NumSatellites
    /// </summary>
    public int NumSatellites
    {
        get
        {
            if (this.sampleInfo != null)
            {
                // The satellite count falls back from sampleInfo to the marker record; idle and
                // transport samples report 0.
                return this.sampleInfo.GetIdString();
            }
            else if (this.markerData != null)
            {
                return this.markerData.GetRecType();
            }
            else
            {
                return 0;
            }
        }
    }


    /// <summary>
    /// Returns the CNHV2GPSFixStatus
    /// </summary>
    public BelviTia.CNHV2GPSFixStatus GPSFixStatus
    {
        get
        {
            if (this.sampleInfo != null)
            {
                // The integer is cast straight to the enum, so a value with no named member is
                // passed through unchanged instead of becoming Undefined.
                return (BelviTia.CNHV2GPSFixStatus)this.sampleInfo.GetRecVersion();
            }
            else if (this.markerData != null)
            {
                return (BelviTia.CNHV2GPSFixStatus)this.markerData.GetTimestamp();
            }
            else
            {
                return BelviTia.CNHV2GPSFixStatus.CNHV2GPSFixStatusUndefined;
            }

        }
    }

    /// <summary>
    /// Returns the CNHV2AttributeColl
    /// </summary>
    public BelviTia.ICNHV2AttributeColl AttributeCollection
    {
        get
        {
            // The set is built once. Later calls return the cached set, even if more sources were
            // set since, and an empty set is cached when no source matched.
            if (this.attributeSet == null)
            {
                AttributeSet attributes = new AttributeSet();
                // The field is assigned before the Add… call because every Add… method writes
                // through this.attributeSet; calling one first would dereference null.
                this.attributeSet = attributes;
                // Only the first matching branch runs, in the order crop flow, application,
                // cotton, fuel, marker, engine, idle, transport, moisture, protein. A sample
                // therefore carries attributes of exactly one kind, or none.
                if ((this.cropData != null) & (this.flowData != null))
                {
                    this.AddCropFlowAttributes();
                }
                else if ((this.rateData != null))
                {
                    this.AddApplicationAttributes();
                }
                else if (this.cottonData != null)
                {
                    this.AddCottonAttributes();
                }
                else if (this.fuelData != null)
                {
                    this.AddFuelAttributes();
                }
                else if (this.markerData != null)
                {
                    this.AddMarkerAttributes();
                }
                else if (this.engineData != null)
                {
                    this.AddEngineAttributes();
                }
                else if (this.idleData != null)
                {
                    this.AddIdleAttributes();
                }
                else if (this.transportData != null)
                {
                    this.AddTransportAttributes();
                }
                else if ((this.moistureData != null) & (this.moistureBaseData != null))
                {
                    this.AddMoistureAttributes();
                }
                else if ((this.proteinData != null) & (this.proteinBaseData != null))
                {
                    this.AddProteinAttributes();
                }
            }
            return this.attributeSet;
        }
    }


    /// <summary>
    /// Returns the CNHV2WorkStatusType
    /// </summary>
    public BelviTia.CNHV2WorkStatusType WorkStatus
    {
        get
        {
            if (this.sampleInfo != null)
            {
                // Any work-status value other than the two listed maps to Undefined.
                switch (this.sampleInfo.GetWorkStatus())
                {
                    case GpsPositionRecord.WorkStatusType.V2_WSTOutofWork:
                        return BelviTia.CNHV2WorkStatusType.CNHV2WorkStatusTypeOutofWork;
                    case GpsPositionRecord.WorkStatusType.V2_WSTInWork:
                        return BelviTia.CNHV2WorkStatusType.CNHV2WorkStatusTypeInWork;
                    default:
                        return BelviTia.CNHV2WorkStatusType.CNHV2WorkStatusTypeUndefined;
                }
            }
            else if (this.idleData != null)
            {
                // Idle records encode work status as integers: 1 in work, 0 out of work, 2
                // roading; any other integer gives Undefined.
                switch (this.idleData.MarkDeleted())
                {
                    case 1:
                        return BelviTia.CNHV2WorkStatusType.CNHV2WorkStatusTypeInWork;
                    case 0:
                        return BelviTia.CNHV2WorkStatusType.CNHV2WorkStatusTypeOutofWork;
                    case 2:
                        return BelviTia.CNHV2WorkStatusType.CNHV2WorkStatusTypeRoading;
                    default:
                        return BelviTia.CNHV2WorkStatusType.CNHV2WorkStatusTypeUndefined;
                }
            }
            else
            {
                return BelviTia.CNHV2WorkStatusType.CNHV2WorkStatusTypeUndefined;
            }
        }
    }


    /// <summary>
    /// Returns the CNHV2ID
    /// </summary>
    public UInt32 ID
    {
        get
        {
            if (this.sampleInfo != null)
            {
                // The ID comes from the first present source in the order sampleInfo, marker,
                // idle, transport, and is 0 when none is set.
                return ((V2Record)this.sampleInfo).GetId();
            }
            else if (this.markerData != null)
            {
                return ((V2Record)this.markerData).GetId();
            }
            else if (this.idleData != null)
            {
                return ((V2Record)this.idleData).GetId();
            }
            else if (this.transportData != null)
            {
                return this.transportData.h();
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Returns the CNHV2Timestamp
    /// </summary>
    public DateTime Timestamp
    {
        get
        {
            if (this.sampleInfo != null)
            {
                return ((V2Record)this.sampleInfo).GetTimestamp();
            }
            else if (this.markerData != null)
            {
                return ((V2Record)this.markerData).GetTimestamp();
            }
            else if (this.idleData != null)
            {
                return this.idleData.GetRecType();
            }
            else if (this.transportData != null)
            {
                return transportData.GetTimestamp();
            }
            else
            {
                // DateTime.MinValue serves as the no-source value, matching the 0 defaults
                // elsewhere.
                return DateTime.MinValue;
            }
        }
    }


    /// <summary>
    /// Returns the CNHV2ID
    /// </summary>
    public int ID_VBSafe
    {
        get
        {
            // In the default unchecked context, IDs above int.MaxValue wrap to negative numbers,
            // for example 4294967295 becomes -1, and the bit pattern is kept.
            return (int)this.ID;
        }
    }


    /// <summary>
    /// Returns the CNHV2SampleSectionColl
    /// </summary>
    public BelviTia.ICNHV2SampleSectionColl SampleSectionCollection
    {
        get
        {
            // Without both the section table and the rate map, null is returned and nothing is
            // cached. A later read after SetSectionSources can still build the list.
            if ((this.sectionData == null) | (this.rateData == null))
            {
                return null;
            }
            if (this.sampleSections == null)
            {
                SampleSectionList list = new SampleSectionList();
                this.sampleSections = list;
                int i1, l;
                // One item is made per range of the current module. For example, a range count of
                // 3 gives items for range indices 0, 1 and 2, each sharing the same sectionData,
                // rateData and sectionIndex.
                for (i1 = this.sectionData.GetRangeCount(this.sectionIndex), l = 0; l < i1; l++)
                {
                    SampleSectionItem spp = new SampleSectionItem();
                    spp.d(this.sectionData, this.rateData, this.sectionIndex, l);
                    this.sampleSections.c(spp);
                }
            }
            return this.sampleSections;
        }
    }


    /// <summary>
    /// Returns the CNHV2SampleSubSectionCollection
    /// </summary>
    public BelviTia.ICNHV2SampleSubSectionColl SampleSubSectionCollection
    {
        get
        {
            if ((this.sectionData == null) | (this.rateData == null))
            {
                return null;
            }
            if (this.sampleSubSections == null)
            {
                SampleSubSectionList list = new SampleSubSectionList();
                this.sampleSubSections = list;
                int i1, l;
                // Sub-sections are counted with GetPointTotal rather than GetRangeCount, so the
                // two lists can differ in length for the same module.
                for (i1 = this.sectionData.GetPointTotal(this.sectionIndex), l = 0; l < i1; l++)
                {
                    SampleSubSectionItem spp = new SampleSubSectionItem();
                    spp.a(this.sectionData, this.rateData, this.sectionIndex, l);
                    this.sampleSubSections.c(spp);
                }
            }
            return this.sampleSubSections;
        }
    }


    /// <summary>
    /// Returns the CNHV2LeftEdgeLongitude
    /// </summary>
    public double LeftEdgeLongitude
    {
        get
        {
            if ((this.position != null) & (this.sampleInfo != null))
            {
                // The left edge adds the sample's reference offset to the same header base used by
                // Longitude; the right-edge properties use the correction offsets instead. All
                // four return 0 unless position and sampleInfo are both set.
                return this.position.s() + this.sampleInfo.GetReferenceLongitude();
            }
            else
            {
                return 0;
            }
        }
    }


    /// <summary>
    /// Returns the CNHV2LeftEdgeLatitude
    /// </summary>
    public double LeftEdgeLatitude
    {
        get
        {
            if ((this.position != null) & (this.sampleInfo != null))
            {
                return this.position.r() + this.sampleInfo.GetReferenceLatitude();
            }
            else
            {
                return 0;
            }
        }
    }


    /// <summary>
    /// Returns the CNHV2RightEdgeLongitude
    /// </summary>
    public double RightEdgeLongitude
    {
        get
        {
            if ((this.position != null) & (this.sampleInfo != null))
            {
                return this.position.s() + this.sampleInfo.GetCorrectionLongitude();
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Returns the CNHV2RightEdgeLatitude
    /// </summary>
    public double RightEdgeLatitude
    {
        get
        {
            if ((this.position != null) & (this.sampleInfo != null))
            {
                return this.position.r() + this.sampleInfo.GetCorrectionLatitude();
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Returns the CNHV2GuidanceStatus
    /// </summary>
    public BelviTia.CNHV2GuidanceStatus GuidanceStatus
    {
        get
        {
            // Guidance status comes only from sampleInfo; marker, idle and transport samples
            // report Undefined.
            if (this.sampleInfo != null)
            {
                return this.sampleInfo.GetGuidanceStatus();
            }
            else
            {
                return BelviTia.CNHV2GuidanceStatus.CNHV2GuidanceStatusUndefined;
            }
        }
    }


    /// <summary>
    /// Returns the stored NIR sensor record only when the NIR sensor interface is requested, and
    /// null for every other interface type. It is also null when neither SetCropSources nor
    /// SetMoistureSources supplied one.
    /// </summary>
    public object GetAdditionalInterface(BelviTia.CNHV2DAdditionalInterface interfaceType)
    {
        object result = null;
        if (interfaceType == BelviTia.CNHV2DAdditionalInterface.CNHV2AdditionalInterfaceNIRSensor)
        {
            result = this.additionalInterface;
        }
        else
        {
            result = null;
        }
        return result;
    }
}
