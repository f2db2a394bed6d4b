/*
 * Holds a receipt header as typed properties over the inherited string value store, with one key
 * per property name. String properties return null for a missing or empty value. CommID, IsDelete
 * and IsCheck return 0 in that case and otherwise parse the stored text with Convert.ToInt32.
 * Values reach the store through the setters or through the serialization constructor, and reads
 * need no particular order.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Asset
{
    [Serializable]
    public class TbAssetReceipt : ExtensibleObjectBase
    {
        public TbAssetReceipt()
        {
        }

        public TbAssetReceipt(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string ReceiptID
        {
            get { if (GetValue("ReceiptID") != null && GetValue("ReceiptID") != "") return GetValue("ReceiptID"); else return null; }
            set { SetValue("ReceiptID", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            // Convert.ToInt32 throws FormatException on text such as "12a" or "3.5" and
            // OverflowException past int.MaxValue, so a bad stored CommID surfaces when it is
            // read, not when it is written.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string ReceiptDate
        {
            // ReceiptDate and RegDate are plain strings with no date parsing, so whatever format
            // was stored comes back verbatim; only an empty string is folded to null.
            get { if (GetValue("ReceiptDate") != null && GetValue("ReceiptDate") != "") return GetValue("ReceiptDate"); else return null; }
            set { SetValue("ReceiptDate", value); }
        }

        public string ReceiptSign
        {
            get { if (GetValue("ReceiptSign") != null && GetValue("ReceiptSign") != "") return GetValue("ReceiptSign"); else return null; }
            set { SetValue("ReceiptSign", value); }
        }

        public string ReceiptMemo
        {
            get { if (GetValue("ReceiptMemo") != null && GetValue("ReceiptMemo") != "") return GetValue("ReceiptMemo"); else return null; }
            set { SetValue("ReceiptMemo", value); }
        }

        public string RegDate
        {
            get { if (GetValue("RegDate") != null && GetValue("RegDate") != "") return GetValue("RegDate"); else return null; }
            set { SetValue("RegDate", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public int IsDelete
        {
            // Reading calls GetValue up to three times with the same key; a missing flag reads as
            // 0, the same as an explicit IsDelete = 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int IsCheck
        {
            get { if (GetValue("IsCheck") != null && GetValue("IsCheck") != "") return Convert.ToInt32(GetValue("IsCheck")); else return 0; }
            set { SetValue("IsCheck", value.ToString()); }
        }

        public string CheckUserCode
        {
            get { if (GetValue("CheckUserCode") != null && GetValue("CheckUserCode") != "") return GetValue("CheckUserCode"); else return null; }
            set { SetValue("CheckUserCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
