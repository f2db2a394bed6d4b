/*
 * Wraps a check item record in typed properties over the inherited name-value store. CheckID is
 * parsed as long and IsDelete as int, with missing or empty text read as 0. The name and memo are
 * text that reads as null when missing or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentCorpCheckItems : ExtensibleObjectBase
    {
        public TbEquipmentCorpCheckItems()
        {
        }

        /// <summary>
        /// Delegates serialization restore to the inherited Deserialize.
        /// </summary>
        public TbEquipmentCorpCheckItems(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Convert.ToInt64 handles "9000000000" without overflow. Values beyond the long range
        /// throw OverflowException.
        /// </summary>
        public long CheckID
        {
            get { if (GetValue("CheckID") != null && GetValue("CheckID") != "") return Convert.ToInt64(GetValue("CheckID")); else return 0; }
            set { SetValue("CheckID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string CheckItemName
        {
            get { if (GetValue("CheckItemName") != null && GetValue("CheckItemName") != "") return GetValue("CheckItemName"); else return null; }
            set { SetValue("CheckItemName", value); }
        }

        public string CheckItemMemo
        {
            get { if (GetValue("CheckItemMemo") != null && GetValue("CheckItemMemo") != "") return GetValue("CheckItemMemo"); else return null; }
            set { SetValue("CheckItemMemo", value); }
        }

        /// <summary>
        /// Not limited to 0 and 1, so a stored "3" reads as 3.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
