/*
 * Manages role grants on root-menu functions through three requests, each reading the first row of
 * the request table. The "RootList" request collects the selected role codes and runs
 * Proc_Tb_Sys_Function_BuildRoleView with an empty filter through BuildView. It returns the rows
 * as tree JSON with one column per role. The "SaveRoot" request replays a list of role/function
 * flags against Tb_Sys_FunctionPope. The "CheckIsCanOperate" request passes the login's roles and
 * a FunCode to BaseFun.
 */
using System;
using System.Text;
using System.Web;
using System.Data;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using BusinessRule;
using DbHelperSQL = ELBELIA.DBUtility.DbHelperSQL;
namespace Libraries
{
    /// <summary>1.9.11.根菜单对应权限</summary>
    public class RootRight : PubInfo
    {
        BasePage Bp = new BasePage();
        public override string Operate(string OpType, DataTable Data)
        {
            string pubOut = "";
            EasyUiTree Et = new EasyUiTree();
            DataSet Ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            switch (OpType)
            {
                case "RootList":
                    pubOut = RootList(Data);
                    break;
                case "SaveRoot":
                    pubOut = SaveRoot(Data);
                    break;
                case "CheckIsCanOperate":
                    // Requires a FunCode column in the first row.
                    pubOut = BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), dr["FunCode"].ToString());
                    break;
            }
            return pubOut;
        }
        /// <summary>
        /// 保存授权
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SaveRoot(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string SelRoleMenuList = dr["SelRoleMenuList"].ToString();
            if (SelRoleMenuList != "")
            {
                string[] arr = SelRoleMenuList.Split(',');

                // Entries have the form RoleCode_FunCode_Flag, as in ModuleRight.SaveRight. Every
                // entry first deletes its role/function pair, so flag 0 revokes and flag 1 re-adds
                // after the removal.
                foreach (string strRole in arr)
                {
                    string[] arrRole = strRole.Split('_');
                    string strDel = " delete Tb_Sys_FunctionPope where rolecode=@RoleCode and funcode=@FunCode ";
                    new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strDel, new SqlParameter("@RoleCode", arrRole[0]), new SqlParameter("@FunCode", arrRole[1]));
                    // An entry with fewer than three parts throws at arrRole[2], after the delete
                    // above has already run.
                    if (arrRole[2].ToString() == "1")
                    {
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_Function_Add(arrRole[0], arrRole[1]);
                    }
                }
            }
            return "true";
        }
        /// <summary>生成视图</summary>
        private DataTable BuildView(string strSQL, string RoleCode)
        {
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {
					new SqlParameter("@SQLEx", SqlDbType.VarChar,3999),
					new SqlParameter("@RoleCode", SqlDbType.VarChar,3999)};
            parameters[0].Value = strSQL;
            parameters[1].Value = RoleCode;
            // Same pattern as ModuleRight.BuildView, but calls the function-level procedure.
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Sys_Function_BuildRoleView", parameters, "RetDataSet").Tables[0];
            return dt;
        }
        /// <summary>获取根菜单列表</summary>
        private string RootList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // Left empty, so the procedure receives no extra filter.
            string strWhere = "";
            string strRoleCode = dr["SelRoleCode"].ToString();
            string strRole = "";
            if (strRoleCode != "")
            {
                string[] arr = strRoleCode.Split(',');
                foreach (string strTemp in arr)
                {
                    string[] arrTemp = strTemp.Split('\t');
                    strRole = strRole + "," + arrTemp[0];
                }
                strRole = strRole.Substring(1);
            }
            DataTable dt = BuildView(strWhere, strRole);
            EasyUiTree Et = new EasyUiTree();
            string strCol = "Code,ParentCode,SortCode";
            if (strRole != "") strCol = strCol + "," + strRole;
            // Nodes are keyed by SortCode, labelled by FunName and nested by ParentCode. Code,
            // ParentCode, SortCode and each role code are carried as columns.
            string json = Et.GetTreeJsonByTable(dt, "SortCode", "FunName", "ParentCode", "", strCol);
            return json;
        }
    }
}
