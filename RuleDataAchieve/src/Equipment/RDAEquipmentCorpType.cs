/*
 * Builds a DbParamters object for one stored-procedure call on the enterprise-type entity in Item,
 * whose TypeCode places it in a tree. SQLParamters maps the DbParamtersEnum value to a procedure
 * and its parameter-name list. Filter and GetMaxNum take their SQLEx from GetFilterFields, while
 * GetTreeNodeMaxChildNum builds one from TypeCode to find direct children. All entity fields are
 * then added for every operation, so Item must be filled first.
 */
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 企业分类
    /// </summary>
	public class RDAEquipmentCorpType
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAEquipmentCorpType()
        {
            // Starts with an empty entity so the methods can read TypeCode and the other fields
            // before Item is assigned.
            Item = new TbEquipmentCorpType();
        }

        private TbEquipmentCorpType mItem;
        /// <summary>
        /// 单位类型
        /// </summary>
        public TbEquipmentCorpType Item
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
            // A null TypeCode counts as length 0, so the child lookup then matches codes of length
            // 4, the top level.
            if (Item.TypeCode == null) { intCaptionLength = 0; }
            else { intCaptionLength = Item.TypeCode.Length; }
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    paramters.CommandText = "Proc_Equipment_CorpType_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@CorpTypeID,@TypeCode,@TypeName,@TypeMemo,@IsTreeRoot,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Equipment_CorpType_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@CorpTypeID,@TypeCode,@TypeName,@TypeMemo,@IsTreeRoot,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Equipment_CorpType_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@CorpTypeID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Equipment_CorpType_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    paramters.CommandText = "Proc_Equipment_CorpType_GetMaxNum";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                // Direct children are codes that start with TypeCode and are exactly four
                // characters longer. TypeCode "0001" gives " And (SUBSTRING(TypeCode,1,4) =
                // '0001') AND (LEN(TypeCode) = 8)".
                case DbParamtersEnum.GetTreeNodeMaxChildNum:
                    paramters.CommandText = "Proc_Equipment_CorpType_GetMaxChildNum";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    intMaxChildCaptionLength = intCaptionLength + 4;
                    // Doubling single quotes keeps TypeCode inside the SQL string literal, so a'b
                    // is sent as a''b.
                    strSQLEx = " And (SUBSTRING(TypeCode,1," + intCaptionLength.ToString() + ") = '" + (Item.TypeCode ?? "").Replace("'", "''") + "') AND (LEN(TypeCode) = " + intMaxChildCaptionLength.ToString() + ")";
                    sbWhere.Append(strSQLEx);
                    paramters.Add("SQLEx", sbWhere.ToString(), 1000);
                    break;
                // There is no UpdateState case here, so it falls to default: no command text, only
                // the field parameters.
                default:
                    break;
            }
            // Every case reaches this block, so these fields always follow any SQLEx parameter.
            paramters.Add("CorpTypeID", Item.CorpTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("TypeCode", Item.TypeCode, 50);
            paramters.Add("TypeName", Item.TypeName, 50);
            paramters.Add("TypeMemo", Item.TypeMemo, 200);
            paramters.Add("IsTreeRoot", Item.IsTreeRoot, System.Data.SqlDbType.SmallInt);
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
            // A CorpTypeID of 0 adds no key condition; 12 gives " And CorpTypeID='12'". This
            // filter does not look at TypeCode.
            if (mItem.CorpTypeID != 0)
            {
                sb.Append(" And CorpTypeID='" + mItem.CorpTypeID.ToString() + "'");
            }
            //标识号

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged after any key condition and needs its own leading "
                // And".
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }
    }
}
