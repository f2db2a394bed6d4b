/*
 * Builds stored-procedure call descriptions for per-person monthly check-on statistics rows. Item
 * holds one TbPersonnelCheckOnStatistics. SQLParamters picks the
 * Proc_Personnel_CheckOnStatistics_* procedure and its parameter name list, then adds all
 * thirty-eight entity values whatever the operation. For Filter it first adds a SQLEx clause from
 * GetFilterFields.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Personnel;
using DbType = System.Data.SqlDbType;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 人员考勤  业务逻辑层 自动生成
    /// </summary>
    public class RDAPersonnelCheckOnStatistics
    {
        ///<summary>
        ///  人员考勤   业务对象实体
        ///</summary>
        private TbPersonnelCheckOnStatistics mItem;
        public RDAPersonnelCheckOnStatistics()
        {
            // Item must be non-null before either method runs, because both read its members
            // directly.
            Item = new TbPersonnelCheckOnStatistics();
        }
        ///<summary>
        ///  人员考勤   业务对象实体  属性
        ///</summary>
        public TbPersonnelCheckOnStatistics Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        /// <summary>
        /// 参数生成
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strB = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string sqlFilter="";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    paramters.CommandText = "Proc_Personnel_CheckOnStatistics_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert lists only year, month, statistics user code and department code. The
                    // IID, CommID, UserCode and a1 to a31 values are added below but are not named
                    // for this procedure.
                    paramters.ProcParamters = "@StatisticsYear,@StatisticsMonth,@StatisticsUserCode,@DepCode" ;
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Personnel_CheckOnStatistics_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Update lists all 38 names in the same order as the Add calls after the
                    // switch.
                    paramters.ProcParamters = "@IID,@CommID,@StatisticsYear,@StatisticsMonth,@StatisticsUserCode,@DepCode,@UserCode,@a1,@a2,@a3,@a4,@a5,@a6,@a7,@a8,@a9,@a10,@a11,@a12,@a13,@a14,@a15,@a16,@a17,@a18,@a19,@a20,@a21,@a22,@a23,@a24,@a25,@a26,@a27,@a28,@a29,@a30,@a31";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Personnel_CheckOnStatistics_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only @IID.
                    paramters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Personnel_CheckOnStatistics_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // The filter procedure gets only the clause text produced by GetFilterFields.
                    paramters.ProcParamters = "@SQLEx";
                    sqlFilter = GetFilterFields();
                    paramters.Add("SQLEx", sqlFilter, 1000);
                    break;
                // No procedure or name list is set here, but the values below are still added.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            //主键
            paramters.Add("IID", Item.IID, DbType.BigInt);
            // CommID goes in as Int, and year and month as SmallInt. The code fields use the
            // overload that takes a number.
            paramters.Add("CommID", Item.CommID,DbType.Int);
            paramters.Add("StatisticsYear", Item.StatisticsYear, DbType.SmallInt);
            paramters.Add("StatisticsMonth",Item.StatisticsMonth, DbType.SmallInt);
            paramters.Add("StatisticsUserCode",Item.StatisticsUserCode, 20);
            paramters.Add("DepCode",Item.DepCode,20);
            paramters.Add("UserCode",Item.UserCode,20);
            // a1 through a31 are all added through the overload with the number 20 and no
            // SqlDbType, in ascending order.
            paramters.Add("a1",Item.a1,20);
            paramters.Add("a2",Item.a2,20);
            paramters.Add("a3",Item.a3,20);
            paramters.Add("a4",Item.a4,20);
            paramters.Add("a5",Item.a5,20);
            paramters.Add("a6",Item.a6,20);
            paramters.Add("a7",Item.a7,20);
            paramters.Add("a8",Item.a8,20);
            paramters.Add("a9",Item.a9,20);
            paramters.Add("a10",Item.a10,20);
            paramters.Add("a11",Item.a11,20);
            paramters.Add("a12",Item.a12,20);
            paramters.Add("a13",Item.a13,20);
            paramters.Add("a14",Item.a14,20);
            paramters.Add("a15",Item.a15,20);
            paramters.Add("a16",Item.a16,20);
            paramters.Add("a17",Item.a17,20);
            paramters.Add("a18",Item.a18,20);
            paramters.Add("a19",Item.a19,20);
            paramters.Add("a20",Item.a20,20);
            paramters.Add("a21",Item.a21,20);
            paramters.Add("a22",Item.a22,20);
            paramters.Add("a23",Item.a23,20);
            paramters.Add("a24",Item.a24,20);
            paramters.Add("a25",Item.a25,20);
            paramters.Add("a26",Item.a26,20);
            paramters.Add("a27",Item.a27,20);
            paramters.Add("a28",Item.a28,20);
            paramters.Add("a29",Item.a29,20);
            paramters.Add("a30",Item.a30,20);
            paramters.Add("a31",Item.a31,20);            
            return paramters;
        }
        /// <summary>
        /// 获取筛选条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strB = new StringBuilder("");
            // An IID of 0 means no key clause. Otherwise it becomes " And IID='<value>'", followed
            // by any SQLEx text, so IID 9 with a null SQLEx gives " And IID='9'".
            if (mItem.IID != 0)
                strB.Append(" And IID='" + mItem.IID.ToString() + "'");
            if (mItem.SQLEx != null) strB.Append(mItem.SQLEx.ToString());
            return strB.ToString();
        } 
    }
}
