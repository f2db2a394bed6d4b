/*
 * Gives typed access to one record held in the inherited key-value store, with each property bound
 * to the key of the same name. Numbers are parsed from the stored text on every read and written
 * back with ToString. Text, including HandDate, is passed through without parsing. Missing or
 * empty entries read as 0 or null, and the properties share no state beyond that store.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRServiceHand : ExtensibleObjectBase
    {
        public TbHSPRServiceHand()
        {
        }

        /// <summary>
        /// Passes the formatter's info and context straight to the inherited Deserialize and sets
        /// nothing itself.
        /// </summary>
        public TbHSPRServiceHand(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// Parsed as a 64-bit value, so a stored "3000000000" is accepted; non-numeric text throws
        /// FormatException.
        /// </summary>
        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        /// <summary>
        /// ServID is a long, the same type as TbHSPRService.ServID, so values carry across without
        /// narrowing.
        /// </summary>
        public long ServID
        {
            get { if (GetValue("ServID") != null && GetValue("ServID") != "") return Convert.ToInt64(GetValue("ServID")); else return 0; }
            set { SetValue("ServID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string HandDep
        {
            get { if (GetValue("HandDep") != null && GetValue("HandDep") != "") return GetValue("HandDep"); else return null; }
            set { SetValue("HandDep", value); }
        }

        public string HandMan
        {
            get { if (GetValue("HandMan") != null && GetValue("HandMan") != "") return GetValue("HandMan"); else return null; }
            set { SetValue("HandMan", value); }
        }

        /// <summary>
        /// Kept as raw text; nothing checks that it is a date.
        /// </summary>
        public string HandDate
        {
            get { if (GetValue("HandDate") != null && GetValue("HandDate") != "") return GetValue("HandDate"); else return null; }
            set { SetValue("HandDate", value); }
        }

        public string HandViews
        {
            get { if (GetValue("HandViews") != null && GetValue("HandViews") != "") return GetValue("HandViews"); else return null; }
            set { SetValue("HandViews", value); }
        }

        /// <summary>
        /// Like every text property here, an assigned "" reads back as null.
        /// </summary>
        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }
    }
}
