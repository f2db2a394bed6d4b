/*
 * Represents one handover row as five typed properties that read and write text in the
 * ExtensibleObjectBase key-value store. Strings come back as null when the key is missing or
 * blank. CommID and HandoverTypeCode come back as 0 in that case, which is also what a stored "0"
 * gives.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelHandover : ExtensibleObjectBase
    {
        public TbPersonnelHandover()
        {
        }

        public TbPersonnelHandover(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string HandoverCode
        {
            get { if (GetValue("HandoverCode") != null && GetValue("HandoverCode") != "") return GetValue("HandoverCode"); else return null; }
            set { SetValue("HandoverCode", value); }
        }

        public string HandoverName
        {
            get { if (GetValue("HandoverName") != null && GetValue("HandoverName") != "") return GetValue("HandoverName"); else return null; }
            set { SetValue("HandoverName", value); }
        }

        public int CommID
        {
            // Convert.ToInt32 accepts only whole-number text within the int range, so "7" gives 7,
            // while "7.0" throws FormatException and "3000000000" throws OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long HandoverTypeCode
        {
            // Uses the same key name and long type as TbPersonnelHandoverType.HandoverTypeCode,
            // and parses with Convert.ToInt64 on every read.
            get { if (GetValue("HandoverTypeCode") != null && GetValue("HandoverTypeCode") != "") return Convert.ToInt64(GetValue("HandoverTypeCode")); else return 0; }
            set { SetValue("HandoverTypeCode", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
