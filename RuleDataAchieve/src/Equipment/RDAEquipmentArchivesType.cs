/*
 * Turns the archive-type entity held in Item into a DbParamters object that names one stored
 * procedure and carries the entity's fields as parameters. SQLParamters uses the requested
 * DbParamtersEnum value to pick the procedure name and its comma-separated list of @-names. For
 * filtering and child-code lookups it also adds an SQLEx condition text. It then appends every
 * entity field, whatever the operation. GetFilterFields builds the filter text from DepCode and
 * the entity's own SQLEx, so callers fill Item first and then call SQLParamters.
 */
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 档案分类
    /// </summary>
    public class RDAEquipmentArchivesType
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAEquipmentArchivesType()
        {
            // Starts with an empty entity so SQLParamters and GetFilterFields can read fields
            // before Item is ever assigned.
            Item = new TbEquipmentArchivesType();
        }

        /// <summary>
        /// Backing store for Item; GetFilterFields reads it directly, so both methods see the same
        /// entity.
        /// </summary>
        private TbEquipmentArchivesType mItem;
        /// <summary>
        /// 单位类型
        /// </summary>
        public TbEquipmentArchivesType Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        ///  SQL DbParamters扩展方法
        /// </summary>
        /// <param name="Type">SQL扩展方法类型</param>
        /// <returns>SQL扩展方法</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            StringBuilder sbWhere = new StringBuilder("");

            DbParamters paramters = new DbParamters();
            string strSQLEx = ""; int intCaptionLength = 0; int intMaxChildCaptionLength = 0;
            // A null DepCode counts as length 0, so the child lookup below then matches codes of
            // length 2, the top level of the tree.
            if (Item.DepCode == null) { intCaptionLength = 0; }
            else { intCaptionLength = Item.DepCode.Length; }
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    paramters.CommandText = "Proc_Equipment_ArchivesType_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@DepCode,@DepName,@Principal,@Memo,@CommID,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Equipment_ArchivesType_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@DepCode,@DepName,@Principal,@Memo,@CommID,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Equipment_ArchivesType_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@DepCode";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Equipment_ArchivesType_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                // Finds direct children of the node whose code is DepCode: codes that start with
                // it and are exactly two characters longer. For DepCode "01" the text is " And
                // (SUBSTRING(DepCode,1,2) = '01') AND (LEN(DepCode) = 4)".
                case DbParamtersEnum.GetTreeNodeMaxChildNum:
                    paramters.CommandText = "Proc_Equipment_ArchivesType_GetMaxChildNum";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    intMaxChildCaptionLength = intCaptionLength + 2;
                    // Single quotes in DepCode are doubled so the value stays inside the SQL
                    // string literal, for example a'b becomes a''b.
                    strSQLEx = " And (SUBSTRING(DepCode,1," + intCaptionLength.ToString() + ") = '" + (Item.DepCode ?? "").Replace("'", "''") + "') AND (LEN(DepCode) = " + intMaxChildCaptionLength.ToString() + ")";
                    sbWhere.Append(strSQLEx);
                    paramters.Add("SQLEx", sbWhere.ToString(), 1000);
                    break;
                // UpdateState sets no command text here; only the field parameters below are
                // added.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Every case, including UpdateState and any value without a case, reaches this block,
            // so the entity fields always come after any SQLEx parameter.
            paramters.Add("DepCode", Item.DepCode, 20);
            paramters.Add("DepName", Item.DepName, 50);
            paramters.Add("Principal", Item.Principal, 20);
            paramters.Add("Memo", Item.Memo, 1000);
            paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            paramters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            return paramters;
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns>查询条件</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // Only a non-null DepCode adds a condition; an empty string still produces DepCode=''.
            if (mItem.DepCode != null)
            {
                sb.Append(" And DepCode='" + mItem.DepCode.ToString().Replace("'", "''") + "'");
            }
            //标识号

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended as given after the DepCode condition, so any extra condition
                // it holds needs its own leading " And".
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }
    }
}
