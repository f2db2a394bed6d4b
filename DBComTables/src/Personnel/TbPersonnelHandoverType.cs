/*
 * Wraps one row holding a long code, a name, a description, CommID and SQLEx, each mapped to a
 * same-named key in the inherited text store. Numbers are converted on every access, not when
 * stored. If text placed in the store by deserialization does not parse, the failure surfaces as
 * an exception from the getter.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelHandoverType : ExtensibleObjectBase
    {
        public TbPersonnelHandoverType()
        {
        }

        public TbPersonnelHandoverType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long HandoverTypeCode
        {
            // Convert.ToInt64 covers the whole long range, so a code such as "9000000000", which
            // would overflow the int parse used for CommID, still reads correctly here.
            get { if (GetValue("HandoverTypeCode") != null && GetValue("HandoverTypeCode") != "") return Convert.ToInt64(GetValue("HandoverTypeCode")); else return 0; }
            set { SetValue("HandoverTypeCode", value.ToString()); }
        }

        public string HandoverTypeName
        {
            get { if (GetValue("HandoverTypeName") != null && GetValue("HandoverTypeName") != "") return GetValue("HandoverTypeName"); else return null; }
            set { SetValue("HandoverTypeName", value); }
        }

        public string HandoverTypeDescribe
        {
            // The store is queried up to three times per read and nothing is cached, so each read
            // reflects whatever the store holds at that moment.
            get { if (GetValue("HandoverTypeDescribe") != null && GetValue("HandoverTypeDescribe") != "") return GetValue("HandoverTypeDescribe"); else return null; }
            set { SetValue("HandoverTypeDescribe", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
