/*
 * Holds one record as text in the inherited key-value store, reached through GetValue and SetValue
 * with a key spelled the same as each property. Every read applies one test: a missing or empty
 * stored value gives null for text properties and 0 for the integer ID, and any other value is
 * returned as is or parsed. Writes store text unchanged and the integer as its decimal string, and
 * an instance starts either empty or from serialization data.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    /// <summary>
    /// Marked serializable so runtime serializers accept instances; restoring goes through the
    /// constructor taking SerializationInfo, which hands all work to the inherited Deserialize.
    /// </summary>
    [Serializable]
    public class TbPersonnelCheckReport : ExtensibleObjectBase
    {
        /// <summary>
        /// Nothing is stored yet, so every text property reads null and ID reads 0 until a setter
        /// runs.
        /// </summary>
        public TbPersonnelCheckReport()
        {
        }

        /// <summary>
        /// Sets nothing of its own, so whatever Deserialize loads becomes the object's whole state.
        /// </summary>
        public TbPersonnelCheckReport(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// ID is kept as text and parsed on each read: a stored "42" reads 42, an unset or empty
        /// value reads 0, "3000000000" exceeds int range and makes Convert.ToInt32 throw
        /// OverflowException, and "abc" throws FormatException.
        /// </summary>
        public int ID
        {
            get { if (GetValue("ID") != null && GetValue("ID") != "") return Convert.ToInt32(GetValue("ID")); else return 0; }
            // Setting ID to 0 stores "0", which reads back as 0, exactly like an unset field, so a
            // read of 0 cannot tell the two apart.
            set { SetValue("ID", value.ToString()); }
        }

        /// <summary>
        /// An empty string counts as missing: setting UserCode to "" stores "", yet the next read
        /// returns null.
        /// </summary>
        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// CommID is a string on this type but an int on TbPersonnelEmployee, so the same key
        /// carries different property types across these records.
        /// </summary>
        public string CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return GetValue("CommID"); else return null; }
            set { SetValue("CommID", value); }
        }

        /// <summary>
        /// Item1 through Item20 share one pattern. Each key is a separate literal in both getter
        /// and setter, so renaming a property leaves its key unchanged unless both literals are
        /// edited.
        /// </summary>
        public string Item1
        {
            get { if (GetValue("Item1") != null && GetValue("Item1") != "") return GetValue("Item1"); else return null; }
            set { SetValue("Item1", value); }
        }

        public string Item2
        {
            get { if (GetValue("Item2") != null && GetValue("Item2") != "") return GetValue("Item2"); else return null; }
            set { SetValue("Item2", value); }
        }

        public string Item3
        {
            get { if (GetValue("Item3") != null && GetValue("Item3") != "") return GetValue("Item3"); else return null; }
            set { SetValue("Item3", value); }
        }

        public string Item4
        {
            get { if (GetValue("Item4") != null && GetValue("Item4") != "") return GetValue("Item4"); else return null; }
            set { SetValue("Item4", value); }
        }

        public string Item5
        {
            get { if (GetValue("Item5") != null && GetValue("Item5") != "") return GetValue("Item5"); else return null; }
            set { SetValue("Item5", value); }
        }

        public string Item6
        {
            get { if (GetValue("Item6") != null && GetValue("Item6") != "") return GetValue("Item6"); else return null; }
            set { SetValue("Item6", value); }
        }

        public string Item7
        {
            get { if (GetValue("Item7") != null && GetValue("Item7") != "") return GetValue("Item7"); else return null; }
            set { SetValue("Item7", value); }
        }

        public string Item8
        {
            get { if (GetValue("Item8") != null && GetValue("Item8") != "") return GetValue("Item8"); else return null; }
            set { SetValue("Item8", value); }
        }

        public string Item9
        {
            get { if (GetValue("Item9") != null && GetValue("Item9") != "") return GetValue("Item9"); else return null; }
            set { SetValue("Item9", value); }
        }

        public string Item10
        {
            get { if (GetValue("Item10") != null && GetValue("Item10") != "") return GetValue("Item10"); else return null; }
            set { SetValue("Item10", value); }
        }

        public string Item11
        {
            get { if (GetValue("Item11") != null && GetValue("Item11") != "") return GetValue("Item11"); else return null; }
            set { SetValue("Item11", value); }
        }

        public string Item12
        {
            get { if (GetValue("Item12") != null && GetValue("Item12") != "") return GetValue("Item12"); else return null; }
            set { SetValue("Item12", value); }
        }

        public string Item13
        {
            get { if (GetValue("Item13") != null && GetValue("Item13") != "") return GetValue("Item13"); else return null; }
            set { SetValue("Item13", value); }
        }

        public string Item14
        {
            get { if (GetValue("Item14") != null && GetValue("Item14") != "") return GetValue("Item14"); else return null; }
            set { SetValue("Item14", value); }
        }

        public string Item15
        {
            get { if (GetValue("Item15") != null && GetValue("Item15") != "") return GetValue("Item15"); else return null; }
            set { SetValue("Item15", value); }
        }

        public string Item16
        {
            get { if (GetValue("Item16") != null && GetValue("Item16") != "") return GetValue("Item16"); else return null; }
            set { SetValue("Item16", value); }
        }

        public string Item17
        {
            get { if (GetValue("Item17") != null && GetValue("Item17") != "") return GetValue("Item17"); else return null; }
            set { SetValue("Item17", value); }
        }

        public string Item18
        {
            get { if (GetValue("Item18") != null && GetValue("Item18") != "") return GetValue("Item18"); else return null; }
            set { SetValue("Item18", value); }
        }

        public string Item19
        {
            get { if (GetValue("Item19") != null && GetValue("Item19") != "") return GetValue("Item19"); else return null; }
            set { SetValue("Item19", value); }
        }

        public string Item20
        {
            get { if (GetValue("Item20") != null && GetValue("Item20") != "") return GetValue("Item20"); else return null; }
            set { SetValue("Item20", value); }
        }

        /// <summary>
        /// No trimming is done, so whitespace-only text such as " " is not empty and reads back as
        /// itself rather than null.
        /// </summary>
        public string RepUser
        {
            get { if (GetValue("RepUser") != null && GetValue("RepUser") != "") return GetValue("RepUser"); else return null; }
            set { SetValue("RepUser", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
