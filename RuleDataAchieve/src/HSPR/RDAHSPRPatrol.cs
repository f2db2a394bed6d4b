/*
 * Builds the stored-procedure call for one patrol record held in Item: a route, a check date,
 * begin and end times, on-time, missed, early and late counts, and result and remark text.
 * SQLParamters picks the procedure and ordered parameter-name list for the requested kind, then
 * always adds all fourteen of Item's fields. Filter also sends SQLEx, which GetFilterFields builds
 * from Id and Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;

using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRPatrol
    {
        //公有操作字段
        private TbHSPRPatrol mItem;

        public RDAHSPRPatrol()
        {
            // Item starts as a fresh record; a null Item makes SQLParamters and GetFilterFields
            // throw.
            this.Item = new TbHSPRPatrol();
        }

        /// <summary>
        /// 操作对象数据
        /// </summary>
        public TbHSPRPatrol Item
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
            // UpdateState and kinds without a case set no procedure; only the fourteen field
            // parameters are added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _dbParamers.CommandText = "Proc_HSPR_Patrol_Insert";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    //业务对象中仅仅保留需要使用的字段及其参数
                    _dbParamers.ProcParamters = "@Id,@CommID,@CheckDate,@routeName,@routePerson,@beginTime,@endTime,@OnTimeNum,@MissedNum,@EarlyNum,@LateNum,@result,@RemarkType,@memo";
                    break;
                case DbParamtersEnum.Update:
                    _dbParamers.CommandText = "Proc_HSPR_Patrol_Update";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@Id,@CommID,@CheckDate,@routeName,@routePerson,@beginTime,@endTime,@OnTimeNum,@MissedNum,@EarlyNum,@LateNum,@result,@RemarkType,@memo";
                    break;
                case DbParamtersEnum.Delete:
                    _dbParamers.CommandText = "Proc_HSPR_Patrol_Delete";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    // Delete names only Id, though all fourteen values are still added below.
                    _dbParamers.ProcParamters = "@Id";
                    break;
                case DbParamtersEnum.Filter:
                    _dbParamers.CommandText = "Proc_HSPR_Patrol_Filter";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@SQLEx";
                    Str = GetFilterFields();
                    _dbParamers.Add("SQLEx", Str, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }


            _dbParamers.Add("Id", Item.Id, SqlDbType.BigInt);
            // CommID is typed BigInt here, not Int as in the other record builders.
            _dbParamers.Add("CommID", Item.CommID, SqlDbType.BigInt);
            _dbParamers.Add("CheckDate", Item.CheckDate, SqlDbType.DateTime);
            _dbParamers.Add("routeName", Item.routeName, 200);
            // routePerson is sent as SmallInt, so its value has to fit that range.
            _dbParamers.Add("routePerson", Item.routePerson, SqlDbType.SmallInt);
            _dbParamers.Add("beginTime", Item.beginTime, SqlDbType.DateTime);
            _dbParamers.Add("endTime", Item.endTime, SqlDbType.DateTime);
            _dbParamers.Add("OnTimeNum", Item.OnTimeNum, SqlDbType.Int);
            _dbParamers.Add("MissedNum", Item.MissedNum, SqlDbType.Int);
            _dbParamers.Add("EarlyNum", Item.EarlyNum, SqlDbType.Int);
            _dbParamers.Add("LateNum", Item.LateNum, SqlDbType.Int);
            _dbParamers.Add("result", Item.result, 100);
            _dbParamers.Add("RemarkType", Item.RemarkType, 100);
            _dbParamers.Add("memo", Item.memo, 500);
   
            return _dbParamers;
        }


        /// <summary>
        /// 获取查询SQL过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            #region 查询语句
            // An Id of 0 adds no key condition; 8 gives " And Tb_HSPR_Patrol.Id='8'", with the
            // table prefix on the column.
            if (this.mItem.Id != 0)
            {
                SQLEx.Append(" And Tb_HSPR_Patrol.Id='" + this.mItem.Id + "'");
            }
            // Item.SQLEx is appended as is; with no key and no SQLEx the filter is an empty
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
