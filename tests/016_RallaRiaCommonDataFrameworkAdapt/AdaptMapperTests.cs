using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Task = RallaRia.CommonDataFramework.ObjectModel.Setup.Task;
using RallaRia.Representation.RepresentationSystem;
using Xunit;

namespace Tests
{
    public class AdaptMapperTests
    {
        static MultiPoint Ring(params double[] lonLat)
        {
            var ring = new MultiPoint();
            for (int i = 0; i < lonLat.Length; i += 2) ring.Points.Add(new Point(lonLat[i], lonLat[i + 1]));
            return ring;
        }

        static IEnumerable<string> Coordinates(MultiPoint ring) => ring.Points.Select(p => $"{p.Longitude:F6} {p.Latitude:F6}");

        internal static SetupModel Setup()
        {
            var client = new Client { Id = Guid.NewGuid(), Name = "Grower A" };
            var farm = new Farm { Id = Guid.NewGuid(), Name = "Farm B", Client = client };
            var field = new Field { Id = Guid.NewGuid(), Name = "Field C", Farm = farm, Client = client, Area = new VariableNumber("vrSpatialFieldArea", "ha", 12.5) };
            var outline = new Polygon();
            outline.Exteriors.Add(Ring(-47.0, -22.0, -46.99, -22.0, -46.99, -21.99, -47.0, -21.99, -47.0, -22.0));
            outline.Interiors.Add(Ring(-46.996, -21.996, -46.994, -21.996, -46.994, -21.994, -46.996, -21.994, -46.996, -21.996));
            outline.Exteriors[0].Id = 1;
            outline.Interiors[0].Id = 2;
            var boundary = new Boundary { Id = Guid.NewGuid(), Name = "Outline", TaggedEntity = field };
            boundary.BoundaryFeature.Add(new BoundaryFeature { Id = 1, Name = "Edge", BoundaryType = BoundaryType.Exterior });
            boundary.BoundaryFeature.Add(new BoundaryFeature { Id = 2, Name = "Pond", BoundaryType = BoundaryType.Interior });
            boundary.GeometryCollection.Add(outline.ToGeometry());
            var abLine = new ABLine { Id = Guid.NewGuid(), Name = "AB 1", TaggedEntity = field, APoint = new Point(-47.0, -22.0), BPoint = new Point(-46.99, -21.99) };
            var setup = new SetupModel();
            setup.Clients.Add(client);
            setup.Farms.Add(farm);
            setup.Fields.Add(field);
            setup.OperationalBoundaries.Add(boundary);
            setup.Guidance.ABLines.Add(abLine);
            setup.Crops.Add(new Crop { Id = 7, Name = "Soybeans" });
            setup.Products.Chemicals.Add(new Chemical { Id = Guid.NewGuid(), Name = "Herbicide X", ChemicalType = OutOfBoxData.ChemicalTypes.Single(t => t.Name == "Herbicide") });
            setup.Machines.Add(new Machine { Id = Guid.NewGuid(), Name = "Tractor 1" });
            setup.Implements.Add(new Implement { Id = Guid.NewGuid(), Name = "Sprayer 1" });
            return setup;
        }

