/*
 * Wraps the AgroCADBaselib session library for three products. StartLicenseSystem must run first.
 * It picks the product's config file, remote config URL and built-in fallback settings, then
 * configures the local, server and remote log parts from the loaded configuration or from those
 * fallbacks. It then starts the service and sets the login language from a LANGUAGE.txt file. The
 * other methods read the session file through the library to decide whether login is needed,
 * release the license with messages in the chosen language, or turn the session text into a
 * LicenseInfo through Deserialize. The static lang field, set at start-up, picks the message
 * language.
 */
using System;
using System.Collections.Generic;
using static AgroCADBaselib.Main;
using AgroCADBaselib.Configuration;
using System.IO;
using AgroCADBaselib;
using System.Globalization;
using System.Net;
using System.Windows.Forms;

namespace Teltano
{
    /// <summary>
    /// Esta classe possui métodos para manipulação de licença
    /// </summary>
    public class LicenseSystem
    {
        /// <summary>
        /// Classe que retorna as informações da licença
        /// </summary>
        public class LicenseInfo
        {
            public int SUBACCOUNTKEY;
            public string PRODUCTSERIAL;
            public string PRODUCTVERSION;
            public string PRODUCTNAME;
            public string LICENSETYPE;
            /// <summary>
            /// Newtonsoft.Json must parse this value as a date. A value it cannot read makes
            /// DeserializeSessionFile return null. Children.DUEDATE, by contrast, stays plain text.
            /// </summary>
            public DateTime DUEDATE;
            public string RAZAOSOCIAL;
            public Client CLIENTINFO;
            /// <summary>
            /// Set to an empty list when the decoded session text carries CHILDLICENSES as NULL.
            /// </summary>
            public List<Children> CHILDLICENSES;
            /// <summary>
            /// GetLicenseInfo overwrites this with the library's license type name, whatever the
            /// session text contains.
            /// </summary>
            public string LOGINTYPE;
        }

        /// <summary>
        /// Classe que retorna as filhas e as informações
        /// </summary>
        public class Children
        {
            public string PRODUCTSERIAL;
            public string PRODUCTVERSION;
            public string PRODUCTNAME;
            public string LICENSETYPE;
            public string DUEDATE;
        }
        /// <summary>
        /// Classe que retorna as informações do cliente da licença
        /// </summary>
        public class Client
        {
            public string CNPJ;
            public int CNPJSEATS;
            public int CNPJLICENSES;
            public string RADICALCNPJ;
            public int RADICALSEATS;
            public int RADICALLICENSES;
            public int CURRENTLICENSESEATS;
        }
        // Seta o valor da linguagem no formato de texto para configurar o login.
        private static string lang = "pt";

        // Seta a URL default do arquivo de configuração.
        private static string configUrl = "https://s3.amazonaws.com/resources.vendor.example/public/_config/gofarm.cfg";

        // Seta o caminho default do configFile.
        private static string configFile = @"C:\Teltano\agengine\Config\gofarm.cfg";

        /// <summary>
        /// Pins handed to the library for the licensing hosts. The same list object is shared by
        /// every entry in domainPins, so editing it affects all of those hosts at once.
        /// </summary>
        private static readonly List<string> securePins = new List<string> {
            "p71jU7GborHVDExwmpQbzTc7vviUt3QM/bA6JZ4LXkk=",
            "P4QqpLGM9fGOrH7BYAElgew/cly37g+Nl1bCZ4ov6Lk=",
            "I0VrpsWSC3JqqndkRoo2HY9dWq7AO6nydkdJSxaKYGo=",
            "m4H+KexV/pHEEH4lBRqvmsiSLH08k5uLTAU/IEckxJU=",
            "6l+uVIpo3PZnuJGkRQgVkquMLihEUEw1oXHB+7dIQ9o=",
            "q/e7SMaF4bp0KCD2o7wQiuKzYv7RtD+wWaAQeZAjMcw=",
            "QV5sNP5KBPPMO4wydPcRQ7nw1OXlNn0ywgl9/qMVYAo=",
            "t0ijNkFTlFwDb3f2iqkKwxweS06SCAlgfPJ48TuamjA=",
            "yESW64fV0TxZuNgGp2OHryKwry1AOnOdCfXUjISlbrE=",
            "FP3SkyYarENDzYb5PNGgjQ1YhSBDFAzaxM8LVSHB8jE=",
            "qkp4b1xLz/peCbng6S2AVRd8BlChxkhjn/ULyn47EqI=",
            "gykzy1uhU6gHzvg867itrJSs8yf5vxKwz8+W+17EQ2E=",
            "v8I+Zv+PsdWLQJb5iyyIi+XMa+0zEyF1u6/ikDAfxJ0=",
        };

