/*
 * Turns one TbHostelLiveReason record held in Item into a DbParamters object for the reason
 * procedures. SQLParamters picks the procedure and its parameter-name list by operation, then
 * always adds the five reason fields. Filter also adds an SQLEx text built by GetFilterFields from
 * ReasonCode and the record's SQLEx. GetSNum sends the same object shape but lists only CommID.
 */
using System;
using System.Linq;
using System.Text;

using KernelDev.DataAccess;
using DBComTables.Hostel;

namespace RuleDataAchieve.Hostel
{
    public class RDAHostelLiveReason
    {
        /// <summary>
        /// Backing field for Item. It is set to an empty record by the constructor and is only
        /// replaced through the Item setter.
        /// </summary>
        private TbHostelLiveReason mItem = null;
        
        public   RDAHostelLiveReason()
        {
       	 	Item = new TbHostelLiveReason();
        }

        public TbHostelLiveReason Item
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

            // UpdateState and any unlisted value leave CommandText and ProcParamters unset, so
            // only the field parameters are returned.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myDbParamters.CommandText = "Proc_Hostel_LiveReason_Insert";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@ReasonCode,@CommID,@ReasonName,@ResonSNum,@ReasonMemo";
                    break;
                case DbParamtersEnum.Update:
                    myDbParamters.CommandText = "Proc_Hostel_LiveReason_Update";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@ReasonCode,@CommID,@ReasonName,@ResonSNum,@ReasonMemo";
                    break;
                // Delete names only @ReasonCode, so the code alone identifies the row here,
                // without CommID.
                case DbParamtersEnum.Delete:
                    myDbParamters.CommandText = "Proc_Hostel_LiveReason_Delete";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@ReasonCode";
                    break;
                case DbParamtersEnum.Filter:
                    myDbParamters.CommandText = "Proc_Hostel_LiveReason_Filter";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@SQLEx";
                    strFilterFields = GetFilterFields();   
                    myDbParamters.Add("SQLEx", strFilterFields , 1000);
                    break;
                 // GetSNum lists only @CommID and adds no SQLEx. The CommID value comes from the
                 // shared block after the switch.
                 case DbParamtersEnum.GetSNum:
                    myDbParamters.CommandText = "Proc_Hostel_LiveReason_GetSNum";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@CommID";
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

			// Added for every operation, after the switch. ReasonCode, ReasonName and ReasonMemo
			// use the numeric overload, and CommID and ResonSNum use SqlDbType.Int.
			myDbParamters.Add ("ReasonCode", Item.ReasonCode , 10 );
			myDbParamters.Add ("CommID", Item.CommID , System.Data.SqlDbType.Int );
			myDbParamters.Add ("ReasonName", Item.ReasonName , 20 );
			myDbParamters.Add ("ResonSNum", Item.ResonSNum , System.Data.SqlDbType.Int );
			myDbParamters.Add ("ReasonMemo", Item.ReasonMemo , 50 );

			return myDbParamters;
        }

        /// <summary>
        /// 获取Filter 实体的存储过程的过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder _SB = new StringBuilder("");
            // ReasonCode is a string, so null rather than 0 means no condition, and an empty
            // string still adds ReasonCode=''. Single quotes are doubled, so a code of O'K yields
            // ReasonCode='O''K'.
            if (mItem.ReasonCode != null)
            {
                _SB.Append(" And ReasonCode='" + mItem.ReasonCode.ToString().Replace("'", "''") + "'");
            }   
            
            // SQLEx follows the ReasonCode condition with nothing inserted between them. With both
            // null the result is an empty string.
            if(mItem.SQLEx != null)
            {
            	 _SB.Append(mItem.SQLEx.ToString());
            }         

            return _SB.ToString();
        }

    }
}
