/*
 * Wraps a string-keyed store from ExtensibleObjectBase in one integer property and five text
 * properties; empty or missing values read as 0 or null, and deserialization refills the store
 * through the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAWorkFlow
{
    [Serializable]
    public class TbWorkFlowFlowRecord : ExtensibleObjectBase
    {
        public TbWorkFlowFlowRecord()
        {
        }

        public TbWorkFlowFlowRecord(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// This class has no InfoId of its own; its only integer is this node key, which reads 0
        /// when absent and is written as the number's text.
        /// </summary>
        public int Tb_WorkFlow_FlowNode_InfoId
        {
            get { if (GetValue("Tb_WorkFlow_FlowNode_InfoId") != null && GetValue("Tb_WorkFlow_FlowNode_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowNode_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowNode_InfoId", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string RecordContent
        {
            get { if (GetValue("RecordContent") != null && GetValue("RecordContent") != "") return GetValue("RecordContent"); else return null; }
            set { SetValue("RecordContent", value); }
        }

        /// <summary>
        /// OprState and WorkDate are stored as entered text, with no parsing or check of state
        /// codes or date format.
        /// </summary>
        public string OprState
        {
            get { if (GetValue("OprState") != null && GetValue("OprState") != "") return GetValue("OprState"); else return null; }
            set { SetValue("OprState", value); }
        }

        public string WorkDate
        {
            get { if (GetValue("WorkDate") != null && GetValue("WorkDate") != "") return GetValue("WorkDate"); else return null; }
            set { SetValue("WorkDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
