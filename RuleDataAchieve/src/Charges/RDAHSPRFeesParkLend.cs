/*
 * Prepares stored-procedure requests for ParkLend fee rows using the general TbHSPRFees record
 * held in Item. Insert names the ParkLend insert procedure. GetMaxNum instead names the general
 * Proc_HSPR_Fees_GetMaxNum, passing CommID and a filter built by GetFilterFields. Both cases read
 * the same record, and every fee field is added to the result whatever Type is passed.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Charges;
using RuleDataAchieve;
//*************************************************************************【声   明】
//【本类简介】收费拆分析出子项出借停车收费数据操作类
//*************************************************************************

namespace RuleDataAchieve.Charges
{
   public class RDAHSPRFeesParkLend
    {
       #region 字段定义
      /// <summary>
      /// Typed as the general fee record rather than a ParkLend-specific one, so any TbHSPRFees can
      /// be assigned through Item.
      /// </summary>
      private TbHSPRFees mItem = null;
      #endregion
       #region 构造函数
          public RDAHSPRFeesParkLend()
          {
             // A fresh record lets SQLParamters read fields without a null check. Assigning null
             // through Item later makes it throw at the first field read.
             Item = new TbHSPRFees();
          }
       #endregion

       #region 属性 
          /// <summary>
          /// 公共变量类
          /// </summary>
        public TbHSPRFees Item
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
       #endregion

       #region 方法

        #region SQL语句
        /// <summary>
        /// SQL语句字段进行赋值处理
        /// </summary>
        /// <returns>DbParamters对象</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {

            StringBuilder mStrTemp = new StringBuilder("");
            DbParamters mSQLParamters = new DbParamters();
            string mStrFilterFields = "";

            // Only Insert and GetMaxNum have cases. Every other Type returns the field parameters
            // with CommandText unset.
            switch (Type)               
            {
                case DbParamtersEnum.Insert:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesParkLend_Insert";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // The Insert list names every field added below except OwnerFeesID, and starts
                    // with @FeesID.
                    mSQLParamters.ProcParamters = "@FeesID,@CommID,@CostID,@CustID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@DebtsAmount,@WaivAmount,@PrecAmount,@PaidAmount,@RefundAmount,@IsAudit,@FeesMemo,@AccountFlag,@IsBank,@IsCharge,@CorpStanID,@StanID,@AccountsDueDate,@HandID,@MeterSign,@CalcAmount,@CalcAmount2,@IncidentID,@LeaseContID,@ContID,@PMeterID,@StanMemo,@UserCode,@OrderCode,@IsPast,@AssumeCustID,@ContSetID";
                    break;

                case DbParamtersEnum.GetMaxNum:
                    mSQLParamters.CommandText = "Proc_HSPR_Fees_GetMaxNum";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetMaxNum's list pairs CommID, which comes from the field parameters added
                    // below, with the filter text built here. SQLEx is added before them, so it
                    // enters the collection first.
                    mSQLParamters.ProcParamters = "@CommID,@SQLEx";
                    mStrFilterFields = GetFilterFields();
                    mSQLParamters.Add("SQLEx", mStrFilterFields, 1000);
                    break;


          }
           
            mSQLParamters.Add("FeesID", Item.FeesID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("FeesDueDate", Item.FeesDueDate, System.Data.SqlDbType.DateTime);
            mSQLParamters.Add("FeesStateDate", Item.FeesStateDate, System.Data.SqlDbType.DateTime);
            mSQLParamters.Add("FeesEndDate", Item.FeesEndDate, System.Data.SqlDbType.DateTime);
            mSQLParamters.Add("DueAmount", Item.DueAmount, System.Data.SqlDbType.Decimal);
            mSQLParamters.Add("DebtsAmount", Item.DebtsAmount, System.Data.SqlDbType.Decimal);
            mSQLParamters.Add("WaivAmount", Item.WaivAmount, System.Data.SqlDbType.Decimal);
            mSQLParamters.Add("PrecAmount", Item.PrecAmount, System.Data.SqlDbType.Decimal);
            mSQLParamters.Add("PaidAmount", Item.PaidAmount, System.Data.SqlDbType.Decimal);
            mSQLParamters.Add("RefundAmount", Item.RefundAmount, System.Data.SqlDbType.Decimal);
            mSQLParamters.Add("IsAudit", Item.IsAudit, System.Data.SqlDbType.SmallInt);
            mSQLParamters.Add("FeesMemo", Item.FeesMemo, 30);
            mSQLParamters.Add("AccountFlag", Item.AccountFlag, System.Data.SqlDbType.Int);
            mSQLParamters.Add("IsBank", Item.IsBank, System.Data.SqlDbType.SmallInt);
            mSQLParamters.Add("IsCharge", Item.IsCharge, System.Data.SqlDbType.SmallInt);
            mSQLParamters.Add("CorpStanID", Item.CorpStanID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("StanID", Item.StanID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("OwnerFeesID", Item.OwnerFeesID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("AccountsDueDate", Item.AccountsDueDate, System.Data.SqlDbType.DateTime);
            mSQLParamters.Add("HandID", Item.HandID, System.Data.SqlDbType.BigInt);
            // MeterSign is given 20 here, while the history class gives the same field 10.
            mSQLParamters.Add("MeterSign", Item.MeterSign, 20);
            mSQLParamters.Add("CalcAmount", Item.CalcAmount, System.Data.SqlDbType.Decimal);
            mSQLParamters.Add("CalcAmount2", Item.CalcAmount2, System.Data.SqlDbType.Decimal);
            mSQLParamters.Add("IncidentID", Item.IncidentID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("LeaseContID", Item.LeaseContID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("ContID", Item.ContID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("PMeterID", Item.PMeterID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("StanMemo", Item.StanMemo, 200);
            mSQLParamters.Add("UserCode", Item.UserCode, 20);
            mSQLParamters.Add("OrderCode", Item.OrderCode, 50);
            mSQLParamters.Add("IsPast", Item.IsPast, System.Data.SqlDbType.SmallInt);
            mSQLParamters.Add("AssumeCustID", Item.AssumeCustID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("ContSetID", Item.ContSetID, System.Data.SqlDbType.BigInt);

            return mSQLParamters;
        }
        #endregion
        #region 获取过滤字段
        /// <summary>
        /// 获取过滤字段
        /// </summary>
        /// <returns>过滤字段</returns>
        private string GetFilterFields()
        {
            StringBuilder mStrTemp = new StringBuilder("");
            // A zero FeesID adds no id condition. The number is unquoted and padded with spaces:
            // FeesID 12 gives " And FeesID= 12 ", and SQLEx, if present, follows directly.
            if (mItem.FeesID != 0)
            {
                mStrTemp.Append(" And FeesID= " + mItem.FeesID.ToString() + " ");

            }
            // SQLEx is appended as it stands, after the id condition, with nothing inserted
            // between them.
            if (mItem.SQLEx != null)
            {
                mStrTemp.Append(mItem.SQLEx.ToString());
            }
            return mStrTemp.ToString();
        }
        #endregion
       #endregion
    }
}
