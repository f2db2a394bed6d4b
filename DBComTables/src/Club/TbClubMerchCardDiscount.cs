/*
 * Exposes one record's values as typed properties over text held in the inherited store. Each
 * getter treats missing or empty text as unset, returning null for strings and 0 for numbers.
 * Otherwise it converts with the matching Convert method. Each setter writes the value's ToString
 * text, or the string itself, under the property's name. The deletion fields IsDelete, DelDate,
 * DelUserCode and DelReason are separate keys, and setting one does not touch the others.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubMerchCardDiscount : ExtensibleObjectBase
    {
        public TbClubMerchCardDiscount()
        {
        }

        public TbClubMerchCardDiscount(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string DelUserCode
        {
            get { if (GetValue("DelUserCode") != null && GetValue("DelUserCode") != "") return GetValue("DelUserCode"); else return null; }
            set { SetValue("DelUserCode", value); }
        }

        public string DelReason
        {
            get { if (GetValue("DelReason") != null && GetValue("DelReason") != "") return GetValue("DelReason"); else return null; }
            set { SetValue("DelReason", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string MerchTypeCode
        {
            get { if (GetValue("MerchTypeCode") != null && GetValue("MerchTypeCode") != "") return GetValue("MerchTypeCode"); else return null; }
            set { SetValue("MerchTypeCode", value); }
        }

        public long CorpStanID
        {
            get { if (GetValue("CorpStanID") != null && GetValue("CorpStanID") != "") return Convert.ToInt64(GetValue("CorpStanID")); else return 0; }
            set { SetValue("CorpStanID", value.ToString()); }
        }

        /// <summary>
        /// Convert.ToDecimal parses with the current culture, and the setter's ToString formats
        /// with it too. So 0.85 is stored as "0.85" under a period-decimal culture and as "0,85"
        /// under a comma-decimal one, and the text reads back as written only under the same
        /// culture.
        /// </summary>
        public decimal DiscountRate
        {
            get { if (GetValue("DiscountRate") != null && GetValue("DiscountRate") != "") return Convert.ToDecimal(GetValue("DiscountRate")); else return 0; }
            set { SetValue("DiscountRate", value.ToString()); }
        }

        /// <summary>
        /// SingleAmount follows the same culture rule; an empty or missing value reads as 0, which
        /// looks the same as an explicit zero.
        /// </summary>
        public decimal SingleAmount
        {
            get { if (GetValue("SingleAmount") != null && GetValue("SingleAmount") != "") return Convert.ToDecimal(GetValue("SingleAmount")); else return 0; }
            set { SetValue("SingleAmount", value.ToString()); }
        }

        /// <summary>
        /// BasicPeriod, RenewalsPeriod and PeriodUnit are independent integers; this class does no
        /// unit conversion and never combines them.
        /// </summary>
        public int BasicPeriod
        {
            get { if (GetValue("BasicPeriod") != null && GetValue("BasicPeriod") != "") return Convert.ToInt32(GetValue("BasicPeriod")); else return 0; }
            set { SetValue("BasicPeriod", value.ToString()); }
        }

        public int RenewalsPeriod
        {
            get { if (GetValue("RenewalsPeriod") != null && GetValue("RenewalsPeriod") != "") return Convert.ToInt32(GetValue("RenewalsPeriod")); else return 0; }
            set { SetValue("RenewalsPeriod", value.ToString()); }
        }

        public int PeriodUnit
        {
            get { if (GetValue("PeriodUnit") != null && GetValue("PeriodUnit") != "") return Convert.ToInt32(GetValue("PeriodUnit")); else return 0; }
            set { SetValue("PeriodUnit", value.ToString()); }
        }

        /// <summary>
        /// UseTimes reads 0 when unset, so unset and zero look the same to a caller.
        /// </summary>
        public int UseTimes
        {
            get { if (GetValue("UseTimes") != null && GetValue("UseTimes") != "") return Convert.ToInt32(GetValue("UseTimes")); else return 0; }
            set { SetValue("UseTimes", value.ToString()); }
        }

        /// <summary>
        /// StartUseDate and EndUseDate are raw text whose order is not checked; an empty value
        /// reads back as null.
        /// </summary>
        public string StartUseDate
        {
            get { if (GetValue("StartUseDate") != null && GetValue("StartUseDate") != "") return GetValue("StartUseDate"); else return null; }
            set { SetValue("StartUseDate", value); }
        }

        public string EndUseDate
        {
            get { if (GetValue("EndUseDate") != null && GetValue("EndUseDate") != "") return GetValue("EndUseDate"); else return null; }
            set { SetValue("EndUseDate", value); }
        }

        public string DelDate
        {
            get { if (GetValue("DelDate") != null && GetValue("DelDate") != "") return GetValue("DelDate"); else return null; }
            set { SetValue("DelDate", value); }
        }

        /// <summary>
        /// IsDelete parses with Convert.ToInt32, so stored text such as "true" throws
        /// FormatException instead of reading as 1.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
