/*
 * Turns one training course plan record, held in Item, into a DbParamters object for the
 * Proc_Personnel_TrainCoursePlan_* stored procedures. SQLParamters picks the procedure and its
 * @-name list from the requested operation. It then adds every field of Item as a parameter,
 * whatever the operation is. For Filter it first calls GetFilterFields, which builds a condition
 * string from the record's code and its SQLEx text and passes it as SQLEx. Callers fill or assign
 * Item before calling SQLParamters, because the values are read at that moment.
 */
using System;
using System.Linq;
using System.Text;

using KernelDev;

using DBComTables;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    ///  传递操作类
    /// </summary>
    public class RDAPersonnelTrainCoursePlan
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly rather than through the
        /// property, so both see the same object.
        /// </summary>
        private TbPersonnelTrainCoursePlan mItem;

        public RDAPersonnelTrainCoursePlan()
        {
            // Starting with an empty record lets SQLParamters run without a prior assignment. If
            // Item is later set to null, the field reads in SQLParamters throw
            // NullReferenceException.
            Item = new TbPersonnelTrainCoursePlan();
        }

        public TbPersonnelTrainCoursePlan Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        ///  生成函数
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sBuilder = new StringBuilder("");
            DbParamters sDbParamters = new DbParamters();
            string sFilter = "";
            // Only CommandText, CommandType and the ProcParamters name list vary by case. An
            // operation with no case here, such as Submit or DeleteMain, leaves CommandText unset
            // but still gets all the field parameters below.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    sDbParamters.CommandText = "Proc_Personnel_TrainCoursePlan_Insert";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    sDbParamters.ProcParamters = "@TrainCourseCode,@OrganCode,@CommID,@TrainCourseName,@ResponsibilityDepart,@TrainStartTime,@TrainEndTime,@TrainCount,@TrainHour,@TrainPlace,@TrainObject,@TrainPeople,@TrainCost,@TrainContent,@TrainMode,@TrainTeacher,@CheckMode,@CoursewareType";
                    break;
                case DbParamtersEnum.Update:
                    sDbParamters.CommandText = "Proc_Personnel_TrainCoursePlan_Update";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    sDbParamters.ProcParamters = "@TrainCourseCode,@OrganCode,@CommID,@TrainCourseName,@ResponsibilityDepart,@TrainStartTime,@TrainEndTime,@TrainCount,@TrainHour,@TrainPlace,@TrainObject,@TrainPeople,@TrainCost,@TrainContent,@TrainMode,@TrainTeacher,@CheckMode,@CoursewareType";
                    break;
                case DbParamtersEnum.Delete:
                    sDbParamters.CommandText = "Proc_Personnel_TrainCoursePlan_Delete";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only @TrainCourseCode, so the record's code is its key, even
                    // though all fields are still added afterwards.
                    sDbParamters.ProcParamters = "@TrainCourseCode";
                    break;
                case DbParamtersEnum.Filter:
                    sDbParamters.CommandText = "Proc_Personnel_TrainCoursePlan_Filter";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    sDbParamters.ProcParamters = "@SQLEx";
                    sFilter = GetFilterFields();
                    // The filter text is computed now from Item's current values, so changes made
                    // to Item after this call don't reach it.
                    sDbParamters.Add("SQLEx", sFilter, 1000);
                    break;
            }

            // TrainCourseCode goes as UniqueIdentifier and the numbers as Int or Decimal. Text
            // columns use the overload that takes a number, except TrainContent, which uses NText.
            sDbParamters.Add("TrainCourseCode", Item.TrainCourseCode, System.Data.SqlDbType.UniqueIdentifier);
            sDbParamters.Add("OrganCode", Item.OrganCode, 20);
            sDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            sDbParamters.Add("TrainCourseName", Item.TrainCourseName, 80);
            sDbParamters.Add("ResponsibilityDepart", Item.ResponsibilityDepart, 20);
            sDbParamters.Add("TrainStartTime", Item.TrainStartTime, System.Data.SqlDbType.DateTime);
            sDbParamters.Add("TrainEndTime", Item.TrainEndTime, System.Data.SqlDbType.DateTime);
            sDbParamters.Add("TrainCount", Item.TrainCount, System.Data.SqlDbType.Int);
            sDbParamters.Add("TrainHour", Item.TrainHour, System.Data.SqlDbType.Decimal);
            sDbParamters.Add("TrainPlace", Item.TrainPlace, 80);
            sDbParamters.Add("TrainObject", Item.TrainObject, 1000);
            sDbParamters.Add("TrainPeople", Item.TrainPeople, System.Data.SqlDbType.Int);
            sDbParamters.Add("TrainCost", Item.TrainCost, System.Data.SqlDbType.Decimal);
            sDbParamters.Add("TrainContent", Item.TrainContent, System.Data.SqlDbType.NText);
            sDbParamters.Add("TrainMode", Item.TrainMode , 50);
            sDbParamters.Add("TrainTeacher", Item.TrainTeacher, 50);
            sDbParamters.Add("CheckMode", Item.CheckMode, 50);
            sDbParamters.Add("CoursewareType", Item.CoursewareType, 50);
            return sDbParamters;
        }
        /// <summary>
        ///  筛选字段语句
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder sBuilder = new StringBuilder("");
            //and关系
            if (mItem.TrainCourseCode != null)
            {
                // The column is qualified with the view name, and each clause opens with ' And '
                // so clauses chain. For example, code X yields " And
                // View_Personnel_TrainCoursePlan_Filter.TrainCourseCode='X'".
                sBuilder.Append(" And View_Personnel_TrainCoursePlan_Filter.TrainCourseCode='" + mItem.TrainCourseCode.ToString() + "'");
            }
            //sql语句过滤
            if (mItem.SQLEx != null)
            {
                // Any SQLEx text is appended as given after the code clause. When neither is set,
                // the result is an empty string.
                sBuilder.Append(mItem.SQLEx.ToString());
            }
            return sBuilder.ToString();
        }
    }
}