        /// <summary>
        /// Maps each licensing host name, with and without the www prefix where both are listed, to
        /// the shared pin list. It reaches the library only through serverConfig.DomainPins, which
        /// means it applies only when no loaded configuration is found.
        /// </summary>
        private static readonly Dictionary<string, List<string>> domainPins = new Dictionary<string, List<string>> {
            { "secure-lb.vendor.example", securePins },
            { "www.secure-lb.vendor.example", securePins },
            { "www.secure.vendor.example", securePins},
            { "hk-server1.vendor.example", securePins },
            { "www.hk-server1.vendor.example", securePins }
        };

        /// <summary>
        /// Built-in local settings per product, used only when ConfigurationUtils.Default returns
        /// null. 900 seconds is a 15-minute check interval. Each product keeps its session, lock
        /// and log files under its own folder, so products do not share a session.
        /// </summary>
        private static readonly Configuration.LocalConfig localConfig_AgroCAD = new Configuration.LocalConfig {
            CheckIntervalSeconds = 900,
            ProductName = "AgroCAD",
            SessionFile = @"C:\teltano\agrocad\config\session.agk",
            LockFile = @"C:\teltano\agrocad\config\session.lock",
            // Configurações de log
            LogEnabled = true,
            LogFile = @"C:\teltano\agrocad\config\agrocad.log",
            JsonLogFile = @"C:\teltano\agrocad\config\agrocad.json.log",
            VersionRegistryKey = null
        };

        private static readonly Configuration.LocalConfig localConfig_4Agri = new Configuration.LocalConfig {
            CheckIntervalSeconds = 900,
            ProductName = "4Agri",
            SessionFile = @"C:\teltano\4agri\config\session.agk",
            LockFile = @"C:\teltano\4agri\config\session.lock",
            // Configurações de log
            LogEnabled = true,
            LogFile = @"C:\teltano\4agri\config\4agri.log",
            JsonLogFile = @"C:\teltano\4agri\config\4agri.json.log",
            VersionRegistryKey = null
        };

        private static readonly Configuration.LocalConfig localConfig_GoFarm = new Configuration.LocalConfig {
            CheckIntervalSeconds = 900,
            ProductName = "GoFarm",
            SessionFile = @"C:\teltano\agengine\config\session.agk",
            LockFile = @"C:\teltano\agengine\config\session.lock",
            LogEnabled = true,
            LogFile = @"C:\teltano\agengine\config\gofarm.log",
            JsonLogFile = @"C:\teltano\agengine\config\gofarm.json.log",
            VersionRegistryKey = null
        };

        /// <summary>
        /// A single fallback server setting, shared by all three products.
        /// </summary>
        private static readonly Configuration.ServerConfig serverConfig = new Configuration.ServerConfig {
            DomainPins = domainPins,
            Url = "https://secure-lb.vendor.example/sess/api/mgd/"
        };

        /// <summary>
        /// Fallback remote log settings, one per product, which differ only in their Url. BulkSize
        /// and MinutesToSync are passed to the library unchanged.
        /// </summary>
        private static readonly Configuration.LogConfig logConfig_AgroCAD = new Configuration.LogConfig {
            Url = "https://log2.vendor.example/agrocad-prod.log",
            BulkSize = 150,
            MinutesToSync = 15,
            Token = ""
        };

        private static readonly Configuration.LogConfig logConfig_4Agri = new Configuration.LogConfig {
            Url = "https://log2.vendor.example/4agri-prod.log",
            BulkSize = 150,
            MinutesToSync = 15,
            Token = ""
        };

        private static readonly Configuration.LogConfig logConfig_GoFarm = new Configuration.LogConfig {
            Url = "https://log2.vendor.example/gofarm-prod.log",
            BulkSize = 150,
            MinutesToSync = 15,
            Token = ""
        };

