/*
 * Builds DbParamters for two stored procedures over the TbHSPRFeesDailyCorpCommiss entity in Item,
 * selected by the DbParamtersEnum value given to SQLParamters. Filter sends an SQLEx text that
 * GetFilterFields builds from DailyID and Item.SQLEx. DeleteMain lists CommID and UserCode. After
 * the switch, the same 22 Item fields are added for every Type, so Item needs its values set
 * before the call.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Charges;

using RuleDataAchieve;

namespace RuleDataAchieve.Charges
{             
    ///<summary>
    ///物业公司往来数据层规则
    ///</summary>  
    public class RDAHSPRFeesDailyCorpCommiss
    {
        /// <summary>
        /// Backing store for Item, read directly by GetFilterFields.
        /// </summary>
        private DBComTables.Charges.TbHSPRFeesDailyCorpCommiss mItem;
        public RDAHSPRFeesDailyCorpCommiss()
        {
            // Provides a non-null entity from construction, so SQLParamters can read fields before
            // any assignment.
            Item = new DBComTables.Charges.TbHSPRFeesDailyCorpCommiss();
        }
        /// <summary>
        /// 操作实体（对象）
        /// </summary>
        public DBComTables.Charges.TbHSPRFeesDailyCorpCommiss Item
        {
            get { return mItem; }
            // Not null-checked. A null Item makes SQLParamters throw a NullReferenceException.
            set { mItem = value; }
        }        

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {			
            System.Text.StringBuilder SQLString = new System.Text.StringBuilder("");
			DbParamters parameters = new DbParamters();	
			string FilterFields="";
			// Only Filter and DeleteMain are handled. Any other value, such as Insert or
			// GetMaxNum, produces an object with no CommandText set here, holding just the shared
			// parameters.
			switch (Type)
			{
				case DbParamtersEnum.Filter:
					parameters.CommandText = "Proc_HSPR_FeesDailyCorpCommiss_Filter";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters="@SQLEx";
					// For example, DailyID 3 with SQLEx null gives " And DailyID=3 ", and DailyID
					// 0 with SQLEx null gives an empty string.
					FilterFields=GetFilterFields();
					parameters.Add("SQLEx", FilterFields,1000);
					break;
				case DbParamtersEnum.DeleteMain :
					parameters.CommandText = "Proc_HSPR_FeesDailyCorpCommiss_DeleteMain";
					parameters.CommandType = CommandType.StoredProcedure;
					// CommID and UserCode come from Item through the shared Add calls after the
					// switch, not from this case.
					parameters.ProcParamters="@CommID,@UserCode";
					break;							
				
			}
			//参数
			parameters.Add("DailyID",Item.DailyID,SqlDbType.BigInt); 
			parameters.Add("CommID",Item.CommID,SqlDbType.Int); 
			parameters.Add("StartDate",Item.StartDate,SqlDbType.DateTime); 
			parameters.Add("EndDate",Item.EndDate,SqlDbType.DateTime); 
			parameters.Add("CostID",Item.CostID,SqlDbType.BigInt); 
			parameters.Add("Period",Item.Period,20); 
			parameters.Add("ChargeAmount",Item.ChargeAmount,SqlDbType.Decimal); 
			parameters.Add("PrecAmount",Item.PrecAmount,SqlDbType.Decimal); 
			parameters.Add("RefundAmount",Item.RefundAmount,SqlDbType.Decimal); 
			parameters.Add("TotelAmount",Item.TotelAmount,SqlDbType.Decimal); 
			parameters.Add("AccountWay",Item.AccountWay,SqlDbType.SmallInt); 
			parameters.Add("ChargeMode",Item.ChargeMode,20); 
			parameters.Add("UserCode",Item.UserCode,20); 
			parameters.Add("DailyType",Item.DailyType,SqlDbType.SmallInt); 
			parameters.Add("CustTypeID",Item.CustTypeID,SqlDbType.BigInt); 
			parameters.Add("ChargeTypeID",Item.ChargeTypeID,SqlDbType.BigInt); 
			parameters.Add("BeforePrecAmount",Item.BeforePrecAmount,SqlDbType.Decimal); 
			parameters.Add("CurrPrecAmount",Item.CurrPrecAmount,SqlDbType.Decimal); 
			parameters.Add("RefundPrecAmount",Item.RefundPrecAmount,SqlDbType.Decimal); 
			parameters.Add("AfterPrecAmount",Item.AfterPrecAmount,SqlDbType.Decimal); 
			parameters.Add("PerSurplusAmount",Item.PerSurplusAmount,SqlDbType.Decimal); 
			parameters.Add("ExpenseAmount",Item.ExpenseAmount,SqlDbType.Decimal); 					
			return parameters;
        }

        /// <summary>
        /// 过滤对象中的值
        /// </summary>
        /// <returns>过滤条件</returns>
        private string GetFilterFields()
        {
      		System.Text.StringBuilder FilterString = new System.Text.StringBuilder("");
            // Zero is treated as "no DailyID" and adds nothing. Otherwise the value is written as
            // a bare number followed by a space.
            if (mItem.DailyID != 0)
            {
                FilterString.Append(" And DailyID="+ mItem.DailyID.ToString()+ " ");
            }
		   // SQLEx is appended after the key condition without any joining text, so its own
		   // leading " And" is what connects the two.
		   if (mItem.SQLEx!=null)
            {
			   FilterString.Append(mItem.SQLEx.ToString());
            }
            return FilterString.ToString();
        }
    }
}
