/*
 * Builds a new WorkingElement from an existing one, copying its values and Id but starting with an
 * empty WorkingData list. ParentRank is copied from the source; MergedRankWorkingElementUpdater
 * overwrites it for elements it attaches to a new rank. ParentElement and ChildElements are not
 * assigned here, and MergedWorkingElementParentUpdater sets them for matched elements.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// Generates a Copy of the given working element
    /// </summary>
    public class MergedWorkingElementMapper : IMergedWorkingElementMapper
    {
        public WorkingElement Map(WorkingElement workingElement)
        {
            // A null element maps to null instead of throwing.
            if (workingElement == null)
            {
                return null;
            }

            // Keeping Id unchanged is what lets the rank and parent updaters pair this copy with
            // its primary counterpart.
            var newWorkingElement = new WorkingElement
            {
                SourceNode = workingElement.SourceNode,
                Active = workingElement.Active,
                CenterOffset = workingElement.CenterOffset,
                Id = workingElement.Id,
                IsMasterLevel = workingElement.IsMasterLevel,
                IsMeterLevel = workingElement.IsMeterLevel,
                IsRowLevel = workingElement.IsRowLevel,
                IsSectionLevel = workingElement.IsSectionLevel,
                LastModified = workingElement.LastModified,
                LeftFraction = workingElement.LeftFraction,
                Name = workingElement.Name,
                ParentRank = workingElement.ParentRank,
                RightFraction = workingElement.RightFraction,
                Properties = workingElement.Properties,
                SizeFraction = workingElement.SizeFraction,
                StateIndex = workingElement.StateIndex,
                Width = workingElement.Width,
                WorkingState = workingElement.WorkingState,
                WorkingData = new List<WorkingData>(),
            };

            return newWorkingElement;
        }
    }
}
