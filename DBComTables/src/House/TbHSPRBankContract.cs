/*
 * Exposes twenty-two entries of an ExtensibleObjectBase key-value store as typed properties. Each
 * one reads with GetValue and writes with SetValue under the key matching its property name. Three
 * Int32 and three Int64 properties parse the stored text and yield 0 when it is null or empty. The
 * other sixteen are strings that yield null in that case. Nothing here validates the values or
 * links one property to another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRBankContract : ExtensibleObjectBase
    {
        public TbHSPRBankContract()
        {
        }

        /// <summary>
        /// Rebuilds the object from a SerializationInfo by calling the base Deserialize; no
        /// property is restored separately, so properties are not listed here.
        /// </summary>
        public TbHSPRBankContract(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string OrderSeq
        {
            // OrderSeq is held as text, not a number, so leading zeros survive a read: "0012"
            // comes back as "0012".
            get { if (GetValue("OrderSeq") != null && GetValue("OrderSeq") != "") return GetValue("OrderSeq"); else return null; }
            set { SetValue("OrderSeq", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CustID
        {
            // CustID uses Int64, so values above 2147483647 are fine here even though they would
            // overflow the Int32 CommID above.
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public long AppFrom
        {
            // AppFrom is read with Convert.ToInt64: "-1" gives -1, "1.5" throws FormatException,
            // and a null or empty entry gives 0.
            get { if (GetValue("AppFrom") != null && GetValue("AppFrom") != "") return Convert.ToInt64(GetValue("AppFrom")); else return 0; }
            set { SetValue("AppFrom", value.ToString()); }
        }

        public string CertCode
        {
            get { if (GetValue("CertCode") != null && GetValue("CertCode") != "") return GetValue("CertCode"); else return null; }
            set { SetValue("CertCode", value); }
        }

        public string CertNo
        {
            get { if (GetValue("CertNo") != null && GetValue("CertNo") != "") return GetValue("CertNo"); else return null; }
            set { SetValue("CertNo", value); }
        }

        public string AccName
        {
            get { if (GetValue("AccName") != null && GetValue("AccName") != "") return GetValue("AccName"); else return null; }
            set { SetValue("AccName", value); }
        }

        public string BankArea
        {
            get { if (GetValue("BankArea") != null && GetValue("BankArea") != "") return GetValue("BankArea"); else return null; }
            set { SetValue("BankArea", value); }
        }

        public string BankCode
        {
            get { if (GetValue("BankCode") != null && GetValue("BankCode") != "") return GetValue("BankCode"); else return null; }
            set { SetValue("BankCode", value); }
        }

        public string BankInfo
        {
            get { if (GetValue("BankInfo") != null && GetValue("BankInfo") != "") return GetValue("BankInfo"); else return null; }
            set { SetValue("BankInfo", value); }
        }

        public string BankAcct
        {
            get { if (GetValue("BankAcct") != null && GetValue("BankAcct") != "") return GetValue("BankAcct"); else return null; }
            set { SetValue("BankAcct", value); }
        }

        public int CardFlag
        {
            // The flag is a full Int32, not a bool. Any integer text such as "2" reads back as 2,
            // and nothing restricts it to 0 or 1.
            get { if (GetValue("CardFlag") != null && GetValue("CardFlag") != "") return Convert.ToInt32(GetValue("CardFlag")); else return 0; }
            set { SetValue("CardFlag", value.ToString()); }
        }

        public int PrivateFlag
        {
            get { if (GetValue("PrivateFlag") != null && GetValue("PrivateFlag") != "") return Convert.ToInt32(GetValue("PrivateFlag")); else return 0; }
            set { SetValue("PrivateFlag", value.ToString()); }
        }

        public string ContactPhone
        {
            get { if (GetValue("ContactPhone") != null && GetValue("ContactPhone") != "") return GetValue("ContactPhone"); else return null; }
            set { SetValue("ContactPhone", value); }
        }

        public string ContactAddr
        {
            get { if (GetValue("ContactAddr") != null && GetValue("ContactAddr") != "") return GetValue("ContactAddr"); else return null; }
            set { SetValue("ContactAddr", value); }
        }

        public string CreditvalidTime
        {
            // Stored and returned as raw text; neither accessor performs any date or time
            // conversion.
            get { if (GetValue("CreditvalidTime") != null && GetValue("CreditvalidTime") != "") return GetValue("CreditvalidTime"); else return null; }
            set { SetValue("CreditvalidTime", value); }
        }

        public string CredivalidCode
        {
            get { if (GetValue("CredivalidCode") != null && GetValue("CredivalidCode") != "") return GetValue("CredivalidCode"); else return null; }
            set { SetValue("CredivalidCode", value); }
        }

        public string ResponseCode
        {
            // An empty ResponseCode reads as null, so callers cannot tell an entry set to "" from
            // one never set.
            get { if (GetValue("ResponseCode") != null && GetValue("ResponseCode") != "") return GetValue("ResponseCode"); else return null; }
            set { SetValue("ResponseCode", value); }
        }

        public string ResponseDesc
        {
            get { if (GetValue("ResponseDesc") != null && GetValue("ResponseDesc") != "") return GetValue("ResponseDesc"); else return null; }
            set { SetValue("ResponseDesc", value); }
        }

        public string ContractID
        {
            // ContractID is text, unlike the numeric properties above, so it is returned without
            // parsing and cannot throw on read.
            get { if (GetValue("ContractID") != null && GetValue("ContractID") != "") return GetValue("ContractID"); else return null; }
            set { SetValue("ContractID", value); }
        }

        public string SQLEx
        {
            // SQLEx follows the same null-or-empty-to-null rule as the other strings, and the
            // value goes to SetValue unchanged.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
