/*
 * Wraps one purchase-plan record as properties over the inherited string key/value store, one key
 * per property name. Most fields, including the dates and Amount, stay as raw text with no parsing
 * or formatting, so a later read returns whatever string was set, except that an empty string
 * comes back as null. InfoId and IsCheck are the only parsed fields, and both read 0 when missing
 * or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubPurchasePlan : ExtensibleObjectBase
    {
        public TbClubPurchasePlan()
        {
        }

        public TbClubPurchasePlan(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // Parsed with Convert.ToInt32, so stored text outside the int range, for example
            // "3000000000", throws OverflowException on read rather than returning 0.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string PlanNum
        {
            get { if (GetValue("PlanNum") != null && GetValue("PlanNum") != "") return GetValue("PlanNum"); else return null; }
            set { SetValue("PlanNum", value); }
        }

        public string PlanName
        {
            get { if (GetValue("PlanName") != null && GetValue("PlanName") != "") return GetValue("PlanName"); else return null; }
            set { SetValue("PlanName", value); }
        }

        /// <summary>
        /// The date is never checked or converted here; a value such as "tomorrow" is stored and
        /// returned as given.
        /// </summary>
        public string PlanDate
        {
            get { if (GetValue("PlanDate") != null && GetValue("PlanDate") != "") return GetValue("PlanDate"); else return null; }
            set { SetValue("PlanDate", value); }
        }

        public string PlanUser
        {
            get { if (GetValue("PlanUser") != null && GetValue("PlanUser") != "") return GetValue("PlanUser"); else return null; }
            set { SetValue("PlanUser", value); }
        }

        public string PurchaseReceiptNum
        {
            get { if (GetValue("PurchaseReceiptNum") != null && GetValue("PurchaseReceiptNum") != "") return GetValue("PurchaseReceiptNum"); else return null; }
            set { SetValue("PurchaseReceiptNum", value); }
        }

        public string CheckUser
        {
            get { if (GetValue("CheckUser") != null && GetValue("CheckUser") != "") return GetValue("CheckUser"); else return null; }
            set { SetValue("CheckUser", value); }
        }

        public int IsCheck
        {
            // Unset and explicitly set to 0 look the same on read; setting 1 stores the text "1".
            get { if (GetValue("IsCheck") != null && GetValue("IsCheck") != "") return Convert.ToInt32(GetValue("IsCheck")); else return 0; }
            set { SetValue("IsCheck", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string RegDate
        {
            get { if (GetValue("RegDate") != null && GetValue("RegDate") != "") return GetValue("RegDate"); else return null; }
            set { SetValue("RegDate", value); }
        }

        /// <summary>
        /// Kept as text rather than a number, so no rounding or culture formatting is applied and a
        /// non-numeric value is not rejected; an empty string reads back as null, not 0.
        /// </summary>
        public string Amount
        {
            get { if (GetValue("Amount") != null && GetValue("Amount") != "") return GetValue("Amount"); else return null; }
            set { SetValue("Amount", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
