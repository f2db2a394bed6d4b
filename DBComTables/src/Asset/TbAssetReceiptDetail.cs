/*
 * Describes one receipt line as typed properties over the inherited string store, keyed by
 * property name. The decimal properties AssetPrice, Quantity, Amount and NetSalvage and the int
 * properties CanUseYears and IsDelete read as 0 when the stored value is null or empty. Text
 * properties read as null in that case. Amount is stored independently, so setting AssetPrice or
 * Quantity leaves it unchanged.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Asset
{
    [Serializable]
    public class TbAssetReceiptDetail : ExtensibleObjectBase
    {
        public TbAssetReceiptDetail()
        {
        }

        public TbAssetReceiptDetail(SerializationInfo info, StreamingContext context)
        {
            // Restores values through the inherited Deserialize; no property is recomputed
            // afterwards, so Amount keeps whatever value was serialized.
            Deserialize(info, context);
        }

        public string RecordID
        {
            get { if (GetValue("RecordID") != null && GetValue("RecordID") != "") return GetValue("RecordID"); else return null; }
            set { SetValue("RecordID", value); }
        }

        public string ReceiptID
        {
            get { if (GetValue("ReceiptID") != null && GetValue("ReceiptID") != "") return GetValue("ReceiptID"); else return null; }
            set { SetValue("ReceiptID", value); }
        }

        public string FileID
        {
            get { if (GetValue("FileID") != null && GetValue("FileID") != "") return GetValue("FileID"); else return null; }
            set { SetValue("FileID", value); }
        }

        public decimal AssetPrice
        {
            get { if (GetValue("AssetPrice") != null && GetValue("AssetPrice") != "") return Convert.ToDecimal(GetValue("AssetPrice")); else return 0; }
            set { SetValue("AssetPrice", value.ToString()); }
        }

        public decimal Quantity
        {
            // Quantity is a decimal, so fractional counts such as 2.5 survive the
            // ToString/ToDecimal round trip, whereas the int fields below would throw on such
            // text.
            get { if (GetValue("Quantity") != null && GetValue("Quantity") != "") return Convert.ToDecimal(GetValue("Quantity")); else return 0; }
            set { SetValue("Quantity", value.ToString()); }
        }

        public decimal Amount
        {
            // With AssetPrice 100 and Quantity 3 set, Amount still reads 0 until it is set
            // explicitly. Setting it to 300, for example, stores "300".
            get { if (GetValue("Amount") != null && GetValue("Amount") != "") return Convert.ToDecimal(GetValue("Amount")); else return 0; }
            set { SetValue("Amount", value.ToString()); }
        }

        public string Mark
        {
            get { if (GetValue("Mark") != null && GetValue("Mark") != "") return GetValue("Mark"); else return null; }
            set { SetValue("Mark", value); }
        }

        public string DepreciationMethod
        {
            get { if (GetValue("DepreciationMethod") != null && GetValue("DepreciationMethod") != "") return GetValue("DepreciationMethod"); else return null; }
            set { SetValue("DepreciationMethod", value); }
        }

        public decimal NetSalvage
        {
            // Convert.ToDecimal parses with the current culture, so text written as "0,05" under a
            // comma-decimal culture reads as 5 under a culture that treats the comma as a group
            // separator. Writes and reads in the same culture round-trip.
            get { if (GetValue("NetSalvage") != null && GetValue("NetSalvage") != "") return Convert.ToDecimal(GetValue("NetSalvage")); else return 0; }
            set { SetValue("NetSalvage", value.ToString()); }
        }

        public int CanUseYears
        {
            get { if (GetValue("CanUseYears") != null && GetValue("CanUseYears") != "") return Convert.ToInt32(GetValue("CanUseYears")); else return 0; }
            set { SetValue("CanUseYears", value.ToString()); }
        }

        public string AssetState
        {
            get { if (GetValue("AssetState") != null && GetValue("AssetState") != "") return GetValue("AssetState"); else return null; }
            set { SetValue("AssetState", value); }
        }

        public string StartUseDate
        {
            // StartUseDate is text with no parsing; an empty string set here reads back as null.
            get { if (GetValue("StartUseDate") != null && GetValue("StartUseDate") != "") return GetValue("StartUseDate"); else return null; }
            set { SetValue("StartUseDate", value); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string AssetNum
        {
            get { if (GetValue("AssetNum") != null && GetValue("AssetNum") != "") return GetValue("AssetNum"); else return null; }
            set { SetValue("AssetNum", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
