/*
 * Lists, adds and deletes configuration rows keyed by subject set type and corp cost id, each
 * carrying business, pay, department and group codes, a tax rate and flag values. Operate reads
 * the first row of the incoming table, resolves the community id and the connection string into
 * fields, then dispatches on the operation name. List reads both fields, so it only works after
 * Operate has set them. Replies are 'true|message', 'false|message', a bare 'true'/'false', or
 * EasyUI grid JSON for the list.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Linq;
using Common;

namespace Libraries
{
    /// <summary>
    /// 配置会计科目与推送科目的对应关系
    /// </summary>
    public class UFJDYConfigAccSubj : PubInfo
    {
        /// <summary>
        /// 业务工厂
        /// </summary>
        BasePage Bp = new BasePage();
        /// <summary>
        /// 连接字符串
        /// </summary>
        string ContionString = "";
        /// <summary>
        /// Community id for the current call. Operate sets it before dispatching and List reads it
        /// to scope its query; as instance state it keeps the last call's value between calls.
        /// </summary>
        int CommID = 0;
        /// <summary>
        /// 业务处理
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string sRet = "";
            EasyUiTree Tree = new EasyUiTree();
            DataSet ds = new DataSet();

            // Only the first row of Data is read, and an empty table throws here before any
            // operation runs.
            DataRow mDr = Data.Rows[0];
            System.Text.StringBuilder mSb = new System.Text.StringBuilder();

            string slocal_CommID = "";
            if (Data.Columns.Contains("CommID")) { slocal_CommID = mDr["CommID"].ToString(); }
            // Example: a missing CommID column, or a value of '0', gives 0, so the next line falls
            // back to the login community; a value of '12' keeps 12.
            CommID = AppGlobal.StrToInt(slocal_CommID);
            if (CommID == 0) { CommID = AppGlobal.StrToInt(Bp.LoginCommID); }
            // Set before the switch because every branch, and List through the field, builds its
            // data access from this connection string.
            ContionString = Bp.LoginSQLConnStr;

            // Operation names are matched case-sensitively: 'List' is capitalised while 'delete'
            // and 'add' are lower case. Any other value leaves the reply as an empty string.
            switch (OpType)
            {
                case "List": // 列表
                    sRet = List(Data);
                    break;
                case "delete":
                    string strconfigid = "";
                    if (Data.Columns.Contains("ConfigID")) { strconfigid = mDr["ConfigID"].ToString(); }

                    // A missing, empty or zero ConfigID gives 0, which returns the 'nothing to
                    // delete' reply instead of calling the delete.
                    long iConfigID = AppGlobal.StrToLong(strconfigid);
                    if (iConfigID > 0)
                    {
                        // No try block surrounds this call, so an exception from it propagates to
                        // the caller. The success reply is only set once the call has returned.
                        new BusinessRule.VelneRo(ContionString).UFJDYVoucher_ConfigAccSubj_Delete(iConfigID);
                        sRet = "true|删除成功";
                    }
                    else
                    {
                        sRet = "false|没有要删除的数据!";
                    }
                    break;
                case "add":
                    try
                    {
                        string sOrganCode = Bp.LoginOrganCorp;

                        // Every field read below is optional; a missing column leaves the value as
                        // an empty string, and the numeric fields are converted from that string.
                        string sSubjectSetType = "";
                        if (Data.Columns.Contains("SubjectSetType")) { sSubjectSetType = mDr["SubjectSetType"].ToString(); }
                        int iSubjectSetType = AppGlobal.StrToInt(sSubjectSetType);
                        string sCorpCostID = "";
                        if (Data.Columns.Contains("CorpCostID")) { sCorpCostID = mDr["CorpCostID"].ToString(); }
                        long iCorpCostID = AppGlobal.StrToLong(sCorpCostID);
                        string sRegionSNum = "";
                        if (Data.Columns.Contains("RegionSNum")) { sRegionSNum = mDr["RegionSNum"].ToString(); }
                        int iRegionSNum = AppGlobal.StrToInt(sRegionSNum);
                        string sTaxRate = "";
                        if (Data.Columns.Contains("TaxRate")) { sTaxRate = mDr["TaxRate"].ToString(); }
                        decimal iTaxRate = AppGlobal.StrToDec(sTaxRate);
                        string sBusinessCode = "";
                        if (Data.Columns.Contains("BusinessCode")) { sBusinessCode = mDr["BusinessCode"].ToString(); }
                        string sBusinessName = "";
                        if (Data.Columns.Contains("BusinessName")) { sBusinessName = mDr["BusinessName"].ToString(); }
                        string sPayCode = "";
                        if (Data.Columns.Contains("PayCode")) { sPayCode = mDr["PayCode"].ToString(); }
                        string sPayName = "";
                        if (Data.Columns.Contains("PayName")) { sPayName = mDr["PayName"].ToString(); }
                        string sDeptCode = "";
                        if (Data.Columns.Contains("DeptCode")) { sDeptCode = mDr["DeptCode"].ToString(); }
                        string sDeptName = "";
                        if (Data.Columns.Contains("DeptName")) { sDeptName = mDr["DeptName"].ToString(); }
                        string sGroupCode = "";
                        if (Data.Columns.Contains("GroupCode")) { sGroupCode = mDr["GroupCode"].ToString(); }
                        string sGroupName = "";
                        if (Data.Columns.Contains("GroupName")) { sGroupName = mDr["GroupName"].ToString(); }
                        string sIsCust = "";
                        if (Data.Columns.Contains("IsCust")) { sIsCust = mDr["IsCust"].ToString(); }
                        string sIsRoom = "";
                        if (Data.Columns.Contains("IsRoom")) { sIsRoom = mDr["IsRoom"].ToString(); }
                        string sIsRegion = "";
                        if (Data.Columns.Contains("IsRegion")) { sIsRegion = mDr["IsRegion"].ToString(); }
                        string sIsContract = "";
                        if (Data.Columns.Contains("IsContract")) { sIsContract = mDr["IsContract"].ToString(); }

                        // The organ code comes from the login rather than from Data, and CommID is
                        // the field resolved in Operate. The four Is* flags are passed on as the
                        // raw strings from Data.
                        new BusinessRule.VelneRo(ContionString).UFJDYVoucher_ConfigAccSubj_Insert(sOrganCode, CommID, iSubjectSetType, iCorpCostID, iRegionSNum, iTaxRate, sBusinessCode, sBusinessName
                            , sPayCode, sPayName, sDeptCode, sDeptName, sGroupCode, sGroupName, sIsCust, sIsRoom, sIsRegion, sIsContract);
                        sRet = "true";
                    }
                    catch
                    {
                        // Any exception from reading the fields or from the insert is caught and
                        // reported as a bare 'false' with no message.
                        sRet = "false";
                    }
                    break;
                default:
                    break;
            }

            return sRet;
        }
        /// <summary>
        /// 科目对应关系列表查询
        /// </summary>
        /// <param name="Data">筛选条件</param>
        /// <returns></returns>
        private string List(DataTable Data)
        {
            int pageCount, recordCount;

            DataRow dr = Data.Rows[0];

            string sSearch_CostName = "";
            if (Data.Columns.Contains("CostName")) { sSearch_CostName = dr["CostName"].ToString(); }
            string sSubjectSetType = "";
            if (Data.Columns.Contains("SubjectSetType")) { sSubjectSetType = dr["SubjectSetType"].ToString(); }

            // The fragment starts with a space and every condition begins with 'and', so it can be
            // appended after another condition.
            string mSqlWhere = " ";
            string sLoginOrgan = Bp.LoginOrganCorp;
            // Single quotes are doubled before the organ code goes inside a quoted literal. A null
            // organ becomes an empty string, which isnull(OrganCode,'') matches for rows whose
            // OrganCode is null or empty.
            string sSafeOrgan = (sLoginOrgan ?? "").Replace("'", "''");
            int iConditionCommID = this.CommID;
            // Example: CommID 12 adds 'isnull(CommID,0) = 12'. When CommID is 0, the else branch
            // requires CommID = 0 without isnull, so rows whose CommID is null do not match there.
            if (iConditionCommID > 0)
            {
                mSqlWhere += " and isnull(CommID,0) = " + iConditionCommID.ToString() + " and isnull(OrganCode,'') = '" + sSafeOrgan + "' ";
            }
            else
            {
                mSqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + sSafeOrgan + "' ";
            }
            // The cost name search is optional, and whitespace-only text is ignored.
            if (sSearch_CostName.ToString().Trim() != "")
            {
                // The trimmed text goes through ToWildcard, then its quotes are doubled, and it is
                // wrapped in % so that it matches anywhere in CostName.
                mSqlWhere += " And CostName like '%" + AppGlobal.ToWildcard(sSearch_CostName.ToString().Trim()).Replace("'", "''") + "%'";
            }
            // The page and rows columns are required here, because the DataRow indexer throws for
            // a missing column and Convert throws for non-numeric text. Rows are sorted by
            // SubjectSetType, then CorpCostID, with ConfigID passed as the key column.
            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, mSqlWhere.ToString(),
                Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "SubjectSetType,CorpCostID", 0,
                      "view_UFJDYVoucher_ConfigAccSubj_Filter", "ConfigID");
            string aa = JSONHelper.ToEasyUiGrid(ds);
            return aa;
        }
    }
}
