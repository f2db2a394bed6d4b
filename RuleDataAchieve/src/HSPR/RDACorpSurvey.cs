/*
 * Builds the stored-procedure parameter sets for inserting, updating, deleting and filtering
 * corporate survey rows, all read from the entity held in Item. A caller fills Item, then calls
 * SQLParamters with an operation kind. The switch sets the procedure name and the comma-separated
 * list of @-names for that kind. The same field parameters are then added from Item whatever the
 * kind. For Filter, GetFilterFields first turns Item's SurveyID and SQLEx into one condition
 * string, which is passed as SQLEx.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using KernelDev;
using KernelDev.DataAccess;

using DBComTables;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR //系统名称空间
{
    /// <summary>
    /// 类名：RDACorpSurvey
    /// 描述：意见委托调查表[HSPR.TbCorpSurvey]的数据规则层
    /// 时间：2015/10/26 9:13:05
    /// </summary>
    public class RDACorpSurvey
    {

        #region ========变量属性========

        /// <summary>
        /// Backing field read by both the Item property and GetFilterFields. The constructor fills
        /// it, so a new instance starts with an empty entity rather than null.
        /// </summary>
        private TbCorpSurvey mItem;
        public RDACorpSurvey()
        {
            // Setting Item to null later would make each Item access in SQLParamters throw
            // NullReferenceException, so Item must hold an entity before SQLParamters is called.
            Item = new TbCorpSurvey();
        }

        /// <summary>
        /// 定义数据表对象
        /// </summary>
        public TbCorpSurvey Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion

        #region ========加载多个实体类========

        #region ========构造查询条件========

        /// <summary>
        /// 构造装载实体对象的存储过程参数（集）
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {

            StringBuilder builder = new StringBuilder("");

            DbParamters parameters = new DbParamters();
            string whereSQL = "";
            // Only the command and the @-name list differ per kind. Each list names a subset of
            // the parameters added after the switch, with the @ dropped from the names given to
            // Add.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    parameters.CommandText = "Proc_Corp_Survey_Insert";
                    parameters.CommandType = CommandType.StoredProcedure;
                    // Insert leaves out @SurveyID, which the Update and Delete lists include.
                    parameters.ProcParamters = "@CorpID,@SurveyHeading,@IssueDate,@SurveyItem1,@SurveyResult1,@SurveyItem2,@SurveyResult2,@SurveyItem3,@SurveyResult3,@SurveyItem4,@SurveyResult4,@SurveyItem5,@SurveyResult5,@IsShow";
                    break;
                case DbParamtersEnum.Update:
                    parameters.CommandText = "Proc_Corp_Survey_Update";
                    parameters.CommandType = CommandType.StoredProcedure;
                    parameters.ProcParamters = "@SurveyID,@CorpID,@SurveyHeading,@IssueDate,@SurveyItem1,@SurveyResult1,@SurveyItem2,@SurveyResult2,@SurveyItem3,@SurveyResult3,@SurveyItem4,@SurveyResult4,@SurveyItem5,@SurveyResult5,@IsShow";
                    break;
                case DbParamtersEnum.Delete:
                    parameters.CommandText = "Proc_Corp_Survey_Delete";
                    parameters.CommandType = CommandType.StoredProcedure;
                    parameters.ProcParamters = "@SurveyID";
                    break;
                case DbParamtersEnum.Filter:
                    parameters.CommandText = "Proc_Corp_Survey_Filter";
                    parameters.CommandType = CommandType.StoredProcedure;
                    parameters.ProcParamters = "@SQLEx";
                    whereSQL = GetFilterFields();
                    // SQLEx is added only in this branch, before the field parameters, so no other
                    // kind carries it.
                    parameters.Add("SQLEx", whereSQL, 1000);
                    break;
                // UpdateState, like any kind without a case, sets no command text, command type or
                // list, so the returned set holds only the field parameters.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Each column of Item is added regardless of Type. Text columns pass a number (50) as
            // the third argument where the others pass an SqlDbType.
            parameters.Add("SurveyID", Item.SurveyID, SqlDbType.BigInt);
            parameters.Add("CorpID", Item.CorpID, SqlDbType.Int);
            parameters.Add("SurveyHeading", Item.SurveyHeading, 50);
            parameters.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);
            parameters.Add("SurveyItem1", Item.SurveyItem1, 50);
            parameters.Add("SurveyResult1", Item.SurveyResult1, SqlDbType.Int);
            parameters.Add("SurveyItem2", Item.SurveyItem2, 50);
            parameters.Add("SurveyResult2", Item.SurveyResult2, SqlDbType.Int);
            parameters.Add("SurveyItem3", Item.SurveyItem3, 50);
            parameters.Add("SurveyResult3", Item.SurveyResult3, SqlDbType.Int);
            parameters.Add("SurveyItem4", Item.SurveyItem4, 50);
            parameters.Add("SurveyResult4", Item.SurveyResult4, SqlDbType.Int);
            parameters.Add("SurveyItem5", Item.SurveyItem5, 50);
            parameters.Add("SurveyResult5", Item.SurveyResult5, SqlDbType.Int);
            parameters.Add("IsShow", Item.IsShow, SqlDbType.SmallInt);
            return parameters;
        }


        /// <summary>
        /// 获取查询条件
        /// </summary>
        private string GetFilterFields()
        {
            // Each generated piece starts with " And ", so the pieces chain one after another;
            // when no piece applies the result is an empty string.
            StringBuilder where = new StringBuilder("");

            // A SurveyID of zero or below adds no condition. With SurveyID 42 and SQLEx " And
            // IsShow=1", the result is " And SurveyID='42' And IsShow=1".
            if (mItem.SurveyID > 0)
            {
                where.Append(" And SurveyID='" + mItem.SurveyID.ToString() + "'");
            }
            // SQLEx is appended as given, after the SurveyID piece.
            if (mItem.SQLEx != null)
            {
                where.Append(mItem.SQLEx.ToString());
            }
            return where.ToString();
        }

        #endregion
        #endregion
    }
}
