/*
 * Builds the stored-procedure call for one incident-type warning record held in Item. A caller
 * fills Item, then calls SQLParamters with an operation kind. The switch picks the procedure name
 * and its ordered parameter-name list, and every field of Item is then added as a typed parameter
 * whatever the kind. For Filter and GetMaxNum, GetFilterFields turns Item's WarningID and SQLEx
 * text into a where-clause fragment sent as the SQLEx parameter, so Item must be fully set before
 * the call.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;

using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRIncidentTypeWarning
    {
        //公有操作字段
        private TbHSPRIncidentTypeWarning mItem;

        public RDAHSPRIncidentTypeWarning()
        {
            // Item starts as a fresh record so the field reads in SQLParamters and GetFilterFields
            // have an object to read; setting Item to null afterwards makes both throw
            // NullReferenceException.
            this.Item = new TbHSPRIncidentTypeWarning();
        }

        /// <summary>
        /// 操作对象数据
        /// </summary>
        public TbHSPRIncidentTypeWarning Item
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
            // UpdateState, and any kind without a case here, leaves CommandText, CommandType and
            // ProcParamters as the new DbParamters had them; only the field parameters below get
            // added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _dbParamers.CommandText = "Proc_HSPR_IncidentTypeWarning_Insert";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    //业务对象中仅仅保留需要使用的字段及其参数
                    _dbParamers.ProcParamters = "@WarningID,@CommID,@WarningType,@WarningHour,@WarningMedo,@IsDelete,@CorpTypeID,@TypeName,@Assignment,@Duty,@AssignmentState,@WarningUnit";
                    break;
                case DbParamtersEnum.Update:
                    _dbParamers.CommandText = "Proc_HSPR_IncidentTypeWarning_Update";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@WarningID,@CommID,@WarningType,@WarningHour,@WarningMedo,@IsDelete,@CorpTypeID,@TypeName,@Assignment,@Duty,@AssignmentState,@WarningUnit";
                    break;
                case DbParamtersEnum.Delete:
                    _dbParamers.CommandText = "Proc_HSPR_IncidentTypeWarning_Delete";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@WarningID";
                    break;
                case DbParamtersEnum.Filter:
                    _dbParamers.CommandText = "Proc_HSPR_IncidentTypeWarning_Filter";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@SQLEx";
                    Str = GetFilterFields();
                    _dbParamers.Add("SQLEx", Str, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    _dbParamers.CommandText = "Proc_HSPR_IncidentTypeWarning_GetMaxID";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum names CommID beside the filter text; its value comes from the Add
                    // calls after the switch, so Item.CommID must be set.
                    _dbParamers.ProcParamters = "@CommID,@SQLEx";
                    Str = GetFilterFields();
                    _dbParamers.Add("SQLEx", Str, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }


            // These run for every kind, so even a Delete object carries all twelve field values,
            // while its ProcParamters names only WarningID.
            _dbParamers.Add("WarningID", Item.WarningID, SqlDbType.BigInt);
            _dbParamers.Add("CommID", Item.CommID, SqlDbType.Int);
            // Text fields use the overload with a numeric third argument; numeric and date fields
            // pass an SqlDbType instead.
            _dbParamers.Add("WarningType", Item.WarningType, 50);
            _dbParamers.Add("WarningHour", Item.WarningHour, SqlDbType.Decimal);
            _dbParamers.Add("WarningMedo", Item.WarningMedo, 200);
            _dbParamers.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
            _dbParamers.Add("CorpTypeID", Item.CorpTypeID, SqlDbType.BigInt);
            _dbParamers.Add("TypeName", Item.TypeName, 50);
            _dbParamers.Add("Assignment", Item.Assignment, 50);
            _dbParamers.Add("AssignmentState", Item.AssignmentState, SqlDbType.Int);
            _dbParamers.Add("Duty", Item.Duty, 50);
            _dbParamers.Add("WarningUnit", Item.WarningUnit, 50);
   
            return _dbParamers;
        }


        /// <summary>
        /// 获取查询SQL过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            #region 查询语句
            // A WarningID of 0 adds no key condition; 15 gives " And WarningID='15'", written as a
            // quoted literal.
            if (this.mItem.WarningID != 0)
            {
                SQLEx.Append(" And WarningID='" + this.mItem.WarningID + "'");
            }
            // Item.SQLEx is appended verbatim after the key condition, so it needs its own leading
            // " And" to chain; with WarningID 0 and SQLEx null the result is an empty string.
            if (this.mItem.SQLEx != null)
            {
                SQLEx.Append(this.mItem.SQLEx);
            }
            #endregion
            return SQLEx.ToString();
        }



    }
}
