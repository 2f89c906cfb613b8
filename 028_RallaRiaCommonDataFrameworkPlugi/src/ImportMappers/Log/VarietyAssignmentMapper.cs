/*
 * Turns a logged operation into a VarietyAssignment by drawing on three sources. The crop variety
 * comes from the operations context's product allocations, with Crop and Brand copied from it. The
 * working function and its row elements come from the frame, and the map colour from the
 * operation's product info. A missing piece becomes null, an empty colour string or colour space 0
 * rather than an error.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Color;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class VarietyAssignmentMapper : IVarietyAssignmentMapper
    {
        public VarietyAssignment Map(ILogOperation logOperation, Frame frame, OperationsContext operationsContext)
        {
            var cropVariety = GetCropVariety(logOperation, operationsContext);
            // A null workingFunction gives null row elements in GetRowElements.
            var workingFunction = frame.FindWorkingFunction(logOperation.ID);

            var varietyAssignment = new VarietyAssignment
            {
                WorkingFunction = workingFunction,
                CropVariety = cropVariety,
                Crop = cropVariety?.Crop,
                Brand = cropVariety?.Brand,
                Color = GetColor(logOperation.ProductInfoUse),
                ColorSpace = GetColorSpace(logOperation.ProductInfoUse),
                RowElements = GetRowElements(logOperation, workingFunction)
            };

            return varietyAssignment;
        }

        private CropVariety GetCropVariety(ILogOperation logOperation, OperationsContext operationsContext)
        {
            // Only the logged product's ID is used; the variety returned is the one found in the
            // allocations, from the first allocation in order whose products hold that ID.
            var newCropVariety = logOperation.ProductInfoUse?.Product as ICropVariety;
            // A crop variety whose ID no allocation can resolve, a non-variety product or null
            // allocations gives null.
            return (newCropVariety != null && operationsContext.ProductAllocations != null)
                ? operationsContext.ProductAllocations.Select(p => p.Products)
                .Select(p => p.FindCropVariety(newCropVariety.ID)).FirstOrDefault(c => c != null)
                : null;
        }

        private IEnumerable<WorkingElement> GetRowElements(ILogOperation logOperation, WorkingFunction workingFunction)
        {
            if (logOperation?.ProductInfoUse?.Sections == null || workingFunction?.WorkingElements == null)
                return null;

            // Section IDs are collected into a list once; an empty section list gives an empty
            // result, not null.
            var sectionIds = logOperation.ProductInfoUse.Sections.Select(s => s.ID).ToList();

            // Working elements are matched by their Id cast to int: sections 1 and 3 against
            // elements 1, 2 and 3 keep elements 1 and 3, in working-function order.
            return workingFunction.WorkingElements.Where(e => sectionIds.Contains((int)e.Id)).ToList();
        }

        private string GetColor(IProductInfoUse productInfoUse)
        {
            if (!HasColor(productInfoUse))
                return string.Empty;

            return productInfoUse.MapColor.Color.ToHtml();
        }

        private long GetColorSpace(IProductInfoUse productInfoUse)
        {
            if (!HasColor(productInfoUse))
                return 0;

            return productInfoUse.MapColor.ColorIndex;
        }

        /// <summary>
        /// Both colour getters use this check, so an operation without a map colour gets an empty
        /// colour string and colour space 0 together.
        /// </summary>
        private static bool HasColor(IProductInfoUse productInfoUse)
        {
            return productInfoUse != null && productInfoUse.HasMapColor;
        }
    }
}
