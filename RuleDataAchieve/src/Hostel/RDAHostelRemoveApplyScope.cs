/*
 * Turns one TbHostelRemoveApplyScope record held in Item into a DbParamters object for the removal
 * scope procedures. A caller fills Item and calls SQLParamters with an operation. The switch sets
 * the procedure and its parameter-name list, and the block after it adds all fifteen fields. For
 * Filter, GetFilterFields supplies an SQLEx text made of a ScopeID condition followed by the
 * record's own SQLEx.
 */
using System;
using System.Linq;
using System.Text;

using KernelDev.DataAccess;
using DBComTables.Hostel;

namespace RuleDataAchieve.Hostel
{
    public class RDAHostelRemoveApplyScope
    {
        /// <summary>
        /// Backing field for Item. The constructor sets it to an empty record, and every
        /// SQLParamters call reads it as it currently stands.
        /// </summary>
        private TbHostelRemoveApplyScope mItem = null;
        
        public   RDAHostelRemoveApplyScope()
        {
       	 	Item = new TbHostelRemoveApplyScope();
        }

        public TbHostelRemoveApplyScope Item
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
        /// 生成各种操作的SQL参数存储
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
			StringBuilder _SB  = new StringBuilder("");
			DbParamters myDbParamters = new DbParamters();
			string strFilterFields ="";

            // UpdateState and any unlisted value set no CommandText or ProcParamters, so only the
            // field parameters are returned.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myDbParamters.CommandText = "Proc_Hostel_RemoveApplyScope_Insert";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@ScopeID,@CommID,@ApplyID,@CustID,@BedTypeID,@PreRemoveDate,@ReasonCode,@Memo,@AuditState,@IsArrange,@ArrangeUserCode,@ArrangeDate,@AuditDate,@AuditUserCode,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    myDbParamters.CommandText = "Proc_Hostel_RemoveApplyScope_Update";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@ScopeID,@CommID,@ApplyID,@CustID,@BedTypeID,@PreRemoveDate,@ReasonCode,@Memo,@AuditState,@IsArrange,@ArrangeUserCode,@ArrangeDate,@AuditDate,@AuditUserCode,@IsDelete";
                    break;
                // Delete lists CommID, ScopeID and ApplyID in that order, unlike the order Insert
                // and Update use.
                case DbParamtersEnum.Delete:
                    myDbParamters.CommandText = "Proc_Hostel_RemoveApplyScope_Delete";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@CommID,@ScopeID,@ApplyID";
                    break;
                case DbParamtersEnum.Filter:
                    myDbParamters.CommandText = "Proc_Hostel_RemoveApplyScope_Filter";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@SQLEx";
                    // Filter lists only @SQLEx, but the fifteen field parameters are still added
                    // afterwards.
                    strFilterFields = GetFilterFields();   
                    myDbParamters.Add("SQLEx", strFilterFields , 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

			// Runs for every operation. Ids, flags and dates use SqlDbType overloads, while
			// ReasonCode, Memo, ArrangeUserCode and AuditUserCode use the numeric overload.
			// AuditUserCode is given 50 here, where ArrangeUserCode is given 20.
			myDbParamters.Add ("ScopeID", Item.ScopeID , System.Data.SqlDbType.BigInt );
			myDbParamters.Add ("CommID", Item.CommID , System.Data.SqlDbType.Int );
			myDbParamters.Add ("ApplyID", Item.ApplyID , System.Data.SqlDbType.BigInt );
			myDbParamters.Add ("CustID", Item.CustID , System.Data.SqlDbType.BigInt );
			myDbParamters.Add ("BedTypeID", Item.BedTypeID , System.Data.SqlDbType.BigInt );
			myDbParamters.Add ("PreRemoveDate", Item.PreRemoveDate , System.Data.SqlDbType.DateTime );
			myDbParamters.Add ("ReasonCode", Item.ReasonCode , 20 );
			myDbParamters.Add ("Memo", Item.Memo , 200 );
			myDbParamters.Add ("AuditState", Item.AuditState , System.Data.SqlDbType.SmallInt );
			myDbParamters.Add ("IsArrange", Item.IsArrange , System.Data.SqlDbType.SmallInt );
			myDbParamters.Add ("ArrangeUserCode", Item.ArrangeUserCode , 20 );
			myDbParamters.Add ("ArrangeDate", Item.ArrangeDate , System.Data.SqlDbType.DateTime );
			myDbParamters.Add ("AuditDate", Item.AuditDate , System.Data.SqlDbType.DateTime );
			myDbParamters.Add ("AuditUserCode", Item.AuditUserCode , 50 );
			myDbParamters.Add ("IsDelete", Item.IsDelete , System.Data.SqlDbType.SmallInt );

			return myDbParamters;
        }

        /// <summary>
        /// 获取Filter 实体的存储过程的过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder _SB = new StringBuilder("");
            // A ScopeID of 0 adds no condition. ScopeID 8 with a null SQLEx gives " And
            // ScopeID='8'", with the number inside quotes.
            if (mItem.ScopeID != 0)
            {
                _SB.Append(" And ScopeID='" + mItem.ScopeID.ToString() + "'");
            }   
            
            // SQLEx follows the id condition with nothing between them, so any extra text it holds
            // must begin with its own And.
            if(mItem.SQLEx != null)
            {
            	 _SB.Append(mItem.SQLEx.ToString());
            }         

            return _SB.ToString();
        }

    }
}
