/*
 * Builds the stored-procedure call for one vehicle record tied to a parking space, held in Item.
 * SQLParamters chooses the procedure and its comma-separated parameter-name list from the action
 * type. It then adds all 24 record fields as parameters on every call. Filter and GetMaxNum also
 * add @SQLEx, built by GetFilterFields from CarID and the record's SQLEx. Item must be filled
 * before the call, because values are read at that moment.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data.SqlClient;
using System.Data;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 停车位车辆信息维护
    /// </summary>
    public class RDAHSPRParkingCar
    {
        /// <summary>
        /// Backing record for Item. SQLParamters and GetFilterFields dereference it, so it must
        /// stay non-null.
        /// </summary>
        private TbHSPRParkingCar mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRParkingCar()
        {
            // An empty record makes the object usable before a caller supplies one.
            Item = new TbHSPRParkingCar();
        }
        /// <summary>
        /// 记录
        /// </summary>
        public TbHSPRParkingCar Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        /// <summary>
        /// 生成参数
        /// </summary>
        /// <param name="Type">动作类型</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strSql = new StringBuilder("");
            DbParamters Pars = new DbParamters();
            string strWhere = "";
            switch (Type)
            {
                // Insert and Update list the same 24 names. These are exactly the 24 fields added
                // after the switch, so adding a column means changing both lists and the adds
                // below.
                case DbParamtersEnum.Insert:
                    Pars.CommandText = "Proc_HSPR_ParkingCar_Insert";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@CarID,@HandID,@CommID,@ParkID,@CustID,@RoomSign,@ParkingCarSign,@CarSign,@CarType,"
                                     + "@CarEngineSign,@CarShelfSign,@FacBrands,@Weight,@Deadweight,@Passenger,@FrontPass,"
                                     + "@CarRegDate,@CarGrantDate,@CarInsurer,@CarInsSign,@CarInsContent,@CarEmission,@CarColor,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    Pars.CommandText = "Proc_HSPR_ParkingCar_Update";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@CarID,@HandID,@CommID,@ParkID,@CustID,@RoomSign,@ParkingCarSign,@CarSign,@CarType,"
                                     + "@CarEngineSign,@CarShelfSign,@FacBrands,@Weight,@Deadweight,@Passenger,@FrontPass,"
                                     + "@CarRegDate,@CarGrantDate,@CarInsurer,@CarInsSign,@CarInsContent,@CarEmission,@CarColor,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    Pars.CommandText = "Proc_HSPR_ParkingCar_Delete";
                    Pars.CommandType = CommandType.StoredProcedure;
                    // Delete identifies the row by CarID together with CommID and ParkID.
                    Pars.ProcParamters = "@CarID,@CommID,@ParkID";
                    break;
                case DbParamtersEnum.Filter:
                    Pars.CommandText = "Proc_HSPR_ParkingCar_Filter";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@SQLEx";
                    // The filter text is added inside the case, so only Filter and GetMaxNum carry
                    // a SQLEx parameter.
                    strWhere = GetFilterFields();
                    Pars.Add("SQLEx", strWhere,1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    Pars.CommandText = "Proc_HSPR_ParkingCar_GetMaxNum";
                    Pars.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum passes CommID alongside the filter text.
                    Pars.ProcParamters = "@CommID,@SQLEx";
                    strWhere = GetFilterFields();
                    Pars.Add("SQLEx", strWhere, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These run for every action, whatever the switch chose, so any name used in a list
            // above has its parameter.
            Pars.Add("CarID", Item.CarID,SqlDbType.BigInt);
            Pars.Add("HandID", Item.HandID,SqlDbType.BigInt);
            Pars.Add("CommID", Item.CommID,SqlDbType.Int);
            Pars.Add("ParkID", Item.ParkID,SqlDbType.BigInt);
            Pars.Add("CustID", Item.CustID,SqlDbType.BigInt);
            Pars.Add("RoomSign", Item.RoomSign,50);
            Pars.Add("ParkingCarSign", Item.ParkingCarSign,20);
            Pars.Add("CarSign", Item.CarSign,20);
            Pars.Add("CarType", Item.CarType,30);
            Pars.Add("CarEngineSign", Item.CarEngineSign,30);
            Pars.Add("CarShelfSign", Item.CarShelfSign,30);
            Pars.Add("FacBrands", Item.FacBrands,30);
            Pars.Add("Weight", Item.Weight,30);
            Pars.Add("Deadweight", Item.Deadweight,20);
            Pars.Add("Passenger", Item.Passenger,20);
            Pars.Add("FrontPass", Item.FrontPass,20);
            // The two registration and grant dates are the only fields passed as DateTime; the
            // rest are passed with an int third argument or SmallInt.
            Pars.Add("CarRegDate", Item.CarRegDate,SqlDbType.DateTime);
            Pars.Add("CarGrantDate", Item.CarGrantDate,SqlDbType.DateTime);
            Pars.Add("CarInsurer", Item.CarInsurer,50);
            Pars.Add("CarInsSign", Item.CarInsSign,20);
            Pars.Add("CarInsContent", Item.CarInsContent,300);
            Pars.Add("CarEmission", Item.CarEmission,20);
            Pars.Add("CarColor", Item.CarColor,20);
            Pars.Add("IsDelete", Item.IsDelete,SqlDbType.SmallInt);
            return Pars;
        }

        /// <summary>
        /// 获取过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");
            // A CarID of 0 means no key condition. For example, CarID 15 with SQLEx null yields "
            // And CarID='15'", and CarID 0 with SQLEx null yields an empty string.
            if (mItem.CarID != 0)
                strWhere.Append(" And CarID='" + mItem.CarID.ToString() + "'");
            // SQLEx is appended after the key piece as it stands. Since the key piece starts with
            // " And", the whole string only fits after an existing condition.
            if (mItem.SQLEx != null)
                strWhere.Append(mItem.SQLEx.ToString());
            return strWhere.ToString();
        }
    }
}
