/*
 * Holds one calendar item as named text entries in the inherited value store and exposes them as
 * typed properties. Strings read back as null when missing or empty, while IsRemind parses as an
 * int and RemindHours as a decimal, both falling back to 0. StartTime and EndTime are raw strings,
 * so nothing here orders or validates them against each other.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysUserCalendar : ExtensibleObjectBase
    {
        public TbSysUserCalendar()
        {
        }

        public TbSysUserCalendar(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string UserCalendarCode
        {
            get { if (GetValue("UserCalendarCode") != null && GetValue("UserCalendarCode") != "") return GetValue("UserCalendarCode"); else return null; }
            set { SetValue("UserCalendarCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string Place
        {
            get { if (GetValue("Place") != null && GetValue("Place") != "") return GetValue("Place"); else return null; }
            set { SetValue("Place", value); }
        }

        public string StartTime
        {
            get { if (GetValue("StartTime") != null && GetValue("StartTime") != "") return GetValue("StartTime"); else return null; }
            set { SetValue("StartTime", value); }
        }

        public string EndTime
        {
            get { if (GetValue("EndTime") != null && GetValue("EndTime") != "") return GetValue("EndTime"); else return null; }
            set { SetValue("EndTime", value); }
        }

        public string Scratchpad
        {
            get { if (GetValue("Scratchpad") != null && GetValue("Scratchpad") != "") return GetValue("Scratchpad"); else return null; }
            set { SetValue("Scratchpad", value); }
        }

        /// <summary>
        /// Reads 0 when unset; RemindHours is read on its own, whatever this value holds.
        /// </summary>
        public int IsRemind
        {
            get { if (GetValue("IsRemind") != null && GetValue("IsRemind") != "") return Convert.ToInt32(GetValue("IsRemind")); else return 0; }
            set { SetValue("IsRemind", value.ToString()); }
        }

        /// <summary>
        /// Written with decimal.ToString and read with Convert.ToDecimal, and both use the current
        /// culture. 1.5 becomes "1.5" under a culture with a dot separator and "1,5" under one with
        /// a comma, so a value written under one culture may misparse or throw when read under
        /// another.
        /// </summary>
        public decimal RemindHours
        {
            get { if (GetValue("RemindHours") != null && GetValue("RemindHours") != "") return Convert.ToDecimal(GetValue("RemindHours")); else return 0; }
            set { SetValue("RemindHours", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
