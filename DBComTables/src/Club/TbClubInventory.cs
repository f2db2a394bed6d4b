/*
 * Stores a record's columns as text in the inherited keyed store and exposes them as typed
 * properties. Getters map a null or empty stored value to 0 or null; otherwise they convert with
 * Convert.ToInt64 or Convert.ToInt32, or return the text. Setters write numbers back with
 * ToString. The two constructors create an empty record or refill one from serialized data.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    /// <summary>
    /// The key string passed to GetValue and SetValue is the only link between a property and its
    /// stored value, so a getter and its setter must use the same text.
    /// </summary>
    [Serializable]
    public class TbClubInventory : ExtensibleObjectBase
    {
        public TbClubInventory()
        {
        }

        /// <summary>
        /// Used when the object is deserialized; the inherited Deserialize restores the stored
        /// values, and the properties then read them with the same empty-to-default rules.
        /// </summary>
        public TbClubInventory(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InventoryId
        {
            get { if (GetValue("InventoryId") != null && GetValue("InventoryId") != "") return Convert.ToInt64(GetValue("InventoryId")); else return 0; }
            set { SetValue("InventoryId", value.ToString()); }
        }

        /// <summary>
        /// Stored text "3" reads back as 3; text with a fraction such as "3.5" makes
        /// Convert.ToInt64 throw FormatException instead of rounding.
        /// </summary>
        public long InventoryType
        {
            get { if (GetValue("InventoryType") != null && GetValue("InventoryType") != "") return Convert.ToInt64(GetValue("InventoryType")); else return 0; }
            set { SetValue("InventoryType", value.ToString()); }
        }

        public long WareHouseID
        {
            get { if (GetValue("WareHouseID") != null && GetValue("WareHouseID") != "") return Convert.ToInt64(GetValue("WareHouseID")); else return 0; }
            set { SetValue("WareHouseID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// Kept as text rather than a number, so leading zeros in a value like "007" survive a
        /// round trip that a numeric property would drop.
        /// </summary>
        public string InventoryNum
        {
            get { if (GetValue("InventoryNum") != null && GetValue("InventoryNum") != "") return GetValue("InventoryNum"); else return null; }
            set { SetValue("InventoryNum", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// No date parsing is done, so ordering or comparing these values as dates is left to
        /// callers.
        /// </summary>
        public string InventoryDate
        {
            get { if (GetValue("InventoryDate") != null && GetValue("InventoryDate") != "") return GetValue("InventoryDate"); else return null; }
            set { SetValue("InventoryDate", value); }
        }

        public string RegDate
        {
            get { if (GetValue("RegDate") != null && GetValue("RegDate") != "") return GetValue("RegDate"); else return null; }
            set { SetValue("RegDate", value); }
        }

        public string AssassinsName
        {
            get { if (GetValue("AssassinsName") != null && GetValue("AssassinsName") != "") return GetValue("AssassinsName"); else return null; }
            set { SetValue("AssassinsName", value); }
        }

        public string MonitorName
        {
            get { if (GetValue("MonitorName") != null && GetValue("MonitorName") != "") return GetValue("MonitorName"); else return null; }
            set { SetValue("MonitorName", value); }
        }

        public string CheckUserCode
        {
            get { if (GetValue("CheckUserCode") != null && GetValue("CheckUserCode") != "") return GetValue("CheckUserCode"); else return null; }
            set { SetValue("CheckUserCode", value); }
        }

        public int IsCheck
        {
            // Read as a whole number with 0 for missing or empty text, so an unset flag and one
            // explicitly set to 0 look the same.
            get { if (GetValue("IsCheck") != null && GetValue("IsCheck") != "") return Convert.ToInt32(GetValue("IsCheck")); else return 0; }
            set { SetValue("IsCheck", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int IsOrgan
        {
            get { if (GetValue("IsOrgan") != null && GetValue("IsOrgan") != "") return Convert.ToInt32(GetValue("IsOrgan")); else return 0; }
            set { SetValue("IsOrgan", value.ToString()); }
        }

        public string Mark
        {
            get { if (GetValue("Mark") != null && GetValue("Mark") != "") return GetValue("Mark"); else return null; }
            set { SetValue("Mark", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
