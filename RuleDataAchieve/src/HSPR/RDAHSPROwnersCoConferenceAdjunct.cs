/*
 * Builds the stored-procedure call for one conference attachment record held in Item. SQLParamters
 * picks the procedure and ordered parameter-name list for the requested kind, then always adds
 * Item's six fields. Single rows are keyed by AdjunctCode, typed UniqueIdentifier, while
 * DeleteMain keys on the parent ConfID. Filter also sends SQLEx from GetFilterFields, which
 * combines AdjunctCode with Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;

using KernelDev.DataAccess;
using DBComTables.TELTEVIA ;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPROwnersCoConferenceAdjunct
    {
        //公有操作字段
        private TbHSPROwnersCoConferenceAdjunct mItem;

        public RDAHSPROwnersCoConferenceAdjunct()
        {
            // Item starts as a fresh record so both methods can read fields; a null Item makes
            // them throw.
            this.Item = new TbHSPROwnersCoConferenceAdjunct();
        }

        /// <summary>
        /// 操作对象数据
        /// </summary>
        public TbHSPROwnersCoConferenceAdjunct Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 导出的SQL语句
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            #region 定义参数

            StringBuilder SQLEx = new StringBuilder("");
            DbParamters _dbParamers = new DbParamters();
            string Str = "";
            #endregion
            // UpdateState and kinds without a case set no procedure; only the six field parameters
            // are added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoConferenceAdjunct_Insert";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    //业务对象中仅仅保留需要使用的字段及其参数
                    _dbParamers.ProcParamters = "@ConfID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Update:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoConferenceAdjunct_Update";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@AdjunctCode,@ConfID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Delete:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoConferenceAdjunct_Delete";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@AdjunctCode";
                    break;
                // DeleteMain passes ConfID instead of AdjunctCode, so Item.ConfID must be set for
                // this kind.
                case DbParamtersEnum.DeleteMain:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoConferenceAdjunct_DeleteMain";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@ConfID";
                    break;
                case DbParamtersEnum.Filter:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoConferenceAdjunct_Filter";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@SQLEx";
                    Str = GetFilterFields();
                    _dbParamers.Add("SQLEx", Str , 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }


            // AdjunctCode is typed UniqueIdentifier while the other fields are BigInt, text or
            // Decimal.
            _dbParamers.Add("AdjunctCode", Item.AdjunctCode, SqlDbType.UniqueIdentifier );
            _dbParamers.Add("ConfID", Item.ConfID, SqlDbType.BigInt);
            _dbParamers.Add("AdjunctName", Item.AdjunctName, 100);
            // The parameter is spelled FilPath, matching Item.FilPath and the @FilPath entries
            // above; renaming one side alone would break the match.
            _dbParamers.Add("FilPath", Item.FilPath, 300);
            _dbParamers.Add("FileExName", Item.FileExName, 10);
            _dbParamers.Add("FileSize", Item.FileSize, SqlDbType.Decimal);
   
            return _dbParamers;
        }


        /// <summary>
        /// 获取查询SQL过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            #region 查询语句
            // Tested against null rather than 0; the value is turned to text and apostrophes are
            // doubled inside the quoted literal.
            if (this.mItem.AdjunctCode != null)
            {
                SQLEx.Append(" And AdjunctCode='" + this.mItem.AdjunctCode.ToString().Replace("'", "''") + "'");
            }
            // Item.SQLEx is appended as is; with a null key and null SQLEx the filter is an empty
            // string.
            if (this.mItem.SQLEx != null)
            {
                SQLEx.Append(this.mItem.SQLEx);
            }
            #endregion
            return SQLEx.ToString();
        }



    }
}
