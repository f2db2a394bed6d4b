/*
 * Wraps four named values of one record in the string entry store inherited from
 * ExtensibleObjectBase, each under a key equal to its property name. The numeric ID is parsed on
 * read and written back through ToString, while the text values pass through unchanged.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSystemServerIP : ExtensibleObjectBase
    {
        public TbSystemServerIP()
        {
        }

        public TbSystemServerIP(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ServerIPID
        {
            // A null or empty entry reads as 0, so an unset ID and a stored "0" cannot be told
            // apart; non-numeric text makes Convert.ToInt64 throw.
            get { if (GetValue("ServerIPID") != null && GetValue("ServerIPID") != "") return Convert.ToInt64(GetValue("ServerIPID")); else return 0; }
            set { SetValue("ServerIPID", value.ToString()); }
        }

        public string IPName
        {
            get { if (GetValue("IPName") != null && GetValue("IPName") != "") return GetValue("IPName"); else return null; }
            set { SetValue("IPName", value); }
        }

        public string IPAddRess
        {
            get { if (GetValue("IPAddRess") != null && GetValue("IPAddRess") != "") return GetValue("IPAddRess"); else return null; }
            set { SetValue("IPAddRess", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
