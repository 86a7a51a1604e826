/*
 * Orders FileEntry objects for non-generic sorts, with the DeviceState passed to the constructor
 * choosing the key and direction. Warning and Faulted compare FileDateTime ascending and
 * descending, Unknown and Initializing compare FileName ascending and descending, and Ready and
 * Busy compare FileSize ascending and descending. Any other state reports every pair as equal.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Dialogs
{
    public class FileSortComparer : IComparer
    {
        private DeviceState Order;

        public FileSortComparer(DeviceState eOrder)
        {          
            Order = eOrder;
        }

        public int Compare(Object A, Object B)
        {
            // Both arguments must be FileEntry; anything else makes the cast throw
            // InvalidCastException.
            FileEntry FileA = (FileEntry)A;
            FileEntry FileB = (FileEntry)B;
            DeviceState eOrder = Order;

            if (eOrder == DeviceState.Warning)
            {
                return DateTime.Compare(Convert.ToDateTime(FileA.FileDateTime), Convert.ToDateTime(FileB.FileDateTime));
            }            
            else if (eOrder == DeviceState.Faulted)
            {
                // Same date comparison as Warning with the sign flipped, so the newest entries
                // come first.
                return -DateTime.Compare(Convert.ToDateTime(FileA.FileDateTime), Convert.ToDateTime(FileB.FileDateTime));
            }            
            else if (eOrder == DeviceState.Unknown)
            {
                // Culture-sensitive comparison that considers case, since ignoreCase is false.
                return string.Compare(FileA.FileName, FileB.FileName, false);
            }            
            else if (eOrder == DeviceState.Initializing)
            {
                return -string.Compare(FileA.FileName, FileB.FileName, false);
            }            
            else if (eOrder == DeviceState.Ready || eOrder == DeviceState.Busy)
            {
                // Sizes are parsed as Int64, so files larger than 2 GB compare correctly.
                long nFileASize = Convert.ToInt64(FileA.FileSize);
                long nFileBSize = Convert.ToInt64(FileB.FileSize);

                int nResult = 0;
                // A manual three-way result lets Busy simply negate it: sizes 10 and 20 give -1
                // for Ready and 1 for Busy.
                if (nFileASize < nFileBSize)
                {
                    nResult = -1;
                }
                else if (nFileASize > nFileBSize)
                {
                    nResult = 1;
                }

                if (eOrder == DeviceState.Busy)
                {
                    nResult = -nResult;
                }

                return nResult;
            }
            else
            {
                return 0;
            }
        }
    }
}
