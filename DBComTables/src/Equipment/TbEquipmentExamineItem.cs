/*
 * Holds one record as named text values in the ExtensibleObjectBase store, with typed properties
 * keyed by their own names. Missing or empty text reads as 0 for numbers and null for strings;
 * other numeric text goes through Convert and throws if it does not parse.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentExamineItem : ExtensibleObjectBase
    {
        public TbEquipmentExamineItem()
        {
        }

        public TbEquipmentExamineItem(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Stored "7" reads as 7; missing or empty reads 0.
        /// </summary>
        public long ItemID
        {
            get { if (GetValue("ItemID") != null && GetValue("ItemID") != "") return Convert.ToInt64(GetValue("ItemID")); else return 0; }
            set { SetValue("ItemID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// Parsed with Convert.ToInt32, so unlike ItemID, text beyond the Int32 range throws
        /// OverflowException.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string ItemName
        {
            get { if (GetValue("ItemName") != null && GetValue("ItemName") != "") return GetValue("ItemName"); else return null; }
            set { SetValue("ItemName", value); }
        }

        public string ExaminePlace
        {
            get { if (GetValue("ExaminePlace") != null && GetValue("ExaminePlace") != "") return GetValue("ExaminePlace"); else return null; }
            set { SetValue("ExaminePlace", value); }
        }

        /// <summary>
        /// Free text; an empty value reads back as null.
        /// </summary>
        public string ExamineRequest
        {
            get { if (GetValue("ExamineRequest") != null && GetValue("ExamineRequest") != "") return GetValue("ExamineRequest"); else return null; }
            set { SetValue("ExamineRequest", value); }
        }
    }
}
