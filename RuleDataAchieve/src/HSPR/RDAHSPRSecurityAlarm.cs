/*
 * Turns one security alarm record held in Item into a DbParamters object for the matching stored
 * procedure. A caller fills or replaces Item, then calls SQLParamters with an operation kind. The
 * switch sets the procedure name and its comma-separated list of parameter names, and the Filter
 * case also asks GetFilterFields for a condition string built from the same Item. After the
 * switch, every field of Item is added as a parameter whatever the operation, so the returned
 * object carries the whole record each time.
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
    /// Security安全报警信息
    /// </summary>
    public class RDAHSPRSecurityAlarm
    {
        /// <summary>
        /// Backing field for Item; GetFilterFields reads it directly, so assigning a new Item
        /// changes what the next SQLParamters call produces.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRSecurityAlarm mItem;

        /// <summary>
        /// Starts with an empty entity so that SQLParamters and GetFilterFields can read fields
        /// before a caller supplies a record.
        /// </summary>
        public RDAHSPRSecurityAlarm()
        {
            Item = new TbHSPRSecurityAlarm();
        }

        /// <summary>
        /// 实体
        /// </summary>
        public TbHSPRSecurityAlarm Item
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
                    list.CommandText = "Proc_HSPR_SecurityAlarm_Insert";
                    list.CommandType = CommandType.StoredProcedure;
                    // Insert leaves out @AlarmID, while Update starts with it and Delete names
                    // nothing else.
                    list.ProcParamters = "@CommID,@AlarmMan,@AlarmManSex,@AlarmManAge,@AlarmManPaperSign,@AlarmManTel,@AlarmManAddr,@AlarmDate,@CasesContent,@DisposalContent,@BriefingContent,@Watch,@DealMan,@AlarmMemo,@IsDelete";                    
                    break;
                case DbParamtersEnum.Update:
                    list.CommandText = "Proc_HSPR_SecurityAlarm_Update";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@AlarmID,@CommID,@AlarmMan,@AlarmManSex,@AlarmManAge,@AlarmManPaperSign,@AlarmManTel,@AlarmManAddr,@AlarmDate,@CasesContent,@DisposalContent,@BriefingContent,@Watch,@DealMan,@AlarmMemo,@IsDelete";                    
                    break;                 
                case DbParamtersEnum.Delete:
                    list.CommandText = "Proc_HSPR_SecurityAlarm_Delete";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@AlarmID";
                    break;
                case DbParamtersEnum.Filter:
                    list.CommandText = "Proc_HSPR_SecurityAlarm_Filter";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@SQLEx";
                    // Filter is the only case here that adds a parameter inside the switch: the
                    // text built from AlarmID and SQLEx goes in as SQLEx with length 1000.
                    SQLEx= GetFilterFields();
                    list.Add("SQLEx", SQLEx,1000);
                    break;
            }

            // This block runs for every Type. When the value matches no case, CommandText and
            // ProcParamters stay unset but the parameters are still added. Each ProcParamters
            // string above names, in order, a subset of these names.
            list.Add("AlarmID", Item.AlarmID,SqlDbType.BigInt);
			list.Add("CommID", Item.CommID,SqlDbType.Int);
			list.Add("AlarmMan", Item.AlarmMan,20);
			list.Add("AlarmManSex", Item.AlarmManSex,10);
			list.Add("AlarmManAge", Item.AlarmManAge,20);
			list.Add("AlarmManPaperSign", Item.AlarmManPaperSign,20);
			list.Add("AlarmManTel", Item.AlarmManTel,20);
			list.Add("AlarmManAddr", Item.AlarmManAddr,50);
			// Numeric and date fields pass an explicit SqlDbType, while text fields pass a length
			// number instead, for example 1000 for the three content fields.
			list.Add("AlarmDate", Item.AlarmDate,SqlDbType.DateTime);
			list.Add("CasesContent", Item.CasesContent,1000);
			list.Add("DisposalContent", Item.DisposalContent,1000);
			list.Add("BriefingContent", Item.BriefingContent,1000);
			list.Add("Watch", Item.Watch,20);
			list.Add("DealMan", Item.DealMan,20);
			list.Add("AlarmMemo", Item.AlarmMemo,100);
			list.Add("IsDelete", Item.IsDelete,SqlDbType.SmallInt);

            return list;
        }

        private string GetFilterFields()
        {
            StringBuilder SQL = new StringBuilder("");

            // The clause is added only when AlarmID is above zero, so a fresh entity with ID 0
            // adds nothing. For example, AlarmID 42 gives " And AlarmID=42", with the value
            // unquoted.
            if (mItem.AlarmID.ToString() != null && mItem.AlarmID > 0)
            {
                SQL.Append(" And AlarmID=" + mItem.AlarmID.ToString());
            }
            // SQLEx is appended verbatim with no separator, so any leading " And " must already be
            // in it. With AlarmID 42 and SQLEx " And CommID=5" the result is " And AlarmID=42 And
            // CommID=5", and with neither set it is an empty string.
            if (mItem.SQLEx != null)
            {
                SQL.Append(mItem.SQLEx.ToString());
            }
            return SQL.ToString();
        }
    }
}
