/*
 * Returns one page of preferential-agreement rows from view_HSPR_PreferentialAgreement as EasyUI
 * grid JSON, filtered by the optional values in the first request row. Operate produces output
 * only for LoadData; StartTask, TakeProgress and any other name return an empty string. LoadData
 * builds the WHERE text step by step, using ToSqlInList to turn the community list into a quoted
 * IN list, and stores the final text in Bp.LoginExcelSQL.
 */
using System;
using System.Linq;
using System.Text;
using Model;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Common;

namespace Libraries
{
    /// <summary>
    /// 优惠协议合作信息
    /// </summary>
    public class PreferentialCooperation : PubInfo
    {
        #region 公共
        public override string Operate(string OpType, DataTable Data)
        {
            string r = "";
            EasyUiTree uitree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow Row = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    r = LoadData(Row);
                    break;
                case "StartTask":
                    break;
                case "TakeProgress":
                    break;

            }

            return r;
        }
        /// <summary>
        /// 数据加载
        /// </summary>
        /// <returns></returns>
        private string LoadData(DataRow Row)
        {
            int pageCount;
            int recordCount;
            // Rows flagged as deleted are always excluded, and a NULL IsDelete counts as not
            // deleted.
            string whereSql = " AND ISNULL(IsDelete,0)=0 ";
            // Organ code "01" sees every organisation's rows; any other login is limited to its
            // own OrganCode.
            if (Bp.LoginOrganCode != "01")
            {
                whereSql += " and OrganCode = '" + Bp.LoginOrganCode + "'";
            }
            // Each optional filter first checks that its column exists and is non-empty, so a
            // request may omit any of them; only page and rows must be present.
            if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
            {
                whereSql += "and CommID in ( " + ToSqlInList(Row["CommIDs"].ToString()) + ") ";
            }
            if (Row.Table.Columns.Contains("PropertyArea") && !string.IsNullOrEmpty(Row["PropertyArea"].ToString()))
            {
                // Area, project, province and city match as substrings through LIKE with wildcards
                // on both sides, while the party and discount-standard filters below require an
                // exact value.
                whereSql += "and PropertyArea like '%" + Row["PropertyArea"].ToString().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("PropertyProject") && !string.IsNullOrEmpty(Row["PropertyProject"].ToString()))
            {
                whereSql += "and PropertyProject like '%" + Row["PropertyProject"].ToString().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("Province") && !string.IsNullOrEmpty(Row["Province"].ToString()))
            {
                whereSql += "and Province like '%" + Row["Province"].ToString().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("City") && !string.IsNullOrEmpty(Row["City"].ToString()))
            {
                whereSql += "and City like '%" + Row["City"].ToString().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("PartyA") && !string.IsNullOrEmpty(Row["PartyA"].ToString()))
            {
                whereSql += "and PartyA = '" + Row["PartyA"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("PartyB") && !string.IsNullOrEmpty(Row["PartyB"].ToString()))
            {
                whereSql += "and PartyB = '" + Row["PartyB"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("VacantDiscountStandard") && !string.IsNullOrEmpty(Row["VacantDiscountStandard"].ToString()))
            {
                whereSql += "and VacantDiscountStandard = '" + Row["VacantDiscountStandard"].ToString().Replace("'", "''") + "'";
            }
            //空置优惠生效日期 起始
            if (Row.Table.Columns.Contains("DiscountEffectDate") && !string.IsNullOrEmpty(Row["DiscountEffectDate"].ToString()))
            {
                // Each date range is inclusive at both ends, and either bound may be given alone;
                // the values are compared exactly as passed in, with quotes doubled.
                whereSql += "and DiscountEffectDate >= '" + Row["DiscountEffectDate"].ToString().Replace("'", "''") + "'";
            }
            //空置优惠生效日期 终止
            if (Row.Table.Columns.Contains("DiscountEffectDate1") && !string.IsNullOrEmpty(Row["DiscountEffectDate1"].ToString()))
            {
                whereSql += "and DiscountEffectDate <= '" + Row["DiscountEffectDate1"].ToString().Replace("'", "''") + "'";
            }
            //空置优惠失效日期 起始
            if (Row.Table.Columns.Contains("DiscountEndDate") && !string.IsNullOrEmpty(Row["DiscountEndDate"].ToString()))
            {
                whereSql += "and DiscountEndDate >= '" + Row["DiscountEndDate"].ToString().Replace("'", "''") + "'";
            }
            //空置优惠失效日期 终止
            if (Row.Table.Columns.Contains("DiscountEndDate2") && !string.IsNullOrEmpty(Row["DiscountEndDate2"].ToString()))
            {
                whereSql += "and DiscountEndDate <= '" + Row["DiscountEndDate2"].ToString().Replace("'", "''") + "'";
            }
            //空置优惠协议签署日期 起始
            if (Row.Table.Columns.Contains("DiscountSignDate") && !string.IsNullOrEmpty(Row["DiscountSignDate"].ToString()))
            {
                whereSql += "and DiscountSignDate >= '" + Row["DiscountSignDate"].ToString().Replace("'", "''") + "'";
            }
            //空置优惠协议签署日期 终止
            if (Row.Table.Columns.Contains("DiscountSignDate3") && !string.IsNullOrEmpty(Row["DiscountSignDate3"].ToString()))
            {
                whereSql += "and DiscountSignDate <= '" + Row["DiscountSignDate3"].ToString().Replace("'", "''") + "'";
            }
            // Rows are sorted by the number column converted to int, so a number that does not
            // convert makes the query fail; CommID is passed as the key column.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, whereSql, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), " convert(int,number) ", 0, "view_HSPR_PreferentialAgreement", "CommID");
            // The same filter text is kept in Bp.LoginExcelSQL, so any later reader of it applies
            // the same conditions as the grid.
            Bp.LoginExcelSQL = whereSql;
            string sJson = JSONHelper.ToEasyUiGrid(ds);
            return sJson;
        }

        /// <summary>
        /// Splits on commas, trims each entry, drops empty ones and wraps the rest in single quotes
        /// with inner quotes doubled. Example: " 12, ,3" becomes "'12','3'", and an input of only
        /// commas or spaces gives an empty string.
        /// </summary>
        private static string ToSqlInList(string ids)
        {
            return string.Join(",", ids.Split(',')
                .Select(s => s.Trim())
                .Where(s => s.Length > 0)
                .Select(s => "'" + s.Replace("'", "''") + "'"));
        }

        #endregion
    }
}
