using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using Xunit;

namespace Tests
{
    public class RcdModelFactoryTests
    {
        private static readonly UnitOfMeasure Arcdeg = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
        /// <summary>
        /// This is a closed ring, with the last point repeating the first. The square measures 0.01
        /// degree on each side.
        /// </summary>
        internal static readonly double[][] Ring = { new[] { -47.01, -22.01 }, new[] { -47.0, -22.01 }, new[] { -47.0, -22.0 }, new[] { -47.01, -22.0 }, new[] { -47.01, -22.01 } };

        // A GS2 2600 card written through the model factory (setup, the field's boundary and its AB curve) and
        // read back through a new factory's card model.
        [Fact]
        public void SetupWrittenToACardFolderReadsBackTheSame()
        {
            string card = Path.Combine(Child.NewFolder(), "RCD");
            Directory.CreateDirectory(card);
            // One instantiator, with one Guid, serves both the writing factory and the later
            // reading one.
            var instantiator = new RcdModelFactoryInstantiator(Guid.NewGuid());
            IRcdModelFactory factory = instantiator.CreateModelFactory(card, DisplayInfo.Current_GS2_2600);

            ISetup setup = factory.CreateSetup();
            IClient client = factory.CreateClient("Grower");
            IFarm farm = factory.CreateFarm("Home farm", client);
            IField field = factory.CreateField("North", farm, new VariableNumber(RepresentationInstanceList.vrSpatialFieldArea, UnitSystemManager.Instance.UnitOfMeasures["ha"], 12.5));
            setup.Clients = new List<IClient> { client };
            setup.Farms = new List<IFarm> { farm };
            setup.Fields = new List<IField> { field };
            setup.Flags = new List<IFlag> { factory.CreateFlag("Rock"), factory.CreateFlag("Wet spot") };
            factory.CreateSetupStream(setup).Export();

            // The MBR values are the ring's extremes: latitudes -22.0 and -22.01, longitudes -47.0
            // and -47.01.
            IMBR mbr = factory.CreateMBR(-22.0, -22.01, -47.0, -47.01);
            IBoundary boundary = WriteBoundary(factory, field);

            IFieldABCurveStream curveStream = factory.CreateFieldABCurveStream(field);
            var heading = new VariableNumber(RepresentationInstanceList.vrHeading, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], 90);
            var shift = new VariableNumber(RepresentationInstanceList.vrEastShiftComponent, UnitSystemManager.Instance.UnitOfMeasures["in"], 0);
            IABCurve curve = factory.CreateABCurve("Terrace 1", factory.CreateSpatialPoint(-47.01, -22.005), factory.CreateSpatialPoint(-47.0, -22.004), mbr, heading, shift,
                new VariableNumber(RepresentationInstanceList.vrNorthShiftComponent, UnitSystemManager.Instance.UnitOfMeasures["in"], 0));
            var points = new DefPointShapeLayer(Arcdeg, Arcdeg);
            curve.Slope = points.AddSpatialValueDouble();
            points.NewShape().NewPart().NewPoint().SetXY(0, 0);
            curve.Slope.Value = 999.9; // the curve's leading end point
            foreach (double x in new[] { -47.01, -47.005, -47.0 })
            {
                // y rises 0.001 over the 0.01 degree of longitude, through -22.005, -22.0045 and
                // -22.004, a slope of 0.1 ending at the B point.
                points.NewShape().NewPart().NewPoint().SetXY(x, -22.005 + (x + 47.01) / 10);
                curve.Slope.Value = 0.1;
            }
            curve.ShapeLayer = points;
            curve.FieldID = field.ID;
            curveStream.ABCurves = new List<IABCurve> { curve };
            curveStream.Export();

            IRcdModelFactory reader = instantiator.CreateModelFactory(card, DisplayInfo.Current_GS2_2600);
            using (IRcdCardModel model = reader.CreateRcdCardModel())
            {
                ((IImport)model.SetupStream).Import();
                ISetup read = model.SetupStream.Setup;
                Assert.Equal("Grower", read.Clients.Single().Name);
                Assert.Equal("Home farm", read.Farms.Single().Name);
                IField readField = read.Fields.Single();
                // The field must come back with its own ID and with its links to the farm and
                // client that were written.
                Assert.Equal(new object[] { field.ID, "North", farm.ID, client.ID }, new object[] { readField.ID, readField.Name, readField.Farm.ID, readField.Farm.Client.ID });
                Assert.Equal(12.5, readField.Area.SourceValue, 6);
                Assert.Equal(new[] { "Rock", "Wet spot" }, read.Flags.Select(f => f.Name).OrderBy(n => n));

                IFieldImportExportStream readFieldStream = model.FieldImportExportStreams.Single();
                ((IImport)readFieldStream).Import();
                Assert.Equal(boundary.ID, readFieldStream.Boundary.ID);
                // Importing the stream and loading the boundary's shapes are separate steps.
                readFieldStream.Boundary.ImportSpatialLayer();
                Assert.Equal(Ring, Points(readFieldStream.Boundary.ShapeLayer));

                IFieldABCurveStream readCurves = model.FieldABCurveStreams.Single();
                ((IImport)readCurves).Import();
                IABCurve readCurve = readCurves.ABCurves.Single();
                Assert.Equal(new object[] { curve.ID, "Terrace 1", -47.01, -22.005 }, new object[] { readCurve.ID, readCurve.Name, readCurve.APoint.Longitude.SourceValue, readCurve.APoint.Latitude.SourceValue });
                readCurve.ImportSpatialLayer();
                Assert.Equal(Points(curve.ShapeLayer), Points(readCurve.ShapeLayer).Take(4)); // then the end marker (-999.9, -999.9)
            }
        }

