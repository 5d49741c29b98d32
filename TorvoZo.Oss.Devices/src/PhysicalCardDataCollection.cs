/*
 * Collection of PhysicalCardData with bulk-add overloads and text output that puts each item's
 * string on its own line.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
namespace TorvoZo.Oss.Devices
{
    [Serializable()]
    public class PhysicalCardDataCollection: Collection<PhysicalCardData>
    {
        /// <summary>
        /// Adds the array's items in order, duplicates included.
        /// </summary>
        public void AddRange(PhysicalCardData[] value)
        {
            for(int i = 0; i < value.Length; ++i)
            {
                Add(value[i]);
            }
        }
        /// <summary>
        /// Adds the items; with <paramref name="skipContained"/> those already in the collection are
        /// left out.
        /// </summary>
        public void AddRange(Collection<PhysicalCardData> items, bool skipContained)
        {
            foreach(PhysicalCardData cd in items)
            {
                // Contains also sees items added earlier in this same call, so with skipContained
                // duplicates inside items are dropped too; each check scans the whole collection.
                if(!skipContained || !Contains(cd))
                {
                    Add(cd);
                }
            }
        }
        /// <summary>
        /// Adds every item, with no check for ones already present.
        /// </summary>
        public void AddRange(Collection<PhysicalCardData> items)
        {
            foreach(PhysicalCardData cd in items)
            {
                Add(cd);
            }
        }
        /// <summary>
        /// Each item ends with a line break, and an empty collection gives an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder rc = new StringBuilder();
            foreach(PhysicalCardData pcd in this)
            {
                rc.AppendLine(pcd.ToString());
            }
            return rc.ToString();
        }
        public string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder();
            foreach(PhysicalCardData pcd in this)
            {
                sb.AppendLine(pcd.ToExtendedString());
            }
            return sb.ToString();
        }
    }
}
