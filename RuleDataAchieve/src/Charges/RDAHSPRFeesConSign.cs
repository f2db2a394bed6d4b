/*
 * Builds the stored-procedure call for the TbHSPRFeesConSign entity held in Item, choosing the
 * procedure by the DbParamtersEnum value passed to SQLParamters. The constructor gives Item an
 * empty entity, and a caller fills in or replaces it before each call. The switch sets the
 * procedure name and its @-name list, and the Filter and GetMaxNum cases also add an SQLEx string
 * that GetFilterFields builds from ReceID and Item.SQLEx. After the switch, the same fixed set of
 * Item fields is added as parameters whichever case ran, so the result depends on both the Type
 * and Item's current values.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Charges;

using RuleDataAchieve;

namespace RuleDataAchieve.Charges
{             
    ///<summary>
    ///楼盘收费冻结数据层规则
    ///</summary>  
    public class RDAHSPRFeesConSign
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads this field directly, so it always sees
        /// whatever entity was last assigned through the property.
        /// </summary>
        private DBComTables.Charges.TbHSPRFeesConSign mItem;
        /// <summary>
        /// Starts with an empty entity so that Item is not null before a caller assigns one.
        /// </summary>
        public RDAHSPRFeesConSign()
        {
            Item = new DBComTables.Charges.TbHSPRFeesConSign();
        }
        /// <summary>
        /// 操作实体（对象）
        /// </summary>
        public DBComTables.Charges.TbHSPRFeesConSign Item
        {
            get { return mItem; }
            // Any value is accepted, null included. With a null Item, SQLParamters throws a
            // NullReferenceException at its first field read.
            set { mItem = value; }
        }        

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {			
            System.Text.StringBuilder SQLString = new System.Text.StringBuilder("");
			DbParamters parameters = new DbParamters();	
			string FilterFields="";
			// Each case sets CommandText, CommandType and the comma-separated @-name list.
			// UpdateState, and any enum value with no case here, sets none of these and gets only
			// the shared parameters added after the switch.
			switch (Type)
			{
				case DbParamtersEnum.Insert :
					parameters.CommandText = "Proc_HSPR_FeesConSign_Insert";
					parameters.CommandType = CommandType.StoredProcedure;
					// Insert and Update name the same 26 parameters in the same order, starting
					// with ReceID.
					parameters.ProcParamters="@ReceID,@CommID,@CustID,@RoomID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@PerSurplus,@SurplusAmount,@PrecAmount,@PaidAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@RenderType,@RenderCustID,@BillTypeID";
					break;
				case DbParamtersEnum.Update :
					parameters.CommandText = "Proc_HSPR_FeesConSign_Update";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters="@ReceID,@CommID,@CustID,@RoomID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@PerSurplus,@SurplusAmount,@PrecAmount,@PaidAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@RenderType,@RenderCustID,@BillTypeID";
					break;
				case DbParamtersEnum.Delete :
					parameters.CommandText = "Proc_HSPR_FeesConSign_Delete";
					parameters.CommandType = CommandType.StoredProcedure;
					// The list for Delete names only ReceID, so that is the only Item field it
					// refers to.
					parameters.ProcParamters="@ReceID";
					break;
				case DbParamtersEnum.Filter:
					parameters.CommandText = "Proc_HSPR_FeesConSign_Filter";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters="@SQLEx";
					// The filter text is added before the shared parameters. For example, ReceID
					// 42 with SQLEx " And CommID=3" gives " And ReceID= 42  And CommID=3".
					FilterFields=GetFilterFields();
					parameters.Add("SQLEx", FilterFields,1000);
					break;
				case DbParamtersEnum.GetMaxNum:
					parameters.CommandText = "Proc_HSPR_FeesConSign_GetMaxNum";
					parameters.CommandType = CommandType.StoredProcedure;
					// GetMaxNum names @CommID ahead of @SQLEx. The CommID value comes from the
					// shared Add calls after the switch, not from this case.
					parameters.ProcParamters="@CommID,@SQLEx";
					FilterFields=GetFilterFields();
					parameters.Add("SQLEx", FilterFields,1000);
					break;	
				case DbParamtersEnum.UpdateState :
					break;
				
			}
			//参数
			parameters.Add("ReceID",Item.ReceID,SqlDbType.BigInt);
			parameters.Add("CommID",Item.CommID,SqlDbType.Int); 
			parameters.Add("CustID",Item.CustID,SqlDbType.BigInt); 
			parameters.Add("RoomID",Item.RoomID,SqlDbType.BigInt); 
			parameters.Add("BillsSign",Item.BillsSign,20); 
			parameters.Add("PrintTimes",Item.PrintTimes,SqlDbType.Int); 
			parameters.Add("BillsDate",Item.BillsDate,SqlDbType.DateTime); 
			parameters.Add("UserCode",Item.UserCode,20); 
			parameters.Add("ChargeMode",Item.ChargeMode,20); 
			parameters.Add("AccountWay",Item.AccountWay,SqlDbType.SmallInt); 
			parameters.Add("ReceMemo",Item.ReceMemo,500); 
			parameters.Add("PerSurplus",Item.PerSurplus,SqlDbType.Decimal); 
			parameters.Add("SurplusAmount",Item.SurplusAmount,SqlDbType.Decimal); 
			parameters.Add("PrecAmount",Item.PrecAmount,SqlDbType.Decimal); 
			parameters.Add("PaidAmount",Item.PaidAmount,SqlDbType.Decimal); 
			parameters.Add("IsDelete",Item.IsDelete,SqlDbType.SmallInt); 
			parameters.Add("UseRepID",Item.UseRepID,SqlDbType.BigInt); 
			parameters.Add("InvoiceBill",Item.InvoiceBill,20); 
			parameters.Add("InvoiceUnit",Item.InvoiceUnit,100); 
			parameters.Add("RemitterUnit",Item.RemitterUnit,100); 
			parameters.Add("BankName",Item.BankName,50); 
			parameters.Add("BankAccount",Item.BankAccount,30); 
			parameters.Add("ChequeBill",Item.ChequeBill,30); 			
			parameters.Add("RenderType",Item.RenderType,SqlDbType.SmallInt); 
			parameters.Add("RenderCustID",Item.RenderCustID,SqlDbType.BigInt); 
			parameters.Add("BillTypeID",Item.BillTypeID,SqlDbType.BigInt); 
			parameters.Add("Rowdata",Item.Rowdata,SqlDbType.NText); 	
			parameters.Add("CommandData",Item.CommandData,SqlDbType.NText); 	
						
			return parameters;
        }

        /// <summary>
        /// 过滤对象中的值
        /// </summary>
        /// <returns>过滤条件</returns>
        private string GetFilterFields()
        {
      		System.Text.StringBuilder FilterString = new System.Text.StringBuilder("");
            // A ReceID of 0 adds no key condition. Any other value is written into the text as a
            // plain number followed by a space.
            if (mItem.ReceID != 0)
            {
                FilterString.Append(" And ReceID= "+ mItem.ReceID.ToString()+ " ");
            }
		   // SQLEx is appended exactly as given, with nothing inserted before it, so it must carry
		   // its own leading connector and spacing. With ReceID 0 and SQLEx null, the result is an
		   // empty string.
		   if (mItem.SQLEx!=null)
            {
			   FilterString.Append(mItem.SQLEx.ToString());
            }
            return FilterString.ToString();
        }
    }
}
