/*
 * Prepares stored-procedure requests for fee receipts from the TbHSPRFeesReceipts held in Item.
 * SQLParamters picks the insert, update, delete, filter or max-number procedure for the requested
 * Type, then adds each receipt field from the record. Filter and GetMaxNum both take their SQLEx
 * text from GetFilterFields, which reads the same record. Item must therefore be set before the
 * call, and stays in place for later calls.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Charges;
using RuleDataAchieve;
//*************************************************************************【声   明】
//【本类简介】收费收据数据操作类
//*************************************************************************

namespace RuleDataAchieve.Charges
{
   public class RDAHSPRFeesReceipts
    {
       #region 字段定义
      /// <summary>
      /// Shared by Item and GetFilterFields. If a caller assigns null through Item, both methods
      /// throw on their first field read.
      /// </summary>
      private TbHSPRFeesReceipts mItem = null;
      #endregion
       #region 构造函数
          public RDAHSPRFeesReceipts()
          {
             // Starts with a fresh receipt so fields can be read without a null check before a
             // caller supplies one.
             Item = new TbHSPRFeesReceipts();
          }
       #endregion

       #region 属性 
          /// <summary>
          /// 公共变量类
          /// </summary>
        public TbHSPRFeesReceipts Item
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

            // Type only sets the procedure name and name list. The receipt fields below are added
            // in every case, and UpdateState or any unlisted type leaves CommandText unset.
            switch (Type)               
            {
                case DbParamtersEnum.Insert:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesReceipts_Insert";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share this list. It names every field added below except
                    // IsRefer, ReferReason, ReferUserCode, ReferDate, AuditUserCode and AuditDate.
                    mSQLParamters.ProcParamters = "@ReceID,@CommID,@CustID,@RoomID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@PerSurplus,@SurplusAmount,@PrecAmount,@PaidAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@RenderType,@RenderCustID,@RenderCustName,@BillTypeID";
                    break;
                case DbParamtersEnum.Update:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesReceipts_Update";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mSQLParamters.ProcParamters = "@ReceID,@CommID,@CustID,@RoomID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@PerSurplus,@SurplusAmount,@PrecAmount,@PaidAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@RenderType,@RenderCustID,@RenderCustName,@BillTypeID";
                    break;

                case DbParamtersEnum.Delete:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesReceipts_Delete";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only @ReceID, while all receipt fields are still added below.
                    mSQLParamters.ProcParamters = "@ReceID";  
                    break;
                case DbParamtersEnum.Filter:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesReceipts_Filter";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mSQLParamters.ProcParamters = "@SQLEx";
                    // The filter text goes in before the field parameters. Its 1000 is the same
                    // kind of number the text fields get in place of a SqlDbType.
                    mStrFilterFields = GetFilterFields();
                    mSQLParamters.Add("SQLEx", mStrFilterFields, 1000);
                    break;

                case DbParamtersEnum.GetMaxNum:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesReceipts_GetMaxNum";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetMaxNum pairs CommID with the same filter text Filter uses. A nonzero
                    // ReceID therefore narrows this query too.
                    mSQLParamters.ProcParamters = "@CommID,@SQLEx";
                    mStrFilterFields = GetFilterFields();
                    mSQLParamters.Add("SQLEx", mStrFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
          }
           
            // Ids are BigInt except CommID, which is Int. Amounts are Decimal, dates DateTime, and
            // AccountWay, IsDelete, RenderType and IsRefer SmallInt. Text fields get a number
            // instead, from 20 for codes and bill numbers up to 500 for ReceMemo.
            mSQLParamters.Add("ReceID", Item.ReceID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("BillsSign", Item.BillsSign, 20);
            mSQLParamters.Add("PrintTimes", Item.PrintTimes, System.Data.SqlDbType.Int);
            mSQLParamters.Add("BillsDate", Item.BillsDate, System.Data.SqlDbType.DateTime);
            mSQLParamters.Add("UserCode", Item.UserCode, 20);
            mSQLParamters.Add("ChargeMode", Item.ChargeMode, 20);
            mSQLParamters.Add("AccountWay", Item.AccountWay, System.Data.SqlDbType.SmallInt);
            mSQLParamters.Add("ReceMemo", Item.ReceMemo, 500);
            mSQLParamters.Add("PerSurplus", Item.PerSurplus, System.Data.SqlDbType.Decimal);
            mSQLParamters.Add("SurplusAmount", Item.SurplusAmount, System.Data.SqlDbType.Decimal);
            mSQLParamters.Add("PrecAmount", Item.PrecAmount, System.Data.SqlDbType.Decimal);
            mSQLParamters.Add("PaidAmount", Item.PaidAmount, System.Data.SqlDbType.Decimal);
            mSQLParamters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            mSQLParamters.Add("UseRepID", Item.UseRepID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("InvoiceBill", Item.InvoiceBill, 20);
            mSQLParamters.Add("InvoiceUnit", Item.InvoiceUnit, 100);
            mSQLParamters.Add("RemitterUnit", Item.RemitterUnit, 100);
            mSQLParamters.Add("BankName", Item.BankName, 50);
            mSQLParamters.Add("BankAccount", Item.BankAccount, 30);
            mSQLParamters.Add("ChequeBill", Item.ChequeBill, 30);
            mSQLParamters.Add("RenderType", Item.RenderType, System.Data.SqlDbType.SmallInt);
            mSQLParamters.Add("RenderCustID", Item.RenderCustID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("RenderCustName", Item.RenderCustName, 50);
            // The refer and audit fields are added for every Type, even though neither the Insert
            // nor the Update list names them.
            mSQLParamters.Add("IsRefer", Item.IsRefer, System.Data.SqlDbType.SmallInt);
            mSQLParamters.Add("ReferReason", Item.ReferReason, 200);
            mSQLParamters.Add("ReferUserCode", Item.ReferUserCode, 20);
            mSQLParamters.Add("ReferDate", Item.ReferDate, System.Data.SqlDbType.DateTime);
            mSQLParamters.Add("AuditUserCode", Item.AuditUserCode, 20);
            mSQLParamters.Add("AuditDate", Item.AuditDate, System.Data.SqlDbType.DateTime);
            mSQLParamters.Add("BillTypeID", Item.BillTypeID, System.Data.SqlDbType.BigInt);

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
            // A zero ReceID adds no id condition. ReceID 40 gives the unquoted " And ReceID=40".
            if (mItem.ReceID != 0)
            {
                mStrTemp.Append(" And ReceID=" + mItem.ReceID.ToString());

            }
            // SQLEx is appended as it stands after the id condition. ReceID 40 with SQLEx " And
            // IsDelete=0" gives " And ReceID=40 And IsDelete=0".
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
