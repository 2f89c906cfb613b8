using System;
using System.IO;
using System.Net.Http;

namespace AGInterfaces.OAuth2
{
    /// <summary>
    /// The TAP sign-in. The real sign-in service can't be had: this is a plain stand-in. The "credential" is the token
    /// the configured TAP address hands out (resource "token"), kept in the user's application-data folder.
    /// </summary>
    public static class ApiCredentials
    {
        public static HttpClient apiClient;

        static string CredentialFile =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Teltano", "TAP", "credential.txt");

        /// <summary>The stored credential, or null when there is none.</summary>
        public static string Credencial_Ler()
        {
            var file = CredentialFile;
            if (!File.Exists(file)) return null;
            var text = File.ReadAllText(file).Trim();
            return text.Length == 0 ? null : text;
        }

        /// <summary>Deletes the stored credential.</summary>
        public static void Credencial_Limpar()
        {
            if (File.Exists(CredentialFile)) File.Delete(CredentialFile);
        }

        internal static void Credencial_Gravar(string token)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(CredentialFile));
            File.WriteAllText(CredentialFile, token);
        }
    }
}
