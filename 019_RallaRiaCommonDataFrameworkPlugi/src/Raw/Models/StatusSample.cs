/*
 * Sample holding a list of work states.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models
{
    public class StatusSample :SampleBase
    {
        public List<EWorkState> States { get; set; }
        /// <summary>
        /// Joins the states with ", ", e.g. two states give "A, B". A null list gives "(No
        /// States)", and an empty list gives an empty string.
        /// </summary>
        public string Status => States == null? "(No States)": string.Join(", ", States);
    }
}
