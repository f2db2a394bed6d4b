/*
 * Wraps a record of named string entries in typed properties, all delegating to the base class's
 * GetValue and SetValue under a key equal to the property name. Sort and CorpStanID are parsed
 * with Convert on each read and read as 0 when empty. Every other property is text that reads as
 * null when empty. CommIDs and CommNames are single strings, so any list they hold is packed and
 * unpacked by callers, not here.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Management
{
    [Serializable]
    public class TbManagementService : ExtensibleObjectBase
    {
        public TbManagementService()
        {
        }

        /// <summary>
        /// The serialization runtime uses this signature to rebuild the object. The stored values
        /// come back through the base class's Deserialize.
        /// </summary>
        public TbManagementService(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string ServiceCode
        {
            get { if (GetValue("ServiceCode") != null && GetValue("ServiceCode") != "") return GetValue("ServiceCode"); else return null; }
            set { SetValue("ServiceCode", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        /// <summary>
        /// Text, not a number: returned exactly as stored, and an empty entry reads as null.
        /// </summary>
        public string CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return GetValue("CommID"); else return null; }
            set { SetValue("CommID", value); }
        }

        /// <summary>
        /// Parsed as Int32 on each read. An unset entry reads as 0, the same as an explicit 0, so
        /// records without a Sort value tie with those set to 0.
        /// </summary>
        public int Sort
        {
            get { if (GetValue("Sort") != null && GetValue("Sort") != "") return Convert.ToInt32(GetValue("Sort")); else return 0; }
            set { SetValue("Sort", value.ToString()); }
        }

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public string ServiceName
        {
            get { if (GetValue("ServiceName") != null && GetValue("ServiceName") != "") return GetValue("ServiceName"); else return null; }
            set { SetValue("ServiceName", value); }
        }

        public string Adv
        {
            get { if (GetValue("Adv") != null && GetValue("Adv") != "") return GetValue("Adv"); else return null; }
            set { SetValue("Adv", value); }
        }

        public string Intro
        {
            get { if (GetValue("Intro") != null && GetValue("Intro") != "") return GetValue("Intro"); else return null; }
            set { SetValue("Intro", value); }
        }

        /// <summary>
        /// Start and end dates are independent strings. Nothing here parses them or checks that the
        /// end follows the start.
        /// </summary>
        public string ServiceStartDate
        {
            get { if (GetValue("ServiceStartDate") != null && GetValue("ServiceStartDate") != "") return GetValue("ServiceStartDate"); else return null; }
            set { SetValue("ServiceStartDate", value); }
        }

        public string ServiceEndDate
        {
            get { if (GetValue("ServiceEndDate") != null && GetValue("ServiceEndDate") != "") return GetValue("ServiceEndDate"); else return null; }
            set { SetValue("ServiceEndDate", value); }
        }

        /// <summary>
        /// Parsed with Convert.ToInt64, so text that is not a whole number throws FormatException
        /// on read rather than defaulting to 0.
        /// </summary>
        public long CorpStanID
        {
            get { if (GetValue("CorpStanID") != null && GetValue("CorpStanID") != "") return Convert.ToInt64(GetValue("CorpStanID")); else return 0; }
            set { SetValue("CorpStanID", value.ToString()); }
        }

        public string CostUnit
        {
            get { if (GetValue("CostUnit") != null && GetValue("CostUnit") != "") return GetValue("CostUnit"); else return null; }
            set { SetValue("CostUnit", value); }
        }

        public string ServiceTel
        {
            get { if (GetValue("ServiceTel") != null && GetValue("ServiceTel") != "") return GetValue("ServiceTel"); else return null; }
            set { SetValue("ServiceTel", value); }
        }

        /// <summary>
        /// Held as plain text, with no lookup or validation against any supplier record in this
        /// class.
        /// </summary>
        public string SupplierCode
        {
            get { if (GetValue("SupplierCode") != null && GetValue("SupplierCode") != "") return GetValue("SupplierCode"); else return null; }
            set { SetValue("SupplierCode", value); }
        }

        public string ServiceUrl
        {
            get { if (GetValue("ServiceUrl") != null && GetValue("ServiceUrl") != "") return GetValue("ServiceUrl"); else return null; }
            set { SetValue("ServiceUrl", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        /// <summary>
        /// ServiceState and IsPublish are text values returned as stored; only an empty value is
        /// changed, to null.
        /// </summary>
        public string ServiceState
        {
            get { if (GetValue("ServiceState") != null && GetValue("ServiceState") != "") return GetValue("ServiceState"); else return null; }
            set { SetValue("ServiceState", value); }
        }

        public string IsPublish
        {
            get { if (GetValue("IsPublish") != null && GetValue("IsPublish") != "") return GetValue("IsPublish"); else return null; }
            set { SetValue("IsPublish", value); }
        }

        /// <summary>
        /// One string holds the whole set. CommIDs and CommNames are separate entries, so keeping
        /// their items aligned is up to the code that writes them.
        /// </summary>
        public string CommIDs
        {
            get { if (GetValue("CommIDs") != null && GetValue("CommIDs") != "") return GetValue("CommIDs"); else return null; }
            set { SetValue("CommIDs", value); }
        }

        public string CommNames
        {
            get { if (GetValue("CommNames") != null && GetValue("CommNames") != "") return GetValue("CommNames"); else return null; }
            set { SetValue("CommNames", value); }
        }
    }
}
