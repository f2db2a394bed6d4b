/*
 * Builds the stored procedure call description for parking return records. Item holds one record;
 * SQLParamters picks the insert procedure and its parameter name list when asked for an insert,
 * then adds the record's fields to the result. Every value, the user code included, comes from
 * Item, so Item must be filled before the call.
 */
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 数据访问组件：停车还位表
    /// </summary>
    public class RDAHSPRParkingLendCancel
    {

        /// <summary>
        /// Record read by SQLParamters; it must not be null when SQLParamters runs.
        /// </summary>
        private TbHSPRParkingLendCancel mItem;
        /// <summary>
        /// 数据访问组件：停车还位表
        /// </summary>
        public RDAHSPRParkingLendCancel()
        {
            // Starts with an empty record so Item holds a record from construction on.
            this.Item = new TbHSPRParkingLendCancel();
        }
        public TbHSPRParkingLendCancel Item
        {
            set
            {
                mItem = value;
            }
            get
            {
                return mItem;
            }
        }

        /// <summary>
        /// 得到SQL存储过程的参数
        /// </summary>
        /// <param name="Type">类别</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters dp = new DbParamters();
            switch (Type)
            {
                case DbParamtersEnum.Insert: //实例化插入过程
                    // Insert is the only request type given a procedure name and parameter list
                    // here.
                    dp.CommandText = "Proc_HSPR_ParkingLendCancel_Insert";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@HandID,@CommID,@ParkID,@CustID,@RoomID,@CancelCause,@CancelDate,@Handling,@HandDate,@UserCode";
                    break;
            }
            // These adds run for every request type, after the switch, so the result carries each
            // record value whatever was asked.
            dp.Add("IID", Item.IID, SqlDbType.BigInt);
            dp.Add("HandID", Item.HandID, SqlDbType.BigInt);
            dp.Add("CommID", Item.CommID, SqlDbType.Int);
            dp.Add("ParkID", Item.ParkID, SqlDbType.BigInt);
            dp.Add("CustID", Item.CustID, SqlDbType.BigInt);
            dp.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            dp.Add("CancelCause", Item.CancelCause, 50);
            dp.Add("CancelDate", Item.CancelDate, SqlDbType.DateTime);
            dp.Add("Handling", Item.Handling, 20);
            dp.Add("HandDate", Item.HandDate, SqlDbType.DateTime);
            // Unlike the lend component, the user code is read from the record itself.
            dp.Add("UserCode", Item.UserCode, 20);
            return dp;
        }
        /// <summary>
        /// 获取过虑字段
        /// </summary>
        /// <returns>过虑字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            if (mItem.IID != 0)
                sb.Append(" And IID='" + mItem.IID.ToString() + "'");
            if (mItem.SQLEx != null)
                sb.Append(mItem.SQLEx.ToString());
            return sb.ToString();
        }

    }
}
