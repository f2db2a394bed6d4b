/*
 * Describes one field entry as typed properties over the inherited string key/value store. String
 * properties return the stored text, or null when it is null or empty. The integer properties
 * convert stored text with Convert.ToInt32 and fall back to 0. Setters write text back through
 * SetValue under the getter's key.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysField : ExtensibleObjectBase
    {
        public TbSysField()
        {
        }

        /// <summary>
        /// Rebuilds the instance from serialized data by handing both arguments to the inherited
        /// Deserialize.
        /// </summary>
        public TbSysField(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string FieldCode
        {
            get { if (GetValue("FieldCode") != null && GetValue("FieldCode") != "") return GetValue("FieldCode"); else return null; }
            set { SetValue("FieldCode", value); }
        }

        public string TemplateCode
        {
            get { if (GetValue("TemplateCode") != null && GetValue("TemplateCode") != "") return GetValue("TemplateCode"); else return null; }
            set { SetValue("TemplateCode", value); }
        }

        public string FieldSign
        {
            get { if (GetValue("FieldSign") != null && GetValue("FieldSign") != "") return GetValue("FieldSign"); else return null; }
            set { SetValue("FieldSign", value); }
        }

        public string FieldName
        {
            get { if (GetValue("FieldName") != null && GetValue("FieldName") != "") return GetValue("FieldName"); else return null; }
            set { SetValue("FieldName", value); }
        }

        public string DefaultName
        {
            get { if (GetValue("DefaultName") != null && GetValue("DefaultName") != "") return GetValue("DefaultName"); else return null; }
            set { SetValue("DefaultName", value); }
        }

        /// <summary>
        /// Reading 0 can mean either an explicit 0 or no stored value, so an order of 0 can't be
        /// told apart from an unset one through this property.
        /// </summary>
        public int FieldOrderID
        {
            get { if (GetValue("FieldOrderID") != null && GetValue("FieldOrderID") != "") return Convert.ToInt32(GetValue("FieldOrderID")); else return 0; }
            set { SetValue("FieldOrderID", value.ToString()); }
        }

        public int FieldType
        {
            get { if (GetValue("FieldType") != null && GetValue("FieldType") != "") return Convert.ToInt32(GetValue("FieldType")); else return 0; }
            set { SetValue("FieldType", value.ToString()); }
        }

        /// <summary>
        /// Example: stored "255" or "255 " both read 255, because Convert.ToInt32 tolerates
        /// surrounding white space, but "255px" throws FormatException.
        /// </summary>
        public int FieldLength
        {
            get { if (GetValue("FieldLength") != null && GetValue("FieldLength") != "") return Convert.ToInt32(GetValue("FieldLength")); else return 0; }
            set { SetValue("FieldLength", value.ToString()); }
        }

        public int IsUsed
        {
            get { if (GetValue("IsUsed") != null && GetValue("IsUsed") != "") return Convert.ToInt32(GetValue("IsUsed")); else return 0; }
            set { SetValue("IsUsed", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
