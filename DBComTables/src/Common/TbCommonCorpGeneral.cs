/*
 * Gives typed access to a keyed value store inherited from ExtensibleObjectBase, for a record with
 * an integer IID and three text fields. Each property reads and writes the base's value under a
 * key spelled like the property itself. Reads turn a missing or empty value into 0 or null, and
 * writes store numbers as their text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Common
{
    [Serializable]
    public class TbCommonCorpGeneral : ExtensibleObjectBase
    {
        public TbCommonCorpGeneral()
        {
        }

        /// <summary>
        /// Rebuilds an instance from serialized data by handing it to the base's Deserialize;
        /// nothing else is set up here.
        /// </summary>
        public TbCommonCorpGeneral(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int IID
        {
            // The value is fetched again for each check. Stored "42" reads as 42, and an unset or
            // "" value reads as 0. Text that is not an Int32, such as "  " or "abc", makes
            // Convert.ToInt32 throw.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt32(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string Title
        {
            // Empty text reads back as null, so after Title = "" the getter returns null.
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string Content
        {
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
