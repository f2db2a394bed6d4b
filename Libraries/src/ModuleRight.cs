/*
 * Serves a department-level role-permission screen and handles two requests, each reading only the
 * first row of the incoming table. The "DepMenuList" request builds a filter on PNodeCode from the
 * system version and the login's organ and comm IDs. It then gathers the selected role codes and
 * passes both to a stored procedure through BuildView. The result comes back as tree JSON carrying
 * one extra column per role. The "SaveRight" request applies a list of role/node grant flags,
 * inserting or deleting one permission row per entry, then clears the node temp table.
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
    /// <summary>1.9.11.部门模块对应权限</summary>
    public class ModuleRight:PubInfo
    {
        /// <summary>
        /// Source of the login connection string, corp ID, organ code and comm ID that the handlers
        /// read; each instance creates its own BasePage.
        /// </summary>
        BasePage Bp = new BasePage();
        public override string Operate(string OpType, DataTable Data)
        {
            string pubOut = "";
            EasyUiTree Et = new EasyUiTree();
            DataSet Ds = new DataSet();
            // Read before dispatch, so an empty Data table throws here whatever OpType is.
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            // An OpType matching neither case returns the empty string.
            switch (OpType)
            {
                case "DepMenuList":
                    pubOut = DepMenuList(Data);
                    break;
                case "SaveRight":
                    pubOut = SaveRight(Data);
                    break;
            }
            return pubOut;
        }
        /// <summary>
        /// 保存至节点权限临时表
        /// </summary>
        private string SaveRight(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // Comma-separated entries of the form RoleCode_NodeCode_Flag; for example "R01_0109_1"
            // grants node 0109 to role R01, while "R01_0109_0" removes that grant.
            string SelRoleMenuList = dr["SelRoleMenuList"].ToString();
            if (SelRoleMenuList != "")
            {
                string[] arr = SelRoleMenuList.Split(',');

                foreach (string strRole in arr)
                {
                    // An entry with fewer than three underscore-separated parts throws
                    // IndexOutOfRangeException at arrRole[2].
                    string[] arrRole = strRole.Split('_');
                    if (arrRole[2].ToString() == "1")
                    {
                        DBComTables.Sys.TbSysRolePope tab = new DBComTables.Sys.TbSysRolePope();
                        tab.PNodeCode = arrRole[1];
                        tab.RoleCode = arrRole[0];
                        // Stored as the quoted literal '01', apostrophes included.
                        tab.Functions = "'01'";
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_RolePope_Base_Insert(ref tab);
                    }
                    else
                    {
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_RolePope_Base_Delete(arrRole[0], arrRole[1]);
                    }
                }
                // Runs only when the list was non-empty; the method returns "true" in both cases.
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_PowerNodeTemp_Trunc();
            }
            return "true";
        }
        /// <summary>生成视图</summary>
        private DataTable BuildView(string strSQL, string RoleCode)
        {
            // Sets the shared static DbHelperSQL connection to the login connection, but the
            // procedure below runs through a separate helper bound to
            // PubConstant.PrivateConnectionString.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {
					new SqlParameter("@SQLEx", SqlDbType.VarChar,3999),
					new SqlParameter("@RoleCode", SqlDbType.VarChar,3999)};
            parameters[0].Value = strSQL;
            parameters[1].Value = RoleCode;
            // The procedure receives the WHERE fragment and the comma-joined role codes, and the
            // first table of the returned set is used.
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Sys_PowerNodeRole_BuildRoleView", parameters, "RetDataSet").Tables[0];
            
            return dt;
        }
        /// <summary>获取部门列表</summary>
        private string DepMenuList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string strWhere = "";
            //1.专业版   2.集团版  3.测试版(集团管理员,机组管理员,子公司系统管理员)
            string strVe = AppGlobal.GetSysVersion(AppGlobal.StrToInt(Bp.LoginCorpID.ToString()));
            // Case-insensitive comparison; a version matching neither branch adds no prefix
            // filter. The two lists differ only at the start: the first has '0101%', the second
            // '0103%' and '0107%'.
            if (strVe.ToLower() == TypeRule.TWSysVersion.Completely.ToLower())
            {
                strWhere += @" and (PNodeCode = '01' or PNodeCode like '0101%' or PNodeCode like '0109%' or PNodeCode like '0110%' or PNodeCode like '0111%' or PNodeCode like '0113%' or PNodeCode like '0117%' or PNodeCode like '0119%' or PNodeCode like '0122%' or PNodeCode like '0125%' or PNodeCode like '0128%' or PNodeCode like '0133%' or PNodeCode like '0136%' or PNodeCode like '0144%' or PNodeCode like '0154%' or PNodeCode like '0165%' or PNodeCode like '0166%' or PNodeCode like '0167%' or PNodeCode like '0168%' or PNodeCode like '0169%' or PNodeCode like '0112%' or PNodeCode like '0139%' or PNodeCode like '0141%'or PNodeCode like '0175%' or PNodeCode like '0140%' or PNodeCode like '0150%' or PNodeCode like '0155%' or PNodeCode like '0158%' or PNodeCode like '0163%' or PNodeCode like '0180%') ";
            }
            else if (strVe.ToLower() == TypeRule.TWSysVersion.Group.ToLower())
            {
                strWhere += " and (PNodeCode = '01' or PNodeCode like '0103%' or PNodeCode like '0107%' or PNodeCode like '0109%' or PNodeCode like '0110%' or PNodeCode like '0111%' or PNodeCode like '0113%' or PNodeCode like '0117%' or PNodeCode like '0119%' or PNodeCode like '0122%' or PNodeCode like '0125%' or PNodeCode like '0128%' or PNodeCode like '0133%' or PNodeCode like '0136%' or PNodeCode like '0144%' or PNodeCode like '0154%' or PNodeCode like '0165%' or PNodeCode like '0166%' or PNodeCode like '0167%' or PNodeCode like '0168%' or PNodeCode like '0169%' or PNodeCode like '0112%'  or PNodeCode like '0139%' or PNodeCode like '0141%'or PNodeCode like '0175%' or PNodeCode like '0140%' or PNodeCode like '0150%' or PNodeCode like '0155%' or PNodeCode like '0158%' or PNodeCode like '0163%' or PNodeCode like '0180%') ";
            }

            // Each comma-separated entry is tab-separated with the role code first;
            // "R01\tA,R02\tB" becomes "R01,R02" after the leading comma is dropped.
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
            //机构管理员显示测试机构
            if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode && Bp.LoginCommID =="0")
            {
                strWhere += " and (PNodeCode like '0107%' or PNodeCode='01')";
            }
            else if (Bp.LoginCommID != "0")//机组管理员显示机组
            {
                strWhere += " and (PNodeCode like '0109%' or PNodeCode='01')";
            }
            DataTable dt = BuildView(strWhere, strRole);
            EasyUiTree Et = new EasyUiTree();
            string strCol = "PNodeCode";
            // Role codes are appended as extra column names carried into each tree node, keyed by
            // PNodeCode, labelled by PNodeName and nested by ParentCode.
            if (strRole != "") strCol = strCol + "," + strRole;
            string json = Et.GetTreeJsonByTable(dt, "PNodeCode", "PNodeName", "ParentCode", "", strCol);
            return json;
        }
    }
}
