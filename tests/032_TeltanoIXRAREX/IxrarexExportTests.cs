using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelviTia;
using Teltano.FieldData;
using Teltano.IXRAREX;
using Xunit;

namespace Tests
{
    public class IxrarexExportTests
    {
        // Two fields of one grower and farm, each a square external boundary of about 1 km.
        static List<Field> TwoFields() => new[] { "T1", "T2" }.Select((name, i) => new Field
        {
            ClientName = "Grower",
            FarmName = "Farm",
            FieldName = name,
            Boundaries = { new Boundary { Name = name, Points = new[] { (0, 0), (0.01, 0), (0.01, 0.01), (0, 0.01) }.Select(p => new Point(-50 + i * 0.02 + p.Item1, -20 + p.Item2)).ToList() } },
        }).ToList();

        // Child: the export as its callers run it; the alert it shows is answered and its text printed.
        static int Drive_IxrarexExport(string[] args)
        {
            AGK_Translation_Loader.I18n.Load();
            Child.CloseDialogs(null, text => Console.WriteLine("BOX: " + text));
            Console.WriteLine("EXPORTED " + IXRAREX_EXPORT.ExportCN1("secret", args[0], false, 0, TwoFields()));
            return 0;
        }

        [Fact]
        public void ExportOfTwoFieldsStopsAtTheLicenceAndBehindItAtTheFactoryAndTheCardFolderName()
        {
            string card = Path.Combine(Child.NewFolder(), "CARD");
            var (code, output) = Child.Run(Child.Exe, "IxrarexExport \"" + card + "\"", Child.NewFolder());
            Assert.True(code == 0, output);
            Assert.Contains("EXPORTED False", output);
            Assert.Contains("IXRAREX-EXP is not licensed", output);
            Assert.Contains("Erro ao exportar o cartão.", output);
            Assert.False(Directory.Exists(card));

            // Behind the licence check, the card library's factory refuses the export's key; behind
            // the factory, the setup card the export opens on its folder stops at the card folder's
            // hidden name, before any grower, farm or field is written.
            Assert.False(CNHV2ClassFactory.CreateInstanceLic(Utils_Export._lic_key, out ICNHV2SetupCard refused));
            Assert.Null(refused);
            ICNHV2SetupCard setupCard = new SetupCard();
            Assert.Equal(11528, Assert.Throws<HiddenStringException>(() => setupCard.OpenCard(Child.NewFolder())).Id);
        }
    }
}
