/*
 * Turns the TbHSPRFeesConSignDetail entity in Item into a DbParamters object for the stored
 * procedure that the DbParamtersEnum argument selects. A caller sets or replaces Item and then
 * calls SQLParamters for each operation. The Filter and GetMaxNum cases first add an SQLEx string
 * from GetFilterFields, which combines RecdID with Item.SQLEx. The shared field parameters are
 * then added after the switch for every Type.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Charges;

using RuleDataAchieve;

namespace RuleDataAchieve.Charges
{             
    ///<summary>
    ///楼盘收费冻结明细数据层规则
    ///</summary>  
    public class RDAHSPRFeesConSignDetail
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly rather than through the
        /// property.
        /// </summary>
        private DBComTables.Charges.TbHSPRFeesConSignDetail mItem;
        public RDAHSPRFeesConSignDetail()
        {
            // Gives Item a non-null starting entity, so its fields can be read before a caller
            // supplies one.
            Item = new DBComTables.Charges.TbHSPRFeesConSignDetail();
        }
        /// <summary>
        /// 操作实体（对象）
        /// </summary>
        public DBComTables.Charges.TbHSPRFeesConSignDetail Item
        {
            get { return mItem; }
            // A null assignment is not rejected, but any later SQLParamters call then fails with a
            // NullReferenceException.
            set { mItem = value; }
        }        

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {			
            System.Text.StringBuilder SQLString = new System.Text.StringBuilder("");
			DbParamters parameters = new DbParamters();	
			string FilterFields="";
			// UpdateState, and enum values with no case here, set no CommandText or name list;
			// only the shared parameters are added for them.
			switch (Type)
			{
				case DbParamtersEnum.Insert :
					parameters.CommandText = "Proc_HSPR_FeesConSignDetail_Insert";
					parameters.CommandType = CommandType.StoredProcedure;
					// Insert and Update list the same 14 names starting with RecdID, and each of
					// them has a matching Add call after the switch.
					parameters.ProcParamters="@RecdID,@CommID,@CostID,@CustID,@RoomID,@FeesID,@ReceID,@ChargeMode,@AccountWay,@ChargeAmount,@LateFeeAmount,@ChargeDate,@FeesMemo,@IsDelete";
					break;
				case DbParamtersEnum.Update :
					parameters.CommandText = "Proc_HSPR_FeesConSignDetail_Update";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters="@RecdID,@CommID,@CostID,@CustID,@RoomID,@FeesID,@ReceID,@ChargeMode,@AccountWay,@ChargeAmount,@LateFeeAmount,@ChargeDate,@FeesMemo,@IsDelete";
					break;
				case DbParamtersEnum.Delete :
					parameters.CommandText = "Proc_HSPR_FeesConSignDetail_Delete";
					parameters.CommandType = CommandType.StoredProcedure;
					// Delete lists only RecdID.
					parameters.ProcParamters="@RecdID";
					break;
				case DbParamtersEnum.Filter:
					parameters.CommandText = "Proc_HSPR_FeesConSignDetail_Filter";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters="@SQLEx";
					// For example, RecdID 7 and SQLEx " And FeesID=9" give " And RecdID=7  And
					// FeesID=9", which is sent as SQLEx.
					FilterFields=GetFilterFields();
					parameters.Add("SQLEx", FilterFields,1000);
					break;
				case DbParamtersEnum.GetMaxNum:
					parameters.CommandText = "Proc_HSPR_FeesConSignDetail_GetMaxNum";
					parameters.CommandType = CommandType.StoredProcedure;
					// GetMaxNum lists @CommID before @SQLEx. CommID is filled from Item after the
					// switch, like the other fields.
					parameters.ProcParamters="@CommID,@SQLEx";
					FilterFields=GetFilterFields();
					parameters.Add("SQLEx", FilterFields,1000);
					break;	
				case DbParamtersEnum.UpdateState :
					break;
				
			}
			//参数
			parameters.Add("RecdID",Item.RecdID,SqlDbType.BigInt); 
			parameters.Add("CommID",Item.CommID,SqlDbType.Int); 
			parameters.Add("CostID",Item.CostID,SqlDbType.BigInt); 
			parameters.Add("CustID",Item.CustID,SqlDbType.BigInt); 
			parameters.Add("RoomID",Item.RoomID,SqlDbType.BigInt); 
			parameters.Add("FeesID",Item.FeesID,SqlDbType.BigInt); 
			parameters.Add("ReceID",Item.ReceID,SqlDbType.BigInt); 
			parameters.Add("ChargeMode",Item.ChargeMode,20); 
			parameters.Add("AccountWay",Item.AccountWay,SqlDbType.SmallInt); 
			parameters.Add("ChargeAmount",Item.ChargeAmount,SqlDbType.Decimal); 
			parameters.Add("LateFeeAmount",Item.LateFeeAmount,SqlDbType.Decimal); 
			parameters.Add("ChargeDate",Item.ChargeDate,SqlDbType.DateTime); 
			parameters.Add("FeesMemo",Item.FeesMemo,30); 
			parameters.Add("IsDelete",Item.IsDelete,SqlDbType.SmallInt); 					
			return parameters;
        }

        /// <summary>
        /// 过滤对象中的值
        /// </summary>
        /// <returns>过滤条件</returns>
        private string GetFilterFields()
        {
      		System.Text.StringBuilder FilterString = new System.Text.StringBuilder("");
            // Zero counts as "no RecdID given" and adds nothing. A nonzero value is written
            // unquoted, with a trailing space.
            if (mItem.RecdID != 0)
            {
                FilterString.Append(" And RecdID="+ mItem.RecdID.ToString()+ " ");
            }
		   // SQLEx follows the key condition with no separator added, so it supplies its own
		   // leading " And" and spacing. When RecdID is 0 and SQLEx is null, the result is empty.
		   if (mItem.SQLEx!=null)
            {
			   FilterString.Append(mItem.SQLEx.ToString());
            }
            return FilterString.ToString();
        }
    }
}
