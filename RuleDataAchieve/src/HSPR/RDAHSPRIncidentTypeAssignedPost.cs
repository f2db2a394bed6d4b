/*
 * Builds the stored-procedure call for the assigned-post view, which links incident types to role
 * codes, using the record in Item. SQLParamters handles Insert, Delete and Filter. Delete is keyed
 * by CorpTypeID. Filter sends an SQLEx condition built by GetFilterFields from Item.CorpTypeID and
 * Item.SQLEx. All three record fields are added for every operation.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 事项类型指派岗位综合视图数据库访问类
    /// </summary>
    public class RDAHSPRIncidentTypeAssignedPost
    {
        /// <summary>
        /// Shared record. SQLParamters reads it through Item and GetFilterFields reads it directly.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRIncidentTypeAssignedPost mItem;
        public RDAHSPRIncidentTypeAssignedPost()
        {
            // An empty record is created so field reads work before a caller sets Item. Null
            // assigned later makes them throw.
            this.Item = new DBComTables.TELTEVIA.TbHSPRIncidentTypeAssignedPost();
        }

        public DBComTables.TELTEVIA.TbHSPRIncidentTypeAssignedPost Item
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
                // There is no Update case. Update falls to default, which sets no CommandText.
                case DbParamtersEnum.Insert:
                    param.CommandText = "Proc_HSPR_IncidentTypeAssignedPost_Insert";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@CorpTypeAssignPostID,@CorpTypeID,@RoleCode";
                    break;
                case DbParamtersEnum.Delete:
                    param.CommandText = "Proc_HSPR_IncidentTypeAssignedPost_Delete";
                    param.CommandType = CommandType.StoredProcedure;
                    // Delete names @CorpTypeID rather than the row's own ID.
                    param.ProcParamters = "@CorpTypeID";
                    break;
                case DbParamtersEnum.Filter:
                    param.CommandText = "Proc_HSPR_IncidentTypeAssignedPost_Filter";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@SQLEx";
                    select = this.GetFilterFields();
                    param.Add("SQLEx", select, 1000);
                    break;
                default:
                    break;
            }
         
            // The row ID is sent as UniqueIdentifier, and Insert lists it.
            param.Add("CorpTypeAssignPostID", this.Item.CorpTypeAssignPostID, SqlDbType.UniqueIdentifier);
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
				// Here the ID is appended without quotes. Example: CorpTypeID 8 gives " And
				// CorpTypeID=8", followed by SQLEx if it is not null.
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
