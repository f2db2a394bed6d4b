/*
 * Wraps one record whose columns are kept as text in the inherited keyed store and surfaced as
 * typed properties. These cover an IID key, DelUserCode, DelReason and DelDate text, an OrganCode
 * and several integer settings. Getters return 0 or null for missing or empty text and otherwise
 * convert it; setters store the text form.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubKeepAccountsCondition : ExtensibleObjectBase
    {
        public TbClubKeepAccountsCondition()
        {
        }

        public TbClubKeepAccountsCondition(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Parsed as 64-bit; an empty stored value reads as 0, the same as a record given IID 0.
        /// </summary>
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

        /// <summary>
        /// Free text stored as given; setting null or "" both read back as null.
        /// </summary>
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

        public int ConsumeType
        {
            get { if (GetValue("ConsumeType") != null && GetValue("ConsumeType") != "") return Convert.ToInt32(GetValue("ConsumeType")); else return 0; }
            set { SetValue("ConsumeType", value.ToString()); }
        }

        /// <summary>
        /// Whole-number setting; non-integer text in the store makes the getter throw
        /// FormatException.
        /// </summary>
        public int MerchTypeKind
        {
            get { if (GetValue("MerchTypeKind") != null && GetValue("MerchTypeKind") != "") return Convert.ToInt32(GetValue("MerchTypeKind")); else return 0; }
            set { SetValue("MerchTypeKind", value.ToString()); }
        }

        public int IsProperty
        {
            get { if (GetValue("IsProperty") != null && GetValue("IsProperty") != "") return Convert.ToInt32(GetValue("IsProperty")); else return 0; }
            set { SetValue("IsProperty", value.ToString()); }
        }

        /// <summary>
        /// Kept as raw text. DelDate, DelUserCode and DelReason are separate columns, and nothing
        /// here sets one when another changes or when IsDelete is set.
        /// </summary>
        public string DelDate
        {
            get { if (GetValue("DelDate") != null && GetValue("DelDate") != "") return GetValue("DelDate"); else return null; }
            set { SetValue("DelDate", value); }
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
    }
}
