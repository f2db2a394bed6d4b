/*
 * Holds one warehouse record with an int ID, an organisation code, a name and code, and three int
 * flags, all kept as text in the base class. Each getter checks its key for null or empty,
 * returning 0 or null in that case, and otherwise parses it with Convert or returns the text.
 * Setters write the text form. The serialization constructor only forwards to the base class's
 * Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubWarehouse : ExtensibleObjectBase
    {
        public TbClubWarehouse()
        {
        }

        /// <summary>
        /// All restoring is left to the base class, so any field it does not supply reads as 0 or
        /// null through the getters.
        /// </summary>
        public TbClubWarehouse(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int WareHouseID
        {
            // Read as Int32; stored text outside the int range throws an OverflowException rather
            // than wrapping.
            get { if (GetValue("WareHouseID") != null && GetValue("WareHouseID") != "") return Convert.ToInt32(GetValue("WareHouseID")); else return 0; }
            set { SetValue("WareHouseID", value.ToString()); }
        }

        public string OrganCode
        {
            // Returned as stored text, with empty folded into null; nothing here checks the code
            // against other records.
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string WareHouseCode
        {
            get { if (GetValue("WareHouseCode") != null && GetValue("WareHouseCode") != "") return GetValue("WareHouseCode"); else return null; }
            set { SetValue("WareHouseCode", value); }
        }

        public string WareHouseName
        {
            get { if (GetValue("WareHouseName") != null && GetValue("WareHouseName") != "") return GetValue("WareHouseName"); else return null; }
            set { SetValue("WareHouseName", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int IsDefault
        {
            // Nothing restricts the value to 0 or 1: setting 2 stores "2" and reads back 2.
            get { if (GetValue("IsDefault") != null && GetValue("IsDefault") != "") return Convert.ToInt32(GetValue("IsDefault")); else return 0; }
            set { SetValue("IsDefault", value.ToString()); }
        }

        public int IsOrgan
        {
            // Parsed the same way as IsDefault, so a missing entry reads as 0.
            get { if (GetValue("IsOrgan") != null && GetValue("IsOrgan") != "") return Convert.ToInt32(GetValue("IsOrgan")); else return 0; }
            set { SetValue("IsOrgan", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
