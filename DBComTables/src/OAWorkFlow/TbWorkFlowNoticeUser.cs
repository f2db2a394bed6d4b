/*
 * Exposes one record, held as keyed strings in the inherited ExtensibleObjectBase store, as typed
 * properties linking a user code to notice content: an InfoId, two dictionary codes, an instance
 * id and an SQLEx text. Each getter reads its key through GetValue and maps null or empty to null,
 * or to 0 for the one integer member. Each setter writes through SetValue, so no value is held in
 * this class.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAWorkFlow
{
    [Serializable]
    public class TbWorkFlowNoticeUser : ExtensibleObjectBase
    {
        public TbWorkFlowNoticeUser()
        {
        }

        public TbWorkFlowNoticeUser(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // InfoId is the only member parsed into a number: "15" reads as 15, null or empty as
            // 0, and text that is blank but not empty, such as " ", passes the check and makes
            // Convert.ToInt32 throw.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string Tb_Sys_User_UserCode
        {
            get { if (GetValue("Tb_Sys_User_UserCode") != null && GetValue("Tb_Sys_User_UserCode") != "") return GetValue("Tb_Sys_User_UserCode"); else return null; }
            set { SetValue("Tb_Sys_User_UserCode", value); }
        }

        public string Tb_Dictionary_NoticeMethod_DictionaryCode
        {
            get { if (GetValue("Tb_Dictionary_NoticeMethod_DictionaryCode") != null && GetValue("Tb_Dictionary_NoticeMethod_DictionaryCode") != "") return GetValue("Tb_Dictionary_NoticeMethod_DictionaryCode"); else return null; }
            set { SetValue("Tb_Dictionary_NoticeMethod_DictionaryCode", value); }
        }

        public string NoticeContent
        {
            // Content is returned unchanged when non-empty; an empty message reads back as null,
            // so a reader has to handle null rather than "".
            get { if (GetValue("NoticeContent") != null && GetValue("NoticeContent") != "") return GetValue("NoticeContent"); else return null; }
            set { SetValue("NoticeContent", value); }
        }

        public string InstanceId
        {
            // InstanceId is kept as text and never parsed, so any non-empty value, numeric or not,
            // comes back exactly as stored.
            get { if (GetValue("InstanceId") != null && GetValue("InstanceId") != "") return GetValue("InstanceId"); else return null; }
            set { SetValue("InstanceId", value); }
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
