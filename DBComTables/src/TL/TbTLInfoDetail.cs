/*
 * Holds one detail row as string entries in the ExtensibleObjectBase store, keyed by the property
 * names. DetailID and TrxID are parsed as Int64 and Amount as decimal on each read, and the rest
 * are text returned as stored, except that empty text reads as null. TrxID uses the same key name
 * and type as TbTLInfo.TrxID.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TL
{
    [Serializable]
    public class TbTLInfoDetail : ExtensibleObjectBase
    {
        public TbTLInfoDetail()
        {
        }

        /// <summary>
        /// Forwards serialized data to the inherited Deserialize and sets nothing itself;
        /// properties then read whatever that call loaded, with 0 or null for empty entries.
        /// </summary>
        public TbTLInfoDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long DetailID
        {
            // DetailID reads 0 when its entry is null or empty, so a row whose ID was never
            // assigned is indistinguishable from one assigned 0.
            get { if (GetValue("DetailID") != null && GetValue("DetailID") != "") return Convert.ToInt64(GetValue("DetailID")); else return 0; }
            set { SetValue("DetailID", value.ToString()); }
        }

        public long TrxID
        {
            // TrxID is stored under the same "TrxID" key and parsed the same way as in TbTLInfo,
            // so its value can be compared directly with that class's TrxID.
            get { if (GetValue("TrxID") != null && GetValue("TrxID") != "") return Convert.ToInt64(GetValue("TrxID")); else return 0; }
            set { SetValue("TrxID", value.ToString()); }
        }

        public string Sn
        {
            get { if (GetValue("Sn") != null && GetValue("Sn") != "") return GetValue("Sn"); else return null; }
            set { SetValue("Sn", value); }
        }

        public string EUserCode
        {
            get { if (GetValue("EUserCode") != null && GetValue("EUserCode") != "") return GetValue("EUserCode"); else return null; }
            set { SetValue("EUserCode", value); }
        }

        public string BankCode
        {
            get { if (GetValue("BankCode") != null && GetValue("BankCode") != "") return GetValue("BankCode"); else return null; }
            set { SetValue("BankCode", value); }
        }

        public string AccountType
        {
            get { if (GetValue("AccountType") != null && GetValue("AccountType") != "") return GetValue("AccountType"); else return null; }
            set { SetValue("AccountType", value); }
        }

        /// <summary>
        /// AccountNo stays text, so leading zeros such as in "0012" are kept exactly as stored.
        /// </summary>
        public string AccountNo
        {
            get { if (GetValue("AccountNo") != null && GetValue("AccountNo") != "") return GetValue("AccountNo"); else return null; }
            set { SetValue("AccountNo", value); }
        }

        public string AccountName
        {
            get { if (GetValue("AccountName") != null && GetValue("AccountName") != "") return GetValue("AccountName"); else return null; }
            set { SetValue("AccountName", value); }
        }

        public string Province
        {
            get { if (GetValue("Province") != null && GetValue("Province") != "") return GetValue("Province"); else return null; }
            set { SetValue("Province", value); }
        }

        public string City
        {
            get { if (GetValue("City") != null && GetValue("City") != "") return GetValue("City"); else return null; }
            set { SetValue("City", value); }
        }

        public string BankName
        {
            get { if (GetValue("BankName") != null && GetValue("BankName") != "") return GetValue("BankName"); else return null; }
            set { SetValue("BankName", value); }
        }

        public string AccountProp
        {
            get { if (GetValue("AccountProp") != null && GetValue("AccountProp") != "") return GetValue("AccountProp"); else return null; }
            set { SetValue("AccountProp", value); }
        }

        public decimal Amount
        {
            // Amount parses with Convert.ToDecimal under the current culture and the setter
            // formats under the current culture, so a value such as 100.00m round-trips only when
            // both sides run with the same culture settings.
            get { if (GetValue("Amount") != null && GetValue("Amount") != "") return Convert.ToDecimal(GetValue("Amount")); else return 0; }
            set { SetValue("Amount", value.ToString()); }
        }

        public string Currency
        {
            get { if (GetValue("Currency") != null && GetValue("Currency") != "") return GetValue("Currency"); else return null; }
            set { SetValue("Currency", value); }
        }

        public string Protocol
        {
            get { if (GetValue("Protocol") != null && GetValue("Protocol") != "") return GetValue("Protocol"); else return null; }
            set { SetValue("Protocol", value); }
        }

        public string ProtocolUserID
        {
            get { if (GetValue("ProtocolUserID") != null && GetValue("ProtocolUserID") != "") return GetValue("ProtocolUserID"); else return null; }
            set { SetValue("ProtocolUserID", value); }
        }

        public string IDType
        {
            get { if (GetValue("IDType") != null && GetValue("IDType") != "") return GetValue("IDType"); else return null; }
            set { SetValue("IDType", value); }
        }

        /// <summary>
        /// The getter returns the stored text unchanged, without trimming or format checks; empty
        /// text reads as null.
        /// </summary>
        public string ID
        {
            get { if (GetValue("ID") != null && GetValue("ID") != "") return GetValue("ID"); else return null; }
            set { SetValue("ID", value); }
        }

        public string Tel
        {
            get { if (GetValue("Tel") != null && GetValue("Tel") != "") return GetValue("Tel"); else return null; }
            set { SetValue("Tel", value); }
        }

        public string CustUserID
        {
            get { if (GetValue("CustUserID") != null && GetValue("CustUserID") != "") return GetValue("CustUserID"); else return null; }
            set { SetValue("CustUserID", value); }
        }

        /// <summary>
        /// Remark, like the other text properties, accepts null on write; however SetValue stores
        /// null versus "", both read back here as null.
        /// </summary>
        public string Remark
        {
            get { if (GetValue("Remark") != null && GetValue("Remark") != "") return GetValue("Remark"); else return null; }
            set { SetValue("Remark", value); }
        }

        /// <summary>
        /// RetCode and ErrMsg here are entries of this object only, separate from the same-named
        /// properties of TbTLInfo, so setting one does not change the other.
        /// </summary>
        public string RetCode
        {
            get { if (GetValue("RetCode") != null && GetValue("RetCode") != "") return GetValue("RetCode"); else return null; }
            set { SetValue("RetCode", value); }
        }

        public string ErrMsg
        {
            get { if (GetValue("ErrMsg") != null && GetValue("ErrMsg") != "") return GetValue("ErrMsg"); else return null; }
            set { SetValue("ErrMsg", value); }
        }

        /// <summary>
        /// HashEncrypt is only stored and returned; nothing in this class computes it or checks it
        /// against the other fields.
        /// </summary>
        public string HashEncrypt
        {
            get { if (GetValue("HashEncrypt") != null && GetValue("HashEncrypt") != "") return GetValue("HashEncrypt"); else return null; }
            set { SetValue("HashEncrypt", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
