/*
 * Exposes one record, held as keyed strings in the inherited ExtensibleObjectBase store, as typed
 * properties: three integer ids (Tb_WorkFlow_Instance_InfoId, InfoId, InstanceId), a user code, an
 * instance-type dictionary code and an SQLEx text. Getters read through GetValue and setters write
 * through SetValue. The integers are stored as their decimal text and parsed back on each read.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAWorkFlow
{
    [Serializable]
    public class TbWorkFlowWorkFlowOverNoticeUser : ExtensibleObjectBase
    {
        public TbWorkFlowWorkFlowOverNoticeUser()
        {
        }

        public TbWorkFlowWorkFlowOverNoticeUser(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int Tb_WorkFlow_Instance_InfoId
        {
            // Reads its key, treats null or empty as 0, and otherwise parses with Convert.ToInt32,
            // so "2147483648", one past Int32.MaxValue, throws an OverflowException rather than
            // wrapping.
            get { if (GetValue("Tb_WorkFlow_Instance_InfoId") != null && GetValue("Tb_WorkFlow_Instance_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_Instance_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_Instance_InfoId", value.ToString()); }
        }

        public int InfoId
        {
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string Tb_Sys_User_UserCode
        {
            get { if (GetValue("Tb_Sys_User_UserCode") != null && GetValue("Tb_Sys_User_UserCode") != "") return GetValue("Tb_Sys_User_UserCode"); else return null; }
            set { SetValue("Tb_Sys_User_UserCode", value); }
        }

        public int InstanceId
        {
            // InstanceId is an int here, so the stored text must be an integer; non-numeric text
            // makes the read throw instead of returning null.
            get { if (GetValue("InstanceId") != null && GetValue("InstanceId") != "") return Convert.ToInt32(GetValue("InstanceId")); else return 0; }
            set { SetValue("InstanceId", value.ToString()); }
        }

        public string Tb_Dictionary_InstanceType_DictionaryCode
        {
            get { if (GetValue("Tb_Dictionary_InstanceType_DictionaryCode") != null && GetValue("Tb_Dictionary_InstanceType_DictionaryCode") != "") return GetValue("Tb_Dictionary_InstanceType_DictionaryCode"); else return null; }
            set { SetValue("Tb_Dictionary_InstanceType_DictionaryCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
