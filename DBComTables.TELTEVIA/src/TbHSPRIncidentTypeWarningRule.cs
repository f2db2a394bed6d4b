/*
 * Holds one warning-rule row as typed properties over the base class's string values, with each
 * getter converting the text read by GetValue and each setter handing a string to SetValue.
 * Numeric getters return 0 and string getters return null when the text is null or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentTypeWarningRule : ExtensibleObjectBase
    {
        public TbHSPRIncidentTypeWarningRule()
        {
        }

        public TbHSPRIncidentTypeWarningRule(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long WarningRuleID
        {
            get { if (GetValue("WarningRuleID") != null && GetValue("WarningRuleID") != "") return Convert.ToInt64(GetValue("WarningRuleID")); else return 0; }
            set { SetValue("WarningRuleID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long WarningID
        {
            get { if (GetValue("WarningID") != null && GetValue("WarningID") != "") return Convert.ToInt64(GetValue("WarningID")); else return 0; }
            set { SetValue("WarningID", value.ToString()); }
        }

        /// <summary>
        /// RuleID stays a string, unlike the long-typed WarningRuleID and WarningID, so its text is
        /// returned unparsed and no format is checked for it here.
        /// </summary>
        public string RuleID
        {
            get { if (GetValue("RuleID") != null && GetValue("RuleID") != "") return GetValue("RuleID"); else return null; }
            set { SetValue("RuleID", value); }
        }

        public int IsDelete
        {
            // Convert.ToInt32 accepts only integer text: "1" gives 1, while text such as "true"
            // throws FormatException rather than reading as 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
