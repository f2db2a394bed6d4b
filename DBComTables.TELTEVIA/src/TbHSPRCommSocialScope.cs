/*
 * Links a ScopeCode to a CustCode, a CircleID, the CommID and BussID numbers and the IsDelete
 * flag. Every value is held as text in the inherited key-value store. Text getters give null for
 * empty values, and numeric getters give 0.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCommSocialScope : ExtensibleObjectBase
    {
        public TbHSPRCommSocialScope()
        {
        }

        public TbHSPRCommSocialScope(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string ScopeCode
        {
            get { if (GetValue("ScopeCode") != null && GetValue("ScopeCode") != "") return GetValue("ScopeCode"); else return null; }
            set { SetValue("ScopeCode", value); }
        }

        public string CustCode
        {
            get { if (GetValue("CustCode") != null && GetValue("CustCode") != "") return GetValue("CustCode"); else return null; }
            set { SetValue("CustCode", value); }
        }

        /// <summary>
        /// CircleID is text here, as it is in TbHSPRCommunityCircle, so the two match as strings.
        /// </summary>
        public string CircleID
        {
            get { if (GetValue("CircleID") != null && GetValue("CircleID") != "") return GetValue("CircleID"); else return null; }
            set { SetValue("CircleID", value); }
        }

        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long BussID
        {
            // BussID parses as long. Empty text gives 0, and non-numeric text throws
            // FormatException.
            get { if (GetValue("BussID") != null && GetValue("BussID") != "") return Convert.ToInt64(GetValue("BussID")); else return 0; }
            set { SetValue("BussID", value.ToString()); }
        }

        public int IsDelete
        {
            // IsDelete is read with Convert.ToInt32, so text like "1" gives 1 and "true" throws
            // FormatException.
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
