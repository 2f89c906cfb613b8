/*
 * Rebuilds the parent and child links among new working elements so they mirror the primary
 * working function but point at the new copies. Each new element is paired with the primary
 * element of the same Id, and that element's parent and child Ids are looked up in the new list.
 * Elements with no primary match keep their current links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// Updates working element parents to the matching working element as per the primary working function
    /// </summary>
    public class MergedWorkingElementParentUpdater : IMergedWorkingElementParentUpdater
    {
        public List<WorkingElement> UpdateParentChildElements(WorkingFunction primaryWorkingFunction,
            List<WorkingElement> newWorkingElements)
        {
            // A null list is returned as is.
            if (newWorkingElements == null)
            {
                return newWorkingElements;
            }

            foreach (var workingElement in newWorkingElements)
            {
                // A null primary function or element list leaves the element unchanged;
                // SingleOrDefault throws InvalidOperationException if two primary elements share
                // the Id.
                var matchingElemnt = primaryWorkingFunction
                    ?.WorkingElements
                    ?.SingleOrDefault(we => we.Id == workingElement.Id);
                if (matchingElemnt != null)
                {
                    // The parent is null when no new element carries the primary parent's Id, and
                    // two new elements with that Id make SingleOrDefault throw.
                    var parentElement = newWorkingElements
                                .SingleOrDefault(y => y.Id == matchingElemnt.ParentElement?.Id);

                    workingElement.ParentElement = parentElement;

                    // This Where is deferred and re-evaluated on each enumeration; if the primary
                    // children have Ids 4 and 5 but only 4 is in the new list, the children are
                    // just element 4.
                    var childElements = newWorkingElements
                        .Where(y => matchingElemnt.ChildElements?.Select(z => z.Id).Contains(y.Id) == true);

                    workingElement.ChildElements = childElements;
                }
            }

            return newWorkingElements;
        }

    }
}
