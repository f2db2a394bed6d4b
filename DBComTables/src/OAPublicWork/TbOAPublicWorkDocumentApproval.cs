/*
 * Exposes a record as typed properties over the inherited ExtensibleObjectBase value store, each
 * property reading and writing the key with its own name. Getters call GetValue on every access
 * and setters call SetValue with text. The store therefore holds all state, and a value set
 * through one property is seen at once by any other reader of that key. String fields read missing
 * or empty text as null, and the two int fields parse with Convert.ToInt32 and read 0 when absent.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkDocumentApproval : ExtensibleObjectBase
    {
        public TbOAPublicWorkDocumentApproval()
        {
        }

        /// <summary>
        /// Serialization constructor; the inherited Deserialize restores the stored values from the
        /// supplied data.
        /// </summary>
        public TbOAPublicWorkDocumentApproval(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            // Any int is accepted and written with ToString, so a negative such as -1 is stored as
            // "-1" and reads back as -1.
            set { SetValue("InfoId", value.ToString()); }
        }

        public int Tb_WorkFlow_FlowSort_InfoId
        {
            get { if (GetValue("Tb_WorkFlow_FlowSort_InfoId") != null && GetValue("Tb_WorkFlow_FlowSort_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowSort_InfoId")); else return 0; }
            // Reads 0 when unset, the same as an explicit 0, so an unset link and a link to id 0
            // look identical.
            set { SetValue("Tb_WorkFlow_FlowSort_InfoId", value.ToString()); }
        }

        public string UserName
        {
            get { if (GetValue("UserName") != null && GetValue("UserName") != "") return GetValue("UserName"); else return null; }
            set { SetValue("UserName", value); }
        }

        public string WorkStartDate
        {
            // Kept as text with no date parsing, so any string, valid date or not, round-trips
            // unchanged.
            get { if (GetValue("WorkStartDate") != null && GetValue("WorkStartDate") != "") return GetValue("WorkStartDate"); else return null; }
            set { SetValue("WorkStartDate", value); }
        }

        public string FileTitle
        {
            get { if (GetValue("FileTitle") != null && GetValue("FileTitle") != "") return GetValue("FileTitle"); else return null; }
            set { SetValue("FileTitle", value); }
        }

        public string DispatchUnits
        {
            get { if (GetValue("DispatchUnits") != null && GetValue("DispatchUnits") != "") return GetValue("DispatchUnits"); else return null; }
            set { SetValue("DispatchUnits", value); }
        }

        public string IsSign
        {
            // IsSign is stored as a string, not a bool, so any text is accepted and returned as
            // written.
            get { if (GetValue("IsSign") != null && GetValue("IsSign") != "") return GetValue("IsSign"); else return null; }
            set { SetValue("IsSign", value); }
        }

        public string SignDepartment
        {
            get { if (GetValue("SignDepartment") != null && GetValue("SignDepartment") != "") return GetValue("SignDepartment"); else return null; }
            set { SetValue("SignDepartment", value); }
        }

        public string FileCode
        {
            get { if (GetValue("FileCode") != null && GetValue("FileCode") != "") return GetValue("FileCode"); else return null; }
            set { SetValue("FileCode", value); }
        }

        public string FileCount
        {
            // FileCount is text, not a number; a value such as "3" comes back as the string "3"
            // with no parsing.
            get { if (GetValue("FileCount") != null && GetValue("FileCount") != "") return GetValue("FileCount"); else return null; }
            set { SetValue("FileCount", value); }
        }

        public string Nervous
        {
            // Nervous is returned exactly as stored, with only null and "" folded to null.
            get { if (GetValue("Nervous") != null && GetValue("Nervous") != "") return GetValue("Nervous"); else return null; }
            set { SetValue("Nervous", value); }
        }

        public string FileSecret
        {
            get { if (GetValue("FileSecret") != null && GetValue("FileSecret") != "") return GetValue("FileSecret"); else return null; }
            set { SetValue("FileSecret", value); }
        }

        public string MainDelivery
        {
            get { if (GetValue("MainDelivery") != null && GetValue("MainDelivery") != "") return GetValue("MainDelivery"); else return null; }
            set { SetValue("MainDelivery", value); }
        }

        public string CopyDelivery
        {
            get { if (GetValue("CopyDelivery") != null && GetValue("CopyDelivery") != "") return GetValue("CopyDelivery"); else return null; }
            set { SetValue("CopyDelivery", value); }
        }

        public string WriteDate
        {
            get { if (GetValue("WriteDate") != null && GetValue("WriteDate") != "") return GetValue("WriteDate"); else return null; }
            set { SetValue("WriteDate", value); }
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

        public string SQLEx
        {
            // Text field like the rest; it is read and written under the key SQLEx without
            // interpretation.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
