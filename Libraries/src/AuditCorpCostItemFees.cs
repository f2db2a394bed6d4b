/*
 * Manages the default cost items used for audit fees, passing delete, insert and update to
 * BusinessRule.VelneRo. Listing reads from view_HSPR_AuditCorpCostItemFees_Filter. Operate hands
 * the whole table to Del, List or Save, but each of them reads only the first row. Any other
 * OpType returns an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
using DBComTables.Charges;
namespace Libraries
{
    /// <summary>
    /// 审计-审计费用默认的成本项设置
    /// </summary>
    public class AuditCorpCostItemFees : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree eTree = new EasyUiTree();
            DataSet retDataSet = new DataSet();
            DataRow dr;
            dr = Data.Rows[0];
            StringBuilder sbSql = new StringBuilder();
            switch (OpType)
            {
                case "Del": // 删除
                    result = Del(Data);
                    break;
                case "List": // 列出
                    result = List(Data);
                    break;
                case "Save": // 保存
                    result = Save(Data);
                    break;
            }
            return result;
        }
        private string Del(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            if (Data.Columns.Contains("AuditID"))
            {
                // AuditID may hold a comma-separated list, and each piece is deleted in its own
                // call: "3,7" gives one delete for 3 and one for 7. When the column is absent
                // nothing is deleted, yet "true" is still returned.
                string[] ArrAuditID = Row["AuditID"].ToString().Split(',');
                foreach (string AuditID in ArrAuditID)
                {
                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_AuditCorpCostItemFees_Base_Delete(AppGlobal.StrToLong(AuditID));
                }
            }
            return "true";
        }
        BasePage Bp = new BasePage();

        private string List(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            // The AuditType clause is always added, so AuditType is a required column. A blank
            // value matches only rows whose AuditType is the empty string.
            string where = "";

            // 审计类型
            where += " And AuditType = '" + Row["AuditType"].ToString().Replace("'", "''") + "'";

            // RoleName is read without a Contains check, so it must be present. A blank value just
            // skips the filter.
            if (Row["RoleName"].ToString().Trim() != "")
            {
                where += " And RoleName like '%" + Common.DataSecurity.FilteSQLStr(Row["RoleName"].ToString().Trim()) + "%'";
            }

            int totalPageNum;
            int totalRowsNum;

            // Results are paged with the row's page and rows values, ordered by OrderId and keyed
            // by AuditID.
            DataSet ds = BaseGetData.GetList(
                 Bp.LoginSQLConnStr,
                out totalPageNum,
                out totalRowsNum,
                where.ToString(),
                Convert.ToInt32(Row["page"]),
                Convert.ToInt32(Row["rows"].ToString()),
                "OrderId",
                0,
                "view_HSPR_AuditCorpCostItemFees_Filter",
                "AuditID"
                );

            string result = JSONHelper.ToEasyUiGrid(ds);

            return result;
        }

        private string Save(DataTable Data)
        {
            DataRow Row = Data.Rows[0];

            TbHSPRAuditCorpCostItemFees model = new TbHSPRAuditCorpCostItemFees();
            model = BaseModel<TbHSPRAuditCorpCostItemFees>.ToModel(Row);

            // Only "edit" updates; any other value, including "add" or an empty string, inserts a
            // new row.
            if (Row["OpType"].ToString() == "edit")
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_AuditCorpCostItemFees_Base_Update(ref model);
            }
            else
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_AuditCorpCostItemFees_Base_Insert(ref model);
            }
            return "true";
        }
    }
}
