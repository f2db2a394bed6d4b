/*
 * Turns one TbHostelPersonnelOrganize record held in Item into a DbParamters object for the
 * organisation procedures. Besides insert, update, delete and filter, SQLParamters supports
 * GetTreeNodeMaxChildNum. That case treats OrganizeCode as a tree path in which each level adds
 * four characters and selects the direct children of the current code. Filter uses
 * GetFilterFields, which matches OrganizeCode exactly and appends the record's SQLEx. After the
 * switch the six organisation fields are always added.
 */
using System;
using System.Linq;
using System.Text;

using KernelDev.DataAccess;
using DBComTables.Hostel;

namespace RuleDataAchieve.Hostel
{
    public class RDAHostelPersonnelOrganize
    {
        /// <summary>
        /// Backing field for Item. It is set to an empty record by the constructor.
        /// </summary>
        private TbHostelPersonnelOrganize mItem = null;
        
        public   RDAHostelPersonnelOrganize()
        {
       	 	Item = new TbHostelPersonnelOrganize();
        }

        public TbHostelPersonnelOrganize Item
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
			StringBuilder _SBChild  = new StringBuilder("");
			DbParamters myDbParamters = new DbParamters();
			string strFilterFields ="";
			int intLeftBit = 0;
			int intCode = 0;


			// intLeftBit is the length of the current OrganizeCode, or 0 when it is null. It is
			// worked out before the switch, but only GetTreeNodeMaxChildNum reads it.
			if(Item.OrganizeCode  == null)
			{
				intLeftBit = 0;
			}
			else
			{
				intLeftBit = Item.OrganizeCode.Length ;
			}           

            // UpdateState and any unlisted value set no CommandText, so only the field parameters
            // are returned.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myDbParamters.CommandText = "Proc_Hostel_PersonnelOrganize_Insert";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@OrganizeCode,@CommID,@OrganizeName,@IsUse,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    myDbParamters.CommandText = "Proc_Hostel_PersonnelOrganize_Update";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@OrganizeCode,@CommID,@OrganizeName,@IsUse,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    myDbParamters.CommandText = "Proc_Hostel_PersonnelOrganize_Delete";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@OrganizeCode";
                    break;
                case DbParamtersEnum.Filter:
                    myDbParamters.CommandText = "Proc_Hostel_PersonnelOrganize_Filter";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@SQLEx";
                    strFilterFields = GetFilterFields();   
                    myDbParamters.Add("SQLEx", strFilterFields , 1000);
                    break;
                case DbParamtersEnum.GetTreeNodeMaxChildNum:
                    myDbParamters.CommandText = "Proc_Hostel_PersonnelOrganize_GetMaxChildNum";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@SQLEx";

                    // A child code is four characters longer than its parent. For OrganizeCode
                    // "0001", intLeftBit is 4 and intCode is 8, so the text matches codes whose
                    // first four characters are 0001 and whose length is 8.
                    intCode = intLeftBit + 4 ;
                    // When OrganizeCode is null, the concatenation inserts an empty string, so the
                    // text compares a zero-length SUBSTRING with '' and length 4, which selects
                    // the four-character top-level codes. Quotes in the code are doubled before it
                    // is inserted.
                    strFilterFields = " And (SUBSTRING(OrganizeCode,1,"+ intLeftBit.ToString()+ ") = '"+(Item.OrganizeCode == null ? null : Item.OrganizeCode.Replace("'", "''"))+"') AND (LEN(OrganizeCode) = "+ intCode.ToString()+")";                    
                    _SBChild.Append(strFilterFields);                    
                    // This case builds its text directly and does not call GetFilterFields, so
                    // Item.SQLEx is not included here.
                    myDbParamters.Add("SQLEx", _SBChild.ToString(), 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

			// Runs for every operation. OrganizeName and Memo use the numeric overload, and IsUse
			// and IsDelete are sent as Int.
			myDbParamters.Add ("OrganizeCode", Item.OrganizeCode , 100 );
			myDbParamters.Add ("CommID", Item.CommID , System.Data.SqlDbType.Int );
			myDbParamters.Add ("OrganizeName", Item.OrganizeName , 100 );
			myDbParamters.Add ("IsUse", Item.IsUse , System.Data.SqlDbType.Int );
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
            // A null OrganizeCode adds no condition, while any other value must match exactly,
            // with single quotes doubled. Code "0001" gives " And OrganizeCode='0001'".
            if (mItem.OrganizeCode != null)
            {
                _SB.Append(" And OrganizeCode='" + mItem.OrganizeCode.ToString().Replace("'", "''") + "'");
            }   
            
            if(mItem.SQLEx != null)
            {
            	 _SB.Append(mItem.SQLEx.ToString());
            }         

            return _SB.ToString();
        }

    }
}
