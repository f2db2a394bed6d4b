/*
 * Represents one log entry whose fields live as text in the inherited store, keyed by property
 * name. LogCode is the only numeric property; it is parsed as int and reads 0 for empty text. The
 * others, including the lowercase begin and end, are strings that read null when empty. Nothing in
 * the class relates begin, end and LogTime to one another or parses them as dates.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemLog : ExtensibleObjectBase
    {
        public TbSystemLog()
        {
        }

        public TbSystemLog(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// A stored "007" parses to 7, and a value beyond the Int32 range throws OverflowException
        /// rather than reading 0.
        /// </summary>
        public int LogCode
        {
            get { if (GetValue("LogCode") != null && GetValue("LogCode") != "") return Convert.ToInt32(GetValue("LogCode")); else return 0; }
            set { SetValue("LogCode", value.ToString()); }
        }

        /// <summary>
        /// The keys are the lowercase strings "begin" and "end", matching the property names
        /// exactly rather than "Begin" or "End".
        /// </summary>
        public string begin
        {
            get { if (GetValue("begin") != null && GetValue("begin") != "") return GetValue("begin"); else return null; }
            set { SetValue("begin", value); }
        }

        public string end
        {
            get { if (GetValue("end") != null && GetValue("end") != "") return GetValue("end"); else return null; }
            set { SetValue("end", value); }
        }

        public string ManagerCode
        {
            get { if (GetValue("ManagerCode") != null && GetValue("ManagerCode") != "") return GetValue("ManagerCode"); else return null; }
            set { SetValue("ManagerCode", value); }
        }

        /// <summary>
        /// LocationIP is plain text; no address format is checked, so any string set here is
        /// returned as is.
        /// </summary>
        public string LocationIP
        {
            get { if (GetValue("LocationIP") != null && GetValue("LocationIP") != "") return GetValue("LocationIP"); else return null; }
            set { SetValue("LocationIP", value); }
        }

        public string LogTime
        {
            get { if (GetValue("LogTime") != null && GetValue("LogTime") != "") return GetValue("LogTime"); else return null; }
            set { SetValue("LogTime", value); }
        }

        public string PNodeName
        {
            get { if (GetValue("PNodeName") != null && GetValue("PNodeName") != "") return GetValue("PNodeName"); else return null; }
            set { SetValue("PNodeName", value); }
        }

        public string OperateName
        {
            get { if (GetValue("OperateName") != null && GetValue("OperateName") != "") return GetValue("OperateName"); else return null; }
            set { SetValue("OperateName", value); }
        }

        public string OperateURL
        {
            get { if (GetValue("OperateURL") != null && GetValue("OperateURL") != "") return GetValue("OperateURL"); else return null; }
            set { SetValue("OperateURL", value); }
        }

        /// <summary>
        /// Memo, like every string property here, turns a stored "" into null, so an empty note and
        /// an unset one read the same.
        /// </summary>
        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
