/*
 * Holds one arrears type entry in the base class's value store, with each property's name used as
 * its key. Every field except ArrearsTypeSNum stays as text, and an empty or missing value reads
 * back as null, or as 0 for the number.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRFeesArrearsType : ExtensibleObjectBase
    {
        public TbHSPRFeesArrearsType()
        {
        }

        public TbHSPRFeesArrearsType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string ArrearsTypeCode
        {
            get { if (GetValue("ArrearsTypeCode") != null && GetValue("ArrearsTypeCode") != "") return GetValue("ArrearsTypeCode"); else return null; }
            set { SetValue("ArrearsTypeCode", value); }
        }

        public string ArrearsTypeKind
        {
            // ArrearsTypeKind is text, not a number, so no conversion or range check applies to
            // it.
            get { if (GetValue("ArrearsTypeKind") != null && GetValue("ArrearsTypeKind") != "") return GetValue("ArrearsTypeKind"); else return null; }
            set { SetValue("ArrearsTypeKind", value); }
        }

        public int ArrearsTypeSNum
        {
            // ArrearsTypeSNum is the only numeric field. Null and "" give 0, while text such as
            // "x" makes Convert.ToInt32 throw FormatException.
            get { if (GetValue("ArrearsTypeSNum") != null && GetValue("ArrearsTypeSNum") != "") return Convert.ToInt32(GetValue("ArrearsTypeSNum")); else return 0; }
            set { SetValue("ArrearsTypeSNum", value.ToString()); }
        }

        public string ArrearsTypeName
        {
            // An empty ArrearsTypeName reads back as null, not as "".
            get { if (GetValue("ArrearsTypeName") != null && GetValue("ArrearsTypeName") != "") return GetValue("ArrearsTypeName"); else return null; }
            set { SetValue("ArrearsTypeName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
