/*
 * Holds one record linking a CardTypeCode to a CorpStanID with a DiscountRate. The values are
 * stored as strings by key in ExtensibleObjectBase and converted on each read and write.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubCardTypeDiscount : ExtensibleObjectBase
    {
        public TbClubCardTypeDiscount()
        {
        }

        public TbClubCardTypeDiscount(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string CardTypeCode
        {
            // CardTypeCode is the same key name used by TbClubCardType, kept as plain text here.
            get { if (GetValue("CardTypeCode") != null && GetValue("CardTypeCode") != "") return GetValue("CardTypeCode"); else return null; }
            set { SetValue("CardTypeCode", value); }
        }

        public long CorpStanID
        {
            // CorpStanID is a long, so missing or empty text gives 0 and "12" gives 12.
            get { if (GetValue("CorpStanID") != null && GetValue("CorpStanID") != "") return Convert.ToInt64(GetValue("CorpStanID")); else return 0; }
            set { SetValue("CorpStanID", value.ToString()); }
        }

        public decimal DiscountRate
        {
            // DiscountRate is returned exactly as stored and parsed; nothing here checks its range
            // or applies it, so 0.85 and 85 are both accepted as written.
            get { if (GetValue("DiscountRate") != null && GetValue("DiscountRate") != "") return Convert.ToDecimal(GetValue("DiscountRate")); else return 0; }
            set { SetValue("DiscountRate", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
