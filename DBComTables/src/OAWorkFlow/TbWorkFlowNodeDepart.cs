/*
 * Exposes one record, held as keyed strings in the inherited ExtensibleObjectBase store, as typed
 * properties pairing a flow node id with a department code, plus an SQLEx text. Getters read
 * through GetValue and setters write through SetValue, so the class keeps no state of its own and
 * every value round-trips as a string.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAWorkFlow
{
    [Serializable]
    public class TbWorkFlowNodeDepart : ExtensibleObjectBase
    {
        public TbWorkFlowNodeDepart()
        {
        }

        public TbWorkFlowNodeDepart(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int Tb_WorkFlow_FlowNode_InfoId
        {
            // Null or empty reads as 0, so an unset id and an id of 0 look alike; "42" reads as
            // 42, while non-numeric text such as "x" makes Convert.ToInt32 throw.
            get { if (GetValue("Tb_WorkFlow_FlowNode_InfoId") != null && GetValue("Tb_WorkFlow_FlowNode_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowNode_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowNode_InfoId", value.ToString()); }
        }

        public string Tb_Sys_Department_DepCode
        {
            get { if (GetValue("Tb_Sys_Department_DepCode") != null && GetValue("Tb_Sys_Department_DepCode") != "") return GetValue("Tb_Sys_Department_DepCode"); else return null; }
            set { SetValue("Tb_Sys_Department_DepCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
