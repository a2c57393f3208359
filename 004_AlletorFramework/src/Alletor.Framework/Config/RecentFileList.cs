/*
 * Fixed list of eight recent file paths, most recent first, with empty strings marking free slots.
 * Entries load from the registry on construction, one value per slot named RecentFile1 to
 * RecentFile8, and are written back only by WriteList.
 */
using System;
using System.Collections.Generic;

namespace Alletor.Framework.Config
{
    internal class RecentFileList
    {
        private List<string> arrayNames = new List<string>();
        private const string RECENT_FILELIST_KEY = "RecentFileList";
        private int arraySize = 8;

        public RecentFileList()
        {
            arrayNames = new List<string>(arraySize);
            for (int i = 0; i < arraySize; i++)
                arrayNames.Add(string.Empty);

            ReadList();
        }

        /// <summary>
        /// Moves an existing entry, or inserts a new one, at the front: e.g. [a,b,c] add c gives
        /// [c,a,b], and a new path shifts everything down and drops the eighth. The last slot is
        /// never compared, since it is overwritten either way.
        /// </summary>
        public void Add(string pathName)
        {
            int index = 0;
            for (; index < arraySize - 1; index++)
            {
                if (arrayNames[index].CompareTo(pathName) == 0)
                    break;
            }

            while (index > 0)
            {
                arrayNames[index] = arrayNames[index - 1];
                index--;
            }

            arrayNames[0] = pathName;
        }

        private void ReadList()
        {
            for (int i = 0; i < arraySize; i++)
            {
                string key = string.Format("RecentFile{0}", i + 1);
                arrayNames[i] = Profile.ReadString(WinformsApplication.ApplicationName, RECENT_FILELIST_KEY, key, string.Empty);
            }
        }

        public List<string> All
        {
            get
            {
                List<string> values = new List<string>();
                for (int i = 0; i < arraySize; i++)
                {
                    if (!string.IsNullOrEmpty(arrayNames[i]))
                        values.Add(arrayNames[i]);
                }
                return values;
            }
        }

        /// <summary>
        /// Blanks the first match in place without closing the gap; All skips blank slots.
        /// </summary>
        public void Remove(string pathName)
        {
            for (int index = 0; index < arraySize; index++)
            {
                if (arrayNames[index].CompareTo(pathName) == 0)
                {
                    arrayNames[index] = string.Empty;
                    return;
                }
            }
        }

        /// <summary>
        /// Shifts later entries up one place and empties the last slot, e.g. removing index 1 from
        /// [a,b,c] gives [a,c].
        /// </summary>
        public void Remove(int index)
        {
            arrayNames[index] = string.Empty;
            while (index < arraySize - 1)
            {
                arrayNames[index] = arrayNames[index + 1];
                index++;
            }
            arrayNames[index] = string.Empty;
        }

        public void WriteList()
        {
            for (int i = 0; i < arraySize; i++)
            {
                string key = string.Format("RecentFile{0}", i + 1);
                Profile.WriteString(WinformsApplication.ApplicationName, RECENT_FILELIST_KEY, key, arrayNames[i]);
            }
        }
    }
}