        [Fact]
        public void SetupRoundTripsThroughAdapt()
        {
            var setup = Setup();
            var adapt = new Exporter().Export(new ObjectModel { SetupModel = setup });
            var back = new Importer().Map(adapt).SetupModel;

            Assert.Equal("Grower A", back.Clients.Single().Name);
            Assert.Equal("Grower A", back.Farms.Single().Client.Name);
            var field = back.Fields.Single();
            Assert.Equal(("Field C", "Farm B", setup.Fields[0].Id), (field.Name, field.Farm.Name, field.Id));
            Assert.Equal(12.5, field.Area.SourceValue, 6);
            var boundary = back.OperationalBoundaries.Single();
            Assert.Equal(field.Id, boundary.TaggedEntity.Id);
            var outline = (Polygon)boundary.GeometryCollection.Single().Shape;
            var sent = (Polygon)setup.OperationalBoundaries[0].GeometryCollection[0].Shape;
            Assert.Equal(Coordinates(sent.Exteriors[0]), Coordinates(outline.Exteriors.Single()));
            Assert.Equal(Coordinates(sent.Interiors[0]), Coordinates(outline.Interiors.Single()));
            var abLine = back.Guidance.ABLines.Single();
            Assert.Equal(("AB 1", "Field C"), (abLine.Name, abLine.TaggedEntity.Name));
            Assert.Equal(Coordinates(Ring(-47.0, -22.0, -46.99, -21.99)), Coordinates(Ring(abLine.APoint.Longitude, abLine.APoint.Latitude, abLine.BPoint.Longitude, abLine.BPoint.Latitude)));
            Assert.Equal("Soybeans", back.Crops.Single().Name);
            var chemical = back.Products.Chemicals.Single();
            Assert.Equal(("Herbicide X", "Herbicide"), (chemical.Name, chemical.ChemicalType.Name));
            Assert.Equal("Tractor 1", back.Machines.Single().Name);
            Assert.Equal("Sprayer 1", back.Implements.Single().Name);
        }
    
        [Fact]
        public void EachGuidanceKindComesBackAsItsOwnKind()
        {
            var setup = Setup();
            var field = setup.Fields[0];
            setup.Guidance.ABLines[0].EastShiftComponent = new VariableNumber("vrEastShiftComponent", "ft", 10);
            var curve = new MultiPointLine();
            curve.Points.AddRange(Ring(-47.0, -22.0, -46.995, -21.995, -46.99, -21.994).Points);
            var abCurve = new ABCurve { Id = Guid.NewGuid(), Name = "Curve 1", TaggedEntity = field, APoint = curve.Points[0], BPoint = curve.Points[2] };
            abCurve.GeometryCollection.Add(curve.ToGeometry());
            setup.Guidance.AbCurves.Add(abCurve);
            setup.Guidance.CircleTracks.Add(new CircleTrack { Id = Guid.NewGuid(), Name = "Pivot 1", TaggedEntity = field, CenterPoint = new Point(-46.995, -21.995), RadiusOffset = new VariableNumber("vrRadiusOffset", "m", 0) });

            var adapt = new Exporter().Export(new ObjectModel { SetupModel = setup });
            Assert.Equal(new[] { "AbCurve Curve 1", "CenterPivot Pivot 1", "AbLine AB 1" }, adapt.Catalog.GuidancePatterns.Select(p => p.GuidancePatternType + " " + p.Description));
            var back = new Importer().Map(adapt).SetupModel.Guidance;
            Assert.Equal("AB 1", back.ABLines.Single().Name);
            // The shift goes out in metres: 10 ft comes back as 3.048 m.
            Assert.Equal(("m", 3.048), (back.ABLines[0].EastShiftComponent.SourceUnitOfMeasure.DomainID, Math.Round(back.ABLines[0].EastShiftComponent.SourceValue, 6)));
            var curveBack = back.AbCurves.Single();
            Assert.Equal("Curve 1", curveBack.Name);
            Assert.Equal(Coordinates(curve), Coordinates((MultiPoint)curveBack.GeometryCollection.Single().Shape));
            var pivot = back.CircleTracks.Single();
            Assert.Equal(("Pivot 1", "-46.995000 -21.995000"), (pivot.Name, $"{pivot.CenterPoint.Longitude:F6} {pivot.CenterPoint.Latitude:F6}"));
        }

