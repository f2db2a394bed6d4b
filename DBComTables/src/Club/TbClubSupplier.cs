/*
 * Wraps one supplier record as properties over the inherited string key/value store, one key per
 * property name. Contact details and the supplier name stay as raw text, with empty reading back
 * as null. The id is parsed as long and the two flags as int, reading 0 when missing or empty. No
 * property fills in or checks another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubSupplier : ExtensibleObjectBase
    {
        public TbClubSupplier()
        {
        }

        public TbClubSupplier(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Read with Convert.ToInt64, so ids above the int range parse here; TbClubReceipt reads
        /// its SupplierID as int.
        /// </summary>
        public long SupplierID
        {
            get { if (GetValue("SupplierID") != null && GetValue("SupplierID") != "") return Convert.ToInt64(GetValue("SupplierID")); else return 0; }
            set { SetValue("SupplierID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string SupplierName
        {
            get { if (GetValue("SupplierName") != null && GetValue("SupplierName") != "") return GetValue("SupplierName"); else return null; }
            set { SetValue("SupplierName", value); }
        }

        /// <summary>
        /// Stored independently of SupplierName; nothing here derives it from the name, so it stays
        /// null until set.
        /// </summary>
        public string SupplierSpell
        {
            get { if (GetValue("SupplierSpell") != null && GetValue("SupplierSpell") != "") return GetValue("SupplierSpell"); else return null; }
            set { SetValue("SupplierSpell", value); }
        }

        public string ContactName
        {
            get { if (GetValue("ContactName") != null && GetValue("ContactName") != "") return GetValue("ContactName"); else return null; }
            set { SetValue("ContactName", value); }
        }

        public string ContactTel
        {
            get { if (GetValue("ContactTel") != null && GetValue("ContactTel") != "") return GetValue("ContactTel"); else return null; }
            set { SetValue("ContactTel", value); }
        }

        public string ContactAddress
        {
            get { if (GetValue("ContactAddress") != null && GetValue("ContactAddress") != "") return GetValue("ContactAddress"); else return null; }
            set { SetValue("ContactAddress", value); }
        }

        /// <summary>
        /// A per-record int with no check across suppliers, so any number of records can hold 1 at
        /// once.
        /// </summary>
        public int IsDefault
        {
            get { if (GetValue("IsDefault") != null && GetValue("IsDefault") != "") return Convert.ToInt32(GetValue("IsDefault")); else return 0; }
            set { SetValue("IsDefault", value.ToString()); }
        }

        /// <summary>
        /// Reads 0 both when never set and when 0 was stored.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
