/*
 * Builds stored-procedure calls for image records of a community, each holding an ID, a community
 * and an image name. SQLParamters picks the procedure and @-name list for the requested kind, then
 * adds all three values from Item. Filter gets its condition from GetFilterFields.
 */
namespace RuleDataAchieve.HSPR
{
    using System;
    using System.Linq;
    using System.Text;
    using KernelDev.DataAccess;
    using DBComTables.TELTEVIA;
    public class RDAHSPRElegantDemeanor
    {
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields.
        /// </summary>
        private TbHSPRElegantDemeanor mItem;
        /// <summary>
        /// Starts with an empty record so a call works before Item is assigned.
        /// </summary>
        public RDAHSPRElegantDemeanor()
        {
            Item = new TbHSPRElegantDemeanor();
        }
        
        public TbHSPRElegantDemeanor Item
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
        
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters tDbParamters = new DbParamters();
            string strWhere = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    tDbParamters.CommandText = "Proc_HSPR_ElegantDemeanor_Insert";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert leaves out IID, while Update and Delete name it.
                    tDbParamters.ProcParamters = "@CommID,@ImageName";
                    break;
                case DbParamtersEnum.Update:
                    tDbParamters.CommandText = "Proc_HSPR_ElegantDemeanor_Update";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@IID,@CommID,@ImageName";
                    break;
                case DbParamtersEnum.Delete:
                    tDbParamters.CommandText = "Proc_HSPR_ElegantDemeanor_Delete";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    tDbParamters.CommandText = "Proc_HSPR_ElegantDemeanor_Filter";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    tDbParamters.Add("SQLEx", strWhere, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // All three values are added whatever the Type.
            tDbParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            tDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            tDbParamters.Add("ImageName", Item.ImageName, 50);
            return tDbParamters;
        }
        
        private string GetFilterFields()
        {
            StringBuilder tSQL = new StringBuilder("");
            // Any nonzero IID adds a quoted condition. For example, 3 gives " And IID='3'". SQLEx,
            // when set, is appended after it unchanged.
            if (mItem.IID.Equals(0L) == false)
            {
                tSQL.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (!(mItem.SQLEx == null))
            {
                tSQL.Append(mItem.SQLEx.ToString());
            }
            return tSQL.ToString();
        }
    }
}
