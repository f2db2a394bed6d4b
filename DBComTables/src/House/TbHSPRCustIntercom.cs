/*
 * Exposes an ExtensibleObjectBase entry set as typed properties. Three Int64 and two Int32
 * properties parse stored text and give 0 for a null or empty entry, and the string properties
 * give null. CommID here is read as Int64 rather than Int32.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRCustIntercom : ExtensibleObjectBase
    {
        public TbHSPRCustIntercom()
        {
        }

        /// <summary>
        /// Leaves restoring all entries to the base Deserialize during runtime deserialization.
        /// </summary>
        public TbHSPRCustIntercom(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IntercomID
        {
            get { if (GetValue("IntercomID") != null && GetValue("IntercomID") != "") return Convert.ToInt64(GetValue("IntercomID")); else return 0; }
            set { SetValue("IntercomID", value.ToString()); }
        }

        public long CommID
        {
            // Read with Convert.ToInt64, so a CommID above 2147483647 loads here but would
            // overflow in classes that read CommID as Int32, such as TbHSPRCustomer.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string IntercomTitle
        {
            get { if (GetValue("IntercomTitle") != null && GetValue("IntercomTitle") != "") return GetValue("IntercomTitle"); else return null; }
            set { SetValue("IntercomTitle", value); }
        }

        public string IntercomContent
        {
            get { if (GetValue("IntercomContent") != null && GetValue("IntercomContent") != "") return GetValue("IntercomContent"); else return null; }
            set { SetValue("IntercomContent", value); }
        }

        public long IntercomTypeID
        {
            // IntercomTypeID is an Int64 like IntercomTypeID in TbHSPRCustIntercomType; no lookup
            // or existence check happens here.
            get { if (GetValue("IntercomTypeID") != null && GetValue("IntercomTypeID") != "") return Convert.ToInt64(GetValue("IntercomTypeID")); else return 0; }
            set { SetValue("IntercomTypeID", value.ToString()); }
        }

        public string IntercomImgURL
        {
            // Returned as text exactly as stored; neither accessor parses or validates a URL.
            get { if (GetValue("IntercomImgURL") != null && GetValue("IntercomImgURL") != "") return GetValue("IntercomImgURL"); else return null; }
            set { SetValue("IntercomImgURL", value); }
        }

        public string Remark
        {
            get { if (GetValue("Remark") != null && GetValue("Remark") != "") return GetValue("Remark"); else return null; }
            set { SetValue("Remark", value); }
        }

        public int IsPerson
        {
            // IsPerson is returned as an Int32, not a bool, and "0" and an absent entry both read
            // as 0.
            get { if (GetValue("IsPerson") != null && GetValue("IsPerson") != "") return Convert.ToInt32(GetValue("IsPerson")); else return 0; }
            set { SetValue("IsPerson", value.ToString()); }
        }

        public string IssueDate
        {
            // IssueDate is kept as text and the accessors neither parse nor format it, so sorting
            // these values as strings compares characters, not dates.
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public int IsDelete
        {
            // A stored "true" would throw FormatException here, because Convert.ToInt32 accepts
            // only integer text.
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
