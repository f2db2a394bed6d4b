/*
 * Turns the asset type record held in Item into a DbParamters object for stored procedure calls. A
 * caller fills Item, then calls SQLParamters with an operation value. The switch picks the
 * procedure name and its ordered parameter name list. For Filter and the child-count lookup it
 * also builds an SQL condition string. After the switch all seven record fields are added as
 * parameters, whichever operation was chosen. GetFilterFields is private, is called only from the
 * Filter branch and reads the same Item.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.OleDb;

using DBComTables.BackSys;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Asset
{
    #region 资产分类定义实现类
    /// <summary>
    /// 资产分类定义实现类
    /// </summary>
    public class RDAAssetAssetType
    {
        /// <summary>
        /// Record whose fields feed every parameter; SQLParamters and GetFilterFields both read it.
        /// </summary>
        private DBComTables.Asset.TbAssetAssetType mItem;
        // 构造函数
        public RDAAssetAssetType()
        {
            // Starts with an empty record so SQLParamters can run before a caller assigns Item; if
            // Item is later set to null, the length check in SQLParamters throws
            // NullReferenceException.
            Item = new DBComTables.Asset.TbAssetAssetType();
        }
        /// <summary>
        /// 设置或获取资产分类定义对象
        /// </summary>
        public DBComTables.Asset.TbAssetAssetType Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 生成 DbParamters 通过调用数据库的扩展参数列表实例。
        /// </summary>
        /// <param name="Type">参数类型</param>
        /// <returns>通过调用DbParamters来实现的扩展参数列表实例</returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLEx = new StringBuilder("");
            StringBuilder SBParent = new StringBuilder("");
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            string tmpFields = "";
            int NextNodeLen = 0;
            int ParentIIDLen = 0;
            // The length of the current code is the prefix length for the child lookup. A null
            // code counts as 0, and SUBSTRING with length 0 yields an empty string, so the prefix
            // test then matches every row.
            if (Item.AssetTypeCode == null) { ParentIIDLen = 0; } else { ParentIIDLen = Item.AssetTypeCode.Length; }

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbparams.CommandText = "Proc_Asset_AssetType_Insert";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name the same seven parameters in the same order; Delete
                    // needs only the key.
                    dbparams.ProcParamters = "@AssetTypeCode,@OrganCode,@CommID,@AssetTypeName,@AssetTypeKind,@AssetTypeMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    dbparams.CommandText = "Proc_Asset_AssetType_Update";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@AssetTypeCode,@OrganCode,@CommID,@AssetTypeName,@AssetTypeKind,@AssetTypeMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    dbparams.CommandText = "Proc_Asset_AssetType_Delete";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@AssetTypeCode";
                    break;
                case DbParamtersEnum.Filter:
                    dbparams.CommandText = "Proc_Asset_AssetType_Filter";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@SQLEx";
                    // Filter sends the built condition as the procedure's single listed argument,
                    // declared with size 1000.
                    tmpFields = GetFilterFields();
                    dbparams.Add("SQLEx", tmpFields, 1000);
                    break;
                case DbParamtersEnum.GetTreeNodeMaxChildNum:
                    dbparams.CommandText = "Proc_AssetType_GetMaxChildNum";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@SQLEx";
                    // Children are taken to be four characters longer than the parent code.
                    // Example: parent 0102 (length 4) gives NextNodeLen 8, so the condition
                    // becomes ' And (SUBSTRING(AssetTypeCode,1,4) = '0102') AND
                    // (LEN(AssetTypeCode) = 8)', matching codes such as 01020001.
                    NextNodeLen = ParentIIDLen + 4;
                    // Doubling single quotes keeps a quote inside the code from ending the SQL
                    // string literal. A null code becomes '', so the condition selects the
                    // four-character top-level codes.
                    tmpFields = " And (SUBSTRING(AssetTypeCode,1," + ParentIIDLen.ToString() + ") = '" + (Item.AssetTypeCode == null ? "" : Item.AssetTypeCode.Replace("'", "''")) + "') AND (LEN(AssetTypeCode) = " + NextNodeLen.ToString() + ")";
                    SBParent.Append(tmpFields);
                    dbparams.Add("SQLEx", SBParent.ToString(), 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These Adds run after every case, including Filter and the child lookup, so the
            // returned list always carries all seven fields besides any SQLEx entry; the numbers
            // are the declared string lengths.
            dbparams.Add("AssetTypeCode", Item.AssetTypeCode, 30);
            dbparams.Add("OrganCode", Item.OrganCode, 20);
            dbparams.Add("CommID", Item.CommID, SqlDbType.Int);
            dbparams.Add("AssetTypeName", Item.AssetTypeName, 50);
            dbparams.Add("AssetTypeKind", Item.AssetTypeKind, SqlDbType.SmallInt);
            dbparams.Add("AssetTypeMemo", Item.AssetTypeMemo, 500);
            dbparams.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return dbparams;
        }
        #region 得到格式化查询条件
        /// <summary>
        /// 得到格式化查询条件 
        /// </summary>
        /// <returns>格式化查询条件</returns>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            // A null or empty code adds no clause, leaving only Item.SQLEx to narrow the result;
            // with both empty the method returns an empty string.
            if ((mItem.AssetTypeCode != null) && (mItem.AssetTypeCode != "")) { SQLEx.Append(" And AssetTypeCode='" + mItem.AssetTypeCode.ToString().Replace("'", "''") + "'"); }
            // Item.SQLEx is appended as given, with no quote handling, after the code clause, so
            // it must begin with its own connective such as ' And ' to join correctly.
            if (mItem.SQLEx != null) { SQLEx.Append(mItem.SQLEx.ToString()); }
            return SQLEx.ToString();
        }
        #endregion

    }
    #endregion
}