        /// <summary>
        /// The index order must match the numbers GetLanguage returns (0 pt, 1 en, 2 es), because
        /// StartLicenseSystem indexes this array with them.
        /// </summary>
        private static readonly string[] langs = new string[] { "pt", "en", "es" }; // Vetor com as linguagens existentes. Usado no SetLanguage

        /// <summary>
        /// Inicializa o sistema de licença
        /// </summary>
        /// <param name="SoftwareName">AgroCAD / 4Agri / GoFarm</param>
        public static void StartLicenseSystem(string SoftwareName)
        {
            // A GoFarm install is run as AgroCAD when the agrocad+gf.txt marker file exists. It
            // then takes the AgroCAD config, session files and log target.
            if (SoftwareName.ToUpperInvariant() == "GOFARM" && File.Exists(@"C:\Teltano\AgroCAD\Config\agrocad+gf.txt"))
            {
                SoftwareName = "AgroCAD";
            }

            int langNum = 0;
            string langFile = string.Empty;

            Configuration.LocalConfig localConfig;
            Configuration.LogConfig logConfig;

            bool configFileExists = false;

            // The comparison is upper-cased, so "agrocad" or "4agri" also match. Any other name
            // returns at once, before any configuration or StartService call.
            switch (SoftwareName.ToUpperInvariant())
            {
                case "AGROCAD":
                    // Each case overwrites the static configUrl and configFile fields, so the
                    // product of the latest call decides their values.
                    configUrl = "https://s3.amazonaws.com/resources.vendor.example/public/_config/agrocad.prod.cfg";
                    configFile = @"C:\Teltano\AgroCAD\Config\agrocad.cfg";
                    localConfig = localConfig_AgroCAD;
                    logConfig = logConfig_AgroCAD;
                    langFile = @"C:\Teltano\AgroCAD\Config\LANGUAGE.txt"; // Caminho do arquivo com a linguagem
                    break;
                // 4Agri sets no langFile, so GetLanguage receives an empty path, finds no file and
                // falls back to Portuguese.
                case "4AGRI":
                    configUrl = "https://s3.amazonaws.com/resources.vendor.example/public/_config/4agri.prod.cfg";
                    configFile = @"C:\Teltano\4Agri\Config\4agri.cfg";
                    localConfig = localConfig_4Agri;
                    logConfig = logConfig_4Agri;
                    break;
                case "GOFARM":
                    configUrl = "https://s3.amazonaws.com/resources.vendor.example/public/_config/gofarm.cfg";
                    configFile = @"C:\Teltano\AgEngine\Config\gofarm.cfg";
                    localConfig = localConfig_GoFarm;
                    logConfig = logConfig_GoFarm;
                    // GoFarm reads the same LANGUAGE.txt as AgroCAD.
                    langFile = @"C:\Teltano\AgroCAD\Config\LANGUAGE.txt"; // Caminho do arquivo com a linguagem
                    break;
                default:
                    return;
            }

            // Configure has to run before Default. A null from Default is taken as no usable
            // configuration and selects the built-in product settings instead.
            ConfigurationUtils.Configure(configFile, configUrl);
            Configuration? config = ConfigurationUtils.Default();

            if (config != null)
                configFileExists = true;

            // Both branches configure the local, server and remote log parts in the same order,
            // and both do so before StartService.
            if (configFileExists == true)
            {
                Configuration auxConfig = config.Value;
                ConfigureLocal(auxConfig.Local);
                ConfigureServer(auxConfig.Server);
                ConfigureRemoteLog(auxConfig.Log);

            }
            else
            {
                ConfigureLocal(localConfig);
                ConfigureServer(serverConfig);
                ConfigureRemoteLog(logConfig);
            }

            // The language is read and applied only after the service has started.
            StartService();

            // Seta a linguagem do login do arquivo se ele existir
            (string, int) retorno = GetLanguage(langFile);

            lang = retorno.Item1; // pegar o dado como string
            // GetLanguage returns only 0, 1 or 2, so the langs lookup that follows stays in range.
            langNum = retorno.Item2; // pegar o dado como number

            // Chamar a trocar de linguagem
            SetLanguage(langs[langNum]);
        }

