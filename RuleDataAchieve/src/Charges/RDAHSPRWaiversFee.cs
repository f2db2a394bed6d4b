/*
 * Builds DbParamters for the fee waiver stored procedures from the TbHSPRWaiversFee record in
 * Item. The record covers amounts, waiver periods, audit flags, agreement data and recommendation
 * details. SQLParamters chooses the procedure and parameter name list by operation, then adds
 * every waiver column. The long name lists and the Add calls must therefore agree name by name.
 * Filter and GetMaxNum also get condition text from GetFilterFields, which tests WaivID and
 * appends Item.SQLEx. Item must hold the record before the call.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace RuleDataAchieve.Charges
{
   public class RDAHSPRWaiversFee
    {
       #region 属性
       /// <summary>
       /// Backing field for Item. The constructor creates an empty record, and all parameter values
       /// below are read from it.
       /// </summary>
       private DBComTables.Charges.TbHSPRWaiversFee mItem;
       /// <summary>
       /// Charges:TbHSPRWaiversFee 费用减免。继承此类实现更多属性。
       /// </summary>
       public RDAHSPRWaiversFee() 
       {
           this.Item = new DBComTables.Charges.TbHSPRWaiversFee();
       }
       /// <summary>
       /// Charges:TbHSPRWaiversFee 费用减免
       /// </summary>
       public DBComTables.Charges.TbHSPRWaiversFee Item
       {
           get { return mItem; }
           set { mItem = value; }
       }

       #endregion

       #region 构造SQL语句的参数属性值
       /// <summary>
       /// 构造SQL语句的参数属性值。
       /// 存储过程参数名称必须与表字段一致（开头加入@符号）。
       /// 执行时，自动去除不需要的参数。
       /// </summary>
       /// <param name="Type">Insert,Modify,Delete,Filter</param>
       /// <returns></returns>
       public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
       {
           System.Text.StringBuilder mSQL = new System.Text.StringBuilder("");
           KernelDev.DataAccess.DbParamters mParamters = new KernelDev.DataAccess.DbParamters();
           string temSWRes;
           // Only Insert, Update, Delete, Filter and GetMaxNum set a procedure. UpdateState and
           // other values get just the column values added after the switch.
           switch (Type)
           {
               case DbParamtersEnum.Insert:
                   mParamters.CommandText = "Proc_HSPR_WaiversFee_Insert";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // Insert lists every column except WaivID. Adding a column means adding its @
                   // name here and in Update's list, plus an Add call below, all with the same
                   // spelling.
                   mParamters.ProcParamters = "@CommID,@CustID,@RoomID,@CostID,@WaivAmount,@WaivedAmount,@WaivStateDuring,@WaivEndDuring,@WaivDate,@WaivMonthAmount,@UserCode,@WaivReason,@AuditReason,@WaivMemo,@AuditUserCode,@IsWaiv,@IsAudit,@WaivType,@WaivRates,@WaivCostID,@HandID,@MeterSign,@FeesStateDate1,@FeesStateDate2,@FeesEndDate1,@FeesEndDate2,@WaivCostIDs,@WaivCostNames,@WaivMethod,@WaivAgreement,@WaivContent,@WaivAgreementDate,@WaivFileMemo,@WaiversCategory,@IsUseOffest,@IsCustRecommend,@Recommeder,@BeRecommeder,@RecommederAddr,@BeRecommederAddr,@PaidUnit,@RecommederOrgan,@BeRecommederOrgan,@RecommederComm,@BeRecommederComm,@PaidAmount,@UnPaidAmount,@WaivAgreementRegisterDate,@Registrant,@SettlementCycle,@AlreadySettledMoney,@ProtocolNote,@WaivAgreementBeginDate,@WaivAgreementEndDate,@WaivAgreementMoney,@IsCanTransfer,@ShareWaivAmount";
                   break;
               case DbParamtersEnum.Update:
                   mParamters.CommandText = "Proc_HSPR_WaiversFee_Update";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // Update uses the same list as Insert with WaivID in front to choose the row.
                   mParamters.ProcParamters = "@WaivID,@CommID,@CustID,@RoomID,@CostID,@WaivAmount,@WaivedAmount,@WaivStateDuring,@WaivEndDuring,@WaivDate,@WaivMonthAmount,@UserCode,@WaivReason,@AuditReason,@WaivMemo,@AuditUserCode,@IsWaiv,@IsAudit,@WaivType,@WaivRates,@WaivCostID,@HandID,@MeterSign,@FeesStateDate1,@FeesStateDate2,@FeesEndDate1,@FeesEndDate2,@WaivCostIDs,@WaivCostNames,@WaivMethod,@WaivAgreement,@WaivContent,@WaivAgreementDate,@WaivFileMemo,@WaiversCategory,@IsUseOffest,@IsCustRecommend,@Recommeder,@BeRecommeder,@RecommederAddr,@BeRecommederAddr,@PaidUnit,@RecommederOrgan,@BeRecommederOrgan,@RecommederComm,@BeRecommederComm,@PaidAmount,@UnPaidAmount,@WaivAgreementRegisterDate,@Registrant,@SettlementCycle,@AlreadySettledMoney,@ProtocolNote,@WaivAgreementBeginDate,@WaivAgreementEndDate,@WaivAgreementMoney,@IsCanTransfer,@ShareWaivAmount";
                   break;
               case DbParamtersEnum.Delete:
                   mParamters.CommandText = "Proc_HSPR_WaiversFee_Delete";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // Delete names only WaivID, so only Item.WaivID needs a value for it.
                   mParamters.ProcParamters = "@WaivID";
                   break;
               case DbParamtersEnum.Filter:
                   mParamters.CommandText = "Proc_HSPR_WaiversFee_Filter";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   mParamters.ProcParamters = "@SQLEx";
                   // The condition text is sent as SQLEx with 1000 as the third argument. For
                   // example, WaivID 7 and SQLEx " And IsAudit=1" give " And WaivID=7  And
                   // IsAudit=1", with two spaces because of the trailing space after the id.
                   temSWRes = GetFilterFields();
                   mParamters.Add("SQLEx", temSWRes, 1000);
                   break;
               case DbParamtersEnum.GetMaxNum:
                   mParamters.CommandText = "Proc_HSPR_WaiversFee_GetMaxNum";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // GetMaxNum names CommID together with the same condition text that Filter
                   // builds.
                   mParamters.ProcParamters = "@CommID,@SQLEx";
                   temSWRes = GetFilterFields();
                   mParamters.Add("SQLEx", temSWRes, 1000);
                   break;
               case DbParamtersEnum.UpdateState:
                   break;
               default:
                   break;
           }
           // All waiver columns are added for every operation. Dates use DateTime, money values
           // and rates use Decimal, ids use BigInt, and text fields take either a number or
           // NVarChar as the third argument.
           mParamters.Add("WaivID", this.Item.WaivID, SqlDbType.BigInt);
           mParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);
           mParamters.Add("CustID", this.Item.CustID, SqlDbType.BigInt);
           mParamters.Add("RoomID", this.Item.RoomID, SqlDbType.BigInt);
           mParamters.Add("CostID", this.Item.CostID, SqlDbType.BigInt);
           mParamters.Add("WaivAmount", this.Item.WaivAmount, SqlDbType.Decimal);
           mParamters.Add("WaivedAmount", this.Item.WaivedAmount, SqlDbType.Decimal);
           mParamters.Add("WaivStateDuring", this.Item.WaivStateDuring, SqlDbType.DateTime);
           mParamters.Add("WaivEndDuring", this.Item.WaivEndDuring, SqlDbType.DateTime);
           mParamters.Add("WaivDate", this.Item.WaivDate, SqlDbType.DateTime);
           mParamters.Add("WaivMonthAmount", this.Item.WaivMonthAmount, SqlDbType.Decimal);
           mParamters.Add("UserCode", this.Item.UserCode, 20);
           mParamters.Add("WaivReason", this.Item.WaivReason, 200);
           mParamters.Add("AuditReason", this.Item.AuditReason, 200);
           mParamters.Add("WaivMemo", this.Item.WaivMemo, 50);
           mParamters.Add("AuditUserCode", this.Item.AuditUserCode, 20);
           // IsWaiv, IsAudit and WaivType go out as SmallInt, while IsUseOffest, IsCustRecommend
           // and IsCanTransfer further down use Bit.
           mParamters.Add("IsWaiv", this.Item.IsWaiv, SqlDbType.SmallInt);
           mParamters.Add("IsAudit", this.Item.IsAudit, SqlDbType.SmallInt);
           mParamters.Add("WaivType", this.Item.WaivType, SqlDbType.SmallInt);
           mParamters.Add("WaivRates", this.Item.WaivRates, SqlDbType.Decimal);
           mParamters.Add("WaivCostID", this.Item.WaivCostID, SqlDbType.BigInt);
           mParamters.Add("HandID", this.Item.HandID, SqlDbType.BigInt);
           mParamters.Add("MeterSign", this.Item.MeterSign, 10);
           mParamters.Add("FeesStateDate1", this.Item.FeesStateDate1, SqlDbType.DateTime);
           mParamters.Add("FeesStateDate2", this.Item.FeesStateDate2, SqlDbType.DateTime);
           mParamters.Add("FeesEndDate1", this.Item.FeesEndDate1, SqlDbType.DateTime);
           mParamters.Add("FeesEndDate2", this.Item.FeesEndDate2, SqlDbType.DateTime);
           // WaivCostIDs and WaivCostNames take 4000 as the third argument, where the shorter text
           // fields above take 10 to 200.
           mParamters.Add("WaivCostIDs", this.Item.WaivCostIDs, 4000);
           mParamters.Add("WaivCostNames", this.Item.WaivCostNames, 4000);
           // From WaivMethod on, most text fields pass SqlDbType.NVarChar instead of a number.
           mParamters.Add("WaivMethod", this.Item.WaivMethod, SqlDbType.NVarChar);
           mParamters.Add("WaivAgreement", this.Item.WaivAgreement, SqlDbType.NVarChar);
           mParamters.Add("WaivContent", this.Item.WaivContent, SqlDbType.NVarChar);
           mParamters.Add("WaivAgreementDate", this.Item.WaivAgreementDate, SqlDbType.DateTime);
           mParamters.Add("WaivFileMemo", this.Item.WaivFileMemo, SqlDbType.NVarChar);
           mParamters.Add("WaiversCategory", this.Item.WaiversCategory, SqlDbType.NVarChar);
           mParamters.Add("IsUseOffest", this.Item.IsUseOffest, SqlDbType.Bit);
           mParamters.Add("IsCustRecommend", this.Item.IsCustRecommend, SqlDbType.Bit);
           mParamters.Add("Recommeder", this.Item.Recommeder, SqlDbType.NVarChar);
           mParamters.Add("BeRecommeder", this.Item.BeRecommeder, SqlDbType.NVarChar);
           mParamters.Add("RecommederAddr", this.Item.RecommederAddr, SqlDbType.NVarChar);
           mParamters.Add("BeRecommederAddr", this.Item.BeRecommederAddr, SqlDbType.NVarChar);
           mParamters.Add("RecommederOrgan", this.Item.RecommederOrgan, SqlDbType.NVarChar);
           mParamters.Add("BeRecommederOrgan", this.Item.BeRecommederOrgan, SqlDbType.NVarChar);
           mParamters.Add("RecommederComm", this.Item.RecommederComm, SqlDbType.NVarChar);
           mParamters.Add("BeRecommederComm", this.Item.BeRecommederComm, SqlDbType.NVarChar);
           mParamters.Add("PaidUnit", this.Item.PaidUnit, SqlDbType.NVarChar);
           // PaidAmount, UnPaidAmount, AlreadySettledMoney, WaivAgreementMoney and ShareWaivAmount
           // are all sent as Decimal, like the waiver amounts above.
           mParamters.Add("PaidAmount", this.Item.PaidAmount, SqlDbType.Decimal);
           mParamters.Add("UnPaidAmount", this.Item.UnPaidAmount, SqlDbType.Decimal);
           mParamters.Add("WaivAgreementRegisterDate", this.Item.WaivAgreementRegisterDate, SqlDbType.DateTime);
           mParamters.Add("Registrant", this.Item.Registrant, SqlDbType.NVarChar);
           mParamters.Add("SettlementCycle", this.Item.SettlementCycle, SqlDbType.NVarChar);
           mParamters.Add("AlreadySettledMoney", this.Item.AlreadySettledMoney, SqlDbType.Decimal);
           mParamters.Add("ProtocolNote", this.Item.ProtocolNote, SqlDbType.NVarChar);
           mParamters.Add("WaivAgreementBeginDate", this.Item.WaivAgreementBeginDate, SqlDbType.DateTime);
           mParamters.Add("WaivAgreementEndDate", this.Item.WaivAgreementEndDate, SqlDbType.DateTime);
           mParamters.Add("WaivAgreementMoney", this.Item.WaivAgreementMoney, SqlDbType.Decimal);
           mParamters.Add("IsCanTransfer", this.Item.IsCanTransfer, SqlDbType.Bit);
           mParamters.Add("ShareWaivAmount", this.Item.ShareWaivAmount, SqlDbType.Decimal);

           return mParamters;
       }

       /// <summary>
       /// 筛选条件字段
       /// </summary>
       /// <returns></returns>
       private string GetFilterFields()
       {
           System.Text.StringBuilder mSQL = new System.Text.StringBuilder("");
           // A WaivID of 0 adds no key test. Unlike the sibling classes, this test writes the id
           // without quotes and ends it with a space.
           if (this.mItem.WaivID != 0)
           {
               mSQL.Append(" And WaivID=" + this.mItem.WaivID.ToString() + " ");
           }
           // SQLEx is appended as given after the WaivID test. A null SQLEx adds nothing, so with
           // WaivID 0 the result is an empty string.
           if (this.mItem.SQLEx != null)
           {
               mSQL.Append(this.mItem.SQLEx.ToString());
           }
           return mSQL.ToString();
       }
       #endregion
      
    }
}
