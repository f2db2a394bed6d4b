/*
 * Grants company cost items to roles through role–cost pairs in Tb_HSPR_RoleCost. Operate routes
 * three requests. RootList returns the role–cost view for one role as EasyUI JSON, read through a
 * stored procedure. SaveRoot replaces the cost set of each listed role with the posted list.
 * CheckIsCanOperate answers whether the logged-in user's roles together cover every posted cost.
 * Only the first row of the posted table is read.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using BusinessRule;
using ELBELIA.BLL;
using ELBELIA.DBUtility;
using System.Data;
using DBComTables.Sys;
using ELBELIA.Model.Sys;
using ELBELIA.BLL.Sys;
using System.Data.SqlClient;
using DapperExtensions;
using Common;

namespace Libraries
{
    /// <summary>
    /// 公司费用授权
    /// </summary>
    public class FeesRight : PubInfo
    {
        private BasePage Bp = new BasePage();

        public override string Operate(string OpType, DataTable Data)
        {
            string rData = "";
            EasyUiTree EasyTree = new EasyUiTree();

            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            switch (OpType)
            {
                case "RootList":
                    rData = RootList(Data);
                    break;
                case "SaveRoot":
                    rData = SaveRoot(Data);
                    break;
                case "CheckIsCanOperate":
                    rData = CheckIsCanOperate(Data);
                    break;
            }
            return rData;
        }

        /// <summary>
        /// 保存授权
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SaveRoot(DataTable Data)
        {
            DataRow dr = Data.Rows[0];


            string costIDs = dr["CostIDs"].ToString();
            string roleCodes = dr["RoleCode"].ToString();



            // If either list is empty, nothing is deleted or inserted, yet "true" is still
            // returned.
            if (costIDs != "" && roleCodes != "")
            {
                string[] costs = costIDs.Split(',');
                string[] roles = roleCodes.Split(',');


                foreach (string role in roles)
                {
                    // Each role's existing rows are deleted before its inserts, so the posted list
                    // replaces the role's grants rather than adding to them.
                    string deleteSql = "delete from Tb_HSPR_RoleCost where RoleCode='" + role.Replace("'", "''") + "'";
                    new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(deleteSql);


                    foreach (string cost in costs)
                    {
                        // The insert names no columns, so it depends on the table holding exactly
                        // the role code followed by the cost id.
                        string SaveSql = "insert into Tb_HSPR_RoleCost values('" + role.Replace("'", "''") + "','" + cost.Replace("'", "''") + "')";
                        new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(SaveSql);
                    }



                }




            }

            return "true";

        }

        /// <summary>
        /// 根据选择的角色初始化费用tree
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string RootList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            string conditions = "";

            string roleCode = dr["RoleCode"].ToString();

            if (roleCode != "")
            {

                // The role code is trimmed of spaces and outer quotes before its quotes are
                // doubled. An empty RoleCode leaves conditions empty, so the procedure receives no
                // role filter.
                conditions += "   and  RoleCode ='" + roleCode.Trim().Trim('\'').Replace("'", "''") + "'";

            }
            //执行操作
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {
					        new SqlParameter("@SQLEx", SqlDbType.VarChar,3999)};
            // The condition text goes to the procedure as @SQLEx, which is run on the private
            // connection rather than the login database.
            parameters[0].Value = conditions;

            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_view_Sys_Role_Fees_Filter", parameters, "RetDataSet").Tables[0];

            string rStr = JSONHelper.DataTableToEasyUiJson(dt);


            return rStr;

        }

        /// <summary>
        /// 验证当前角色下是否有未授权的费用，没有的话，用户可以操作费用授权
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CheckIsCanOperate(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            //当前费用
            string costID = dr["CostID"].ToString();

            // count includes duplicates, e.g. "A,B,A" gives 3, while the query counts distinct
            // ids, so repeated ids make the check fail.
            int count = costID.Split(',').Length;

            // Each id is trimmed of spaces and outer quotes, has its quotes doubled and is wrapped
            // in quotes for the IN list.
            string costList = string.Join(",", costID.Split(',').Select(x => "'" + x.Trim().Trim('\'').Replace("'", "''") + "'"));

            //取出费用授权对应的费用
            string roleList = string.Join(",", Bp.LoginRoles.ToString().Replace("'", "").Split(',').Select(x => "'" + x.Trim() + "'"));
            // The user's role codes are mapped through Tb_Sys_Role to SysRoleCode, and the grants
            // of those roles are counted per distinct cost.
            string sql = "select COUNT(distinct(CorpCostID)) as c from Tb_HSPR_RoleCost where  RoleCode in (select SysRoleCode from Tb_Sys_Role where RoleCode in (" + roleList + ")) and CorpCostID in (" + costList + ") ";


            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {

                int count2 = Convert.ToInt32(dt.Rows[0]["c"].ToString());

                // True only when every posted cost is granted to at least one of the user's roles.
                // For example, three ids with two granted gives 2 against 3, which is "false".
                if (count == count2)
                {
                    return "true";
                }
                else
                {
                    return "false";
                }


            }
            else
            {
                return "false";
            }





        }
    }
}
