/*
 * Wraps the given working data and working elements in exactly one Rank. The Rank has an empty
 * data stream, takes its width from the frame's implement width, and has a local center at zero
 * offset in metres.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class RankMapper : IRankMapper
    {
        public IEnumerable<Rank> Map(Frame frame,
            IEnumerable<WorkingData> workingData, IEnumerable<WorkingElement> workingElements)
        {
            // Width is null when frame is null, because of the null-conditional access.
            var rank = new Rank
            {
                Stream = new RankStream
                {
                    DataItems = new List<RankItem>()
                },
                WorkingElements = workingElements,
                WorkingData = workingData,
                Width = frame?.ImplementWidth,
                LocalCenter = new Offset
                {
                    LateralOffset = new VariableNumber("vrLateralOffset", "m", 0),
                    InlineOffset = new VariableNumber("vrInlineOffset", "m", 0),
                    Height = new VariableNumber("vrVerticalOffset", "m", 0),
                }
            };
            // Because this is an iterator, the Rank is built only when the result is enumerated,
            // and each enumeration yields a new instance.
            yield return rank;
        }
    }
}
