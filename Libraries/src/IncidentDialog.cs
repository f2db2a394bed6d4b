/*
 * Backs selection dialogs on the incident screens: Operate takes the first posted row and
 * dispatches to one of two read-only list queries. Each query builds a filter string, pages its
 * table through BaseGetData.GetList on the login connection and returns grid JSON. Every filter is
 * optional and checked for column presence, so a row with only paging values lists every row not
 * marked deleted.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Libraries
{
    /// <summary>
    /// 报事弹框公共类
    /// </summary>
    class IncidentDialog : PubInfo
    {
        /// <summary>
        /// 操作入口
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="_Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable _Data)
        {
            string strResult = "";

            // Read before the try; an empty table throws out of Operate rather than returning a
            // "false|" string.
            DataRow Row = _Data.Rows[0];
            EasyUiTree tnTree = new EasyUiTree();
            try
            {
                switch (OpType)
                {
                    case "GetIncidentRegionalList": strResult = GetIncidentRegionalList(Row); break;
                    //获取报事地点列表
                    case "GetIncidentPublicLocaleList": strResult = GetIncidentPublicLocaleList(Row); break;
                    // Unknown operation names return the empty string.
                    default:
                        break;
                }

            }
            #region
            catch (Exception ex)
            {
                strResult = string.Format("false|" + ex.Message);
            }
            #endregion
            return strResult;
        }

        /// <summary>
        /// 获取维修区域列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetIncidentRegionalList(DataRow Row)
        {
            string strWhere = "";
            // isnull maps a NULL IsDelete to 0, so rows never flagged count as live.
            strWhere += " and ISNULL(IsDelete,0)=0  ";

            if (Row.Table.Columns.Contains("CommId") && Row["CommId"].ToString().Trim() != "")
            {
                // CommID is also wrapped in ISNULL, so a CommId of "0" matches rows with community
                // 0 and rows with no community at all.
                strWhere += " and ISNULL(CommID,0)='" + Row["CommId"].ToString().Trim().Replace("'", "''") + "'  ";
            }
            if (Row.Table.Columns.Contains("RegionalPlace") && Row["RegionalPlace"].ToString().Trim() != "")
            {
                // RegionalPlace is a substring match: "gate" matches any place containing gate.
                strWhere += @" And RegionalPlace like '%" + Row["RegionalPlace"].ToString().Trim().Replace("'", "''") + @"%' ";
            }

            int pageCount, recordCount;
            DataSet ds = BaseGetData.GetList(
                        Bp.LoginSQLConnStr, out pageCount, out recordCount
                        , strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString())
                        , "RegionalNum", 0, "Tb_HSPR_IncidentRegional", "RegionalID"
                        );
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 获取报事地点列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetIncidentPublicLocaleList(DataRow Row)
        {
            string strWhere = string.Empty;
            strWhere += @" And isnull(IsDelete,0) = 0  ";

            // Unlike the location list in IncidentBasicConfiguration, LocaleType is optional and
            // trimmed here, and rows come from the table rather than the view.
            if (Row.Table.Columns.Contains("LocaleType") && Row["LocaleType"].ToString().Trim() != "")
            {
                strWhere += @" And LocaleType = '" + Row["LocaleType"].ToString().Trim().Replace("'", "''") + @"' ";
            }
            if (Row.Table.Columns.Contains("DictionaryName") && Row["DictionaryName"].ToString().Trim() != "")
            {
                strWhere += @" And DictionaryName like '%" + Row["DictionaryName"].ToString().Trim().Replace("'", "''") + @"%' ";
            }
            int pageCount, recordCount;
            // Sorted by OrderId and keyed by IID, the same paging arguments the configuration
            // screen passes.
            DataSet ds = BaseGetData.GetList(
                                            Bp.LoginSQLConnStr, out pageCount, out recordCount
                                            , strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString())
                                            , "OrderId", 0, "Tb_HSPR_IncidentPublicLocale", "IID"
                                            );
            return JSONHelper.ToEasyUiGrid(ds);
        }


    }
}
