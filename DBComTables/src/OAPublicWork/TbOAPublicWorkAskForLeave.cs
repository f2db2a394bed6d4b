/*
 * Holds one leave request as properties over string fields kept by the inherited GetValue and
 * SetValue calls. The two id properties parse their text with Convert.ToInt32 and read 0 when
 * empty. The remaining properties return text, with null standing for an empty field. Day counts
 * and dates are kept as text and are not validated. Serialized copies are restored by the
 * inherited Deserialize before any getter is used.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkAskForLeave : ExtensibleObjectBase
    {
        public TbOAPublicWorkAskForLeave()
        {
        }

        public TbOAPublicWorkAskForLeave(SerializationInfo info, StreamingContext context)
        {
            // Serialization entry point. All restoring is done by the base class's Deserialize.
            Deserialize(info, context);
        }

        public int InfoId
        {
            // Reads 0 when empty. "3000000000" exceeds the int range, so Convert.ToInt32 throws an
            // OverflowException rather than wrapping.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public int Tb_WorkFlow_FlowSort_InfoId
        {
            // Same int parsing as InfoId. The value is not checked against any other record here.
            get { if (GetValue("Tb_WorkFlow_FlowSort_InfoId") != null && GetValue("Tb_WorkFlow_FlowSort_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowSort_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowSort_InfoId", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string WhatThing
        {
            get { if (GetValue("WhatThing") != null && GetValue("WhatThing") != "") return GetValue("WhatThing"); else return null; }
            set { SetValue("WhatThing", value); }
        }

        public string Nature
        {
            get { if (GetValue("Nature") != null && GetValue("Nature") != "") return GetValue("Nature"); else return null; }
            set { SetValue("Nature", value); }
        }

        public string Days
        {
            // Text, so "1.5" is stored and returned unchanged, with no check that it fits
            // StartDate and EndDate.
            get { if (GetValue("Days") != null && GetValue("Days") != "") return GetValue("Days"); else return null; }
            set { SetValue("Days", value); }
        }

        public string StartDate
        {
            get { if (GetValue("StartDate") != null && GetValue("StartDate") != "") return GetValue("StartDate"); else return null; }
            set { SetValue("StartDate", value); }
        }

        public string EndDate
        {
            // Returns whatever text was written, or null for empty text. The date format is not
            // enforced.
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public string Mark
        {
            get { if (GetValue("Mark") != null && GetValue("Mark") != "") return GetValue("Mark"); else return null; }
            set { SetValue("Mark", value); }
        }

        public string DocumentUrl
        {
            // Stored and returned as given, with no format check on the text.
            get { if (GetValue("DocumentUrl") != null && GetValue("DocumentUrl") != "") return GetValue("DocumentUrl"); else return null; }
            set { SetValue("DocumentUrl", value); }
        }

        public string AskForLeaveUser
        {
            get { if (GetValue("AskForLeaveUser") != null && GetValue("AskForLeaveUser") != "") return GetValue("AskForLeaveUser"); else return null; }
            set { SetValue("AskForLeaveUser", value); }
        }

        public string UseDepart
        {
            get { if (GetValue("UseDepart") != null && GetValue("UseDepart") != "") return GetValue("UseDepart"); else return null; }
            set { SetValue("UseDepart", value); }
        }

        public string SQLEx
        {
            // Same null-for-empty rule as the other text properties.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
