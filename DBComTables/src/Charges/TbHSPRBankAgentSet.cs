/*
 * Holds one bank agent configuration row as a serializable object whose identifiers, codes and
 * account strings are kept as text in the base class store, keyed by property name. Only IID,
 * CommID and PayFlag are parsed as numbers, and they return 0 when unset. Every other property is
 * a string that comes back null when empty. Account and code strings are never parsed, so leading
 * zeros such as "00123" survive a round trip.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBankAgentSet : ExtensibleObjectBase
    {
        public TbHSPRBankAgentSet()
        {
        }

        /// <summary>
        /// Hands the serialized data to the base Deserialize, which is the only step that fills the
        /// properties here.
        /// </summary>
        public TbHSPRBankAgentSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // IID is parsed as a long; a stored "0" and an absent value both give 0.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string AgentBankSign
        {
            get { if (GetValue("AgentBankSign") != null && GetValue("AgentBankSign") != "") return GetValue("AgentBankSign"); else return null; }
            set { SetValue("AgentBankSign", value); }
        }

        public string UnitCode
        {
            get { if (GetValue("UnitCode") != null && GetValue("UnitCode") != "") return GetValue("UnitCode"); else return null; }
            set { SetValue("UnitCode", value); }
        }

        public string CurrencyType
        {
            get { if (GetValue("CurrencyType") != null && GetValue("CurrencyType") != "") return GetValue("CurrencyType"); else return null; }
            set { SetValue("CurrencyType", value); }
        }

        public int PayFlag
        {
            // PayFlag is an int, and no set of allowed values is enforced here.
            get { if (GetValue("PayFlag") != null && GetValue("PayFlag") != "") return Convert.ToInt32(GetValue("PayFlag")); else return 0; }
            set { SetValue("PayFlag", value.ToString()); }
        }

        public string PayCode
        {
            get { if (GetValue("PayCode") != null && GetValue("PayCode") != "") return GetValue("PayCode"); else return null; }
            set { SetValue("PayCode", value); }
        }

        /// <summary>
        /// NewAccount, OldAccount and CardAccount are independent strings; setting one does not
        /// change the others.
        /// </summary>
        public string NewAccount
        {
            get { if (GetValue("NewAccount") != null && GetValue("NewAccount") != "") return GetValue("NewAccount"); else return null; }
            set { SetValue("NewAccount", value); }
        }

        public string OldAccount
        {
            get { if (GetValue("OldAccount") != null && GetValue("OldAccount") != "") return GetValue("OldAccount"); else return null; }
            set { SetValue("OldAccount", value); }
        }

        public string CardAccount
        {
            get { if (GetValue("CardAccount") != null && GetValue("CardAccount") != "") return GetValue("CardAccount"); else return null; }
            set { SetValue("CardAccount", value); }
        }

        public string MerchantID
        {
            get { if (GetValue("MerchantID") != null && GetValue("MerchantID") != "") return GetValue("MerchantID"); else return null; }
            set { SetValue("MerchantID", value); }
        }

        public string MerchantName
        {
            get { if (GetValue("MerchantName") != null && GetValue("MerchantName") != "") return GetValue("MerchantName"); else return null; }
            set { SetValue("MerchantName", value); }
        }

        public string SQLEx
        {
            // Like every string property in this class, an empty string set here reads back as
            // null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
