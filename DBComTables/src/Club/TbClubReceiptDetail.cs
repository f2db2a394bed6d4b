/*
 * Holds one receipt line as typed properties over the inherited string key/value store, each keyed
 * by its own name. ReceiptID is read as a long, the same type TbClubReceipt uses for its own
 * ReceiptID. Missing or empty values read as null for strings and 0 for numbers, and setters store
 * numbers as their ToString text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubReceiptDetail : ExtensibleObjectBase
    {
        public TbClubReceiptDetail()
        {
        }

        public TbClubReceiptDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int RecordID
        {
            // Read as int, so a stored record id beyond 2147483647 makes Convert.ToInt32 throw
            // OverflowException.
            get { if (GetValue("RecordID") != null && GetValue("RecordID") != "") return Convert.ToInt32(GetValue("RecordID")); else return 0; }
            set { SetValue("RecordID", value.ToString()); }
        }

        public long ReceiptID
        {
            get { if (GetValue("ReceiptID") != null && GetValue("ReceiptID") != "") return Convert.ToInt64(GetValue("ReceiptID")); else return 0; }
            set { SetValue("ReceiptID", value.ToString()); }
        }

        public long MerchID
        {
            get { if (GetValue("MerchID") != null && GetValue("MerchID") != "") return Convert.ToInt64(GetValue("MerchID")); else return 0; }
            set { SetValue("MerchID", value.ToString()); }
        }

        /// <summary>
        /// Price, Quantity and Amount are independent stored values: with Price 2.5 and Quantity 4,
        /// Amount still reads whatever was last set, not 10, until a caller sets it.
        /// </summary>
        public decimal Price
        {
            get { if (GetValue("Price") != null && GetValue("Price") != "") return Convert.ToDecimal(GetValue("Price")); else return 0; }
            set { SetValue("Price", value.ToString()); }
        }

        public decimal Quantity
        {
            // Decimal rather than integer, so fractional quantities such as 0.5 round-trip,
            // formatted and parsed under the current culture.
            get { if (GetValue("Quantity") != null && GetValue("Quantity") != "") return Convert.ToDecimal(GetValue("Quantity")); else return 0; }
            set { SetValue("Quantity", value.ToString()); }
        }

        public decimal Amount
        {
            get { if (GetValue("Amount") != null && GetValue("Amount") != "") return Convert.ToDecimal(GetValue("Amount")); else return 0; }
            set { SetValue("Amount", value.ToString()); }
        }

        public string Mark
        {
            get { if (GetValue("Mark") != null && GetValue("Mark") != "") return GetValue("Mark"); else return null; }
            set { SetValue("Mark", value); }
        }

        public int IsHelpSale
        {
            get { if (GetValue("IsHelpSale") != null && GetValue("IsHelpSale") != "") return Convert.ToInt32(GetValue("IsHelpSale")); else return 0; }
            set { SetValue("IsHelpSale", value.ToString()); }
        }

        /// <summary>
        /// No range check; any int is stored as its text and read back unchanged.
        /// </summary>
        public int GetMethod
        {
            get { if (GetValue("GetMethod") != null && GetValue("GetMethod") != "") return Convert.ToInt32(GetValue("GetMethod")); else return 0; }
            set { SetValue("GetMethod", value.ToString()); }
        }

        /// <summary>
        /// A decimal kept beside the int IsHelpSale under a separate key; setting one does not
        /// touch the other.
        /// </summary>
        public decimal IsHelpSaleValue
        {
            get { if (GetValue("IsHelpSaleValue") != null && GetValue("IsHelpSaleValue") != "") return Convert.ToDecimal(GetValue("IsHelpSaleValue")); else return 0; }
            set { SetValue("IsHelpSaleValue", value.ToString()); }
        }

        /// <summary>
        /// Read as int, unlike the long ReceiptID; 0 comes back both when the key is unset and when
        /// 0 was stored.
        /// </summary>
        public int AskRecordID
        {
            get { if (GetValue("AskRecordID") != null && GetValue("AskRecordID") != "") return Convert.ToInt32(GetValue("AskRecordID")); else return 0; }
            set { SetValue("AskRecordID", value.ToString()); }
        }

        public string PurposeCode
        {
            get { if (GetValue("PurposeCode") != null && GetValue("PurposeCode") != "") return GetValue("PurposeCode"); else return null; }
            set { SetValue("PurposeCode", value); }
        }

        public string UseDepCode
        {
            get { if (GetValue("UseDepCode") != null && GetValue("UseDepCode") != "") return GetValue("UseDepCode"); else return null; }
            set { SetValue("UseDepCode", value); }
        }

        public string UseName
        {
            get { if (GetValue("UseName") != null && GetValue("UseName") != "") return GetValue("UseName"); else return null; }
            set { SetValue("UseName", value); }
        }

        public string SavePlace
        {
            get { if (GetValue("SavePlace") != null && GetValue("SavePlace") != "") return GetValue("SavePlace"); else return null; }
            set { SetValue("SavePlace", value); }
        }

        /// <summary>
        /// Unlike the int IsHelpSale, this field is text, so values such as "1" or "Y" are returned
        /// exactly as stored and an empty string reads as null.
        /// </summary>
        public string IsAsset
        {
            get { if (GetValue("IsAsset") != null && GetValue("IsAsset") != "") return GetValue("IsAsset"); else return null; }
            set { SetValue("IsAsset", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
