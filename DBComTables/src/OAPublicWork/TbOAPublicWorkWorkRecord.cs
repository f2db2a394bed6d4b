/*
 * Exposes one record from the ExtensibleObjectBase keyed store as an int InfoId and a set of text
 * properties. Each accessor goes through GetValue or SetValue with the property's name as the key,
 * so the base store is the only state. A null or empty entry reads as 0 for the id and null for
 * the strings.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkWorkRecord : ExtensibleObjectBase
    {
        public TbOAPublicWorkWorkRecord()
        {
        }

        /// <summary>
        /// Restores the keyed store through the inherited Deserialize when the formatter rebuilds
        /// the object.
        /// </summary>
        public TbOAPublicWorkWorkRecord(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // Parsed on each read. "21" gives 21, "" gives 0, and "x" throws FormatException.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// NowRecord and AfterRecord are two independent text entries, and setting one leaves the
        /// other unchanged.
        /// </summary>
        public string NowRecord
        {
            get { if (GetValue("NowRecord") != null && GetValue("NowRecord") != "") return GetValue("NowRecord"); else return null; }
            set { SetValue("NowRecord", value); }
        }

        public string AfterRecord
        {
            get { if (GetValue("AfterRecord") != null && GetValue("AfterRecord") != "") return GetValue("AfterRecord"); else return null; }
            set { SetValue("AfterRecord", value); }
        }

        /// <summary>
        /// The date is free text, so no format is enforced.
        /// </summary>
        public string WriteDate
        {
            get { if (GetValue("WriteDate") != null && GetValue("WriteDate") != "") return GetValue("WriteDate"); else return null; }
            set { SetValue("WriteDate", value); }
        }

        /// <summary>
        /// Ex1 to Ex6 are six separate text entries, with the same rule as the rest: "" and null
        /// both read back as null.
        /// </summary>
        public string Ex1
        {
            get { if (GetValue("Ex1") != null && GetValue("Ex1") != "") return GetValue("Ex1"); else return null; }
            set { SetValue("Ex1", value); }
        }

        public string Ex2
        {
            get { if (GetValue("Ex2") != null && GetValue("Ex2") != "") return GetValue("Ex2"); else return null; }
            set { SetValue("Ex2", value); }
        }

        public string Ex3
        {
            get { if (GetValue("Ex3") != null && GetValue("Ex3") != "") return GetValue("Ex3"); else return null; }
            set { SetValue("Ex3", value); }
        }

        public string Ex4
        {
            get { if (GetValue("Ex4") != null && GetValue("Ex4") != "") return GetValue("Ex4"); else return null; }
            set { SetValue("Ex4", value); }
        }

        public string Ex5
        {
            get { if (GetValue("Ex5") != null && GetValue("Ex5") != "") return GetValue("Ex5"); else return null; }
            set { SetValue("Ex5", value); }
        }

        public string Ex6
        {
            get { if (GetValue("Ex6") != null && GetValue("Ex6") != "") return GetValue("Ex6"); else return null; }
            set { SetValue("Ex6", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
