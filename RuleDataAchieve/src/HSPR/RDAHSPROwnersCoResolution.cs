/*
 * Builds the stored-procedure call for one resolution record held in Item, linked to an OCDayID.
 * SQLParamters picks the procedure and ordered parameter-name list for the requested kind, then
 * always adds Item's six fields. Filter also sends SQLEx, which GetFilterFields builds from ResoID
 * and Item.SQLEx. Item must hold the key and filter text before SQLParamters is called.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;

using KernelDev.DataAccess;
using DBComTables.TELTEVIA ;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPROwnersCoResolution
    {
        //公有操作字段
        private TbHSPROwnersCoResolution mItem;

        public RDAHSPROwnersCoResolution()
        {
            // Item starts as a fresh record; a null Item makes SQLParamters and GetFilterFields
            // throw.
            this.Item = new TbHSPROwnersCoResolution();
        }

        /// <summary>
        /// 操作对象数据
        /// </summary>
        public TbHSPROwnersCoResolution Item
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
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoResolution_Insert";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    //业务对象中仅仅保留需要使用的字段及其参数
                    _dbParamers.ProcParamters = "@OCDayID,@ResoName,@Makers,@MakeDate,@ResoContent";
                    break;
                case DbParamtersEnum.Update:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoResolution_Update";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@ResoID,@OCDayID,@ResoName,@Makers,@MakeDate,@ResoContent";
                    break;
                case DbParamtersEnum.Delete:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoResolution_Delete";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@ResoID";
                    break;
                case DbParamtersEnum.Filter:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoResolution_Filter";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@SQLEx";
                    Str = GetFilterFields();
                    _dbParamers.Add("SQLEx", Str, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }


            // Every kind carries all six values; only the names in ProcParamters are listed for
            // the call.
            _dbParamers.Add("ResoID", Item.ResoID, SqlDbType.BigInt);
            _dbParamers.Add("OCDayID", Item.OCDayID, SqlDbType.BigInt);
            _dbParamers.Add("ResoName", Item.ResoName, 50);
            _dbParamers.Add("Makers", Item.Makers, 20);
            _dbParamers.Add("MakeDate", Item.MakeDate, SqlDbType.DateTime);
            // ResoContent is sent as NText with no size argument, unlike the shorter text fields.
            _dbParamers.Add("ResoContent", Item.ResoContent, SqlDbType.NText);
   
            return _dbParamers;
        }


        /// <summary>
        /// 获取查询SQL过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            #region 查询语句
            // A ResoID of 0 adds no key condition; 21 gives " And ResoID=21" with no quotes.
            if (this.mItem.ResoID != 0)
            {
                SQLEx.Append(" And ResoID=" + this.mItem.ResoID  );
            }
            // Item.SQLEx is appended verbatim; with no key and no SQLEx the filter is an empty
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
