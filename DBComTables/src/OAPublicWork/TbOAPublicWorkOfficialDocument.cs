/*
 * Exposes one record kept in the ExtensibleObjectBase keyed store as typed properties. Each getter
 * reads through GetValue and each setter writes through SetValue, with the property's own name as
 * the key, so the base store is the only state the class has. The two int properties turn text
 * into numbers on every read and turn the number back into text on write. The string properties
 * pass text through unchanged. A null or empty entry reads as 0 or null, so a value that was never
 * set and one that was set blank look the same to callers.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    /// <summary>
    /// The class declares no fields of its own, so anything serialized is the state held by the
    /// base class.
    /// </summary>
    [Serializable]
    public class TbOAPublicWorkOfficialDocument : ExtensibleObjectBase
    {
        public TbOAPublicWorkOfficialDocument()
        {
        }

        /// <summary>
        /// Formatters call a constructor with this signature when they restore an ISerializable
        /// object. It refills the store through the inherited Deserialize, and no property setter
        /// runs on this path.
        /// </summary>
        public TbOAPublicWorkOfficialDocument(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // Convert.ToInt32 parses with the current culture. "42" gives 42, and a missing or ""
            // entry gives 0. "4.2" throws FormatException and "3000000000" throws
            // OverflowException, and this happens on the read, not when the text was stored.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            // The number is stored as text through ToString, so setting 0 writes "0", which reads
            // back as 0, the same as an unset entry.
            set { SetValue("InfoId", value.ToString()); }
        }

        public int Tb_WorkFlow_FlowSort_InfoId
        {
            // Read and written the same way as InfoId. The key string, not the property name,
            // chooses the entry, so the key in the getter and the key in the setter must be edited
            // together.
            get { if (GetValue("Tb_WorkFlow_FlowSort_InfoId") != null && GetValue("Tb_WorkFlow_FlowSort_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowSort_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowSort_InfoId", value.ToString()); }
        }

        public string UserName
        {
            // An empty string is returned as null, so callers get one value for both blank and
            // missing text.
            get { if (GetValue("UserName") != null && GetValue("UserName") != "") return GetValue("UserName"); else return null; }
            // The value is stored as given, null and "" included, and both read back as null.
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

        public string Writer
        {
            get { if (GetValue("Writer") != null && GetValue("Writer") != "") return GetValue("Writer"); else return null; }
            set { SetValue("Writer", value); }
        }

        public string WriteDate
        {
            // The date is kept as free text, with no parsing or format check.
            get { if (GetValue("WriteDate") != null && GetValue("WriteDate") != "") return GetValue("WriteDate"); else return null; }
            set { SetValue("WriteDate", value); }
        }

        public string ReciveUnits
        {
            get { if (GetValue("ReciveUnits") != null && GetValue("ReciveUnits") != "") return GetValue("ReciveUnits"); else return null; }
            set { SetValue("ReciveUnits", value); }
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

        public string KeyWords
        {
            get { if (GetValue("KeyWords") != null && GetValue("KeyWords") != "") return GetValue("KeyWords"); else return null; }
            set { SetValue("KeyWords", value); }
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

        public string StampQuantity
        {
            // The quantity is text, so no numeric check is made and whatever the caller wrote is
            // returned.
            get { if (GetValue("StampQuantity") != null && GetValue("StampQuantity") != "") return GetValue("StampQuantity"); else return null; }
            set { SetValue("StampQuantity", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
