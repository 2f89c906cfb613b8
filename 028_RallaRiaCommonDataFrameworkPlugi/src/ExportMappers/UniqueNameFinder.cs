/*
 * Produces a sanitized entity name and adds a numeric suffix when that name already appears in a
 * supplied list; without a list, the sanitized name is returned unchecked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers
{
    public class UniqueNameFinder : IUniqueNameFinder
    {
        public string FindUniqueName(Entity cdfEntity, IList<string> existingNames = null)
        {
            var cleanedName = NameSanitizer.Clean(cdfEntity.Name);

            if (existingNames == null)
            {
                return cleanedName;
            }

            if (!IsUniqueName(cleanedName, existingNames))
            {
                return GetNewName(cleanedName, existingNames);
            }

            return cleanedName;
        }

        const int MaximumNameLength = 20;

        static bool IsUniqueName(string name, IEnumerable<string> existingNames)
        {
            return existingNames.Count(n => n == name) < 1;
        }

        static string GetNewName(string name, IList<string> existingNames)
        {
            var newName = NameSanitizer.Clean(name); // possibly is truncated                        
            var baseName = newName;
            var attempt = 0;

            while (existingNames.Contains(newName))
            {
                // A full-length base loses its last character so that a one-digit suffix still
                // fits in 20.
                if (baseName.Length >= MaximumNameLength)
                {
                    baseName = baseName.Substring(0, MaximumNameLength - 1);
                }

                // The suffix is the count of existing names containing the base plus the attempt
                // number; e.g. "Plot" with existing "Plot" and "Plot1" gives 2+0, so "Plot2", and
                // the attempt counter raises it on each retry.
                newName = baseName + (existingNames.Count(n => n.Contains(baseName)) + attempt++).ToString();
            }
            return newName;
        }
    }
}
