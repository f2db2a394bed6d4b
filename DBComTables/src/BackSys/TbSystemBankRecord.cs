/*
 * Represents one record as typed properties over the inherited string value store, keyed by
 * property name. SurrID and BankID are longs; CommID, AllCounts1, AllCounts2, SurrState and
 * IsDelete are ints; AllAmount1 and AllAmount2 are decimals; the dates and file names are text.
 * Each numeric getter returns 0 for a null or empty stored value, and each text getter returns
 * null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemBankRecord : ExtensibleObjectBase
    {
        public TbSystemBankRecord()
        {
        }

        public TbSystemBankRecord(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long SurrID
        {
            // Convert.ToInt64 reads "123" as 123 but throws FormatException on "12x"; an absent
            // SurrID reads as 0.
            get { if (GetValue("SurrID") != null && GetValue("SurrID") != "") return Convert.ToInt64(GetValue("SurrID")); else return 0; }
            set { SetValue("SurrID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long BankID
        {
            get { if (GetValue("BankID") != null && GetValue("BankID") != "") return Convert.ToInt64(GetValue("BankID")); else return 0; }
            set { SetValue("BankID", value.ToString()); }
        }

        public string BeginDate
        {
            // BeginDate and ChargeDate are kept as text; no date parsing or ordering check happens
            // here.
            get { if (GetValue("BeginDate") != null && GetValue("BeginDate") != "") return GetValue("BeginDate"); else return null; }
            set { SetValue("BeginDate", value); }
        }

        public string ChargeDate
        {
            get { if (GetValue("ChargeDate") != null && GetValue("ChargeDate") != "") return GetValue("ChargeDate"); else return null; }
            set { SetValue("ChargeDate", value); }
        }

        public string SendFileName
        {
            get { if (GetValue("SendFileName") != null && GetValue("SendFileName") != "") return GetValue("SendFileName"); else return null; }
            set { SetValue("SendFileName", value); }
        }

        public string BackFileName
        {
            get { if (GetValue("BackFileName") != null && GetValue("BackFileName") != "") return GetValue("BackFileName"); else return null; }
            set { SetValue("BackFileName", value); }
        }

        public int AllCounts1
        {
            // Each count and amount pair is stored independently: setting AllCounts1 = 3 and
            // AllAmount1 = 150.75m stores "3" and "150.75", and neither value is derived from the
            // other.
            get { if (GetValue("AllCounts1") != null && GetValue("AllCounts1") != "") return Convert.ToInt32(GetValue("AllCounts1")); else return 0; }
            set { SetValue("AllCounts1", value.ToString()); }
        }

        public decimal AllAmount1
        {
            get { if (GetValue("AllAmount1") != null && GetValue("AllAmount1") != "") return Convert.ToDecimal(GetValue("AllAmount1")); else return 0; }
            set { SetValue("AllAmount1", value.ToString()); }
        }

        public int AllCounts2
        {
            get { if (GetValue("AllCounts2") != null && GetValue("AllCounts2") != "") return Convert.ToInt32(GetValue("AllCounts2")); else return 0; }
            set { SetValue("AllCounts2", value.ToString()); }
        }

        public decimal AllAmount2
        {
            // AllAmount2 round-trips through decimal.ToString and Convert.ToDecimal under the
            // current culture; reading it under a different culture from the one that wrote it can
            // fail or change the value.
            get { if (GetValue("AllAmount2") != null && GetValue("AllAmount2") != "") return Convert.ToDecimal(GetValue("AllAmount2")); else return 0; }
            set { SetValue("AllAmount2", value.ToString()); }
        }

        public int SurrState
        {
            // SurrState reads as 0 when unset, the same as an explicit state 0.
            get { if (GetValue("SurrState") != null && GetValue("SurrState") != "") return Convert.ToInt32(GetValue("SurrState")); else return 0; }
            set { SetValue("SurrState", value.ToString()); }
        }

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
