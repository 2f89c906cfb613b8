/*
 * Plain tree node carrying a name, type, id and path, with nested nodes of the same kind held in
 * Children.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw
{
	public class CardModelItem
	{
		public List<CardModelItem> Children { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Id { get; set; }
        public string Path { get; set; }
	}
}
