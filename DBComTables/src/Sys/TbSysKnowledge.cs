/*
 * Wraps an inherited key/value store of strings in typed properties. Each getter reads the key
 * with the same name as the property through GetValue, and each setter writes that key through
 * SetValue. String properties return null when the stored text is null or empty, so an empty
 * string that is set reads back as null. Numeric properties convert the stored text with Convert
 * and return 0 when it is null or empty. A number is stored as its ToString text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysKnowledge : ExtensibleObjectBase
    {
        public TbSysKnowledge()
        {
        }

        public TbSysKnowledge(SerializationInfo info, StreamingContext context)
        {
            // The serialization data goes to the inherited Deserialize. The parameterless
            // constructor leaves every key unset, so every numeric property reads 0 and every
            // string reads null until it is set.
            Deserialize(info, context);
        }

        public long KnowID
        {
            // KnowID is 64-bit, so text such as "9000000000" converts with Convert.ToInt64 where
            // Int32 would overflow. Non-numeric text throws FormatException rather than falling
            // back to 0.
            get { if (GetValue("KnowID") != null && GetValue("KnowID") != "") return Convert.ToInt64(GetValue("KnowID")); else return 0; }
            set { SetValue("KnowID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string KnowDate
        {
            get { if (GetValue("KnowDate") != null && GetValue("KnowDate") != "") return GetValue("KnowDate"); else return null; }
            set { SetValue("KnowDate", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string KnowName
        {
            get { if (GetValue("KnowName") != null && GetValue("KnowName") != "") return GetValue("KnowName"); else return null; }
            set { SetValue("KnowName", value); }
        }

        public string KnowContent
        {
            get { if (GetValue("KnowContent") != null && GetValue("KnowContent") != "") return GetValue("KnowContent"); else return null; }
            set { SetValue("KnowContent", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string KnowTypeCode
        {
            get { if (GetValue("KnowTypeCode") != null && GetValue("KnowTypeCode") != "") return GetValue("KnowTypeCode"); else return null; }
            set { SetValue("KnowTypeCode", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return Convert.ToInt32(GetValue("TypeCode")); else return 0; }
            set { SetValue("TypeCode", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
