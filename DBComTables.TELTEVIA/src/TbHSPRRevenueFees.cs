/*
 * Exposes one fee record as typed properties over the string column store inherited from
 * ExtensibleObjectBase. Getters fetch the column text by name, treat null or "" as 0 or null, and
 * convert numbers with Convert.ToInt32, ToInt64 or ToDecimal. Setters write the text form back
 * through SetValue. Amount, date and link columns are stored side by side, and none is computed
 * from another inside this type.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRRevenueFees : ExtensibleObjectBase
    {
        public TbHSPRRevenueFees()
        {
        }

        public TbHSPRRevenueFees(SerializationInfo info, StreamingContext context)
        {
            // Matches the ISerializable deserialization constructor shape and restores the stored
            // values through the base Deserialize.
            Deserialize(info, context);
        }

        public long RvFeesID
        {
            get { if (GetValue("RvFeesID") != null && GetValue("RvFeesID") != "") return Convert.ToInt64(GetValue("RvFeesID")); else return 0; }
            set { SetValue("RvFeesID", value.ToString()); }
        }

        public int CommID
        {
            // Here CommID is an int, so a stored value above 2147483647 throws OverflowException
            // on read. The same column is long in TbHSPRRevenueEstimatesSetting.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string FeesDueDate
        {
            // FeesDueDate, FeesStateDate and FeesEndDate are independent strings. Nothing here
            // checks that one comes before another, and no text is parsed as a date.
            get { if (GetValue("FeesDueDate") != null && GetValue("FeesDueDate") != "") return GetValue("FeesDueDate"); else return null; }
            set { SetValue("FeesDueDate", value); }
        }

        public string FeesStateDate
        {
            get { if (GetValue("FeesStateDate") != null && GetValue("FeesStateDate") != "") return GetValue("FeesStateDate"); else return null; }
            set { SetValue("FeesStateDate", value); }
        }

        public string FeesEndDate
        {
            get { if (GetValue("FeesEndDate") != null && GetValue("FeesEndDate") != "") return GetValue("FeesEndDate"); else return null; }
            set { SetValue("FeesEndDate", value); }
        }

        public decimal DueAmount
        {
            // A missing or empty amount reads as 0. Setting 0 stores "0", which also reads as 0,
            // so the two cases look the same to callers.
            get { if (GetValue("DueAmount") != null && GetValue("DueAmount") != "") return Convert.ToDecimal(GetValue("DueAmount")); else return 0; }
            set { SetValue("DueAmount", value.ToString()); }
        }

        public decimal DebtsAmount
        {
            // DebtsAmount is stored separately from DueAmount, so changing one never updates the
            // other.
            get { if (GetValue("DebtsAmount") != null && GetValue("DebtsAmount") != "") return Convert.ToDecimal(GetValue("DebtsAmount")); else return 0; }
            set { SetValue("DebtsAmount", value.ToString()); }
        }

        public int IsAudit
        {
            // IsAudit is returned as the raw stored integer, with 0 when unset. No range is
            // enforced, so 5 is stored and read back as 5.
            get { if (GetValue("IsAudit") != null && GetValue("IsAudit") != "") return Convert.ToInt32(GetValue("IsAudit")); else return 0; }
            set { SetValue("IsAudit", value.ToString()); }
        }

        public string FeesMemo
        {
            get { if (GetValue("FeesMemo") != null && GetValue("FeesMemo") != "") return GetValue("FeesMemo"); else return null; }
            set { SetValue("FeesMemo", value); }
        }

        public int AccountFlag
        {
            get { if (GetValue("AccountFlag") != null && GetValue("AccountFlag") != "") return Convert.ToInt32(GetValue("AccountFlag")); else return 0; }
            set { SetValue("AccountFlag", value.ToString()); }
        }

        public long CorpStanID
        {
            // CorpStanID and StanID are separate columns. Setting one leaves the other as it was,
            // and each reads 0 until set.
            get { if (GetValue("CorpStanID") != null && GetValue("CorpStanID") != "") return Convert.ToInt64(GetValue("CorpStanID")); else return 0; }
            set { SetValue("CorpStanID", value.ToString()); }
        }

        public long StanID
        {
            get { if (GetValue("StanID") != null && GetValue("StanID") != "") return Convert.ToInt64(GetValue("StanID")); else return 0; }
            set { SetValue("StanID", value.ToString()); }
        }

        public long OwnerFeesID
        {
            // Returns 0 when no OwnerFeesID has been stored, so 0 cannot serve as a real link
            // value without looking unset.
            get { if (GetValue("OwnerFeesID") != null && GetValue("OwnerFeesID") != "") return Convert.ToInt64(GetValue("OwnerFeesID")); else return 0; }
            set { SetValue("OwnerFeesID", value.ToString()); }
        }

        public string AccountsDueDate
        {
            get { if (GetValue("AccountsDueDate") != null && GetValue("AccountsDueDate") != "") return GetValue("AccountsDueDate"); else return null; }
            set { SetValue("AccountsDueDate", value); }
        }

        public decimal CalcAmount
        {
            // CalcAmount and CalcAmount2 are plain stored values. Neither is derived from
            // DueAmount or DebtsAmount inside this type, so callers must set each one.
            get { if (GetValue("CalcAmount") != null && GetValue("CalcAmount") != "") return Convert.ToDecimal(GetValue("CalcAmount")); else return 0; }
            set { SetValue("CalcAmount", value.ToString()); }
        }

        public decimal CalcAmount2
        {
            get { if (GetValue("CalcAmount2") != null && GetValue("CalcAmount2") != "") return Convert.ToDecimal(GetValue("CalcAmount2")); else return 0; }
            set { SetValue("CalcAmount2", value.ToString()); }
        }

        public long ContID
        {
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            set { SetValue("ContID", value.ToString()); }
        }

        public string StanMemo
        {
            // StanMemo and FeesMemo are free text. An empty memo comes back as null, so readers
            // should test for null rather than "".
            get { if (GetValue("StanMemo") != null && GetValue("StanMemo") != "") return GetValue("StanMemo"); else return null; }
            set { SetValue("StanMemo", value); }
        }

        public string SQLEx
        {
            // Like every text column here, this returns null for empty input and stores the
            // setter's value unchanged.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
