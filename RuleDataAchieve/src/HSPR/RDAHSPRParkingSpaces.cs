/*
 * Builds stored procedure call descriptions for parking space type records. Item holds one record;
 * SQLParamters sets the procedure and its parameter name list by request type, then adds all six
 * record fields. Filter and max number requests also get an SQLEx text built by GetFilterFields
 * from Item.ParkingTypeID and Item.SQLEx.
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
    /// 数据访问组件：车位车库类型表
    /// </summary>
    public class RDAHSPRParkingSpaces
    {

        /// <summary>
        /// Record read by SQLParamters and GetFilterFields; it must be filled, and not null, before
        /// the call.
        /// </summary>
        private TbHSPRParkingSpaces mItem;
        /// <summary>
        /// 数据访问组件：车位车库类型表
        /// </summary>
        public RDAHSPRParkingSpaces()
        {
            // A new empty record, so Item holds a record from construction on.
            this.Item = new TbHSPRParkingSpaces();
        }
        public TbHSPRParkingSpaces Item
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
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert: //实例化插入过程
                    // Insert and update name all six fields in the order they are added after the
                    // switch; delete needs only the key.
                    dp.CommandText = "Proc_HSPR_ParkingSpaces_Insert";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@ParkingTypeID,@CommID,@TypeSNum,@TypeName,@TypeMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Update: //实例化更新过程
                    dp.CommandText = "Proc_HSPR_ParkingSpaces_Update";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@ParkingTypeID,@CommID,@TypeSNum,@TypeName,@TypeMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Delete: //实例化删除过程
                    dp.CommandText = "Proc_HSPR_ParkingSpaces_Delete";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@ParkingTypeID";
                    break;
                case DbParamtersEnum.Filter: //实例化过虑
                    dp.CommandText = "Proc_HSPR_ParkingSpaces_Filter";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@SQLEx";
                    // The filter text comes from Item and is added before the record fields.
                    SQLEx = this.GetFilterFields();
                    dp.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    dp.CommandText = "Proc_HSPR_ParkingSpaces_GetMaxNum";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@CommID,@SQLEx";
                    // This procedure also takes @CommID, which is filled from Item after the
                    // switch.
                    SQLEx = this.GetFilterFields();
                    dp.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState: //实例化状态更新过程

                    break;
            }
            // Added for every request type; the procedure's name list marks which values it takes.
            dp.Add("ParkingTypeID", Item.ParkingTypeID, SqlDbType.BigInt);
            dp.Add("CommID", Item.CommID, SqlDbType.Int);
            dp.Add("TypeSNum", Item.TypeSNum, SqlDbType.Int);
            dp.Add("TypeName", Item.TypeName, 20);
            dp.Add("TypeMemo", Item.TypeMemo, 200);
            dp.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return dp;
        }
        /// <summary>
        /// 获取过虑字段
        /// </summary>
        /// <returns>过虑字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // A ParkingTypeID of 0 adds no clause. Example: ParkingTypeID 4 and SQLEx null give "
            // And ParkingTypeID='4'".
            if (mItem.ParkingTypeID != 0)
                sb.Append(" And ParkingTypeID='" + mItem.ParkingTypeID.ToString() + "'");
            if (mItem.SQLEx != null)
                sb.Append(mItem.SQLEx.ToString());
            return sb.ToString();
        }

    }
}
