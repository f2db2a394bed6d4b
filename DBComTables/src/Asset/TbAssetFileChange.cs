/*
 * Maps one record onto typed properties backed by the inherited ExtensibleObjectBase store of
 * string values. Each setter writes under a key equal to the property name, and each getter reads
 * that key back. Text getters turn a null or empty stored value into null, while the decimal and
 * int getters turn it into 0 and otherwise parse the text with Convert. No member depends on
 * another, so properties can be set and read in any order, and the serialization constructor is
 * the only other way values arrive.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Asset
{
    [Serializable]
    public class TbAssetFileChange : ExtensibleObjectBase
    {
        public TbAssetFileChange()
        {
        }

        /// <summary>
        /// Deserialization constructor; it leaves all reading to the inherited Deserialize, so
        /// whatever that restores is what the getters below return.
        /// </summary>
        public TbAssetFileChange(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string FCode
        {
            get { if (GetValue("FCode") != null && GetValue("FCode") != "") return GetValue("FCode"); else return null; }
            set { SetValue("FCode", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string CommID
        {
            // CommID is a string here, unlike the int CommID of the receipt and bank tables, so no
            // parse happens and text such as "A1" reads back unchanged.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return GetValue("CommID"); else return null; }
            set { SetValue("CommID", value); }
        }

        public string RecordID
        {
            get { if (GetValue("RecordID") != null && GetValue("RecordID") != "") return GetValue("RecordID"); else return null; }
            set { SetValue("RecordID", value); }
        }

        public string NewDepCode
        {
            get { if (GetValue("NewDepCode") != null && GetValue("NewDepCode") != "") return GetValue("NewDepCode"); else return null; }
            set { SetValue("NewDepCode", value); }
        }

        public decimal NewAssetPrice
        {
            // The setter stores value.ToString() and the getter parses with Convert.ToDecimal,
            // both under the current culture, so 12.5m is stored as "12.5" and read back as 12.5.
            // A stored empty string reads as 0, so an unset price and a real 0 look alike.
            get { if (GetValue("NewAssetPrice") != null && GetValue("NewAssetPrice") != "") return Convert.ToDecimal(GetValue("NewAssetPrice")); else return 0; }
            set { SetValue("NewAssetPrice", value.ToString()); }
        }

        public int CanUseYears
        {
            get { if (GetValue("CanUseYears") != null && GetValue("CanUseYears") != "") return Convert.ToInt32(GetValue("CanUseYears")); else return 0; }
            set { SetValue("CanUseYears", value.ToString()); }
        }

        public int IsDamage
        {
            get { if (GetValue("IsDamage") != null && GetValue("IsDamage") != "") return Convert.ToInt32(GetValue("IsDamage")); else return 0; }
            set { SetValue("IsDamage", value.ToString()); }
        }

        public int IsStop
        {
            get { if (GetValue("IsStop") != null && GetValue("IsStop") != "") return Convert.ToInt32(GetValue("IsStop")); else return 0; }
            set { SetValue("IsStop", value.ToString()); }
        }

        public int IsCheck
        {
            get { if (GetValue("IsCheck") != null && GetValue("IsCheck") != "") return Convert.ToInt32(GetValue("IsCheck")); else return 0; }
            set { SetValue("IsCheck", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string StopUseDate
        {
            get { if (GetValue("StopUseDate") != null && GetValue("StopUseDate") != "") return GetValue("StopUseDate"); else return null; }
            set { SetValue("StopUseDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
