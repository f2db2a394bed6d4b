/*
 * Holds one record of the inherited key-value store behind typed properties, each reading and
 * writing the string under its own name. Almost everything is text, including CommID and the times
 * OverTime and OutTime, so those values are returned as stored without parsing. Money is the one
 * numeric property. Its decimal is converted to text on set and parsed back on each get, with an
 * absent or empty value giving 0.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRTemporaryCarPrecostsDetail : ExtensibleObjectBase
    {
        public TbHSPRTemporaryCarPrecostsDetail()
        {
        }

        /// <summary>
        /// Forwards the formatter's info and context to the inherited Deserialize and does nothing
        /// else.
        /// </summary>
        public TbHSPRTemporaryCarPrecostsDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string InfoCode
        {
            get { if (GetValue("InfoCode") != null && GetValue("InfoCode") != "") return GetValue("InfoCode"); else return null; }
            set { SetValue("InfoCode", value); }
        }

        public string CardID
        {
            get { if (GetValue("CardID") != null && GetValue("CardID") != "") return GetValue("CardID"); else return null; }
            set { SetValue("CardID", value); }
        }

        public string CardType
        {
            get { if (GetValue("CardType") != null && GetValue("CardType") != "") return GetValue("CardType"); else return null; }
            set { SetValue("CardType", value); }
        }

        public string GoName
        {
            get { if (GetValue("GoName") != null && GetValue("GoName") != "") return GetValue("GoName"); else return null; }
            set { SetValue("GoName", value); }
        }

        /// <summary>
        /// Both directions use the current culture. Text written under one culture parses back the
        /// same way only under a culture with the same separators. For example, "12,5" written
        /// where a comma is the decimal mark reads as 125 where a comma groups thousands.
        /// </summary>
        public decimal Money
        {
            // Convert.ToDecimal keeps the stored scale, so "12.50" reads back as 12.50. Text such
            // as "N/A" throws FormatException.
            get { if (GetValue("Money") != null && GetValue("Money") != "") return Convert.ToDecimal(GetValue("Money")); else return 0; }
            set { SetValue("Money", value.ToString()); }
        }

        /// <summary>
        /// Here CommID is a string, unlike the int CommID of the other classes in this namespace.
        /// "007" stays "007", and "" reads as null instead of 0.
        /// </summary>
        public string CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return GetValue("CommID"); else return null; }
            set { SetValue("CommID", value); }
        }

        /// <summary>
        /// The times are unparsed text, so neither OverTime nor OutTime is checked against the
        /// other.
        /// </summary>
        public string OverTime
        {
            get { if (GetValue("OverTime") != null && GetValue("OverTime") != "") return GetValue("OverTime"); else return null; }
            set { SetValue("OverTime", value); }
        }

        public string OutTime
        {
            get { if (GetValue("OutTime") != null && GetValue("OutTime") != "") return GetValue("OutTime"); else return null; }
            set { SetValue("OutTime", value); }
        }

        public string CarNumber
        {
            get { if (GetValue("CarNumber") != null && GetValue("CarNumber") != "") return GetValue("CarNumber"); else return null; }
            set { SetValue("CarNumber", value); }
        }

        public string IssueDate
        {
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
