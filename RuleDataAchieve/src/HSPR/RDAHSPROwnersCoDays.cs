/*
 * Builds the stored-procedure call for one OCDay record held in Item, which carries a name, a
 * CommID and a begin and end date. SQLParamters picks the procedure and ordered parameter-name
 * list for the requested kind, then always adds Item's five fields. Filter also sends SQLEx, which
 * GetFilterFields builds from OCDayID and Item.SQLEx. Item must be set before the call.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;

using KernelDev.DataAccess;
using DBComTables.TELTEVIA ;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPROwnersCoDays
    {
        //公有操作字段
        private TbHSPROwnersCoDays mItem;

        public RDAHSPROwnersCoDays()
        {
            // Item starts as a fresh record; a null Item makes SQLParamters and GetFilterFields
            // throw.
            this.Item = new TbHSPROwnersCoDays();
        }

        /// <summary>
        /// 操作对象数据
        /// </summary>
        public TbHSPROwnersCoDays Item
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
            // UpdateState and kinds without a case set no procedure; only the field parameters are
            // added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoDays_Insert";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    //业务对象中仅仅保留需要使用的字段及其参数
                    _dbParamers.ProcParamters = "@CommID,@OCDayName,@BeginDate,@EndDate";
                    break;
                case DbParamtersEnum.Update:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoDays_Update";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    // Update leads with OCDayID and puts OCDayName before CommID, a different
                    // order from Insert.
                    _dbParamers.ProcParamters = "@OCDayID,@OCDayName,@CommID,@BeginDate,@EndDate";
                    break;
                case DbParamtersEnum.Delete:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoDays_Delete";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@OCDayID";
                    break;
                case DbParamtersEnum.Filter:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoDays_Filter";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@SQLEx";
                    Str = GetFilterFields();
                    _dbParamers.Add("SQLEx", Str, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }


            // All five fields are added for every kind, in an order that need not match the
            // ProcParamters lists.
            _dbParamers.Add("OCDayID", Item.OCDayID, SqlDbType.BigInt);
            _dbParamers.Add("CommID", Item.CommID, SqlDbType.Int);
            _dbParamers.Add("BeginDate", Item.BeginDate, SqlDbType.DateTime);
            _dbParamers.Add("EndDate", Item.EndDate, SqlDbType.DateTime);
            _dbParamers.Add("OCDayName", Item.OCDayName, 50);
   
            return _dbParamers;
        }


        /// <summary>
        /// 获取查询SQL过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            #region 查询语句
            // A OCDayID of 0 adds no key condition; 3 gives " And OCDayID=3", an unquoted number
            // unlike the quoted keys elsewhere.
            if (this.mItem.OCDayID != 0)
            {
                SQLEx.Append(" And OCDayID=" + this.mItem.OCDayID  );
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
