/*
 * Gives typed access to a TbHostelPersonnelOrganize record kept in the ExtensibleObjectBase string
 * store, with each property using its own name as the key. CommID, IsUse and IsDelete are parsed
 * as int on read, defaulting to 0. OrganizeCode, OrganizeName, Memo and SQLEx return the stored
 * text, or null when it is empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Hostel
{
    [Serializable]
    public class TbHostelPersonnelOrganize : ExtensibleObjectBase
    {
        public TbHostelPersonnelOrganize()
        {
        }

        /// <summary>
        /// Restoration from serialized data is left entirely to the base Deserialize.
        /// </summary>
        public TbHostelPersonnelOrganize(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string OrganizeCode
        {
            get { if (GetValue("OrganizeCode") != null && GetValue("OrganizeCode") != "") return GetValue("OrganizeCode"); else return null; }
            // The setter stores the code as passed, and reads do not trim it.
            set { SetValue("OrganizeCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string OrganizeName
        {
            get { if (GetValue("OrganizeName") != null && GetValue("OrganizeName") != "") return GetValue("OrganizeName"); else return null; }
            set { SetValue("OrganizeName", value); }
        }

        public int IsUse
        {
            // Any int is kept: setting IsUse to 2 stores "2" and reads back as 2, since nothing
            // here limits the range.
            get { if (GetValue("IsUse") != null && GetValue("IsUse") != "") return Convert.ToInt32(GetValue("IsUse")); else return 0; }
            set { SetValue("IsUse", value.ToString()); }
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
