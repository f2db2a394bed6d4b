/*
 * Turns the TbHSPRFeesFreeze entity in Item into a DbParamters object for the stored procedure
 * that the DbParamtersEnum argument picks. Insert and Update list the same ten names, and Delete
 * lists FreezeID. Filter and GetMaxNum send only an SQLEx text, which GetFilterFields builds from
 * FreezeID and Item.SQLEx. The ten Item fields are then added whatever the Type, so a caller sets
 * Item before calling SQLParamters.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Charges;

using RuleDataAchieve;

namespace RuleDataAchieve.Charges
{             
    ///<summary>
    ///楼盘收费明细冻结数据层规则
    ///</summary>  
    public class RDAHSPRFeesFreeze
    {
        /// <summary>
        /// Backing store for Item, read directly by GetFilterFields.
        /// </summary>
        private DBComTables.Charges.TbHSPRFeesFreeze mItem;
        public RDAHSPRFeesFreeze()
        {
            // Starts Item as an empty entity, so SQLParamters has a non-null object to read.
            Item = new DBComTables.Charges.TbHSPRFeesFreeze();
        }
        /// <summary>
        /// 操作实体（对象）
        /// </summary>
        public DBComTables.Charges.TbHSPRFeesFreeze Item
        {
            get { return mItem; }
            // Null is not rejected. SQLParamters then fails when it reads the first field.
            set { mItem = value; }
        }        

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {			
            System.Text.StringBuilder SQLString = new System.Text.StringBuilder("");
			DbParamters parameters = new DbParamters();	
			string FilterFields="";
			// UpdateState, and any value without a case, leaves CommandText and the name list
			// unset, with only the shared parameters added.
			switch (Type)
			{
				case DbParamtersEnum.Insert :
					parameters.CommandText = "Proc_HSPR_FeesFreeze_Insert";
					parameters.CommandType = CommandType.StoredProcedure;
					// The Insert and Update list starts with FreezeID then CommID, while the Add
					// calls after the switch add CommID first. Each of the ten names has a
					// matching Add call.
					parameters.ProcParamters="@FreezeID,@CommID,@FeesID,@FrzUserCode,@FrzReason,@FrzDate,@UnFrzUserCode,@UnFrzReason,@UnFrzDate,@IsDelete";
					break;
				case DbParamtersEnum.Update :
					parameters.CommandText = "Proc_HSPR_FeesFreeze_Update";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters="@FreezeID,@CommID,@FeesID,@FrzUserCode,@FrzReason,@FrzDate,@UnFrzUserCode,@UnFrzReason,@UnFrzDate,@IsDelete";
					break;
				case DbParamtersEnum.Delete :
					parameters.CommandText = "Proc_HSPR_FeesFreeze_Delete";
					parameters.CommandType = CommandType.StoredProcedure;
					// Delete lists only FreezeID.
					parameters.ProcParamters="@FreezeID";
					break;
				case DbParamtersEnum.Filter:
					parameters.CommandText = "Proc_HSPR_FeesFreeze_Filter";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters="@SQLEx";
					// For example, FreezeID 6 with SQLEx " And FeesID=2" gives " And FreezeID=6
					// And FeesID=2".
					FilterFields=GetFilterFields();
					parameters.Add("SQLEx", FilterFields,1000);
					break;	
				case DbParamtersEnum.GetMaxNum:
					parameters.CommandText = "Proc_HSPR_FeesFreeze_GetMaxNum";
					parameters.CommandType = CommandType.StoredProcedure;
					// Unlike the other GetMaxNum lists in these classes, this one names only
					// @SQLEx, not @CommID.
					parameters.ProcParamters="@SQLEx";
					FilterFields=GetFilterFields();
					parameters.Add("SQLEx", FilterFields,1000);
					break;	
				case DbParamtersEnum.UpdateState :
					break;
				
			}
			//参数
			parameters.Add("CommID",Item.CommID,SqlDbType.Int); 
			parameters.Add("FreezeID",Item.FreezeID,SqlDbType.BigInt); 
			parameters.Add("FeesID",Item.FeesID,SqlDbType.BigInt); 
			parameters.Add("FrzUserCode",Item.FrzUserCode,20); 
			parameters.Add("FrzReason",Item.FrzReason,100); 
			parameters.Add("FrzDate",Item.FrzDate,SqlDbType.DateTime); 
			parameters.Add("UnFrzUserCode",Item.UnFrzUserCode,20); 
			parameters.Add("UnFrzReason",Item.UnFrzReason,100); 
			parameters.Add("UnFrzDate",Item.UnFrzDate,SqlDbType.DateTime); 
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
            // Zero means no FreezeID condition. A nonzero value is written unquoted with a
            // trailing space.
            if (mItem.FreezeID != 0)
            {
                FilterString.Append(" And FreezeID="+ mItem.FreezeID.ToString()+ " ");
            }
		   // SQLEx follows the key condition with no joining text, so it must begin with its own "
		   // And". FreezeID 0 with SQLEx null yields an empty string.
		   if (mItem.SQLEx!=null)
            {
			   FilterString.Append(mItem.SQLEx.ToString());
            }
            return FilterString.ToString();
        }
    }
}
