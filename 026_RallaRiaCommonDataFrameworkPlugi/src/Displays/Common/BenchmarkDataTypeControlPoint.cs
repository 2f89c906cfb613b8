namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using System.Linq;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment")]
    public class BenchmarkDataTypeControlPoint : RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.IPoint, IEntityProcessor
    {
        private RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.Point _pt;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double latitude;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double longitude;

		public BenchmarkDataTypeControlPoint()
        {
        }

		public BenchmarkDataTypeControlPoint(RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.IPoint point)
			: this(point.Longitude, point.Latitude)
		{
		}

		public BenchmarkDataTypeControlPoint(double lon, double lat)
        {
            _pt = new RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.Point(lon, lat);

            this.longitude = lon;
            this.latitude = lat;
        }


		#region IShape Members

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.IRectangle BoundingRectangle
		{
			get
			{
				return _pt.BoundingRectangle;
			}
		}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double Latitude
        {
            get
            {
                return latitude;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public double Longitude
        {
            get
            {
                return longitude;
            }
        }

		///<summary>
		/// Sets this instance's derived references after it is deserialized. This instance
		/// should not be used externally until XmlSerializerProxy.PostDeserialization is called.
		///</summary>
		public virtual void SetReferences()
		{
			_pt = new RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.Point(longitude, latitude);	
		}

		///<summary>
		/// Validates this instance's reference and returns any errors.
		/// This instance should not be used prior to validation.
		///</summary>
		public virtual bool ValidateReferences(ICollection<String> errors)
		{
			return true;
		}

		public Object Clone()
		{
			return new BenchmarkDataTypeControlPoint(this);
		}

		public void Move(double deltaLon, double deltaLat)
		{
			longitude += deltaLon;
			latitude += deltaLat;

			_pt.Move(deltaLon, deltaLat);
		}

		public bool Intersects(RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.IShape shape)
		{
			return _pt.Intersects(shape);
		}

		public bool Contains(RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.IShape shape)
		{
			return _pt.Contains(shape);
		}

		#endregion
		
		internal static BenchmarkDataTypeControlPoint Create(RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.IPoint point)
		{
			return new BenchmarkDataTypeControlPoint(point.Longitude, point.Latitude);
		}

    }
}
