using System.Collections;
using BelviTia;

/// <summary>
/// The tasks of a setup field: those its field file refers to, and copies added from another card.
/// </summary>
internal class SetupTasks : DataCollectionBase<ICNHV2Task>, ICNHV2SetupTaskColl, IEnumerable
{
    protected FieldFile Native;

    public void a(FieldFile native)
    {
        Native = native;
        lo.Clear();
        if (native == null)
        {
            return;
        }
        for (int i = 0; i < native.ReferenceFiles.Count; i++)
        {
            lo.Add(new TaskSource(native.ReferenceFiles[i], null));
        }
    }

    public bool IsTaskInColl(ref string SUID, ref ICNHV2Task foundObj)
    {
        foreach (ICNHV2Task task in lo)
        {
            if (task.SUID == SUID)
            {
                foundObj = task;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The task's file is copied into the field's folder and referred to by the field file; a task
    /// the field already refers to is not added again (result stays null).
    /// </summary>
    public void AddTask(ICNHV2Task task, out ICNHV2Task result)
    {
        result = null;
        TaskFile copy = Native.AddReferenceFile(((TaskSource)task).b());
        if (copy != null)
        {
            result = new TaskSource(copy, null);
            lo.Add(result);
        }
    }
}
