/*
 * Builds the stored-procedure call for a user's personal incident settings, using the record in
 * Item. SQLParamters selects the procedure and the expected parameter names for the operation. For
 * Filter it first has GetFilterFields build an SQLEx condition from Item.SettingUserFiledsID and
 * Item.SQLEx. Every call then adds all four record fields.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 事项个人设置表数据库访问类
    /// </summary>
    public class RDAHSPRIncidentSettingUserFileds
    {
        /// <summary>
        /// Shared by SQLParamters, through Item, and by GetFilterFields, which reads it directly.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRIncidentSettingUserFileds mItem;
        public RDAHSPRIncidentSettingUserFileds()
        {
            // An empty record is created so both methods can read fields before the caller sets
            // Item. Null assigned later makes those reads throw.
            this.Item = new DBComTables.TELTEVIA.TbHSPRIncidentSettingUserFileds();
        }

        public DBComTables.TELTEVIA.TbHSPRIncidentSettingUserFileds Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder Sql = new StringBuilder("");
            DbParamters param = new DbParamters();
            string select;

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    param.CommandText = "Proc_HSPR_IncidentSettingUserFileds_Insert";
                    param.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the same four names, so Insert also sends the ID held
                    // in Item.
                    param.ProcParamters = "@SettingUserFiledsID,@UserCode,@FiledsName,@FiledsCode";
                    break;
                case DbParamtersEnum.Update:
                    param.CommandText = "Proc_HSPR_IncidentSettingUserFileds_Update";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@SettingUserFiledsID,@UserCode,@FiledsName,@FiledsCode";
                    break;
                case DbParamtersEnum.Delete:
                    param.CommandText = "Proc_HSPR_IncidentSettingUserFileds_Delete";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@SettingUserFiledsID";
                    break;
                case DbParamtersEnum.Filter:
                    param.CommandText = "Proc_HSPR_IncidentSettingUserFileds_Filter";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@SQLEx";
                    select = this.GetFilterFields();
                    param.Add("SQLEx", select, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    // UpdateState, and any value not handled here, leaves CommandText unset but
                    // still returns the fields below.
                    break;
                default:
                    break;
            }
         
            // Added on every call, whatever Type is.
            param.Add("SettingUserFiledsID", this.Item.SettingUserFiledsID, SqlDbType.BigInt);
            param.Add("UserCode", this.Item.UserCode, 50);
            // FiledsName and FiledsCode are passed with 2000 as the third argument, against 50 for
            // UserCode.
            param.Add("FiledsName", this.Item.FiledsName, 2000);
            param.Add("FiledsCode", this.Item.FiledsCode, 2000);
            return param;
        }
        /// <summary>
        /// 组合查询条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFields = new StringBuilder("");
    
      
			// Zero skips the ID condition. Example: SettingUserFiledsID 4 with SQLEx " And
			// UserCode='a'" gives " And Tb_HSPR_IncidentSettingUserFileds.SettingUserFiledsID='4'
			// And UserCode='a'".
			if(mItem.SettingUserFiledsID!=0)
			{
				strFields.Append(@" And Tb_HSPR_IncidentSettingUserFileds.SettingUserFiledsID='"+ mItem.SettingUserFiledsID.ToString() + @"'"); 
			}

            if (mItem.SQLEx != null)
            {
                strFields.Append(mItem.SQLEx.ToString());
            }
            return strFields.ToString();
        }
    }
}
