/*
 * Manages audit waiver-category settings, passing delete, insert and update to
 * BusinessRule.VelneRo. Listing reads from view_HSPR_AuditCorpCostItemWaiv_Filter. Operate routes
 * on OpType and hands the table to the matching method, which reads only the first row. Any other
 * OpType returns an empty string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
using DBComTables.Charges;
namespace Libraries
{
    /// <summary>
    /// 审计-审计减免类别设置
    /// </summary>
    public class AuditCorpCostItemWaiv : PubInfo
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
            // Exactly one AuditID is deleted per call; unlike the fee settings, a comma list is
            // not split here.
            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_AuditCorpCostItemWaiv_Base_Delete(AppGlobal.StrToLong(Row["AuditID"].ToString()));
            return "true";
        }
        BasePage Bp = new BasePage();
        private string List(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            string where = "";

            where = where ?? "";

            // RoleName and WaiverCategory must both exist as columns; a blank value only skips its
            // filter. RoleName is matched with like, while WaiverCategory must match exactly.
            if (Row["RoleName"].ToString().Trim() != "")
            {
                where += " And RoleName like '%" + Common.DataSecurity.FilteSQLStr(Row["RoleName"].ToString().Trim()) + "%'";
            }
            if (Row["WaiverCategory"].ToString().Trim() != "")
            {
                // 减免类别
                where += " And WaiverCategory = '" + Common.DataSecurity.FilteSQLStr(Row["WaiverCategory"].ToString().Trim()) + "'";
            }

            int totalPageNum;
            int totalRowsNum;

            // With this sort, rows group first by category, then by cost item within each
            // category, and follow OrderId last.
            DataSet ds = BaseGetData.GetList(
                  Bp.LoginSQLConnStr,
                out totalPageNum,
                out totalRowsNum,
                where.ToString(),
                Convert.ToInt32(Row["page"]),
                Convert.ToInt32(Row["rows"].ToString()),
                "WaiverCategory,CorpCostID,OrderId",      // 排序前面的是按下拉选项的顺序排列
                0,
                "view_HSPR_AuditCorpCostItemWaiv_Filter",
                "AuditID"
                );

            string result = JSONHelper.ToEasyUiGrid(ds);

            return result;
        }

        private string Save(DataTable Data)
        {
            DataRow Row = Data.Rows[0];

            TbHSPRAuditCorpCostItemWaiv model = new TbHSPRAuditCorpCostItemWaiv();
            model = BaseModel<TbHSPRAuditCorpCostItemWaiv>.ToModel(Row);

            // Only "edit" updates; every other OpType value inserts a new record from the mapped
            // model.
            if (Row["OpType"].ToString() == "edit")
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_AuditCorpCostItemWaiv_Base_Update(ref model);
            }
            else
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_AuditCorpCostItemWaiv_Base_Insert(ref model);
            }
            return "true";
        }
    }
}
