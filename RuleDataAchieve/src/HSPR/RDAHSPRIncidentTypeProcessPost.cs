/*
 * Builds the stored-procedure call for the process-post relation, which links incident types to
 * the role codes of handlers, using the record in Item. SQLParamters handles Insert, Delete and
 * Filter. Delete is keyed by CorpTypeID. Filter sends an SQLEx condition from GetFilterFields
 * built on Item.CorpTypeID and Item.SQLEx. All three record fields are added whatever the
 * operation.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 事项类型处理人岗位关系表数据库访问类
    /// </summary>
    public class RDAHSPRIncidentTypeProcessPost
    {
        /// <summary>
        /// Shared record. SQLParamters reads it through Item and GetFilterFields reads it directly.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRIncidentTypeProcessPost mItem;
        public RDAHSPRIncidentTypeProcessPost()
        {
            // An empty record is created so both methods can read fields before a caller sets
            // Item. Assigning null makes those reads throw.
            this.Item = new DBComTables.TELTEVIA.TbHSPRIncidentTypeProcessPost();
        }

        public DBComTables.TELTEVIA.TbHSPRIncidentTypeProcessPost Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters param = new DbParamters();
            string select;

            switch (Type)
            {
                // There is no Update case. Update and other values fall to default and get no
                // CommandText.
                case DbParamtersEnum.Insert:
                    param.CommandText = "Proc_HSPR_IncidentTypeProcessPost_Insert";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@CorpTypeProcessPostID,@CorpTypeID,@RoleCode";
                    break;
                case DbParamtersEnum.Delete:
                    param.CommandText = "Proc_HSPR_IncidentTypeProcessPost_Delete";
                    param.CommandType = CommandType.StoredProcedure;
                    // Delete names @CorpTypeID, not CorpTypeProcessPostID.
                    param.ProcParamters = "@CorpTypeID";
                    break;
                case DbParamtersEnum.Filter:
                    param.CommandText = "Proc_HSPR_IncidentTypeProcessPost_Filter";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@SQLEx";
                    select = this.GetFilterFields();
                    param.Add("SQLEx", select, 1000);
                    break;
                default:
                    break;
            }
         
            // The row ID is sent as UniqueIdentifier, and only Insert lists it.
            param.Add("CorpTypeProcessPostID", this.Item.CorpTypeProcessPostID, SqlDbType.UniqueIdentifier);
            param.Add("CorpTypeID", this.Item.CorpTypeID, SqlDbType.BigInt);
            param.Add("RoleCode", this.Item.RoleCode, 20);
            return param;
        }
        /// <summary>
        /// 组合查询条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFields = new StringBuilder("");
    
      
			if(mItem.CorpTypeID!=0)
			{
				// The ID is appended unquoted. Example: CorpTypeID 8 with SQLEx " And
				// RoleCode='r'" gives " And CorpTypeID=8 And RoleCode='r'".
				strFields.Append(@" And CorpTypeID=" + mItem.CorpTypeID.ToString()); 
			}

            if (mItem.SQLEx != null)
            {
                strFields.Append(mItem.SQLEx.ToString());
            }
            return strFields.ToString();
        }
    }
}
