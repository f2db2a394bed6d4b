/*
 * Maps a TbHostelPersonnelType record onto typed properties that read and write the
 * ExtensibleObjectBase string store under their own names. PersonTypeId converts to long, and
 * CommID, OrderId and IsDelete to int. The code, sign, name, memo and SQLEx fields stay text.
 * Empty or null entries are returned as 0 or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Hostel
{
    [Serializable]
    public class TbHostelPersonnelType : ExtensibleObjectBase
    {
        public TbHostelPersonnelType()
        {
        }

        /// <summary>
        /// Deserialization path: the base Deserialize receives both arguments and rebuilds the
        /// stored values.
        /// </summary>
        public TbHostelPersonnelType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long PersonTypeId
        {
            // Values above the Int32 range, such as "5000000000", parse fine here because
            // Convert.ToInt64 is used, unlike the int CommID.
            get { if (GetValue("PersonTypeId") != null && GetValue("PersonTypeId") != "") return Convert.ToInt64(GetValue("PersonTypeId")); else return 0; }
            set { SetValue("PersonTypeId", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string PersonTypeCode
        {
            // No uniqueness or format rule applies here; the code is stored and returned as text.
            get { if (GetValue("PersonTypeCode") != null && GetValue("PersonTypeCode") != "") return GetValue("PersonTypeCode"); else return null; }
            set { SetValue("PersonTypeCode", value); }
        }

        public string PersonTypeSign
        {
            get { if (GetValue("PersonTypeSign") != null && GetValue("PersonTypeSign") != "") return GetValue("PersonTypeSign"); else return null; }
            set { SetValue("PersonTypeSign", value); }
        }

        public string PersonTypeName
        {
            get { if (GetValue("PersonTypeName") != null && GetValue("PersonTypeName") != "") return GetValue("PersonTypeName"); else return null; }
            set { SetValue("PersonTypeName", value); }
        }

        public int OrderId
        {
            // A stored "+4" reads as 4, since Convert.ToInt32 accepts a leading sign.
            get { if (GetValue("OrderId") != null && GetValue("OrderId") != "") return Convert.ToInt32(GetValue("OrderId")); else return 0; }
            set { SetValue("OrderId", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
