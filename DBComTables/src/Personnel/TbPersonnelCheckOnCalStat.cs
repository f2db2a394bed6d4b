/*
 * Holds one row of monthly check-on statistics as text values in ExtensibleObjectBase, read and
 * written through GetValue and SetValue under keys equal to the property names. Besides IID, the
 * year, month, user file code and organ code, it carries twenty numbered pairs, Times1/Amount1
 * through Times20/Amount20, plus the totals AllTimes and AllAmount. All of these except IID are
 * strings, so counts and amounts are stored and returned as text. The class does no arithmetic
 * between the pairs and the totals.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelCheckOnCalStat : ExtensibleObjectBase
    {
        public TbPersonnelCheckOnCalStat()
        {
        }

        /// <summary>
        /// The serialization constructor skips the setters and lets the base Deserialize restore
        /// the stored keys. Values that were never set therefore stay absent and read back as null
        /// or 0.
        /// </summary>
        public TbPersonnelCheckOnCalStat(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // IID uses Convert.ToInt64: a stored "42" reads as 42, and a missing or empty value
            // reads as 0. Text outside the long range makes the read throw OverflowException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        /// <summary>
        /// StatYear and StatMonth are text, so "3" and "03" are kept exactly as set. Code that
        /// compares them as strings depends on every caller using the same form.
        /// </summary>
        public string StatYear
        {
            get { if (GetValue("StatYear") != null && GetValue("StatYear") != "") return GetValue("StatYear"); else return null; }
            set { SetValue("StatYear", value); }
        }

        public string StatMonth
        {
            get { if (GetValue("StatMonth") != null && GetValue("StatMonth") != "") return GetValue("StatMonth"); else return null; }
            set { SetValue("StatMonth", value); }
        }

        public string UserFileCode
        {
            // The key is the literal "UserFileCode". Values are looked up by this exact text, so
            // changing the literal would cut the property off from values already stored under the
            // old key.
            get { if (GetValue("UserFileCode") != null && GetValue("UserFileCode") != "") return GetValue("UserFileCode"); else return null; }
            set { SetValue("UserFileCode", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        /// <summary>
        /// Times1 and Amount1 form the first of the twenty numbered pairs. Each member has its own
        /// key, so setting Times1 leaves Amount1 untouched, and the two can disagree.
        /// </summary>
        public string Times1
        {
            get { if (GetValue("Times1") != null && GetValue("Times1") != "") return GetValue("Times1"); else return null; }
            set { SetValue("Times1", value); }
        }

        /// <summary>
        /// Amount1 keeps the amount as the caller wrote it. For example, "15.50" reads back as
        /// "15.50", not a number, so sums need the caller to parse each value.
        /// </summary>
        public string Amount1
        {
            get { if (GetValue("Amount1") != null && GetValue("Amount1") != "") return GetValue("Amount1"); else return null; }
            set { SetValue("Amount1", value); }
        }

        /// <summary>
        /// Pairs 2 to 20 repeat the pattern of pair 1, with the index in the key. Times2 and
        /// Amount2, for example, live under "Times2" and "Amount2".
        /// </summary>
        public string Times2
        {
            get { if (GetValue("Times2") != null && GetValue("Times2") != "") return GetValue("Times2"); else return null; }
            set { SetValue("Times2", value); }
        }

        public string Amount2
        {
            get { if (GetValue("Amount2") != null && GetValue("Amount2") != "") return GetValue("Amount2"); else return null; }
            set { SetValue("Amount2", value); }
        }

        /// <summary>
        /// A stored "0" is not empty, so it reads back as "0". Only a missing or empty value reads
        /// as null, which lets callers tell a zero count from an unset one, unlike the numeric IID.
        /// </summary>
        public string Times3
        {
            get { if (GetValue("Times3") != null && GetValue("Times3") != "") return GetValue("Times3"); else return null; }
            set { SetValue("Times3", value); }
        }

        public string Amount3
        {
            get { if (GetValue("Amount3") != null && GetValue("Amount3") != "") return GetValue("Amount3"); else return null; }
            set { SetValue("Amount3", value); }
        }

        public string Times4
        {
            get { if (GetValue("Times4") != null && GetValue("Times4") != "") return GetValue("Times4"); else return null; }
            set { SetValue("Times4", value); }
        }

        public string Amount4
        {
            get { if (GetValue("Amount4") != null && GetValue("Amount4") != "") return GetValue("Amount4"); else return null; }
            set { SetValue("Amount4", value); }
        }

        public string Times5
        {
            get { if (GetValue("Times5") != null && GetValue("Times5") != "") return GetValue("Times5"); else return null; }
            set { SetValue("Times5", value); }
        }

        public string Amount5
        {
            get { if (GetValue("Amount5") != null && GetValue("Amount5") != "") return GetValue("Amount5"); else return null; }
            set { SetValue("Amount5", value); }
        }

        public string Times6
        {
            // Whitespace is not treated as empty. A stored " " is returned as " ", and only the
            // exact empty string becomes null.
            get { if (GetValue("Times6") != null && GetValue("Times6") != "") return GetValue("Times6"); else return null; }
            set { SetValue("Times6", value); }
        }

        public string Amount6
        {
            get { if (GetValue("Amount6") != null && GetValue("Amount6") != "") return GetValue("Amount6"); else return null; }
            set { SetValue("Amount6", value); }
        }

        public string Times7
        {
            get { if (GetValue("Times7") != null && GetValue("Times7") != "") return GetValue("Times7"); else return null; }
            set { SetValue("Times7", value); }
        }

        public string Amount7
        {
            get { if (GetValue("Amount7") != null && GetValue("Amount7") != "") return GetValue("Amount7"); else return null; }
            set { SetValue("Amount7", value); }
        }

        public string Times8
        {
            get { if (GetValue("Times8") != null && GetValue("Times8") != "") return GetValue("Times8"); else return null; }
            set { SetValue("Times8", value); }
        }

        public string Amount8
        {
            get { if (GetValue("Amount8") != null && GetValue("Amount8") != "") return GetValue("Amount8"); else return null; }
            set { SetValue("Amount8", value); }
        }

        public string Times9
        {
            get { if (GetValue("Times9") != null && GetValue("Times9") != "") return GetValue("Times9"); else return null; }
            set { SetValue("Times9", value); }
        }

        public string Amount9
        {
            // Because amounts are text, values like "1,000" or "abc" are accepted unchanged. This
            // class does no validation.
            get { if (GetValue("Amount9") != null && GetValue("Amount9") != "") return GetValue("Amount9"); else return null; }
            set { SetValue("Amount9", value); }
        }

        public string Times10
        {
            get { if (GetValue("Times10") != null && GetValue("Times10") != "") return GetValue("Times10"); else return null; }
            set { SetValue("Times10", value); }
        }

        public string Amount10
        {
            get { if (GetValue("Amount10") != null && GetValue("Amount10") != "") return GetValue("Amount10"); else return null; }
            set { SetValue("Amount10", value); }
        }

        public string Times11
        {
            // Reading an unset Times11 gives null. Code that sums the pairs has to allow for null
            // entries before parsing them.
            get { if (GetValue("Times11") != null && GetValue("Times11") != "") return GetValue("Times11"); else return null; }
            set { SetValue("Times11", value); }
        }

        public string Amount11
        {
            get { if (GetValue("Amount11") != null && GetValue("Amount11") != "") return GetValue("Amount11"); else return null; }
            set { SetValue("Amount11", value); }
        }

        public string Times12
        {
            get { if (GetValue("Times12") != null && GetValue("Times12") != "") return GetValue("Times12"); else return null; }
            set { SetValue("Times12", value); }
        }

        public string Amount12
        {
            get { if (GetValue("Amount12") != null && GetValue("Amount12") != "") return GetValue("Amount12"); else return null; }
            set { SetValue("Amount12", value); }
        }

        public string Times13
        {
            get { if (GetValue("Times13") != null && GetValue("Times13") != "") return GetValue("Times13"); else return null; }
            set { SetValue("Times13", value); }
        }

        public string Amount13
        {
            get { if (GetValue("Amount13") != null && GetValue("Amount13") != "") return GetValue("Amount13"); else return null; }
            set { SetValue("Amount13", value); }
        }

        public string Times14
        {
            get { if (GetValue("Times14") != null && GetValue("Times14") != "") return GetValue("Times14"); else return null; }
            set { SetValue("Times14", value); }
        }

        public string Amount14
        {
            // Each getter calls GetValue up to three times with the same key. It relies on those
            // reads returning the same value within one property access.
            get { if (GetValue("Amount14") != null && GetValue("Amount14") != "") return GetValue("Amount14"); else return null; }
            set { SetValue("Amount14", value); }
        }

        public string Times15
        {
            get { if (GetValue("Times15") != null && GetValue("Times15") != "") return GetValue("Times15"); else return null; }
            set { SetValue("Times15", value); }
        }

        public string Amount15
        {
            get { if (GetValue("Amount15") != null && GetValue("Amount15") != "") return GetValue("Amount15"); else return null; }
            set { SetValue("Amount15", value); }
        }

        public string Times16
        {
            get { if (GetValue("Times16") != null && GetValue("Times16") != "") return GetValue("Times16"); else return null; }
            set { SetValue("Times16", value); }
        }

        public string Amount16
        {
            get { if (GetValue("Amount16") != null && GetValue("Amount16") != "") return GetValue("Amount16"); else return null; }
            set { SetValue("Amount16", value); }
        }

        public string Times17
        {
            get { if (GetValue("Times17") != null && GetValue("Times17") != "") return GetValue("Times17"); else return null; }
            set { SetValue("Times17", value); }
        }

        public string Amount17
        {
            get { if (GetValue("Amount17") != null && GetValue("Amount17") != "") return GetValue("Amount17"); else return null; }
            set { SetValue("Amount17", value); }
        }

        public string Times18
        {
            get { if (GetValue("Times18") != null && GetValue("Times18") != "") return GetValue("Times18"); else return null; }
            set { SetValue("Times18", value); }
        }

        public string Amount18
        {
            get { if (GetValue("Amount18") != null && GetValue("Amount18") != "") return GetValue("Amount18"); else return null; }
            set { SetValue("Amount18", value); }
        }

        public string Times19
        {
            get { if (GetValue("Times19") != null && GetValue("Times19") != "") return GetValue("Times19"); else return null; }
            set { SetValue("Times19", value); }
        }

        public string Amount19
        {
            get { if (GetValue("Amount19") != null && GetValue("Amount19") != "") return GetValue("Amount19"); else return null; }
            set { SetValue("Amount19", value); }
        }

        public string Times20
        {
            // Times20 and Amount20 are the last pair. No property exists for a twenty-first, so
            // more categories would need new properties with new keys.
            get { if (GetValue("Times20") != null && GetValue("Times20") != "") return GetValue("Times20"); else return null; }
            set { SetValue("Times20", value); }
        }

        public string Amount20
        {
            get { if (GetValue("Amount20") != null && GetValue("Amount20") != "") return GetValue("Amount20"); else return null; }
            set { SetValue("Amount20", value); }
        }

        public string AllTimes
        {
            // AllTimes has its own key and is not computed from Times1 to Times20. With Times1 "2"
            // and Times2 "3", for example, AllTimes stays null until a caller sets it, say to "5".
            get { if (GetValue("AllTimes") != null && GetValue("AllTimes") != "") return GetValue("AllTimes"); else return null; }
            set { SetValue("AllTimes", value); }
        }

        public string AllAmount
        {
            // AllAmount likewise holds whatever total the caller sets. If it was set to "30" and
            // Amount1 later changes, AllAmount still reads "30".
            get { if (GetValue("AllAmount") != null && GetValue("AllAmount") != "") return GetValue("AllAmount"); else return null; }
            set { SetValue("AllAmount", value); }
        }

        public string SQLEx
        {
            // SQLEx is stored and returned like the other text values. Nothing in this class uses
            // it.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