        /// <summary>
        /// Verifica se o arquivo LANGUAGE.txt existe e retorna suas configurações.
        /// Utilizado pelo StartLicenseSystem
        /// </summary>
        /// <param name="langFile">Caminho do arquivo LANGUAGE.txt a ser verificado</param>
        /// <returns>Retorna a flag no formato texto (pt) e número (0)</returns>
        public static (string, int) GetLanguage(string langFile)
        {
            // These defaults are returned for a missing, empty, one-character or unrecognised
            // file.
            string aux_lang = "pt";
            int aux_langNum = 0;

            // verificar se o arquivo existe
            if (!File.Exists(langFile))
                return (aux_lang, aux_langNum);

            // ler o arquivo
            string lang = File.ReadAllText(langFile);

            // verificar se o arquivo tem conteúdo e tamanho suficiente para fazer as verificações de idioma a seguir
            if (!string.IsNullOrEmpty(lang) && lang.Length >= 2)
            {
                // Only the first two letters count, compared case-insensitively. A file holding
                // "en-US" yields ("en", 1), while "fr" keeps ("pt", 0).
                if (lang.ToUpperInvariant().StartsWith("PT"))
                {
                    aux_lang = "pt";
                    aux_langNum = 0;
                }
                else if (lang.ToUpperInvariant().StartsWith("EN"))
                {
                    aux_lang = "en";
                    aux_langNum = 1;
                }
                else if (lang.ToUpperInvariant().StartsWith("ES"))
                {
                    aux_lang = "es";
                    aux_langNum = 2;
                }
            }

            return (aux_lang, aux_langNum);
        }


