using System;
using System.IO;
using Teltano;
using Xunit;

namespace Tests
{
    public class LicenseSystemTests
    {
        // Child: asks for the login as the commands do; the login box is answered and its text printed.
        static int Drive_CheckLogin(string[] args)
        {
            // Set before the first check so the login box that CheckLogin raises is answered and
            // printed; the test looks for its "Login failed".
            Child.CloseDialogs(null, text => Console.WriteLine("BOX: " + text));
            Console.WriteLine("CHECKLOGIN: " + LicenseSystem.CheckLogin());
            Console.WriteLine("CHECKLOGIN2: " + LicenseSystem.CheckLogin2());
            Console.WriteLine("ISLOGGED: " + LicenseSystem.IsLogged());
            return 0;
        }

        [Fact]
        public void WithoutSessionLoginIsRefused()
        {
            var (code, output) = Child.Run(Child.Exe, "CheckLogin", Child.NewFolder());
            Assert.True(code == 0, output);
            Assert.Contains("CHECKLOGIN: False", output);
            // CheckLogin2 gives a pair; with no session its second item is empty, printed as
            // "(False, )".
            Assert.Contains("CHECKLOGIN2: (False, )", output);
            Assert.Contains("ISLOGGED: False", output);
            Assert.Contains("Login failed", output);
        }

        /// <summary>
        /// Only the first two letters count, case aside: pt 0, en 1, es 2; any other language, or
        /// no file, gives pt, 0.
        /// </summary>
        [Theory]
        [InlineData("pt-BR", "pt", 0)]
        [InlineData("EN-us", "en", 1)]
        [InlineData("espanol", "es", 2)]
        [InlineData("fr", "pt", 0)]
        [InlineData(null, "pt", 0)]
        public void GetLanguageReadsTheFirstTwoLettersOfTheFile(string content, string lang, int number)
        {
            string file = Path.Combine(Child.NewFolder(), "LANGUAGE.txt");
            if (content != null)
                File.WriteAllText(file, content);
            Assert.Equal((lang, number), LicenseSystem.GetLanguage(file));
        }

        [Fact]
        public void TranslationsShipWithTheLoader()
        {
            AGK_Translation_Loader.I18n.Load();
            Assert.Equal("Importar dados", AGK_Translation_Loader.I18n.TXT("@GEI_IMP_title"));
            // A key with no translation comes back as the key itself.
            Assert.Equal("@NO_SUCH_KEY", AGK_Translation_Loader.I18n.TXT("@NO_SUCH_KEY"));
        }
    }
}
