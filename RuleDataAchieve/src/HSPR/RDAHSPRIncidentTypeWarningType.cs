/*
 * Builds the stored-procedure call for one warning-type record held in Item. SQLParamters sets the
 * procedure name and ordered parameter-name list for the requested kind, then always adds Item's
 * four fields. For Filter it also sends SQLEx, which GetFilterFields builds from the text key
 * WarningTypeID and Item.SQLEx. There is no GetMaxNum case here, so that kind gets no procedure
 * name.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;

using KernelDev.DataAccess;
using DBComTables.TELTEVIA ;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRIncidentTypeWarningType
    {
        //公有操作字段
        private TbHSPRIncidentTypeWarningType mItem;

        public RDAHSPRIncidentTypeWarningType()
        {
            // Item starts as a fresh record; assigning null later makes both methods throw on
            // their first field read.
            this.Item = new TbHSPRIncidentTypeWarningType();
        }

        /// <summary>
        /// 操作对象数据
        /// </summary>
        public TbHSPRIncidentTypeWarningType Item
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
            // UpdateState, GetMaxNum and other kinds without a case leave the command unset and
            // only add the four field parameters.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _dbParamers.CommandText = "Proc_HSPR_IncidentTypeWarningType_Insert";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    //业务对象中仅仅保留需要使用的字段及其参数
                    _dbParamers.ProcParamters = "@WarningTypeID,@WarningID,@CorpTypeID,@TypeName";
                    break;
                case DbParamtersEnum.Update:
                    _dbParamers.CommandText = "Proc_HSPR_IncidentTypeWarningType_Update";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@WarningTypeID,@WarningID,@CorpTypeID,@TypeName";
                    break;
                case DbParamtersEnum.Delete:
                    _dbParamers.CommandText = "Proc_HSPR_IncidentTypeWarningType_Delete";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@WarningTypeID";
                    break;
                case DbParamtersEnum.Filter:
                    _dbParamers.CommandText = "Proc_HSPR_IncidentTypeWarningType_Filter";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@SQLEx";
                    Str = GetFilterFields();
                    _dbParamers.Add("SQLEx", Str, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }


            // WarningTypeID uses the numeric-argument text overload, matching the string handling
            // in GetFilterFields.
            _dbParamers.Add("WarningTypeID", Item.WarningTypeID, 50);
            _dbParamers.Add("WarningID", Item.WarningID, SqlDbType.BigInt);
            _dbParamers.Add("CorpTypeID", Item.CorpTypeID, SqlDbType.BigInt);
            _dbParamers.Add("TypeName", Item.TypeName, 50);
   
            return _dbParamers;
        }


        /// <summary>
        /// 获取查询SQL过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            #region 查询语句
            // Tested against null, not 0, so an empty WarningTypeID still adds " And
            // WarningTypeID=''"; apostrophes are doubled, so O'K becomes " And
            // WarningTypeID='O''K'".
            if (this.mItem.WarningTypeID != null)
            {
                SQLEx.Append(" And WarningTypeID='" + this.mItem.WarningTypeID.ToString().Replace("'", "''") + "'");
            }
            // Item.SQLEx is appended as is after the key condition and is not escaped the way the
            // key is.
            if (this.mItem.SQLEx != null)
            {
                SQLEx.Append(this.mItem.SQLEx);
            }
            #endregion
            return SQLEx.ToString();
        }



    }
}
