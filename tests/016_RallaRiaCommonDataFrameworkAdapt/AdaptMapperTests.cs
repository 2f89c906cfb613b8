using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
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

        static SetupModel Setup()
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
    }
}
