/*
 * Holds IID, CorpID, a GeneralManager string and SQLEx in the ExtensibleObjectBase base. Numbers
 * read as 0 when the stored text is null or empty, and text fields read as null in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpGeneralManagerMailboxSet : ExtensibleObjectBase
    {
        public TbCorpGeneralManagerMailboxSet()
        {
        }

        public TbCorpGeneralManagerMailboxSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int IID
        {
            // IID is Int32 here, unlike the Int64 IID of TbCorpCooperate, so a stored "3000000000"
            // throws OverflowException on read.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt32(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public string GeneralManager
        {
            // Returned as stored; an empty string written here reads back as null.
            get { if (GetValue("GeneralManager") != null && GetValue("GeneralManager") != "") return GetValue("GeneralManager"); else return null; }
            set { SetValue("GeneralManager", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
