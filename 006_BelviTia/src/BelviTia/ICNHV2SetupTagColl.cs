/*
 * Declares an enumerable collection of setup tags that can be counted, indexed, searched by SUID
 * and grown. Entries come only from the collection itself, either copied from an existing tag or
 * created empty, and are returned through out parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BelviTia
{
    public interface ICNHV2SetupTagColl : IEnumerable {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        Int32 Count { get; }
        /// <summary>
        /// Going by their Description attributes, this indexer counts from 1 while get_Entry counts
        /// from 0.
        /// </summary>
        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2SetupTag this[Int32 Index] { get; }
        [System.ComponentModel.Description("Add a copy of the given Tag to the collection")]
        void AddTag(ICNHV2Tag Tag, out ICNHV2SetupTag result);
        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SetupTag get_Entry(Int32 Index); 
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        bool IsTagInColl(ref String SUID, ref ICNHV2SetupTag foundObj);
        [System.ComponentModel.Description("Create a new empty setup Tag with suid in the collection")]
        void NewSetupTag(out ICNHV2SetupTag Tag, String suid); 
        [System.ComponentModel.Description("Create a new empty setup Tag in the collection")]
        void NewSetupTag(out ICNHV2SetupTag Tag);
    }
}
