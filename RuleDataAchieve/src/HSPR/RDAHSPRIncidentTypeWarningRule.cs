/*
 * Builds the stored-procedure call for one warning-rule record held in Item. SQLParamters chooses
 * the procedure name and ordered parameter-name list from the requested kind, then adds all five
 * of Item's fields as typed parameters regardless of kind. For Filter and GetMaxNum it also adds
 * SQLEx, built by GetFilterFields from Item.WarningRuleID and Item.SQLEx. Item therefore has to
 * hold the right key and filter text before SQLParamters is called.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;

using KernelDev.DataAccess;
using DBComTables.TELTEVIA ;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRIncidentTypeWarningRule
    {
        //公有操作字段
        private TbHSPRIncidentTypeWarningRule mItem;

        public RDAHSPRIncidentTypeWarningRule()
        {
            // Item starts as a fresh record so the field reads below have an object; a null Item
            // makes SQLParamters and GetFilterFields throw.
            this.Item = new TbHSPRIncidentTypeWarningRule();
        }

        /// <summary>
        /// 操作对象数据
        /// </summary>
        public TbHSPRIncidentTypeWarningRule Item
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
            // UpdateState, and any kind without a case, sets no procedure name, type or name list;
            // only the five field parameters are added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _dbParamers.CommandText = "Proc_HSPR_IncidentTypeWarningRule_Insert";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    //业务对象中仅仅保留需要使用的字段及其参数
                    _dbParamers.ProcParamters = "@WarningRuleID,@WarningID,@CommID,@RuleID,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    _dbParamers.CommandText = "Proc_HSPR_IncidentTypeWarningRule_Update";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@WarningRuleID,@WarningID,@CommID,@RuleID,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    _dbParamers.CommandText = "Proc_HSPR_IncidentTypeWarningRule_Delete";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@WarningRuleID";
                    break;
                // DeleteAll passes WarningID instead of the row's own WarningRuleID, so
                // Item.WarningID must be set for this kind.
                case DbParamtersEnum.DeleteAll:
                    _dbParamers.CommandText = "Proc_HSPR_IncidentTypeWarningRule_DeleteALL";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@WarningID";
                    break;
                case DbParamtersEnum.Filter:
                    _dbParamers.CommandText = "Proc_HSPR_IncidentTypeWarningRule_Filter";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@SQLEx";
                    Str = GetFilterFields();
                    _dbParamers.Add("SQLEx", Str, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    _dbParamers.CommandText = "Proc_HSPR_IncidentTypeWarningRule_GetMaxID";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    // CommID is named beside the filter text; its value is added after the switch
                    // from Item.CommID.
                    _dbParamers.ProcParamters = "@CommID,@SQLEx";
                    Str = GetFilterFields();
                    _dbParamers.Add("SQLEx", Str, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }


            // Every kind carries all five field values; ProcParamters above lists the ones each
            // procedure call names.
            _dbParamers.Add("WarningRuleID", Item.WarningRuleID, SqlDbType.BigInt);
            _dbParamers.Add("WarningID", Item.WarningID, SqlDbType.BigInt);
            _dbParamers.Add("CommID", Item.CommID, SqlDbType.Int);
            // RuleID goes through the numeric-argument text overload, unlike the neighbouring IDs
            // typed as BigInt or Int.
            _dbParamers.Add("RuleID", Item.RuleID, 50);
            _dbParamers.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
   
            return _dbParamers;
        }


        /// <summary>
        /// 获取查询SQL过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            #region 查询语句
            // A WarningRuleID of 0 adds no key condition; 7 yields " And
            // Tb_HSPR_IncidentTypeWarningRule.WarningRuleID='7'", with the table prefix on the
            // column.
            if (this.mItem.WarningRuleID != 0)
            {
                SQLEx.Append(" And Tb_HSPR_IncidentTypeWarningRule.WarningRuleID='" + this.mItem.WarningRuleID + "'");
            }
            // Item.SQLEx follows verbatim; with no key and a null SQLEx the filter is an empty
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
