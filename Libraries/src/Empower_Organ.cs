/*
 * Backs the screen that grants roles access to departments. GetList passes an empty filter and the
 * selected role codes to Proc_Department_Role_Filter, then returns the rows as EasyUI tree JSON
 * keyed by Depcode. Save deletes every posted role/department pair from
 * Tb_Sys_DepartmentRolePermissions, then bulk-inserts the ticked pairs with new GUID ids. The
 * outcome is returned as a serialized ExecResult.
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
    /// Empower_Organ
    /// 机构权限界面后台代码
    /// </summary>
    public class Empower_Organ : Old.BaseClass
    {
        /// <summary>
        /// The inherited TableName, TableView and Key point at Tb_Sys_DepartmentRolePermissions,
        /// the same table that Save writes.
        /// </summary>
        public Empower_Organ()
        {
            TableName = "Tb_Sys_DepartmentRolePermissions";
            TableView = "Tb_Sys_DepartmentRolePermissions";
            Key = "ID";
        }

        /// <summary>
        /// 采用存储过程 带 权限
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetList(DataRow dr)
        {
            // Filter is never added to, so @SqlWhere is always sent as an empty string.
            string Filter = string.Empty;
            string RoleValue = dr["hdRoleValue"].ToString().Trim('|');
            string ListRoleCode = string.Empty;
            string ListParams = "SortDepCode,PrentDepCode";

            if (!string.IsNullOrEmpty(RoleValue))
            {
                string[] ArrRoleValue = RoleValue.Split('|');
                foreach (string it in ArrRoleValue)
                {
                    // Keeps only the role code, the first comma item of each '|'-separated entry;
                    // for example, 'R1,x|R2,y' gives ',R1,R2'.
                    ListRoleCode += "," + it.Split(',')[0];
                }
                // The extra field list becomes 'SortDepCode,PrentDepCode' followed by the role
                // codes.
                ListParams += ListRoleCode;
                ListRoleCode = ListRoleCode.Trim(',');
            }

            // Unlike on the other permission screens, both parameters are declared as SQL Text
            // with no size.
            SqlParameter[] para = new SqlParameter[] {   
		new SqlParameter("@SqlWhere",SqlDbType.Text), 
		new SqlParameter("@RoleCode",SqlDbType.Text)
            };
            para[0].Value = Filter;
            para[1].Value = ListRoleCode;
            DbHelperSQLP dbhelper = new DbHelperSQLP(bp.LoginSQLConnStr);

            DataTable table = dbhelper.RunProcedure(@"Proc_Department_Role_Filter", para, "ds").Tables[0];
            // The tree uses Depcode as id, DepName as text and ParentId as parent, while the extra
            // fields name SortDepCode and PrentDepCode.
            return new EasyUiTree().GetTreeJsonByTable(table, "Depcode", "DepName", "ParentId", "", ListParams);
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
                sql = @"SELECT Id,RoleCode,DepCode
				FROM Tb_Sys_DepartmentRolePermissions ";
                // The query matches no rows; it only supplies an empty table with the Id, RoleCode
                // and DepCode columns.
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
                    // Each entry has the form 'roleCode,depCode,flag'. Fewer than three parts
                    // throws on the index check, and the catch reports it.
                    arrRoleCode = it.Split(',');
                    //【新增角色权限】
                    //=========================================
                    //新增机构权限                    
                    if (arrRoleCode[2] == "1")
                    {
                        drRoleSave = dtRoleSave.NewRow();
                        // Each new permission row gets a new GUID string as its Id.
                        drRoleSave["Id"] = Guid.NewGuid().ToString();
                        drRoleSave["RoleCode"] = arrRoleCode[0];
                        drRoleSave["DepCode"] = arrRoleCode[1];
                        dtRoleSave.Rows.Add(drRoleSave);
                    }
                    //【删除角色权限】
                    //=========================================
                    //如果不勾选，则去掉所有已添加的权限                    
                    ListWhere += "OR (RoleCode = '" + arrRoleCode[0].Replace("'", "''") + "' and DepCode = '" + arrRoleCode[1].Replace("'", "''") + "') ";
                }
                // The delete covers every posted pair, so a ticked pair is replaced and an
                // unticked pair is removed.
                if (!string.IsNullOrEmpty(ListWhere))
                {
                    // Drops the 'OR' in front of the first clause.
                    ListWhere = ListWhere.Remove(0, 2);
                    sql = "DELETE FROM Tb_Sys_DepartmentRolePermissions WHERE " + ListWhere;
                    new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(sql);
                }
                //执行保存
                if (dtRoleSave.Rows.Count > 0)
                {
                    // Runs only when at least one pair was ticked.
                    BatchOperate.InsertSingleTable(bp.LoginSQLConnStr, dtRoleSave, "Tb_Sys_DepartmentRolePermissions");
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
