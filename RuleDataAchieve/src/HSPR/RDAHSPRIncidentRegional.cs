/*
 * Builds the stored-procedure call for the regional table, that is, the areas an office is
 * responsible for. The call is built from the record in Item and the operation passed to
 * SQLParamters. The three query operations (Filter, GetMaxNum and GetSNum) all build the same
 * condition fragment through GetFilterFields and pass it as SQLEx. GetMaxNum and GetSNum also send
 * Item.CommID. After the switch, all seven record fields are added for every operation.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 事项事务所负责区域表数据库访问类
    /// </summary>
    public class RDAHSPRIncidentRegional
    {
        /// <summary>
        /// Shared record. SQLParamters reads it through Item and GetFilterFields reads it directly,
        /// so both use the same object.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRIncidentRegional mItem;
        public RDAHSPRIncidentRegional()
        {
            // A fresh empty record lets SQLParamters run before the caller assigns one. A null
            // assigned later makes field reads throw.
            this.Item = new DBComTables.TELTEVIA.TbHSPRIncidentRegional();
        }

        public DBComTables.TELTEVIA.TbHSPRIncidentRegional Item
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
                    param.CommandText = "Proc_HSPR_IncidentRegional_Insert";
                    param.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the same seven names, so Insert also sends the
                    // RegionalID taken from Item.
                    param.ProcParamters = "@RegionalID,@CommID,@RegionalNum,@RegionalPlace,@RegionalName,@RegionalMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    param.CommandText = "Proc_HSPR_IncidentRegional_Update";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@RegionalID,@CommID,@RegionalNum,@RegionalPlace,@RegionalName,@RegionalMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    param.CommandText = "Proc_HSPR_IncidentRegional_Delete";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@RegionalID";
                    break;
                case DbParamtersEnum.Filter:
                    param.CommandText = "Proc_HSPR_IncidentRegional_Filter";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@SQLEx";
                    select = this.GetFilterFields();
                    param.Add("SQLEx", select, 1000);
                    break;

                // GetMaxNum and GetSNum differ only in the procedure they name. Both list @CommID
                // and @SQLEx, with the filter built exactly as for Filter.
                case DbParamtersEnum.GetMaxNum:
                    param.CommandText = "Proc_HSPR_IncidentRegional_GetMaxID";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@CommID,@SQLEx";
                    select = this.GetFilterFields();
                    param.Add("SQLEx", select, 1000);
                    break;
                case DbParamtersEnum.GetSNum:
                    param.CommandText = "Proc_HSPR_IncidentRegional_GetRegionalNum";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@CommID,@SQLEx";
                    select = this.GetFilterFields();
                    param.Add("SQLEx", select, 1000);
                    break;
                default:
                    break;
            }
         
            // These seven fields are added whatever Type is, alongside SQLEx when a query case
            // added it.
            param.Add("RegionalID", this.Item.RegionalID, SqlDbType.BigInt);
            param.Add("CommID", this.Item.CommID, SqlDbType.Int);
            param.Add("RegionalNum", this.Item.RegionalNum, SqlDbType.Int);
            param.Add("RegionalPlace", this.Item.RegionalPlace, 50);
            param.Add("RegionalName", this.Item.RegionalName, 50);
            param.Add("RegionalMemo", this.Item.RegionalMemo, 200);
            param.Add("IsDelete", this.Item.IsDelete, SqlDbType.SmallInt);
            return param;
        }
        /// <summary>
        /// 组合查询条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFields = new StringBuilder("");
    
      
			// The ID condition is qualified with the table name. Example: RegionalID 12 gives "
			// And Tb_HSPR_IncidentRegional.RegionalID='12'".
			if(mItem.RegionalID != 0)
			{
				strFields.Append(@" And Tb_HSPR_IncidentRegional.RegionalID='" + mItem.RegionalID.ToString() + @"'"); 
			}

            // SQLEx is appended as given, after the ID condition. With RegionalID 0 and SQLEx null
            // the result is empty.
            if (mItem.SQLEx != null)
            {
                strFields.Append(mItem.SQLEx.ToString());
            }
            return strFields.ToString();
        }
    }
}
