/*
 * Turns a list of field records into one GeoJSON FeatureCollection and either returns it as
 * compact JSON text or writes it as an indented .geojson file. The constructor checks a license
 * feature once, and ExportGeoJSON refuses to run when that check failed. For each named field it
 * adds boundary and headland features, then AB lines, AB curves, adaptive curve groups and flags,
 * each through its own helper. The helpers share LCurvesNames to make names unique within one
 * category of one field, and they rename the source objects before converting them. Serialization
 * and write errors are collected in _exceptions instead of being thrown.
 */
using GEOJSON_CORE;
using GeoJSON.Net;
using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;
using Newtonsoft.Json;
using Teltano.FieldData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Teltano.GeoJson
{
    public class GEOJSON_EXPORT
    {
        #region Fields

        /// <summary>
        /// Set only in the constructor. ExportGeoJSON checks it before doing any work.
        /// </summary>
        public bool authorized { get; private set; } 
        private string _outputPath;
        private OutputFormat _outputFormat;
        private string _baseName;
        private bool _ipts = false;

        /// <summary>
        /// Nothing in this class clears these lists, so entries build up across repeated
        /// ExportGeoJSON calls on the same instance.
        /// </summary>
        public List<Exception> _exceptions = new List<Exception>();
        public List<string> _objectsNotConverted = new List<string>();
        /// <summary>
        /// Holds the names already used in the category being processed. It is replaced with a new
        /// list before each category loop, so duplicates are detected only among the AB lines, AB
        /// curves, adaptive groups or flags of a single field.
        /// </summary>
        private List<string> LCurvesNames = new List<string>();
        /// <summary>
        /// Number of distinct groups among the current field's adaptive curves. AddAdaptiveCurve
        /// reads it to decide whether to append the group key to a name.
        /// </summary>
        private int adaptiveGroups;

        #endregion

        public enum OutputFormat
        {
            FILE,
            STRING,
        }

        #region Constructor

        /// <summary>
        /// outputPath and baseName are used only when outputFormat is FILE.
        /// </summary>
        public GEOJSON_EXPORT(string secret, OutputFormat outputFormat, string outputPath = null, string baseName = null)
        {
            Teltano.Licensing.LicenseProvider.Initialize(secret, "");
            authorized = Teltano.Licensing.LicenseProvider.ValidateFeature("GEOJSON-IMP");
            _outputPath = outputPath;
            _outputFormat = outputFormat;
            _baseName = baseName;
        }

        #endregion

        #region Public Methods to export
        /// <summary>
        /// Returns (true, json) for STRING and (true, file path) for FILE. It returns (false, null)
        /// when unauthorized, when no feature was produced, or when serialization or writing threw.
        /// </summary>
        public (bool, string) ExportGeoJSON(List<Field> LFields, bool ipts = false)
        {
            if (!authorized)
            {
                _objectsNotConverted.Add("");
                _exceptions.Add(Teltano.Licensing.LicenseProvider.exception);
                return (false, null);
            }

            bool isexported = false;
            string pathOut = null;
            _ipts = ipts;
            LFields = LFields.MergeRepeatedFields();
            FeatureCollection fc = new FeatureCollection();
            for (int i = 0; i < LFields.Count; i++)
            {
                Field FieldShp = LFields[i];

                string idClient = FieldShp.ClientName;
                string idFarm = FieldShp.FarmName;
                string idField = FieldShp.FieldName;

                // A field missing its client, farm or field name contributes no features at all.
                if (string.IsNullOrEmpty(idClient) || string.IsNullOrEmpty(idFarm) || string.IsNullOrEmpty(idField))
                {
                    continue;
                }
                
                bool isadaptive = false;
                bool isBoundary = false;
                bool isABLine = false;
                bool isABCurve = false;
                bool isFlags = false;

                if (FieldShp.Adaptives?.Count > 0)
                {
                    isadaptive = true;
                }
                if (FieldShp.ABLines?.Count > 0)
                {
                    isABLine = true;
                }
                if (FieldShp.ABCurves?.Count > 0)
                {
                    isABCurve = true;
                }
                if (FieldShp.Flags?.Count > 0)
                {
                    isFlags = true;
                }

                List<Boundary> LExtBnd = new List<Boundary>();
                List<Boundary> LIntBnd = new List<Boundary>();
                List<Headland> LExtHead = new List<Headland>();
                List<Headland> LIntHead = new List<Headland>();

                LExtBnd = FieldShp.Boundaries?.Where(x => x.Type == Boundary.BoundaryType.EXTERNAL).ToList() ?? new List<Boundary>();
                if (LExtBnd.Count > 0)
                {
                    isBoundary = true;

                    // External headlands are collected only when the field has at least one
                    // external boundary.
                    LExtHead = FieldShp.Headlands?.Where(x => x.Type == Boundary.BoundaryType.EXTERNAL).ToList() ?? new List<Headland>();
                }

                LIntBnd = FieldShp.Boundaries?.Where(x => x.Type == Boundary.BoundaryType.INTERNAL).ToList() ?? new List<Boundary>();
                if (LIntBnd.Count > 0)
                {
                    LIntHead = FieldShp.Headlands?.Where(x => x.Type == Boundary.BoundaryType.INTERNAL).ToList() ?? new List<Headland>();
                }

                // Internal boundaries and headlands are emitted only through AddBoundary, so a
                // field with internal boundaries but no external one exports none of them.
                if(isBoundary)
                {
                    AddBoundary(fc, LExtBnd, LIntBnd, LExtHead, LIntHead);
                }
                if (isABLine)
                {
                    // A fresh list restarts duplicate numbering for this category.
                    LCurvesNames = new List<string>();
                    foreach (ABLine obj in FieldShp.ABLines)
                    {
                        AddAbLine(fc, obj);
                    }
                }
                if (isABCurve)
                {
                    LCurvesNames = new List<string>();
                    foreach (ABCurve obj in FieldShp.ABCurves)
                    {
                        AddAbCurve(fc, obj);
                    }
                }
                if (isadaptive)
                {
                    LCurvesNames = new List<string>();
                    // Ordering by group key fixes the output order of the adaptive features.
                    IEnumerable<IGrouping<string, AdaptiveCurve>> LAdaptiveCurvesGroup = FieldShp.Adaptives.GroupBy(x => x.Group).OrderBy(x => x.Key);
                    adaptiveGroups = LAdaptiveCurvesGroup.Count();
                    foreach (IGrouping<string, AdaptiveCurve> group in LAdaptiveCurvesGroup.ToList())
                    {
                        AddAdaptiveCurve(fc, group.ToList());
                    }
                }
                if (isFlags)
                {
                    LCurvesNames = new List<string>();
                    foreach (Flag obj in FieldShp.Flags)
                    {
                        AddFlags(fc, obj);
                    }
                }
            }
            // With no features, nothing is serialized or written, and (false, null) is returned.
            if (fc?.Features?.Count > 0)
            {
                try
                {
                    var json = string.Empty;
                    if (_outputFormat == OutputFormat.STRING)
                    {
                        json = GeoJson_Serialize(fc, Newtonsoft.Json.Formatting.None);
                        isexported = true;

                        return (isexported, json);
                    }
                    else
                    {
                        json = GeoJson_Serialize(fc, Newtonsoft.Json.Formatting.Indented);
                        // Failures here, such as a null or invalid output path, are caught below
                        // and recorded, and the method returns (false, null).
                        if (!Directory.Exists(_outputPath))
                        {
                            Directory.CreateDirectory(_outputPath);
                        }
                        // For example, baseName "farm" gives "farm.geojson" under _outputPath.
                        // File.WriteAllText replaces any existing file with that name.
                        string path = Path.Combine(_outputPath, _baseName + ".geojson");
                        File.WriteAllText(path, json);
                        isexported = true;
                        return (isexported, path);
                    }
                }
                catch (Exception ex)
                {
                    _exceptions.Add(ex);
                }
            }
            return (isexported, pathOut);
        }

        #region Boundary/Headland

        /// <summary>
        /// Features are appended in a fixed order: external boundaries, internal boundaries,
        /// external headlands, then internal headlands. Conversions that return null are skipped.
        /// </summary>
        private void AddBoundary(FeatureCollection fc, List<Boundary> LExtBnd, List<Boundary> LIntBnd, List<Headland> LExtHead, List<Headland> LIntHead)
        {
            if (fc == null)
            {
                fc = new FeatureCollection();
            }
            foreach (Boundary obj in LExtBnd)
            {
                Feature feat = obj.ToGeoJsonFeature();
                if (feat != null)
                {
                    fc.Features.Add(feat);
                }
            }
            foreach (Boundary obj in LIntBnd)
            {
                Feature feat = obj.ToGeoJsonFeature();
                if (feat != null)
                {
                    fc.Features.Add(feat);
                }
            }

            foreach (Headland obj in LExtHead)
            {
                Feature feat = obj.ToGeoJsonFeature();
                if (feat != null)
                {
                    fc.Features.Add(feat);
                }
            }
            foreach (Headland obj in LIntHead)
            {
                Feature feat = obj.ToGeoJsonFeature();
                if (feat != null)
                {
                    fc.Features.Add(feat);
                }
            }
        }

        #endregion

        #region ABLine/ABCurve

        /// <summary>
        /// The first use of a name is kept. A repeat is suffixed with one more than the number of
        /// used names that start with it. Three lines named "A" become "A", "A 2" and "A 3": for
        /// the second line one name matches, and for the third "A" and "A 2" match.
        /// </summary>
        private void AddAbLine(FeatureCollection fc, ABLine line)
        {
            if (fc == null)
            {
                fc = new FeatureCollection();
            }
            string abName = line.Name;
            if (string.IsNullOrEmpty(abName))
            {
                abName = "AB Line";
            }
            Feature feat;
            if (!LCurvesNames.Contains(abName))
            {
                LCurvesNames.Add(abName);
            }
            else
            {
                int count = LCurvesNames.FindAll(x => x.StartsWith(abName)).Count;
                abName = $"{abName} {count + 1}";
                LCurvesNames.Add(abName);
            }
            line.Name = abName;
            feat = line.ToGeoJsonFeature();
            if (feat != null)
            {
                fc.Features.Add(feat);
            }
        }
        /// <summary>
        /// Uses the same renaming scheme as AddAbLine, defaulting to "AB Curve", and shares
        /// LCurvesNames with it within a category.
        /// </summary>
        private void AddAbCurve(FeatureCollection fc, ABCurve line)
        {
            if (fc == null)
            {
                fc = new FeatureCollection();
            }
            string abName = line.Name;
            if (string.IsNullOrEmpty(abName))
            {
                abName = "AB Curve";
            }
            Feature feat;
            if (!LCurvesNames.Contains(abName))
            {
                LCurvesNames.Add(abName);
            }
            else
            {
                int count = LCurvesNames.FindAll(x => x.StartsWith(abName)).Count;
                abName = $"{abName} {count + 1}";
                LCurvesNames.Add(abName);
            }
            line.Name = abName;
            feat = line.ToGeoJsonFeature();
            if (feat != null)
            {
                fc.Features.Add(feat);
            }
        }

        #endregion

        #region Adaptive Curve

        /// <summary>
        /// Each group becomes one feature built from all its curves, named after the result of
        /// FindMostCommonName or "Curve". Despite its name, duplicate is true when the name was
        /// new. The group key is appended only when there are several groups, the key is not "00",
        /// and the name was already used. With groups "01" and "02" both named "Row", the first
        /// keeps "Row" and the second becomes "Row 02". The suffixed name is not added to
        /// LCurvesNames.
        /// </summary>
        private void AddAdaptiveCurve(FeatureCollection fc, List<AdaptiveCurve> lines)
        {
            if (fc == null)
            {
                fc = new FeatureCollection();
            }

            string name = lines.FindMostCommonName();

            // Every curve in the list comes from the same GroupBy group, so the first one's Group
            // stands for the whole list, and the list is never empty.
            string nameGroup = lines[0].Group;

            if (string.IsNullOrEmpty(name))
            {
                name = "Curve";
            }

            bool duplicate = false;
            if (!LCurvesNames.Contains(name))
            {
                duplicate = true;
                LCurvesNames.Add(name);
            }

            if (adaptiveGroups > 1 && nameGroup != "00" && duplicate == false)
            {
                name = $"{name} {nameGroup}";
            }
            
            // Only the first curve is renamed. The feature is then built from the whole list.
            lines[0].Name = name;
            var feat = lines.ToGeoJsonFeature();
            if (feat != null)
            {
                fc.Features.Add(feat);
            }
        }

        #endregion

        #region Flags

        /// <summary>
        /// Names are compared case-insensitively, and the counter rises until an unused name is
        /// found. With flags "Rock" and "rock", the second flag matches "Rock" and becomes "rock
        /// 1", which is free. Two null names compare equal.
        /// </summary>
        private void AddFlags(FeatureCollection fc, Flag obj)
        {
            if (fc == null)
            {
                fc = new FeatureCollection();
            }
            string flagName = obj.Name;
            string flagName_orig = obj.Name;
            int i = 1;
            while (LCurvesNames.Exists(x => x?.ToLowerInvariant() == flagName?.ToLowerInvariant()))
            {
                flagName = $"{flagName_orig} {i}";
                i++;
            }
            LCurvesNames.Add(flagName);
            obj.Name = flagName;

            Feature feat = obj.ToGeoJsonFeature();
            if (feat != null)
            {
                fc.Features.Add(feat);
            }
        }

        #endregion

        #endregion

        #region GeoJson
        /// <summary>
        /// ExportGeoJSON passes None for string output and Indented for file output.
        /// </summary>
        public string GeoJson_Serialize(FeatureCollection obj, Newtonsoft.Json.Formatting format = Newtonsoft.Json.Formatting.None)
        {
            return JsonConvert.SerializeObject(obj, format);
        }

        #endregion
    }
}
