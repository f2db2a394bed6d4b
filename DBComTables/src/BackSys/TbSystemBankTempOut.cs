/*
 * Holds one row with the same properties as TbSystemBankTempIn plus ReturnCode and ErrorMsg, all
 * over the inherited string value store keyed by property name. Long, int and decimal properties
 * are written with ToString and parsed back with Convert, and they read 0 for a null or empty
 * value; text properties read null in that case. No property is derived from another, so
 * ReturnCode and ErrorMsg hold only what a caller sets.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemBankTempOut : ExtensibleObjectBase
    {
        public TbSystemBankTempOut()
        {
        }

        public TbSystemBankTempOut(SerializationInfo info, StreamingContext context)
        {
            // Deserialization constructor; values come back solely through the inherited
            // Deserialize.
            Deserialize(info, context);
        }

        public long IID
        {
            // IID reads through Convert.ToInt64; text outside long range, such as a 20-digit
            // number, throws OverflowException on read.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long BatchCode
        {
            get { if (GetValue("BatchCode") != null && GetValue("BatchCode") != "") return Convert.ToInt64(GetValue("BatchCode")); else return 0; }
            set { SetValue("BatchCode", value.ToString()); }
        }

        public int CommID
        {
            // CommID is an int here, so stored text above int.MaxValue (2147483647) throws
            // OverflowException on read.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long BankID
        {
            get { if (GetValue("BankID") != null && GetValue("BankID") != "") return Convert.ToInt64(GetValue("BankID")); else return 0; }
            set { SetValue("BankID", value.ToString()); }
        }

        public string BankName
        {
            get { if (GetValue("BankName") != null && GetValue("BankName") != "") return GetValue("BankName"); else return null; }
            set { SetValue("BankName", value); }
        }

        public string UnitSign
        {
            get { if (GetValue("UnitSign") != null && GetValue("UnitSign") != "") return GetValue("UnitSign"); else return null; }
            set { SetValue("UnitSign", value); }
        }

        public string BankAccount
        {
            get { if (GetValue("BankAccount") != null && GetValue("BankAccount") != "") return GetValue("BankAccount"); else return null; }
            set { SetValue("BankAccount", value); }
        }

        public decimal ActAllDueAmount
        {
            get { if (GetValue("ActAllDueAmount") != null && GetValue("ActAllDueAmount") != "") return Convert.ToDecimal(GetValue("ActAllDueAmount")); else return 0; }
            set { SetValue("ActAllDueAmount", value.ToString()); }
        }

        public string BankIDs
        {
            get { if (GetValue("BankIDs") != null && GetValue("BankIDs") != "") return GetValue("BankIDs"); else return null; }
            set { SetValue("BankIDs", value); }
        }

        public string PaperCode
        {
            get { if (GetValue("PaperCode") != null && GetValue("PaperCode") != "") return GetValue("PaperCode"); else return null; }
            set { SetValue("PaperCode", value); }
        }

        public int YearMonth
        {
            get { if (GetValue("YearMonth") != null && GetValue("YearMonth") != "") return Convert.ToInt32(GetValue("YearMonth")); else return 0; }
            set { SetValue("YearMonth", value.ToString()); }
        }

        public string ReturnCode
        {
            // ReturnCode is text, not a number, so codes with leading zeros such as "0001" keep
            // them; an empty code reads as null.
            get { if (GetValue("ReturnCode") != null && GetValue("ReturnCode") != "") return GetValue("ReturnCode"); else return null; }
            set { SetValue("ReturnCode", value); }
        }

        public string ErrorMsg
        {
            // ErrorMsg returns null both when it was never set and when it was set to an empty
            // string, so a cleared message and a missing one look the same.
            get { if (GetValue("ErrorMsg") != null && GetValue("ErrorMsg") != "") return GetValue("ErrorMsg"); else return null; }
            set { SetValue("ErrorMsg", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
