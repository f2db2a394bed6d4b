/*
 * Backs the screen that grants roles access to organs and projects. GetList limits rows to IDs
 * under the login's organ code, passes that filter and the selected role codes to
 * Proc_Tb_Sys_RoleData, and returns EasyUI tree JSON keyed by ID. Save differs from the other
 * permission screens: it deletes all Tb_Sys_RoleData rows of each posted role, not single pairs.
 * It then inserts the ticked rows and returns a serialized ExecResult.
 */
using Newtonsoft.Json;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Model;
using System;
using ELBELIA.DBUtility;
using Common;
using Model.SystemBase;

namespace Libraries
{
    /// <summary>
    /// Empower_Project
    /// 项目权限界面后台代码
    /// </summary>
    public class Empower_Project : Old.BaseClass
    {
        public Empower_Project()
        {
            // The inherited TableName, TableView and Key point at Tb_Sys_RoleData, the same table
            // that Save writes.
            TableName = "Tb_Sys_RoleData";
            TableView = "Tb_Sys_RoleData";
            Key = "ID";
        }

        /// <summary>
        /// 采用存储过程 带 权限
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetList(DataRow dr)
        {
            string Filter = string.Empty;
            string RoleValue = dr["hdRoleValue"].ToString().Trim('|');
            string ListRoleCode = string.Empty;
            // Role codes are appended after these four extra fields; for example, R1 gives
            // 'OrganCode,CommID,PID,TypeName,R1'.
            string ListParams = "OrganCode,CommID,PID,TypeName";

            if (!string.IsNullOrEmpty(RoleValue))
            {
                string[] ArrRoleValue = RoleValue.Split('|');
                foreach (string it in ArrRoleValue)
                {
                    ListRoleCode += "," + it.Split(',')[0];
                }
                ListParams += ListRoleCode;
                ListRoleCode = ListRoleCode.Trim(',');
            }
            // Keeps only IDs that start with the login's organ code. An empty organ code gives
            // LIKE '%', which matches every non-null ID.
            Filter += " AND ID LIKE '" + bp.LoginOrganCode + "%'";

            // These parameters are built from a name and a value, so their type and size come from
            // the string values.
            SqlParameter[] para = new SqlParameter[] {
                new SqlParameter("@StrSqlWhere",Filter),
                new SqlParameter("@ListRoleCode",ListRoleCode)
            };
            DbHelperSQLP dbhelper = new DbHelperSQLP(bp.LoginSQLConnStr);

            DataTable table = dbhelper.RunProcedure(@"Proc_Tb_Sys_RoleData", para, "ds").Tables[0];
            // The tree uses ID as id, Name as text and PID as parent.
            return new EasyUiTree().GetTreeJsonByTable(table, "ID", "Name", "PID", "", ListParams);
        }

        /// <summary>
        /// 保存(增删改)
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string Save(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sql = string.Empty;

            try
            {
                //重新查询 （除因重名报错）
                sql = @"SELECT RoleCode,OrganCode,CommID
				FROM Tb_Sys_RoleData ";

                // The query matches no rows; it only supplies an empty table with the RoleCode,
                // OrganCode and CommID columns.
                sql += "WHERE 1<>1 ";
                DataTable dtRoleSave = new DbHelperSQLP(bp.LoginSQLConnStr).Query(sql).Tables[0];

                sql = string.Empty;
                DataRow drRoleSave;
                string ListRoleData = dr["ListRoleData"].ToString();   //角色主键列表 “角色主键|权限主键”
                string[] arrRoleData = ListRoleData.Split('|');           //角色权限 不绑定
                string[] arrRoleCode;                                       //角色权限 弹开
                string ListWhere = string.Empty;
                foreach (string it in arrRoleData)
                {
                    arrRoleCode = it.Split(',');
                    // Entries here have five comma parts: role code, organ code, CommID, a fourth
                    // value tested on the next line, and the flag. Only flag '1' creates a row.
                    if (arrRoleCode[4] == "1")
                    {
                        // When the fourth value is 区域, CommID is stored as '0'. For example,
                        // 'R1,0102,35,区域,1' stores CommID 0, while 'R1,0102,35,X,1' stores 35.
                        arrRoleCode[2] = arrRoleCode[3] == "区域" ? "0" : arrRoleCode[2];

                        drRoleSave = dtRoleSave.NewRow();
                        drRoleSave["RoleCode"] = arrRoleCode[0];
                        drRoleSave["OrganCode"] = arrRoleCode[1];
                        drRoleSave["CommID"] = arrRoleCode[2];
                        dtRoleSave.Rows.Add(drRoleSave);
                    }

                    // Deletes are per role: each role code is added once, so all of a posted
                    // role's rows are cleared and only its ticked rows return. IndexOf checks the
                    // text built so far, so a code already present in it is not added again.
                    if (ListWhere.IndexOf(arrRoleCode[0]) == -1)
                    {
                        ListWhere += "OR (RoleCode = '" + arrRoleCode[0].Replace("'", "''") + "') ";
                    }
                }
                if (!string.IsNullOrEmpty(ListWhere))
                {
                    // Drops the 'OR' in front of the first role clause.
                    ListWhere = ListWhere.Remove(0, 2);
                    sql = "DELETE FROM Tb_Sys_RoleData WHERE " + ListWhere;
                    new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(sql);
                }
                //执行保存
                if (dtRoleSave.Rows.Count > 0)
                {
                    // Runs only when something was ticked. Otherwise every posted role ends with
                    // no rows in Tb_Sys_RoleData.
                    BatchOperate.InsertSingleTable(bp.LoginSQLConnStr, dtRoleSave, "Tb_Sys_RoleData");
                }

                result.result = true;
            }
            catch (Exception err)
            {
                result.msg = "程序异常!";
                // result.result is not set on this path, and data carries the full exception text.
                result.data = err.ToString();
            }

            return JsonConvert.SerializeObject(result);
        }
    }
}