        // A field's comment changed on a setup read back from a GS3 2630 card is written by the next export.
        [Fact]
        public void CommentChangedOnAReadSetupIsWritten()
        {
            // This card is a GS3 2630, unlike the GS2 2600 card above.
            IRcdModelFactory factory = new RcdModelFactoryInstantiator(Guid.NewGuid()).CreateModelFactory(Child.NewFolder(), DisplayInfo.Current_GS3_2630);
            ISetup setup = factory.CreateSetup();
            IClient client = factory.CreateClient("Grower");
            IFarm farm = factory.CreateFarm("Home farm", client);
            IField field = factory.CreateField("North", farm, new VariableNumber(RepresentationInstanceList.vrSpatialFieldArea, UnitSystemManager.Instance.UnitOfMeasures["ha"], 12.5));
            field.Comment = "Dry";
            setup.Clients = new List<IClient> { client };
            setup.Farms = new List<IFarm> { farm };
            setup.Fields = new List<IField> { field };
            factory.CreateSetupStream(setup).Export();

            // A setup stream made without a setup reads the setup already on the card.
            ISetupStream stream = factory.CreateSetupStream();
            ((IImport)stream).Import();
            Assert.Equal("Dry", stream.Setup.Fields.Single().Comment);
            stream.Setup.Fields.Single().Comment = "Wet";
            stream.Export();

            // A fresh stream reads from the card, so the change is checked as written rather than
            // as held in memory.
            ISetupStream read = factory.CreateSetupStream();
            ((IImport)read).Import();
            Assert.Equal("Wet", read.Setup.Fields.Single().Comment);
        }

        // The field's boundary, one exterior ring, written through the factory's import/export catalog.
        internal static IBoundary WriteBoundary(IRcdModelFactory factory, IField field)
        {
            IMBR mbr = factory.CreateMBR(-22.0, -22.01, -47.0, -47.01);
            IFieldImportExportStream fieldStream = factory.CreateFieldImportExportStream(field);
            IBoundary boundary = factory.CreateBoundary(BoundaryType.Exterior, field, mbr);
            // The "D" format gives the GUID as 32 hex digits with hyphens.
            boundary.FileName = "Boundary" + boundary.ID.ToString("D");
            var polygons = new DefPolygonShapeLayer(Arcdeg, Arcdeg);
            boundary.SpatialColumns = new Dictionary<BoundaryColumnType, ISpatialValueInt32>
            {
                { BoundaryColumnType.BoundaryType, polygons.AddSpatialValueInt32() },
                { BoundaryColumnType.NameID, polygons.AddSpatialValueInt32() },
                { BoundaryColumnType.ParentNameID, polygons.AddSpatialICValueInt32() },
                { BoundaryColumnType.HeadlandLookupID, polygons.AddSpatialICValueInt32() },
                { BoundaryColumnType.SignalType, polygons.AddSpatialICValueInt32() }
            };
            IPart ring = polygons.NewShape().NewPart();
            // Only BoundaryType and SignalType get values here. NameID, ParentNameID and
            // HeadlandLookupID are left unset.
            boundary.SpatialColumns[BoundaryColumnType.BoundaryType].Value = 0;
            boundary.SpatialColumns[BoundaryColumnType.SignalType].Value = (int)DefinedTypeEnumerationInstanceList.dtiSignalTypeUnknown.DomainTag;
            foreach (double[] xy in Ring)
            {
                ring.NewPoint().SetXY(xy[0], xy[1]);
            }
            boundary.ShapeLayer = polygons;
            boundary.GeometryType = GeometryType.Polygon;
            // The spatial layer is exported before the boundary is attached to the stream and the
            // stream itself is exported.
            boundary.ExportSpatialLayer();
            fieldStream.Boundary = boundary;
            fieldStream.Export();
            return boundary;
        }

        private static double[][] Points(ISpatialShapeLayer layer)
        {
            var points = new List<double[]>();
            // The layer is walked through its iterator, and each cursor is reset before it is
            // advanced.
            var shapes = (IShapeIterator)layer;
            shapes.ResetShapeCursor();
            while (shapes.MoveToNextShape())
            {
                IShape shape = layer.CurrentShape;
                shape.ResetPartCursor();
                while (shape.MoveToNextPart())
                {
                    shape.CurrentPart.ResetPointCursor();
                    while (shape.CurrentPart.MoveToNextPoint())
                    {
                        // All shapes and parts are flattened into one list. Coordinates are
                        // rounded to 6 decimals before they are compared with the literal ones.
                        points.Add(new[] { Math.Round(shape.CurrentPart.CurrentPoint.X.SourceValue, 6), Math.Round(shape.CurrentPart.CurrentPoint.Y.SourceValue, 6) });
                    }
                }
            }
            return points.ToArray();
        }
    }
}
