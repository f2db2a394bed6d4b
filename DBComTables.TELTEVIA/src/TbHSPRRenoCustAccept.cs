/*
 * Maps one record's named text values to typed properties over the inherited GetValue and
 * SetValue. Numeric properties are parsed on each read and read as 0 when absent or empty. Text
 * properties read as null in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRRenoCustAccept : ExtensibleObjectBase
    {
        public TbHSPRRenoCustAccept()
        {
        }

        /// <summary>
        /// Deserialization constructor; values come only from the inherited Deserialize.
        /// </summary>
        public TbHSPRRenoCustAccept(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public int IID
        {
            // Parsed as Int32 here, while RenoID is Int64, so text beyond int range throws
            // OverflowException on this key.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt32(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long RenoID
        {
            // Parsed with the same Int64 conversion as the RenoID of TbHSPRRenoCust, so values
            // copied between the two keep their range.
            get { if (GetValue("RenoID") != null && GetValue("RenoID") != "") return Convert.ToInt64(GetValue("RenoID")); else return 0; }
            set { SetValue("RenoID", value.ToString()); }
        }

        public string AcceptDep
        {
            get { if (GetValue("AcceptDep") != null && GetValue("AcceptDep") != "") return GetValue("AcceptDep"); else return null; }
            set { SetValue("AcceptDep", value); }
        }

        public string AcceptMan
        {
            get { if (GetValue("AcceptMan") != null && GetValue("AcceptMan") != "") return GetValue("AcceptMan"); else return null; }
            set { SetValue("AcceptMan", value); }
        }

        public string AcceptDate
        {
            // Date held as raw text, with no parsing; empty reads as null.
            get { if (GetValue("AcceptDate") != null && GetValue("AcceptDate") != "") return GetValue("AcceptDate"); else return null; }
            set { SetValue("AcceptDate", value); }
        }

        public string AcceptViews
        {
            get { if (GetValue("AcceptViews") != null && GetValue("AcceptViews") != "") return GetValue("AcceptViews"); else return null; }
            set { SetValue("AcceptViews", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int AcceptSNum
        {
            // Int32 parse; absent or empty text reads as 0, the same as a stored 0.
            get { if (GetValue("AcceptSNum") != null && GetValue("AcceptSNum") != "") return Convert.ToInt32(GetValue("AcceptSNum")); else return 0; }
            set { SetValue("AcceptSNum", value.ToString()); }
        }

        public int IsQualified
        {
            // Integer flag with no range check, so any integer text round-trips; absent reads as
            // 0.
            get { if (GetValue("IsQualified") != null && GetValue("IsQualified") != "") return Convert.ToInt32(GetValue("IsQualified")); else return 0; }
            set { SetValue("IsQualified", value.ToString()); }
        }
    }
}
