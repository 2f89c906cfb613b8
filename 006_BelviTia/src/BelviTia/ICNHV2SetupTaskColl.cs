/*
 * Declares an enumerable, read-only view of tasks that supports counting, positional lookup,
 * search by SUID and adding a copy of a task.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BelviTia
{
    public interface ICNHV2SetupTaskColl : IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        Int32 Count { get; }

        /// <summary>
        /// By their Description attributes, this indexer counts from 0 while get_Entry counts from
        /// 1, so the same number can select different tasks.
        /// </summary>
        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2Task this[Int32 Index] { get; }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2Task get_Entry(Int32 Index);

        [System.ComponentModel.Description("Signals and finds the Container object")]
        bool IsTaskInColl(ref String SUID,ref ICNHV2Task foundObj);

        [System.ComponentModel.Description("Add a copy of the given task to the collection")]
        void AddTask(ICNHV2Task task, out ICNHV2Task result);
    }
}