        [Fact]
        public void BoundaryHolesGoWithTheirOuterRingAndRingsWithoutAFeatureAreDropped()
        {
            var setup = Setup();
            var outline = new Polygon();
            outline.Exteriors.Add(Ring(-47.0, -22.0, -46.99, -22.0, -46.99, -21.99, -47.0, -21.99, -47.0, -22.0));
            outline.Exteriors.Add(Ring(-46.98, -22.0, -46.97, -22.0, -46.97, -21.99, -46.98, -21.99, -46.98, -22.0));
            outline.Interiors.Add(Ring(-46.976, -21.996, -46.974, -21.996, -46.974, -21.994, -46.976, -21.994, -46.976, -21.996));
            outline.Interiors.Add(Ring(-46.996, -21.996, -46.994, -21.996, -46.994, -21.994, -46.996, -21.994, -46.996, -21.996));
            for (int i = 0; i < 2; i++) { outline.Exteriors[i].Id = i + 1; outline.Interiors[i].Id = i + 3; }
            var boundary = setup.OperationalBoundaries[0];
            boundary.GeometryCollection[0] = outline.ToGeometry();
            boundary.BoundaryFeature.Clear();
            boundary.BoundaryFeature.Add(new BoundaryFeature { Id = 1, BoundaryType = BoundaryType.Exterior });
            boundary.BoundaryFeature.Add(new BoundaryFeature { Id = 2, BoundaryType = BoundaryType.Exterior });
            boundary.BoundaryFeature.Add(new BoundaryFeature { Id = 3, Name = "Pond", BoundaryType = BoundaryType.Interior });

            var adapt = new Exporter().Export(new ObjectModel { SetupModel = setup });
            var polygons = adapt.Catalog.FieldBoundaries.Single().SpatialData.Polygons;
            Assert.Equal(new[] { 0, 1 }, polygons.Select(p => p.InteriorRings.Count));
            Assert.Equal("Pond", adapt.Catalog.FieldBoundaries[0].InteriorBoundaryAttributes.Single().Description);

            var back = (Polygon)new Importer().Map(adapt).SetupModel.OperationalBoundaries.Single().GeometryCollection.Single().Shape;
            Assert.Equal(outline.Exteriors.Select(r => string.Join(";", Coordinates(r))), back.Exteriors.Select(r => string.Join(";", Coordinates(r))));
            Assert.Equal(Coordinates(outline.Interiors[0]), Coordinates(back.Interiors.Single()));
        }

        [Fact]
        public void RasterVarietyLayerCellsAreSizedInMetres()
        {
            // A 50 × 50 grid over about 500 m each way, south-west corner at 22° S, 47° W.
            var setup = Setup();
            var grid = new RasterGrid { NumberOfColumns = 50, NumberOfRows = 50, Origin = new Point(-47.0, -22.0) };
            grid.Grid.AddRange(Enumerable.Range(0, 50).Select(c => new RasterGridColumn { Cells = Enumerable.Range(0, 50).Select(r => new RasterGridCell()).ToList() }));
            Func<double, VariableNumber> degrees = v => new VariableNumber(RepresentationInstanceList.vrLongitude, "arcdeg", v);
            setup.VarietyLocator.Add(new VarietyLocator
            {
                Id = Guid.NewGuid(), Name = "Planting", TaggedEntity = setup.Fields[0],
                Mbr = new MBR { West = degrees(-47.0), South = degrees(-22.0), East = degrees(-46.99516), North = degrees(-21.99549) },
                GeometryCollection = { new Geometry { GeometryType = GeometryType.Raster, Shape = grid } }
            });

            var layer = Assert.IsType<AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers.RasterReferenceLayer>(new Exporter().Export(new ObjectModel { SetupModel = setup }).ReferenceLayers.Single());
            Assert.Equal((10.0, 10.0), (Math.Round(layer.CellWidth.Value.Value), Math.Round(layer.CellHeight.Value.Value)));
        }

        [Fact]
        public void JobOrderHoldsOnlyTheJobsFieldsAndACancelledJobComesBackClosed()
        {
            var setup = Setup();
            var other = new Field { Id = Guid.NewGuid(), Name = "Field D", Farm = setup.Farms[0], Client = setup.Clients[0] };
            setup.Fields.Add(other);
            setup.Jobs.Add(new Job { Id = Guid.NewGuid(), Name = "Spray D", JobStatus = JobStatus.CANCELED,
                WorkDefinitions = { new WorkDefinition { Id = Guid.NewGuid(), WorkLocation = new WorkLocation { FieldRef = other.Id.ToString() } } } });

            var adapt = new Exporter().Export(new ObjectModel { SetupModel = setup });
            var order = adapt.Documents.WorkOrders.Single();
            Assert.Equal(new[] { "Field D" }, order.FieldIds.Select(id => adapt.Catalog.Fields.Single(f => f.Id.ReferenceId == id).Description));
            Assert.Equal(JobStatus.Closed, new Importer().Map(adapt).SetupModel.Jobs.Single().JobStatus);
        }

