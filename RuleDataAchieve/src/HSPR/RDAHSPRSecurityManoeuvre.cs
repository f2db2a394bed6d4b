/*
 * Builds the stored-procedure call for one security drill record kept in Item. SQLParamters
 * chooses the procedure and its parameter name list from the operation kind, then adds every field
 * of Item as a parameter. For Filter it also takes a condition string from GetFilterFields, which
 * reads the same Item, so Item has to be filled before the call.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// Security安全演练
    /// </summary>
    public class RDAHSPRSecurityManoeuvre
    {
        /// <summary>
        /// Shared by the Item property and GetFilterFields. A null assignment makes both
        /// SQLParamters and GetFilterFields throw NullReferenceException.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRSecurityManoeuvre mItem;

        /// <summary>
        /// Gives Item a blank record so a caller can set only the fields it needs.
        /// </summary>
        public RDAHSPRSecurityManoeuvre()
        {
            Item = new TbHSPRSecurityManoeuvre();
        }

        /// <summary>
        /// 实体
        /// </summary>
        public TbHSPRSecurityManoeuvre Item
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
        /// 参数
        /// </summary>
        /// <param name="Type">类别，枚举</param>
        /// <returns>参数集合</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQL = new StringBuilder("");

            DbParamters list = new DbParamters();
            string SQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    list.CommandText = "Proc_HSPR_SecurityManoeuvre_Insert";
                    list.CommandType = CommandType.StoredProcedure;
                    // The insert list has no @ManoID, and the update list adds it at the front;
                    // the remaining names follow the order of the Add calls below.
                    list.ProcParamters = "@CommID,@ManoType,@ManoName,@ManoDate,@ManoUnit,@Principal,@ManoVolume,@ManoContent,@ManoMemo,@IsDelete";                    
                    break;
                case DbParamtersEnum.Update:
                    list.CommandText = "Proc_HSPR_SecurityManoeuvre_Update";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@ManoID,@CommID,@ManoType,@ManoName,@ManoDate,@ManoUnit,@Principal,@ManoVolume,@ManoContent,@ManoMemo,@IsDelete";                    
                    break;                 
                case DbParamtersEnum.Delete:
                    list.CommandText = "Proc_HSPR_SecurityManoeuvre_Delete";
                    list.CommandType = CommandType.StoredProcedure;
                    // Delete lists only the key, but the full set of fields is still added after
                    // the switch.
                    list.ProcParamters = "@ManoID";
                    break;
                case DbParamtersEnum.Filter:
                    list.CommandText = "Proc_HSPR_SecurityManoeuvre_Filter";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@SQLEx";
                    // The condition text is computed here from ManoID and SQLEx and capped at
                    // length 1000 as a parameter.
                    SQLEx= GetFilterFields();
                    list.Add("SQLEx", SQLEx,1000);
                    break;
            }

            // Added for every operation, including a Type that matches no case, so the parameter
            // set does not depend on Type; only CommandText and ProcParamters do.
            list.Add("ManoID", Item.ManoID,SqlDbType.BigInt);
			list.Add("CommID", Item.CommID,SqlDbType.Int);
			list.Add("ManoType", Item.ManoType,20);
			list.Add("ManoName", Item.ManoName,50);
			list.Add("ManoDate", Item.ManoDate,SqlDbType.DateTime);
			list.Add("ManoUnit", Item.ManoUnit,50);
			list.Add("Principal", Item.Principal,20);
			list.Add("ManoVolume", Item.ManoVolume,1000);
			list.Add("ManoContent", Item.ManoContent,1000);
			list.Add("ManoMemo", Item.ManoMemo,1000);
			// IsDelete goes in as SmallInt, as in the alarm record, while ManoVolume and
			// ManoContent use length 1000.
			list.Add("IsDelete", Item.IsDelete,SqlDbType.SmallInt);

            return list;
        }

        private string GetFilterFields()
        {
            StringBuilder SQL = new StringBuilder("");

            // Only a positive ManoID adds a clause. For example, ManoID 7 gives " And ManoID=7",
            // while 0 or a negative value adds nothing.
            if (mItem.ManoID.ToString() != null && mItem.ManoID > 0)
            {
                SQL.Append(" And ManoID=" + mItem.ManoID.ToString());
            }
            // The extra text follows the ID clause directly; ManoID 7 with SQLEx " And CommID=3"
            // yields " And ManoID=7 And CommID=3".
            if (mItem.SQLEx != null)
            {
                SQL.Append(mItem.SQLEx.ToString());
            }
            return SQL.ToString();
        }
    }
}
