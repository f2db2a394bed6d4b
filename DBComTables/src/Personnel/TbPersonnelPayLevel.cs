/*
 * Holds one pay level row in the inherited GetValue/SetValue slot store: a code, an organ code and
 * a name as strings, and four pay amounts as decimals. Decimal getters convert the slot text and
 * give 0 when it is null or empty; string getters give null in that case. Setters write every
 * value as text under its own key. The serialization constructor restores the slots through the
 * inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelPayLevel : ExtensibleObjectBase
    {
        public TbPersonnelPayLevel()
        {
        }

        public TbPersonnelPayLevel(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string PayLevelCode
        {
            // An empty PayLevelCode reads as null rather than "".
            get { if (GetValue("PayLevelCode") != null && GetValue("PayLevelCode") != "") return GetValue("PayLevelCode"); else return null; }
            set { SetValue("PayLevelCode", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string PayLevelName
        {
            get { if (GetValue("PayLevelName") != null && GetValue("PayLevelName") != "") return GetValue("PayLevelName"); else return null; }
            set { SetValue("PayLevelName", value); }
        }

        public decimal BasicPay
        {
            // BasicPay and the three pay amounts after it are separate slots, and no total is
            // derived here. Text such as "abc" in a slot makes Convert.ToDecimal throw
            // FormatException on read.
            get { if (GetValue("BasicPay") != null && GetValue("BasicPay") != "") return Convert.ToDecimal(GetValue("BasicPay")); else return 0; }
            set { SetValue("BasicPay", value.ToString()); }
        }

        public decimal AllowancePay
        {
            get { if (GetValue("AllowancePay") != null && GetValue("AllowancePay") != "") return Convert.ToDecimal(GetValue("AllowancePay")); else return 0; }
            set { SetValue("AllowancePay", value.ToString()); }
        }

        public decimal OvertimePay
        {
            get { if (GetValue("OvertimePay") != null && GetValue("OvertimePay") != "") return Convert.ToDecimal(GetValue("OvertimePay")); else return 0; }
            set { SetValue("OvertimePay", value.ToString()); }
        }

        public decimal SkillPay
        {
            get { if (GetValue("SkillPay") != null && GetValue("SkillPay") != "") return Convert.ToDecimal(GetValue("SkillPay")); else return 0; }
            set { SetValue("SkillPay", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