        [Fact]
        public void PlannedAndActiveJobsGoOutAsScheduledAndPaused()
        {
            var setup = Setup();
            setup.Jobs.Add(new Job { Id = Guid.NewGuid(), Name = "Plant", JobStatus = JobStatus.PLANNED });
            setup.Jobs.Add(new Job { Id = Guid.NewGuid(), Name = "Spray", JobStatus = JobStatus.ACTIVE });
            var adapt = new Exporter().Export(new ObjectModel { SetupModel = setup });
            Assert.Equal(new[] { WorkStatusEnum.Scheduled, WorkStatusEnum.Paused }, adapt.Documents.WorkOrders.Select(o => o.StatusUpdates.Single().Status).ToArray());
        }

        [Fact]
        public void OwnIdsAreFoundBackAndOthersGiveStableIds()
        {
            var own = Guid.NewGuid();
            var mapper = new UniqueIdMapper();
            var id = new CompoundIdentifier(-1);
            id.UniqueIds.Add(new UniqueId { Id = Guid.NewGuid().ToString(), IdType = IdTypeEnum.UUID, Source = "other" });
            id.UniqueIds.Add(new UniqueId { Id = own.ToString(), IdType = IdTypeEnum.UUID, Source = CompoundIdentifierExtensions.RallaRiaIdentifier });
            Assert.Equal(own, id.FindRallaRiaId());

            var exported = new CompoundIdentifier(-2);
            exported.UniqueIds.Add(mapper.Map(own));
            exported.UniqueIds.Add(mapper.Map(42L));
            Assert.Equal((own, 42L), (exported.FindRallaRiaId(), exported.FindRallaRiaLongId()));

            // Without a UUID the id is made from the first outside id, the same each time; without any, the reference id stands.
            var named = new CompoundIdentifier(-3);
            named.UniqueIds.Add(new UniqueId { Id = "FIELD-7", IdType = IdTypeEnum.String });
            var again = new CompoundIdentifier(-4);
            again.UniqueIds.Add(new UniqueId { Id = "FIELD-7", IdType = IdTypeEnum.String });
            Assert.Equal(named.FindRallaRiaId(), again.FindRallaRiaId());
            Assert.NotEqual(Guid.Empty, named.FindRallaRiaId());
            Assert.Equal(-3L, named.FindRallaRiaLongId());
        }

        [Fact]
        public void ValuesKeepTheirUnitAndTheUserUnitWins()
        {
            var sent = new VariableNumber(RepresentationInstanceList.vrVehicleSpeed, "mi1hr-1", 6);
            var adaptValue = new NumericRepresentationValueMapper().Map(sent);
            var mapper = new VariableNumberMapper();
            var back = mapper.Map(adaptValue);
            Assert.Equal(("vrVehicleSpeed", "mi1hr-1", 6.0), (back.Representation.DomainId, back.SourceUnitOfMeasure.DomainID, back.SourceValue));

            adaptValue.Value.UnitOfMeasure = new UnitOfMeasure { Code = "km1hr-1" };
            Assert.Equal("mi1hr-1", mapper.Map(adaptValue).SourceUnitOfMeasure.DomainID);
            adaptValue.UserProvidedUnitOfMeasure = null;
            Assert.Equal("km1hr-1", mapper.Map(adaptValue).SourceUnitOfMeasure.DomainID);
            adaptValue.Value.UnitOfMeasure = new UnitOfMeasure();
            Assert.Null(mapper.Map(adaptValue));
            adaptValue.Value.UnitOfMeasure = null;
            Assert.Null(mapper.Map(adaptValue));
        }

