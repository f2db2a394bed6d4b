/*
 * Turns one TbHostelPersonnelType record held in Item into a DbParamters object for the personnel
 * type procedures. SQLParamters picks the procedure and its parameter-name list by operation, then
 * always adds the eight type fields. Filter adds an SQLEx text from GetFilterFields, which
 * combines a PersonTypeId condition with the record's own SQLEx.
 */
using System;
using System.Linq;
using System.Text;

using KernelDev.DataAccess;
using DBComTables.Hostel;

namespace RuleDataAchieve.Hostel
{
    public class RDAHostelPersonnelType
    {
        /// <summary>
        /// Backing field for Item. The constructor sets it to an empty TbHostelPersonnelType.
        /// </summary>
        private TbHostelPersonnelType mItem = null;
        
        public   RDAHostelPersonnelType()
        {
       	 	Item = new TbHostelPersonnelType();
        }

        public TbHostelPersonnelType Item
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

            // UpdateState and any unlisted value set no CommandText, so only the field parameters
            // are returned.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myDbParamters.CommandText = "Proc_Hostel_PersonnelType_Insert";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@PersonTypeId,@CommID,@PersonTypeCode,@PersonTypeSign,@PersonTypeName,@OrderId,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    myDbParamters.CommandText = "Proc_Hostel_PersonnelType_Update";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@PersonTypeId,@CommID,@PersonTypeCode,@PersonTypeSign,@PersonTypeName,@OrderId,@Memo,@IsDelete";
                    break;
                // Delete names only @PersonTypeId, even though every field is still added below.
                case DbParamtersEnum.Delete:
                    myDbParamters.CommandText = "Proc_Hostel_PersonnelType_Delete";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@PersonTypeId";
                    break;
                case DbParamtersEnum.Filter:
                    myDbParamters.CommandText = "Proc_Hostel_PersonnelType_Filter";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@SQLEx";
                    strFilterFields = GetFilterFields();   
                    myDbParamters.Add("SQLEx", strFilterFields , 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

			// Runs for every operation. Ids, OrderId and IsDelete use SqlDbType overloads, and the
			// code, sign, name and memo text use the numeric overload.
			myDbParamters.Add ("PersonTypeId", Item.PersonTypeId , System.Data.SqlDbType.BigInt );
			myDbParamters.Add ("CommID", Item.CommID , System.Data.SqlDbType.Int );
			myDbParamters.Add ("PersonTypeCode", Item.PersonTypeCode , 20 );
			myDbParamters.Add ("PersonTypeSign", Item.PersonTypeSign , 20 );
			myDbParamters.Add ("PersonTypeName", Item.PersonTypeName , 50 );
			myDbParamters.Add ("OrderId", Item.OrderId , System.Data.SqlDbType.Int );
			myDbParamters.Add ("Memo", Item.Memo , 1000 );
			myDbParamters.Add ("IsDelete", Item.IsDelete , System.Data.SqlDbType.Int );

			return myDbParamters;
        }

        /// <summary>
        /// 获取Filter 实体的存储过程的过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder _SB = new StringBuilder("");
            // A PersonTypeId of 0 adds no condition. The column carries the
            // Tb_Hostel_PersonnelType prefix, so id 5 gives " And
            // Tb_Hostel_PersonnelType.PersonTypeId='5'".
            if (mItem.PersonTypeId != 0)
            {
                _SB.Append(" And Tb_Hostel_PersonnelType.PersonTypeId='" + mItem.PersonTypeId.ToString() + "'");
            }   
            
            // SQLEx is appended after the id condition without any separator. With id 0 and SQLEx
            // null the result is an empty string.
            if(mItem.SQLEx != null)
            {
            	 _SB.Append(mItem.SQLEx.ToString());
            }         

            return _SB.ToString();
        }

    }
}
