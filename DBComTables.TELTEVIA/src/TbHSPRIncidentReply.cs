/*
 * Exposes one TbHSPRIncidentReply record as typed properties over the string key-value store
 * inherited from ExtensibleObjectBase. IDs and ReplyResult are parsed from text on each read with
 * a default of 0. Most text fields return null when absent or empty, but ServiceQuality returns
 * "", so callers must test that field differently from the rest.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentReply : ExtensibleObjectBase
    {
        public TbHSPRIncidentReply()
        {
        }

        /// <summary>
        /// Forwards info and context to the inherited Deserialize when the runtime restores a
        /// serialized instance.
        /// </summary>
        public TbHSPRIncidentReply(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long IncidentID
        {
            get { if (GetValue("IncidentID") != null && GetValue("IncidentID") != "") return Convert.ToInt64(GetValue("IncidentID")); else return 0; }
            set { SetValue("IncidentID", value.ToString()); }
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        /// <summary>
        /// ReplyType is text, not a numeric code, so no conversion or range check happens on read
        /// or write.
        /// </summary>
        public string ReplyType
        {
            get { if (GetValue("ReplyType") != null && GetValue("ReplyType") != "") return GetValue("ReplyType"); else return null; }
            set { SetValue("ReplyType", value); }
        }

        public string ReplyMan
        {
            get { if (GetValue("ReplyMan") != null && GetValue("ReplyMan") != "") return GetValue("ReplyMan"); else return null; }
            set { SetValue("ReplyMan", value); }
        }

        /// <summary>
        /// ReplyDate is raw text; its format is whatever was written, and an empty value reads as
        /// null.
        /// </summary>
        public string ReplyDate
        {
            get { if (GetValue("ReplyDate") != null && GetValue("ReplyDate") != "") return GetValue("ReplyDate"); else return null; }
            set { SetValue("ReplyDate", value); }
        }

        public string ReplyContent
        {
            get { if (GetValue("ReplyContent") != null && GetValue("ReplyContent") != "") return GetValue("ReplyContent"); else return null; }
            set { SetValue("ReplyContent", value); }
        }

        public string ServiceQuality
        {
            // Unlike the other text properties, an absent or empty ServiceQuality returns ""
            // rather than null, so code such as ServiceQuality.Length never meets a null here.
            get { if (GetValue("ServiceQuality") != null && GetValue("ServiceQuality") != "") return GetValue("ServiceQuality"); else return ""; }
            set { SetValue("ServiceQuality", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string ReplyWay
        {
            get { if (GetValue("ReplyWay") != null && GetValue("ReplyWay") != "") return GetValue("ReplyWay"); else return null; }
            set { SetValue("ReplyWay", value); }
        }

        /// <summary>
        /// ReplyResult parses as an int; non-numeric text such as "ok" throws FormatException
        /// instead of returning 0.
        /// </summary>
        public int ReplyResult
        {
            get { if (GetValue("ReplyResult") != null && GetValue("ReplyResult") != "") return Convert.ToInt32(GetValue("ReplyResult")); else return 0; }
            set { SetValue("ReplyResult", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// ReplyManCode and ReplyMan are separate keys, so setting one does not update the other.
        /// </summary>
        public string ReplyManCode
        {
            get { if (GetValue("ReplyManCode") != null && GetValue("ReplyManCode") != "") return GetValue("ReplyManCode"); else return null; }
            set { SetValue("ReplyManCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string TaskName
        {
            get { if (GetValue("TaskName") != null && GetValue("TaskName") != "") return GetValue("TaskName"); else return null; }
            set { SetValue("TaskName", value); }
        }

        public string RespondentsMan
        {
            get { if (GetValue("RespondentsMan") != null && GetValue("RespondentsMan") != "") return GetValue("RespondentsMan"); else return null; }
            set { SetValue("RespondentsMan", value); }
        }

        /// <summary>
        /// ReplySituationCode is text, so codes with leading zeros keep them, and "" reads back as
        /// null.
        /// </summary>
        public string ReplySituationCode
        {
            get { if (GetValue("ReplySituationCode") != null && GetValue("ReplySituationCode") != "") return GetValue("ReplySituationCode"); else return null; }
            set { SetValue("ReplySituationCode", value); }
        }
    }
}
