/*
 * Typed accessors for an inspection record: a long InspID, an int CommID and text fields for area,
 * dates, people, result and memo, all stored as text in ExtensibleObjectBase. Getters read through
 * GetValue, parse the two ids with Convert, and return 0 or null for missing or empty text.
 * Setters write through SetValue.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCleanInspections : ExtensibleObjectBase
    {
        public TbHSPRCleanInspections()
        {
        }

        public TbHSPRCleanInspections(SerializationInfo info, StreamingContext context)
        {
            // Rebuilds the stored values from info through Deserialize.
            Deserialize(info, context);
        }

        public long InspID
        {
            // InspID reads 0 when unset, so a fresh object from the parameterless constructor
            // reports 0 until a value is set.
            get { if (GetValue("InspID") != null && GetValue("InspID") != "") return Convert.ToInt64(GetValue("InspID")); else return 0; }
            set { SetValue("InspID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string InspRegional
        {
            get { if (GetValue("InspRegional") != null && GetValue("InspRegional") != "") return GetValue("InspRegional"); else return null; }
            set { SetValue("InspRegional", value); }
        }

        public string InspDate
        {
            // InspDate and ExamineDate are text with no format or order check.
            get { if (GetValue("InspDate") != null && GetValue("InspDate") != "") return GetValue("InspDate"); else return null; }
            set { SetValue("InspDate", value); }
        }

        public string ExamineDate
        {
            get { if (GetValue("ExamineDate") != null && GetValue("ExamineDate") != "") return GetValue("ExamineDate"); else return null; }
            set { SetValue("ExamineDate", value); }
        }

        public string InspMan
        {
            get { if (GetValue("InspMan") != null && GetValue("InspMan") != "") return GetValue("InspMan"); else return null; }
            // Setting a name field to null or to "" both read back as null.
            set { SetValue("InspMan", value); }
        }

        public string CleanMan
        {
            get { if (GetValue("CleanMan") != null && GetValue("CleanMan") != "") return GetValue("CleanMan"); else return null; }
            set { SetValue("CleanMan", value); }
        }

        public string InspResult
        {
            // InspResult is free text, not a code. Whatever is stored is returned, with empty text
            // coming back as null.
            get { if (GetValue("InspResult") != null && GetValue("InspResult") != "") return GetValue("InspResult"); else return null; }
            set { SetValue("InspResult", value); }
        }

        public string InspMemo
        {
            get { if (GetValue("InspMemo") != null && GetValue("InspMemo") != "") return GetValue("InspMemo"); else return null; }
            set { SetValue("InspMemo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
