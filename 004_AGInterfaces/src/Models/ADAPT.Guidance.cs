/*
 * Turns ADAPT guidance patterns and flag reference layers into Teltano featuresets.
 * ExtraiGuidances and the first ExtraiFlags look up each id from a Trajetorias in
 * _catalog.GuidancePatterns and branch on its translated TIPO text, collecting LINHAS lines or
 * point values. The Flags overload of ExtraiFlags instead reads shape lookups directly. Each
 * method checks the first collected coordinate with IMPORT.CS_CHECK, stores the returned EPSG in
 * the shared EPSG_OUT field, and builds the result with ToFeatureset using the shared CLIENTE,
 * FAZENDA and TALHAO values. It then returns a success flag with the featureset.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Images;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ADMAttribute = AgGateway.ADAPT.ApplicationDataModel.Common.Attribute;
using ADMClient = AgGateway.ADAPT.ApplicationDataModel.LoggedData.Client;
using ADMGuidancePattern = AgGateway.ADAPT.ApplicationDataModel.Guidance.GuidancePattern;

namespace AGInterfaces.Models
{
    partial class ADAPT
    {
        #region Guidance Points
        /// <summary>
        /// Returns true only when at least one line or pivot point was collected and its coordinate
        /// check passed. An id missing from the catalog returns at once with ok still false, so
        /// anything gathered for earlier ids is dropped.
        /// </summary>
        private (bool, Teltano.GeoAPI.Featureset) ExtraiGuidances(Trajetorias guidances)
        {
            Teltano.GeoAPI.Featureset Fset = new Teltano.GeoAPI.Featureset(Teltano.GeoAPI.GeometryType.Line);
            bool ok = false;
            var guidanceLines = new System.Collections.Generic.List<LINHAS>();
            List<Teltano.FieldData.SpatialValue> Pontos = new List<Teltano.FieldData.SpatialValue>();

            foreach (var gpId in guidances.GuidancePatternIds)
            {
                // Find yields null when no pattern has a matching ReferenceId, which leads to the
                // early return below.
                var gp = _catalog.GuidancePatterns.Find(x => x.Id.ReferenceId == gpId);

                if (gp == null)
                    return (ok, Fset);
                // TIPO is compared with the text I18n.TXT returns for each key, so it must hold
                // that exact translated label to reach any branch.
                if (guidances.TIPO == AGK_Translation_Loader.I18n.TXT("@Adapt_obj_AbLine"))
                {
                    // The cast assumes the pattern really is an AbLine and throws
                    // InvalidCastException otherwise.
                    var gpAbline = (AbLine)gp;
                    // A coordinate of 0 in X or Y is treated as unset. Break then leaves the whole
                    // loop over ids, not just this pattern. Lines already collected are still
                    // converted below.
                    if (gpAbline.A.X != 0)
                    {
                        if (gpAbline.A.Y == 0)
                            break;
                        var Coords = new List<Point> { gpAbline.A, gpAbline.B };
                        guidanceLines.Add(new LINHAS(Coords, "LAB", guidances.NOME));
                    }
                    else
                    {
                        break;
                    }
                }
                else if (guidances.TIPO == AGK_Translation_Loader.I18n.TXT("@Adapt_obj_AbCurve"))
                {
                    bool all = true;
                    var gpAbline = (AbCurve)gp;
                    int id = 0;
                    // Picks which shape of the curve to export. For a curve with three shapes,
                    // GS4_4600 uses index 0 and other formats use index 2.
                    if (_tipoGS == PluginFormat.GS4_4600)
                        id = 0;
                    else
                        id = gpAbline.Shape.Count - 1;

                    // Only the first point of the chosen shape is tested. An X or Y of 0 ends the
                    // loop over the remaining ids, as for AB lines.
                    if (gpAbline.Shape[id].Points?[0].X != 0)
                    {
                        if (gpAbline.Shape[id].Points?[0].Y == 0)
                            break;
                        if (all)
                        {
                            guidanceLines.Add(new LINHAS(gpAbline.Shape[id].Points, "CAB", guidances.NOME));
                        }
                    }
                    else if (all)
                    {
                        break;
                    }
                }
                else if (guidances.TIPO == AGK_Translation_Loader.I18n.TXT("@Adapt_obj_AdaptiveCurve"))

                {
                    var gpAbline = (AbCurve)gp;
                    // Unlike the AB branches, every shape is examined. Shapes that are empty or
                    // whose first point has a zero X or Y are skipped without ending the loop.
                    foreach (var ls in gpAbline.Shape)
                    {
                        if (ls.Points.Count > 0)
                        {
                            if (ls.Points?[0].X != 0)
                            {
                                if (ls.Points?[0].Y != 0)
                                {
                                    guidanceLines.Add(new LINHAS(ls.Points, "ADA", guidances.NOME));
                                }
                            }
                        }
                    }
                }// Pivot
                else if (guidances.TIPO == AGK_Translation_Loader.I18n.TXT("@Adapt_obj_Pivot"))
                {
                    // A pivot switches the result to a point featureset, since only its centre is
                    // exported.
                    Fset = new Teltano.GeoAPI.Featureset(Teltano.GeoAPI.GeometryType.Point);
                    PivotGuidancePattern pivot = (PivotGuidancePattern)gp;
                    double lon = pivot.Center.X;
                    double lat = pivot.Center.Y;
                    double? z = pivot.Center.Z;

                    var atts = new List<Teltano.FieldData.MeterValue>
                    {
                        new Teltano.FieldData.MeterValue { key= "NAME", value = pivot.Description},
                        new Teltano.FieldData.MeterValue { key= "TYPE", value = AGK_Translation_Loader.I18n.TXT("@Adapt_obj_Pivot")}
                    };
                    // A pivot carries no time, so the timestamp is the default DateTime, and
                    // productId is left null.
                    Teltano.FieldData.SpatialValue ponto = new Teltano.FieldData.SpatialValue
                    {
                        productId = null,
                        latitude = lat,
                        longitude = lon,
                        elevation = z,
                        atts = atts,
                        timeStamp = new DateTime()
                    };
                    lock (Pontos)
                        Pontos.Add(ponto);
                }
            }
            // Only the first point of the first line is checked, passing Y as latitude and X as
            // longitude. EPSG_OUT takes the returned code before the failure test, so the shared
            // field changes even when the check fails.
            if (guidanceLines.Count > 0)
            {
                var (outok, outepsg) = IMPORT.CS_CHECK(guidanceLines[0].PONTOS[0].Y, guidanceLines[0].PONTOS[0].X, EPSG_OUT);
                EPSG_OUT = outepsg;
                if (!outok)
                    return (false, Fset);
                Fset.EPSG = EPSG_OUT;
                Fset = ToFeatureset(guidanceLines, CLIENTE, FAZENDA, TALHAO, null, Fset.GeometryType, null, EPSG_OUT);
                ok = true;
            }
            // When both lines and pivots were found, this conversion replaces the line featureset.
            // It also starts its check from the EPSG_OUT set by the line check.
            if (Pontos.Count > 0)
            {
                var (outok, outepsg) = IMPORT.CS_CHECK(Pontos[0].latitude, Pontos[0].longitude, EPSG_OUT);
                EPSG_OUT = outepsg;
                if (!outok)
                    return (false, Fset);
                Fset.EPSG = EPSG_OUT;
                Fset = ToFeatureset(Pontos, CLIENTE, FAZENDA, TALHAO, null, EPSG_OUT);
                ok = true;
            }
            return (ok, Fset);
        }

        /// <summary>
        /// Collects only patterns whose TIPO matches the flags label. Any other TIPO runs the loop
        /// without gathering anything and returns false. The zero test uses the first shape, but
        /// the exported points come from the last shape.
        /// </summary>
        private (bool, Teltano.GeoAPI.Featureset) ExtraiFlags(Trajetorias guidances)
        {
            Teltano.GeoAPI.Featureset Fset = new Teltano.GeoAPI.Featureset(Teltano.GeoAPI.GeometryType.Point);
            bool ok = false;
            var flagLines = new List<LINHAS>();
            List<Teltano.FieldData.SpatialValue> Pontos = new List<Teltano.FieldData.SpatialValue>();

            foreach (var gpId in guidances.GuidancePatternIds)
            {
                var gp = _catalog.GuidancePatterns.Find(x => x.Id.ReferenceId == gpId);

                if (gp == null)
                    return (ok, Fset);
                // All patterns share the same TIPO, so either every id takes this branch or none
                // does.
                if (guidances.TIPO == AGK_Translation_Loader.I18n.TXT("@Adapt_obj_Flags"))
                {
                    bool all = true;
                    var gpAbline = (AbCurve)gp;
                    if (gpAbline.Shape[0].Points?[0].X != 0)
                    {
                        if (gpAbline.Shape[0].Points?[0].Y == 0)
                            break;
                        if (all)
                        {
                            // The pattern's own description names the flag line when present.
                            // Otherwise the trajectory name is used.
                            if (!string.IsNullOrEmpty(gp.Description))
                            {
                                flagLines.Add(new LINHAS(gpAbline.Shape[gpAbline.Shape.Count - 1].Points, "FLG", gp.Description));
                            }
                            else
                            {
                                flagLines.Add(new LINHAS(gpAbline.Shape[gpAbline.Shape.Count - 1].Points, "FLG", guidances.NOME));
                            }
                        }
                    }
                    else if (all)
                    {
                        break;
                    }
                }
            }
            if (flagLines.Count > 0)
            {
                // As in ExtraiGuidances, EPSG_OUT is overwritten with the check result before the
                // outcome is tested.
                var (outok, outepsg) = IMPORT.CS_CHECK(flagLines[0].PONTOS[0].Y, flagLines[0].PONTOS[0].X, EPSG_OUT);
                EPSG_OUT = outepsg;
                if (!outok)
                    return (false, Fset);
                Fset.EPSG = EPSG_OUT;
                Fset = ToFeatureset(flagLines, CLIENTE, FAZENDA, TALHAO, null, Fset.GeometryType, null, EPSG_OUT);
                ok = true;
            }
            return (ok, Fset);
        }

        /// <summary>
        /// Reads every ShapeLookup of every flag and sorts shapes by type: multipoints become
        /// points, multipolygons become polygons, and lines become lines. Other shape types are
        /// ignored. Each flag must have at least one TimeScope, because TimeScopes[0] is read for
        /// every shape.
        /// </summary>
        private (bool, Teltano.GeoAPI.Featureset) ExtraiFlags(Flags LFlags)
        {
            Teltano.GeoAPI.Featureset Fset = new Teltano.GeoAPI.Featureset(Teltano.GeoAPI.GeometryType.Area);
            bool ok = false;
            var flagLines = new List<LINHAS>();

            var flagPolygons = new List<LINHAS>();

            List<Teltano.FieldData.SpatialValue> Pontos = new List<Teltano.FieldData.SpatialValue>();

            // horaAda and horaBin keep only the timestamp of the last flag seen with a line or a
            // polygon. That single time is passed for the whole line or polygon featureset.
            DateTime horaAda = new DateTime();
            DateTime horaBin = new DateTime();
            foreach (var gpId in LFlags.FLAGS)
            {
                foreach (AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers.ShapeLookup shl in gpId.ShapeLookups)
                {
                    switch (shl.Shape.Type)
                    {
                        case AgGateway.ADAPT.ApplicationDataModel.Shapes.ShapeTypeEnum.MultiPoint:
                            // Each multipoint resets Fset to a point featureset. Collected points
                            // are kept in Pontos, so this affects only the object returned on an
                            // early failure.
                            Fset = new Teltano.GeoAPI.Featureset(Teltano.GeoAPI.GeometryType.Point);
                            var gpMultiPontos = (AgGateway.ADAPT.ApplicationDataModel.Shapes.MultiPoint)shl.Shape;

                            foreach (AgGateway.ADAPT.ApplicationDataModel.Shapes.Point pontos in gpMultiPontos.Points)
                            {
                                var lon = pontos.X;
                                var lat = pontos.Y;
                                double? z = pontos.Z;
                                // A missing TimeStamp1 gives the default DateTime. Otherwise the
                                // stored time is converted to local time.
                                var hora = gpId.TimeScopes[0].TimeStamp1 == null ? new DateTime() : gpId.TimeScopes[0].TimeStamp1.Value.ToLocalTime();

                                var atts = new List<Teltano.FieldData.MeterValue>
                                {
                                    new Teltano.FieldData.MeterValue { key= "NAME", value = LFlags.NOME},
                                    new Teltano.FieldData.MeterValue { key= "TYPE", value = AGK_Translation_Loader.I18n.TXT("@Adapt_obj_Flags")}
                                };
                                Teltano.FieldData.SpatialValue ponto = new Teltano.FieldData.SpatialValue
                                {
                                    productId = null,
                                    latitude = lat,
                                    longitude = lon,
                                    elevation = z,
                                    atts = atts,
                                    timeStamp = hora
                                };
                                lock (Pontos)
                                {
                                    Pontos.Add(ponto);
                                }
                            }
                            break;
                        case AgGateway.ADAPT.ApplicationDataModel.Shapes.ShapeTypeEnum.MultiPolygon:
                            {
                                var gpPontos = (AgGateway.ADAPT.ApplicationDataModel.Shapes.MultiPolygon)shl.Shape;

                                foreach (AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon pontos in gpPontos.Polygons)
                                {
                                    // Only the exterior ring of each polygon is exported, so holes
                                    // are dropped. The name passes through NomeAmigavel.
                                    flagPolygons.Add(new LINHAS(pontos.ExteriorRing.Points, "BIN", NomeAmigavel(LFlags.NOME)));
                                }

                                horaBin = gpId.TimeScopes[0].TimeStamp1 == null ? new DateTime() : gpId.TimeScopes[0].TimeStamp1.Value.ToLocalTime();
                            }
                            break;
                        case AgGateway.ADAPT.ApplicationDataModel.Shapes.ShapeTypeEnum.Line:
                            {
                                var gpPontos = (AgGateway.ADAPT.ApplicationDataModel.Shapes.LineString)shl.Shape;
                                flagLines.Add(new LINHAS(gpPontos.Points, "ADA", NomeAmigavel(LFlags.NOME)));
                                horaAda = gpId.TimeScopes[0].TimeStamp1 == null ? new DateTime() : gpId.TimeScopes[0].TimeStamp1.Value.ToLocalTime();
                            }
                            break;
                    }
                }
            }

            // Points, polygons and lines are converted in that order, and each success replaces
            // Fset. With several kinds present, lines win over polygons and polygons over points.
            // A failed check at any stage returns false at once.
            if (Pontos.Count > 0)
            {
                var (outok, outepsg) = IMPORT.CS_CHECK(Pontos[0].latitude, Pontos[0].longitude, EPSG_OUT);
                EPSG_OUT = outepsg;
                if (!outok)
                    return (false, Fset);
                Fset.EPSG = EPSG_OUT;
                Fset = ToFeatureset(Pontos, CLIENTE, FAZENDA, TALHAO, null, EPSG_OUT);
                ok = true;
            }
            if (flagPolygons.Count > 0)
            {
                // Polygons are checked on the first vertex of the first exterior ring, with Y as
                // latitude and X as longitude.
                var (outok, outepsg) = IMPORT.CS_CHECK(flagPolygons[0].PONTOS[0].Y, flagPolygons[0].PONTOS[0].X, EPSG_OUT);
                EPSG_OUT = outepsg;
                if (!outok)
                    return (false, Fset);
                Fset.EPSG = EPSG_OUT;
                Fset = ToFeatureset(flagPolygons, CLIENTE, FAZENDA, TALHAO, AGK_Translation_Loader.I18n.TXT("@Adapt_obj_Flags"), Teltano.GeoAPI.GeometryType.Polygon, horaBin, EPSG_OUT);
                ok = true;
            }
            if (flagLines.Count > 0)
            {
                var (outok, outepsg) = IMPORT.CS_CHECK(flagLines[0].PONTOS[0].Y, flagLines[0].PONTOS[0].X, EPSG_OUT);
                EPSG_OUT = outepsg;
                if (!outok)
                    return (false, Fset);
                Fset.EPSG = EPSG_OUT;
                // Lines are written with the flags label and horaAda. The EPSG passed in is the
                // one left by any earlier point or polygon check.
                Fset = ToFeatureset(flagLines, CLIENTE, FAZENDA, TALHAO, AGK_Translation_Loader.I18n.TXT("@Adapt_obj_Flags"), Teltano.GeoAPI.GeometryType.Line, horaAda, EPSG_OUT);
                ok = true;
            }
            return (ok, Fset);
        }
        #endregion
    }
}
