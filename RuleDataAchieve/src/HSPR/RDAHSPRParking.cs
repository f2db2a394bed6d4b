/*
 * Builds the stored-procedure call for one parking-space record held in Item. A caller fills Item,
 * then calls SQLParamters with an action type. The switch picks the procedure name and the
 * comma-separated list of parameter names for that action. The code after the switch then adds a
 * typed parameter for every record field, whatever the action. The filter-style actions first call
 * GetFilterFields, which turns Item's ParkID and SQLEx into a text fragment passed as @SQLEx.
 * ChargeCycle and UserCode are not taken from the record; they come in as method arguments.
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
    /// 停车位管理
    /// </summary>
    public class RDAHSPRParking
    {
        /// <summary>
        /// Backing record for Item. Its values are read when SQLParamters runs, and both that
        /// method and GetFilterFields dereference it, so it must not be null by then.
        /// </summary>
        private TbHSPRParking mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRParking()
        {
            // Starts with an empty record, so SQLParamters can run before a caller assigns Item.
            Item = new TbHSPRParking();
        }
        /// <summary>
        /// 记录
        /// </summary>
        public TbHSPRParking Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        /// <summary>
        /// 生成参数
        /// </summary>
        /// <param name="Type">动作类型</param>
        public DbParamters SQLParamters(DbParamtersEnum Type,int ChargeCycle,string UserCode)
        {
            StringBuilder strSql = new StringBuilder("");
            DbParamters Pars = new DbParamters();
            string strWhere = "";
            // Each case sets CommandText, CommandType and ProcParamters. A Type that no case
            // matches leaves them unset, while the field parameters below are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    // Insert names every record field. It leaves out ChargeCycle and UserCode,
                    // which Update lists; Delete lists UserCode too.
                    Pars.CommandText = "Proc_HSPR_Parking_Insert";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@ParkID,@CommID,@CustID,@RoomID,@ParkType,@ParkArea,@CarparkID,@ParkName,@ParkingNum,"
                                     + "@PropertyRight,@StanID,@PropertyUses,@UseState,@IsDelete,@ParkCategory,@ParkMemo,@IsPropertyService,"
                                     + "@DevelopmentSubject,@ReserveSale,@TakeOverDate";
                    break;
                case DbParamtersEnum.Update:
                    Pars.CommandText = "Proc_HSPR_Parking_Update";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@ParkID,@CommID,@CustID,@RoomID,@ParkType,@ParkArea,@CarparkID,@ParkName,@ParkingNum,"
                                     + "@PropertyRight,@StanID,@PropertyUses,@UseState,@IsDelete,@ChargeCycle,@ParkCategory,@ParkMemo,@UserCode,"
                                         + "@IsPropertyService,@DevelopmentSubject,@ReserveSale,@TakeOverDate";
                    break;
                case DbParamtersEnum.Delete:
                    Pars.CommandText = "Proc_HSPR_Parking_Delete";
                    Pars.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed on ParkID alone and also passes the acting user's code.
                    Pars.ProcParamters = "@ParkID,@UserCode";
                    break;
                case DbParamtersEnum.Filter:
                    Pars.CommandText = "Proc_HSPR_Parking_Filter";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@SQLEx";
                    // Filter, GetMaxNum and Standard add @SQLEx inside their case, so a SQLEx
                    // parameter exists only for these three actions.
                    strWhere = GetFilterFields();
                    Pars.Add("SQLEx", strWhere,1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    Pars.CommandText = "Proc_HSPR_Parking_GetMaxNum";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@CommID,@SQLEx";
                    strWhere = GetFilterFields();
                    Pars.Add("SQLEx", strWhere, 1000);
                    break;
                case DbParamtersEnum.Standard:
                    Pars.CommandText = "Proc_HSPR_ParkingStandard";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    Pars.Add("SQLEx", strWhere, 1000);
                    break;
            }
            // These adds run for every action, so every name in any ProcParamters list above has a
            // matching parameter here. Fields no list names are added as well.
            Pars.Add("ParkID", Item.ParkID,SqlDbType.BigInt);
            Pars.Add("CommID", Item.CommID,SqlDbType.Int);
            Pars.Add("CustID", Item.CustID,SqlDbType.BigInt);
            Pars.Add("RoomID", Item.RoomID,SqlDbType.BigInt);
            Pars.Add("ParkType", Item.ParkType,20);
            Pars.Add("ParkArea", Item.ParkArea,SqlDbType.Decimal);
            Pars.Add("CarparkID", Item.CarparkID);
            Pars.Add("ParkName", Item.ParkName,100);
            Pars.Add("ParkingNum", Item.ParkingNum,SqlDbType.Int);
            Pars.Add("PropertyRight", Item.PropertyRight,30);
            Pars.Add("StanID", Item.StanID,SqlDbType.BigInt);
            Pars.Add("PropertyUses", Item.PropertyUses,20);
            Pars.Add("UseState", Item.UseState,30);
            Pars.Add("IsDelete", Item.IsDelete,SqlDbType.SmallInt);
            // ChargeCycle and UserCode come from the method arguments, not from Item, so the
            // caller must pass them on each call.
            Pars.Add("ChargeCycle", ChargeCycle,SqlDbType.SmallInt);
            Pars.Add("ParkCategory", Item.ParkCategory,SqlDbType.SmallInt);
            Pars.Add("ParkMemo", Item.ParkMemo,500);
            Pars.Add("IsPropertyService", Item.IsPropertyService,SqlDbType.SmallInt);
            Pars.Add("UserCode", UserCode,20);
            Pars.Add("DevelopmentSubject", Item.DevelopmentSubject,100);
            Pars.Add("ReserveSale", Item.ReserveSale);
            // TakeOverDate is passed with SqlDbType.NVarChar, not a date type.
            Pars.Add("TakeOverDate", Item.TakeOverDate, SqlDbType.NVarChar);
            return Pars;
        }

        /// <summary>
        /// 获取过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");
            // A ParkID of 0 means no key condition. For example, ParkID 42 with SQLEx null yields
            // " And ParkID='42'", while ParkID 0 with SQLEx null yields an empty string.
            if (mItem.ParkID != 0)
                strWhere.Append(" And ParkID='" + mItem.ParkID.ToString() + "'");
            // SQLEx is appended after the key piece as it stands. Because the key piece begins
            // with " And", the result only reads as SQL when placed after an existing condition.
            if (mItem.SQLEx != null)
                strWhere.Append(mItem.SQLEx.ToString());
            return strWhere.ToString();
        }


    }
}
