/*
 * Holds one line record, linked by ReceiptID, as string values stored by key in
 * ExtensibleObjectBase. Each property reads through GetValue and writes through SetValue,
 * converting ids, flags, quantities and amounts with Convert on read and ToString on write, and
 * returning 0 or null for null or empty text. Price, Quantity and Amount are independent keys, so
 * the class never multiplies or checks them.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubAskForReceiptDetail : ExtensibleObjectBase
    {
        public TbClubAskForReceiptDetail()
        {
        }

        public TbClubAskForReceiptDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int RecordID
        {
            // RecordID is read as an int while ReceiptID and MerchID are long; a RecordID text
            // above 2147483647 throws OverflowException.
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

        public decimal Price
        {
            get { if (GetValue("Price") != null && GetValue("Price") != "") return Convert.ToDecimal(GetValue("Price")); else return 0; }
            set { SetValue("Price", value.ToString()); }
        }

        public decimal Quantity
        {
            get { if (GetValue("Quantity") != null && GetValue("Quantity") != "") return Convert.ToDecimal(GetValue("Quantity")); else return 0; }
            set { SetValue("Quantity", value.ToString()); }
        }

        public decimal Amount
        {
            // Amount is stored, not derived: with Price 2.5 and Quantity 4, Amount still reads
            // whatever was set, or 0 if nothing was.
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
            // IsHelpSale and GetMethod are int codes; the getter returns the stored number
            // unchanged, so "3" gives 3.
            get { if (GetValue("IsHelpSale") != null && GetValue("IsHelpSale") != "") return Convert.ToInt32(GetValue("IsHelpSale")); else return 0; }
            set { SetValue("IsHelpSale", value.ToString()); }
        }

        public int GetMethod
        {
            get { if (GetValue("GetMethod") != null && GetValue("GetMethod") != "") return Convert.ToInt32(GetValue("GetMethod")); else return 0; }
            set { SetValue("GetMethod", value.ToString()); }
        }

        public decimal IsHelpSaleValue
        {
            // IsHelpSaleValue is a decimal kept under its own key, apart from the int IsHelpSale;
            // "0.5" reads back as 0.5 under a culture that uses a dot.
            get { if (GetValue("IsHelpSaleValue") != null && GetValue("IsHelpSaleValue") != "") return Convert.ToDecimal(GetValue("IsHelpSaleValue")); else return 0; }
            set { SetValue("IsHelpSaleValue", value.ToString()); }
        }

        public decimal SafeStoreCount
        {
            // SafeStoreCount and RealStoreCount are separate decimals; nothing here compares them
            // or updates one from the other.
            get { if (GetValue("SafeStoreCount") != null && GetValue("SafeStoreCount") != "") return Convert.ToDecimal(GetValue("SafeStoreCount")); else return 0; }
            set { SetValue("SafeStoreCount", value.ToString()); }
        }

        public decimal RealStoreCount
        {
            get { if (GetValue("RealStoreCount") != null && GetValue("RealStoreCount") != "") return Convert.ToDecimal(GetValue("RealStoreCount")); else return 0; }
            set { SetValue("RealStoreCount", value.ToString()); }
        }

        public int MaterialSupplierID
        {
            get { if (GetValue("MaterialSupplierID") != null && GetValue("MaterialSupplierID") != "") return Convert.ToInt32(GetValue("MaterialSupplierID")); else return 0; }
            set { SetValue("MaterialSupplierID", value.ToString()); }
        }

        public string IsArrive
        {
            // IsArrive is text rather than a number, so "1", "Y" or any other stored string comes
            // back unchanged, and an empty string becomes null.
            get { if (GetValue("IsArrive") != null && GetValue("IsArrive") != "") return GetValue("IsArrive"); else return null; }
            set { SetValue("IsArrive", value); }
        }

        public decimal MonthOutQuantity
        {
            // MonthOutQuantity converts with Convert.ToDecimal, so non-numeric text such as "n/a"
            // throws FormatException rather than returning 0.
            get { if (GetValue("MonthOutQuantity") != null && GetValue("MonthOutQuantity") != "") return Convert.ToDecimal(GetValue("MonthOutQuantity")); else return 0; }
            set { SetValue("MonthOutQuantity", value.ToString()); }
        }

        public string BuyType
        {
            // BuyType passes text straight through; setting "" reads back as null.
            get { if (GetValue("BuyType") != null && GetValue("BuyType") != "") return GetValue("BuyType"); else return null; }
            set { SetValue("BuyType", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
