/*
 * Accumulates the overall lateral span of a set of sections. Each added section has a left edge at
 * its lateral offset minus half its width and a right edge one full width further right, and the
 * extent keeps the smallest left edge and the largest right edge seen so far.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    public class SectionExtent
    {
        #region Fields

        VariableNumber _left = null;

        VariableNumber _right = null;

        #endregion

        #region Properties

        public VariableNumber Left
        {
            get { return _left; }
        }

        public VariableNumber Right
        {
            get { return _right; }
        }

        /// <summary>
        /// Null until a section with a width has been added; after that it is right minus left.
        /// </summary>
        public VariableNumber Width
        {
            get
            {
                if (_right != null && _left != null)
                {
                    return _right.Subtract(_left);
                }

                return null;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Example: offset 1.5 with width 3 gives edges 0 and 3, and then offset 4 with width 2
        /// gives 3 and 5, so the extent becomes 0 to 5 with a width of 5. The first section sets
        /// the target unit to its lateral offset unit, and later edges are converted to that unit
        /// before they are compared. Sections with no width are ignored. Left and right are
        /// replaced independently, so they may come from different sections.
        /// </summary>
        public void AddSection(ISection section)
        {
            if (section != null && section.Width != null)
            {
                var sectionWidth = new VariableNumber(RepresentationInstanceList.vrSectionWidth, section.Width.SourceUnitOfMeasure, section.Width.SourceValue);
                var halfWidth = new VariableNumber(RepresentationInstanceList.vrSectionWidth, section.Width.SourceUnitOfMeasure,
                                                   section.Width.SourceValue / 2);
                if (_left == null)
                {
                    _left = new VariableNumber(RepresentationInstanceList.vrLateralOffset, section.LateralOffset.SourceUnitOfMeasure, section.LateralOffset.SourceValue);
                    _left = _left.Subtract(halfWidth);
                    _left.SetTarget(section.LateralOffset.SourceUnitOfMeasure);

                    _right = _left.Add(sectionWidth);
                    _right.SetTarget(_left.TargetUnitOfMeasure);
                }
                else
                {
                    var left = new VariableNumber(RepresentationInstanceList.vrLateralOffset, section.LateralOffset.SourceUnitOfMeasure, section.LateralOffset.SourceValue);
                    left = left.Subtract(halfWidth);
                    left.SetTarget(_left.TargetUnitOfMeasure);

                    if (_left.TargetValue > left.TargetValue)
                    {
                        _left = left;
                    }

                    var right = left.Add(sectionWidth);
                    right.SetTarget(_right.TargetUnitOfMeasure);
                
                    if (_right.TargetValue < right.TargetValue)
                    {
                        _right = right;
                    }
                }
            }
        }
        #endregion
    }
}
