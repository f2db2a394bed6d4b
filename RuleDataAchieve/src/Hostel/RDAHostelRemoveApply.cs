/*
 * Turns one TbHostelRemoveApply record held in Item into a DbParamters object for the removal
 * application procedures. SQLParamters chooses the procedure by operation and then always adds the
 * six application fields. Filter and GetMaxNum both take their SQLEx text from GetFilterFields,
 * which joins an ApplyID condition with the record's own SQLEx. GetMaxNum also lists @CommID,
 * whose value comes from the shared field block.
 */
using System;
using System.Linq;
using System.Text;

using KernelDev.DataAccess;
using DBComTables.Hostel;

namespace RuleDataAchieve.Hostel
{
    public class RDAHostelRemoveApply
    {
        /// <summary>
        /// Backing field for Item. It starts as an empty record set by the constructor.
        /// </summary>
        private TbHostelRemoveApply mItem = null;
        
        public   RDAHostelRemoveApply()
        {
       	 	Item = new TbHostelRemoveApply();
        }

        public TbHostelRemoveApply Item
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

            // UpdateState and any unlisted value set no CommandText, so the result holds only
            // field parameters.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myDbParamters.CommandText = "Proc_Hostel_RemoveApply_Insert";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@ApplyID,@CommID,@ApplySign,@ApplyUserCode,@ApplyDate,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    myDbParamters.CommandText = "Proc_Hostel_RemoveApply_Update";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@ApplyID,@CommID,@ApplySign,@ApplyUserCode,@ApplyDate,@IsDelete";
                    break;
                // Delete names only @ApplyID.
                case DbParamtersEnum.Delete:
                    myDbParamters.CommandText = "Proc_Hostel_RemoveApply_Delete";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@ApplyID";
                    break;
                case DbParamtersEnum.Filter:
                    myDbParamters.CommandText = "Proc_Hostel_RemoveApply_Filter";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@SQLEx";
                    strFilterFields = GetFilterFields();   
                    myDbParamters.Add("SQLEx", strFilterFields , 1000);
                    break;
                 // GetMaxNum builds the same SQLEx text as Filter, so a nonzero ApplyID on Item
                 // narrows it too. Its @CommID is not added here; it comes from the Add for CommID
                 // after the switch.
                 case DbParamtersEnum.GetMaxNum:
                    myDbParamters.CommandText = "Proc_Hostel_RemoveApply_GetMaxNum";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@CommID,@SQLEx";
                    strFilterFields = GetFilterFields();   
                    myDbParamters.Add("SQLEx", strFilterFields , 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

			// Added after the switch for every operation, so Filter and GetMaxNum results also
			// carry all six fields. ApplySign and ApplyUserCode use the numeric overload.
			myDbParamters.Add ("ApplyID", Item.ApplyID , System.Data.SqlDbType.BigInt );
			myDbParamters.Add ("CommID", Item.CommID , System.Data.SqlDbType.Int );
			myDbParamters.Add ("ApplySign", Item.ApplySign , 20 );
			myDbParamters.Add ("ApplyUserCode", Item.ApplyUserCode , 20 );
			myDbParamters.Add ("ApplyDate", Item.ApplyDate , System.Data.SqlDbType.DateTime );
			myDbParamters.Add ("IsDelete", Item.IsDelete , System.Data.SqlDbType.SmallInt );

			return myDbParamters;
        }

        /// <summary>
        /// 获取Filter 实体的存储过程的过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder _SB = new StringBuilder("");
            // An ApplyID of 0 adds no condition. ApplyID 12 with SQLEx " And CommID=5" gives " And
            // ApplyID='12' And CommID=5".
            if (mItem.ApplyID != 0)
            {
                _SB.Append(" And ApplyID='" + mItem.ApplyID.ToString() + "'");
            }   
            
            // SQLEx is appended unchanged after the id condition, and when both are absent the
            // method returns an empty string.
            if(mItem.SQLEx != null)
            {
            	 _SB.Append(mItem.SQLEx.ToString());
            }         

            return _SB.ToString();
        }

    }
}
