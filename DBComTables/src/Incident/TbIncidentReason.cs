/*
 * Maps one record onto typed properties backed by the keyed text store inherited from
 * ExtensibleObjectBase. Getters call GetValue with the property's own name as key and setters call
 * SetValue, so there are no fields and the properties share only that store. Text properties
 * return null for null or empty values. The int properties return 0 for those, otherwise parse
 * with Convert.ToInt32, and write numbers back as their ToString text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentReason : ExtensibleObjectBase
    {
        public TbIncidentReason()
        {
        }

        /// <summary>
        /// Runtime serialization invokes a constructor of this shape; it passes both arguments
        /// straight to the inherited Deserialize and sets nothing itself.
        /// </summary>
        public TbIncidentReason(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string ReasonCode
        {
            // GetValue is called up to three times per read: twice for the checks and once for the
            // result. Because empty text maps to null, setting "" and reading back yields null.
            get { if (GetValue("ReasonCode") != null && GetValue("ReasonCode") != "") return GetValue("ReasonCode"); else return null; }
            set { SetValue("ReasonCode", value); }
        }

        /// <summary>
        /// Flag-like values here are text, not bool, so "1", "Y" or anything else comes back
        /// exactly as stored; only null and "" become null.
        /// </summary>
        public string IsComplaint
        {
            get { if (GetValue("IsComplaint") != null && GetValue("IsComplaint") != "") return GetValue("IsComplaint"); else return null; }
            set { SetValue("IsComplaint", value); }
        }

        public string IsFastDeal
        {
            get { if (GetValue("IsFastDeal") != null && GetValue("IsFastDeal") != "") return GetValue("IsFastDeal"); else return null; }
            set { SetValue("IsFastDeal", value); }
        }

        public string Scope
        {
            get { if (GetValue("Scope") != null && GetValue("Scope") != "") return GetValue("Scope"); else return null; }
            set { SetValue("Scope", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string InfoContent
        {
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        /// <summary>
        /// Parses the stored text: "3" reads as 3, while "3a" throws FormatException and
        /// "2147483648" throws OverflowException, since only null or empty fall back to 0.
        /// </summary>
        public int Sort
        {
            get { if (GetValue("Sort") != null && GetValue("Sort") != "") return Convert.ToInt32(GetValue("Sort")); else return 0; }
            set { SetValue("Sort", value.ToString()); }
        }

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

        public string ReasonSortCode
        {
            get { if (GetValue("ReasonSortCode") != null && GetValue("ReasonSortCode") != "") return GetValue("ReasonSortCode"); else return null; }
            set { SetValue("ReasonSortCode", value); }
        }

        public string IsOralAssign
        {
            get { if (GetValue("IsOralAssign") != null && GetValue("IsOralAssign") != "") return GetValue("IsOralAssign"); else return null; }
            set { SetValue("IsOralAssign", value); }
        }

        /// <summary>
        /// DealHours and the four period values below follow the same int rule, so readers cannot
        /// tell a missing value from an explicit 0.
        /// </summary>
        public int DealHours
        {
            get { if (GetValue("DealHours") != null && GetValue("DealHours") != "") return Convert.ToInt32(GetValue("DealHours")); else return 0; }
            set { SetValue("DealHours", value.ToString()); }
        }

        /// <summary>
        /// Each key string appears four times, three in the getter and once in the setter; changing
        /// it in only some places makes reads and writes address different values.
        /// </summary>
        public int CompanyWarrantyPeriod
        {
            get { if (GetValue("CompanyWarrantyPeriod") != null && GetValue("CompanyWarrantyPeriod") != "") return Convert.ToInt32(GetValue("CompanyWarrantyPeriod")); else return 0; }
            set { SetValue("CompanyWarrantyPeriod", value.ToString()); }
        }

        public int IndustryWarrantyPeriod
        {
            get { if (GetValue("IndustryWarrantyPeriod") != null && GetValue("IndustryWarrantyPeriod") != "") return Convert.ToInt32(GetValue("IndustryWarrantyPeriod")); else return 0; }
            set { SetValue("IndustryWarrantyPeriod", value.ToString()); }
        }

        public int CompanyRepairPeriod
        {
            get { if (GetValue("CompanyRepairPeriod") != null && GetValue("CompanyRepairPeriod") != "") return Convert.ToInt32(GetValue("CompanyRepairPeriod")); else return 0; }
            set { SetValue("CompanyRepairPeriod", value.ToString()); }
        }

        public int IndustryRepairPeriod
        {
            get { if (GetValue("IndustryRepairPeriod") != null && GetValue("IndustryRepairPeriod") != "") return Convert.ToInt32(GetValue("IndustryRepairPeriod")); else return 0; }
            set { SetValue("IndustryRepairPeriod", value.ToString()); }
        }
    }
}
