/*
 * Declares a read-only, enumerable collection of tasks with a count, positional lookup and search
 * by SUID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviTia
{
    public interface ICNHV2TaskColl : IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        Int32 Count { get; }

        /// <summary>
        /// By the Description attributes this indexer counts from 0 and get_Entry from 1.
        /// </summary>
        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2Task this[Int32 Index] { get; }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2Task get_Entry(Int32 Index);

        /// <summary>
        /// Both arguments are ref and must be assigned before the call; foundObj can be replaced
        /// with the match.
        /// </summary>
        [System.ComponentModel.Description("Finds the Task in the collection if it exists")]
        bool IsTaskInColl(ref String SUID, ref ICNHV2Task foundObj);
    }
}
