/*
 * Lists a community's cost items and saves a due-plot value for one item. List pages through
 * view_HSPR_CostItem_Filter, limited to undeleted items whose SysCostSign begins with S or G, and
 * can narrow further by CommID and CostName. Save converts CommID, CostID and DuePlotDate and
 * passes them to HSPR_CostItem_UpdateDuePlot.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
namespace Libraries
{
    /// <summary>
    /// 公共模块-小区收费项目到期日管理
    /// </summary>
    public class CommCostItem : PubInfo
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
                case "List": // 列出
                    result = List(Data);
                    break;
                case "Save": // 保存到期日
                    result = Save(Data);
                    break;
            }
            return result;
        }

        private string List(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            // This base clause is always present, so items with IsDelete other than 0, or a
            // SysCostSign not starting with S or G, are never listed.
            string where = "  and IsDelete = 0 and (SysCostSign like 'S%' or SysCostSign like 'G%') ";

            // An empty CommID leaves the community unrestricted, so matching items from every
            // community are returned.
            if (Row["CommID"].ToString() != "")
            {
                where += " and CommID = '" + Row["CommID"].ToString().Replace("'", "''") + "'";
            }

            if (Row["CostName"].ToString() != "")
            {
                where += " And CostName like '%" + AppGlobal.ChkStr(Row["CostName"].ToString()) + "%'";
            }

            int totalPageNum;
            int totalRowsNum;
            // Results are ordered by CostSNum and keyed by CostID.
            DataSet ds = BaseGetData.GetList(
                 Bp.LoginSQLConnStr,
                out totalPageNum,
                out totalRowsNum,
                where.ToString(),
                Convert.ToInt32(Row["page"]),
                Convert.ToInt32(Row["rows"].ToString()),
                "CostSNum",
                0,
                "view_HSPR_CostItem_Filter",
                "CostID"
                );

            string result = JSONHelper.ToEasyUiGrid(ds);

            return result;
        }

        private string Save(DataTable Data)
        {
            DataRow Row = Data.Rows[0];

            // All three values are required columns and are converted with the AppGlobal helpers
            // before the update call.
            int CommID = AppGlobal.StrToInt(Row["CommID"].ToString());
            long CostID = AppGlobal.StrToLong(Row["CostID"].ToString());

            int DuePlotDate = AppGlobal.StrToInt(Row["DuePlotDate"].ToString());

            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CostItem_UpdateDuePlot(CostID, CommID, DuePlotDate);

            return "true";
        }
        BasePage Bp = new BasePage();

    }
}
