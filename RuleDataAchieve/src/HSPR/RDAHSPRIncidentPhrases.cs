/*
 * Builds the stored-procedure call for the incident phrases table from the record held in Item. A
 * caller fills Item, then calls SQLParamters with an operation. The switch picks the procedure
 * name and the list of parameter names that procedure expects. For Filter it first has
 * GetFilterFields turn Item's ID and SQLEx into a condition string. Every call then adds all four
 * record fields, whatever the operation.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 常用语数据库访问类
    /// </summary>
    public class RDAHSPRIncidentPhrases
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads this field directly, so it sees the same
        /// record that SQLParamters reads through Item.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRIncidentPhrases mItem;
        public RDAHSPRIncidentPhrases()
        {
            // Starts with an empty record so both methods can read fields at once. Assigning null
            // to Item later makes both throw when they read a field.
            this.Item = new DBComTables.TELTEVIA.TbHSPRIncidentPhrases();
        }

        public DBComTables.TELTEVIA.TbHSPRIncidentPhrases Item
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
                    param.CommandText = "Proc_HSPR_IncidentPhrases_Insert";
                    param.CommandType = CommandType.StoredProcedure;
                    // Insert leaves out @PhID, while Update and Delete name it.
                    param.ProcParamters = "@CommID,@PhType,@PhrasesCom";
                    break;
                case DbParamtersEnum.Update:
                    param.CommandText = "Proc_HSPR_IncidentPhrases_Update";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@PhID,@CommID,@PhType,@PhrasesCom";
                    break;
                case DbParamtersEnum.Delete:
                    param.CommandText = "Proc_HSPR_IncidentPhrases_Delete";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@PhID";
                    break;
                case DbParamtersEnum.Filter:
                    param.CommandText = "Proc_HSPR_IncidentPhrases_Filter";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@SQLEx";
                    select = this.GetFilterFields();
                    // SQLEx is added inside the switch, so only Filter carries it on top of the
                    // shared fields added below.
                    param.Add("SQLEx", select,1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
         
            // Added for every operation. This includes UpdateState and unknown values, for which
            // CommandText is never set.
            param.Add("PhID", this.Item.PhID, SqlDbType.BigInt);
            param.Add("CommID", this.Item.CommID, SqlDbType.Int);
            param.Add("PhType", this.Item.PhType, SqlDbType.Int);
            param.Add("PhrasesCom", this.Item.PhrasesCom, 200);
            return param;
        }
        /// <summary>
        /// 组合查询条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFields = new StringBuilder("");
    
      
			// Zero means no ID condition. Example: PhID 5 with SQLEx " And CommID=3" gives " And
			// PhID='5' And CommID=3". PhID 0 with SQLEx null gives an empty string.
			if(mItem.PhID!=0)
			{
				strFields.Append(@" And PhID='"+ mItem.PhID.ToString() + @"'"); 
			}

            if (mItem.SQLEx != null)
            {
                strFields.Append(mItem.SQLEx.ToString());
            }
            return strFields.ToString();
        }
    }
}
