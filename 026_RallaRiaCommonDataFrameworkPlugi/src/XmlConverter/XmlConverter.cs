/*
 * Rewrites an XML file in place. Convert runs an optional pre-processor over the raw text, then
 * parses the file and lets the subclass edit the DOM in DoConversion. It saves the document to the
 * same path, then runs an optional post-processor that receives whatever DoConversion returned.
 * The protected helpers find elements by local name and namespace URI, then set or remove their
 * xmlns attribute or give unprefixed ones a prefix, optionally through the whole subtree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.XmlConverter
{
	public abstract class XmlConverter
	{
		private readonly string _filePath;
		private readonly TextConverterDelegate _preProcessor;
		private readonly TextConverterDelegate _postProcessor;


		/// <summary>
		/// Takes the whole file text and the conversion context, which is null for the
		/// pre-processor, and returns the replacement text.
		/// </summary>
		protected delegate string TextConverterDelegate(string text, object context);


		protected XmlConverter(string filePath) : this(filePath, null, null)
		{

		}


		/// <summary>
		/// filePath must not be null and is checked by ModelUtil.VerifyIsFile before being kept;
		/// either processor may be null to skip that pass.
		/// </summary>
		protected XmlConverter(string filePath, TextConverterDelegate preProcessor, TextConverterDelegate postProcessor)
		{
			if (filePath == null)
			{
				throw new ArgumentNullException("filePath");
			}

			ModelUtil.VerifyIsFile(filePath);

			_filePath      = filePath;
			_preProcessor  = preProcessor;
			_postProcessor = postProcessor;
		}


		public void Convert()
		{
			// Detected once, before any rewrite, and reused for both text passes so the file is
			// read and written in the same encoding.
			Encoding encoding = XmlUtil.DetectEncoding(_filePath);

			if (_preProcessor != null)
			{
				// Must run before loading, because namespace declarations are bound when the text
				// is parsed.
				DoProcessing(_preProcessor, null, encoding);
			}

			XmlDocument doc     = LoadDocument(_filePath);
			object      context = DoConversion(doc);
			
			// Saved first, since the post-processor reads the saved file text.
			SaveDocument(doc, _filePath);

			if (_postProcessor != null)
			{
				DoProcessing(_postProcessor, context, encoding);
			}
		}


		protected abstract object DoConversion(XmlDocument doc);


		private static XmlDocument LoadDocument(string filePath)
		{
			XmlDocument doc = new XmlDocument();

			using (Stream stream = ModelUtil.CreateImportStream(filePath))
			{
				XmlReader reader = XmlReader.Create(stream);
				doc.Load(reader);
			}

			return doc;
		}


		private static void SaveDocument(XmlDocument doc, string filePath)
		{
			string dateTime;
			string finalFileName;

			using (Stream stream = ModelUtil.CreateExportStream(filePath, out dateTime, out finalFileName, true))
			{
				doc.Save(stream);
			}
		}


		#region Helper Methods

		protected static void ChangeElementsNamespace(XmlDocument doc, string elem, string nsUri, string ns)
		{
			ChangeElementsNamespace(doc, elem, nsUri, ns, false);
		}


		protected static void ChangeElementsNamespace(XmlDocument doc, ICollection<string> elems, string nsUri, string ns)
		{
			ChangeElementsNamespace(doc, elems, nsUri, ns, false);
		}


		protected static void ChangeElementsNamespace(XmlDocument doc, string elem, string nsUri,
		                                              string ns, bool changeChildElements)
		{
			ChangeElementsNamespace(doc, new[] { elem }, nsUri, ns, changeChildElements);
		}


		/// <summary>
		/// elems are local names, and only elements whose namespace URI equals nsUri match, so an
		/// empty nsUri selects elements in no namespace.
		/// </summary>
		protected static void ChangeElementsNamespace(XmlDocument doc, ICollection<string> elems, string nsUri,
		                                              string ns, bool changeChildElements)
		{
			foreach (string elem in elems)
			{
				foreach (XmlNode node in doc.GetElementsByTagName(elem, nsUri))
				{
					ChangeNamespace(node, ns, changeChildElements);
				}
			}
		}


		protected static void ChangeElementsPrefix(XmlDocument doc, string elem, string nsUri, string prefix)
		{
			ChangeElementsPrefix(doc, elem, nsUri, prefix, false);
		}


		protected static void ChangeElementsPrefix(XmlDocument doc, ICollection<string> elems, string nsUri, string prefix)
		{
			ChangeElementsPrefix(doc, elems, nsUri, prefix, false);
		}


		protected static void ChangeElementsPrefix(XmlDocument doc, string elem, string nsUri,
		                                           string prefix, bool changeChildElements)
		{
			ChangeElementsPrefix(doc, new[] { elem }, nsUri, prefix, changeChildElements);
		}


		protected static void ChangeElementsPrefix(XmlDocument doc, ICollection<string> elems, string nsUri,
		                                           string prefix, bool changeChildElements)
		{
			foreach (string elem in elems)
			{
				XmlNodeList nodes = doc.GetElementsByTagName(elem, nsUri);

				for (int i = 0; i < nodes.Count; i++)
				{
					ChangePrefix(nodes[i], prefix, changeChildElements);
				}
			}
		}


		/// <summary>
		/// Only the xmlns attribute changes: null removes it, and any other value, even an empty
		/// string, sets it. The element's NamespaceURI in the loaded DOM keeps its parsed value, so
		/// the effect appears in the saved text. Non-element nodes are skipped, and with
		/// changeChildNodes the same value goes down through all child elements.
		/// </summary>
		protected static void ChangeNamespace(XmlNode node, string ns, bool changeChildNodes)
		{
			if (node.NodeType == XmlNodeType.Element)
			{
				if (ns == null)
				{
					( (XmlElement)node ).RemoveAttribute("xmlns");
				}
				else
				{
					( (XmlElement)node ).SetAttribute("xmlns", ns);
				}

				if (changeChildNodes && node.HasChildNodes)
				{
					foreach (XmlNode childNode in node.ChildNodes)
					{
						ChangeNamespace(childNode, ns, true);
					}
				}
			}
		}


		/// <summary>
		/// Only elements with no prefix get the new one; prefixed elements keep theirs, but
		/// recursion still reaches their children.
		/// </summary>
		protected static void ChangePrefix(XmlNode node, string prefix, bool changeChildNodes)
		{
			if (node.NodeType == XmlNodeType.Element)
			{
				if (node.Prefix == string.Empty)
				{
					node.Prefix = prefix;
				}

				if (changeChildNodes && node.HasChildNodes)
				{
					foreach (XmlNode childNode in node.ChildNodes)
					{
						ChangePrefix(childNode, prefix, true);
					}
				}
			}
		}


		/// <summary>
		/// After each removal the search resumes at the same index, because the rest of the text
		/// has shifted left. For example, removing "ab" from "abab" finds index 0 twice and leaves
		/// "". An empty textToRemove returns the text unchanged.
		/// </summary>
		protected static string RemoveAllInstances(string text, string textToRemove)
		{
			for (int index = text.IndexOf(textToRemove); index >= 0 && textToRemove.Length > 0; index = text.IndexOf(textToRemove, index))
			{
				text = text.Remove(index, textToRemove.Length);
			}

			return text;
		}


		/// <summary>
		/// LoadXml throws on malformed input.
		/// </summary>
		protected static XmlDocument CreateDocument(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);

			return doc;
		}


		/// <summary>
		/// Reads the whole file and writes the converter's result back over it in the given
		/// encoding.
		/// </summary>
		private void DoProcessing(TextConverterDelegate converter, object context, Encoding encoding)
		{
			string text = FileSystem.Current.ReadAllText(_filePath, encoding);
			FileSystem.Current.WriteAllText(_filePath, converter(text, context), encoding);
		}

		#endregion
	}
}
