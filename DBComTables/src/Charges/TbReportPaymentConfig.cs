/*
 * Exposes a set of settings as typed properties over text values held by key in the
 * ExtensibleObjectBase store. Text properties return null when nothing or an empty string is
 * stored. Integer properties return 0 in that case and otherwise parse the text with
 * Convert.ToInt32 or Convert.ToInt64. Every setter converts its value to text and hands it to
 * SetValue under the property's own name, so the getter of the same name reads it back. The flags
 * IsPiling and IsThisMonth are plain ints, with no 0/1 limit in this code.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbReportPaymentConfig : ExtensibleObjectBase
    {
        public TbReportPaymentConfig()
        {
        }

        /// <summary>
        /// Deserialization constructor: the base parameterless constructor runs implicitly, then
        /// the inherited Deserialize restores the values from info and context.
        /// </summary>
        public TbReportPaymentConfig(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // A value that is not a number, or that lies outside Int32 range, throws from
            // Convert.ToInt32 rather than falling back to 0.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CfgID
        {
            // CfgID is parsed as Int64, so "12345678901" reads back as 12345678901, a value an
            // Int32 parse would reject.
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
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public string SearchDay
        {
            // SearchDay, ChargeDay and PrintDay stay plain text: nothing here checks that they
            // hold a day number or a date, so any non-empty string passes through unchanged.
            get { if (GetValue("SearchDay") != null && GetValue("SearchDay") != "") return GetValue("SearchDay"); else return null; }
            set { SetValue("SearchDay", value); }
        }

        public string ChargeDay
        {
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
            // PagerWidth, PagerHeight and PerPage have no range check. A stored "0", an empty
            // value and a missing value all read as 0, and negative numbers pass through as they
            // are.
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
            get { if (GetValue("PerPage") != null && GetValue("PerPage") != "") return Convert.ToInt32(GetValue("PerPage")); else return 0; }
            set { SetValue("PerPage", value.ToString()); }
        }

        public int IsPiling
        {
            // Any integer is accepted here, so a stored "2" reads as 2; only a missing or empty
            // value is turned into 0.
            get { if (GetValue("IsPiling") != null && GetValue("IsPiling") != "") return Convert.ToInt32(GetValue("IsPiling")); else return 0; }
            set { SetValue("IsPiling", value.ToString()); }
        }

        public int IsThisMonth
        {
            get { if (GetValue("IsThisMonth") != null && GetValue("IsThisMonth") != "") return Convert.ToInt32(GetValue("IsThisMonth")); else return 0; }
            set { SetValue("IsThisMonth", value.ToString()); }
        }

        public string Commands
        {
            // Once the stored text is empty, the getter returns null, so an empty Commands value
            // cannot be told apart from one that was never set.
            get { if (GetValue("Commands") != null && GetValue("Commands") != "") return GetValue("Commands"); else return null; }
            set { SetValue("Commands", value); }
        }

        public string Phone
        {
            get { if (GetValue("Phone") != null && GetValue("Phone") != "") return GetValue("Phone"); else return null; }
            set { SetValue("Phone", value); }
        }

        public string SpecialNote
        {
            get { if (GetValue("SpecialNote") != null && GetValue("SpecialNote") != "") return GetValue("SpecialNote"); else return null; }
            set { SetValue("SpecialNote", value); }
        }
    }
}
