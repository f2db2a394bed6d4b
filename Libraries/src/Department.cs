/*
 * Manages the department tree in Tb_Sys_Department, where SortDepCode encodes tree position. Each
 * level appends four characters, so a parent's sort code is the child's code minus its last four
 * characters, and a four-character code is a root. Operate dispatches on OpType to select, save,
 * add, delete and tree-loading branches. New sort codes come from Proc_Tb_Department_GetDepCode,
 * and deletion goes through Proc_Department_DelDepCode. After the BLL object saves or adds a row,
 * Operate derives the parent sort code, looks up the parent's DepCode and writes both back with a
 * second UPDATE. The tree branches build SQL filters and hand the rows to EasyUiTree to produce
 * JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using ELBELIA.Model.Sys;
using ELBELIA.BLL;
using ELBELIA.DBUtility;
using System.Data;
using System.Data.SqlClient;
using BusinessRule;
using System.Data.Common;
using Common;
using DBComTables.Sys;

namespace Libraries
{
    /// <summary>
    /// 部门管理
    /// </summary>
    public class Department : PubInfo
    {

        /// <summary>
        /// Its LoginSQLConnStr selects the database for the direct SQL statements. The stored
        /// procedures use PubConstant.PrivateConnectionString instead.
        /// </summary>
        private BasePage Bp = new BasePage();

        public override string Operate(string OpType, DataTable Data)
        {
            string rData = "";
            EasyUiTree EasyTree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataTable dt = null;
            // Every branch reads only this first row, so an empty Data table throws here.
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            ELBELIA.BLL.Sys.Bll_Tb_Sys_Department tsb = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
            ELBELIA.Model.Sys.Tb_Sys_Department tsm = new Tb_Sys_Department();

            // Both start empty, so a root node ends up with empty strings in PrentDepCode and
            // ParentId.
            string prentId = string.Empty;
            string prentDepCode = string.Empty;
            string waitSql = string.Empty;
            object waitDepCode = null;

            switch (OpType)
            {
                case "SelDepartment":
                    // Exact match on the sort code; quotes are doubled so the value stays inside
                    // one SQL string literal.
                    dt = tsb.GetList("SortDepCode = '" + dr["SortDepCode"].ToString().Replace("'", "''") + "'").Tables[0];
                    rData = JSONHelper.FromDataTable(dt);
                    break;
                case "GetListDepartmentTreeId":
                    rData = GetListDepartmentTreeId(Data);
                    break;
                case "SaveDepartment":
                    tsm.DepCode = dr["DepCode"].ToString();
                    tsm.SortDepCode = dr["SortDepCode"].ToString();
                    // A non-empty LastSortCode replaces the posted sort code with the code that
                    // GetDepCode returns for LastSortCode.
                    if (dr["LastSortCode"].ToString() != "") //这是新加的子节点
                    {
                        tsm.SortDepCode = GetDepCode(dr["LastSortCode"].ToString());
                    }
                    // This check runs after the LastSortCode one, so when both are present the
                    // code from GetDepCode("") wins.
                    if (dr.Table.Columns.Contains("IsRoot"))
                    {
                        tsm.SortDepCode = GetDepCode("");
                    }

                    tsm.DepName = dr["DepName"].ToString();
                    tsm.Principal = dr["Principal"].ToString();
                    tsm.Sort = AppGlobal.StrToInt(dr["Sort"].ToString());
                    tsm.Memo = dr["Memo"].ToString();
                    tsm.IsHide = AppGlobal.StrToInt(dr["IsHide"].ToString());
                    if (dr.Table.Columns.Contains("OrganType"))//业务系统 组织架构类型：远程顾问组织、省公司、城市公司
                    {
                        tsm.OrganType = dr["OrganType"].ToString();
                    }
                    tsm.DepNum = dr["DepNum"].ToString();
                    tsm.DepType = dr["DepType"].ToString();
                    // Update runs before the parent fields are known; the UPDATE below then fills
                    // PrentDepCode and ParentId and resets IsDelete to 0.
                    tsb.Update(tsm);
                    // Example: sort code 00010002 gives parent code 0001, and the DepCode of the
                    // row holding 0001 becomes ParentId.
                    if (tsm.SortDepCode.Length > 4)
                    {
                        prentDepCode = tsm.SortDepCode.Substring(0, tsm.SortDepCode.Length - 4);
                        waitSql = "SELECT DepCode FROM Tb_Sys_Department WHERE SortDepCode='" + prentDepCode.Replace("'", "''") + "';"; ;
                        waitDepCode = new DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(waitSql);
                        // If no row has the parent sort code, ParentId is written as an empty
                        // string while PrentDepCode keeps the derived code.
                        if (waitDepCode != null)
                        {
                            prentId = waitDepCode.ToString();
                        }
                    }
                    waitSql = "UPDATE Tb_Sys_Department SET PrentDepCode='" + prentDepCode.Replace("'", "''") + "',ParentId='" + prentId.Replace("'", "''") + "',IsDelete=0  WHERE DepCode='" + tsm.DepCode.Replace("'", "''") + "'";
                    // Query is only used to execute the UPDATE; its returned DataSet is ignored.
                    new DbHelperSQLP(Bp.LoginSQLConnStr).Query(waitSql);
                    break;
                case "AddDepartment":
                    // A new GUID becomes the department key, while the sort code separately
                    // carries the tree position.
                    tsm.DepCode = Guid.NewGuid().ToString();
                    string DepType = "";
                    // IsRoot asks GetDepCode for a top-level code. Otherwise the posted
                    // SortDepCode is passed to GetDepCode, and the returned code becomes the new
                    // node's code.
                    if (dr.Table.Columns.Contains("IsRoot"))
                    {
                        tsm.SortDepCode = GetDepCode("");
                    }
                    else
                    {
                        tsm.SortDepCode = GetDepCode(dr["SortDepCode"].ToString());
                    }
                    // DepType defaults to an empty string when the column is absent, while
                    // SaveDepartment reads the column directly.
                    if (dr.Table.Columns.Contains("DepType"))//类型 部门（DepTeam） 科室 （DepGroup）
                    {
                        DepType = dr["DepType"].ToString();
                    }
                    tsm.DepName = dr["DepName"].ToString();
                    tsm.Principal = dr["Principal"].ToString();
                    tsm.Sort = AppGlobal.StrToInt(dr["Sort"].ToString());
                    tsm.Memo = dr["Memo"].ToString();
                    tsm.IsHide = AppGlobal.StrToInt(dr["IsHide"].ToString());
                    if (dr.Table.Columns.Contains("OrganType"))//业务系统 组织架构类型：远程顾问组织、省公司、城市公司
                    {
                        tsm.OrganType = dr["OrganType"].ToString();
                    }
                    tsm.DepNum = dr["DepNum"].ToString();
                    tsm.DepType = DepType;

                    tsb.Add(tsm);
                    // This is the same parent lookup as in SaveDepartment. It runs after Add so
                    // that the UPDATE finds the new row by its GUID.
                    if (tsm.SortDepCode.Length > 4)
                    {
                        prentDepCode = tsm.SortDepCode.Substring(0, tsm.SortDepCode.Length - 4);
                        waitSql = "SELECT DepCode FROM Tb_Sys_Department WHERE SortDepCode='" + prentDepCode + "';"; ;
                        waitDepCode = new DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(waitSql);
                        if (waitDepCode != null)
                        {
                            prentId = waitDepCode.ToString();
                        }
                    }
                    waitSql = "UPDATE Tb_Sys_Department SET PrentDepCode='" + prentDepCode + "',ParentId='" + prentId + "',IsDelete=0  WHERE DepCode='" + tsm.DepCode + "'";
                    new DbHelperSQLP(Bp.LoginSQLConnStr).Query(waitSql);

                    // The caller receives the generated sort code, which it needs to address the
                    // new node in the tree.
                    rData = tsm.SortDepCode.ToString();
                    break;
                case "DelDepartment":
                    // Whatever DelDepCode returns is discarded, so this branch returns an empty
                    // string.
                    DelDepCode(dr["SortDepCode"].ToString());
                    break;
                case "GetDepartmentTree":
                    rData = GetDepartmentTree(Data).ToString();
                    break;
                case "GetDirectDepartmentTree":
                    rData = GetDirectDepartmentTree(Data).ToString();
                    break;
            }
            return rData;
        }

        /// <summary>
        /// 获取部门树形列表
        /// </summary>
        /// <returns></returns>
        private string GetEasyUiTree()
        {
            ELBELIA.BLL.Sys.Bll_Tb_Sys_Department tsb = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
            ELBELIA.Model.Sys.Tb_Sys_Department tsm = new Tb_Sys_Department();

            //使用新数据表------获取部门下所拥有的角色数量
            DataTable dtDepTree = new VelneRo(Bp.LoginSQLConnStr).Sys_Department_FilterCount(" ");


            EasyUiTree tree = new EasyUiTree();
            // A blank filter passes every row to the tree builder. Siblings are ordered by Sort,
            // and DepCode and DepRoleCount are carried as extra node fields.
            string str = tree.GetTreeJsonByTableSortNew(dtDepTree, "SortDepCode", "DepName", "PrentDepCode", "", "DepCode,DepRoleCount", "Sort ASC", "DepRoleCount");
            return str;
        }

        /// <summary>
        /// 获取部门树形列表
        /// </summary>
        /// <returns></returns>
        private string GetEasyUiTree(string DepCode)
        {
            ELBELIA.BLL.Sys.Bll_Tb_Sys_Department tsb = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
            ELBELIA.Model.Sys.Tb_Sys_Department tsm = new Tb_Sys_Department();
            tsm = tsb.GetModel(DepCode);
            string sortCode = tsm.SortDepCode.ToString();
            List<string> waitSortCode = new List<string>();
            // Collects each four-character prefix of the sort code, the full code included. For
            // example, 000100020003 yields 0001, 00010002 and 000100020003. Trailing characters
            // short of a full group are not added.
            for (int i = 0; i < sortCode.Length - 3; i += 4)
            {
                waitSortCode.Insert(waitSortCode.Count(), sortCode.Substring(0, i + 4).ToString());
                if ((i + 4) > sortCode.Length)
                {
                    break;
                }
            }
            // Rows whose Pid is empty are roots. Rows whose Pid is one of the prefixes are
            // children along the path. So the result is the root level, the siblings at each level
            // down to this department, and its direct children.
            string waitSql = "(Pid=''";
            foreach (string it in waitSortCode)
            {
                waitSql += " OR Pid ='" + it.ToString() + "'";
            }
            waitSql += ")";
            DataTable dtDepTree = new VelneRo(Bp.LoginSQLConnStr).Sys_Department_FilterCount(waitSql);
            EasyUiTree tree = new EasyUiTree();
            string str = "";
            // Ascending SortDepCode puts every prefix before its longer codes, so parents come
            // before their children.
            str = tree.GetTreeJsonByTableSortNew_Direct(dtDepTree, "SortDepCode", "DepName", "PrentDepCode", "", "DepCode,Sort", "SortDepCode ASC", "ChildCount");
            return str;
        }

        //获取部门树形
        private string GetDepartmentTree(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            DataTable dtDep = new DataTable();
            // LoadPid is the sort code of the node being expanded. An empty value loads the roots,
            // because a null Pid is compared as an empty string.
            string LoadPid = dr["LoadPid"].ToString();
            string waitSql = " AND ISNULL(Pid,'')='" + LoadPid.Replace("'", "''") + "'";
            string sql = "SELECT DepCode,SortDepCode,";
            sql += "DepName,Principal,Memo,CommID,IsDelete,Sort,IsHide,OrganType,orgType,DepNum,DepType,ParentId,Pid,";
            sql += " '' AS DepUserCount,'' AS DepRoleCount,'' AS DepRoleCountNoAll,";
            // ChildCount counts the non-deleted rows whose Pid equals this row's sort code, which
            // is the number of its direct children.
            sql += "ChildCount=ISNULL((SELECT COUNT(*) FROM View_Sys_Department_Filter B WHERE ISNULL(IsDelete,0)=0 AND B.Pid=A.SortDepCode),0),";
            // PrentDepCode is derived in SQL by the same four-character rule: NULL for a root,
            // otherwise the code minus its last four characters.
            sql += "CASE WHEN LEN(SortDepCode)=4 THEN NULL ELSE SUBSTRING(SortDepCode,1,LEN(SortDepCode)-4) END AS PrentDepCode";
            sql += " FROM View_Sys_Department_Filter A WITH (NOLOCK) WHERE 1=1 AND ISNULL(IsDelete,0)=0 " + waitSql + "";
            // Rows come out by depth first, then by Sort, then by sort code.
            sql += " ORDER BY LEN(SortDepCode),Sort,SortDepCode;";
            dtDep = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            EasyUiTree tree = new EasyUiTree();
            string str = tree.GetTreeJsonByTable_Asynchronous(dtDep, "SortDepCode", "DepName", "PrentDepCode", LoadPid, "DepCode,Sort");
            return str;
        }

        /// <summary>
        /// 只为返回最外层的节点
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string GetListDepartmentTreeId(DataTable dt)
        {
            string pId = "";
            // The optional id column holds the sort code of the node being expanded. When it is
            // missing or empty, only rows with an empty Pid, the roots, are loaded.
            if (dt.Columns.Contains("id"))
            {
                pId = dt.Rows[0]["id"].ToString();
            }

            DataTable subResult = new DataTable();
            if (string.IsNullOrEmpty(pId))
            {
                subResult = new VelneRo(Bp.LoginSQLConnStr).Sys_Department_FilterCount(" ISNULL(Pid,'')=''");
            }
            else
            {
                subResult = new VelneRo(Bp.LoginSQLConnStr).Sys_Department_FilterCount(" ISNULL(Pid,'')='" + pId.Replace("'", "''") + "'");
            }
            EasyUiTree tree = new EasyUiTree();
            return tree.GetTreeJsonByTable_Asynchronous(subResult, "SortDepCode", "DepName", "PrentDepCode", pId, "DepCode,Sort");
        }

        /// <summary>
        /// 直接子节点控制
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetDirectDepartmentTree(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            ELBELIA.BLL.Sys.Bll_Tb_Sys_Department tsb = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
            Tb_Sys_Department tsm = new Tb_Sys_Department();

            DataTable subResult = new DataTable();
            string DepCode = dr["DepCode"].ToString();

            // Only DepCode from the row is used; the whole result comes from the GetEasyUiTree
            // overload.
            string rStr = GetEasyUiTree(DepCode).ToString();

            return rStr;
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        private string DelDepCode(string Code)
        {
            string strResult = "";
            SqlParameter[] parameters = {
					        new SqlParameter("@Code", SqlDbType.VarChar,3000)};
            parameters[0].Value = Code;

            int result;
            // The procedure's return value lands in result and is dropped, and strResult stays
            // empty.
            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Department_DelDepCode", parameters, out result);
            return strResult;
        }

        /// <summary>
        /// 获取节点编码
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        private string GetDepCode(string Code)
        {
            SqlParameter[] parameters = {
					        new SqlParameter("@Code", SqlDbType.VarChar,3000)};
            parameters[0].Value = Code;

            DataTable dt;
            dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Department_GetDepCode", parameters, "RetDataSet").Tables[0];
            // The procedure must return at least one row with a SortCode column; an empty result
            // throws here.
            string depCode = dt.Rows[0]["SortCode"].ToString();
            return depCode;
        }

    }
}