        // A documentation as a card plug-in hands it over: its sessions, read on demand.
        class LoggedDocumentation : IDocumentation
        {
            public List<SessionContext> Sessions = new List<SessionContext>();
            public bool Disposed;
            public Guid Id { get; set; } = Guid.NewGuid();
            public Field Field { get; set; }
            public Task Task { get; set; }
            public DisplayInformation DisplayInformation { get; set; }
            public DocumentationProperties Properties { get; set; }
            public IEnumerable<SessionContext> GetSessions() => Sessions;
            public void Dispose() => Disposed = true;
        }

        static LoggedDocumentation Spraying(SetupModel setup, params double[] speeds)
        {
            var speed = new WorkingData { Id = 100, Name = "Speed", Representation = RepresentationInstanceList.vrVehicleSpeed, Uom = "km1hr-1" };
            var element = new WorkingElement { Id = 1, Name = "Boom", IsMasterLevel = true, WorkingData = new List<WorkingData> { speed } };
            var function = new WorkingFunction { Id = 10, Name = "Spraying", WorkingFunctionType = OperationType.Spraying, WorkingElements = new List<WorkingElement> { element }, WorkingData = new List<WorkingData> { speed } };
            var rows = speeds.Select((v, i) => new SpatialRow(i * 1000L)
            {
                Location = new SpatialLocation { Point = new Point(-46.995 + i * 0.0001, -21.995) },
                ValueItems = { new ValueItem(i * 1000L) { WorkingDataId = 100, VariableNumber = new VariableNumber(RepresentationInstanceList.vrVehicleSpeed, "km1hr-1", v) } }
            }).ToList();
            function.StreamView = new StreamView { SpatialRows = rows };
            var session = new SessionContext
            {
                Id = Guid.NewGuid(), Name = "Session 1", StartTime = new DateTime(2026, 3, 1, 8, 0, 0, DateTimeKind.Utc), EndTimeDelta = 2000, CropYear = 2026,
                Client = setup.Clients[0], Farm = setup.Farms[0], Field = setup.Fields[0], Machine = setup.Machines[0], Implements = setup.Implements,
                OperationsContext = new OperationsContext { ProductAllocations = new List<ProductAllocation> { new ProductAllocation { WorkingFunction = function, Products = new Products { Chemicals = { setup.Products.Chemicals[0] } } } } }
            };
            var documentation = new LoggedDocumentation { Field = setup.Fields[0] };
            documentation.Sessions.Add(session);
            return documentation;
        }

        [Fact]
        public void LoggedOperationRoundTripsThroughAdapt()
        {
            var setup = Setup();
            var logged = Spraying(setup, 8.0, 9.5, 10.0);
            var adapt = new Exporter().Export(new ObjectModel { SetupModel = setup, Documentation = new List<IDocumentation> { logged } });
            var back = new Importer().Map(adapt);

            var session = back.Documentation.Single().GetSessions().Single();
            Assert.Equal(("Session 1", "Field C"), (session.Name, session.Field.Name));
            var allocation = session.OperationsContext.ProductAllocations.Single();
            Assert.Equal("Herbicide X", allocation.Products.Chemicals.Single().Name);
            var rows = allocation.WorkingFunction.StreamView.SpatialRows.ToList();
            Assert.Equal(new[] { "-46.995000 -21.995000", "-46.994900 -21.995000", "-46.994800 -21.995000" }, rows.Select(r => $"{r.Location.Point.Longitude:F6} {r.Location.Point.Latitude:F6}"));
            Assert.Equal(new long[] { 1000, 1000 }, rows.Skip(1).Select((r, i) => r.Time - rows[i].Time));
            var speeds = rows.Select(r => r.ValueItems.Single(v => v.WorkingDataId == 100).VariableNumber).ToList();
            Assert.All(speeds, v => Assert.Equal("vrVehicleSpeed", v.Representation.DomainId));
            Assert.Equal(new[] { 8.0, 9.5, 10.0 }, speeds.Select(v => Math.Round(v.SourceValue, 6)));

            // Releasing the spatial data of the documentation's last session disposes the documentation.
            Assert.False(logged.Disposed);
            adapt.Documents.LoggedData.Single().ReleaseSpatialData();
            Assert.True(logged.Disposed);

            // The record takes its field from the session, also when the documentation names none.
            var fieldless = Spraying(setup, 8.0);
            fieldless.Field = null;
            var again = new Importer().Map(new Exporter().Export(new ObjectModel { SetupModel = setup, Documentation = new List<IDocumentation> { fieldless } }));
            Assert.Equal("Field C", again.Documentation.Single().GetSessions().Single().Field.Name);
        }

