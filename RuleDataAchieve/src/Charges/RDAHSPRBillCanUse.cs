/*
 * Builds stored-procedure parameters for one BillCanUse record, which links a BillID to a UserCode
 * under its own IID. SQLParamters picks the procedure and parameter names by operation, and Filter
 * also adds an SQLEx text from GetFilterFields. All three columns are then added in every case.
 * Item must hold the wanted values before the call.
 */
namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 实体类:TbHSPRBillCanUse
    /// 摘  要:单据可使用情况数据访问实现类
    /// </summary>

    public class RDAHSPRBillCanUse
    {
        /// <summary>
        /// Item's backing field, read directly by GetFilterFields.
        /// </summary>
        private DBComTables.Charges.TbHSPRBillCanUse mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRBillCanUse()
        {
            // Item starts as a new empty entity.
            Item = new DBComTables.Charges.TbHSPRBillCanUse();
        }

        /// <summary>
        /// 实体类对象。
        /// </summary>
        public DBComTables.Charges.TbHSPRBillCanUse Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 根据操作类型枚举建立参数。
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {


            KernelDev.DataAccess.DbParamters Paramters = new KernelDev.DataAccess.DbParamters();
            // Set only in the Filter branch.
            string GetFilterString = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_HSPR_BillCanUse_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name all three columns, matching the Add calls below.
                    Paramters.ProcParamters = "@IID,@BillID,@UserCode";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_HSPR_BillCanUse_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@IID,@BillID,@UserCode";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_HSPR_BillCanUse_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete keys on IID alone, so IID must be set.
                    Paramters.ProcParamters = "@IID";

                    break;

                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_HSPR_BillCanUse_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";

                    // Uses IID and SQLEx from Item as they are now, added ahead of the columns.
                    GetFilterString = GetFilterFields();
                    Paramters.Add("SQLEx", GetFilterString, 1000);
                    break;
                case DbParamtersEnum.DeleteMain:
                    Paramters.CommandText = "Proc_HSPR_BillCanUse_DeleteMain";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Unlike Delete, this names BillID and UserCode rather than IID, so both must
                    // be set on Item, while IID is ignored by this list.
                    Paramters.ProcParamters = "@BillID,@UserCode";

                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Added whatever the operation. Each name must match its ProcParamters entry without
            // the @.
            Paramters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            Paramters.Add("BillID", Item.BillID, System.Data.SqlDbType.BigInt);
            Paramters.Add("UserCode", Item.UserCode, 20);

            return Paramters;
        }


        /// <summary>
        /// 生成过滤条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder stbWhere = new System.Text.StringBuilder("");
            // No condition for IID 0. Otherwise the value is quoted, so IID 3 gives " And
            // IID='3'".
            if (mItem.IID != 0)
            {
                stbWhere.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            // Appended with no separator. IID 3 plus " And UserCode='a'" gives " And IID='3' And
            // UserCode='a'".
            if (mItem.SQLEx != null)
            {
                stbWhere.Append(mItem.SQLEx.ToString());
            }
            // Empty when IID is 0 and SQLEx is null.
            return stbWhere.ToString();
        }
    }
}
