/*
 * Maps one corporate survey record onto string entries in the ExtensibleObjectBase store, with one
 * key per property. The survey holds a heading, an issue date, five item texts with an integer
 * result each, a show flag and a SQLEx filter string. Numeric properties are saved with ToString()
 * and parsed back with Convert when read. Missing or empty values read as 0 for numbers and null
 * for strings, so a stored 0 cannot be told apart from an unset one.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbCorpSurvey : ExtensibleObjectBase
    {
        public TbCorpSurvey()
        {
        }

        public TbCorpSurvey(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long SurveyID
        {
            // Convert.ToInt64 throws FormatException if the stored text is not a number, for
            // example "abc". An empty entry never reaches it, because it returns 0 first.
            get { if (GetValue("SurveyID") != null && GetValue("SurveyID") != "") return Convert.ToInt64(GetValue("SurveyID")); else return 0; }
            // The long is stored as its decimal text, for example 42 becomes "42", which the
            // getter parses back to 42.
            set { SetValue("SurveyID", value.ToString()); }
        }

        public int CorpID
        {
            // This is Int32 parsing, so stored text above 2147483647 throws OverflowException.
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public string SQLEx
        {
            // SQLEx is only carried as text here; nothing in this class checks or uses it.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string SurveyHeading
        {
            get { if (GetValue("SurveyHeading") != null && GetValue("SurveyHeading") != "") return GetValue("SurveyHeading"); else return null; }
            set { SetValue("SurveyHeading", value); }
        }

        public string IssueDate
        {
            // IssueDate is kept as a raw string and is never parsed as a date.
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public string SurveyItem1
        {
            get { if (GetValue("SurveyItem1") != null && GetValue("SurveyItem1") != "") return GetValue("SurveyItem1"); else return null; }
            set { SetValue("SurveyItem1", value); }
        }

        public int SurveyResult1
        {
            // The five result values are plain ints with no range check. A result of 0 reads the
            // same as a result that was never set.
            get { if (GetValue("SurveyResult1") != null && GetValue("SurveyResult1") != "") return Convert.ToInt32(GetValue("SurveyResult1")); else return 0; }
            set { SetValue("SurveyResult1", value.ToString()); }
        }

        public string SurveyItem2
        {
            get { if (GetValue("SurveyItem2") != null && GetValue("SurveyItem2") != "") return GetValue("SurveyItem2"); else return null; }
            set { SetValue("SurveyItem2", value); }
        }

        public int SurveyResult2
        {
            get { if (GetValue("SurveyResult2") != null && GetValue("SurveyResult2") != "") return Convert.ToInt32(GetValue("SurveyResult2")); else return 0; }
            set { SetValue("SurveyResult2", value.ToString()); }
        }

        public string SurveyItem3
        {
            get { if (GetValue("SurveyItem3") != null && GetValue("SurveyItem3") != "") return GetValue("SurveyItem3"); else return null; }
            set { SetValue("SurveyItem3", value); }
        }

        public int SurveyResult3
        {
            get { if (GetValue("SurveyResult3") != null && GetValue("SurveyResult3") != "") return Convert.ToInt32(GetValue("SurveyResult3")); else return 0; }
            set { SetValue("SurveyResult3", value.ToString()); }
        }

        public string SurveyItem4
        {
            get { if (GetValue("SurveyItem4") != null && GetValue("SurveyItem4") != "") return GetValue("SurveyItem4"); else return null; }
            set { SetValue("SurveyItem4", value); }
        }

        public int SurveyResult4
        {
            get { if (GetValue("SurveyResult4") != null && GetValue("SurveyResult4") != "") return Convert.ToInt32(GetValue("SurveyResult4")); else return 0; }
            set { SetValue("SurveyResult4", value.ToString()); }
        }

        public string SurveyItem5
        {
            get { if (GetValue("SurveyItem5") != null && GetValue("SurveyItem5") != "") return GetValue("SurveyItem5"); else return null; }
            set { SetValue("SurveyItem5", value); }
        }

        public int SurveyResult5
        {
            get { if (GetValue("SurveyResult5") != null && GetValue("SurveyResult5") != "") return Convert.ToInt32(GetValue("SurveyResult5")); else return 0; }
            set { SetValue("SurveyResult5", value.ToString()); }
        }

        public int IsShow
        {
            // IsShow reads 0 both when the entry is absent and when it is "0".
            get { if (GetValue("IsShow") != null && GetValue("IsShow") != "") return Convert.ToInt32(GetValue("IsShow")); else return 0; }
            set { SetValue("IsShow", value.ToString()); }
        }
    }
}
