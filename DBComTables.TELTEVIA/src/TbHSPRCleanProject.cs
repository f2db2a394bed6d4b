/*
 * Typed accessors for a cleaning plan record: a long ClPjID, an int CommID and text fields for
 * place, start and end times, hours, area, staff and memo, all kept as text in the
 * ExtensibleObjectBase store. Only the two ids are converted with Convert. Every other getter
 * returns the stored text, or null when it is missing or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCleanProject : ExtensibleObjectBase
    {
        public TbHSPRCleanProject()
        {
        }

        public TbHSPRCleanProject(SerializationInfo info, StreamingContext context)
        {
            // Restores the stored values through Deserialize.
            Deserialize(info, context);
        }

        public long ClPjID
        {
            // Unset or empty gives 0, and stored "15" gives 15. Non-digit text makes
            // Convert.ToInt64 throw FormatException.
            get { if (GetValue("ClPjID") != null && GetValue("ClPjID") != "") return Convert.ToInt64(GetValue("ClPjID")); else return 0; }
            set { SetValue("ClPjID", value.ToString()); }
        }

        public string CleanPlace
        {
            get { if (GetValue("CleanPlace") != null && GetValue("CleanPlace") != "") return GetValue("CleanPlace"); else return null; }
            set { SetValue("CleanPlace", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string CleanStatTime
        {
            get { if (GetValue("CleanStatTime") != null && GetValue("CleanStatTime") != "") return GetValue("CleanStatTime"); else return null; }
            set { SetValue("CleanStatTime", value); }
        }

        public string CleanEndTime
        {
            get { if (GetValue("CleanEndTime") != null && GetValue("CleanEndTime") != "") return GetValue("CleanEndTime"); else return null; }
            set { SetValue("CleanEndTime", value); }
        }

        public string CleanHours
        {
            // CleanHours is text and is not computed from CleanStatTime and CleanEndTime, so
            // setting either time leaves it unchanged.
            get { if (GetValue("CleanHours") != null && GetValue("CleanHours") != "") return GetValue("CleanHours"); else return null; }
            set { SetValue("CleanHours", value); }
        }

        public string CleanArea
        {
            // CleanArea is text, so "120.5" comes back as the string "120.5" rather than a number.
            get { if (GetValue("CleanArea") != null && GetValue("CleanArea") != "") return GetValue("CleanArea"); else return null; }
            set { SetValue("CleanArea", value); }
        }

        public string CleanMan
        {
            get { if (GetValue("CleanMan") != null && GetValue("CleanMan") != "") return GetValue("CleanMan"); else return null; }
            set { SetValue("CleanMan", value); }
        }

        public string CleanMemo
        {
            get { if (GetValue("CleanMemo") != null && GetValue("CleanMemo") != "") return GetValue("CleanMemo"); else return null; }
            set { SetValue("CleanMemo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
