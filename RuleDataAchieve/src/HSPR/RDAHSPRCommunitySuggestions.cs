/*
 * Builds the stored-procedure call for a community complaint record from the entity in Item.
 * SQLParamters sets the procedure and parameter-name list per operation, then adds all nineteen
 * Item values for every operation. For Filter it first adds SQLEx, which GetFilterFields derives
 * from the same Item. Callers therefore fill Item before calling.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    ///小区投诉类
    /// </summary>
    public class RDAHSPRCommunitySuggestions
    {
        /// <summary>
        /// Read through Item by SQLParamters and directly by GetFilterFields.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRCommunitySuggestions mItem;
        public RDAHSPRCommunitySuggestions()
        {
            // A default entity keeps Item non-null until replaced.
            this.Item = new DBComTables.TELTEVIA.TbHSPRCommunitySuggestions();
        }
        /// <summary>
        /// 获取或设置实现IDataParameters参数接口的对象。
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRCommunitySuggestions Item
        {
            get { return this.mItem; }
            set { this.mItem = value; }
        }

        /// <summary>
        /// 通过SQLParamters方法创建参数数组
        /// </summary>
        /// <param name="Type">参见DbParamtersEnum定义</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder stringSql = new System.Text.StringBuilder("");
            DbParamters _dbParameters = new DbParamters();
            string fielter = "";//筛选语句
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _dbParameters.CommandText = "Proc_HSPR_CommunitySuggestions_Insert";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the same nineteen names in the same order as the
                    // values added below.
                    _dbParameters.ProcParamters = "@SuggestionsID,@CommID,@CustID,@CustName,@RoomID,@RoomSign,@SuggestionsType,@SuggestionsTitle,@SuggestionsContent,@IssueDate,@LinkPhone,@SuggestionsImages,@ReplyStats,@ReplyDate,@ReplyContent,@CustEvaluation,@EvaluationDate,@IsDelete,@ReplyPeople";//存储过程参数集
                    break;
                case DbParamtersEnum.Update:
                    _dbParameters.CommandText = "Proc_HSPR_CommunitySuggestions_Update";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@SuggestionsID,@CommID,@CustID,@CustName,@RoomID,@RoomSign,@SuggestionsType,@SuggestionsTitle,@SuggestionsContent,@IssueDate,@LinkPhone,@SuggestionsImages,@ReplyStats,@ReplyDate,@ReplyContent,@CustEvaluation,@EvaluationDate,@IsDelete,@ReplyPeople";//存储过程参数集
                    break;
                case DbParamtersEnum.Delete:
                    _dbParameters.CommandText = "Proc_HSPR_CommunitySuggestions_Delete";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    // Delete names only the key. The common block still adds the other eighteen
                    // values.
                    _dbParameters.ProcParamters = "@SuggestionsID";
                    break;
                case DbParamtersEnum.Filter:
                    _dbParameters.CommandText = "Proc_HSPR_CommunitySuggestions_Filter";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@SQLEx";
                    fielter = this.GetFilterFields();
                    // SQLEx is added only for Filter, before the common values.
                    _dbParameters.Add("SQLEx", fielter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            //公共参数信息
            _dbParameters.Add("SuggestionsID", Item.SuggestionsID, 50);
            // Runs for every Type, so the result always holds all nineteen Item values.
            _dbParameters.Add("CommID", Item.CommID, SqlDbType.BigInt);
            _dbParameters.Add("CustID", Item.CustID, SqlDbType.BigInt);
            _dbParameters.Add("CustName", Item.CustName, 50);
            _dbParameters.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            _dbParameters.Add("RoomSign", Item.RoomSign, 50);
            _dbParameters.Add("SuggestionsType", Item.SuggestionsType, 50);
            _dbParameters.Add("SuggestionsTitle", Item.SuggestionsTitle, 200);
            _dbParameters.Add("SuggestionsContent", Item.SuggestionsContent, 2000);
            // IssueDate uses the date-only Date type, while ReplyDate and EvaluationDate use
            // DateTime, so only IssueDate carries no time of day.
            _dbParameters.Add("IssueDate", Item.IssueDate, SqlDbType.Date);
            _dbParameters.Add("LinkPhone", Item.LinkPhone, 80);
            _dbParameters.Add("SuggestionsImages", Item.SuggestionsImages, 2000);
            _dbParameters.Add("ReplyStats", Item.ReplyStats, 50);
            _dbParameters.Add("ReplyDate", Item.ReplyDate, SqlDbType.DateTime);
            _dbParameters.Add("ReplyContent", Item.ReplyContent, 2000);
            _dbParameters.Add("CustEvaluation", Item.CustEvaluation, 500);
            _dbParameters.Add("EvaluationDate", Item.EvaluationDate, SqlDbType.DateTime);
            _dbParameters.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
            _dbParameters.Add("ReplyPeople", Item.ReplyPeople, 50);
            return _dbParameters;
        }

        #region...私有方法
        /// <summary>
        /// 获取筛选条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder stringSql = new System.Text.StringBuilder("");
            // A null id adds no id clause.
            if (mItem.SuggestionsID != null)
            {
                // Single quotes are doubled so the id stays inside its literal. a'b becomes And
                // SuggestionsID='a''b'.
                stringSql.Append(" And SuggestionsID='" + mItem.SuggestionsID.ToString().Replace("'", "''") + "'");
            }
            //添加自定义条件
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended verbatim after any id clause with no separator, so it must
                // start with its own joining keyword. With both values null the filter is empty.
                stringSql.Append(mItem.SQLEx.ToString());
            }
            return stringSql.ToString();
        }
        #endregion
    }

}
