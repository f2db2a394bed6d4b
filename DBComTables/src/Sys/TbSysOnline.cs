/*
 * Typed properties over the inherited key/value store for a record keyed by OnlineCode, holding
 * user and department codes and names, two times and two IP texts. Every property except CommID is
 * a string that reads null when its stored text is null or empty. CommID converts to int and reads
 * 0 when empty. RefreshTime and ActiveTime are held as text, so comparing them as times needs
 * parsing by the caller.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysOnline : ExtensibleObjectBase
    {
        public TbSysOnline()
        {
        }

        public TbSysOnline(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string OnlineCode
        {
            get { if (GetValue("OnlineCode") != null && GetValue("OnlineCode") != "") return GetValue("OnlineCode"); else return null; }
            set { SetValue("OnlineCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// UserName and DepName are stored beside UserCode and DepCode, and nothing here keeps each
        /// name in step with its code.
        /// </summary>
        public string UserName
        {
            get { if (GetValue("UserName") != null && GetValue("UserName") != "") return GetValue("UserName"); else return null; }
            set { SetValue("UserName", value); }
        }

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

        /// <summary>
        /// No relation between RefreshTime and ActiveTime is enforced; each is set and read on its
        /// own.
        /// </summary>
        public string RefreshTime
        {
            get { if (GetValue("RefreshTime") != null && GetValue("RefreshTime") != "") return GetValue("RefreshTime"); else return null; }
            set { SetValue("RefreshTime", value); }
        }

        public string ActiveTime
        {
            get { if (GetValue("ActiveTime") != null && GetValue("ActiveTime") != "") return GetValue("ActiveTime"); else return null; }
            set { SetValue("ActiveTime", value); }
        }

        /// <summary>
        /// ClientIP and ActForIP are unvalidated text, and setting either to an empty string reads
        /// back as null.
        /// </summary>
        public string ClientIP
        {
            get { if (GetValue("ClientIP") != null && GetValue("ClientIP") != "") return GetValue("ClientIP"); else return null; }
            set { SetValue("ClientIP", value); }
        }

        public string ActForIP
        {
            get { if (GetValue("ActForIP") != null && GetValue("ActForIP") != "") return GetValue("ActForIP"); else return null; }
            set { SetValue("ActForIP", value); }
        }

        /// <summary>
        /// Non-numeric CommID text throws FormatException from Convert.ToInt32 rather than reading
        /// 0.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
