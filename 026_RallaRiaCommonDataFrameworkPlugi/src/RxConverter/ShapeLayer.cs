/*
 * Holds one prescription layer built from a data row, along with its rate list, its colour-coded
 * bitmap and the bitmap's geographic extent. It creates a single ShapeRasterLayer on demand to
 * rasterise that bitmap. The fixed settings come from ShapeLayerBase: the name, the default and
 * GPS-loss rate amounts, and the unit and representation. This class wraps those settings as
 * VariableNumber values. OpenLegends gives each distinct positive rate its own random colour and
 * records it both here and in the raster layer's LegendCollection. It must run after Rates is set
 * and before the raster layer is opened, because ShapeRasterLayer builds its colour table from
 * that collection.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS;
using System.Data;
using System.Drawing;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.RxConverter
{
    internal   class ShapeLayer : ShapeLayerBase
    {
        #region Class level variables
        private PrescriptionType _type;
        /// <summary>
        /// The list is handed to ShapeRasterLayer as the same instance in LoadLayer, and its
        /// positions are the rate indexes that GetCurrentRateIndex returns.
        /// </summary>
        private List<VariableNumber> _rates = new List<VariableNumber>();
        private DataTable _spatialDataTable = new DataTable();
        private ShapeRasterLayer _shapeRasterLayer;
        /// <summary>
        /// Maps a rate SourceValue to its legend colour. Only OpenLegends fills it and nothing
        /// clears it, so a repeated call skips rates that already have a colour.
        /// </summary>
        private readonly Dictionary<double, Color> _legendColors = new Dictionary<double, Color>();
        private Bitmap _bitmap;
        private GisExtent _extent;
        public const string AreaColumnName = "JDRxArea";
        public const string GeometryTypeColumnName = "GeometryType";
        public const string PolygonGeometryColumnName = "Geometry";

        #endregion

        #region Public methods

        public ShapeLayer(IDictionary<string, object> dataRow, UnitOfMeasure uom, VariableRepresentation rep)
            : base(dataRow, uom, rep)
        {
            CurrentRepresentation = rep;
            CurrentUnitOfMeasure = uom;
        }

        public Dictionary<double, Color> LegendColors
        {
            get { return _legendColors; }
        }

        #endregion

        public DataTable PrescriptionSpatialDataTable
        {
            get
            {
                return _spatialDataTable;
            }

            set
            {
                _spatialDataTable = value;
            }
        }
        #region Prescription Representation methods and properties

        #region default rate methods

        public VariableNumber OutOfFieldRate
        {
            get {
                IFormatProvider culture = System.Globalization.CultureInfo.InvariantCulture.NumberFormat;                
                // Rebuilt on every read. The representation is looked up by the stored integer tag
                // and the unit by the stored string key, and the amount is formatted and parsed
                // back with the invariant culture.
                return new VariableNumber(RepresentationManager.Instance.Representations[DefaultRateRepresentation] as VariableRepresentation,
                    (UnitSystemManager.Instance.UnitOfMeasures[DefaultRateUnit]),
                        Convert.ToDouble(DefaultRateAmount.ToString(culture),culture)); }
        }


        #endregion

        #region LOSS of GPS rate methods

        public VariableNumber LossOfGPSRate
        {
            get {
                IFormatProvider culture = System.Globalization.CultureInfo.InvariantCulture.NumberFormat;                
                // Built the same way as OutOfFieldRate, but from the GPS-loss amount, unit and
                // representation.
                return new VariableNumber(RepresentationManager.Instance.Representations[GPSLossRateRepresentation] as VariableRepresentation,
                  (UnitSystemManager.Instance.UnitOfMeasures[GPSLossRateUnit]),
                      Convert.ToDouble(GPSLossRateAmount.ToString(culture),culture)); }
        }

        #endregion

        #endregion

        #region prescription properties

        public PrescriptionValue PrescriptionValue
        {
            get { return PrescriptionSpatialValue; }
        }

        /// <summary>
        /// Returns PrescriptionLayerLastModified
        /// </summary>
        public DateTime LastModified
        {
            get { return PrescriptionLayerLastModified; }
        }

        /// <summary>
        /// Returns PrescriptionLayerName
        /// </summary>
        public string Name
        {
            get { return PrescriptionLayerName; }
        }

        /// <summary>
        /// Returns CropInputErid
        /// </summary>
        public Guid PrescriptionCropInputErid
        {
            get { return CropInputErid; }
        }

        public List<VariableNumber> Rates
        {
            get
            {
                return _rates;
            }

            set
            {
                _rates = value;
            }
        }

        public PrescriptionType RxType
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        public VariableRepresentation RxRepresentation
        {
            get
            {
                return CurrentRepresentation;
            }
        }

        public UnitOfMeasure RxUnitOfMeasure
        {
            get
            {
                return CurrentUnitOfMeasure;
            }
        }
        #endregion

        public Guid RxFieldErid
        {
            get
            {
                return FieldErid;
            }
        }

        public Bitmap ShapeBitmap
        {
            get
            {
                return _bitmap;
            }

            set
            {
                _bitmap = value;
            }
        }

        public GisExtent ShapeExtent
        {
            get
            {
                return _extent;
            }

            set
            {
                _extent = value;
            }
        }

        #region Public methods

        /// <summary>
        /// Created on the first call and cached, so every caller shares one raster layer, one
        /// legend collection and one cursor state.
        /// </summary>
        public ShapeRasterLayer GetLogicalLayer()
        {
            if (_shapeRasterLayer == null)
            {
                _shapeRasterLayer = new ShapeRasterLayer(this);
            }
            return _shapeRasterLayer;
        }

        /// <summary>
        /// A rate with SourceValue zero or below throws ArgumentException, and any legends added
        /// for earlier rates stay in place. A value seen before is skipped, so each distinct value
        /// gets exactly one legend.
        /// </summary>
        public void OpenLegends(ShapeRasterLayer shapeConverter)
        {
            foreach (VariableNumber rate in _rates)
            {
                if (rate.SourceValue <= 0)
                {
                    throw new ArgumentException("Shape file contains rate which are negative");
                }
                if (_legendColors.ContainsKey(rate.SourceValue))
                {
                    continue;
                }
                Color color = GetRandomColor();
                // Redraws until the colour is not yet used in this layer, which keeps legend
                // colours pairwise distinct.
                while(_legendColors.ContainsValue(color))
                {
                    color = GetRandomColor();
                }

                // The legend key is a new VariableNumber in the layer's current representation and
                // unit, not the rate object itself. LoadRateColors later looks it up in Rates with
                // IndexOf.
                KeyValuePair<VariableNumber, Color> legend = new KeyValuePair<VariableNumber, Color>(
                                                        new VariableNumber(CurrentRepresentation,
                                                                            CurrentUnitOfMeasure,
                                                                            rate.SourceValue), color);

                shapeConverter.LegendCollection.Add(legend);
                // Keyed by the raw rate value; a rate whose SourceValue is already present is
                // skipped above.
                _legendColors.Add(rate.SourceValue,legend.Value);
            }
        }        
        #endregion

        #region Internal methods

        private Color GetRandomColor()
        {
            Random randomGen = new Random();
            // Random.Next(0,255) excludes its upper bound, so each channel is 0 to 254. A legend
            // colour therefore never equals the all-255 value ShapeRasterLayer treats as out of
            // field.
            Color randomColor = Color.FromArgb(randomGen.Next(0,255), randomGen.Next(0,255), randomGen.Next(0,255));
	        // Rejects pure black, and any colour that CheckColorIsBright turns down.
	        while((randomColor.ToArgb() == Color.Black.ToArgb())|| (!CheckColorIsBright(randomColor)))
	        {
                randomColor = Color.FromArgb(randomGen.Next(0,255), randomGen.Next(0,255), randomGen.Next(0,255));
        	}
	         return randomColor;
        }
        private bool CheckColorIsBright(Color color)
        {
            // White scores (255*299 + 255*587 + 255*114)/1000 = 255.
            double backGroundColorBrightness = ((Color.White.R * 299) + (Color.White.G * 587) + (Color.White.B * 114))/1000;
            // The integer sum is truncated before it is stored as a double. For example,
            // (100,150,200) gives (29900+88050+22800)/1000 = 140.
            double colorBrightness = ((color.R * 299) + (color.G * 587) + (color.B*114))/1000;
            colorBrightness = colorBrightness- backGroundColorBrightness;
            colorBrightness = (colorBrightness<0)? -1*colorBrightness:colorBrightness;                        
            // Returns true when the score is at least 20 away from white's 255, that is, a score
            // of 235 or less. (100,150,200) is 115 away and passes, while (250,250,250) is 5 away
            // and is rejected.
            return (colorBrightness >= 20);
        }

        #endregion
    }
}
