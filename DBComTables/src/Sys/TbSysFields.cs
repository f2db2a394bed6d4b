/*
 * Represents a record in which every property, ID included, is plain text kept in the inherited
 * key/value store. Each getter returns the text GetValue yields for its key, or null when that
 * text is null or empty. Each setter stores the given string unchanged with SetValue.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysFields : ExtensibleObjectBase
    {
        public TbSysFields()
        {
        }

        /// <summary>
        /// Refills the store from serialized data through the inherited Deserialize.
        /// </summary>
        public TbSysFields(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Being text, ID is never converted, so "007" keeps its leading zeros and an empty ID
        /// reads as null, not 0.
        /// </summary>
        public string ID
        {
            get { if (GetValue("ID") != null && GetValue("ID") != "") return GetValue("ID"); else return null; }
            set { SetValue("ID", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string FiledsName
        {
            get { if (GetValue("FiledsName") != null && GetValue("FiledsName") != "") return GetValue("FiledsName"); else return null; }
            set { SetValue("FiledsName", value); }
        }

        public string FiledsCode
        {
            get { if (GetValue("FiledsCode") != null && GetValue("FiledsCode") != "") return GetValue("FiledsCode"); else return null; }
            set { SetValue("FiledsCode", value); }
        }

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
