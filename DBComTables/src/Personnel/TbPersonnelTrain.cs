/*
 * Holds one training record in the inherited GetValue/SetValue slots. IID is an Int64, HowMuch and
 * DictionarySort are Int32, and the appraisal, grade, date and user fields are strings. Null or
 * empty slots read as 0 for the numbers and null for the strings; other text is parsed or returned
 * unchanged. Setters store every value as text under its own key, and the serialization
 * constructor refills the slots through the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelTrain : ExtensibleObjectBase
    {
        public TbPersonnelTrain()
        {
        }

        public TbPersonnelTrain(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // IID is parsed as Int64: "9000000000" reads as 9000000000, and a missing IID reads as
            // 0.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string UserFilesCode
        {
            get { if (GetValue("UserFilesCode") != null && GetValue("UserFilesCode") != "") return GetValue("UserFilesCode"); else return null; }
            set { SetValue("UserFilesCode", value); }
        }

        public string TrainCourseCode
        {
            // TrainCourseCode is stored as text with no lookup, so nothing here confirms that a
            // TbPersonnelTrainCoursePlan with the same code exists.
            get { if (GetValue("TrainCourseCode") != null && GetValue("TrainCourseCode") != "") return GetValue("TrainCourseCode"); else return null; }
            set { SetValue("TrainCourseCode", value); }
        }

        public string ContentAppraise
        {
            get { if (GetValue("ContentAppraise") != null && GetValue("ContentAppraise") != "") return GetValue("ContentAppraise"); else return null; }
            set { SetValue("ContentAppraise", value); }
        }

        public string TrainerAppraise
        {
            get { if (GetValue("TrainerAppraise") != null && GetValue("TrainerAppraise") != "") return GetValue("TrainerAppraise"); else return null; }
            set { SetValue("TrainerAppraise", value); }
        }

        public string ArrangeAppraise
        {
            get { if (GetValue("ArrangeAppraise") != null && GetValue("ArrangeAppraise") != "") return GetValue("ArrangeAppraise"); else return null; }
            set { SetValue("ArrangeAppraise", value); }
        }

        public string OtherAppraise
        {
            get { if (GetValue("OtherAppraise") != null && GetValue("OtherAppraise") != "") return GetValue("OtherAppraise"); else return null; }
            set { SetValue("OtherAppraise", value); }
        }

        public string TrainGrade
        {
            get { if (GetValue("TrainGrade") != null && GetValue("TrainGrade") != "") return GetValue("TrainGrade"); else return null; }
            set { SetValue("TrainGrade", value); }
        }

        public string FreeDate
        {
            // FreeDate is returned as stored text and is not parsed as a date.
            get { if (GetValue("FreeDate") != null && GetValue("FreeDate") != "") return GetValue("FreeDate"); else return null; }
            set { SetValue("FreeDate", value); }
        }

        public int HowMuch
        {
            // HowMuch reads 0 both for "0" and for an empty slot. "1.5" throws FormatException
            // because Convert.ToInt32 on a string accepts no fraction.
            get { if (GetValue("HowMuch") != null && GetValue("HowMuch") != "") return Convert.ToInt32(GetValue("HowMuch")); else return 0; }
            set { SetValue("HowMuch", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string MultiUsers
        {
            // MultiUsers is a single string, and this type does not split it, so any separator
            // inside it is left as is.
            get { if (GetValue("MultiUsers") != null && GetValue("MultiUsers") != "") return GetValue("MultiUsers"); else return null; }
            set { SetValue("MultiUsers", value); }
        }

        public int DictionarySort
        {
            // DictionarySort is an Int32 slot, and nothing in this type orders by its value.
            get { if (GetValue("DictionarySort") != null && GetValue("DictionarySort") != "") return Convert.ToInt32(GetValue("DictionarySort")); else return 0; }
            set { SetValue("DictionarySort", value.ToString()); }
        }
    }
}
