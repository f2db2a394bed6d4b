/*
 * Holds one incident-receipt record with three long identifiers, ReceiptSign and SQLEx. Every
 * property keeps its value as text under its own name in the ExtensibleObjectBase store. Numbers
 * are formatted on write and parsed on read, and null or empty text reads as 0 for numbers or null
 * for strings.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentAcceptClubReceipt : ExtensibleObjectBase
    {
        public TbHSPRIncidentAcceptClubReceipt()
        {
        }

        /// <summary>
        /// Deserialization constructor: the serialized data goes straight to the inherited
        /// Deserialize, so this class adds no per-field restore logic of its own.
        /// </summary>
        public TbHSPRIncidentAcceptClubReceipt(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long IncidentID
        {
            get { if (GetValue("IncidentID") != null && GetValue("IncidentID") != "") return Convert.ToInt64(GetValue("IncidentID")); else return 0; }
            set { SetValue("IncidentID", value.ToString()); }
        }

        public string ReceiptSign
        {
            // Assigning "" stores an empty string, but this getter then returns null, so callers
            // cannot tell an empty ReceiptSign from one never set.
            get { if (GetValue("ReceiptSign") != null && GetValue("ReceiptSign") != "") return GetValue("ReceiptSign"); else return null; }
            set { SetValue("ReceiptSign", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
