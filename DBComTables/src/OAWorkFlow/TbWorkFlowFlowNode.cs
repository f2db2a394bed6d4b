/*
 * Exposes a string-keyed store from ExtensibleObjectBase as typed properties. Most of them are
 * integers, parsed with Convert.ToInt32 and written back with ToString, and the rest are passed
 * through as text. Null or empty stored text reads as 0 or null, so a fresh object reports 0 and
 * null everywhere until values are set or deserialized. Each property touches only its own key, so
 * setting one never changes another, even where two names look alike.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAWorkFlow
{
    [Serializable]
    public class TbWorkFlowFlowNode : ExtensibleObjectBase
    {
        public TbWorkFlowFlowNode()
        {
        }

        /// <summary>
        /// Refills the store through the inherited Deserialize when .NET serialization rebuilds the
        /// object from SerializationInfo.
        /// </summary>
        public TbWorkFlowFlowNode(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        /// <summary>
        /// Tb_WorkFlow_Instance_InfoId, InstanceId and InfoId use three separate keys; this class
        /// never copies one into another, so each must be set on its own.
        /// </summary>
        public int Tb_WorkFlow_Instance_InfoId
        {
            get { if (GetValue("Tb_WorkFlow_Instance_InfoId") != null && GetValue("Tb_WorkFlow_Instance_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_Instance_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_Instance_InfoId", value.ToString()); }
        }

        public string FlowNodeName
        {
            get { if (GetValue("FlowNodeName") != null && GetValue("FlowNodeName") != "") return GetValue("FlowNodeName"); else return null; }
            set { SetValue("FlowNodeName", value); }
        }

        public int FlowSort
        {
            get { if (GetValue("FlowSort") != null && GetValue("FlowSort") != "") return Convert.ToInt32(GetValue("FlowSort")); else return 0; }
            set { SetValue("FlowSort", value.ToString()); }
        }

        /// <summary>
        /// TimeOutDay and TimeOutDays are separate keys with the same int handling; writing 5 to
        /// one stores "5" under that key only, and the other still reads 0 unless set.
        /// </summary>
        public int TimeOutDay
        {
            get { if (GetValue("TimeOutDay") != null && GetValue("TimeOutDay") != "") return Convert.ToInt32(GetValue("TimeOutDay")); else return 0; }
            set { SetValue("TimeOutDay", value.ToString()); }
        }

        public int TimeOutDays
        {
            get { if (GetValue("TimeOutDays") != null && GetValue("TimeOutDays") != "") return Convert.ToInt32(GetValue("TimeOutDays")); else return 0; }
            set { SetValue("TimeOutDays", value.ToString()); }
        }

        /// <summary>
        /// Dictionary code properties store the code text verbatim; nothing here checks it against
        /// any list, and "" reads back as null.
        /// </summary>
        public string Tb_Dictionary_NodeOprMethod_DictionaryCode
        {
            get { if (GetValue("Tb_Dictionary_NodeOprMethod_DictionaryCode") != null && GetValue("Tb_Dictionary_NodeOprMethod_DictionaryCode") != "") return GetValue("Tb_Dictionary_NodeOprMethod_DictionaryCode"); else return null; }
            set { SetValue("Tb_Dictionary_NodeOprMethod_DictionaryCode", value); }
        }

        public string Tb_Dictionary_NodeOprType_DictionaryCode
        {
            get { if (GetValue("Tb_Dictionary_NodeOprType_DictionaryCode") != null && GetValue("Tb_Dictionary_NodeOprType_DictionaryCode") != "") return GetValue("Tb_Dictionary_NodeOprType_DictionaryCode"); else return null; }
            set { SetValue("Tb_Dictionary_NodeOprType_DictionaryCode", value); }
        }

        public int JumpFlowSort
        {
            get { if (GetValue("JumpFlowSort") != null && GetValue("JumpFlowSort") != "") return Convert.ToInt32(GetValue("JumpFlowSort")); else return 0; }
            set { SetValue("JumpFlowSort", value.ToString()); }
        }

        /// <summary>
        /// IsUpdateFlow, like IsPrint and IsStartUser, is a plain int rather than a bool, so any
        /// integer round-trips, for example 2 stays 2; an unset key and a stored "0" both read as
        /// 0.
        /// </summary>
        public int IsUpdateFlow
        {
            get { if (GetValue("IsUpdateFlow") != null && GetValue("IsUpdateFlow") != "") return Convert.ToInt32(GetValue("IsUpdateFlow")); else return 0; }
            set { SetValue("IsUpdateFlow", value.ToString()); }
        }

        public string Tb_Dictionary_OprState_DictionaryCode
        {
            get { if (GetValue("Tb_Dictionary_OprState_DictionaryCode") != null && GetValue("Tb_Dictionary_OprState_DictionaryCode") != "") return GetValue("Tb_Dictionary_OprState_DictionaryCode"); else return null; }
            set { SetValue("Tb_Dictionary_OprState_DictionaryCode", value); }
        }

        public int IsPrint
        {
            get { if (GetValue("IsPrint") != null && GetValue("IsPrint") != "") return Convert.ToInt32(GetValue("IsPrint")); else return 0; }
            set { SetValue("IsPrint", value.ToString()); }
        }

        public int IsStartUser
        {
            get { if (GetValue("IsStartUser") != null && GetValue("IsStartUser") != "") return Convert.ToInt32(GetValue("IsStartUser")); else return 0; }
            set { SetValue("IsStartUser", value.ToString()); }
        }

        /// <summary>
        /// WorkFlowStartDate is kept as text and never parsed, so its format is whatever the caller
        /// wrote.
        /// </summary>
        public string WorkFlowStartDate
        {
            get { if (GetValue("WorkFlowStartDate") != null && GetValue("WorkFlowStartDate") != "") return GetValue("WorkFlowStartDate"); else return null; }
            set { SetValue("WorkFlowStartDate", value); }
        }

        public int InstanceId
        {
            get { if (GetValue("InstanceId") != null && GetValue("InstanceId") != "") return Convert.ToInt32(GetValue("InstanceId")); else return 0; }
            set { SetValue("InstanceId", value.ToString()); }
        }

        public string Tb_Dictionary_InstanceType_DictionaryCode
        {
            get { if (GetValue("Tb_Dictionary_InstanceType_DictionaryCode") != null && GetValue("Tb_Dictionary_InstanceType_DictionaryCode") != "") return GetValue("Tb_Dictionary_InstanceType_DictionaryCode"); else return null; }
            set { SetValue("Tb_Dictionary_InstanceType_DictionaryCode", value); }
        }

        /// <summary>
        /// ReturnNode is parsed like the other ints; stored text with a decimal point, such as
        /// "1.5", makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public int ReturnNode
        {
            get { if (GetValue("ReturnNode") != null && GetValue("ReturnNode") != "") return Convert.ToInt32(GetValue("ReturnNode")); else return 0; }
            set { SetValue("ReturnNode", value.ToString()); }
        }

        /// <summary>
        /// Stored values larger than Int32.MaxValue, for example "3000000000", throw
        /// OverflowException on read.
        /// </summary>
        public int CheckLevel
        {
            get { if (GetValue("CheckLevel") != null && GetValue("CheckLevel") != "") return Convert.ToInt32(GetValue("CheckLevel")); else return 0; }
            set { SetValue("CheckLevel", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
