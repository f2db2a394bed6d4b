/*
 * Holds one configuration record as text in the store inherited from ExtensibleObjectBase, with an
 * id, a CommID and two string settings. Number getters fall back to 0 and string getters to null
 * when the stored text is null or empty; setters write through SetValue.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBankUniAgentSet : ExtensibleObjectBase
    {
        public TbHSPRBankUniAgentSet()
        {
        }

        public TbHSPRBankUniAgentSet(SerializationInfo info, StreamingContext context)
        {
            // The inherited Deserialize fills the store in one step.
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string OrganCode
        {
            // Kept as text, so leading zeros such as "0012" survive the round trip.
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string UserAccount
        {
            get { if (GetValue("UserAccount") != null && GetValue("UserAccount") != "") return GetValue("UserAccount"); else return null; }
            set { SetValue("UserAccount", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
