/*
 * Stores one check-on record as text values in ExtensibleObjectBase, keyed by the property names.
 * IID is parsed as a 64-bit number. CheckTime, Checker, the codes and Ext1 to Ext5 stay plain
 * strings, and empty text reads back as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelCheckOn : ExtensibleObjectBase
    {
        public TbPersonnelCheckOn()
        {
        }

        public TbPersonnelCheckOn(SerializationInfo info, StreamingContext context)
        {
            // The base Deserialize restores every stored key, so a rebuilt record reads the same
            // values the serialized one held.
            Deserialize(info, context);
        }

        public long IID
        {
            // A missing or empty IID reads as 0. A stored value like "abc" makes Convert.ToInt64
            // throw FormatException on every read.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string CheckItemCode
        {
            get { if (GetValue("CheckItemCode") != null && GetValue("CheckItemCode") != "") return GetValue("CheckItemCode"); else return null; }
            set { SetValue("CheckItemCode", value); }
        }

        public string CheckClassCode
        {
            get { if (GetValue("CheckClassCode") != null && GetValue("CheckClassCode") != "") return GetValue("CheckClassCode"); else return null; }
            set { SetValue("CheckClassCode", value); }
        }

        /// <summary>
        /// The key is the literal "UserFilesCode". GetValue and SetValue find values by this exact
        /// text, so changing the literal would make the property miss values already stored under
        /// it.
        /// </summary>
        public string UserFilesCode
        {
            get { if (GetValue("UserFilesCode") != null && GetValue("UserFilesCode") != "") return GetValue("UserFilesCode"); else return null; }
            set { SetValue("UserFilesCode", value); }
        }

        /// <summary>
        /// CheckTime is a string, not a DateTime, so no format is enforced. The text set is the
        /// text returned, except that "" becomes null.
        /// </summary>
        public string CheckTime
        {
            get { if (GetValue("CheckTime") != null && GetValue("CheckTime") != "") return GetValue("CheckTime"); else return null; }
            set { SetValue("CheckTime", value); }
        }

        public string Checker
        {
            get { if (GetValue("Checker") != null && GetValue("Checker") != "") return GetValue("Checker"); else return null; }
            set { SetValue("Checker", value); }
        }

        /// <summary>
        /// Ext1 to Ext5 each use their own key and behave the same way: they store the string as
        /// given and never parse it.
        /// </summary>
        public string Ext1
        {
            get { if (GetValue("Ext1") != null && GetValue("Ext1") != "") return GetValue("Ext1"); else return null; }
            set { SetValue("Ext1", value); }
        }

        public string Ext2
        {
            get { if (GetValue("Ext2") != null && GetValue("Ext2") != "") return GetValue("Ext2"); else return null; }
            set { SetValue("Ext2", value); }
        }

        public string Ext3
        {
            get { if (GetValue("Ext3") != null && GetValue("Ext3") != "") return GetValue("Ext3"); else return null; }
            set { SetValue("Ext3", value); }
        }

        public string Ext4
        {
            get { if (GetValue("Ext4") != null && GetValue("Ext4") != "") return GetValue("Ext4"); else return null; }
            set { SetValue("Ext4", value); }
        }

        public string Ext5
        {
            get { if (GetValue("Ext5") != null && GetValue("Ext5") != "") return GetValue("Ext5"); else return null; }
            set { SetValue("Ext5", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
