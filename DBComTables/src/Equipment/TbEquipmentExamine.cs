/*
 * Holds one record as named text values in the ExtensibleObjectBase store, with typed properties
 * that use their own names as keys. Missing or empty text reads as 0 or null; other numeric text
 * is converted with Convert.ToInt64.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentExamine : ExtensibleObjectBase
    {
        public TbEquipmentExamine()
        {
        }

        public TbEquipmentExamine(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ExamineID
        {
            get { if (GetValue("ExamineID") != null && GetValue("ExamineID") != "") return Convert.ToInt64(GetValue("ExamineID")); else return 0; }
            set { SetValue("ExamineID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// TbEquipmentExamineItem has an ItemID of the same name, key and long type.
        /// </summary>
        public long ItemID
        {
            get { if (GetValue("ItemID") != null && GetValue("ItemID") != "") return Convert.ToInt64(GetValue("ItemID")); else return 0; }
            set { SetValue("ItemID", value.ToString()); }
        }

        /// <summary>
        /// Kept as text and returned unchanged, or null when empty.
        /// </summary>
        public string KeepWatchDate
        {
            get { if (GetValue("KeepWatchDate") != null && GetValue("KeepWatchDate") != "") return GetValue("KeepWatchDate"); else return null; }
            set { SetValue("KeepWatchDate", value); }
        }

        public string ExaminePer
        {
            get { if (GetValue("ExaminePer") != null && GetValue("ExaminePer") != "") return GetValue("ExaminePer"); else return null; }
            set { SetValue("ExaminePer", value); }
        }
    }
}
