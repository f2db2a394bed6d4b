/*
 * Wraps one record in typed properties over the ExtensibleObjectBase key/value store, keyed by the
 * property names. InfoId and Tb_WorkFlow_FlowSort_InfoId are parsed as integers and read 0 when
 * their text is null or empty. Every other property is a string returned as stored, or null when
 * empty. Setters write integer values through ToString and strings unchanged.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkJobConnection : ExtensibleObjectBase
    {
        public TbOAPublicWorkJobConnection()
        {
        }

        /// <summary>
        /// Serialization constructor: it delegates to the base Deserialize to refill the stored
        /// values.
        /// </summary>
        public TbOAPublicWorkJobConnection(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // Convert.ToInt32 runs only on non-empty text. Text such as "abc" throws
            // FormatException instead of yielding 0.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public int Tb_WorkFlow_FlowSort_InfoId
        {
            get { if (GetValue("Tb_WorkFlow_FlowSort_InfoId") != null && GetValue("Tb_WorkFlow_FlowSort_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowSort_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowSort_InfoId", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string WorkStartDate
        {
            get { if (GetValue("WorkStartDate") != null && GetValue("WorkStartDate") != "") return GetValue("WorkStartDate"); else return null; }
            set { SetValue("WorkStartDate", value); }
        }

        public string SendDepartment
        {
            get { if (GetValue("SendDepartment") != null && GetValue("SendDepartment") != "") return GetValue("SendDepartment"); else return null; }
            set { SetValue("SendDepartment", value); }
        }

        public string SendTime
        {
            get { if (GetValue("SendTime") != null && GetValue("SendTime") != "") return GetValue("SendTime"); else return null; }
            set { SetValue("SendTime", value); }
        }

        public string ReceiveDepartment
        {
            get { if (GetValue("ReceiveDepartment") != null && GetValue("ReceiveDepartment") != "") return GetValue("ReceiveDepartment"); else return null; }
            set { SetValue("ReceiveDepartment", value); }
        }

        public string IsReplay
        {
            get { if (GetValue("IsReplay") != null && GetValue("IsReplay") != "") return GetValue("IsReplay"); else return null; }
            // IsReplay is a string, not a bool. Whatever text is written, for example "1" or
            // "true", is returned unchanged, with no interpretation.
            set { SetValue("IsReplay", value); }
        }

        public string Nervous
        {
            get { if (GetValue("Nervous") != null && GetValue("Nervous") != "") return GetValue("Nervous"); else return null; }
            set { SetValue("Nervous", value); }
        }

        public string FileSource
        {
            get { if (GetValue("FileSource") != null && GetValue("FileSource") != "") return GetValue("FileSource"); else return null; }
            // FileSource reads as null both when the key is missing and when it was set to "".
            set { SetValue("FileSource", value); }
        }

        public string SendUser
        {
            get { if (GetValue("SendUser") != null && GetValue("SendUser") != "") return GetValue("SendUser"); else return null; }
            set { SetValue("SendUser", value); }
        }

        public string ReceiveUser
        {
            get { if (GetValue("ReceiveUser") != null && GetValue("ReceiveUser") != "") return GetValue("ReceiveUser"); else return null; }
            set { SetValue("ReceiveUser", value); }
        }

        public string ContactItems
        {
            get { if (GetValue("ContactItems") != null && GetValue("ContactItems") != "") return GetValue("ContactItems"); else return null; }
            set { SetValue("ContactItems", value); }
        }

        public string ItemContent
        {
            get { if (GetValue("ItemContent") != null && GetValue("ItemContent") != "") return GetValue("ItemContent"); else return null; }
            // ItemContent and InfoContent are separate keys, so writing one never changes the
            // other.
            set { SetValue("ItemContent", value); }
        }

        public string InfoContent
        {
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        public string DocumentUrl
        {
            get { if (GetValue("DocumentUrl") != null && GetValue("DocumentUrl") != "") return GetValue("DocumentUrl"); else return null; }
            set { SetValue("DocumentUrl", value); }
        }

        public string FileCode
        {
            get { if (GetValue("FileCode") != null && GetValue("FileCode") != "") return GetValue("FileCode"); else return null; }
            set { SetValue("FileCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // Stored under "SQLEx" with the same rule as the other strings: null or "" reads back
            // as null.
            set { SetValue("SQLEx", value); }
        }
    }
}
