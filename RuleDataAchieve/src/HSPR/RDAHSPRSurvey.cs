/*
 * Builds stored-procedure parameters for one survey record in Item, which holds a heading, an
 * issue date and ten item and result pairs. SQLParamters picks the procedure and parameter name
 * list from the operation kind, which here also includes Shield. It then adds every field of Item
 * whatever the kind. For Filter the condition comes from GetFilterFields, which reads SurveyID and
 * SQLEx from the same Item.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 调查
    /// </summary>
    public class RDAHSPRSurvey
    {
        /// <summary>
        /// Read directly by GetFilterFields; it holds the object most recently assigned through
        /// Item.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRSurvey mItem;

        /// <summary>
        /// Starts with an empty survey, so SurveyID is 0 and GetFilterFields adds no ID clause
        /// until a value is set.
        /// </summary>
        public RDAHSPRSurvey()
        {
            Item = new TbHSPRSurvey();
        }

        /// <summary>
        /// 实体
        /// </summary>
        public TbHSPRSurvey Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }

        /// <summary>
        /// 参数
        /// </summary>
        /// <param name="Type">类别，枚举</param>
        /// <returns>参数集合</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQL = new StringBuilder("");

            DbParamters list = new DbParamters();
            string SQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    list.CommandText = "Proc_HSPR_Survey_Insert";
                    list.CommandType = CommandType.StoredProcedure;
                    // Insert leaves out @SurveyID, while Update starts with it. In both lists,
                    // items 1 to 5 come before IsShow and SurveyTypeID, and items 6 to 10 come
                    // after, matching the order of the Add calls below.
                    list.ProcParamters = "@CommID,@SurveyHeading,@IssueDate,@SurveyItem1,@SurveyResult1,@SurveyItem2,@SurveyResult2,@SurveyItem3,@SurveyResult3,@SurveyItem4,@SurveyResult4,@SurveyItem5,@SurveyResult5,@IsShow,@SurveyTypeID,@SurveyItem6,@SurveyResult6,@SurveyItem7,@SurveyResult7,@SurveyItem8,@SurveyResult8,@SurveyItem9,@SurveyResult9,@SurveyItem10,@SurveyResult10";                    
                    break;
                case DbParamtersEnum.Update:
                    list.CommandText = "Proc_HSPR_Survey_Update";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@SurveyID,@CommID,@SurveyHeading,@IssueDate,@SurveyItem1,@SurveyResult1,@SurveyItem2,@SurveyResult2,@SurveyItem3,@SurveyResult3,@SurveyItem4,@SurveyResult4,@SurveyItem5,@SurveyResult5,@IsShow,@SurveyTypeID,@SurveyItem6,@SurveyResult6,@SurveyItem7,@SurveyResult7,@SurveyItem8,@SurveyResult8,@SurveyItem9,@SurveyResult9,@SurveyItem10,@SurveyResult10";                    
                    break;                 
                case DbParamtersEnum.Delete:
                    list.CommandText = "Proc_HSPR_Survey_Delete";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@SurveyID";
                    break;
                // Filter adds its condition string inside the switch, ahead of the record fields.
                case DbParamtersEnum.Filter:
                    list.CommandText = "Proc_HSPR_Survey_Filter";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@SQLEx";
                    SQLEx= GetFilterFields();
                    list.Add("SQLEx", SQLEx,1000);
                    break;
                // Shield names only @SurveyID, like Delete; the rest of the record is still added
                // below.
                case DbParamtersEnum.Shield:
                    list.CommandText = "Proc_HSPR_Survey_Shield";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@SurveyID";
                    break;
            }

            // This block runs for every Type. A value that matches no case leaves CommandText
            // unset but still receives all 26 parameters.
            list.Add("SurveyID", Item.SurveyID,SqlDbType.BigInt);
			list.Add("CommID", Item.CommID,SqlDbType.Int);
			list.Add("SurveyHeading", Item.SurveyHeading,50);
			list.Add("IssueDate", Item.IssueDate,SqlDbType.DateTime);
			// Each SurveyItem text uses length 50, and its SurveyResult pair goes in as Int, so
			// results are numbers, not text.
			list.Add("SurveyItem1", Item.SurveyItem1,50);
			list.Add("SurveyResult1", Item.SurveyResult1,SqlDbType.Int);
			list.Add("SurveyItem2", Item.SurveyItem2,50);
			list.Add("SurveyResult2", Item.SurveyResult2,SqlDbType.Int);
			list.Add("SurveyItem3", Item.SurveyItem3,50);
			list.Add("SurveyResult3", Item.SurveyResult3,SqlDbType.Int);
			list.Add("SurveyItem4", Item.SurveyItem4,50);
			list.Add("SurveyResult4", Item.SurveyResult4,SqlDbType.Int);
			list.Add("SurveyItem5", Item.SurveyItem5,50);
			list.Add("SurveyResult5", Item.SurveyResult5,SqlDbType.Int);
			// IsShow is a SmallInt flag and SurveyTypeID a BigInt, placed between result 5 and
			// item 6 as in the name lists.
			list.Add("IsShow", Item.IsShow,SqlDbType.SmallInt);
			list.Add("SurveyTypeID", Item.SurveyTypeID,SqlDbType.BigInt);
			list.Add("SurveyItem6", Item.SurveyItem6,50);
			list.Add("SurveyResult6", Item.SurveyResult6,SqlDbType.Int);
			list.Add("SurveyItem7", Item.SurveyItem7,50);
			list.Add("SurveyResult7", Item.SurveyResult7,SqlDbType.Int);
			list.Add("SurveyItem8", Item.SurveyItem8,50);
			list.Add("SurveyResult8", Item.SurveyResult8,SqlDbType.Int);
			list.Add("SurveyItem9", Item.SurveyItem9,50);
			list.Add("SurveyResult9", Item.SurveyResult9,SqlDbType.Int);
			list.Add("SurveyItem10", Item.SurveyItem10,50);
			list.Add("SurveyResult10", Item.SurveyResult10,SqlDbType.Int);

            return list;
        }

        private string GetFilterFields()
        {
            StringBuilder SQL = new StringBuilder("");

            // Any non-zero SurveyID, negative included, adds a quoted clause: SurveyID 12 gives "
            // And SurveyID='12'".
            if (mItem.SurveyID!=0)
            {
                SQL.Append(" And SurveyID='" + mItem.SurveyID.ToString() + "'");
            }
            // SQLEx follows the ID clause with no separator; SurveyID 12 with SQLEx " And
            // IsShow=1" yields " And SurveyID='12' And IsShow=1".
            if (mItem.SQLEx != null)
            {
                SQL.Append(mItem.SQLEx.ToString());
            }
            return SQL.ToString();
        }
    }
}