        /// <summary>
        /// Verifica se o login deve ser habilitado
        /// </summary>
        public static bool CheckLogin()
        {
            // With no session text, the method calls the library's EnableLogin as a side effect
            // and returns false. Any non-empty text returns true without checking its contents.
            string session = ReadSessionFile();
            if (string.IsNullOrEmpty(session))
            {
                EnableLogin();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Verifica se o login deve ser habilitado
        /// </summary>
        public static (bool, string) CheckLogin2()
        {
            // Runs the same test as CheckLogin but also returns the session text, so callers need
            // not read the file again. The text is null whenever login was enabled.
            string session = ReadSessionFile();
            if (string.IsNullOrEmpty(session))
            {
                EnableLogin();
                return (false, null);
            }

            return (true, session);
        }

        /// <summary>
        /// Le o arquivo de sessão do LicenseSystem retornando sua string
        /// </summary>
        /// <returns>string de licença</returns>
        public static string ReadSessionFile()
        {
            // Delegates to the library's Main.ReadSessionFile. Logout compares the result with
            // null, while the check methods also treat an empty string as no session.
            return Main.ReadSessionFile();
        }

        /// <summary>
        /// Verifica se existe uma licença válida abstraindo a abertura do formulario de login 
        /// </summary>
        /// <returns>true or false</returns>
        public static bool IsLogged()
        {
            // While a form named LoginForm is open, the answer is false even if a session file
            // exists. Otherwise any non-empty session text counts as logged in.
            if (CheckFormOpened("LoginForm") == false)
            {
                string session = ReadSessionFile();
                if (string.IsNullOrEmpty(session))
                    return false;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Realiza o Logout e libera a sessão atual
        /// </summary>
        /// <param name="title">Título do MessageBox</param>
        public static void Logout(string title)
        {
            // Only a null read counts as already released here. Any other result, an empty string
            // included, continues to the release path.
            if (ReadSessionFile() == null)
            {
                string alertMsg = "Sua licença já está liberada";

                // A lang value outside pt, en and es keeps the Portuguese text assigned just
                // above. The same pattern is used for every message in this method.
                switch (lang)
                {
                    case "pt":
                        alertMsg = "Sua licença já está liberada.";
                        break;

                    case "en":
                        alertMsg = "Your license is already released.";
                        break;

                    case "es":
                        alertMsg = "Su licencia ya está liberada.";
                        break;
                }

                MessageBox.Show(alertMsg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;

            } else
            {
                // The connectivity probe runs before the confirmation dialog, so a user without a
                // connection sees only the connection message and the session is left as is.
                if (CheckForInternetConnection() == true)
                {
                    using (var dialog = LogoutDialog())
                    {
                        // Any answer other than Yes disposes the dialog and returns without a
                        // message.
                        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                        {

                            // The library's license type name picks the release call: ONLINE ends
                            // the session and OFFLINE releases the license. Any other type does
                            // neither, and the session file is left for the check below.
                            String licenceType = LicenseType.GetName(GetLicenseType());

                            // libera licenca online
                            if (licenceType.Equals("ONLINE", StringComparison.InvariantCultureIgnoreCase))
                            {
                                SessionLogout();
                            }
                            // libera licenca offline
                            else if (licenceType.Equals("OFFLINE", StringComparison.InvariantCultureIgnoreCase))
                            {
                                SessionReleaseLicense();
                            }

                            // se foi efetuado o logout
                            if (ReadSessionFile() == null)
                            {
                                String alertMsg = "Licença liberada com sucesso.";

                                switch (lang)
                                {
                                    case "pt":
                                        alertMsg = "Licença liberada com sucesso.";
                                        break;

                                    case "en":
                                        alertMsg = "License released successfully.";
                                        break;

                                    case "es":
                                        alertMsg = "Licencia liberada exitosamente.";
                                        break;
                                }

                                MessageBox.Show(alertMsg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                return;
                            }
                        }
                    }
                }
                else
                {
                    string alertMsg = "Uma conexão com a Internet é necessária para liberar a licença.";

                    switch (lang)
                    {
                        case "pt":
                            alertMsg = "Uma conexão com a Internet é necessária para liberar a licença.";
                            break;

                        case "en":
                            alertMsg = "An internet connection is required to release the license.";
                            break;

                        case "es":
                            alertMsg = "Se requiere una conexión a Internet para liberar la licencia.";
                            break;
                    }

                    MessageBox.Show(alertMsg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }

        }

        /// <summary>
        /// Retorna as propriedades do arquivo de sessão do licensesystem
        /// </summary>
        /// <see cref="LicenseInfo"/>
        /// <returns>Desserializa e retorna uma instância de LicenseInfo</returns>
        public static LicenseInfo GetLicenseInfo()
        {
            // DeserializeSessionFile returns null for a missing or empty session and for text that
            // fails to parse. LOGINTYPE is filled in only when an object was parsed, so callers
            // must handle null.
            string session = ReadSessionFile();
            LicenseInfo Obj = Deserialize.DeserializeSessionFile(session);
            if (Obj != null)
            {
                string licenceType = LicenseType.GetName(GetLicenseType());
                Obj.LOGINTYPE = licenceType;
            }

            return Obj;
        }

        /// <summary>
        /// Encerra a sessão (chamar apenas ao final do software)
        /// </summary>
        public static void OnClose()
        {
            // Hands shutdown of the session to the library's Main.OnClose.
            Main.OnClose();
        }

        /// <summary>
        /// Configura o log para o nível informado.
        /// </summary>
        public static void LogLevel(int lvl)
        {
            // The level is passed to Main.SetSessionLevel without any range check here.
            Main.SetSessionLevel(lvl);
        }

        private static bool CheckFormOpened(string name)
        {
            // Application.OpenForms is searched by the forms' Name property, so the given name
            // must match that property and not the window caption.
            if (Application.OpenForms[name] != null)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Reports whether an HTTP request to the given or chosen URL gets a response within
        /// timeoutMs, which defaults to 10 seconds. Logout uses it before offering to release the
        /// license.
        /// </summary>
        public static bool CheckForInternetConnection(int timeoutMs = 10000, string url = null)
        {
            try
            {
                // Without a url, the installed UI culture picks the host. Cultures starting with
                // "fa" or "zh" get a regional site, and all others get a generic endpoint.
                if (string.IsNullOrEmpty(url))
                {
                    string ciName = CultureInfo.InstalledUICulture.Name;
                    switch (ciName)
                    {
                        case string _ when ciName.StartsWith("fa"):
                            url = "http://www.aparat.com"; // Persian
                            break;
                        case string _ when ciName.StartsWith("zh"):
                            url = "http://www.baidu.com"; // Chinese
                            break;
                        default:
                            url = "http://www.gstatic.com/generate_204";
                            break;
                    }
                }

                // KeepAlive is off, so each probe opens its own connection. GetResponse throws for
                // timeouts, name resolution failures and error status codes, and every such case
                // ends in the catch and returns false.
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.KeepAlive = false;
                request.Timeout = timeoutMs;
                using (var response = (HttpWebResponse)request.GetResponse())
                    return true;
            }
            catch
            {
                return false;
            }
        }


    }



}
