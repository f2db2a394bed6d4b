/*
 * Keeps one row of values as strings through ExtensibleObjectBase's GetValue and SetValue: long
 * and int identifiers, user and operator codes, a cost name and eight decimal amounts. Each
 * property reads its entry by a fixed key, returns 0 or null when that entry is null or empty, and
 * otherwise converts it with Convert. Each setter turns the value into a string and writes it
 * under the same key. An instance is either built bare or filled from serialized data, and the
 * getters then work the same way.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRFeesTransferDaily : ExtensibleObjectBase
    {
        public TbHSPRFeesTransferDaily()
        {
        }

        /// <summary>
        /// Fills the values through the base Deserialize, and any key it leaves null or empty reads
        /// as 0 or null.
        /// </summary>
        public TbHSPRFeesTransferDaily(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string SQLEx
        {
            // A stored empty string also comes back as null, so "" cannot be read back as itself.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long ID
        {
            // The key literal, not the property name, picks the entry, so the getter and setter
            // must share it; for example, a stored "42" reads as 42L.
            get { if (GetValue("ID") != null && GetValue("ID") != "") return Convert.ToInt64(GetValue("ID")); else return 0; }
            set { SetValue("ID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public int CostSNum
        {
            get { if (GetValue("CostSNum") != null && GetValue("CostSNum") != "") return Convert.ToInt32(GetValue("CostSNum")); else return 0; }
            set { SetValue("CostSNum", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string OperatorCode
        {
            get { if (GetValue("OperatorCode") != null && GetValue("OperatorCode") != "") return GetValue("OperatorCode"); else return null; }
            set { SetValue("OperatorCode", value); }
        }

        public string CostName
        {
            get { if (GetValue("CostName") != null && GetValue("CostName") != "") return GetValue("CostName"); else return null; }
            set { SetValue("CostName", value); }
        }

        public decimal BefAmount
        {
            // ToString and Convert.ToDecimal both follow the current culture, so 12.5m may be
            // written as "12.5" or "12,5" and reads back correctly only under a culture with the
            // same decimal separator.
            get { if (GetValue("BefAmount") != null && GetValue("BefAmount") != "") return Convert.ToDecimal(GetValue("BefAmount")); else return 0; }
            set { SetValue("BefAmount", value.ToString()); }
        }

        public decimal NowAmount
        {
            get { if (GetValue("NowAmount") != null && GetValue("NowAmount") != "") return Convert.ToDecimal(GetValue("NowAmount")); else return 0; }
            set { SetValue("NowAmount", value.ToString()); }
        }

        public decimal AffAmount
        {
            get { if (GetValue("AffAmount") != null && GetValue("AffAmount") != "") return Convert.ToDecimal(GetValue("AffAmount")); else return 0; }
            set { SetValue("AffAmount", value.ToString()); }
        }

        public decimal PrecAmount
        {
            get { if (GetValue("PrecAmount") != null && GetValue("PrecAmount") != "") return Convert.ToDecimal(GetValue("PrecAmount")); else return 0; }
            set { SetValue("PrecAmount", value.ToString()); }
        }

        public decimal SumAmount
        {
            get { if (GetValue("SumAmount") != null && GetValue("SumAmount") != "") return Convert.ToDecimal(GetValue("SumAmount")); else return 0; }
            set { SetValue("SumAmount", value.ToString()); }
        }

        public decimal OffsetAmount
        {
            // No sign or range limit applies to any amount, so a stored "-3.20" reads as -3.20m.
            get { if (GetValue("OffsetAmount") != null && GetValue("OffsetAmount") != "") return Convert.ToDecimal(GetValue("OffsetAmount")); else return 0; }
            set { SetValue("OffsetAmount", value.ToString()); }
        }

        public decimal WaivAmount
        {
            get { if (GetValue("WaivAmount") != null && GetValue("WaivAmount") != "") return Convert.ToDecimal(GetValue("WaivAmount")); else return 0; }
            set { SetValue("WaivAmount", value.ToString()); }
        }

        public decimal PaidAmount
        {
            // Convert.ToDecimal keeps the stored scale, so "5.00" reads as 5.00m, which equals 5m
            // but prints with two decimals.
            get { if (GetValue("PaidAmount") != null && GetValue("PaidAmount") != "") return Convert.ToDecimal(GetValue("PaidAmount")); else return 0; }
            set { SetValue("PaidAmount", value.ToString()); }
        }
    }
}
