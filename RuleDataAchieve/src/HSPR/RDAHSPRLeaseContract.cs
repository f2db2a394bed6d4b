/*
 * Translates the lease contract entity in Item into DbParamters for the Proc_HSPR_LeaseContract
 * stored procedures. SQLParamters sets the procedure name and argument list for the requested
 * DbParamtersEnum value, then adds all seventy-seven entity fields whatever the case. For Filter
 * and GetMaxNum, GetFilterFields combines ContID and Item.SQLEx into the @SQLEx text. The caller
 * fills Item, calls SQLParamters, and passes the result on.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    ///数据持久类[RDAHSPRLeaseContract]
    /// </summary>
    public class RDAHSPRLeaseContract
    {
        /// <summary>
        /// Backing store for Item; the constructor gives it a fresh entity, and the setter can
        /// replace it with any value, including null.
        /// </summary>
        private TbHSPRLeaseContract mItem;

        /// <summary>
        /// 租赁合同登记 数据持久类
        /// </summary>
        public RDAHSPRLeaseContract()
        {
             Item = new TbHSPRLeaseContract(); 
        }
        /// <summary>
        /// 属性访问器，租赁合同登记 表实体数据
        /// </summary>
        public TbHSPRLeaseContract Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }
        /// <summary>
        /// 得到将类中赋值的参数转换为特定组件database操作的一种格式
        /// </summary>
        /// <param name="Type">0表示初始化得到参数空间/1插入记录参数/2修改记录参数/3删除记录参数/4根据条件返回DataSet数据集的参数/5修改记录状态参数</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder StrDbParamters = new StringBuilder("");
            DbParamters MyDbParamters = new DbParamters();
            string aFilter ="";
            // Each case changes only the procedure name, the command type and the @-name list; the
            // parameter values added after the switch are the same for all cases.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    MyDbParamters.CommandText="Proc_HSPR_LeaseContract_Insert";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    // The Insert list has seventy-six names and starts at @CommID with no @ContID,
                    // while the ContID parameter is still added below.
                    MyDbParamters.ProcParamters="@CommID,@LiveID,@CustID,@RoomID,@ContSign,@SignDate,@Leaser,@LeaseRegAddr,@LeaseRegSign,@Renter,@RenterRegAddr,@RentPaperName,@RentPaperCode,@RentLinkMan,@RentLinkTel,@RentDoorPlace,@RentDwellPlace,@ContRoomSign,@ContBuildArea,@ContInteriorArea,@LeasePrice,@IncreRate,@IncrePeriod,@DealPromise,@DealBrand,@DealLevel,@YearHold,@LeaseBeginDate,@LeaseEndDate,@FavBeginDate,@FavEndDate,@PostponeDate,@PostponeReason,@StayTime,@ContFeesPeriod,@ContBail,@ContTotal,@ContDeposit,@OtherPromise,@IsDelete,@PayPeriod,@PayType,@DelinRates,@DelinDelay,@ContMemo,@LeaseContName,@SignAddress,@LeaserPaperName,@LeaserCode,@Leaser2,@LeaseRegAddr2,@LeaserPaperName2,@LeaserCode2,@PreferentialPolicy,@PrefPolicyPaperName,@IsContinueTime,@ContSort,@ContModel,@ContTypeCode,@ContSource,@ApprovalStartDate,@ApprovalEndDate,@SignStatus,@SignSchedule,@EnterDate,@EnterMan,@ContRoomObject,@ContRoomUnit,@PriceUnit,@GarbageFeePrice,@GarbageFeeUnit,@ContNumUnit,@IsFinance,@PaymentDetails,@ContTotalAmount,@ContDepositAmount"; 
                    break;
                case DbParamtersEnum.Update:
                    MyDbParamters.CommandText="Proc_HSPR_LeaseContract_Update";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    // The Update list is the Insert list with @ContID put first, seventy-seven
                    // names in all, one per Add call after the switch.
                    MyDbParamters.ProcParamters="@ContID,@CommID,@LiveID,@CustID,@RoomID,@ContSign,@SignDate,@Leaser,@LeaseRegAddr,@LeaseRegSign,@Renter,@RenterRegAddr,@RentPaperName,@RentPaperCode,@RentLinkMan,@RentLinkTel,@RentDoorPlace,@RentDwellPlace,@ContRoomSign,@ContBuildArea,@ContInteriorArea,@LeasePrice,@IncreRate,@IncrePeriod,@DealPromise,@DealBrand,@DealLevel,@YearHold,@LeaseBeginDate,@LeaseEndDate,@FavBeginDate,@FavEndDate,@PostponeDate,@PostponeReason,@StayTime,@ContFeesPeriod,@ContBail,@ContTotal,@ContDeposit,@OtherPromise,@IsDelete,@PayPeriod,@PayType,@DelinRates,@DelinDelay,@ContMemo,@LeaseContName,@SignAddress,@LeaserPaperName,@LeaserCode,@Leaser2,@LeaseRegAddr2,@LeaserPaperName2,@LeaserCode2,@PreferentialPolicy,@PrefPolicyPaperName,@IsContinueTime,@ContSort,@ContModel,@ContTypeCode,@ContSource,@ApprovalStartDate,@ApprovalEndDate,@SignStatus,@SignSchedule,@EnterDate,@EnterMan,@ContRoomObject,@ContRoomUnit,@PriceUnit,@GarbageFeePrice,@GarbageFeeUnit,@ContNumUnit,@IsFinance,@PaymentDetails,@ContTotalAmount,@ContDepositAmount"; 
                    break;
                case DbParamtersEnum.Delete:
                    MyDbParamters.CommandText="Proc_HSPR_LeaseContract_Delete";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    // Delete names only @ContID; every other field parameter is still added.
                    MyDbParamters.ProcParamters="@ContID"; 
                    break;
                case DbParamtersEnum.Filter:
                    MyDbParamters.CommandText="Proc_HSPR_LeaseContract_Filter";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    MyDbParamters.ProcParamters="@SQLEx"; 
                    // The filter is built from Item at call time, so ContID and SQLEx must already
                    // be set.
                    aFilter = GetFilterFields();
                    MyDbParamters.Add("SQLEx",aFilter,1000); 
                    break;
                case DbParamtersEnum.GetMaxNum:
                    MyDbParamters.CommandText="Proc_HSPR_LeaseContract_GetMaxNum";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    // GetMaxNum names @CommID with @SQLEx; the CommID value comes from the shared
                    // Add call below.
                    MyDbParamters.ProcParamters="@CommID,@SQLEx"; 
                    aFilter = GetFilterFields();
                    MyDbParamters.Add("SQLEx",aFilter,1000); 
                    break;
                // UpdateState, and any value the switch does not list, sets no command or argument
                // list but still gets every field parameter.
                case DbParamtersEnum.UpdateState:
                    break;
            }//end switch   
            // All cases reach these seventy-seven adds, each reading Item directly, so a null Item
            // throws at the first one.
            MyDbParamters.Add("ContID", Item.ContID, SqlDbType.BigInt);
            MyDbParamters.Add("CommID",Item.CommID,SqlDbType.Int);
            MyDbParamters.Add("LiveID", Item.LiveID, SqlDbType.BigInt);
            MyDbParamters.Add("CustID", Item.CustID, SqlDbType.BigInt);
            MyDbParamters.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            // Fields added with a number rather than a SqlDbType use the other Add overload, with
            // a different number per field.
            MyDbParamters.Add("ContSign",Item.ContSign,50);
            // SignDate and the later date fields, including StayTime, ApprovalStartDate,
            // ApprovalEndDate and EnterDate, are sent as DateTime.
            MyDbParamters.Add("SignDate", Item.SignDate, SqlDbType.DateTime);
            MyDbParamters.Add("Leaser",Item.Leaser,50);
            MyDbParamters.Add("LeaseRegAddr",Item.LeaseRegAddr,100);
            MyDbParamters.Add("LeaseRegSign",Item.LeaseRegSign,30);
            MyDbParamters.Add("Renter",Item.Renter,50);
            MyDbParamters.Add("RenterRegAddr",Item.RenterRegAddr,100);
            MyDbParamters.Add("RentPaperName",Item.RentPaperName,20);
            MyDbParamters.Add("RentPaperCode",Item.RentPaperCode,30);
            MyDbParamters.Add("RentLinkMan",Item.RentLinkMan,30);
            MyDbParamters.Add("RentLinkTel",Item.RentLinkTel,30);
            MyDbParamters.Add("RentDoorPlace",Item.RentDoorPlace,30);
            MyDbParamters.Add("RentDwellPlace",Item.RentDwellPlace,30);
            MyDbParamters.Add("ContRoomSign",Item.ContRoomSign,20);
            // The two areas are sent as Decimal, but LeasePrice, IncreRate and YearHold are sent
            // as text through the numbered overload.
            MyDbParamters.Add("ContBuildArea", Item.ContBuildArea, SqlDbType.Decimal);
            MyDbParamters.Add("ContInteriorArea", Item.ContInteriorArea, SqlDbType.Decimal);
            MyDbParamters.Add("LeasePrice",Item.LeasePrice,20);
            MyDbParamters.Add("IncreRate",Item.IncreRate,20);
            // IncrePeriod, PayPeriod and DelinDelay are the Int fields; IsDelete, PayType,
            // IsContinueTime, ContSort and IsFinance use SmallInt.
            MyDbParamters.Add("IncrePeriod", Item.IncrePeriod, SqlDbType.Int);
            MyDbParamters.Add("DealPromise",Item.DealPromise,100);
            MyDbParamters.Add("DealBrand",Item.DealBrand,30);
            MyDbParamters.Add("DealLevel",Item.DealLevel,30);
            MyDbParamters.Add("YearHold",Item.YearHold,20);
            MyDbParamters.Add("LeaseBeginDate", Item.LeaseBeginDate, SqlDbType.DateTime);
            MyDbParamters.Add("LeaseEndDate", Item.LeaseEndDate, SqlDbType.DateTime);
            MyDbParamters.Add("FavBeginDate", Item.FavBeginDate, SqlDbType.DateTime);
            MyDbParamters.Add("FavEndDate", Item.FavEndDate, SqlDbType.DateTime);
            MyDbParamters.Add("PostponeDate", Item.PostponeDate, SqlDbType.DateTime);
            MyDbParamters.Add("PostponeReason",Item.PostponeReason,50);
            MyDbParamters.Add("StayTime", Item.StayTime, SqlDbType.DateTime);
            MyDbParamters.Add("ContFeesPeriod",Item.ContFeesPeriod,20);
            MyDbParamters.Add("ContBail",Item.ContBail,30);
            // ContBail, ContTotal and ContDeposit are sent as text, while ContTotalAmount and
            // ContDepositAmount at the end of the list are sent as Decimal.
            MyDbParamters.Add("ContTotal",Item.ContTotal,30);
            MyDbParamters.Add("ContDeposit",Item.ContDeposit,30);
            MyDbParamters.Add("OtherPromise",Item.OtherPromise,400);
            MyDbParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            MyDbParamters.Add("PayPeriod", Item.PayPeriod, SqlDbType.Int);
            MyDbParamters.Add("PayType", Item.PayType, SqlDbType.SmallInt);
            // DelinRates is sent as Decimal rather than through the text overload used for
            // IncreRate.
            MyDbParamters.Add("DelinRates", Item.DelinRates, SqlDbType.Decimal);
            MyDbParamters.Add("DelinDelay", Item.DelinDelay, SqlDbType.Int);
            // ContMemo is the only field sent as NText; every other long text field here passes a
            // number instead.
            MyDbParamters.Add("ContMemo", Item.ContMemo, SqlDbType.NText);
            MyDbParamters.Add("LeaseContName",Item.LeaseContName,30);
            MyDbParamters.Add("SignAddress",Item.SignAddress,100);
            MyDbParamters.Add("LeaserPaperName",Item.LeaserPaperName,30);
            MyDbParamters.Add("LeaserCode",Item.LeaserCode,100);
            // Leaser2, LeaseRegAddr2, LeaserPaperName2 and LeaserCode2 are added the same way as
            // their unsuffixed counterparts above, each with its own number.
            MyDbParamters.Add("Leaser2",Item.Leaser2,30);
            MyDbParamters.Add("LeaseRegAddr2",Item.LeaseRegAddr2,100);
            MyDbParamters.Add("LeaserPaperName2",Item.LeaserPaperName2,30);
            MyDbParamters.Add("LeaserCode2",Item.LeaserCode2,30);
            MyDbParamters.Add("PreferentialPolicy",Item.PreferentialPolicy,30);
            MyDbParamters.Add("PrefPolicyPaperName",Item.PrefPolicyPaperName,100);
            MyDbParamters.Add("IsContinueTime", Item.IsContinueTime, SqlDbType.SmallInt);
            MyDbParamters.Add("ContSort", Item.ContSort, SqlDbType.SmallInt);
            MyDbParamters.Add("ContModel",Item.ContModel,20);
            MyDbParamters.Add("ContTypeCode",Item.ContTypeCode,20);
            MyDbParamters.Add("ContSource",Item.ContSource,50);
            MyDbParamters.Add("ApprovalStartDate", Item.ApprovalStartDate, SqlDbType.DateTime);
            MyDbParamters.Add("ApprovalEndDate", Item.ApprovalEndDate, SqlDbType.DateTime);
            MyDbParamters.Add("SignStatus",Item.SignStatus,50);
            MyDbParamters.Add("SignSchedule",Item.SignSchedule,50);
            MyDbParamters.Add("EnterDate", Item.EnterDate, SqlDbType.DateTime);
            MyDbParamters.Add("EnterMan",Item.EnterMan,20);
            MyDbParamters.Add("ContRoomObject",Item.ContRoomObject,50);
            MyDbParamters.Add("ContRoomUnit",Item.ContRoomUnit,20);
            MyDbParamters.Add("PriceUnit",Item.PriceUnit,20);
            MyDbParamters.Add("GarbageFeePrice",Item.GarbageFeePrice,20);
            MyDbParamters.Add("GarbageFeeUnit",Item.GarbageFeeUnit,20);
            MyDbParamters.Add("ContNumUnit",Item.ContNumUnit,20);
            MyDbParamters.Add("IsFinance", Item.IsFinance, SqlDbType.SmallInt);
            // PaymentDetails takes the largest number in this method, 500, larger than
            // OtherPromise's 400.
            MyDbParamters.Add("PaymentDetails",Item.PaymentDetails,500);
            MyDbParamters.Add("ContTotalAmount", Item.ContTotalAmount, SqlDbType.Decimal);
            MyDbParamters.Add("ContDepositAmount", Item.ContDepositAmount, SqlDbType.Decimal);
            return MyDbParamters;
        }  
        /// <summary>
        /// 得到查询的过滤条件集
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder aFilter = new StringBuilder("");
            // ContID is written unquoted: ContID 42 with SQLEx " And CommID=1" gives " And
            // ContID=42 And CommID=1". ContID 0 with a null SQLEx gives the empty string.
            if (mItem.ContID != 0) aFilter.AppendFormat(" And ContID={0}", mItem.ContID);
            if (this.Item.SQLEx != null) aFilter.Append(mItem.SQLEx.ToString()); 
            return aFilter.ToString();
        }
    }//end class
}//end namespace
