/*
 * Typed properties over the inherited GetValue/SetValue string store, one per key of the same
 * name. Null or empty stored text reads as null for the strings and as 0 for CommID.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysKnowledgeType : ExtensibleObjectBase
    {
        public TbSysKnowledgeType()
        {
        }

        public TbSysKnowledgeType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string KnowTypeCode
        {
            get { if (GetValue("KnowTypeCode") != null && GetValue("KnowTypeCode") != "") return GetValue("KnowTypeCode"); else return null; }
            set { SetValue("KnowTypeCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            // An unset CommID and one set to 0 both read 0, so 0 cannot be told apart from "no
            // value".
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string KnowTypeName
        {
            get { if (GetValue("KnowTypeName") != null && GetValue("KnowTypeName") != "") return GetValue("KnowTypeName"); else return null; }
            set { SetValue("KnowTypeName", value); }
        }

        public string TypeCode
        {
            // TypeCode is kept as text here, while TbSysKnowledge reads its TypeCode key as an
            // int. A stored "05" comes back as "05" here but as 5 there.
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }
    }
}
