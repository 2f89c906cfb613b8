/*
 * Models an operator collection that counts and indexes operators, copies in plain operators,
 * creates empty ones with or without a given SUID, and finds them by SUID only.
 */
using System;
using System.Collections.Generic;

namespace BelviTia
{
    public interface ICNHV2SetupOperatorColl : System.Collections.IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        int Count
        {
	        get;
        }

        /// <summary>
        /// The attributes here give the indexer as 0-based and get_Entry as 1-based, so this[0] and
        /// get_Entry(1) both name the first operator.
        /// </summary>
        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SetupOperator this[int Index]
        {
	        get;
        }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2SetupOperator get_Entry(int Index);

        [System.ComponentModel.Description("Add a copy of the given operator to the collection")]
        void AddOperator(BelviTia.ICNHV2Operator oper, out BelviTia.ICNHV2SetupOperator result);

        /// <summary>
        /// foundObj is ref, so it must be assigned before the call; the return value says whether
        /// it was filled.
        /// </summary>
        [System.ComponentModel.Description("Finds the Operator object")]
        bool IsOperatorInColl(ref string SUID, ref BelviTia.ICNHV2SetupOperator foundObj);

        [System.ComponentModel.Description("Create a new empty setup operator with suid in the collection")]
        void NewSetupOperator(out BelviTia.ICNHV2SetupOperator oper, string suid);

        [System.ComponentModel.Description("Create a new empty setup operator in the collection")]
        void NewSetupOperator(out BelviTia.ICNHV2SetupOperator oper);
    }
}
