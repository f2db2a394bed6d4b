/*
 * Maps one meter record onto named string fields in the inherited store, with one typed property
 * per field. Reads parse the stored text: a missing or empty field gives 0 for int, long and
 * decimal properties and null for strings. Writes store value.ToString() or the string unchanged.
 * No property is related to another; each reads and writes only its own field name.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRCustomerMeter : ExtensibleObjectBase
    {
        public TbHSPRCustomerMeter()
        {
        }

        /// <summary>
        /// Restores state only through the inherited Deserialize with the given info and context.
        /// No property is set here, so any field it leaves unset reads as 0 or null.
        /// </summary>
        public TbHSPRCustomerMeter(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID is parsed as a 32-bit int, so a stored string above 2147483647 makes
            // Convert.ToInt32 throw OverflowException, whereas MeterID and RoomID take 64-bit
            // values.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long MeterID
        {
            get { if (GetValue("MeterID") != null && GetValue("MeterID") != "") return Convert.ToInt64(GetValue("MeterID")); else return 0; }
            set { SetValue("MeterID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public int MeterType
        {
            get { if (GetValue("MeterType") != null && GetValue("MeterType") != "") return Convert.ToInt32(GetValue("MeterType")); else return 0; }
            set { SetValue("MeterType", value.ToString()); }
        }

        public string MeterSign
        {
            get { if (GetValue("MeterSign") != null && GetValue("MeterSign") != "") return GetValue("MeterSign"); else return null; }
            set { SetValue("MeterSign", value); }
        }

        public string MeterName
        {
            // Assigning "" stores the empty string, yet the getter turns it into null, so an empty
            // name and a never-set name read the same.
            get { if (GetValue("MeterName") != null && GetValue("MeterName") != "") return GetValue("MeterName"); else return null; }
            set { SetValue("MeterName", value); }
        }

        public int IsReverse
        {
            // IsReverse and IsDelete are plain ints with no range check: a stored "2" reads as 2,
            // and an absent field reads as 0, the same as an explicit 0.
            get { if (GetValue("IsReverse") != null && GetValue("IsReverse") != "") return Convert.ToInt32(GetValue("IsReverse")); else return 0; }
            set { SetValue("IsReverse", value.ToString()); }
        }

        public decimal InitAmount
        {
            // Both value.ToString() and Convert.ToDecimal use the current culture, so 1.5m stored
            // under one culture parses back to 1.5 only if it is read under a culture with the
            // same decimal separator.
            get { if (GetValue("InitAmount") != null && GetValue("InitAmount") != "") return Convert.ToDecimal(GetValue("InitAmount")); else return 0; }
            set { SetValue("InitAmount", value.ToString()); }
        }

        public long StanID
        {
            get { if (GetValue("StanID") != null && GetValue("StanID") != "") return Convert.ToInt64(GetValue("StanID")); else return 0; }
            set { SetValue("StanID", value.ToString()); }
        }

        public decimal Ratio
        {
            get { if (GetValue("Ratio") != null && GetValue("Ratio") != "") return Convert.ToDecimal(GetValue("Ratio")); else return 0; }
            set { SetValue("Ratio", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string MeterTabClass
        {
            get { if (GetValue("MeterTabClass") != null && GetValue("MeterTabClass") != "") return GetValue("MeterTabClass"); else return null; }
            set { SetValue("MeterTabClass", value); }
        }

        public string MeterBoxID
        {
            get { if (GetValue("MeterBoxID") != null && GetValue("MeterBoxID") != "") return GetValue("MeterBoxID"); else return null; }
            set { SetValue("MeterBoxID", value); }
        }
    }
}
