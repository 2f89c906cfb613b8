using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Teltano.GeoAPI;
using Teltano.TRIMBLE.AgAPI;
using Teltano.TRIMBLE.AgAPI.Models;

namespace AGInterfaces.Models
{
    /// <summary>
    /// Client of the PTx FarmENGAGE (Trimble Ag) web API. Its base address is the setting TRIMBLE_AG_API_URL (environment),
    /// by default this machine (http://127.0.0.1:8771/): the cloud service can't be had. Sign-in is a plain stand-in.
    /// </summary>
    public class TRIMBLE_AG
    {
        public static HttpClient _apiClient;
        public int EPSG_OUT;
        public string orgId;
        public Exception exception;
        public List<Organization> _LOrgs;
        public List<Client> _LClients;
        public List<Farm> _LFarms;
        public List<Field> _LFields;
        public List<Boundary> _LBoundaries;
        public List<GuidanceLine> _LGuidances;
        public List<Landmark> _LLandmarks;
        public List<CropZone> _LCropZones;
        public List<FieldOperation> _LFieldOperations;

        public TRIMBLE_AG(int epsg) { EPSG_OUT = epsg; }

        internal static string BaseAddress =>
            Environment.GetEnvironmentVariable("TRIMBLE_AG_API_URL") is string s && s.Length > 0 ? s.TrimEnd('/') + "/" : "http://127.0.0.1:8771/";

        /// <summary>Signs in (stand-in: a bearer token asked of the server's "token" resource) and keeps the client.</summary>
        public async Task ConnectTrimbleAg()
        {
            var client = new HttpClient { BaseAddress = new Uri(BaseAddress) };
            try
            {
                var token = (await client.GetStringAsync("token").ConfigureAwait(false)).Trim();
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                _apiClient = client;
            }
            catch (Exception e)
            {
                exception = e;
                client.Dispose();
                _apiClient = null;
            }
        }

        /// <summary>The organisations the signed-in account may read.</summary>
        public async Task GetOrgs()
        {
            _LOrgs = JsonConvert.DeserializeObject<List<Organization>>(await _apiClient.GetStringAsync("organizations").ConfigureAwait(false));
        }

        /// <summary>Asks again for the organisations' authorisation: the next read signs in anew.</summary>
        public static void AuthorizeOrgs()
        {
            _apiClient = null;
        }

        /// <summary>Reads a resource of the organisation; lists are kept in the matching _L list. Null (and exception set) on failure.</summary>
        public async Task<T> GetResource<T>(string orgId, string objId = null) where T : class
        {
            try
            {
                var json = await _apiClient.GetStringAsync("organizations/" + Uri.EscapeDataString(orgId) + "/" + Resources.PathOf(typeof(T), objId)).ConfigureAwait(false);
                var result = JsonConvert.DeserializeObject<T>(json);
                switch (result)
                {
                    case Clients l: _LClients = l; break;
                    case Farms l: _LFarms = l; break;
                    case Fields l: _LFields = l; break;
                    case Boundaries l: _LBoundaries = l; break;
                    case GuidanceLines l: _LGuidances = Merge(_LGuidances, l, objId, x => x.FieldId); break;
                    case Landmarks l: _LLandmarks = Merge(_LLandmarks, l, objId, x => x.FieldId); break;
                    case CropZones l: _LCropZones = l; break;
                    case FieldOperations l: _LFieldOperations = l; break;
                }
                return result;
            }
            catch (Exception e)
            {
                exception = e;
                if (typeof(T) == typeof(Landmark)) return null;
                throw;
            }
        }

        /// <summary>A field's list replaces that field's items in the organisation's list.</summary>
        static List<TI> Merge<TI>(List<TI> all, List<TI> read, string fieldId, Func<TI, string> fieldOf)
        {
            if (fieldId == null || all == null) return read;
            return all.Where(x => fieldOf(x) != fieldId).Concat(read).ToList();
        }

        /// <summary>The tree item's object (boundaries, landmarks, a guidance line or a field operation) as a Featureset.</summary>
        public (bool, Featureset fs) ExtraiDados(object tag, string item, string client, string farm, string field)
        {
            var fs = new Featureset { EPSG = EPSG_OUT };
            var ok = false;
            void Add(Teltano.TRIMBLE.AgAPI.Models.Geometry g, string name)
            {
                if (g == null) return;
                var (csOk, epsg) = WebGeometry.CheckCS(g.Coordinates, EPSG_OUT);
                if (!csOk) return;
                EPSG_OUT = fs.EPSG = epsg;
                fs.GeometryType = WebGeometry.KindOf(g.Type);
                ok |= WebGeometry.AddGeometry(fs, g.Type, g.Coordinates, WebGeometry.CftAtts(client, farm, field, name), EPSG_OUT);
            }
            try
            {
                switch (tag)
                {
                    case List<Boundary> l: foreach (var b in l) Add(b.Geometry, item); break;
                    case List<Landmark> l: foreach (var b in l) Add(b.Geometry, b.Name); break;
                    case GuidanceLine g: Add(g.Geometry, g.Name); break;
                    case FieldOperation o: Add(o.Geometry, o.Name); break;
                }
            }
            catch (Exception e)
            {
                exception = e;
                ok = false;
            }
            return (ok, fs);
        }
    }
}
