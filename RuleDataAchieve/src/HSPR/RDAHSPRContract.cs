/*
 * Turns one contract record into a stored-procedure call description for the data access layer. A
 * caller fills or replaces Item, then calls SQLParamters with an operation kind. The switch picks
 * the procedure name and the @-name template. After the switch, every field of the current record
 * is added as a typed parameter, whatever the operation. Filter and GetMaxNum also pass a SQLEx
 * string that GetFilterFields builds from the record's ContID and its own SQLEx text. Item is the
 * only state, and it is read when SQLParamters runs, so its fields must be set before the call.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRContract
    {
        private DBComTables.TELTEVIA.TbHSPRContract mItem;
        /// <summary>
        /// Starts with an empty record so SQLParamters can be called without assigning Item first.
        /// The new record's default values then flow straight into the parameters.
        /// </summary>
        public RDAHSPRContract()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRContract();
        }

        /// <summary>
        /// SQLParamters and GetFilterFields read this through mItem at the moment they run. Setting
        /// it to null makes the next SQLParamters call throw a NullReferenceException as soon as
        /// the record fields are read.
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRContract Item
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
        /// Returns a new DbParamters on each call, so results for different operations never share
        /// a collection. Only the switch depends on Type; the block after it adds the same record
        /// fields for every value of Type.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder vStr = new StringBuilder("");
            DbParamters vRes = new DbParamters();
            string vFilter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:

                    vRes.CommandText = "Proc_HSPR_Contract_Insert";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // The template lists the procedure's @-names in one comma-separated string.
                    // Each name here has a matching entry added from the record below, for example
                    // @ContID with "ContID" and @EarlyWarningDate with "EarlyWarningDate".
                    vRes.ProcParamters = "@ContID,@CommID,@RoomID,@CustID,@ContTypeCode,@ContSign,@ContName,@Buyer,@BuyerTel,@Vender," +
                                              "@VenderTel,@SignDate,@ContStartDate,@ContEndDate,@ContContent,@FeeCycle,@FeeStandard,@ContAmount," +
                                              "@IsDelete,@CostID,@ContNum,@IncreRate,@ExecuteDate,@ParkingCarSign,@CarSign,@Displacement,@ParkName," +
                                              "@PayPeriod,@PayType,@DelinRates,@DelinDelay,@Margin,@ContSort,@UnitName,@RegDate,@RegUserName,@DutyDepCode," +
                                              "@DutyUserCode,@InfoIDOa,@DelinType,@DelinDay,@IsDeviceCont,@Memo,@ContractType,@ContractPeriod,@ThreeUnits," +
                                              "@NewContContent,@ContractSource,@SourceEditContent,@LastContractAmount,@PenaltyMoney,@NewPayType,@ContractNum," +
                                              "@ContractPages,@FilesNum,@CloseUserCode,@CloseDate,@CloseMemo,@NewContTypeCode,@IsClose,@EarlyWarningDate";
                    #endregion
                    break;
                case DbParamtersEnum.Update:

                    vRes.CommandText = "Proc_HSPR_Contract_Update";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // Update uses the same template as Insert, so a new column has to be added to
                    // both strings and to the record block to reach either procedure.
                    vRes.ProcParamters = "@ContID,@CommID,@RoomID,@CustID,@ContTypeCode,@ContSign,@ContName,@Buyer,@BuyerTel,@Vender," +
                                              "@VenderTel,@SignDate,@ContStartDate,@ContEndDate,@ContContent,@FeeCycle,@FeeStandard,@ContAmount," +
                                              "@IsDelete,@CostID,@ContNum,@IncreRate,@ExecuteDate,@ParkingCarSign,@CarSign,@Displacement,@ParkName," +
                                              "@PayPeriod,@PayType,@DelinRates,@DelinDelay,@Margin,@ContSort,@UnitName,@RegDate,@RegUserName,@DutyDepCode," +
                                              "@DutyUserCode,@InfoIDOa,@DelinType,@DelinDay,@IsDeviceCont,@Memo,@ContractType,@ContractPeriod,@ThreeUnits," +
                                              "@NewContContent,@ContractSource,@SourceEditContent,@LastContractAmount,@PenaltyMoney,@NewPayType,@ContractNum," +
                                              "@ContractPages,@FilesNum,@CloseUserCode,@CloseDate,@CloseMemo,@NewContTypeCode,@IsClose,@EarlyWarningDate";
                    #endregion
                    break;
                case DbParamtersEnum.Delete:

                    vRes.CommandText = "Proc_HSPR_Contract_Delete";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // The key is the only name in this template, but the full record is still
                    // added below.
                    vRes.ProcParamters = "@ContID";
                    #endregion
                    break;
                case DbParamtersEnum.Filter:
                    vRes.CommandText = "Proc_HSPR_Contract_Filter";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@SQLEx";
                    // The filter text is built from ContID and SQLEx before the record fields are
                    // added. Here it is passed with 4000 as its number, against 1000 in GetMaxNum.
                    vFilter = GetFilterFields();
                    vRes.Add("SQLEx", vFilter, 4000);
                    #endregion
                    break;
                case DbParamtersEnum.GetMaxNum:
                    vRes.CommandText = "Proc_HSPR_Contract_GetMaxNum";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // GetMaxNum names CommID, which comes from the record block below, plus the
                    // same filter text that Filter uses. A caller therefore sets CommID, and
                    // optionally ContID or SQLEx, before asking for it.
                    vRes.ProcParamters = "@CommID,@SQLEx";
                    vFilter = GetFilterFields();
                    vRes.Add("SQLEx", vFilter, 1000);
                    #endregion
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            #region Item model
            // This block runs for every Type, so each result carries all record fields. Numeric
            // and date fields get an explicit SqlDbType. Text fields get a number instead, such as
            // 20 for ContTypeCode, 50 for ContName and 1000 for ContContent.
            vRes.Add("ContID", mItem.ContID, SqlDbType.BigInt);
            vRes.Add("CommID", mItem.CommID, SqlDbType.Int);
            vRes.Add("RoomID", mItem.RoomID, SqlDbType.BigInt);
            vRes.Add("CustID", mItem.CustID, SqlDbType.BigInt);
            vRes.Add("ContTypeCode", mItem.ContTypeCode, 20);
            vRes.Add("ContSign", mItem.ContSign, 20);
            vRes.Add("ContName", mItem.ContName, 50);
            vRes.Add("Buyer", mItem.Buyer, 50);
            vRes.Add("BuyerTel", mItem.BuyerTel, 30);
            vRes.Add("Vender", mItem.Vender, 50);
            vRes.Add("VenderTel", mItem.VenderTel, 30);
            vRes.Add("SignDate", mItem.SignDate, SqlDbType.DateTime);
            vRes.Add("ContStartDate", mItem.ContStartDate, SqlDbType.DateTime);
            vRes.Add("ContEndDate", mItem.ContEndDate, SqlDbType.DateTime);
            vRes.Add("ContContent", mItem.ContContent, 1000);
            vRes.Add("FeeCycle", mItem.FeeCycle, SqlDbType.Int);
            vRes.Add("FeeStandard", mItem.FeeStandard, SqlDbType.Decimal);
            vRes.Add("ContAmount", mItem.ContAmount, SqlDbType.Decimal);
            vRes.Add("IsDelete", mItem.IsDelete, SqlDbType.SmallInt);
            vRes.Add("CostID", mItem.CostID, SqlDbType.BigInt);
            vRes.Add("ContNum", mItem.ContNum, SqlDbType.Decimal);
            vRes.Add("IncreRate", mItem.IncreRate, SqlDbType.Decimal);
            vRes.Add("ExecuteDate", mItem.ExecuteDate, SqlDbType.DateTime);
            vRes.Add("ParkingCarSign", mItem.ParkingCarSign, 30);
            vRes.Add("CarSign", mItem.CarSign, 30);
            vRes.Add("Displacement", mItem.Displacement, 30);
            vRes.Add("ParkName", mItem.ParkName, 30);
            vRes.Add("PayPeriod", mItem.PayPeriod, SqlDbType.Int);
            vRes.Add("PayType", mItem.PayType, SqlDbType.SmallInt);
            vRes.Add("DelinRates", mItem.DelinRates, SqlDbType.Decimal);
            vRes.Add("DelinDelay", mItem.DelinDelay, SqlDbType.Int);
            vRes.Add("Margin", mItem.Margin, SqlDbType.Decimal);
            vRes.Add("Memo", mItem.Memo, SqlDbType.NText);
            vRes.Add("IsAuditing", mItem.IsAuditing, 50);
            vRes.Add("AuditUserCode", mItem.AuditUserCode, 20);
            vRes.Add("AuditData", mItem.AuditData, SqlDbType.DateTime);
            vRes.Add("ContSort", mItem.ContSort, SqlDbType.SmallInt);
            vRes.Add("UnitName", mItem.UnitName, 50);
            vRes.Add("RegDate", mItem.RegDate, SqlDbType.DateTime);
            vRes.Add("RegUserName", mItem.RegUserName, 20);
            vRes.Add("DutyDepCode", mItem.DutyDepCode, 50);
            vRes.Add("DutyUserCode", mItem.DutyUserCode, 50);
            vRes.Add("InfoIDOa", mItem.InfoIDOa, SqlDbType.Int);
            vRes.Add("DelinType", mItem.DelinType, SqlDbType.SmallInt);
            vRes.Add("DelinDay", mItem.DelinDay, SqlDbType.Int);
            vRes.Add("IsDeviceCont", mItem.IsDeviceCont, SqlDbType.SmallInt);
            vRes.Add("ContractType", mItem.ContractType, 50);
            vRes.Add("ContractPeriod", mItem.ContractPeriod, 50);
            vRes.Add("ThreeUnits", mItem.ThreeUnits, 50);
            vRes.Add("NewContContent", mItem.NewContContent, 1000);
            vRes.Add("ContractSource", mItem.ContractSource, 50);
            vRes.Add("SourceEditContent", mItem.SourceEditContent, 500);
            vRes.Add("LastContractAmount", mItem.LastContractAmount, SqlDbType.Decimal);
            vRes.Add("PenaltyMoney", mItem.PenaltyMoney, SqlDbType.Decimal);
            vRes.Add("NewPayType", mItem.NewPayType, 50);
            vRes.Add("ContractNum", mItem.ContractNum, SqlDbType.Int);
            vRes.Add("ContractPages", mItem.ContractPages, SqlDbType.Int);
            vRes.Add("FilesNum", mItem.FilesNum, SqlDbType.Int);
            vRes.Add("CloseUserCode", mItem.CloseUserCode, 50);
            vRes.Add("CloseDate", mItem.CloseDate, SqlDbType.DateTime);
            vRes.Add("CloseMemo", mItem.CloseMemo, 500);
            vRes.Add("NewContTypeCode", mItem.NewContTypeCode, 50);
            vRes.Add("IsClose", mItem.IsClose, SqlDbType.SmallInt);
            vRes.Add("EarlyWarningDate", mItem.EarlyWarningDate, SqlDbType.DateTime);


            #endregion


            return vRes;
        }
        private string GetFilterFields()
        {
            StringBuilder vStr = new StringBuilder("");
            // Zero means no key was set, so no key condition is written. When a key is set, its
            // number is written inside single quotes.
            if (mItem.ContID != 0)
            {
                vStr.Append(" And ContID='" + mItem.ContID.ToString() + "'");
            }
            // The record's SQLEx text is appended as it stands after the key condition. To join
            // the chain, it needs its own leading " And ".
            if (mItem.SQLEx != null)
            {
                vStr.Append(mItem.SQLEx.ToString());
            }
            return vStr.ToString();
        }
    }
}
