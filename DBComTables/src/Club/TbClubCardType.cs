/*
 * Holds one card type record keyed by CardTypeCode, with a name, a SingleAmount, a ValidPeriod and
 * a PeriodUnit. All of them are stored as strings by key in ExtensibleObjectBase and converted on
 * each read.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubCardType : ExtensibleObjectBase
    {
        public TbClubCardType()
        {
        }

        public TbClubCardType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string CardTypeCode
        {
            // CardTypeCode is text, so leading zeros survive: "007" reads back as "007".
            get { if (GetValue("CardTypeCode") != null && GetValue("CardTypeCode") != "") return GetValue("CardTypeCode"); else return null; }
            set { SetValue("CardTypeCode", value); }
        }

        public string CardTypeName
        {
            get { if (GetValue("CardTypeName") != null && GetValue("CardTypeName") != "") return GetValue("CardTypeName"); else return null; }
            set { SetValue("CardTypeName", value); }
        }

        public decimal SingleAmount
        {
            // SingleAmount parses with Convert.ToDecimal: "100" gives 100, empty text gives 0, and
            // text that is not a number throws FormatException.
            get { if (GetValue("SingleAmount") != null && GetValue("SingleAmount") != "") return Convert.ToDecimal(GetValue("SingleAmount")); else return 0; }
            set { SetValue("SingleAmount", value.ToString()); }
        }

        public int ValidPeriod
        {
            // ValidPeriod and PeriodUnit are separate ints; the class does not combine them into a
            // length of time, so 12 with unit 2 stays just 12 and 2.
            get { if (GetValue("ValidPeriod") != null && GetValue("ValidPeriod") != "") return Convert.ToInt32(GetValue("ValidPeriod")); else return 0; }
            set { SetValue("ValidPeriod", value.ToString()); }
        }

        public int PeriodUnit
        {
            get { if (GetValue("PeriodUnit") != null && GetValue("PeriodUnit") != "") return Convert.ToInt32(GetValue("PeriodUnit")); else return 0; }
            set { SetValue("PeriodUnit", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
