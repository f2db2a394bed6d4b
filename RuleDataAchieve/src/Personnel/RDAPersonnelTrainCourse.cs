/*
 * Builds the stored-procedure call for one train course record held in Item. SQLParamters picks
 * the procedure name and parameter-name list by operation type, then attaches every field of Item
 * as a value. For Filter it first builds a WHERE fragment with GetFilterFields and passes it as
 * SQLEx. Callers set Item's fields before asking for parameters, since each call reads the current
 * Item.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Personnel;

namespace RuleDataAchieve.Personnel
{
	/// <summary>
    /// 数据访问层
	/// </summary>
	public class RDAPersonnelTrainCourse
	{
        /// <summary>
        /// The record every call reads; the constructor gives it an empty instance, so it is
        /// non-null unless the setter replaces it with null.
        /// </summary>
        private TbPersonnelTrainCourse mItem;
        public RDAPersonnelTrainCourse()
		{
            this.Item = new TbPersonnelTrainCourse();
		}

        public TbPersonnelTrainCourse Item
		{
            set { this.mItem = value; }
            get { return this.mItem; }
		}

        /// <summary>
        /// Returns a new DbParamters each call, so nothing is shared between calls.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			DbParamters mDbParamters = new DbParamters();
			string mFilterFields = "";
			// Insert and Update use the same twenty-name list, while Delete lists only the course
			// code and Filter only SQLEx.
			switch (Type)
			{
				case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_Personnel_TrainCourse_Insert";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@TrainCourseCode,@TrainCoursePlanCode,@OrganCode,@CommID,@TrainCourseName,@ResponsibilityDepart,@TrainStartTime,@TrainEndTime,@TrainCount,@TrainHour,@TrainPlace,@TrainObject,@TrainPeople,@TrainCost,@TrainContent,@TrainCourseType,@TrainMode,@TrainTeacher,@CheckMode,@CoursewareType";
				    break;
				case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_Personnel_TrainCourse_Update";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@TrainCourseCode,@TrainCoursePlanCode,@OrganCode,@CommID,@TrainCourseName,@ResponsibilityDepart,@TrainStartTime,@TrainEndTime,@TrainCount,@TrainHour,@TrainPlace,@TrainObject,@TrainPeople,@TrainCost,@TrainContent,@TrainCourseType,@TrainMode,@TrainTeacher,@CheckMode,@CoursewareType";
				    break;
				case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_Personnel_TrainCourse_Delete";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
					mDbParamters.ProcParamters = "@TrainCourseCode";
				    break;
				case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_Personnel_TrainCourse_Filter";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
					mDbParamters.ProcParamters = "@SQLEx";
					// The filter text is built from Item at call time, so changes to Item made
					// afterwards do not reach this SQLEx value.
					mFilterFields = GetFilterFields();
					mDbParamters.Add("SQLEx", mFilterFields, 1000);
					break;
				// UpdateState sets no CommandText or CommandType, leaving whatever a new
				// DbParamters starts with, yet still receives the field values below.
				case DbParamtersEnum.UpdateState:
                    break;
			}
            // Every field of Item is added whatever Type is, so a null Item throws a
            // NullReferenceException here for every type but Filter, which already fails in
            // GetFilterFields.
            mDbParamters.Add("TrainCourseCode", mItem.TrainCourseCode, System.Data.SqlDbType.UniqueIdentifier);
            mDbParamters.Add("TrainCoursePlanCode", mItem.TrainCoursePlanCode, System.Data.SqlDbType.UniqueIdentifier);
            mDbParamters.Add("OrganCode", mItem.OrganCode, 20);
			mDbParamters.Add("CommID", mItem.CommID, System.Data.SqlDbType.Int);
            mDbParamters.Add("TrainCourseName", mItem.TrainCourseName, 80);
            mDbParamters.Add("ResponsibilityDepart", mItem.ResponsibilityDepart, 20);
            mDbParamters.Add("TrainStartTime", mItem.TrainStartTime, System.Data.SqlDbType.DateTime);
            mDbParamters.Add("TrainEndTime", mItem.TrainEndTime, System.Data.SqlDbType.DateTime);
			mDbParamters.Add("TrainCount", mItem.TrainCount, System.Data.SqlDbType.Int);
			mDbParamters.Add("TrainHour", mItem.TrainHour, System.Data.SqlDbType.Decimal);
            mDbParamters.Add("TrainPlace", mItem.TrainPlace, 80);
            mDbParamters.Add("TrainObject", mItem.TrainObject, 1000);
			mDbParamters.Add("TrainPeople", mItem.TrainPeople, System.Data.SqlDbType.Int);
			mDbParamters.Add("TrainCost", mItem.TrainCost, System.Data.SqlDbType.Decimal);
            mDbParamters.Add("TrainContent", mItem.TrainContent, System.Data.SqlDbType.NText);
			mDbParamters.Add("TrainCourseType", mItem.TrainCourseType, System.Data.SqlDbType.Int);
            mDbParamters.Add("TrainMode", mItem.TrainMode, 50);
            mDbParamters.Add("TrainTeacher", mItem.TrainTeacher, 50);
            mDbParamters.Add("CheckMode", mItem.CheckMode, 50);
            mDbParamters.Add("CoursewareType", mItem.CoursewareType, 50);
			return mDbParamters;
		}

		/// <summary>
		/// Returns an empty string when both TrainCourseCode and SQLEx are null; a code of abc
		/// yields " And View_Personnel_TrainCourse_Filter.TrainCourseCode='abc'".
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder SfQuery = new StringBuilder("");
			if(mItem.TrainCourseCode!=null)
			{
				SfQuery.Append(" And View_Personnel_TrainCourse_Filter.TrainCourseCode='" + mItem.TrainCourseCode.ToString().Replace("'", "''") + "'");
			}
			// SQLEx is appended unchanged after the code clause, with no quote doubling.
			if (mItem.SQLEx != null)
			{
				SfQuery.Append(mItem.SQLEx.ToString());
			}
			return SfQuery.ToString();
		}
	}
}
