/*
 * Backs the screen that grants roles access to module nodes. GetList returns an EasyUI tree of
 * nodes with one extra field per selected role. Save rewrites Tb_Sys_RolePope for the role/node
 * pairs it is sent. GetList narrows the nodes by the corporation's system version and by the
 * login's organ and community, then passes that filter and the role codes to a stored procedure.
 * Save deletes every posted pair, reinserts only the ticked ones, and then empties
 * Tb_Sys_PowerNodeTemp, all through separate calls on the login connection string.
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
    /// Empower_Module
    /// 模块权限界面后台代码
    /// </summary>
    public class Empower_Module : Old.BaseClass
    {
        /// <summary>
        /// Points the inherited TableName, TableView and Key at Tb_Sys_RolePope and its ID column.
        /// </summary>
        public Empower_Module()
        {
            TableName = "Tb_Sys_RolePope";
            TableView = "Tb_Sys_RolePope";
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

            // The version string is compared case-insensitively with two known versions. For any
            // other version no node list is added, and only the organ/community clause further
            // down narrows the nodes.
            var sysMsg = AppGlobal.GetSysVersion(int.Parse(bp.LoginCorpID));
            if (sysMsg.ToLower() == TypeRule.TWSysVersion.Completely.ToLower())
            {
                // Keeps node '01' plus every node whose PNodeCode starts with one of the listed
                // prefixes. The fragment begins with " and ", like every other piece added to
                // Filter.
                Filter += @" and (PNodeCode = '01' or PNodeCode like '0101%' or PNodeCode like '0109%' or PNodeCode like '0108%'
		or PNodeCode like '0110%' or PNodeCode like '0111%' or PNodeCode like '0113%' or PNodeCode like '0117%'
		or PNodeCode like '0119%' or PNodeCode like '0122%' or PNodeCode like '0125%' or PNodeCode like '0128%'
		or PNodeCode like '0133%' or PNodeCode like '0136%' or PNodeCode like '0144%' or PNodeCode like '0154%'
		or PNodeCode like '0163%' or PNodeCode like '0165%' or PNodeCode like '0166%' or PNodeCode like '0167%'
		or PNodeCode like '0168%' or PNodeCode like '0169%' or PNodeCode like '0112%' or PNodeCode like '0139%'or PNodeCode like '0141%'
                or PNodeCode like '0175%' or PNodeCode like '0140%'or PNodeCode like '0176%' or PNodeCode like '0177%' or PNodeCode like '0178%'
                or PNodeCode like '0150%' or PNodeCode like '0155%' or PNodeCode like '0158%' or PNodeCode like '0163%' or PNodeCode like '0180%') ";
            }
            else if (sysMsg.ToLower() == TypeRule.TWSysVersion.Group.ToLower())
            {
                // This list differs from the one above: it also admits the 0103, 0107 and 0106
                // prefixes, and it leaves out 0101.
                Filter += @" and (PNodeCode = '01' or PNodeCode like '0103%' or PNodeCode like '0107%' or PNodeCode like '0106%' or PNodeCode like '0109%'
		or PNodeCode like '0108%' or PNodeCode like '0110%' or PNodeCode like '0111%' or PNodeCode like '0113%' or PNodeCode like '0117%'
		or PNodeCode like '0119%' or PNodeCode like '0122%' or PNodeCode like '0125%' or PNodeCode like '0128%'
		or PNodeCode like '0133%' or PNodeCode like '0136%' or PNodeCode like '0144%' or PNodeCode like '0154%'
		or PNodeCode like '0163%' or PNodeCode like '0165%' or PNodeCode like '0166%' or PNodeCode like '0167%'
		or PNodeCode like '0168%' or PNodeCode like '0169%' or PNodeCode like '0112%'  or PNodeCode like '0139%'or PNodeCode like '0141%'
                 or PNodeCode like '0175%' or PNodeCode like '0140%'or PNodeCode like '0176%' or PNodeCode like '0177%' or PNodeCode like '0178%'
                or PNodeCode like '0150%' or PNodeCode like '0155%' or PNodeCode like '0158%' or PNodeCode like '0163%' or PNodeCode like '0180%') ";
            }
            // hdRoleValue holds '|'-separated entries, and the first comma item of each entry is a
            // role code. The outer '|' are trimmed so Split yields no empty first or last entry;
            // for example, '|R1,a|R2,b|' becomes 'R1,a|R2,b'.
            string RoleValue = dr["hdRoleValue"].ToString().Trim('|');
            string ListRoleCode = string.Empty;
            string ListParams = "PNodeCode";

            if (!string.IsNullOrEmpty(RoleValue))
            {
                string[] ArrRoleValue = RoleValue.Split('|');
                foreach (string it in ArrRoleValue)
                {
                    // For example, entries 'R1,a' and 'R2,b' build ListRoleCode ',R1,R2'.
                    ListRoleCode += "," + it.Split(',')[0];
                }
                // ListParams is extended before the trim, giving 'PNodeCode,R1,R2' for the tree's
                // extra fields. The procedure then receives the trimmed 'R1,R2'.
                ListParams += ListRoleCode;
                ListRoleCode = ListRoleCode.Trim(',');
            }
            // A login at an organ other than the group code, with community '0', is limited to
            // node '01' and codes under 0107. Any login with a non-zero community is limited to
            // '01' and codes under 0109. Both fragments start with " and ", so a node must satisfy
            // the version list and this clause together.
            if (!string.IsNullOrEmpty(bp.LoginOrganCode) && bp.LoginOrganCode != TypeRule.GardaLio.BlocCode && bp.LoginCommID == "0")
            {
                Filter += " and (PNodeCode like '0107%' or PNodeCode='01')";
            }
            else if (bp.LoginCommID != "0")
            {
                Filter += " and (PNodeCode like '0109%' or PNodeCode='01')";
            }
            // Each parameter is declared as varchar with a size of 3999 characters, which bounds
            // both the filter text and the role list.
            SqlParameter[] para = new SqlParameter[] {   
		new SqlParameter("@SQLEx",SqlDbType.VarChar , 3999), 
		new SqlParameter("@RoleCode",SqlDbType.VarChar, 3999)
            };
            para[0].Value = Filter;
            para[1].Value = ListRoleCode;
            DbHelperSQLP dbhelper = new DbHelperSQLP(bp.LoginSQLConnStr);

            // The tree is built from the first table the procedure returns, which must carry
            // PNodeCode, PNodeName and ParentCode.
            DataTable table = dbhelper.RunProcedure(@"Proc_Tb_Sys_PowerNodeRole_BuildRoleView", para, "ds").Tables[0];
            // The tree is keyed by PNodeCode, with PNodeName as text and ParentCode as parent.
            // ListParams is passed as the list of extra fields.
            return new EasyUiTree().GetTreeJsonByTable(table, "PNodeCode", "PNodeName", "ParentCode", "", ListParams);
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
                sql = @"SELECT RoleCode,PNodeCode,Functions
				FROM Tb_Sys_RolePope ";

                // 'WHERE 1<>1' matches no rows, so the query only yields an empty table with the
                // RoleCode, PNodeCode and Functions columns, ready for new rows.
                sql += "WHERE 1<>1 ";
                DataTable dtRoleSave = new DbHelperSQLP(bp.LoginSQLConnStr).Query(sql).Tables[0];

                sql = string.Empty;

                DataRow drRoleSave;
                // Each '|'-separated entry has the form 'roleCode,nodeCode,flag'. An entry with
                // fewer than three comma parts throws on the index below, and the catch turns that
                // into an error result.
                string ListRoleData = dr["ListRoleData"].ToString();   //角色主键列表 “角色主键|权限主键”
                string[] arrRoleData = ListRoleData.Split('|');           //角色权限 不绑定
                string[] arrRoleCode;                                       //角色权限 弹开
                string ListWhere = string.Empty;
                foreach (string it in arrRoleData)
                {
                    arrRoleCode = it.Split(',');
                    // For example, 'R1,0109,1' adds a row R1/0109 with Functions '01', while
                    // 'R1,0110,0' adds no row. Both entries still get a delete clause below.
                    if (arrRoleCode[2] == "1")
                    {
                        drRoleSave = dtRoleSave.NewRow();
                        drRoleSave["RoleCode"] = arrRoleCode[0];
                        drRoleSave["PNodeCode"] = arrRoleCode[1];
                        drRoleSave["Functions"] = "01";
                        dtRoleSave.Rows.Add(drRoleSave);
                    }

                    // Doubling single quotes keeps each code inside its SQL string literal. Every
                    // posted pair, ticked or not, is added to the delete.
                    ListWhere += "OR (RoleCode = '" + arrRoleCode[0].Replace("'", "''") + "' and PNodeCode = '" + arrRoleCode[1].Replace("'", "''") + "') ";
                }
                if (!string.IsNullOrEmpty(ListWhere))
                {
                    // Removes the 'OR' in front of the first clause, so the remaining clauses read
                    // 'A OR B OR ...'.
                    ListWhere = ListWhere.Remove(0, 2);

                    // Deleting every posted pair before the insert means unticked pairs disappear
                    // and ticked pairs end up with exactly one row.
                    sql = "DELETE FROM Tb_Sys_RolePope WHERE " + ListWhere;
                    new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(sql);
                }
                //执行保存
                if (dtRoleSave.Rows.Count > 0)
                {
                    // The ticked rows are bulk-inserted into Tb_Sys_RolePope after the delete has
                    // run.
                    BatchOperate.InsertSingleTable(bp.LoginSQLConnStr, dtRoleSave, "Tb_Sys_RolePope");
                }
                //清空临时表 （保存并旨意后生效）
                sql = "TRUNCATE TABLE Tb_Sys_PowerNodeTemp";
                // This line is reached only when the delete and the insert did not throw, so
                // Tb_Sys_PowerNodeTemp is emptied only after a save that went through.
                new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(sql);
                result.result = true;
            }
            catch (Exception err)
            {
                // result.result is not set on this path, and data carries the full exception text.
                result.msg = "程序异常!";
                result.data = err.ToString();
            }

            return JsonConvert.SerializeObject(result);
        }
    }
}
