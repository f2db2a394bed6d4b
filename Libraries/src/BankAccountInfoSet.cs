/*
 * Answers bank-account requests by operation code. It reads the optional BID, CommpanyName and
 * BankName fields from the first posted row, then does one of four things: pages account records,
 * deletes one account, lists selectable accounts joined to their community name, or lists the
 * pay-type rows of one account. Each branch returns a JSON string or "true"/"false". The delete,
 * select and pay-type branches turn any database exception into "false", and an unrecognised code
 * returns an empty string.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using System.Data.Common;
using ELBELIA.BLL.HSPR;
using ELBELIA.Model.HSPR;

namespace Libraries
{
    /// <summary>
    /// 银行账号信息业务类
    /// </summary>
    public class BankAccountInfoSet : PubInfo
    {
        /// <summary>
        /// 银行账号信息
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">前台数据</param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            int recordCount = default(int), pageCount = default(int);
            string json = "";
            // Only the first row is read, so an empty table throws here before any branch runs.
            DataRow dr = Data.Rows[0];//上传的数据源
            DataSet ds = new DataSet();//查询的数据源

            string BID = string.Empty;              //银行Id
            string CommpanyName = string.Empty;     //公司Id
            string BankName = string.Empty;         //银行名称
            StringBuilder strSql = new StringBuilder();

            // Each field is optional; a missing column leaves the value empty, and an empty value
            // skips its filter below.
            if (Data.Columns.Contains("BID"))
            {
                BID = dr["BID"].ToString();
            }
            if (Data.Columns.Contains("CommpanyName"))
            {
                CommpanyName = dr["CommpanyName"].ToString();
            }
            if (Data.Columns.Contains("BankName"))
            {
                BankName = dr["BankName"].ToString();
            }
            switch (OpType)
            {
                case "GetList":
                    // Each fragment starts with " and " so they can be chained after a base
                    // condition; NULL IsDelete counts as not deleted.
                    strSql.Append(" and isnull(IsDelete,0)!=1");
                    // A login community of "0" adds no community filter, and organ code "01" adds
                    // no organ filter.
                    if (Bp.LoginCommID != "0")
                    {
                        strSql.Append(" and CommID = " + AppGlobal.StrToInt(Bp.LoginCommID));
                    }
                    if (Bp.LoginOrganCode != "01")
                    {
                        strSql.Append(" and OrganCode = '" + Bp.LoginOrganCode + "'");
                    }
                    if (!string.IsNullOrEmpty(CommpanyName))
                    {
                        // Single quotes are doubled so a name containing an apostrophe stays
                        // inside the LIKE literal.
                        strSql.Append(" and CommpanyName like '%" + CommpanyName.Replace("'", "''") + "%'");
                    }
                    if (!string.IsNullOrEmpty(BankName))
                    {
                        strSql.Append(" and BankName like '%" + BankName.Replace("'", "''") + "%'");
                    }
                    // The posted row must carry page and rows columns; results are ordered by BID.
                    ds = new Bll_Tb_HSPR_BankAccountInfoSet().GetList(ref recordCount, ref pageCount, strSql.ToString(),
                        Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BID", 1);
                    // The same filter text is kept on Bp as LoginExcelSQL, where other code can
                    // reuse the current list filter.
                    Bp.LoginExcelSQL = strSql.ToString();
                    json = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "deletes":
                    try
                    {
                        // BID is passed as read, even when empty; only an exception yields
                        // "false".
                        new Bll_Tb_HSPR_BankAccountInfoSet().Delete(BID);
                        json = "true";
                    }
                    catch(Exception)
                    {
                        json = "false";
                    }
                    break;
                case "getselect": //银行账号信息选择
                    try
                    {
                        string sqlstr = @"SELECT A.BID,A.BankName,A.BankAccount,B.CommName FROM Tb_HSPR_BankAccountInfoSet A
                                        left join Tb_HSPR_Community B on A.CommID = B.CommID WHERE 1=1 and ISNULL(A.IsDelete,0)<>1 ";
                        // Prefix match: organ code "0102" also matches rows whose code is
                        // "010203".
                        if (Data.Columns.Contains("hiSearchOrganCode") && dr["hiSearchOrganCode"] != null)
                        {
                            sqlstr += " and A.OrganCode like '" + dr["hiSearchOrganCode"].ToString().Replace("'", "''") + "%'";
                        }

                        if (!string.IsNullOrEmpty(BankName))
                        {
                            sqlstr += " and BankName like '%" + BankName.Replace("'", "''") + "%'";
                        }
                        // Unlike GetList, the community filter is added only when the login
                        // community parses to a positive number.
                        if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
                        {
                            sqlstr += " and A.Commid = '" + Bp.LoginCommID + "'";
                        }
                        DataSet ds1 = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlstr.ToString());
                        json = JSONHelper.DataTableToEasyUiJson(ds1.Tables[0]);
                    }
                    catch (Exception)
                    {
                        json = "false";
                    }
                    break;

                case "searchPayType":
                    try
                    {
                        string sqlstr = @"SELECT * FROM Tb_HSPR_BankAccountInfoPatType A
                                         WHERE 1=1  ";
                        // Without a BID every pay-type row is returned.
                        if (!string.IsNullOrEmpty(BID))
                        {
                            sqlstr += " and BID = '" + BID.Replace("'", "''") + "'";
                        }
                        DataSet ds1 = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlstr.ToString());
                        json = JSONHelper.DataTableToEasyUiJson(ds1.Tables[0]);
                    }
                    catch (Exception)
                    {
                        json = "false";
                    }
                    break;

            }
            return json;
        }

    }
}
