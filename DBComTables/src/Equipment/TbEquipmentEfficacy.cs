/*
 * Holds one record in the string store inherited from ExtensibleObjectBase, with keys matching the
 * property names. IID and EquipmentCode are parsed as long on each read, giving 0 for null or
 * empty. The date, content, unit, result and SQLEx values stay text, with empty reported as null.
 * Nothing here links one property to another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentEfficacy : ExtensibleObjectBase
    {
        public TbEquipmentEfficacy()
        {
        }

        public TbEquipmentEfficacy(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long EquipmentCode
        {
            // Parsed as a number, so leading zeros are lost: "007" reads as 7 and is written back
            // as "7". Text with letters, such as "A-01", throws FormatException.
            get { if (GetValue("EquipmentCode") != null && GetValue("EquipmentCode") != "") return Convert.ToInt64(GetValue("EquipmentCode")); else return 0; }
            set { SetValue("EquipmentCode", value.ToString()); }
        }

        public string EfficacyDate
        {
            // Stored as text with no date parsing, so no format is enforced on the way in or out.
            get { if (GetValue("EfficacyDate") != null && GetValue("EfficacyDate") != "") return GetValue("EfficacyDate"); else return null; }
            set { SetValue("EfficacyDate", value); }
        }

        public string EfficacyContent
        {
            get { if (GetValue("EfficacyContent") != null && GetValue("EfficacyContent") != "") return GetValue("EfficacyContent"); else return null; }
            set { SetValue("EfficacyContent", value); }
        }

        public string EfficacyUnit
        {
            get { if (GetValue("EfficacyUnit") != null && GetValue("EfficacyUnit") != "") return GetValue("EfficacyUnit"); else return null; }
            set { SetValue("EfficacyUnit", value); }
        }

        public string EfficacyResult
        {
            get { if (GetValue("EfficacyResult") != null && GetValue("EfficacyResult") != "") return GetValue("EfficacyResult"); else return null; }
            set { SetValue("EfficacyResult", value); }
        }

        public string NextDate
        {
            // Not derived from EfficacyDate; it holds only what was set, and reads as null when
            // empty.
            get { if (GetValue("NextDate") != null && GetValue("NextDate") != "") return GetValue("NextDate"); else return null; }
            set { SetValue("NextDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
