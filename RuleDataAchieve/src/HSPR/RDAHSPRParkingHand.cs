/*
 * Builds the stored-procedure call for one parking-space rental contract record held in Item.
 * SQLParamters sets the procedure and its parameter-name list for the chosen action, then adds all
 * 34 contract fields as typed parameters on every call. ChargeCycle and PayType are not read from
 * Item; they arrive as arguments. The filter-style actions (Filter, GetMaxNum, ListFilter,
 * FloorFilterAll) all add @SQLEx from GetFilterFields, so one HandID-plus-SQLEx rule feeds four
 * different procedures.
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
    /// 停车位租赁合同
    /// </summary>
    public class RDAHSPRParkingHand
    {
        /// <summary>
        /// Backing record for Item. It is read when SQLParamters runs and must not be null then.
        /// </summary>
        private TbHSPRParkingHand mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRParkingHand()
        {
            // Starts with an empty record so SQLParamters works before Item is assigned.
            Item = new TbHSPRParkingHand();
        }
        /// <summary>
        /// 记录
        /// </summary>
        public TbHSPRParkingHand Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        /// <summary>
        /// 生成参数
        /// </summary>
        /// <param name="Type">动作类型</param>
        public DbParamters SQLParamters(DbParamtersEnum Type,int ChargeCycle,int PayType)
        {
            StringBuilder strSql = new StringBuilder("");
            DbParamters Pars = new DbParamters();
            string strWhere = "";
            switch (Type)
            {
                // Insert and Update list the same 34 names, matching the 34 adds after the switch,
                // ChargeCycle and PayType included.
                case DbParamtersEnum.Insert:
                    Pars.CommandText = "Proc_HSPR_ParkingHand_Insert";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@HandID,@CommID,@ParkID,@CustID,@RoomID,@ApplyDate,@InfoSource,@UseProperty,@ProtocolStartDate,@ProtocolEndDate,"
                                     + "@ParkStartDate,@ParkEndDate,@PayPeriod,@NextPayDate,@RentMode,@Contact,@handling,@HandDate,"
                                     + "@IsDelete,@IsSubmit,@ParkingCarSign,@CarSign,@CarType,@FacBrands,@CarColor,@CarEmission,@Phone,@ChargeCycle,"
                                         + "@IsUse,@IsInput,@IsListing,@ListingData,@CarHostName,@PayType";
                    break;
                case DbParamtersEnum.Update:
                    Pars.CommandText = "Proc_HSPR_ParkingHand_Update";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@HandID,@CommID,@ParkID,@CustID,@RoomID,@ApplyDate,@InfoSource,@UseProperty,@ProtocolStartDate,@ProtocolEndDate,"
                                     + "@ParkStartDate,@ParkEndDate,@PayPeriod,@NextPayDate,@RentMode,@Contact,@handling,@HandDate,"
                                     + "@IsDelete,@IsSubmit,@ParkingCarSign,@CarSign,@CarType,@FacBrands,@CarColor,@CarEmission,@Phone,@ChargeCycle,"
                                          + "@IsUse,@IsInput,@IsListing,@ListingData,@CarHostName,@PayType";
                    break;
                // UpdateType passes only ParkID, handling and HandDate, so it names its target by
                // parking space rather than by HandID.
                case DbParamtersEnum.UpdateType:
                    Pars.CommandText = "Proc_HSPR_ParkingHand_TUpdate";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@ParkID,@handling,@HandDate";
                    break;
                // Delete passes HandID together with CommID and ParkID.
                case DbParamtersEnum.Delete:
                    Pars.CommandText = "Proc_HSPR_ParkingHand_Delete";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@HandID,@CommID,@ParkID";
                    break;
                case DbParamtersEnum.Filter:
                    Pars.CommandText = "Proc_HSPR_ParkingHand_Filter";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    Pars.Add("SQLEx", strWhere,1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    Pars.CommandText = "Proc_HSPR_ParkingHand_GetMaxNum";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@CommID,@SQLEx";
                    strWhere = GetFilterFields();
                    Pars.Add("SQLEx", strWhere, 1000);
                    break;
                // ListFilter calls a procedure named for vehicles and also passes CommID. It still
                // uses the same GetFilterFields text as Filter.
                case DbParamtersEnum.ListFilter:
                    Pars.CommandText = "Proc_HSPR_ParkingCarAll_Filter";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@CommID,@SQLEx";
                    strWhere = GetFilterFields();
                    Pars.Add("SQLEx", strWhere, 1000);
                    break;
                // FloorFilterAll passes only @SQLEx, built the same way as for Filter.
                case DbParamtersEnum.FloorFilterAll:
                    Pars.CommandText = "Proc_HSPR_ParkingHandExcel_Filter";
                    Pars.CommandType = CommandType.StoredProcedure;
                    Pars.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    Pars.Add("SQLEx", strWhere, 1000);
                    break;           
            }
            // These adds run for every action, so each name in the chosen list has a parameter.
            // The rest are added but not named in that list.
            Pars.Add("HandID", Item.HandID,SqlDbType.BigInt);
            Pars.Add("CommID", Item.CommID,SqlDbType.Int);
            Pars.Add("ParkID", Item.ParkID,SqlDbType.BigInt);
            Pars.Add("CustID", Item.CustID,SqlDbType.BigInt);
            Pars.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            Pars.Add("ApplyDate", Item.ApplyDate,SqlDbType.DateTime);
            Pars.Add("InfoSource", Item.InfoSource,20);
            Pars.Add("UseProperty", Item.UseProperty,30);
            Pars.Add("ProtocolStartDate", Item.ProtocolStartDate,SqlDbType.DateTime);
            Pars.Add("ProtocolEndDate", Item.ProtocolEndDate,SqlDbType.DateTime);
            Pars.Add("ParkStartDate", Item.ParkStartDate,SqlDbType.DateTime);
            Pars.Add("ParkEndDate", Item.ParkEndDate,SqlDbType.DateTime);
            Pars.Add("PayPeriod", Item.PayPeriod,10);
            Pars.Add("NextPayDate", Item.NextPayDate,SqlDbType.DateTime);
            Pars.Add("RentMode", Item.RentMode,10);
            // The parameter name is lowercase "handling", matching the @handling entries in the
            // lists above. Changing the case on one side alone breaks that match.
            Pars.Add("handling", Item.handling,20);
            Pars.Add("Contact", Item.Contact,50);
            Pars.Add("HandDate", Item.HandDate,SqlDbType.DateTime);
            Pars.Add("IsDelete", Item.IsDelete,SqlDbType.SmallInt);
            Pars.Add("IsSubmit", Item.IsSubmit,SqlDbType.SmallInt);
            Pars.Add("ParkingCarSign", Item.ParkingCarSign,20);
            Pars.Add("CarSign", Item.CarSign,20);
            Pars.Add("CarType", Item.CarType,30);
            Pars.Add("FacBrands", Item.FacBrands,30);
            Pars.Add("CarColor", Item.CarColor,20);
            Pars.Add("CarEmission", Item.CarEmission,20);
            Pars.Add("Phone", Item.Phone,20);
            // ChargeCycle and PayType come from the method arguments, so the caller supplies them
            // per call, and each is passed as SmallInt.
            Pars.Add("ChargeCycle", ChargeCycle,SqlDbType.SmallInt);
            Pars.Add("PayType", PayType,SqlDbType.SmallInt);
            Pars.Add("IsUse", Item.IsUse,SqlDbType.SmallInt);
            Pars.Add("IsInput", Item.IsInput, SqlDbType.SmallInt);
            Pars.Add("IsListing", Item.IsListing,SqlDbType.SmallInt);
            // ListingData is passed as DateTime, like the contract and parking dates above.
            Pars.Add("ListingData", Item.ListingData,SqlDbType.DateTime);
            Pars.Add("CarHostName", Item.CarHostName,50);
            return Pars;
        }

        /// <summary>
        /// 获取过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");
            // A HandID of 0 adds no key condition. For example, HandID 9 with SQLEx null yields "
            // And HandID='9'", and HandID 0 with SQLEx null yields an empty string.
            if (mItem.HandID != 0)
                strWhere.Append(" And HandID='" + mItem.HandID.ToString() + "'");
            // SQLEx is appended after the key piece unchanged. Because the key piece starts with "
            // And", the result only works after an existing condition.
            if (mItem.SQLEx != null)
                strWhere.Append(mItem.SQLEx.ToString());
            return strWhere.ToString();
        }
    }
}
