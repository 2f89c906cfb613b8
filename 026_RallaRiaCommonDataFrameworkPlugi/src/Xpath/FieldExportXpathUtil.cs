/*
 * Reads a spatial catalog XML document through XPath and returns string dictionaries describing
 * it: the field reference, the file name and type of each prescription, reference and variety
 * locator layer, and per-layer rate lookups, legends, bounding values and prescription settings.
 * Both constructors call Init after the base constructor has loaded the document, because Init
 * needs the base Navigator's name table to build the namespace manager and also fills the
 * namespace prefix into the query templates. Each per-file lookup walks the layers matched by a
 * layer query, stops at the first whose fileName attribute equals the argument, and then scans
 * that layer's descendants by local name. Every call builds a new dictionary from the document.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath
{
	using System.Collections.Generic;
	using System.IO;
	using System.Xml;
	using System.Xml.XPath;

	using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;
	using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

	using RallaRia.Representation.UnitSystem;

    public class FieldExportXpathUtil : XpathUtil
    {
		// Common Query
		private const string CommonQuery = "{0}:SpatialCatalog/{0}:SpatialItems/";
		/// <summary>
		/// These names are compared with element LocalName values during descendant scans, so they
		/// carry no prefix and are never run as XPath.
		/// </summary>
		private const string RxDataValueQuery = "PrescriptionDataValue";
		private const string RxMBRQuery = "MBR";
		private const string RxRateQuery = "ValueLookup";
		private const string RefDataValueQuery = "ReferenceDataValue";
		private const string RefRangedLegendValueQuery = "RangedLegend";
		private const string RefStringLegendValueQuery = "DiscreteStringLegend";
		/// <summary>
		/// Built by Init and handed to the base class through NamespaceManager; it is null until
		/// Init has run.
		/// </summary>
		private XmlNamespaceManager _nsManager;
		/// <summary>
		/// Templates whose {0} is replaced once, in place, by Init; with a prefix of "a", _rxQuery
		/// becomes "a:SpatialCatalog/a:SpatialItems/a:PrescriptionLayer". The "//" here matches
		/// eridFieldRef on any element below SpatialItems, not just its children.
		/// </summary>
		private string _fieldQuery = "{0}:SpatialCatalog/{0}:SpatialItems//@eridFieldRef";
		private string _rxQuery = "{0}:SpatialCatalog/{0}:SpatialItems/{0}:PrescriptionLayer";
		private string _referenceQuery = "{0}:SpatialCatalog/{0}:SpatialItems/{0}:ReferenceLayer";
		private string _varietyLocatorQuery = "{0}:SpatialCatalog/{0}:SpatialItems/{0}:VarietyLocatorLayer";
		protected override XmlNamespaceManager NamespaceManager
		{
			get { return this._nsManager; }
		}
		
		#region Con(De)structors

		/// <summary>
	    /// Instantiate the Xpath wrapper with the specified Xml string.
	    /// </summary>
	    /// <param name="xml">RCD Xml string</param>
	    public FieldExportXpathUtil(string xml)
		    : base(xml)
	    {
			// Runs after base(xml) so Navigator already exists when Init reads its NameTable.
			this.Init(SpatialCatalog3.QualifiedNamespaces, SpatialCatalog3.Namespace);
	    }

	    /// <summary>
	    /// Instantiate the Xpath wrapper with the specified input stream.
	    /// </summary>
	    /// <param name="stream">Input stream</param>
	    public FieldExportXpathUtil(Stream stream)
		    : this(stream, false)
	    {
	    }

	    /// <summary>
	    /// Instantiate the Xpath wrapper with the specified input stream.
	    /// </summary>
	    /// <param name="stream"></param>
	    /// <param name="resetStream">If true, reset stream to begin and after reading</param>
	    public FieldExportXpathUtil(Stream stream, bool resetStream)
		    : base(stream, resetStream)
	    {
			this.Init(SpatialCatalog3.QualifiedNamespaces, SpatialCatalog3.Namespace);
	    }

	    #endregion
	    
		/// <summary>
	    /// Field erid
	    /// </summary>
	    public string FieldID
	    {
		    get
		    {
			    // GetFirstName takes the first eridFieldRef found in document order, and
			    // RemoveGuidBraces drops the GUID braces from it.
			    return ModelUtil.RemoveGuidBraces(this.GetFirstName(this._fieldQuery));
		    }
	    }
// ReSharper disable InconsistentNaming

		/// <summary>
		/// Returns a dictionary containing the filename as the key and the layer-type as the value
		/// </summary>
		public Dictionary<string, string> PrescriptionLayers
		{
			get
			{
				// Recomputed from the document on every access, so callers that read it repeatedly
				// should keep the result.
				return this.GetLayers(this._rxQuery);
			}
		}

		/// <summary>
		/// Returns a dictionary containing the filename as the key and the layer-type as the value
		/// </summary>
		public Dictionary<string, string> ReferenceLayers
		{
			get
			{
				return this.GetLayers(this._referenceQuery);
			}
		}

	    /// <summary>
	    /// Returns a dictionary containing the filename as the key and the layer-type as the value
	    /// </summary>
	    public Dictionary<string, string> VarietyLocatorLayers
	    {
		    get
		    {
			    return this.GetLayers(this._varietyLocatorQuery);
		    }
	    }

	    public Dictionary<string, string> GetPrescriptionRates(string fileName)
		{
			// Passing GetRxUom as the delegate makes every rate string end with the unit label
			// resolved from the data value's representation and source unit.
			return GetRxRates(this._rxQuery, RxDataValueQuery, RxRateQuery, fileName, this.GetRxUom);
		}

		public Dictionary<string, string> GetReferenceLegends(string fileName)
		{
			return GetRefLegends(fileName);
		}

	    /// <summary>
	    /// Keys are fileName and values are the layer's name attribute; a missing attribute reads
	    /// as an empty string, so layers without fileName all share the "" key.
	    /// </summary>
	    private Dictionary<string, string> GetLayers(string layerQuery)
	    {
		    var layersDict = new Dictionary<string, string>();
			
		    var layersIterator = this.GetIterator(layerQuery);
			
		    while (layersIterator.MoveNext())
		    {
			    var type = layersIterator.Current.GetAttribute("name", string.Empty);
			    var name = layersIterator.Current.GetAttribute("fileName", string.Empty);
				// The first layer wins when a fileName repeats; later layers with the same file
				// are ignored rather than throwing.
				if (!layersDict.ContainsKey(name))
				{
					layersDict.Add(name, type);
				}
		    }
			
		    return layersDict;
	    }

	    /// <summary>
		/// Gets the rates associated with the prescription layer of the input filename.
		/// </summary>
		/// <param name="rxQuery"></param>
		/// <param name="rxDataValueQuery"></param>
		/// <param name="rxRateQuery"></param>
		/// <param name="fileName">Input filename</param>
		/// <param name="rxUomGetter">Rx UOM Getter</param>
		/// <returns>Dictionary containing rates with keys as the encodedValue and value as value:uom</returns>
		private Dictionary<string, string> GetRxRates(string rxQuery, string rxDataValueQuery, string rxRateQuery, string fileName, RxUomGetter rxUomGetter)
		{
			var ratesDict = new Dictionary<string, string>();

			var rxLayersIterator = this.GetIterator(rxQuery);
			while (rxLayersIterator.MoveNext())
			{
				var name = rxLayersIterator.Current.GetAttribute("fileName", string.Empty);
				if (name != fileName)
				{
					continue;
				}

				// matchSelf is false, so the layer element itself is skipped but descendants at
				// any depth are scanned.
				var rxLayerIterator = rxLayersIterator.Current.SelectDescendants(XPathNodeType.Element, false);
				while (rxLayerIterator.MoveNext())
				{
					if (rxLayerIterator.Current.LocalName != rxDataValueQuery)
					{
						continue;
					}

					var vr = rxLayerIterator.Current.GetAttribute("variableRepresentation", string.Empty);
					var uom = rxLayerIterator.Current.GetAttribute("sourceUOM", string.Empty);
					// The unit label is resolved once per data value and shared by every rate
					// below it.
					var vrUom = rxUomGetter(vr, uom);

					var rxDataValueIterator = rxLayerIterator.Current.SelectDescendants(XPathNodeType.Element, false);
					while (rxDataValueIterator.MoveNext())
					{
						if (rxDataValueIterator.Current.LocalName != rxRateQuery)
						{
							continue;
						}

						// matchSelf is true, so the ValueLookup element itself is visited along
						// with its children; any visited element without encodedValue contributes
						// an entry under the empty key.
						var valueLookupIterator = rxDataValueIterator.Current.SelectDescendants(XPathNodeType.Element, true);
						while (valueLookupIterator.MoveNext())
						{
							var value = valueLookupIterator.Current.GetAttribute("value", string.Empty);
							var encodedValue = valueLookupIterator.Current.GetAttribute("encodedValue", string.Empty);
							// The first rate seen for an encodedValue is kept; for example value
							// "25", encodedValue "3" and unit "lb/ac" store "3" → "25 lb/ac".
							if (!ratesDict.ContainsKey(encodedValue))
							{
								ratesDict.Add(encodedValue, string.Format("{0} {1}", value, vrUom));
							}
						}
					}

					// Only the first PrescriptionDataValue in the layer is read.
					break;
				}
				// Only the first layer with a matching fileName is read; if none matches, the
				// dictionary comes back empty.
				break;
			}

			return ratesDict;
		}

	    public string GetRxUom(string vr, string sourceUom)
	    {
		    // Builds a VariableNumber with value 0 from the representation and the domain of the
		    // source unit, only to read back its source unit label; the unit is looked up by
		    // indexer, so sourceUom must name a unit known to UnitSystemManager.
		    var vn = new RallaRia.Representation.RepresentationSystem.VariableNumber(
			    vr, UnitSystemManager.Instance.UnitOfMeasures[sourceUom].DomainID, 0);
		    return vn.SourceUnitOfMeasure.Label;
	    }

		/// <summary>
		/// Get the rates associated with the reference layer of the input filename
		/// </summary>
		/// <param name="fileName">Input filename</param>
		/// <returns>Dictionary containing rates with keys as the encodedValue and value as value:uom</returns>
		private Dictionary<string, string> GetRefLegends(string fileName)
		{
			var legendsDict = new Dictionary<string, string>();
			var refLayersIterator = this.GetIterator(this._referenceQuery);
			while (refLayersIterator.MoveNext())
			{
				var name = refLayersIterator.Current.GetAttribute("fileName", string.Empty);
				if (name != fileName)
				{
					continue;
				}

				var refLayerIterator = refLayersIterator.Current.SelectDescendants(XPathNodeType.Element, false);
				while (refLayerIterator.MoveNext())
				{
					if (refLayerIterator.Current.LocalName != RefDataValueQuery)
					{
						continue;
					}

					// Descendants at every depth are visited, but only elements named RangedLegend
					// or DiscreteStringLegend produce entries.
					var refDataValueIterator = refLayerIterator.Current.SelectDescendants(XPathNodeType.Element, false);
					while (refDataValueIterator.MoveNext())
					{
						// Can either be a RangedLegend or a StringLegend
						if (refDataValueIterator.Current.LocalName == RefRangedLegendValueQuery)
						{
							var legendIterator = refDataValueIterator.Current.SelectDescendants(XPathNodeType.Element, true);
							while (legendIterator.MoveNext())
							{
								// the uom is in the Lookup Table, not per-value
								var uom = refLayerIterator.Current.GetAttribute("sourceUOM", string.Empty);
								// For a ranged entry with minimum 10, maximum 20 and a unit of
								// "ft", the stored text is "10 - 20 ft".
								var minimum = legendIterator.Current.GetAttribute("minimum", string.Empty);
								var maximum = legendIterator.Current.GetAttribute("maximum", string.Empty);
								var encodedValue = legendIterator.Current.GetAttribute("encodedValue", string.Empty);

								if (!legendsDict.ContainsKey(encodedValue))
								{
									legendsDict.Add(encodedValue, string.Format("{0} - {1} {2}", minimum, maximum, uom));
								}
							}
						}
						else if (refDataValueIterator.Current.LocalName == RefStringLegendValueQuery)
						{
							var legendIterator = refDataValueIterator.Current.SelectDescendants(XPathNodeType.Element, true);
							while (legendIterator.MoveNext())
							{
								// the uom is in the Lookup Table, not per-value
								var uom = refLayerIterator.Current.GetAttribute("sourceUOM", string.Empty);
								var value = legendIterator.Current.GetAttribute("value", string.Empty);
								var encodedValue = legendIterator.Current.GetAttribute("encodedValue", string.Empty);

								if (!legendsDict.ContainsKey(encodedValue))
								{
									legendsDict.Add(encodedValue, string.Format("{0} {1}", value, uom));
								}
							}
						}
					}

					// As with rates, only the first ReferenceDataValue of the first matching layer
					// is read.
					break;
				}
				break;
			}

			return legendsDict;
		}

		public IDictionary<string, string> GetRxMBR(string fileName)
		{
			return GetRxMBR(this._rxQuery, RxMBRQuery, fileName);
		}

		public IDictionary<string, string> GetRxDataValue(string fileName)
		{
			return GetRxDataValue(this._rxQuery, RxDataValueQuery, fileName);
		}

		private IDictionary<string, string> GetRxMBR(string rxQuery, string rxMBRQuery, string fileName)
		{
			// Dictionary.Add throws on a repeated key, and each visited element adds the same six
			// keys, so the MBR element is expected to have no element children.
			IDictionary<string, string> mbrValues = new Dictionary<string, string>();

			var rxLayersIterator = GetIterator(rxQuery);
			while (rxLayersIterator.MoveNext())
			{
				var name = rxLayersIterator.Current.GetAttribute("fileName", string.Empty);
				if (name != fileName)
				{
					continue;
				}

				var rxLayerIterator = rxLayersIterator.Current.SelectDescendants(XPathNodeType.Element, false);
				while (rxLayerIterator.MoveNext())
				{
					if (rxLayerIterator.Current.LocalName != rxMBRQuery)
					{
						continue;
					}

					// matchSelf is true, so the attributes are read from the MBR element itself; a
					// missing attribute is stored as an empty string.
					var mbrItr = rxLayerIterator.Current.SelectDescendants(XPathNodeType.Element, true);
					while (mbrItr.MoveNext())
					{
						mbrValues.Add("uomSource", mbrItr.Current.GetAttribute("uomSource", string.Empty));
						mbrValues.Add("uomTarget", mbrItr.Current.GetAttribute("uomTarget", string.Empty));
						mbrValues.Add("north", mbrItr.Current.GetAttribute("north", string.Empty));
						mbrValues.Add("south", mbrItr.Current.GetAttribute("south", string.Empty));
						mbrValues.Add("east", mbrItr.Current.GetAttribute("east", string.Empty));
						mbrValues.Add("west", mbrItr.Current.GetAttribute("west", string.Empty));
					}

					break;
				}

				break;
			}

			return mbrValues;
		}

		private IDictionary<string, string> GetRxDataValue(string rxQuery, string rxDataValueQuery, string fileName)
		{
			IDictionary<string, string> rxDataValues = new Dictionary<string, string>();

			var rxLayersIterator = GetIterator(rxQuery);
			while (rxLayersIterator.MoveNext())
			{
				var name = rxLayersIterator.Current.GetAttribute("fileName", string.Empty);
				if (name != fileName)
				{
					continue;
				}

				var rxLayerIterator = rxLayersIterator.Current.SelectDescendants(XPathNodeType.Element, false);
				while (rxLayerIterator.MoveNext())
				{
					if (rxLayerIterator.Current.LocalName != rxDataValueQuery)
					{
						continue;
					}

					// These four keys come from the PrescriptionDataValue element; the rate
					// elements found below add more keys through ExtractRxDataValues.
					rxDataValues.Add("dataPlaneID", rxLayerIterator.Current.GetAttribute("dataPlaneID", string.Empty));
					rxDataValues.Add("sourceUOM", rxLayerIterator.Current.GetAttribute("sourceUOM", string.Empty));
					rxDataValues.Add("targetUOM", rxLayerIterator.Current.GetAttribute("targetUOM", string.Empty));
					rxDataValues.Add("variableRepresentation", rxLayerIterator.Current.GetAttribute("variableRepresentation", string.Empty));

					var presDataValueItr = rxLayerIterator.Current.SelectDescendants(XPathNodeType.Element, false);
					while (presDataValueItr.MoveNext())
					{
						var localName = presDataValueItr.Current.LocalName;

						// The four cases behave the same; elements with any other local name are
						// skipped. A rate name that appears twice makes Add throw on its repeated
						// keys.
						switch (localName)
						{
							case "OutOfFieldRate":
								ExtractRxDataValues(rxDataValues, presDataValueItr, localName);
								break;

							case "LossOfGPSRate":
								ExtractRxDataValues(rxDataValues, presDataValueItr, localName);
								break;

							case "MinimumRate":
								ExtractRxDataValues(rxDataValues, presDataValueItr, localName);
								break;

							case "MaximumRate":
								ExtractRxDataValues(rxDataValues, presDataValueItr, localName);
								break;
						}
					}

					break;
				}

				break;
			}

			return rxDataValues;
		}

		/// <summary>
		/// Keys are prefixed with the rate element's local name, for example "MinimumRate value".
		/// matchSelf is true, so the rate element's own attributes are read first, and any element
		/// child would repeat the keys and make Add throw.
		/// </summary>
		private void ExtractRxDataValues(IDictionary<string, string> rxDataValues, XPathNodeIterator presDataValueItr, string localName)
		{
			var valueLookupIterator = presDataValueItr.Current.SelectDescendants(XPathNodeType.Element, true);
			while (valueLookupIterator.MoveNext())
			{
				rxDataValues.Add(string.Format("{0} value", localName), valueLookupIterator.Current.GetAttribute("value", string.Empty));
				rxDataValues.Add(string.Format("{0} sourceUOM", localName), valueLookupIterator.Current.GetAttribute("sourceUOM", string.Empty));
				rxDataValues.Add(string.Format("{0} variableRepresentation", localName), valueLookupIterator.Current.GetAttribute("variableRepresentation", string.Empty));
			}
		}

		/// <summary>
		/// Each qualified name's Name is registered as the prefix for its Namespace URI, while ns
		/// is the prefix inserted into the path templates, so ns must be one of the registered
		/// names for the queries to resolve.
		/// </summary>
		private void Init(IEnumerable<XmlQualifiedName> names, string ns)
		{
			this._nsManager = new XmlNamespaceManager(this.Navigator.NameTable);
			foreach (var qn in names)
			{
				this._nsManager.AddNamespace(qn.Name, qn.Namespace);
			}

			// Formatting overwrites the templates, so a second Init call would find no {0} left to
			// replace.
			this._fieldQuery = string.Format(this._fieldQuery, ns);
			this._rxQuery = string.Format(this._rxQuery, ns);
			this._referenceQuery = string.Format(this._referenceQuery, ns);
			this._varietyLocatorQuery = string.Format(this._varietyLocatorQuery, ns);
		}
		/// <summary>
		/// Signature of the unit resolver GetRxRates calls with the representation and source unit;
		/// GetRxUom matches it.
		/// </summary>
		public delegate string RxUomGetter(string vr, string uom);
	}
}
