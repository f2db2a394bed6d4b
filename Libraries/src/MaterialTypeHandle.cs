/*
 * Handles material-type tree operations chosen by OpType, reading every input from the first row
 * of the posted DataTable. The operations are: select nodes by sort code, update a node, add a
 * node, delete a node, and return the tree. Update, add and delete each end by reloading all
 * non-deleted types through GetEasyUiTree, so the client always receives the whole current tree as
 * EasyUI JSON. New sort codes come from a stored procedure through GetDepCode, and deletion goes
 * to another stored procedure. Operate sets the static DbHelperSQL connection string first,
 * because the business-layer objects it then creates depend on it.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using ELBELIA.BLL.Mt;
using ELBELIA.Model.Mt;

namespace Libraries
{
    public partial class MaterialTypeHandle : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            // Must run before any Bll call below; the property is static, so the value set here is
            // what later calls in this request use.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            string strjson = "";
            EasyUiTree euTree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataTable dt = null;
            // Only the first row is read; an empty table throws here before any operation runs.
            DataRow dr0 = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            Bll_Tb_Mt_MaterialType bllSRMR = new Bll_Tb_Mt_MaterialType();
            Tb_Mt_MaterialType modelType = new Tb_Mt_MaterialType();

            switch (OpType)
            {
               
                case "SelDepartment": 
                    // Quotes are doubled so the posted code stays inside the SQL literal; every
                    // row with exactly that SortCode is returned as a JSON array, deleted or not.
                    dt = bllSRMR.GetList("SortCode = '" + dr0["SortDepCode"].ToString().Replace("'", "''") + "'").Tables[0];
                    strjson = JSONHelper.FromDataTable(dt);
                    break;
                case "SaveDepartment"://修改
                    modelType.Id = dr0["Code"].ToString();
                    modelType.SortCode = dr0["SortDepCode"].ToString();
                    // SortCode precedence: the posted SortDepCode first, then a generated code
                    // from LastSortCode when that is non-empty, then a root code when an IsRoot
                    // column exists. Only the column's presence is checked, not its value.
                    if (dr0["LastSortCode"].ToString() != "")
                    {
                        modelType.SortCode = GetDepCode(dr0["LastSortCode"].ToString());
                    }
                    if (dr0.Table.Columns.Contains("IsRoot"))
                    {
                        modelType.SortCode = GetDepCode("");
                    }
                    modelType.Name = dr0["Name"].ToString();
                    modelType.CostCode = dr0["CostCode"].ToString();
                    modelType.Sort = AppGlobal.StrToInt(dr0["Sort"].ToString());
                    modelType.Memo = dr0["Memo"].ToString();
                    // Zero keeps the row visible to the IsDelete filter in GetEasyUiTree.
                    modelType.IsDelete = 0;
                    bllSRMR.Update(modelType);
                    strjson = GetEasyUiTree().ToString();
                    break;
                case "AddDepartment"://添加
                    // New rows get a GUID string as Id; the sort code, not the Id, positions the
                    // node in the tree.
                    modelType.Id = Guid.NewGuid().ToString();
                    // With an IsRoot column the parent code is empty; otherwise the posted
                    // SortDepCode is passed to GetDepCode to derive the new node's code.
                    if (dr0.Table.Columns.Contains("IsRoot"))
                    {
                        modelType.SortCode = GetDepCode("");
                    }
                    else
                    {
                        modelType.SortCode = GetDepCode(dr0["SortDepCode"].ToString());
                    }
                    modelType.Name = dr0["Name"].ToString();
                    modelType.Sort = AppGlobal.StrToInt(dr0["Sort"].ToString());
                    modelType.Memo = dr0["Memo"].ToString();
                    modelType.CostCode = dr0["CostCode"].ToString();
                    modelType.IsDelete = 0;

                    bllSRMR.Add(modelType);
                    strjson = GetEasyUiTree().ToString();
                    break;
                case "DelDepartment":
                    // The node's sort code, not its Id, is sent to the delete procedure.
                    DelDepCode(dr0["SortDepCode"].ToString());
                    strjson = GetEasyUiTree().ToString();
                    break;
                case "GetDepartmentTree":
                    strjson = GetEasyUiTree().ToString();
                    break;
            }
            return strjson;

        }

        /// <summary>
        /// Loads every row whose IsDelete is null or 0, ordered by SortCode. It builds tree JSON
        /// with SortCode as node key, Name as label and ParentSortCode as parent link, and carries
        /// Id and ParentSortCode as extra fields.
        /// </summary>
        private string GetEasyUiTree()
        {
            Bll_Tb_Mt_MaterialType bllSRMR = new Bll_Tb_Mt_MaterialType();
            Tb_Mt_MaterialType modelType = new Tb_Mt_MaterialType();
            DataTable dt = bllSRMR.GetList("ISNULL(IsDelete,0)=0 Order by SortCode ASC").Tables[0];
            EasyUiTree euTree = new EasyUiTree();
            string strjson = euTree.GetTreeJsonByTable(dt, "SortCode", "Name", "ParentSortCode", "", "Id,ParentSortCode");
            return strjson;
        }

        private string DelDepCode(string Code)
        {
            string strjson = "";
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            SqlParameter[] parameters = { 
                                                new SqlParameter("@Id", SqlDbType.VarChar,3000)
                                            };
            parameters[0].Value = Code;
            DbHelperSQLP dbp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            dbp.RunProcedure("Proc_Tb_Mt_MaterialType_Delete", parameters);
            return strjson;
        }

        /// <summary>
        /// Runs the code procedure with Code, which is empty for a root, and returns SortCode from
        /// the first row. A procedure that returns no rows makes Rows[0] throw, and the add or save
        /// is then never reached.
        /// </summary>
        private string GetDepCode(string Code)
        {
            string strjson = "";

            SqlParameter[] parameters = { 
                                                new SqlParameter("@Code", SqlDbType.VarChar,3000)
                                            };
            parameters[0].Value = Code;
            DbHelperSQLP dbp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataTable dt = dbp.RunProcedure("Proc_Tb_MaterialType_GetDepCode", parameters, "RetDataSet").Tables[0];
            strjson = dt.Rows[0]["SortCode"].ToString();
            return strjson;
        }
    }
}
