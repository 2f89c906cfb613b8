namespace Teltano.GeoAPI
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Extension methods for attributes list.
    /// </summary>
    public static class AttributeExtensions
    {
        /// <summary>
        /// Get the values of attribtues inside a list if attribtues.
        /// </summary>
        /// <param name="list">List of attribtues</param>
        public static List<object> GetAttributesValues(this List<Attribute> list)
        {
            List<object> result = new List<object>();
            foreach (var item in list)
            {
                // Values keep the attribute order, so index i matches index i of
                // GetAttributesNames on the same list.
                result.Add(item.Value);
            }

            return result;
        }

        /// <summary>
        /// Get the values of attribtues inside a feature.
        /// </summary>
        /// <param name="feature">feature</param>
        public static List<object> GetAttributesValues(this Feature feature)
        {
            List<object> result = new List<object>();
            // A null feature yields an empty list instead of throwing. The List overloads above
            // have no such guard.
            if (feature == null)
            {
                return result;
            }

            foreach (var item in feature.Attributes)
            {
                result.Add(item.Value);
            }

            return result;
        }

        /// <summary>
        /// Get the names of attribtues inside a list if attribtues.
        /// </summary>
        /// <param name="list">List of attribtues.</param>
        public static List<string> GetAttributesNames(this List<Attribute> list)
        {
            List<string> result = new List<string>();
            foreach (var item in list)
            {
                result.Add(item.Name);
            }

            return result;
        }

        /// <summary>
        /// Get the names of attribtues inside a feature.
        /// </summary>
        /// <param name="feature">feature.</param>
        public static List<string> GetAttributesNames(this Feature feature)
        {
            List<string> result = new List<string>();
            if (feature == null)
            {
                return result;
            }

            foreach (var item in feature.Attributes)
            {
                result.Add(item.Name);
            }

            return result;
        }

        /// <summary>
        /// Search for an not repeated name of atrributes in a list of features.
        /// </summary>
        /// <param name="LFINAL">List of features.</param>
        public static List<string> SearchUnique(List<Feature> LFINAL)
        {
            List<string> result = new List<string>();
            // A null list throws. An empty list gives an empty result.
            foreach (var feature in LFINAL)
            {
                foreach (var att in feature.Attributes)
                {
                    // Contains makes this quadratic in the number of distinct names. First-seen
                    // order is kept, so the result order is stable. A null name is added once.
                    if (!result.Contains(att.Name))
                    {
                        result.Add(att.Name);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Search for an not repeated name of atrributes in a list of objects. The objects should be Features to be valid.
        /// </summary>
        /// <param name="LFINAL">List of objects representing the features.</param>
        public static List<string> SearchUnique(this List<object> LFINAL)
        {
            List<string> result = new List<string>();
            // Elements are bound at runtime, so any object with an Attributes collection of items
            // that have Name works. Anything else throws a runtime binder exception when it is
            // reached.
            foreach (dynamic feature in LFINAL)
            {
                foreach (var att in feature.Attributes)
                {
                    if (!result.Contains(att.Name))
                    {
                        result.Add(att.Name);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Search for an not repeated name of atrributes in a list of features.
        /// </summary>
        /// <param name="LFINAL">List of features.</param>
        private static List<Attribute> SearchUnique2(List<object> LFINAL)
        {
            List<Attribute> result = new List<Attribute>();
            foreach (dynamic feature in LFINAL)
            {
                foreach (var att in feature.Attributes)
                {
                    if (result.Find(x => x.Name == att.Name) is null)
                    {
                        result.Add(new Attribute()
                        {
                            Name = att.Name,
                            Value = att.Value
                        });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Add missing fields to two features. After this each one will have the same list of attributes.
        /// </summary>
        /// <param name="features">List of two features. They are passed as objects because for some reason
        /// when passing each feature individually they lose their attributes.</param>
        /// <returns>The list of features with the added fields.</returns>
        public static List<object> AddMissingFields(this List<dynamic> features)
        {
            // Field set and order come from first appearance across the features, so the first
            // feature's attributes lead and every feature ends up in this same order. Only the
            // first value seen per name is kept, as a type template.
            var uniques = SearchUnique2(features).ToArray();
            for (int i = 0; i < features.Count; i++)
            {
                Feature feature = features[i];
                Attribute[] newAttributes = new Attribute[uniques.Length];
                for (int a = 0; a < uniques.Length; a++)
                {
                    Attribute att = uniques[a];
                    // Name matching is exact and case-sensitive, so "ID" and "id" become two
                    // separate fields.
                    var index = feature.Attributes.FindIndex(x => x.Name == att.Name);
                    if (index == -1)
                    {
                        // A missing field takes the type of the first value seen under that name.
                        // A null template value gives a field with no value.
                        newAttributes[a] = new Attribute(att.Name, att.Value?.GetType());
                    }
                    else
                    {
                        // Existing attribute instances are reused, not copied, so their values
                        // stay as they were.
                        newAttributes[a] = feature.Attributes[index];
                    }
                }

                // The new list is fully built before the old one is cleared, because the lookups
                // above read the old list. If a feature holds the same name twice, only the first
                // match is kept and the duplicate is dropped.
                features[i].Attributes.Clear();
                features[i].Attributes.AddRange(newAttributes);
            }

            // The same list instance is returned, with every feature mutated in place.
            return features;
        }

        /// <summary>
        /// Replace the names of the attributes of each feature, in order, with the names of the given attributes.
        /// </summary>
        /// <param name="features">List of features passed as objects.</param>
        /// <param name="new_atts">Attributes holding the new names.</param>
        /// <returns>The list of features with the renamed fields.</returns>
        public static List<object> ReplaceFieldsNames(List<object> features, List<Attribute> new_atts)
        {
            // The foreach cast throws InvalidCastException if any element is not a Feature.
            foreach (Feature feature in features)
            {
                for (int a = 0; a < feature.Attributes.Count; a++)
                {
                    // Renaming is by position, not by name. new_atts must have at least as many
                    // entries as each feature has attributes, or indexing throws. Extra entries
                    // are ignored.
                    feature.Attributes[a].Name = new_atts[a].Name;
                }
            }

            return features;
        }

        /// <summary>
        /// Replace the names of the attributes of each feature, in order, with the given names.
        /// </summary>
        /// <param name="features">List of features passed as objects.</param>
        /// <param name="new_atts">The new names.</param>
        /// <returns>The list of features with the renamed fields.</returns>
        public static List<object> ReplaceFieldsNames(this List<object> features, List<string> new_atts)
        {
            foreach (Feature feature in features)
            {
                for (int a = 0; a < feature.Attributes.Count; a++)
                {
                    // Renaming is by position, as in the overload above. A short new_atts throws
                    // partway through, leaving earlier features already renamed.
                    feature.Attributes[a].Name = new_atts[a];
                }
            }

            return features;
        }
    }
}
