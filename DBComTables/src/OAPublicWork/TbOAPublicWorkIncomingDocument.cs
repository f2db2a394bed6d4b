/*
 * Holds one record as typed properties over the key/value store of ExtensibleObjectBase, with each
 * property name doubling as its storage key. Each getter tests the stored text for null and for ""
 * before using it. IncomingId, Tb_WorkFlow_FlowSort_InfoId and AnnexPages are parsed with
 * Convert.ToInt32 and give 0 when unset. The remaining properties are returned as stored and give
 * null when unset. Setters write integers via ToString and strings unchanged, so a read after a
 * write returns the same value, except that an empty string comes back as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkIncomingDocument : ExtensibleObjectBase
    {
        public TbOAPublicWorkIncomingDocument()
        {
        }

        /// <summary>
        /// Serialization constructor: it rebuilds the stored values by handing the serialized data
        /// to the base Deserialize.
        /// </summary>
        public TbOAPublicWorkIncomingDocument(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int IncomingId
        {
            // GetValue is called up to three times here. Stored text that is not a number makes
            // Convert.ToInt32 throw FormatException rather than return 0.
            get { if (GetValue("IncomingId") != null && GetValue("IncomingId") != "") return Convert.ToInt32(GetValue("IncomingId")); else return 0; }
            set { SetValue("IncomingId", value.ToString()); }
        }

        public int Tb_WorkFlow_FlowSort_InfoId
        {
            get { if (GetValue("Tb_WorkFlow_FlowSort_InfoId") != null && GetValue("Tb_WorkFlow_FlowSort_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowSort_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowSort_InfoId", value.ToString()); }
        }

        public string UserName
        {
            get { if (GetValue("UserName") != null && GetValue("UserName") != "") return GetValue("UserName"); else return null; }
            set { SetValue("UserName", value); }
        }

        public string FileCode
        {
            get { if (GetValue("FileCode") != null && GetValue("FileCode") != "") return GetValue("FileCode"); else return null; }
            set { SetValue("FileCode", value); }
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

        /// <summary>
        /// Times are kept as plain text, so no date format is enforced on write and none is parsed
        /// on read.
        /// </summary>
        public string DispatchTime
        {
            get { if (GetValue("DispatchTime") != null && GetValue("DispatchTime") != "") return GetValue("DispatchTime"); else return null; }
            set { SetValue("DispatchTime", value); }
        }

        public string FileNumber
        {
            get { if (GetValue("FileNumber") != null && GetValue("FileNumber") != "") return GetValue("FileNumber"); else return null; }
            set { SetValue("FileNumber", value); }
        }

        public string IncomingTime
        {
            get { if (GetValue("IncomingTime") != null && GetValue("IncomingTime") != "") return GetValue("IncomingTime"); else return null; }
            set { SetValue("IncomingTime", value); }
        }

        public string FileSecret
        {
            get { if (GetValue("FileSecret") != null && GetValue("FileSecret") != "") return GetValue("FileSecret"); else return null; }
            set { SetValue("FileSecret", value); }
        }

        public string Nervous
        {
            get { if (GetValue("Nervous") != null && GetValue("Nervous") != "") return GetValue("Nervous"); else return null; }
            set { SetValue("Nervous", value); }
        }

        public string IncomingNumber
        {
            get { if (GetValue("IncomingNumber") != null && GetValue("IncomingNumber") != "") return GetValue("IncomingNumber"); else return null; }
            // IncomingNumber is text, unlike IncomingId, so it is never parsed and may hold any
            // characters.
            set { SetValue("IncomingNumber", value); }
        }

        public string FileType
        {
            get { if (GetValue("FileType") != null && GetValue("FileType") != "") return GetValue("FileType"); else return null; }
            set { SetValue("FileType", value); }
        }

        public string DocumentUrl
        {
            get { if (GetValue("DocumentUrl") != null && GetValue("DocumentUrl") != "") return GetValue("DocumentUrl"); else return null; }
            set { SetValue("DocumentUrl", value); }
        }

        public int AnnexPages
        {
            get { if (GetValue("AnnexPages") != null && GetValue("AnnexPages") != "") return Convert.ToInt32(GetValue("AnnexPages")); else return 0; }
            // Writing 0 stores "0", which reads back as 0, the same result as a key that was never
            // set.
            set { SetValue("AnnexPages", value.ToString()); }
        }

        public string HandleOpinions
        {
            get { if (GetValue("HandleOpinions") != null && GetValue("HandleOpinions") != "") return GetValue("HandleOpinions"); else return null; }
            set { SetValue("HandleOpinions", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // Stored under the key "SQLEx" like any other field. Assigning null or "" makes the
            // getter return null.
            set { SetValue("SQLEx", value); }
        }
    }
}
