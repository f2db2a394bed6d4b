/*
 * Exposes one record, stored as keyed strings in the inherited ExtensibleObjectBase store, as
 * typed properties linking a flow node id to a LevelCode text, plus an SQLEx text, with every
 * accessor going through GetValue or SetValue.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAWorkFlow
{
    [Serializable]
    public class TbWorkFlowOprLevelTable : ExtensibleObjectBase
    {
        public TbWorkFlowOprLevelTable()
        {
        }

        public TbWorkFlowOprLevelTable(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int Tb_WorkFlow_FlowNode_InfoId
        {
            get { if (GetValue("Tb_WorkFlow_FlowNode_InfoId") != null && GetValue("Tb_WorkFlow_FlowNode_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowNode_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowNode_InfoId", value.ToString()); }
        }

        public string LevelCode
        {
            // LevelCode is passed through as text with no parsing; only null and empty are folded
            // into null.
            get { if (GetValue("LevelCode") != null && GetValue("LevelCode") != "") return GetValue("LevelCode"); else return null; }
            set { SetValue("LevelCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
