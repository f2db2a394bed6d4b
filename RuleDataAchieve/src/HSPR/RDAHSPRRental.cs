/*
 * Builds stored-procedure call data for one TbHSPRRental record, a wide row of room, address,
 * contact, price and status fields. SQLParamters maps Insert, Update, Delete, Filter and GetMaxNum
 * to a procedure name and parameter-name list. It then adds every Item field in a single fixed
 * sequence. Filter and GetMaxNum also carry a SQLEx condition that GetFilterFields builds from
 * RentalID and Item.SQLEx. Item has to be populated before the call, since all values are read
 * from it then.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;


namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRRental
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields uses it directly, so it reads the same record
        /// that SQLParamters reads through the property.
        /// </summary>
        private TbHSPRRental mItem;

        /// <summary>
        /// Starts with an empty record so Item is usable immediately. Assigning null to Item makes
        /// later calls throw NullReferenceException.
        /// </summary>
        public RDAHSPRRental()
        {
            Item = new TbHSPRRental();
        }

        /// <summary>
        /// 表 TbHSPRRental 的实例
        /// </summary>
         public TbHSPRRental Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取对象方法参数集合
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SB = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string strSQLEx = "";

            // The switch only chooses the procedure name and name list. Every case, UpdateState
            // included, then runs all the Add calls below.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                     paramters.CommandText = "Proc_HSPR_Rental_Insert";
                    paramters.CommandType = CommandType.StoredProcedure;
                    // The Insert list names 56 parameters, from RentalID to RentalInfo, in the
                    // same order as the Add calls after the switch. Update uses an identical list,
                    // so any column change has to be made in three places.
                    paramters.ProcParamters = "@RentalID,@RoomID,@CommID,@CustName,@RentalType,@RegiDate,@RoomSign,@Province,@City,@Borough,@Street,@GateSign,@RoomAddr,@RoomModel,@RoomType,@RoomPurpose,@PropertyRight,@RoomTowards,@BuildArea,@InteriorArea,@CommonArea,@RightsSign,@PropertyUses,@RoomAge,@FloorsNum,@Floors,@FitmenState,@RoomEstable,@AroundSetting,@TrafficState,@OtherState,@SeeRoomDate,@BackRoomDate,@LinkMan,@LinkManTel,@RentalRent,@RentalAmount,@RentPeriod,@RentMode,@SaleMode,@InfoSource,@AdmiMan,@AdmiDate,@IsSubmit,@IsIssue,@IsTransact,@Memo,@RentalCode,@DealPurpose,@OtherDealPlace,@ReferMessage,@ScoutMessage,@DeskClerk,@BillsSign,@ChangeDate,@RentalInfo";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_HSPR_Rental_Update";
                    paramters.CommandType = CommandType.StoredProcedure;
                    paramters.ProcParamters = "@RentalID,@RoomID,@CommID,@CustName,@RentalType,@RegiDate,@RoomSign,@Province,@City,@Borough,@Street,@GateSign,@RoomAddr,@RoomModel,@RoomType,@RoomPurpose,@PropertyRight,@RoomTowards,@BuildArea,@InteriorArea,@CommonArea,@RightsSign,@PropertyUses,@RoomAge,@FloorsNum,@Floors,@FitmenState,@RoomEstable,@AroundSetting,@TrafficState,@OtherState,@SeeRoomDate,@BackRoomDate,@LinkMan,@LinkManTel,@RentalRent,@RentalAmount,@RentPeriod,@RentMode,@SaleMode,@InfoSource,@AdmiMan,@AdmiDate,@IsSubmit,@IsIssue,@IsTransact,@Memo,@RentalCode,@DealPurpose,@OtherDealPlace,@ReferMessage,@ScoutMessage,@DeskClerk,@BillsSign,@ChangeDate,@RentalInfo";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_HSPR_Rental_Delete";
                    paramters.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by RentalID alone.
                    paramters.ProcParamters = "@RentalID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_HSPR_Rental_Filter";
                    paramters.CommandType = CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    // Filter adds SQLEx with size 1000 before the field values.
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    paramters.CommandText = "Proc_HSPR_Rental_GetMaxNum";
                    paramters.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum names @CommID as well as @SQLEx and reuses the Filter condition,
                    // so CommID on Item matters here too.
                    paramters.ProcParamters = "@CommID,@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;

            }

            // String fields pass a maximum size (RentalInfo 500 is the largest). RoomAge,
            // FloorsNum, Floors and SeeRoomDate are among those passed with a size rather than an
            // SqlDbType.
            paramters.Add("RentalID", Item.RentalID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            paramters.Add("CustName", Item.CustName, 50);
            paramters.Add("RentalType", Item.RentalType, 20);
            paramters.Add("RegiDate", Item.RegiDate, System.Data.SqlDbType.DateTime);
            paramters.Add("RoomSign", Item.RoomSign, 20);
            paramters.Add("Province", Item.Province, 20);
            paramters.Add("City", Item.City, 20);
            paramters.Add("Borough", Item.Borough, 20);
            paramters.Add("Street", Item.Street, 50);
            paramters.Add("GateSign", Item.GateSign, 20);
            paramters.Add("RoomAddr", Item.RoomAddr, 30);
            paramters.Add("RoomModel", Item.RoomModel, 20);
            paramters.Add("RoomType", Item.RoomType, 20);
            paramters.Add("RoomPurpose", Item.RoomPurpose, 20);
            paramters.Add("PropertyRight", Item.PropertyRight, 30);
            paramters.Add("RoomTowards", Item.RoomTowards, 30);
            // The three area values and, below, RentalRent and RentalAmount are passed as Decimal.
            paramters.Add("BuildArea", Item.BuildArea, System.Data.SqlDbType.Decimal);
            paramters.Add("InteriorArea", Item.InteriorArea, System.Data.SqlDbType.Decimal);
            paramters.Add("CommonArea", Item.CommonArea, System.Data.SqlDbType.Decimal);
            paramters.Add("RightsSign", Item.RightsSign, 50);
            paramters.Add("PropertyUses", Item.PropertyUses, 20);
            paramters.Add("RoomAge", Item.RoomAge, 20);
            paramters.Add("FloorsNum", Item.FloorsNum, 20);
            paramters.Add("Floors", Item.Floors, 20);
            paramters.Add("FitmenState", Item.FitmenState, 30);
            paramters.Add("RoomEstable", Item.RoomEstable, 30);
            paramters.Add("AroundSetting", Item.AroundSetting, 30);
            paramters.Add("TrafficState", Item.TrafficState, 30);
            paramters.Add("OtherState", Item.OtherState, 50);
            paramters.Add("SeeRoomDate", Item.SeeRoomDate, 30);
            paramters.Add("BackRoomDate", Item.BackRoomDate, System.Data.SqlDbType.DateTime);
            paramters.Add("LinkMan", Item.LinkMan, 20);
            paramters.Add("LinkManTel", Item.LinkManTel, 20);
            paramters.Add("RentalRent", Item.RentalRent, System.Data.SqlDbType.Decimal);
            paramters.Add("RentalAmount", Item.RentalAmount, System.Data.SqlDbType.Decimal);
            paramters.Add("RentPeriod", Item.RentPeriod, 10);
            paramters.Add("RentMode", Item.RentMode, 30);
            paramters.Add("SaleMode", Item.SaleMode, 30);
            paramters.Add("InfoSource", Item.InfoSource, 20);
            paramters.Add("AdmiMan", Item.AdmiMan, 20);
            paramters.Add("AdmiDate", Item.AdmiDate, System.Data.SqlDbType.DateTime);
            // IsSubmit, IsIssue and IsTransact are passed as SmallInt.
            paramters.Add("IsSubmit", Item.IsSubmit, System.Data.SqlDbType.SmallInt);
            paramters.Add("IsIssue", Item.IsIssue, System.Data.SqlDbType.SmallInt);
            paramters.Add("IsTransact", Item.IsTransact, System.Data.SqlDbType.SmallInt);
            paramters.Add("Memo", Item.Memo, 100);
            paramters.Add("RentalCode", Item.RentalCode, 20);
            paramters.Add("DealPurpose", Item.DealPurpose, 50);
            paramters.Add("OtherDealPlace", Item.OtherDealPlace, 50);
            paramters.Add("ReferMessage", Item.ReferMessage, 100);
            paramters.Add("ScoutMessage", Item.ScoutMessage, 100);
            paramters.Add("DeskClerk", Item.DeskClerk, 50);
            paramters.Add("BillsSign", Item.BillsSign, 50);
            paramters.Add("ChangeDate", Item.ChangeDate, System.Data.SqlDbType.DateTime);
            paramters.Add("RentalInfo", Item.RentalInfo, 500);
            return paramters;
        }

        /// <summary>
        /// 获取SQL语句过滤条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder outFilterFields = new StringBuilder("");
            // Uses greater-than-zero, so both 0 and negative IDs add no key clause. Example:
            // RentalID 8 with SQLEx " And CommID=3" gives " And RentalID='8' And CommID=3".
            if (mItem.RentalID > 0)
            {
                outFilterFields.Append(" And RentalID='" + mItem.RentalID.ToString() + "'");
            }

            // A null SQLEx is skipped. Any other value is appended as given, so it should begin
            // with " And" to join the key clause.
            if (mItem.SQLEx != null)
            {
                outFilterFields.Append(mItem.SQLEx.ToString());
            }
            return outFilterFields.ToString();
        }
    }
}
