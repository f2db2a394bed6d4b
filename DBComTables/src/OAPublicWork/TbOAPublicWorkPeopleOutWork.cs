/*
 * Exposes one record in the ExtensibleObjectBase keyed store as properties: a 64-bit InfoId and a
 * set of text entries. Each property reads through GetValue and writes through SetValue under its
 * own name as the key, so the class itself holds no state. Missing or empty entries read as 0 for
 * the id and null for the strings.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkPeopleOutWork : ExtensibleObjectBase
    {
        public TbOAPublicWorkPeopleOutWork()
        {
        }

        /// <summary>
        /// This is the deserialization constructor. The formatter calls it, and the inherited
        /// Deserialize refills the store without running any setter.
        /// </summary>
        public TbOAPublicWorkPeopleOutWork(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// The int ids in the other classes here use Int32, but this one uses Convert.ToInt64.
        /// "9876543210" parses here but would overflow Int32.
        /// </summary>
        public long InfoId
        {
            // An entry that is not a number, such as "abc", throws FormatException on each read
            // instead of returning 0.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt64(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// The dates are plain strings. Sorting or comparing RecordDate, OutDate, PlanRetDate and
        /// RealRetDate therefore depends on the text format callers use.
        /// </summary>
        public string RecordDate
        {
            get { if (GetValue("RecordDate") != null && GetValue("RecordDate") != "") return GetValue("RecordDate"); else return null; }
            set { SetValue("RecordDate", value); }
        }

        public string OutDate
        {
            get { if (GetValue("OutDate") != null && GetValue("OutDate") != "") return GetValue("OutDate"); else return null; }
            set { SetValue("OutDate", value); }
        }

        public string PlanRetDate
        {
            get { if (GetValue("PlanRetDate") != null && GetValue("PlanRetDate") != "") return GetValue("PlanRetDate"); else return null; }
            set { SetValue("PlanRetDate", value); }
        }

        public string RealRetDate
        {
            get { if (GetValue("RealRetDate") != null && GetValue("RealRetDate") != "") return GetValue("RealRetDate"); else return null; }
            set { SetValue("RealRetDate", value); }
        }

        public string OutWhere
        {
            get { if (GetValue("OutWhere") != null && GetValue("OutWhere") != "") return GetValue("OutWhere"); else return null; }
            set { SetValue("OutWhere", value); }
        }

        public string OutThing
        {
            get { if (GetValue("OutThing") != null && GetValue("OutThing") != "") return GetValue("OutThing"); else return null; }
            set { SetValue("OutThing", value); }
        }

        public string OutResult
        {
            get { if (GetValue("OutResult") != null && GetValue("OutResult") != "") return GetValue("OutResult"); else return null; }
            set { SetValue("OutResult", value); }
        }

        /// <summary>
        /// IsReturn is a string, not a bool. No set of allowed values is enforced here, and only
        /// blank text is turned into null.
        /// </summary>
        public string IsReturn
        {
            get { if (GetValue("IsReturn") != null && GetValue("IsReturn") != "") return GetValue("IsReturn"); else return null; }
            set { SetValue("IsReturn", value); }
        }

        public string LeaveManList
        {
            get { if (GetValue("LeaveManList") != null && GetValue("LeaveManList") != "") return GetValue("LeaveManList"); else return null; }
            set { SetValue("LeaveManList", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
