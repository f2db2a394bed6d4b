/*
 * Exposes a record with department code and name, principal, memo and flags as properties over the
 * inherited name-value store, each keyed by its own name. CommID and IsDelete are parsed as int,
 * with missing or empty text read as 0. The text properties return null in that case. Setters
 * write numbers as their decimal text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentArchivesType : ExtensibleObjectBase
    {
        public TbEquipmentArchivesType()
        {
        }

        /// <summary>
        /// Forwards serialization data to the inherited Deserialize.
        /// </summary>
        public TbEquipmentArchivesType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// DepCode stays text, so codes with letters or leading zeros are kept as given.
        /// </summary>
        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public string DepName
        {
            get { if (GetValue("DepName") != null && GetValue("DepName") != "") return GetValue("DepName"); else return null; }
            set { SetValue("DepName", value); }
        }

        public string Principal
        {
            get { if (GetValue("Principal") != null && GetValue("Principal") != "") return GetValue("Principal"); else return null; }
            set { SetValue("Principal", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        /// <summary>
        /// Stored "8" reads as 8. Text with letters throws FormatException when read.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// Any integer is accepted, not only 0 and 1, so a stored "2" reads as 2. A missing flag
        /// reads as 0, the same as a stored "0".
        /// </summary>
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
