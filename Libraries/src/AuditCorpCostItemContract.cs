/*
 * Maintains rows of Tb_HSPR_AuditCorpCostItemContract, each tying an audit type, a list of change
 * types and a contract type to a workflow, by building SQL text directly. Operate reads only the
 * first row of the incoming table and routes on OpType to Del, List, Save or LoadItem. Each of
 * these returns either "true" or JSON. List pages through a derived table that adds a comma-joined
 * DictionaryName for every row, LoadItem returns matching rows as JSON, and Save inserts or
 * updates one row. An unrecognised OpType matches no case, so Operate returns an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;

namespace Libraries
{
    // 合同变更收费项目
    public class AuditCorpCostItemContract : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree eTree = new EasyUiTree();
            DataSet retDataSet = new DataSet();
            DataRow dr;
            // An empty Data table makes this index throw before any operation is chosen.
            dr = Data.Rows[0];
            StringBuilder sbSql = new StringBuilder();

            switch (OpType)
            { 
                case "Del": // 删除
                    result = Del(dr);
                    break;
                case "List": // 列出
                    result = List(dr);
                    break;

                case "Save": //保存
                    result = Save(dr);
                    break;

                case "LoadItem":// 获取单个项目
                    result = LoadItem(dr);
                    break;
            }
            return result;
        }

        private string Del(DataRow Row)
        {
            // charindex(rtrim(AuditID), input) > 0 lets one call remove several rows: with input
            // "a,b", the rows whose AuditID is a or b are both deleted. Any row whose trimmed
            // AuditID occurs anywhere inside the input text also matches.
            string sql = "DELETE FROM Tb_HSPR_AuditCorpCostItemContract" +
                        " WHERE charindex(rtrim(AuditID), '" + Row["AuditID"].ToString().Replace("'", "''") + "') > 0";
            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
            // "true" is returned whatever the number of rows removed, including none.
            return "true";
        }
        /// <summary>
        /// Bp supplies LoginSQLConnStr for List. Del, LoadItem and Save use
        /// PubConstant.PrivateConnectionString instead.
        /// </summary>
        private BasePage Bp = new BasePage();
        private string List(DataRow Row)
        {
            string where = "";
            // Each filter is added only when its column exists and its trimmed value is non-empty.
            // Each one appends an " And ..." clause, so where holds only ANDed conditions and is
            // empty when no filter applies.
            if (Row.Table.Columns.Contains("RoleName") && Row["RoleName"].ToString().Trim() != "")
            {
                where += " And RoleName like '%" + Common.DataSecurity.FilteSQLStr(Row["RoleName"].ToString().Trim()) + "%'";
            }

            if (Row.Table.Columns.Contains("ContractType") && Row["ContractType"].ToString().Trim() != "")
            {
                where += " And ContractTypeName like '%" + Common.DataSecurity.FilteSQLStr(Row["ContractType"].ToString().Trim()) + "%'";
            }
            // ChangeType is matched by name against the joined DictionaryName text, whereas
            // ChangeType1 below tests whether its text occurs inside the stored ChangeType id
            // list.
            if (Row.Table.Columns.Contains("ChangeType") && Row["ChangeType"].ToString().Trim() != "")
            {
                where += " And DictionaryName like '%" + Common.DataSecurity.FilteSQLStr(Row["ChangeType"].ToString().Trim()) + "%'";
            }

            if (Row.Table.Columns.Contains("ChangeType1") && Row["ChangeType1"].ToString().Trim() != "")
            {
                where += " And charindex('" + Common.DataSecurity.FilteSQLStr(Row["ChangeType1"].ToString().Trim()) + "',ChangeType )>0 ";
            }

            if (Row.Table.Columns.Contains("AuditType") && Row["AuditType"].ToString().Trim() != "")
            {
                where += " And AuditType ='" + Common.DataSecurity.FilteSQLStr(Row["AuditType"].ToString().Trim()) + "'";
            }

            int totalPageNum;
            int totalRowsNum;
            // "page" and "rows" are read without a Contains check, so a row lacking either throws.
            // In the derived table, stuff(... FOR XML PATH('')), 1, 1, '') joins the names of
            // every dictionary entry whose Id occurs in ChangeType and drops the leading comma:
            // names A and B give "A,B". Rows are ordered by OrderId and keyed by AuditID.
            DataSet ds = BaseGetData.GetList(
                 Bp.LoginSQLConnStr,
                out totalPageNum,
                out totalRowsNum,
                where.ToString(),
                Convert.ToInt32(Row["page"]),
                Convert.ToInt32(Row["rows"].ToString()),
                "OrderId",
                0,
                "(SELECT *, stuff((SELECT ',' + NN.Name FROM Tb_CM_Dictionary NN where CHARINDEX(NN.Id, ChangeType) > 0 FOR XML PATH('')), 1, 1, '') AS DictionaryName FROM Tb_HSPR_AuditCorpCostItemContract) aa ",
                "AuditID"
                );

            string result = JSONHelper.ToEasyUiGrid(ds);

            return result;
        }

        private string LoadItem(DataRow Row)
        {
            // "where 1=1" lets the optional clause start with And. Without an AuditID, every row
            // of the table is returned.
            string where = "select * from Tb_HSPR_AuditCorpCostItemContract where 1=1 ";
            if (Row.Table.Columns.Contains("AuditID") && Row["AuditID"].ToString().Trim() != "")
            {
                where += " And AuditID ='" + Row["AuditID"].ToString().Trim().Replace("'", "''") + "'";
            }

            DataTable dtResult = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(where.ToString()).Tables[0];
            string result = JSONHelper.FromDataTable(dtResult);

            return result;
        }

        private string Save(DataRow Row)
        {
            StringBuilder strSql = new StringBuilder();

            // These three optional values stay empty when their column is missing or blank. Their
            // quotes are doubled further down, before they are embedded.
            string ChangeType = "";
            string ContractType = "";
            string ContractTypeCode = "";

            if (Row.Table.Columns.Contains("ChangeType") && Row["ChangeType"].ToString().Trim() != "")
            {
                ChangeType = Row["ChangeType"].ToString().Trim();
            }

            if (Row.Table.Columns.Contains("ContractTypeName") && Row["ContractTypeName"].ToString().Trim() != "")
            {
                ContractType = Row["ContractTypeName"].ToString().Trim();
            }

            if (Row.Table.Columns.Contains("ContractTypeCode") && Row["ContractTypeCode"].ToString().Trim() != "")
            {
                ContractTypeCode = Row["ContractTypeCode"].ToString().Trim();
            }

            // These four columns are read without a Contains check, so a row missing any of them
            // throws here.
            string AuditType = Row["AuditType"].ToString().Replace("'", "''");
            string WorkFlowID = Row["WorkFlowID"].ToString().Replace("'", "''");
            string Memo = Row["Memo"].ToString().Replace("'", "''");
            string WorkFlowName = Row["WorkFlowName"].ToString().Replace("'", "''");
            ChangeType = ChangeType.Replace("'", "''");
            ContractType = ContractType.Replace("'", "''");
            ContractTypeCode = ContractTypeCode.Replace("'", "''");

            // Only the exact value "add" inserts; any other OpType updates the row named by
            // AuditID.
            if (Row["OpType"].ToString() == "add")
            {
                strSql.Append("insert into Tb_HSPR_AuditCorpCostItemContract([AuditID],[OrderId],[AuditType],[ChangeType],[ContractTypeName],[ContractTypeCode],[WorkFlowID],[Memo],[WorkFlowName])");
                // newid() generates the AuditID on the server. OrderId is written as 0 in both the
                // insert and the update.
                strSql.AppendFormat(" values(newid(),'{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}')", 0, AuditType, ChangeType, ContractType, ContractTypeCode, WorkFlowID, Memo, WorkFlowName);
            }
            else
            {
                strSql.AppendFormat(@"UPDATE [dbo].[Tb_HSPR_AuditCorpCostItemContract] set
                                           [OrderId] = '{0}'
                                          ,[AuditType] = '{1}'
                                          ,[ChangeType] ='{2}'
                                          ,[ContractTypeName] = '{3}'
                                          ,[ContractTypeCode] = '{4}'
                                          ,[WorkFlowID] = '{5}'
                                          ,[Memo] = '{6}'
                                          ,[WorkFlowName]='{7}'
                                     WHERE AuditID='{8}' ", 0, AuditType, ChangeType, ContractType, ContractTypeCode, WorkFlowID, Memo, WorkFlowName, Row["AuditID"].ToString().Replace("'", "''"));
            }

            // "true" is returned even when an update's AuditID matches no row.
            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql.ToString());

            return "true";
        }
    }
}
