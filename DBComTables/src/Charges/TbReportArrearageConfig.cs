/*
 * Holds one report layout setting as text entries in the base class's store, with typed properties
 * for ids, text fields and page sizes. Getters return 0 or null when an entry is missing or empty
 * and otherwise convert with Convert.ToInt32 or ToInt64 or return the text. Setters store numbers
 * as their ToString text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbReportArrearageConfig : ExtensibleObjectBase
    {
        public TbReportArrearageConfig()
        {
        }

        public TbReportArrearageConfig(SerializationInfo info, StreamingContext context)
        {
            // Passes the serialization data to the base's Deserialize; nothing else is set up.
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CfgID
        {
            get { if (GetValue("CfgID") != null && GetValue("CfgID") != "") return Convert.ToInt64(GetValue("CfgID")); else return 0; }
            set { SetValue("CfgID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string Content
        {
            // Stored as one string and not interpreted here; empty reads back as null.
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public string ChargeDay
        {
            // ChargeDay and PrintDay are text, not numbers, so no range check applies and any
            // string is accepted.
            get { if (GetValue("ChargeDay") != null && GetValue("ChargeDay") != "") return GetValue("ChargeDay"); else return null; }
            set { SetValue("ChargeDay", value); }
        }

        public string PrintDay
        {
            get { if (GetValue("PrintDay") != null && GetValue("PrintDay") != "") return GetValue("PrintDay"); else return null; }
            set { SetValue("PrintDay", value); }
        }

        public string PagerType
        {
            get { if (GetValue("PagerType") != null && GetValue("PagerType") != "") return GetValue("PagerType"); else return null; }
            set { SetValue("PagerType", value); }
        }

        public int PagerWidth
        {
            // PagerWidth and PagerHeight read as 0 when unset, so a caller using them for sizes
            // must handle 0.
            get { if (GetValue("PagerWidth") != null && GetValue("PagerWidth") != "") return Convert.ToInt32(GetValue("PagerWidth")); else return 0; }
            set { SetValue("PagerWidth", value.ToString()); }
        }

        public int PagerHeight
        {
            get { if (GetValue("PagerHeight") != null && GetValue("PagerHeight") != "") return Convert.ToInt32(GetValue("PagerHeight")); else return 0; }
            set { SetValue("PagerHeight", value.ToString()); }
        }

        public int PerPage
        {
            // A missing or empty entry gives 0, not a default page size. Code dividing by PerPage
            // has to treat 0 itself.
            get { if (GetValue("PerPage") != null && GetValue("PerPage") != "") return Convert.ToInt32(GetValue("PerPage")); else return 0; }
            set { SetValue("PerPage", value.ToString()); }
        }
    }
}
