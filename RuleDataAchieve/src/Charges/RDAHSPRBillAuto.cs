/*
 * Builds stored-procedure parameters for one BillAuto record held in Item. SQLParamters selects
 * the procedure and parameter names by operation. For Filter and GetMaxNum it first adds an SQLEx
 * text from GetFilterFields. All eight columns of Item are then appended whatever the operation.
 * The caller must populate Item before calling, because every value, filter included, is read at
 * that time.
 */
namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 实体类:TbHSPRBillAuto
    /// 摘  要:单据定义数据访问实现类
    /// </summary>

    public class RDAHSPRBillAuto
    {
        /// <summary>
        /// Item's backing field; GetFilterFields reads it directly.
        /// </summary>
        private DBComTables.Charges.TbHSPRBillAuto mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRBillAuto()
        {
            // Item begins as a new empty entity.
            Item = new DBComTables.Charges.TbHSPRBillAuto();
        }

        /// <summary>
        /// 实体类对象。
        /// </summary>
        public DBComTables.Charges.TbHSPRBillAuto Item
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
            // Filled only for Filter and GetMaxNum.
            string GetFilterString = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_HSPR_BillAuto_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update list the eight columns in the order of the Add calls after
                    // the switch.
                    Paramters.ProcParamters = "@BillID,@CommID,@BillType,@BillSNum,@BillHead,@BillTail,@BillBody,@BillDigit";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_HSPR_BillAuto_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@BillID,@CommID,@BillType,@BillSNum,@BillHead,@BillTail,@BillBody,@BillDigit";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_HSPR_BillAuto_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only BillID, so it must hold the target key; all columns are
                    // still added.
                    Paramters.ProcParamters = "@BillID";
                    break;

                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_HSPR_BillAuto_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";

                    // Reads BillID and SQLEx from Item now, and adds the text before the columns.
                    GetFilterString = GetFilterFields();
                    Paramters.Add("SQLEx", GetFilterString, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    Paramters.CommandText = "Proc_HSPR_BillAuto_GetMaxNum";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // CommID comes from the column added after the switch, so Item.CommID must be
                    // set for GetMaxNum too.
                    Paramters.ProcParamters = "@CommID,@SQLEx";

                    GetFilterString = GetFilterFields();
                    Paramters.Add("SQLEx", GetFilterString, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Added for every operation. Names must match the ProcParamters entries without the @.
            Paramters.Add("BillID", Item.BillID, System.Data.SqlDbType.BigInt);
            Paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Paramters.Add("BillType", Item.BillType, System.Data.SqlDbType.SmallInt);
            Paramters.Add("BillSNum", Item.BillSNum, System.Data.SqlDbType.Int);
            // BillHead, BillTail and BillBody pass a size of 10 rather than a SqlDbType.
            Paramters.Add("BillHead", Item.BillHead, 10);
            Paramters.Add("BillTail", Item.BillTail, 10);
            Paramters.Add("BillBody", Item.BillBody, 10);
            Paramters.Add("BillDigit", Item.BillDigit, System.Data.SqlDbType.Int);

            return Paramters;
        }


        /// <summary>
        /// 生成过滤条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder stbWhere = new System.Text.StringBuilder("");
            // Zero adds no key condition. Unlike a bare number, the value is wrapped in single
            // quotes: BillID 5 gives " And BillID='5'".
            if (mItem.BillID != 0)
            {
                stbWhere.Append(" And BillID='" + mItem.BillID.ToString() + "'");
            }
            // Appended as given with no separator. BillID 5 with " And CommID=3" yields " And
            // BillID='5' And CommID=3".
            if (mItem.SQLEx != null)
            {
                stbWhere.Append(mItem.SQLEx.ToString());
            }
            // Empty when BillID is 0 and SQLEx is null.
            return stbWhere.ToString();
        }
    }
}
