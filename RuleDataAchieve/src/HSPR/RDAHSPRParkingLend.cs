/*
 * Builds stored procedure call descriptions for parking space lend records. The Item record plus
 * two caller arguments, a charge cycle and a user code, feed the parameters. SQLParamters sets the
 * procedure and its name list by request type, adds an SQLEx filter text for filter, max number
 * and standard requests, then adds all record fields and both arguments. GetFilterFields turns
 * Item.ParkID and Item.SQLEx into that filter text.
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
    /// 数据访问组件：车位借用登记表
    /// </summary>
    public class RDAHSPRParkingLend
    {

        /// <summary>
        /// Record read by SQLParamters and GetFilterFields; it must be filled, and not null, before
        /// SQLParamters is called.
        /// </summary>
        private TbHSPRParkingLend mItem;
        /// <summary>
        /// 数据访问组件：车位借用登记表
        /// </summary>
        public RDAHSPRParkingLend()
        {
            // Starts with an empty record so Item holds a record from construction on.
            this.Item = new TbHSPRParkingLend();
        }
        public TbHSPRParkingLend Item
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
        public DbParamters SQLParamters(DbParamtersEnum  Type, Int32 ChargeCycle, string UserCode)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters dp = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert: //实例化插入过程
                    // The insert list ends with @DevelopmentSubject and takes neither @ChargeCycle
                    // nor @UserCode, while the update list takes @ChargeCycle and @UserCode but
                    // not @DevelopmentSubject.
                    dp.CommandText = "Proc_HSPR_Parking_Insert";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@ParkID,@CommID,@CustID,@RoomID,@ParkType,@ParkArea,@CarparkID,@ParkName,@ParkingNum,@PropertyRight,@StanID," +
                                       "@PropertyUses,@UseState,@IsDelete,@ParkCategory,@ParkMemo,@IsPropertyService,@DevelopmentSubject";
                    break;
                case DbParamtersEnum.Update: //实例化更新过程
                    dp.CommandText = "Proc_HSPR_ParkingLend_Update";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@ParkID,@CommID,@CustID,@RoomID,@ParkType,@ParkArea,@CarparkID,@ParkName,@ParkingNum ,@PropertyRight,@StanID," +
                                       "@PropertyUses,@UseState,@IsDelete,@ChargeCycle,@ParkCategory,@ParkMemo,@UserCode,@IsPropertyService";
                    break;
                case DbParamtersEnum.Delete: //实例化删除过程
                    dp.CommandText = "Proc_HSPR_Parking_Delete";
                    dp.CommandType = CommandType.StoredProcedure;
                    // Delete takes the record key plus the UserCode argument passed to this
                    // method.
                    dp.ProcParamters = "@ParkID,@UserCode";
                    break;
                case DbParamtersEnum.Filter: //实例化过虑
                    dp.CommandText = "Proc_HSPR_ParkingLend_Filter";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@SQLEx";
                    // Filter text comes from Item.ParkID and Item.SQLEx and is added before the
                    // record fields.
                    SQLEx = this.GetFilterFields();
                    dp.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    dp.CommandText = "Proc_HSPR_Parking_GetMaxNum";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@CommID,@SQLEx";
                    // This procedure also takes @CommID, which is filled from Item after the
                    // switch.
                    SQLEx = this.GetFilterFields();
                    dp.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.Standard:
                    dp.CommandText = "Proc_HSPR_ParkingStandard";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@SQLEx";
                    // The standard request uses the same filter text as a filter request, under
                    // its own procedure name.
                    SQLEx = this.GetFilterFields();
                    dp.Add("SQLEx", SQLEx, 1000);
                    break;

            }
            // Every field below is added whatever the request type; the name list set above shows
            // which ones the chosen procedure takes.
            dp.Add("ParkID", Item.ParkID, SqlDbType.BigInt);
            dp.Add("CommID", Item.CommID, SqlDbType.Int);
            dp.Add("CustID", Item.CustID, SqlDbType.BigInt);
            dp.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            dp.Add("ParkType", Item.ParkType, 20);
            dp.Add("ParkArea", Item.ParkArea, SqlDbType.Decimal);
            dp.Add("CarparkID", Item.CarparkID, SqlDbType.Int);
            dp.Add("ParkName", Item.ParkName, 30);
            dp.Add("ParkingNum", Item.ParkingNum, SqlDbType.Int);
            dp.Add("PropertyRight", Item.PropertyRight, 30);
            dp.Add("StanID", Item.StanID, SqlDbType.BigInt);
            dp.Add("PropertyUses", Item.PropertyUses, 20);
            dp.Add("UseState", Item.UseState, 30);
            dp.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            // ChargeCycle comes from the method argument, not from Item, and is passed as a
            // SmallInt.
            dp.Add("ChargeCycle", ChargeCycle, SqlDbType.SmallInt);
            dp.Add("ParkCategory", Item.ParkCategory, SqlDbType.SmallInt);
            dp.Add("ParkMemo", Item.ParkMemo, 500);
            dp.Add("IsPropertyService", Item.IsPropertyService, SqlDbType.SmallInt);
            // UserCode also comes from the method argument rather than from Item.
            dp.Add("UserCode", UserCode, 20);
            dp.Add("DevelopmentSubject", Item.DevelopmentSubject, 100);
            return dp;
        }
        /// <summary>
        /// 获取过虑字段
        /// </summary>
        /// <returns>过虑字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // A ParkID of 0 adds no ParkID clause. Example: ParkID 120 with SQLEx " And CommID=2"
            // gives " And ParkID='120' And CommID=2".
            if (mItem.ParkID != 0)
                sb.Append(" And ParkID='" + mItem.ParkID.ToString() + "'");
            if (mItem.SQLEx != null)
                sb.Append(mItem.SQLEx.ToString());
            return sb.ToString();
        }

    }
}
