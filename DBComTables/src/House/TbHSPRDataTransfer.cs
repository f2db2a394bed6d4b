/*
 * Wraps one transfer record's named string fields as typed properties. CommID and TranID parse to
 * numbers and fall back to 0 when null or empty, while the text fields fall back to null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRDataTransfer : ExtensibleObjectBase
    {
        public TbHSPRDataTransfer()
        {
        }

        public TbHSPRDataTransfer(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID uses Convert.ToInt32 and TranID uses Convert.ToInt64, so a string such as
            // "3000000000" throws OverflowException for CommID but parses for TranID.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long TranID
        {
            get { if (GetValue("TranID") != null && GetValue("TranID") != "") return Convert.ToInt64(GetValue("TranID")); else return 0; }
            set { SetValue("TranID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string DataContent
        {
            // DataContent is stored and returned unchanged, apart from "" reading as null. Its
            // contents are not parsed here.
            get { if (GetValue("DataContent") != null && GetValue("DataContent") != "") return GetValue("DataContent"); else return null; }
            set { SetValue("DataContent", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }
    }
}
