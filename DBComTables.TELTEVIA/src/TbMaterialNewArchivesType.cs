/*
 * Presents one record through typed properties keyed by their own names. Integer fields are parsed
 * from text on read and written back with ToString, and a null or empty value reads as null or 0.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbMaterialNewArchivesType : ExtensibleObjectBase
    {
        public TbMaterialNewArchivesType()
        {
        }

        /// <summary>
        /// Implicitly runs the base parameterless constructor before passing info and context to
        /// the base Deserialize.
        /// </summary>
        public TbMaterialNewArchivesType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string TypeCode
        {
            // TypeCode is text and TypeID is a separately keyed Int64, so setting one does not
            // touch the other.
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public long TypeID
        {
            get { if (GetValue("TypeID") != null && GetValue("TypeID") != "") return Convert.ToInt64(GetValue("TypeID")); else return 0; }
            set { SetValue("TypeID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string TypeName
        {
            get { if (GetValue("TypeName") != null && GetValue("TypeName") != "") return GetValue("TypeName"); else return null; }
            set { SetValue("TypeName", value); }
        }

        public int IsTreeRoot
        {
            // Read through Convert.ToInt32, so any integer text is accepted, not only 0 or 1. A
            // stored "2" reads as 2.
            get { if (GetValue("IsTreeRoot") != null && GetValue("IsTreeRoot") != "") return Convert.ToInt32(GetValue("IsTreeRoot")); else return 0; }
            set { SetValue("IsTreeRoot", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
