using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.Models;
using NetTopologySuite.Features;
using NetTopologySuite.IO;
using Newtonsoft.Json.Linq;
using Teltano.GeoAPI;
using Point = System.Drawing.Point;
using Teltano.Shapefile;

namespace Teltano.Topcon.TAP
{
    /// <summary>
    /// The Topcon TAP file dialog that IMPORT opens for the TOPCON_TAP brand: it exchanges TAP files (GeoJSON, in which
    /// TAP holds its geometries, as the TAP web API serves them: a geometry, a feature or a feature collection a file)
    /// with shapefiles (EPSG 4326). Import: each TAP file of the TAP folder becomes shapefiles in the shapefile folder
    /// (one a geometry kind, named after the file; a bare geometry's NAME is the file's name), which IMPORT's shapefile
    /// brands then read. Export: each shapefile of the shapefile folder becomes a TAP file (a feature collection).
    /// </summary>
    public class IMPORT_EXPORT : Form
    {
        readonly TextBox txtTap = new TextBox(), txtShp = new TextBox();
        readonly Button btnImport = new Button(), btnExport = new Button();
        readonly Label lbStatus = new Label();
        /// <summary>The files written by the last import or export, and its error.</summary>
        public int _count;
        public Exception _exception;

        public IMPORT_EXPORT()
        {
            Text = "Topcon (TAP)";
            ClientSize = new Size(460, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            int y = 12;
            foreach (var (label, box) in new[] { ("TAP", txtTap), ("SHP", txtShp) })
            {
                Controls.Add(new Label { Text = label, Location = new Point(12, y + 3), Size = new Size(40, 20) });
                box.SetBounds(55, y, 310, 20);
                Controls.Add(box);
                var browse = new Button { Text = "...", Location = new Point(372, y - 1), Size = new Size(76, 23) };
                browse.Click += (s, e) =>
                {
                    using (var dialog = new FolderBrowserDialog { SelectedPath = box.Text })
                        if (dialog.ShowDialog(this) == DialogResult.OK) box.Text = dialog.SelectedPath;
                };
                Controls.Add(browse);
                y += 32;
            }
            btnImport.Text = "TAP > SHP";
            btnImport.SetBounds(55, y, 150, 26);
            btnImport.Click += (s, e) => Tell(Importa(txtTap.Text, txtShp.Text));
            btnExport.Text = "SHP > TAP";
            btnExport.SetBounds(215, y, 150, 26);
            btnExport.Click += (s, e) => Tell(Exporta(txtShp.Text, txtTap.Text));
            lbStatus.SetBounds(12, y + 36, 436, 20);
            Controls.AddRange(new Control[] { btnImport, btnExport, lbStatus });
        }

        void Tell(bool ok) => lbStatus.Text = ok ? _count + " " + AGK_Translation_Loader.I18n.TXT("@Files") : _exception?.Message;

        /// <summary>Each TAP file (*.geojson, *.json) of tapFolder as shapefiles in shpFolder.</summary>
        public bool Importa(string tapFolder, string shpFolder)
        {
            return Run(() =>
            {
                Directory.CreateDirectory(shpFolder);
                foreach (var file in Directory.GetFiles(tapFolder).Where(f => f.EndsWith(".geojson", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".json", StringComparison.OrdinalIgnoreCase)))
                {
                    string name = Path.GetFileNameWithoutExtension(file);
                    var json = JObject.Parse(File.ReadAllText(file));
                    if ((string)json["type"] != "Feature" && (string)json["type"] != "FeatureCollection")
                        json = new JObject { ["type"] = "Feature", ["geometry"] = json, ["properties"] = new JObject { ["NAME"] = name } };
                    var (points, lines, polygons) = AGInterfaces.Models.GeoJson.Deserialize(json.ToString());
                    var layers = new[] { points, lines, polygons }.Where(l => l?.Features.Count > 0).ToList();
                    foreach (var layer in layers)
                    {
                        layer.EPSG = 4326;
                        string shp = Path.Combine(shpFolder, layers.Count == 1 ? name + ".shp" : name + "_" + layer.GeometryType + ".shp");
                        if (!Writer.SaveAsSHP(layer, shp, 4326)) throw new IOException(Writer.Error_Message);
                        _count++;
                    }
                }
            });
        }

        /// <summary>Each shapefile of shpFolder as a TAP file (&lt;name&gt;.geojson) in tapFolder.</summary>
        public bool Exporta(string shpFolder, string tapFolder)
        {
            return Run(() =>
            {
                Directory.CreateDirectory(tapFolder);
                foreach (var shp in Directory.GetFiles(shpFolder, "*.shp"))
                {
                    var fs = Reader.ReadSHP(shp, true) ?? throw new IOException(Reader.Error_Message);
                    var collection = new FeatureCollection();
                    foreach (var feature in fs.To_NTS_Featureset()) collection.Add(feature);
                    File.WriteAllText(Path.Combine(tapFolder, Path.GetFileNameWithoutExtension(shp) + ".geojson"), new GeoJsonWriter().Write(collection));
                    _count++;
                }
            });
        }

        bool Run(Action work)
        {
            _count = 0;
            _exception = null;
            try { work(); return true; }
            catch (Exception e) { _exception = e; return false; }
        }
    }
}