        static LoggedDocumentation Planting(SetupModel setup)
        {
            var logged = Spraying(setup, 8.0);
            var tractor = new Frame { Id = 1, FrameType = FrameType.Machine, EquipmentId = Guid.NewGuid(), EquipmentType = EquipmentType.Tractor };
            var planter = new Frame { Id = 2, FrameType = FrameType.Implement, EquipmentId = Guid.NewGuid(), EquipmentType = EquipmentType.Planter, Model = "Planter 24" };
            logged.Sessions[0].EquipmentModel = new EquipmentModel { Frames = { tractor, planter } };
            return logged;
        }

        [Fact]
        public void ALoggedPlanterComesBackAsAPlanter()
        {
            var setup = Setup();
            var adapt = new Exporter().Export(new ObjectModel { SetupModel = setup, Documentation = new List<IDocumentation> { Planting(setup) } });
            var session = new Importer().Map(adapt).Documentation.Single().GetSessions().Single();
            Assert.Equal("Planter", session.Implements.Single().ImplementType?.Name);
        }

        [Fact]
        public void ALoggedFramesModelGoesOutOnce()
        {
            var setup = Setup();
            var adapt = new Exporter().Export(new ObjectModel { SetupModel = setup, Documentation = new List<IDocumentation> { Planting(setup) } });
            // The planter's frame is mapped twice: after the tractor it is hitched to, and on its own.
            adapt.Documents.LoggedData.ToList();
            Assert.Single(adapt.Catalog.DeviceModels, m => m.Description == "Planter 24");
        }

        [Fact]
        public void SessionsWithoutOwnIdsAreToldApartByTheirStart()
        {
            var adapt = new AgGateway.ADAPT.ApplicationDataModel.ADM.ApplicationDataModel { Catalog = new AgGateway.ADAPT.ApplicationDataModel.ADM.Catalog(), Documents = new AgGateway.ADAPT.ApplicationDataModel.ADM.Documents() };
            adapt.Documents.LoggedData = new[] { 1, 2 }.Select(day => new AgGateway.ADAPT.ApplicationDataModel.LoggedData.LoggedData
            {
                TimeScopes = { new TimeScope { DateContext = DateContextEnum.Actual, TimeStamp1 = new DateTime(2026, 3, day, 8, 0, 0, DateTimeKind.Utc) } }
            }).ToList();
            var sessions = new Importer().Map(adapt).Documentation.Select(d => d.GetSessions().Single()).ToList();
            Assert.Equal(new[] { 1, 2 }, sessions.Select(s => s.StartTime.Day));
            Assert.NotEqual(sessions[0].Id, sessions[1].Id);
        }

        [Fact]
        public void ASubclassGoesIntoItsBaseTypesCatalogCollection()
        {
            var catalog = new AgGateway.ADAPT.ApplicationDataModel.ADM.Catalog();
            var curve = new AgGateway.ADAPT.ApplicationDataModel.Guidance.AbCurve();
            catalog.AddToCollection(curve);
            Assert.Same(curve, catalog.GuidancePatterns.Single());
        }

        [Fact]
        public void AnEpaProductKeepsItsRegistrationNumber()
        {
            var product = new AgGateway.ADAPT.ApplicationDataModel.Products.CropProtectionProduct { Description = "Herbicide X" };
            product.ContextItems.Add(new ContextItem { Code = "EPARegistrationNumber", Value = "100-1234" });
            Assert.Equal("100-1234", new EpaProductMapper().Map(new AgGateway.ADAPT.ApplicationDataModel.ADM.Catalog(), product).EpaRegistrationNumber);
        }
    }
}
