/*
 * Holds one greenbelt record in the base-class keyed string store, with BeltID as a long, CommID
 * and IsDelete as ints and the rest as text. Getters treat null or an empty string as absent and
 * return 0 or null. Setters store numbers through ToString and strings unchanged. The order the
 * properties are declared in has no effect, since each one reaches its value only through its own
 * key.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRGreenbelt : ExtensibleObjectBase
    {
        public TbHSPRGreenbelt()
        {
        }

        public TbHSPRGreenbelt(SerializationInfo info, StreamingContext context)
        {
            // Restores the stored values from serialized data through the base Deserialize.
            Deserialize(info, context);
        }

        public long BeltID
        {
            // Setting BeltID = 42 stores "42" and reading parses it back to 42; a key that was
            // never set reads as 0, the same as a stored 0.
            get { if (GetValue("BeltID") != null && GetValue("BeltID") != "") return Convert.ToInt64(GetValue("BeltID")); else return 0; }
            set { SetValue("BeltID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string BeltName
        {
            get { if (GetValue("BeltName") != null && GetValue("BeltName") != "") return GetValue("BeltName"); else return null; }
            set { SetValue("BeltName", value); }
        }

        public string BeltPlace
        {
            get { if (GetValue("BeltPlace") != null && GetValue("BeltPlace") != "") return GetValue("BeltPlace"); else return null; }
            set { SetValue("BeltPlace", value); }
        }

        public string BeltArea
        {
            // BeltArea is kept as text rather than a number, so a value such as "1,200" is
            // returned exactly as written and is not checked.
            get { if (GetValue("BeltArea") != null && GetValue("BeltArea") != "") return GetValue("BeltArea"); else return null; }
            set { SetValue("BeltArea", value); }
        }

        public string BeltStartDate
        {
            // The start date is a plain string; no date parsing or format check happens on set or
            // get.
            get { if (GetValue("BeltStartDate") != null && GetValue("BeltStartDate") != "") return GetValue("BeltStartDate"); else return null; }
            set { SetValue("BeltStartDate", value); }
        }

        public string ConstructionUnit
        {
            get { if (GetValue("ConstructionUnit") != null && GetValue("ConstructionUnit") != "") return GetValue("ConstructionUnit"); else return null; }
            set { SetValue("ConstructionUnit", value); }
        }

        public string AdminMan
        {
            get { if (GetValue("AdminMan") != null && GetValue("AdminMan") != "") return GetValue("AdminMan"); else return null; }
            set { SetValue("AdminMan", value); }
        }

        public string LinkMan
        {
            get { if (GetValue("LinkMan") != null && GetValue("LinkMan") != "") return GetValue("LinkMan"); else return null; }
            set { SetValue("LinkMan", value); }
        }

        public string Telephone
        {
            // Kept as text, so leading zeros and separators in the number survive the round trip.
            get { if (GetValue("Telephone") != null && GetValue("Telephone") != "") return GetValue("Telephone"); else return null; }
            set { SetValue("Telephone", value); }
        }

        public string BeltMemo
        {
            get { if (GetValue("BeltMemo") != null && GetValue("BeltMemo") != "") return GetValue("BeltMemo"); else return null; }
            set { SetValue("BeltMemo", value); }
        }

        public int IsDelete
        {
            // IsDelete parses with Convert.ToInt32; unset reads as 0, and a stored non-digit value
            // such as "yes" throws FormatException.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int CommID
        {
            // CommID is an int while BeltID is a long; both parse the stored text, so a CommID
            // above 2147483647 throws OverflowException on read.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }
    }
}
