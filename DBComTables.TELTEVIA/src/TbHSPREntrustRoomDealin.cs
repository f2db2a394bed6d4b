/*
 * Presents one record as nine typed properties backed by the string storage inherited from
 * ExtensibleObjectBase. Reads convert the stored text for a key to long, int or decimal, or return
 * it directly, with 0 or null when it is missing or empty. Writes store the value's ToString text,
 * or the string itself.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPREntrustRoomDealin : ExtensibleObjectBase
    {
        public TbHSPREntrustRoomDealin()
        {
        }

        public TbHSPREntrustRoomDealin(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long DealID
        {
            // DealID, EntrustID and FeesID are long, and CommID is int, so the same digits such as
            // "2147483648" read fine here but overflow in CommID.
            get { if (GetValue("DealID") != null && GetValue("DealID") != "") return Convert.ToInt64(GetValue("DealID")); else return 0; }
            set { SetValue("DealID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long EntrustID
        {
            get { if (GetValue("EntrustID") != null && GetValue("EntrustID") != "") return Convert.ToInt64(GetValue("EntrustID")); else return 0; }
            set { SetValue("EntrustID", value.ToString()); }
        }

        public string DealData
        {
            // DealData is a plain string with no date or format parsing, and an empty string reads
            // back as null.
            get { if (GetValue("DealData") != null && GetValue("DealData") != "") return GetValue("DealData"); else return null; }
            set { SetValue("DealData", value); }
        }

        public string DealContent
        {
            get { if (GetValue("DealContent") != null && GetValue("DealContent") != "") return GetValue("DealContent"); else return null; }
            set { SetValue("DealContent", value); }
        }

        public string DealMemo
        {
            get { if (GetValue("DealMemo") != null && GetValue("DealMemo") != "") return GetValue("DealMemo"); else return null; }
            set { SetValue("DealMemo", value); }
        }

        public decimal CommisionAmount
        {
            // The amount is written with the current culture's decimal separator and parsed with
            // it again, so 99.9m becomes "99.9" or "99,9" depending on the thread culture when the
            // record is written.
            get { if (GetValue("CommisionAmount") != null && GetValue("CommisionAmount") != "") return Convert.ToDecimal(GetValue("CommisionAmount")); else return 0; }
            set { SetValue("CommisionAmount", value.ToString()); }
        }

        public long FeesID
        {
            get { if (GetValue("FeesID") != null && GetValue("FeesID") != "") return Convert.ToInt64(GetValue("FeesID")); else return 0; }
            set { SetValue("FeesID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
