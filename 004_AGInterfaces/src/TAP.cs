using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Task = System.Threading.Tasks.Task;
using System.Windows.Forms;
using AGInterfaces.Models;
using AGInterfaces.TAPModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Teltano.GeoAPI;

namespace AGInterfaces
{
    /// <summary>
    /// Client of the Topcon TAP web API. Its base address is the setting TAP_API_URL (environment), by default this
    /// machine (http://127.0.0.1:8772/): the cloud service can't be had. Sign-in through OAuth2.ApiCredentials (a stand-in).
    /// </summary>
    public class TAP
    {
        public static HttpClient _apiClient;
        public static HttpClient _apiClientAuth;
        public static int EPSG_OUT = 4326;
        public List<Client> _LClients = new List<Client>();

        public TAP(int epsg) { EPSG_OUT = epsg; }

        internal static string BaseAddress =>
            Environment.GetEnvironmentVariable("TAP_API_URL") is string s && s.Length > 0 ? s.TrimEnd('/') + "/" : "http://127.0.0.1:8772/";

        /// <summary>Signs in with the stored credential, or asks the sign-in stand-in for one and stores it.</summary>
        public async Task Connect()
        {
            _apiClientAuth ??= new HttpClient { BaseAddress = new Uri(BaseAddress) };
            var token = OAuth2.ApiCredentials.Credencial_Ler();
            if (token == null)
            {
                token = (await _apiClientAuth.GetStringAsync("token").ConfigureAwait(false)).Trim();
                OAuth2.ApiCredentials.Credencial_Gravar(token);
            }
            var client = new HttpClient { BaseAddress = new Uri(BaseAddress) };
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            _apiClient = client;
            OAuth2.ApiCredentials.apiClient = client;
        }

        /// <summary>Reads a resource (objId below it when given); the clients are kept in _LClients.</summary>
        public async System.Threading.Tasks.Task<T> GetResource<T>(string orgId, string objId) where T : class
        {
            var path = typeof(T) == typeof(Clients) ? "clients" : typeof(T).Name.ToLowerInvariant();
            if (!string.IsNullOrEmpty(orgId)) path = "organizations/" + Uri.EscapeDataString(orgId) + "/" + path;
            if (!string.IsNullOrEmpty(objId)) path += "/" + Uri.EscapeDataString(objId);
            var response = await _apiClient.GetAsync(path).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
            var result = JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            if (result is Clients clients) _LClients = clients;
            return result;
        }

        /// <summary>A refused sign-in clears the stored credential so that the next read signs in again; every error is shown.</summary>
        public static void CheckError(Exception e, string text)
        {
            if (e.Message.StartsWith("401") || e.Message.StartsWith("403"))
            {
                OAuth2.ApiCredentials.Credencial_Limpar();
                _apiClient = null;
            }
            MessageBox.Show(e.Message, text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>The tree item's object (boundaries, flags, a guidance line or a task) read from the service as a Featureset.</summary>
        public static (bool, Featureset) ExtraiDados(object tag, string item, string client, string farm, string field, object fieldTag)
        {
            var fs = new Featureset { EPSG = EPSG_OUT };
            var ok = false;
            void Add(string resource, string id, string name)
            {
                var json = _apiClient.GetStringAsync(resource + "/" + Uri.EscapeDataString(id)).ConfigureAwait(false).GetAwaiter().GetResult();
                var g = JObject.Parse(json);
                var type = (string)g["type"];
                var (csOk, epsg) = WebGeometry.CheckCS(g["coordinates"], EPSG_OUT);
                if (!csOk) return;
                EPSG_OUT = fs.EPSG = epsg;
                fs.GeometryType = WebGeometry.KindOf(type);
                ok |= WebGeometry.AddGeometry(fs, type, g["coordinates"], WebGeometry.CftAtts(client, farm, field, name), EPSG_OUT);
            }
            try
            {
                switch (tag)
                {
                    case List<Boundary> l: foreach (var b in l) Add("boundaries", b.Id, b.Name); break;
                    case List<Flag> l: foreach (var b in l) Add("boundaries", b.Id, b.Name); break;
                    case GuidanceLine g: Add("guidancelines", g.Id, g.Name); break;
                    case TAPModels.Task t: Add("tasks", t.Id, t.Name); break;
                }
            }
            catch (Exception)
            {
                ok = false;
            }
            return (ok, fs);
        }
    }
}
