/*
 * Describes one column entry as text values kept in ExtensibleObjectBase. InfoId is parsed with
 * Convert.ToInt64 and reads 0 when absent, while ColumnName, ExpressName, IsUse and SQLEx are
 * plain strings whose empty values read as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelCheckOnColumn : ExtensibleObjectBase
    {
        public TbPersonnelCheckOnColumn()
        {
        }

        public TbPersonnelCheckOnColumn(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoId
        {
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt64(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string ColumnName
        {
            get { if (GetValue("ColumnName") != null && GetValue("ColumnName") != "") return GetValue("ColumnName"); else return null; }
            set { SetValue("ColumnName", value); }
        }

        public string ExpressName
        {
            get { if (GetValue("ExpressName") != null && GetValue("ExpressName") != "") return GetValue("ExpressName"); else return null; }
            set { SetValue("ExpressName", value); }
        }

        /// <summary>
        /// IsUse is a string, so a flag such as "1" is stored and returned as is. Nothing here
        /// turns it into a bool.
        /// </summary>
        public string IsUse
        {
            get { if (GetValue("IsUse") != null && GetValue("IsUse") != "") return GetValue("IsUse"); else return null; }
            set { SetValue("IsUse", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
