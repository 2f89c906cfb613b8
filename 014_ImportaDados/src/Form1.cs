/*
 * Reads field data from RCD model streams (log blocks, boundaries, guidance flags, curved track
 * lines and AB curves) on a BackgroundWorker thread and turns each into coordinate and attribute
 * lists for the CriaShape writer methods. Each Percorre method walks its stream through
 * cursor-based layers: it resets a shape, part or point cursor, then advances it with MoveToNext.
 * Each also checks worker.CancellationPending at every level and sets e.Cancel before leaving, and
 * sends progress-bar updates to the UI thread with Invoke. The int l each reader receives is
 * passed through to the writers. Most readers catch failures and return false; the boundary reader
 * lets them reach its caller, and LimpaDir clears generated files from the data directory.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Timers;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using DotSpatial.Projections;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Exceptions;
using RallaRia.Representation.RepresentationSystem;
using DotSpatial.Data;
using DotSpatial.Topology;
using System.Drawing;
using AGK_Translation_Loader;


#region Program

namespace ImportaDados
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Deletes files in _dirDados by mode: "Transfers" removes only files whose path contains
        /// "Transfer" or "CONTORNO" (case-sensitive, tested on the full path that
        /// Directory.GetFiles returns, so folder names count too), "TUDO" removes every file, and
        /// any other value deletes nothing. A file that cannot be deleted is skipped without notice
        /// and the loop goes on, so the caller never learns of a failed delete.
        /// </summary>
        private static void LimpaDir(string TIPO)
        {
            foreach (string oShape in Directory.GetFiles(_dirDados))
            {
                if (TIPO == "Transfers")
                {
                    if (oShape.Contains("Transfer") || oShape.Contains("CONTORNO")) 
                    {
                        try
                        {
                            File.Delete(oShape);
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }

                if (TIPO == "TUDO")
                {
                    try
                    {
                        File.Delete(oShape);
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Walks every log block and each shape in its spatial layer, gathering one coordinate per
        /// shape into lists shared by all blocks, then hands them to one writer chosen by tipo: 1
        /// line, 2 points, 3 coverage; any other tipo writes nothing but returns true. fonte picks
        /// the source of latitude and longitude: 1 the shape layer, 2 the vehicle GPS navigation
        /// reference, 3 the implement GPS navigation reference; any other value adds no coordinate.
        /// Returns false on cancellation, when a navigation reference read throws, or for tipo 1
        /// with an empty list.
        /// </summary>
        private bool PercorreLog(ILogStream stream, int l, int c, int tipo, int fonte, bool completo, int cota, string dLimite, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            // Coordinates, attributes and map rows accumulate over all log blocks of the stream
            // and reach the chosen writer as one set.
            List<Coordinate> coordenadas = new List<Coordinate>();
            List<string> atributos = new List<string>();
            List<string> mapa = new List<string>();

            double largura = 0;

            bool ERRO = false;

            // The worker runs off the UI thread, so the bar is reset through Invoke; its range is
            // the number of log blocks because it advances once per finished block, not per shape.
            pbrImport.Invoke(new Action(() =>
            {
                pbrImport.Value = 0;
                pbrImport.Minimum = 0;
                pbrImport.Maximum = stream.LogBlocks.Count;

            }));

            // total only feeds the progress label, e.g. "Item 3/12" for c = 3 and 12 entries in
            // lsbPexportar.
            int total = lsbPexportar.Items.Count;

            foreach (ILogBlock logBlock in stream.LogBlocks)
            {
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    return false;
                }

                ILogTaskRegion taskRegion = logBlock.ConfigBlock.TaskRegion;
                ILogTaskRegionSpatialShapeLayer sslayer = taskRegion.SpatialLayer;
                // The cursor is reset before MoveToNextShape so the walk starts at the first shape
                // of this block's layer.
                sslayer.ResetShapeCursor();
                List<DateTime> datas = new List<DateTime>();

                int r = 0;

                while (sslayer.MoveToNextShape())
                {
                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return false;
                    }

                    if (fonte == 1) //GPS ACTUAL
                    {
                        //Ponto ou Linha
                        double lat = sslayer.Latitude.Value.SourceValue;
                        double lon = sslayer.Longitude.Value.SourceValue;
                        double ele = sslayer.Elevation.Value.SourceValue;

                        // Coordinate takes x, y, z, so longitude is stored as x and latitude as y;
                        // elevation always comes from the shape layer, whatever fonte is.
                        coordenadas.Add(new Coordinate(lon, lat, ele));

                        // For point output each shape adds six strings to atributos in fixed
                        // order: heading, delta distance, horizontal accuracy, vertical accuracy,
                        // signal text and time as HH:mm:ss, with numbers in the current culture's
                        // format; meter values appended further down follow them in the same flat
                        // list.
                        if (tipo == 2)
                        {
                            double hea = sslayer.Heading.Value.SourceValue;
                            double dis = sslayer.DeltaDistance.Value.SourceValue;
                            double acc = sslayer.GPSAccuracy.Value.SourceValue;
                            double acV = sslayer.GPSVerticalAccuracy.Value.SourceValue;
                            DefinedTypeValue sin = sslayer.SignalType.Value;
                            string sig = ExtraiSinal(sin);
                            string hor = sslayer.Time.ToString("HH:mm:ss");

                            datas.Add(sslayer.Time);
                            atributos.Add(hea.ToString());
                            atributos.Add(dis.ToString());
                            atributos.Add(acc.ToString());
                            atributos.Add(acV.ToString());
                            atributos.Add(sig);
                            atributos.Add(hor.ToString());
                        }
                    }

                    else if (fonte == 2) //ANTENNA
                    {
                        // Any exception while reading the vehicle reference or the shape values
                        // ends this stream with false, and the points already gathered are
                        // dropped.
                        try
                        {
                            INavigationReference navRef = GetVehicleGPSNavigationReference(logBlock);

                            double lat = navRef.Latitude.Value.SourceValue;
                            double lon = navRef.Longitude.Value.SourceValue;
                            double ele = sslayer.Elevation.Value.SourceValue;

                            coordenadas.Add(new Coordinate(lon, lat, ele));

                            if (tipo == 2)
                            {
                                double hea = sslayer.Heading.Value.SourceValue;
                                double dis = sslayer.DeltaDistance.Value.SourceValue;
                                double acc = sslayer.GPSAccuracy.Value.SourceValue;
                                double acV = sslayer.GPSVerticalAccuracy.Value.SourceValue;
                                DefinedTypeValue sin = sslayer.SignalType.Value;
                                string sig = ExtraiSinal(sin);
                                string hor = sslayer.Time.ToString("HH:mm:ss");

                                datas.Add(sslayer.Time);
                                atributos.Add(hea.ToString());
                                atributos.Add(dis.ToString());
                                atributos.Add(acc.ToString());
                                atributos.Add(acV.ToString());
                                atributos.Add(sig);
                                atributos.Add(hor.ToString());
                            }
                        }
                        catch
                        {
                            ERRO = true;
                            return false;
                        }
                    }

                    else if (fonte == 3) //IMPLEMENTO
                    {
                        try
                        {
                            // Same as the vehicle branch, but the position comes from the
                            // implement's GPS reference.
                            INavigationReference navRef = GetImplementGPSNavigationReference(logBlock);

                            double lat = navRef.Latitude.Value.SourceValue;
                            double lon = navRef.Longitude.Value.SourceValue;
                            double ele = sslayer.Elevation.Value.SourceValue;

                            coordenadas.Add(new Coordinate(lon, lat, ele));

                            if (tipo == 2)
                            {
                                double hea = sslayer.Heading.Value.SourceValue;
                                double dis = sslayer.DeltaDistance.Value.SourceValue;
                                double acc = sslayer.GPSAccuracy.Value.SourceValue;
                                double acV = sslayer.GPSVerticalAccuracy.Value.SourceValue;
                                DefinedTypeValue sin = sslayer.SignalType.Value;
                                string sig1 = ExtraiSinal(sin);
                                string hor = sslayer.Time.ToString("HH:mm:ss");

                                datas.Add(sslayer.Time);
                                atributos.Add(hea.ToString());
                                atributos.Add(dis.ToString());
                                atributos.Add(acc.ToString());
                                atributos.Add(acV.ToString());
                                atributos.Add(sin.ToString().Substring(13));
                                atributos.Add(hor.ToString());
                            }
                        }
                        catch
                        {
                            ERRO = true;
                            return false;
                        }
                    }

                    if (ERRO)
                    {
                        return false;
                    }

                    try
                    {
                        // Coverage output needs a working width, read from the first implement of
                        // the block's task region on every shape, so the writer receives the value
                        // read last; if reading throws, the width becomes 0.
                        if (tipo == 3)
                        {
                            largura = taskRegion.Implements[0].EquipmentDefinition.ImplementSettings.Width.Distance.SourceValue;
                        }
                    }
                    catch
                    {
                        largura = 0;
                    }


                    // For point output, every task measurement whose meter has rates passes its
                    // target, control, measured and metered elements, in that order, to
                    // FetchMeterValues together with atributos and the cultura and taxa references
                    // shared by all measurements of this shape.
                    if (tipo == 2)
                    {
                        // PROCURANDO CULTURA E TAXA
                        DefinedTypeValue cultura = null;
                        VariableNumber taxa = null;

                        foreach (ITaskMeasurement t in logBlock.ConfigBlock.TaskRegion.TaskMeasurements)
                        {
                            if (worker.CancellationPending == true)
                            {
                                e.Cancel = true;
                                return false;
                            }

                            if (t.Meter.HasRates)
                            {
                                FetchMeterValues(t.Meter.TargetElement, ref cultura, ref taxa, atributos);
                                FetchMeterValues(t.Meter.ControlElement, ref cultura, ref taxa, atributos);
                                FetchMeterValues(t.Meter.MeasuredElement, ref cultura, ref taxa, atributos);
                                FetchMeterValues(t.Meter.MeteredElement, ref cultura, ref taxa, atributos);
                            }
                        }

                        // Rows from ReadFromLogOperations come in groups of three strings and go
                        // into mapa, which reaches the point writer.
                        mapa.AddRange(ReadFromLogOperations(logBlock, worker, e));
                    }

                   

                    r++;
                }

                if (ERRO)
                {
                    return false;
                }

                // A (0, 0) coordinate follows each block's shapes, so the list carries one such
                // entry per block. It also makes the list non-empty once any block completes, so
                // the tipo 1 empty check below only fails for a stream with no log blocks.
                coordenadas.Add(new Coordinate(0, 0));

                // Advances one step per finished block. pct is the share of blocks done: with
                // Maximum 8 and Value 2, 100 / 8 * 2 = 25, shown as "25". The label is drawn
                // straight onto the control after Refresh has repainted the bar.
                pbrImport.Invoke(new Action(() =>
                {
                    pbrImport.Increment(1);
                    pbrImport.Refresh();
                    // crie um objeto gráfico através da interface da barra
                    double pct = (100 / ((double)pbrImport.Maximum) * pbrImport.Value);
                    pbrImport.CreateGraphics().DrawString("Item " + c.ToString() + "/" + total.ToString() + " - " + I18n.TXT("@JD_IMP_pbrImport_PONTOS") + " (" + pct.ToString("#") + "%)", new Font("Arial", (float)10.25, FontStyle.Bold), Brushes.Red, new PointF(pbrImport.Width / 2 - 110, pbrImport.Height / 2 - 8));
                }));
            }

            if (ERRO == false)
            {
                //cria shape de linha
                if (tipo == 1)
                {   
                    if (coordenadas.Count > 0)
                    {
                        CriaShapeLinha(l, coordenadas, atributos, completo, dLimite, worker, e);

                        return true;
                    }

                    else
                        return false;
                }

                //cria shape de pontos
                else if (tipo == 2)
                {
                    CriaShapePonto(l, coordenadas, atributos, mapa, completo, cota, worker, e);

                    return true;
                }

                else if (tipo == 3)
                {
                    CriaShapeCoverage(l, coordenadas, atributos, largura, completo, worker, e);

                    return true;
                }

                else
                {
                    return true;
                }
            }

            else
            {
                return false;
            } 
        }

        /// <summary>
        /// Builds a flat list of three-string rows for one log block. FetchMeterValuesForMap
        /// appends strings into logtab1 for the target, control, measured and metered elements of
        /// each rated meter. It does this for every section of every equipment configuration. Those
        /// strings are then read in pairs (a, b), and each pair is written out as a, b and b * (100
        /// - a) / 100.
        /// </summary>
        private static List<string> ReadFromLogOperations(ILogBlock logBlock, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            List<string> logtab1 = new List<string>();
            List<string> logtab2 = new List<string>();

            foreach (IEquipmentConfiguration equipConfig in logBlock.ConfigBlock.EquipmentConfigurations)
            {
                // break leaves only the current loop; the enclosing loops test the same flag on
                // their next pass and stop too, and whatever was gathered is still paired and
                // returned.
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    break;
                }

                foreach (ISection logSection in equipConfig.Sections)
                {
                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        break;
                    }

                    int num = logSection.ID;
                    var tipoValor = (logSection.RecordingStateElement.SpatialColumn.Value as ISpatialValueType)?.ValueType;
                    var larguraSecao = logSection.Width.SourceValue;

                    foreach (IMeter logMeter in logSection.ReferringMeters)
                    {
                        if (worker.CancellationPending == true)
                        {
                            e.Cancel = true;
                            break;
                        }

                        if (logMeter.HasRates)
                        {
                            // crop and rate are fresh for each meter, so nothing found for one
                            // meter carries into the next, unlike PercorreLog, where one pair is
                            // shared by all task measurements of a shape.
                            DefinedTypeValue crop = null;
                            VariableNumber rate = null;

                            FetchMeterValuesForMap(logMeter.TargetElement, ref crop, ref rate, logtab1);
                            FetchMeterValuesForMap(logMeter.ControlElement, ref crop, ref rate, logtab1);
                            FetchMeterValuesForMap(logMeter.MeasuredElement, ref crop, ref rate, logtab1);
                            FetchMeterValuesForMap(logMeter.MeteredElement, ref crop, ref rate, logtab1);
                        }
                    }
                }
            }



            // Stepping by 2 while i < Count - 1 drops an unpaired last string: with 5 strings,
            // pairs (0,1) and (2,3) are used and index 4 is ignored. Example: a = "10", b = "200"
            // gives 200 * (100 - 10) / 100 = 180, so the output is "10", "200", "180".
            for (int i = 0; i < logtab1.Count - 1; i += 2)
            {
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    break;
                }

                logtab2.Add(logtab1[i]);
                double v1, v2;
                double v3;

                if (logtab1[i] != "")
                {
                    v1 = Convert.ToDouble(logtab1[i]);
                }
                else
                {
                    v1 = 0;
                }

                logtab2.Add(logtab1[i + 1]);

                if (logtab1[i + 1] != "")
                {
                    v2 = Convert.ToDouble(logtab1[i + 1]);
                }
                else
                {
                    v2 = 0;
                }

                // With an empty a the result equals b; with an empty b it is 0.
                v3 = (v2) * ((100 - v1) / 100);

                logtab2.Add(v3.ToString());
            }

            return logtab2;
        }

        /// <summary>
        /// Writes each part of each typed boundary shape as its own output shape through
        /// CriaShapeLimite. Each is tagged with field, farm and client names, the boundary type
        /// label, the matching interior attribute name and whether it is passable. l is the index
        /// of the first written part and rises by one per part, within this method only. Unlike the
        /// other readers it returns nothing and lets exceptions reach the caller.
        /// </summary>
        private void PercorreBoundary(IFieldImportExportStream stream, int l, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            List<Coordinate> coordenadas = new List<Coordinate>();

            try
            {
                IBoundary boundary = stream.Boundary;
                ISpatialShapeLayer sslayer = boundary.ShapeLayer;

                pbrImport.Invoke(new Action(() =>
                {
                    pbrImport.Minimum = 0;
                    // The range is the shape count, but the bar advances once per written part, so
                    // a shape with several parts moves it more than one step and a skipped shape
                    // moves it none.
                    pbrImport.Maximum = (int)sslayer.ShapeCount;
                }));

                sslayer.ResetShapeCursor();

                string tipo = "";
                string talhoes = "";
                string simNao = "";

                while (sslayer.MoveToNextShape())
                {
                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        break;
                    }

                    //TIPO DE INTERIOR
                    switch (boundary.SpatialColumns[BoundaryColumnType.Type].Value)
                    {
                        // The type column read for the current shape maps 0, 2, 4 and 5 to the
                        // four labels; any other value skips the shape entirely.
                        case 0:
                            tipo = "Exterior";

                            break;
                        case 2:
                            tipo = "Interior";

                            break;
                        case 4:
                            tipo = "Headland Exterior";

                            break;
                        case 5:
                            tipo = "Headland Interior";

                            break;
                        default:
                            // Inside the switch, continue applies to the enclosing while loop: the
                            // shape writes nothing and the bar does not move.
                            continue;
                    }

                    //CRIANDO COORDENADAS
                    sslayer.CurrentShape.ResetPartCursor();
                    // Cancelling here leaves only the part loop; the shape loop sees the flag next
                    // and ends.
                    while (sslayer.CurrentShape.MoveToNextPart())
                    {
                        if (worker.CancellationPending == true)
                        {
                            e.Cancel = true;
                            break;
                        }

                        IBoundaryAttribute boundaryAttribute;
                        // Scans all interior boundary attributes for the one whose ID equals the
                        // shape's IBID column; if several match, the last wins. If none match,
                        // talhoes and simNao keep the values from an earlier match, or stay empty,
                        // because they are declared outside the loops.
                        IEnumerator<IBoundaryAttribute> enumerator = boundary.InteriorBoundaryAttributes.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            boundaryAttribute = enumerator.Current;
                            if (boundary.SpatialColumns[BoundaryColumnType.IBID].Value == boundaryAttribute.ID)
                            {
                                talhoes = boundaryAttribute.Name;
                                if (boundaryAttribute.IsPassable)
                                {
                                    simNao = "Sim";
                                }
                                else
                                {
                                    simNao = "Não";
                                }
                            }
                        }

                        sslayer.CurrentShape.CurrentPart.ResetPointCursor();

                        while (sslayer.CurrentShape.CurrentPart.MoveToNextPoint())
                        {
                            double dblPointX = sslayer.CurrentShape.CurrentPart.CurrentPoint.X.SourceValue;
                            double dblPointY = sslayer.CurrentShape.CurrentPart.CurrentPoint.Y.SourceValue;

                            coordenadas.Add(new Coordinate(dblPointX, dblPointY));
                        }

                        // Each part is written with only its own points, since coordenadas is
                        // cleared right after.
                        CriaShapeLimite(l, stream.Field.Name, stream.Field.Farm.Name, stream.Field.Farm.Client.Name, tipo, talhoes, simNao, coordenadas);

                        l++;
                        coordenadas.Clear();
                        pbrImport.Invoke(new Action(() =>
                            {
                                pbrImport.Increment(1);
                                pbrImport.Refresh();
                                // crie um objeto gráfico através da interface da barra
                                double pct = (100 / ((double)pbrImport.Maximum) * pbrImport.Value);
                                pbrImport.CreateGraphics().DrawString(I18n.TXT("@JD_IMP_pbrImport_LIMITES2") + " (" + pct.ToString("#") + "%)", new Font("Arial", (float)10.25, FontStyle.Bold), Brushes.Red, new PointF(pbrImport.Width / 2 - 150, pbrImport.Height / 2 - 8));
                            }));
                    }
                }
            }

            catch (Exception)
            {
                throw;
            }
        }

        // while flags exist
        private bool PercorreFlags(IFieldFlagStream stream, int l, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            List<Coordinate> pontos = new List<Coordinate>();
            List<Coordinate> linhas = new List<Coordinate>();

            List<List<string>> atributos = new List<List<string>>();

            // Starts as AB_POINT, so a stream with no flag layers still calls the point writer,
            // with empty lists.
            FlagType flagType = FlagType.AB_POINT;
            bool ERRO = false;
            int n = 0;

            try
            {
                foreach (IFlagSessionLayer flag in stream.FlagSessionLayers)
                {
                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return false;
                    }

                    n++;

                    // The type of the last flag layer chooses the output; points of the other
                    // kind are also written when any were gathered.
                    flagType = flag.FlagType;

                    // The range is set again for each layer, while Value is not reset here.
                    pbrImport.Invoke(new Action(() =>
                    {
                        pbrImport.Minimum = 0;
                        pbrImport.Maximum = (int)flag.ShapeLayer.ShapeCount;
                    }));

                    ISpatialShapeLayer sslayer = flag.ShapeLayer;
                    sslayer.ResetShapeCursor();

                    while (sslayer.MoveToNextShape())
                    {
                        if (worker.CancellationPending == true)
                        {
                            e.Cancel = true;
                            return false;
                        }

                        IPart eMontante = sslayer.CurrentShape.CurrentPart;
                        eMontante.ResetPointCursor();

                        List<string> atrib;

                        while (eMontante.MoveToNextPoint())
                        {
                            if (worker.CancellationPending == true)
                            {
                                e.Cancel = true;
                                return false;
                            }

                            double dblPointX = eMontante.CurrentPoint.X.SourceValue;
                            double dblPointY = eMontante.CurrentPoint.Y.SourceValue;

                            // Vertices of other flag types are not kept, but their shapes still
                            // add an attribute row below.
                            if (flag.FlagType == FlagType.AB_LINE || flag.FlagType == FlagType.AB_SWATH)
                            {
                                linhas.Add(new Coordinate(dblPointX, dblPointY));
                            }

                            else if (flag.FlagType == FlagType.AB_POINT) 
                            {
                                pontos.Add(new Coordinate(dblPointX, dblPointY));
                            }
                        }

                        // One row per shape whatever its vertex count, so rows do not pair
                        // one-to-one with entries in pontos or linhas.
                        atrib = new List<string>();    
                        atrib.Add(stream.Field.Farm.Client.Name);    //Cliente
                        atrib.Add(stream.Field.Farm.Name);           //Fazenda
                        atrib.Add(stream.Field.Name);                //Talhao
                        atrib.Add(flag.NamedFlag.Name);              //Flag

                        atributos.Add(atrib);

                        pbrImport.Invoke(new Action(() =>
                        {
                            pbrImport.Increment(1);

                            double pct = (100 / ((double)pbrImport.Maximum) * pbrImport.Value);
                            pbrImport.CreateGraphics().DrawString(I18n.TXT("@JD_IMP_pbrImport_FLAGS") + " (" + pct.ToString("#") + "%)", new Font("Arial", (float)10.25, FontStyle.Bold), Brushes.Red, new PointF(pbrImport.Width / 2 - 130, pbrImport.Height / 2 - 8));
                        }));
                    }
                }
            }

            catch
            {
                ERRO = true;
            }

            if (ERRO == false)
            {
                // The point writer runs when the last layer was AB_POINT or any point was
                // gathered; the line writer likewise for the line types, so both run for a mixed
                // stream.
                if (flagType == FlagType.AB_POINT || pontos.Count > 0)
                {
                    CriaShapePontos_FLAGS(l, atributos, pontos, worker, e);
                }

                if (flagType == FlagType.AB_LINE || flagType == FlagType.AB_SWATH || linhas.Count > 0)
                {
                    CriaShapeLinha_FLAGS(l, atributos, linhas, worker, e);
                }
                return true;
            }

            else
            {
                return false;
            }
        }

        /// <summary>
        /// Turns each curved track line into coordinates by adding the line's reference point to
        /// every vertex of its imported layer, keeping the curve's slope as z. Every vertex goes to
        /// Curvas; those whose slope rounds to 1 also go to Obstaculos. The form's radio buttons
        /// then choose between writing obstacles as points and writing all curves as lines. Curves
        /// whose layer fails to import are counted in QtCorrompidos and skipped.
        /// </summary>
        private bool PercorreCTL(IFieldImportExportStream stream, int l, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            List<Coordinate> Obstaculos = new List<Coordinate>();
            List<Coordinate> Curvas = new List<Coordinate>();

            bool ERRO = false;
            int n = 0;

            try
            {
                var curvas = stream.CurvedTrackLines;

                // A stream with no curved track lines returns false, unlike PercorreABCurve, which
                // returns true for none.
                if (curvas.Count == 0)
                {
                    ERRO = true;
                }

                foreach (ICurvedTrackLine curve in curvas)
                {
                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return false;
                    }

                    n++;

                    // Below, northing (the reference longitude) is added to X and easting (the
                    // reference latitude) to Y: a vertex (0.001, -0.002) with reference latitude
                    // -15.0 and longitude -47.0 becomes (-46.999, -15.002).
                    double easting = curve.RefPoint.Latitude.SourceValue;
                    double northing = curve.RefPoint.Longitude.SourceValue;

                    try
                    {
                        // ImportSpatialLayer has to succeed before ShapeLayer is read; a failure
                        // counts the curve in QtCorrompidos, which is not reset here, and moves on
                        // without failing the stream.
                        curve.ImportSpatialLayer();
                    }
                    catch
                    {
                        this.QtCorrompidos++;
                        continue;
                    }

                    ISpatialShapeLayer sslayer = curve.SpatialLayer as ISpatialShapeLayer;

                    pbrImport.Invoke(new Action(() =>
                    {
                        pbrImport.Minimum = 0;
                        pbrImport.Maximum = (int)curve.ShapeLayer.ShapeCount;
                    }));

                    sslayer = curve.ShapeLayer;
                    sslayer.ResetShapeCursor();

                    while (sslayer.MoveToNextShape())
                    {
                        if (worker.CancellationPending == true)
                        {
                            e.Cancel = true;
                            return false;
                        }

                        IPart eMontante = sslayer.CurrentShape.CurrentPart;
                        eMontante.ResetPointCursor();

                        while (eMontante.MoveToNextPoint())
                        {
                            if (worker.CancellationPending == true)
                            {
                                e.Cancel = true;
                                return false;
                            }

                            double dblPointX = eMontante.CurrentPoint.X.SourceValue;
                            double dblPointY = eMontante.CurrentPoint.Y.SourceValue;
                            double Slope = curve.Slope.Value;

                            Curvas.Add(new Coordinate(dblPointX + northing, dblPointY + easting, Slope));

                            // Math.Round rounds halves to even, so slopes 0.6 and 1.4 mark an
                            // obstacle while 0.5 (rounds to 0) and 1.5 (rounds to 2) do not.
                            if (Slope == 1 || Math.Round(Slope) == 1)
                            {
                                Obstaculos.Add(new Coordinate(dblPointX + northing, dblPointY + easting, Slope));
                            }
                        }

                        pbrImport.Invoke(new Action(() =>
                            {
                                pbrImport.Increment(1);

                                double pct = (100 / ((double)pbrImport.Maximum) * pbrImport.Value);
                                pbrImport.CreateGraphics().DrawString(I18n.TXT("@JD_IMP_pbrImport_ADA") + " (" + pct.ToString("#") + "%)", new Font("Arial", (float)10.25, FontStyle.Bold), Brushes.Red, new PointF(pbrImport.Width / 2 - 130, pbrImport.Height / 2 - 8));
                            
                            }));
                    }
                }
            }

            catch
            {
                ERRO = true;
            }

            if (ERRO == false)
            {
                // If neither radio button is checked, nothing is written and the method still
                // returns true.
                if (rdbPonto.Checked)
                {
                    CriaShapePontos_CTL(l, stream.Field.Name, stream.Field.Farm.Name, stream.Field.Farm.Client.Name, Obstaculos, worker, e);
                }

                else if (rdbLinha.Checked)
                {
                    CriaShapeLinha_CTL(l, stream.Field.Name, stream.Field.Farm.Name, stream.Field.Farm.Client.Name, Curvas, worker, e);
                }
                return true;
            }

            else
            {
                return false;
            }
        }

        /// <summary>
        /// Follows the same flow as PercorreCTL for AB curves, offsetting every vertex by the
        /// curve's A point and keeping its slope as z. An empty stream returns true, and the chosen
        /// writer is still called with empty lists.
        /// </summary>
        private bool PercorreABCurve(IFieldABCurveStream stream, int l, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            List<Coordinate> Obstaculos = new List<Coordinate>();
            List<Coordinate> curvas = new List<Coordinate>();

            bool ERRO = false;
            int n = 0;

            try
            {
                foreach (IABCurve curve in stream.ABCurves)
                {
                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return false;
                    }

                    n++;

                    // As in PercorreCTL, northing (the A point's longitude) is added to X and
                    // easting (its latitude) to Y.
                    double easting = curve.APoint.Latitude.SourceValue;
                    double northing = curve.APoint.Longitude.SourceValue;

                    try
                    {
                        curve.ImportSpatialLayer();
                    }
                    catch
                    {
                        this.QtCorrompidos++;
                        continue;
                    }

                    ISpatialShapeLayer sslayer = curve.SpatialLayer as ISpatialShapeLayer;

                    pbrImport.Invoke(new Action(() =>
                    {
                        pbrImport.Minimum = 0;
                        pbrImport.Maximum = (int)curve.ShapeLayer.ShapeCount;
                    }));

                    sslayer = curve.ShapeLayer;
                    sslayer.ResetShapeCursor();

                    while (sslayer.MoveToNextShape())
                    {
                        if (worker.CancellationPending == true)
                        {
                            e.Cancel = true;
                            return false;
                        }

                        IPart eMontante = sslayer.CurrentShape.CurrentPart;
                        eMontante.ResetPointCursor();

                        while (eMontante.MoveToNextPoint())
                        {
                            if (worker.CancellationPending == true)
                            {
                                e.Cancel = true;
                                return false;
                            }

                            double dblPointX = eMontante.CurrentPoint.X.SourceValue;
                            double dblPointY = eMontante.CurrentPoint.Y.SourceValue;
                            double Slope = curve.Slope.Value;

                            curvas.Add(new Coordinate(dblPointX + northing, dblPointY + easting, Slope));

                            // Same half-to-even rounding test as PercorreCTL: slopes above 0.5 and
                            // below 1.5 make the vertex an obstacle.
                            if (Slope == 1 || Math.Round(Slope) == 1)
                            {
                                Obstaculos.Add(new Coordinate(dblPointX + northing, dblPointY + easting, Slope));
                            }
                        }

                        pbrImport.Invoke(new Action(() =>
                        {
                            pbrImport.Increment(1);

                            double pct = (100 / ((double)pbrImport.Maximum) * pbrImport.Value);
                            pbrImport.CreateGraphics().DrawString(I18n.TXT("@JD_IMP_Lendo Vértices - Curvas AB") + " (" + pct.ToString("#") + "%)", new Font("Arial", (float)10.25, FontStyle.Bold), Brushes.Red, new PointF(pbrImport.Width / 2 - 130, pbrImport.Height / 2 - 8));
                        }));
                    }
                }
            }

            catch
            {
                ERRO = true;
            }

            if (ERRO == false)
            {
                // Point output writes only the obstacle vertices; line output writes every vertex
                // of every curve, both through the same writers PercorreCTL uses.
                if (rdbPonto.Checked)
                {
                    CriaShapePontos_CTL(l, stream.Field.Name, stream.Field.Farm.Name, stream.Field.Farm.Client.Name, Obstaculos, worker, e);
                }
                else if (rdbLinha.Checked)
                {
                    CriaShapeLinha_CTL(l, stream.Field.Name, stream.Field.Farm.Name, stream.Field.Farm.Client.Name, curvas, worker, e);
                }
                return true;
            }

            else
            {
                return false;
            }
        }
    }

    #endregion
}
