/*
 * Holds one training course record as a serializable object whose typed properties are views over
 * text values kept by key in the inherited GetValue/SetValue store. Number properties (int and
 * decimal) parse the stored text on every read and return 0 when it is null or empty. String
 * properties return null in that case, so an empty string set by a caller reads back as null.
 * Times such as TrainStartTime stay plain strings and are never parsed here. The SerializationInfo
 * constructor rebuilds the store through Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelTrainCourse : ExtensibleObjectBase
    {
        public TbPersonnelTrainCourse()
        {
        }

        /// <summary>
        /// Called by the serialization formatter. No property has a field of its own, so the object
        /// holds its values only after Deserialize has restored the store.
        /// </summary>
        public TbPersonnelTrainCourse(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string TrainCourseCode
        {
            get { if (GetValue("TrainCourseCode") != null && GetValue("TrainCourseCode") != "") return GetValue("TrainCourseCode"); else return null; }
            // The string is stored as given. Setting "" or null makes the getter return null, so
            // callers cannot tell the two apart afterwards.
            set { SetValue("TrainCourseCode", value); }
        }

        public string TrainCoursePlanCode
        {
            get { if (GetValue("TrainCoursePlanCode") != null && GetValue("TrainCoursePlanCode") != "") return GetValue("TrainCoursePlanCode"); else return null; }
            set { SetValue("TrainCoursePlanCode", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            // Non-numeric stored text makes Convert.ToInt32 throw FormatException, and a value
            // outside the int range throws OverflowException; only null or "" yields 0.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string TrainCourseName
        {
            get { if (GetValue("TrainCourseName") != null && GetValue("TrainCourseName") != "") return GetValue("TrainCourseName"); else return null; }
            set { SetValue("TrainCourseName", value); }
        }

        public string ResponsibilityDepart
        {
            get { if (GetValue("ResponsibilityDepart") != null && GetValue("ResponsibilityDepart") != "") return GetValue("ResponsibilityDepart"); else return null; }
            set { SetValue("ResponsibilityDepart", value); }
        }

        /// <summary>
        /// Kept as raw text: no date parsing or format check happens on read or on write, so any
        /// string round-trips unchanged.
        /// </summary>
        public string TrainStartTime
        {
            get { if (GetValue("TrainStartTime") != null && GetValue("TrainStartTime") != "") return GetValue("TrainStartTime"); else return null; }
            set { SetValue("TrainStartTime", value); }
        }

        public string TrainEndTime
        {
            get { if (GetValue("TrainEndTime") != null && GetValue("TrainEndTime") != "") return GetValue("TrainEndTime"); else return null; }
            set { SetValue("TrainEndTime", value); }
        }

        public int TrainCount
        {
            get { if (GetValue("TrainCount") != null && GetValue("TrainCount") != "") return Convert.ToInt32(GetValue("TrainCount")); else return 0; }
            set { SetValue("TrainCount", value.ToString()); }
        }

        public decimal TrainHour
        {
            // Convert.ToDecimal and decimal.ToString both use the current culture. A value written
            // as "1.5" therefore reads back as 1.5 only when the culture that parses it uses the
            // same decimal separator as the one that wrote it.
            get { if (GetValue("TrainHour") != null && GetValue("TrainHour") != "") return Convert.ToDecimal(GetValue("TrainHour")); else return 0; }
            set { SetValue("TrainHour", value.ToString()); }
        }

        public string TrainPlace
        {
            get { if (GetValue("TrainPlace") != null && GetValue("TrainPlace") != "") return GetValue("TrainPlace"); else return null; }
            set { SetValue("TrainPlace", value); }
        }

        public string TrainObject
        {
            get { if (GetValue("TrainObject") != null && GetValue("TrainObject") != "") return GetValue("TrainObject"); else return null; }
            set { SetValue("TrainObject", value); }
        }

        public int TrainPeople
        {
            get { if (GetValue("TrainPeople") != null && GetValue("TrainPeople") != "") return Convert.ToInt32(GetValue("TrainPeople")); else return 0; }
            // A count set to 0 is stored as "0" and reads back as 0, the same as a missing value,
            // so callers cannot distinguish zero from absent.
            set { SetValue("TrainPeople", value.ToString()); }
        }

        public decimal TrainCost
        {
            get { if (GetValue("TrainCost") != null && GetValue("TrainCost") != "") return Convert.ToDecimal(GetValue("TrainCost")); else return 0; }
            set { SetValue("TrainCost", value.ToString()); }
        }

        public string TrainContent
        {
            get { if (GetValue("TrainContent") != null && GetValue("TrainContent") != "") return GetValue("TrainContent"); else return null; }
            set { SetValue("TrainContent", value); }
        }

        public int TrainCourseType
        {
            get { if (GetValue("TrainCourseType") != null && GetValue("TrainCourseType") != "") return Convert.ToInt32(GetValue("TrainCourseType")); else return 0; }
            set { SetValue("TrainCourseType", value.ToString()); }
        }

        public string TrainMode
        {
            get { if (GetValue("TrainMode") != null && GetValue("TrainMode") != "") return GetValue("TrainMode"); else return null; }
            set { SetValue("TrainMode", value); }
        }

        public string TrainTeacher
        {
            get { if (GetValue("TrainTeacher") != null && GetValue("TrainTeacher") != "") return GetValue("TrainTeacher"); else return null; }
            set { SetValue("TrainTeacher", value); }
        }

        public string CheckMode
        {
            get { if (GetValue("CheckMode") != null && GetValue("CheckMode") != "") return GetValue("CheckMode"); else return null; }
            set { SetValue("CheckMode", value); }
        }

        public string CoursewareType
        {
            get { if (GetValue("CoursewareType") != null && GetValue("CoursewareType") != "") return GetValue("CoursewareType"); else return null; }
            set { SetValue("CoursewareType", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
