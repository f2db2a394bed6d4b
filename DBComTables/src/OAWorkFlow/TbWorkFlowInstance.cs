/*
 * Gives typed access to a string-keyed store from ExtensibleObjectBase, with most properties read
 * as integers through Convert.ToInt32 and the rest passed through as text. Missing or empty values
 * read as 0 or null, setters write text through SetValue, and deserialization refills the store
 * through the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAWorkFlow
{
    [Serializable]
    public class TbWorkFlowInstance : ExtensibleObjectBase
    {
        public TbWorkFlowInstance()
        {
        }

        /// <summary>
        /// The SerializationInfo constructor does no work of its own beyond handing the data to
        /// Deserialize, so restored values come only from that call.
        /// </summary>
        public TbWorkFlowInstance(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        /// <summary>
        /// InstanceId and InfoId are separate keys; setting one leaves the other reading 0 until it
        /// too is set.
        /// </summary>
        public int InstanceId
        {
            get { if (GetValue("InstanceId") != null && GetValue("InstanceId") != "") return Convert.ToInt32(GetValue("InstanceId")); else return 0; }
            set { SetValue("InstanceId", value.ToString()); }
        }

        /// <summary>
        /// The same key name appears on TbWorkFlowFlowNode, but each object has its own store and
        /// nothing here copies the value between them.
        /// </summary>
        public string Tb_Dictionary_InstanceType_DictionaryCode
        {
            get { if (GetValue("Tb_Dictionary_InstanceType_DictionaryCode") != null && GetValue("Tb_Dictionary_InstanceType_DictionaryCode") != "") return GetValue("Tb_Dictionary_InstanceType_DictionaryCode"); else return null; }
            set { SetValue("Tb_Dictionary_InstanceType_DictionaryCode", value); }
        }

        public string InstanceMark
        {
            get { if (GetValue("InstanceMark") != null && GetValue("InstanceMark") != "") return GetValue("InstanceMark"); else return null; }
            set { SetValue("InstanceMark", value); }
        }

        /// <summary>
        /// The Notice properties are plain ints rather than bools, so any integer is kept, for
        /// example 2 stays 2; unset and "0" both read as 0.
        /// </summary>
        public int NoticeMsg
        {
            get { if (GetValue("NoticeMsg") != null && GetValue("NoticeMsg") != "") return Convert.ToInt32(GetValue("NoticeMsg")); else return 0; }
            set { SetValue("NoticeMsg", value.ToString()); }
        }

        public int NoticeMail
        {
            get { if (GetValue("NoticeMail") != null && GetValue("NoticeMail") != "") return Convert.ToInt32(GetValue("NoticeMail")); else return 0; }
            set { SetValue("NoticeMail", value.ToString()); }
        }

        public int NoticePhone
        {
            // Stored text like "1.0" is not an integer to Convert.ToInt32 and throws
            // FormatException on read.
            get { if (GetValue("NoticePhone") != null && GetValue("NoticePhone") != "") return Convert.ToInt32(GetValue("NoticePhone")); else return 0; }
            set { SetValue("NoticePhone", value.ToString()); }
        }

        public int NoticeHaveDeal
        {
            get { if (GetValue("NoticeHaveDeal") != null && GetValue("NoticeHaveDeal") != "") return Convert.ToInt32(GetValue("NoticeHaveDeal")); else return 0; }
            set { SetValue("NoticeHaveDeal", value.ToString()); }
        }

        public int NoticeStartDeal
        {
            get { if (GetValue("NoticeStartDeal") != null && GetValue("NoticeStartDeal") != "") return Convert.ToInt32(GetValue("NoticeStartDeal")); else return 0; }
            set { SetValue("NoticeStartDeal", value.ToString()); }
        }

        public int NoticeOtherUser
        {
            get { if (GetValue("NoticeOtherUser") != null && GetValue("NoticeOtherUser") != "") return Convert.ToInt32(GetValue("NoticeOtherUser")); else return 0; }
            set { SetValue("NoticeOtherUser", value.ToString()); }
        }

        /// <summary>
        /// IsComplete and IsSuccess are independent keys; this class does not keep them consistent,
        /// so any combination of values can be stored.
        /// </summary>
        public int IsComplete
        {
            get { if (GetValue("IsComplete") != null && GetValue("IsComplete") != "") return Convert.ToInt32(GetValue("IsComplete")); else return 0; }
            set { SetValue("IsComplete", value.ToString()); }
        }

        public int IsSuccess
        {
            get { if (GetValue("IsSuccess") != null && GetValue("IsSuccess") != "") return Convert.ToInt32(GetValue("IsSuccess")); else return 0; }
            set { SetValue("IsSuccess", value.ToString()); }
        }

        /// <summary>
        /// CompleteDay is text, not a parsed number or date, so "" reads as null and any other
        /// string is returned unchanged.
        /// </summary>
        public string CompleteDay
        {
            get { if (GetValue("CompleteDay") != null && GetValue("CompleteDay") != "") return GetValue("CompleteDay"); else return null; }
            set { SetValue("CompleteDay", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
