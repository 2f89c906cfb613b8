using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using Xunit;

namespace Tests
{
    public class RcdCardModelTests
    {
        // A stream of one kind at one file: records what the card model asks of it.
        private sealed class CardFile : IRcdStream
        {
            public CardFile(TargetStreamType type, string cardPath, string filePath) { Type = type; CardPath = cardPath; Name = Path.GetFileName(filePath); }
            public TargetStreamType Type { get; }
            public string CardPath { get; }
            public string Name { get; }
            public Guid ID { get; } = Guid.NewGuid();
            /// <summary>
            /// These public fields let the test switch copying off for one stream and see where
            /// each stream was copied and whether it was released.
            /// </summary>
            public bool Released, CanCopy = true;
            public string CopiedTo;
            /// <summary>
            /// CanCopy is implemented explicitly so the interface reads the settable field.
            /// </summary>
            bool ITargetStream.CanCopy => CanCopy;
            public bool CanDelete => true;
            /// <summary>
            /// Only the Global stream refuses import, which is why one of the eight streams is not
            /// importable.
            /// </summary>
            public bool CanImport => Type != TargetStreamType.Global;
            public void Release() => Released = true;
            /// <summary>
            /// The overwrite flag is ignored, and only the target path is recorded.
            /// </summary>
            public void Copy(string cardPath, bool overwrite) => CopiedTo = cardPath;
            public void Copy(string cardPath) => Copy(cardPath, false);
            public Encoding Encoding => Encoding.UTF8;
            public IFileSchemaVersion FileSchemaVersion => null;
            public ISourceAppVersionInfo SourceAppVersion { get; set; }
            public string Alias => Name;
            public DateTime CreatedDateTime => DateTime.MinValue;
            public DisplayInfo CurrentDisplayInfo => DisplayInfo.Current_GS3_2630;
            public long ApproximateSize => 0;
            public bool IsImported => false;
            public void Import() { }
            public void Import(bool validate) { }
            public bool CanExport => false;
            public bool IsExported => false;
            public void Export() { }
            public void Export(bool validate) { }
            public void Export(DisplayInfo displayInfo) { }
            public void Export(DisplayInfo displayInfo, bool validate) { }
            public bool SupportsExport(DisplayInfo displayInfo) => false;
            public bool SupportsExport(DisplayInfo displayInfo, out string reasonNotSupported) { reasonNotSupported = null; return false; }
            public bool CanValidate => false;
            public bool IsValid => true;
            public bool Validate(out ICollection<string> errors) { errors = null; return true; }
            public void Dispose() { }
        }

        [Fact]
        public void CardModelFindsTheStreamsOfACardFolderByKindAndDeletesAndCopiesThem()
        {
            string card = Child.NewFolder();
            string field = Path.Combine(card, Guid.NewGuid().ToString());
            string machine = Path.Combine(card, "Machine", Guid.NewGuid().ToString());
            string other = Path.Combine(card, "Other");
            // Files in Other add nothing to the counts below: its .fdl and its ExportOnly catalog
            // are not found as streams.
            foreach (var dir in new[] { field, machine, other }) Directory.CreateDirectory(dir);
            foreach (var file in new[] { Path.Combine(card, "setup.fds"), Path.Combine(card, "Global.SpatialCatalog"), Path.Combine(card, "a.fdl"), Path.Combine(card, "b.fdl"),
                Path.Combine(card, "tank.bpc"), Path.Combine(field, "ExportOnly.SpatialCatalog"), Path.Combine(field, Guid.NewGuid() + ".SpatialCatalog"),
                Path.Combine(machine, "t.bpt"), Path.Combine(other, "c.fdl"), Path.Combine(other, "ExportOnly.SpatialCatalog") })
                File.WriteAllText(file, "");

            var made = new List<CardFile>();
            var deleted = new List<IRcdStream>();
            // Every stream kind gets its own creator. Each creator checks that it receives the
            // model's display info and records the stream it makes.
            Delegates.StreamCreator<IRcdStream> Of(TargetStreamType type) => (cardPath, filePath, displayInfo) =>
            {
                Assert.Same(DisplayInfo.Current_GS3_2630, displayInfo);
                var stream = new CardFile(type, cardPath, filePath);
                made.Add(stream);
                return stream;
            };
            // The creators follow the constructor's parameter order, and the last argument is
            // null.
            var model = new RcdCardModel(card, DisplayInfo.Current_GS3_2630, deleted.Add, Of(TargetStreamType.Setup), Of(TargetStreamType.Log),
                Of(TargetStreamType.FieldABCurve), Of(TargetStreamType.GlobalABCurve), Of(TargetStreamType.FieldExport), Of(TargetStreamType.FieldFlag),
                Of(TargetStreamType.FieldImportExport), Of(TargetStreamType.Global), Of(TargetStreamType.SurfaceWaterManagement),
                Of(TargetStreamType.TankFillCalculator), Of(TargetStreamType.Transport), Of(TargetStreamType.FuelDiary), null);

            // There are eight streams: the setup, the global catalog, two root .fdl logs,
            // tank.bpc, the field's ExportOnly and GUID-named catalogs, and t.bpt.
            Assert.Equal(8, model.GetAllStreams().Count);
            Assert.Equal(new[] { "a.fdl", "b.fdl" }, model.GetStreams(TargetStreamType.Log).Select(s => s.Name).OrderBy(n => n));
            Assert.Equal("ExportOnly.SpatialCatalog", model.GetStreams(TargetStreamType.FieldExport).Single().Name);
            Assert.Single(model.GetStreams(TargetStreamType.FieldFlag));
            Assert.Equal("t.bpt", model.GetStreams(TargetStreamType.Transport).Single().Name);
            // Every stream counts except the Global one, whose CanImport is false.
            Assert.Equal(7, model.GetAllImportableStreams().Count);
            Assert.All(model.GetAllStreams(), s => Assert.Equal(card, s.CardPath));

            // Whichever stream was made first refuses copying and is skipped, while all the others
            // receive the target path.
            made[0].CanCopy = false;
            model.CopyAllStreams("/elsewhere");
            Assert.Null(made[0].CopiedTo);
            Assert.All(made.Skip(1), s => Assert.Equal("/elsewhere", s.CopiedTo));

            // A refresh releases the streams it had and finds the files again.
            File.Delete(Path.Combine(card, "b.fdl"));
            var before = made.ToList();
            model.Refresh();
            // Every stream from before the refresh is released, not only the one whose file was
            // deleted.
            Assert.All(before, s => Assert.True(s.Released));
            Assert.Single(model.GetStreams(TargetStreamType.Log));

            model.DeleteAllStreams();
            // With b.fdl gone, seven streams remain, and the delete callback receives seven.
            Assert.Equal(7, deleted.Count);
            Assert.Empty(model.GetAllStreams());
        }

        [Fact]
        public void HidFilesAreTheModuleAndHidcFilesAnywhereOnTheCard()
        {
            string card = Child.NewFolder();
            Directory.CreateDirectory(Path.Combine(card, "Cotton"));
            // NOTES.TXT and setup.fds must not count as HID files, while HIDC2.TXT is found in a
            // subfolder.
            foreach (var name in new[] { "MODULE1.TXT", Path.Combine("Cotton", "HIDC2.TXT"), "NOTES.TXT", "setup.fds" })
                File.WriteAllText(Path.Combine(card, name), "");
            Assert.Equal(new[] { "HIDC2.TXT", "MODULE1.TXT" }, new HidModuleUtility().GetHidFiles(card).Select(Path.GetFileName).OrderBy(n => n));
        }
    }
}
