/*
 * Exposes one record, kept as keyed strings in the inherited ExtensibleObjectBase store, as typed
 * properties pairing a flow node id with a user code, plus an SQLEx text, with every accessor
 * routed through GetValue or SetValue.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAWorkFlow
{
    [Serializable]
    public class TbWorkFlowNodeUser : ExtensibleObjectBase
    {
        public TbWorkFlowNodeUser()
        {
        }

        public TbWorkFlowNodeUser(SerializationInfo info, StreamingContext context)
        {
            // Values come back through the getters only if the inherited Deserialize restores them
            // under the same key strings the getters read, such as "Tb_Sys_User_UserCode".
            Deserialize(info, context);
        }

        public int Tb_WorkFlow_FlowNode_InfoId
        {
            get { if (GetValue("Tb_WorkFlow_FlowNode_InfoId") != null && GetValue("Tb_WorkFlow_FlowNode_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowNode_InfoId")); else return 0; }
            // The int is written as its decimal text, so 7 is stored as "7" and parsed back by the
            // getter with Convert.ToInt32.
            set { SetValue("Tb_WorkFlow_FlowNode_InfoId", value.ToString()); }
        }

        public string Tb_Sys_User_UserCode
        {
            get { if (GetValue("Tb_Sys_User_UserCode") != null && GetValue("Tb_Sys_User_UserCode") != "") return GetValue("Tb_Sys_User_UserCode"); else return null; }
            set { SetValue("Tb_Sys_User_UserCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
