/*
 * Reuses ResourceInfo's fields for per-CPU thread statistics: iStatus holds the CPU id, iRefCount
 * the executed task count and fLastUsed the workload. ReadFromStream reads the base record without
 * dependents, then treats the dependent count as the number of task entries, each a name followed
 * by a count. Add folds another thread's counts into this one, placing each task's count at the
 * index of the list column whose header text matches the task name. This lets a summary record,
 * made with CPU id uint.MaxValue and named "Summary", total all threads per column.
 */
using System.IO;
using System.Collections;

namespace vResourceViewer.Classes
{
    public class ThreadResourceInfo : ResourceInfo
    {
        public ThreadResourceInfo(uint iCPUId)
        {
            if (iCPUId == uint.MaxValue)
                Name = "Summary";

            CPUId = iCPUId;
        }


        public ThreadResourceInfo()
        {
        }

        public uint CPUId
        {
            get { return iStatus; }
            set { iStatus = value; }
        }

        public int ExecutedTaskCount
        {
            get { return iRefCount; }
            set { iRefCount = value; }
        }

        public float WorkLoad
        {
            get { return fLastUsed; }
            set { fLastUsed = value; }
        }

        public string[] taskNames;
        public int[] taskExecutedCounts;
        /// <summary>
        /// Per-column totals filled by Add and indexed like columnList; the array grows on demand.
        /// </summary>
        public int[] taskIndexedCounts;

        public void Add(ThreadResourceInfo other, ArrayList columnList)
        {
            // The task total is summed even when the other record has no task names.
            ExecutedTaskCount += other.ExecutedTaskCount;

            if (other.taskNames == null) return;

            for (int c = 0; c < other.taskNames.Length; c++)
            {
                int iNdx = -1;

                // A linear search by header text; tasks with no matching column are dropped.
                for (int i=0; i<columnList.Count; i++)
                {
                    if (((System.Windows.Forms.ColumnHeader)columnList[i]).Text == other.taskNames[c])
                    {
                        iNdx = i;
                        break;
                    }
                }

                if (iNdx >= 0)
                {
                    // The array grows to iNdx + 1 and keeps old totals; length 2 with a match at
                    // column 4 gives length 5, with slots 2 and 3 left at zero.
                    if (taskIndexedCounts == null)
                    {
                        taskIndexedCounts = new int[iNdx + 1];
                    }
                    else if (taskIndexedCounts.Length <= iNdx)
                    {
                        int[] newArray = taskIndexedCounts;

                        taskIndexedCounts = new int[iNdx + 1];

                        for (int i = 0; i < newArray.Length; i++)
                        {
                            taskIndexedCounts[i] = newArray[i];
                        }
                    }

                    taskIndexedCounts[iNdx] += other.taskExecutedCounts[c];
                }
            }
        }

        public override void ReadFromStream(BinaryReader r, bool bReadDependent)
        {
            // Passes false because in this layout the dependent count is followed by task entries,
            // not 8-byte IDs.
            base.ReadFromStream(r, false);

            taskNames = null;
            taskExecutedCounts = null;
           
            int iCount = iDependentCount;

            if (iCount > 0)
            {
                // each task entry holds at least a string terminator and a count
                if ((long)iCount * (1 + sizeof(int)) > r.BaseStream.Length - r.BaseStream.Position)
                    throw new InvalidDataException("Task count exceeds the record data.");

                taskNames = new string[iCount];
                taskExecutedCounts = new int[iCount];
                
                for (int c=0; c<iDependentCount; c++)
                {
                    taskNames[c] = ResourceInfo.HelperReadString(r);
                    taskExecutedCounts[c] = r.ReadInt32();
                }
            }   
        }
    }
}
