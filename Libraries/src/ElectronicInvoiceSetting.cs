/*
 * Serves the electronic invoice header settings. Operate dispatches SettingList to a paged grid,
 * AddElectronicInvoiceSetting to a stored-procedure call, and GetElectronicInvoiceSetting to a
 * single-record lookup. All three read their inputs from the first row of Data and use
 * Bp.LoginSQLConnStr. An unknown operation name returns "".
 */
using System;
using System.Data;
using DBComTables.Charges;
using Newtonsoft.Json;
using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    ///ElectronicInvoiceSetting 的摘要说明
    /// </summary>
    public class ElectronicInvoiceSetting : PubInfo
    {
        /// <summary>
        /// 电子发票配置
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">Tables[0]:数据源</param>
        /// <returns>字符串</returns>
        public override string Operate(string OpType, DataTable Data)
        {

            string strResult = "";
            DataRow dr = Data.Rows[0];


            switch (OpType)
            {
                case "SettingList":
                    strResult = SettingList(Data);
                    break;

                //添加电子发票抬头
                case "AddElectronicInvoiceSetting":
                    strResult = AddElectronicInvoiceSetting(Data);
                    break;
                //查找电子发票设置
                case "GetElectronicInvoiceSetting":
                    strResult = GetElectronicInvoiceSetting(Data);
                    break;
            }

            return strResult;
        }
        #region 查询电子发票设置
        private string GetElectronicInvoiceSetting(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string IID = "";
            // Without an IID column the lookup runs with IID='', and the result is whatever rows
            // match an empty id.
            if (Data.Columns.Contains("IID"))
            {
                IID = dr["IID"].ToString();
            }
            string strSql = "select * from View_HSPR_ElectronicInvoiceSetting_Filter where IID='" + IID.Replace("'", "''") + "'";
            DataTable dtList = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
            // DataTableToEasyUiJson serializes the whole table, so zero, one or several matching
            // rows all produce JSON.
            string strData = JSONHelper.DataTableToEasyUiJson(dtList);
            return strData;
        }
        #endregion


        #region 添加电子发票设置
        private string AddElectronicInvoiceSetting(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string CommID = "";
            // Missing columns default to empty text. Only CommID is then required to be numeric.
            if (Data.Columns.Contains("CommID"))
            {
                CommID = dr["CommID"].ToString();
            }
            string iQRCode = "";
            if (Data.Columns.Contains("ImageUrl"))
            {
                iQRCode = dr["ImageUrl"].ToString();
            }
            string iSealImage = "";
            if (Data.Columns.Contains("sealImageUrl"))
            {
                iSealImage = dr["sealImageUrl"].ToString();
            }
            string HeadTitle = "";
            if (Data.Columns.Contains("HeadTitle"))
            {
                HeadTitle = dr["HeadTitle"].ToString();
            }
            long commIdValue;
            // A CommID that is absent, blank or non-numeric returns "false" before anything is
            // sent to the database.
            if (!long.TryParse(CommID, out commIdValue))
            {
                return "false";
            }
            // The procedure takes positional arguments in the order CommID, HeadTitle, ImageUrl,
            // sealImageUrl. CommID is an unquoted number, and each text value is quoted with its
            // single quotes doubled.
            string strSql = "exec Proc_HSPR_ElectronicInvoiceSetting "+commIdValue+",'"+HeadTitle.Replace("'", "''")+"','"+iQRCode.Replace("'", "''")+"','"+iSealImage.Replace("'", "''")+"'";
            string result = "";
            try
            {
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
                result = "true";
            }catch(Exception e ){
                result = "false";
            }
            return result;
        }
        #endregion

        #region
        /// <summary>
        /// 电子发票一览
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SettingList(DataTable Data)
        {
            int pageCount, rowCount;
            DataRow dr = Data.Rows[0];
            string IDS = "";
            // HeadTitle is matched as a substring, and only an exactly empty value skips the
            // filter.
            if (Data.Columns.Contains("HeadTitle") && dr["HeadTitle"].ToString() != "")
                IDS += " AND HeadTitle LIKE '%" + AppGlobal.ChkStr(dr["HeadTitle"].ToString()) + "%'";
            if (Data.Columns.Contains("CommIDs") && dr["CommIDs"].ToString() != "")
            {
                // The list is validated item by item. "1, 2,3" becomes "AND CommID in(1,2,3)",
                // while "1,,2" or "1,x" returns an empty grid because one part fails to parse.
                string[] commIds = dr["CommIDs"].ToString().Split(',');
                for (int i = 0; i < commIds.Length; i++)
                {
                    long commIdValue;
                    if (!long.TryParse(commIds[i].Trim(), out commIdValue))
                    {
                        return "{\"total\":0, \"rows\":[]}";
                    }
                    commIds[i] = commIdValue.ToString();
                }
                IDS += " AND CommID in(" + string.Join(",", commIds) + ")";
            }

            // Convert.ToInt32 throws on non-numeric or null page and rows values. In that case the
            // method throws rather than returning an empty grid.
            DataSet dsI = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out rowCount
                , IDS.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID"
                , 1, "View_HSPR_ElectronicInvoiceSetting_Filter", "IID");
            string result = JSONHelper.ToEasyUiGrid(dsI);
            return result;
        }
        #endregion

    }
}
