/*
 * Handles the customer charge-standard settings for the current login community, switching on an
 * operation type over a one-row DataTable of request parameters. It can add or update one setting,
 * bulk-add settings for chosen rooms, customers or filtered rooms, set calculation start dates,
 * search, delete, audit and cancel audit. Results come back as strings: plain "true"/"false",
 * "true|message"/"false|message", or EasyUI grid JSON. The "search" and "corpsearch" cases save
 * their WHERE clause in Bp.LoginExcelSQL, and "SetBatchBegindate" and "allaudit" later read it
 * back, so those two act on whatever the last search matched. BatchSetting fills a workSetting
 * with the matching rooms and runs its dowork synchronously, then reads the State and ErrMsg it
 * leaves behind.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Libraries.核心;


namespace Libraries
{
    /// <summary>
    /// 客户收费标准设置
    /// </summary>
    public class CostStanSetting : PubInfo
    {
        /// <summary>
        /// 操作方法
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // Stays "" for an unknown OpType and for the date-setting cases when no CalcBeginDate
            // is sent, so callers can get an empty string rather than "true" or "false".
            string dataResult = "";
            EasyUiTree easyuiTree = new EasyUiTree();
            System.Data.DataSet mySet = new DataSet();
            string strViewName;

            // Only the first row is read. An empty Data table throws here before any case runs,
            // and Operate itself has no surrounding catch.
            DataRow mydr = Data.Rows[0];
            StringBuilder strB = new StringBuilder();
            int intPageCount = 0; //分页数
            int intRecordCount = 0; //数据总数
            string CustID = "";
            string RoomID = "";
            string CostID = "";
            string HandID = "";
            string iID = "";
            string CustName = "";
            string RoomSign = "";
            string BuildSNum = "";
            string hiIsSQLData = "";
            string CommIDs = "";
            string CorpCostIDs = "";
            string strCommConstr = "";
            // Each optional column is copied only if the request carries it. Missing columns stay
            // "", and the search cases read "" (or an id that converts to 0) as "no filter on this
            // field".
            if (Data.Columns.Contains("IID"))
            {
                iID = mydr["IID"].ToString();
            }
            if (Data.Columns.Contains("CustID"))
            {
                CustID = mydr["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = mydr["RoomID"].ToString();
            }
            if (Data.Columns.Contains("CostID"))
            {
                CostID = mydr["CostID"].ToString();
            }
            if (Data.Columns.Contains("HandID"))
            {
                HandID = mydr["HandID"].ToString();
            }
            if (Data.Columns.Contains("CustName"))
            {
                CustName = mydr["CustName"].ToString();
            }
            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = mydr["RoomSign"].ToString();
            }
            if (Data.Columns.Contains("BuildSNum"))
            {
                BuildSNum = mydr["BuildSNum"].ToString();
            }
            if (Data.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = mydr["hiIsSQLData"].ToString();
            }
            if (Data.Columns.Contains("CommIDs"))
            {
                CommIDs = mydr["CommIDs"].ToString();
            }
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                CorpCostIDs = mydr["CorpCostIDs"].ToString();
            }
            // strCommIDs is the copy that the corpsearch, audit, cancel and allaudit cases use to
            // pick a community and its connection string.
            string strCommIDs = CommIDs;

            DBComTables.Charges.TbHSPRCostStanSetting tmpBase = new DBComTables.Charges.TbHSPRCostStanSetting();
            // The request row is mapped onto the setting model column by column, and then CommID
            // is overwritten with the login community. The add and update cases therefore ignore
            // any CommID sent by the client.
            tmpBase = BaseModel<DBComTables.Charges.TbHSPRCostStanSetting>.ToModel(mydr);
            tmpBase.CommID = AppGlobal.StrToLong(Bp.LoginCommID);
            switch (OpType)
            {
                case "BatchSetting":
                    dataResult = BatchSetting(Data);
                    break;
                case "addone":
                    #region 新增
                    try
                    {
                        BusinessRule.VelneRo tmpRule
                            = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);
                        // tmpBase is passed by ref, so the insert may change or replace it. The
                        // RoomID read on the next call comes from whatever tmpBase holds after the
                        // insert.
                        tmpRule.HSPR_CostStanSetting_Base_Insert(ref tmpBase);
                        // After the save, the customer-meter standards for that room in the login
                        // community are refreshed. If the insert throws, this refresh is skipped.
                        tmpRule.HSPR_CustomerMeter_StanUpdate(AppGlobal.StrToInt(Bp.LoginCommID),
                            AppGlobal.StrToLong(tmpBase.RoomID.ToString()));
                        dataResult = "true";
                    }
                    catch
                    {
                        // Any exception from either call becomes a bare "false", and the error
                        // detail is lost.
                        dataResult = "false";
                    }
                    #endregion
                    break;
                case "update":
                    #region 修改
                    try
                    {
                        BusinessRule.VelneRo tmpRule
                            = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);
                        // Works the same way as the add path but calls the update rule. The meter
                        // refresh for the room follows only if the update succeeds.
                        tmpRule.HSPR_CostStanSetting_Base_Update(ref tmpBase);
                        tmpRule.HSPR_CustomerMeter_StanUpdate(AppGlobal.StrToInt(Bp.LoginCommID),
                            AppGlobal.StrToLong(tmpBase.RoomID.ToString()));
                        dataResult = "true";
                    }
                    catch
                    {
                        dataResult = "false";
                    }
                    #endregion
                    break;
                case "addmore":
                    dataResult = AddMoreCustStan(Data);
                    break;
                case "SetCalcBegindate":
                    #region 设置标准项目的计算起始日
                    try
                    {
                        // This case filters by CostID2 and StanID2, not by the CostID and StanID
                        // columns the model was mapped from.
                        string CostID2 = "";
                        string StanID2 = "";
                        string CalcBeginDate = "";
                        // The filter always starts with the login community, and each non-empty
                        // key adds a quoted equality with its single quotes doubled. For example,
                        // community 7, CostID2 "12", no StanID2 and IID "5" give " and CommID='7'
                        // and CostID = '12' and IID = '5'".
                        string strSQL = " and CommID='" + Bp.LoginCommID + "' ";
                        if (Data.Columns.Contains("CostID2"))
                        {
                            CostID2 = mydr["CostID2"].ToString();
                        }
                        if (Data.Columns.Contains("StanID2"))
                        {
                            StanID2 = mydr["StanID2"].ToString();
                        }
                        if (Data.Columns.Contains("IID"))
                        {
                            iID = mydr["IID"].ToString();
                        }
                        if (Data.Columns.Contains("CalcBeginDate"))
                        {
                            CalcBeginDate = mydr["CalcBeginDate"].ToString();
                        }
                        if(CostID2 != "")
                        {
                            strSQL = strSQL + " and CostID = '" + CostID2.Replace("'", "''") + "'";
                        }
                        if(StanID2 != "")
                        {
                            strSQL = strSQL + " and StanID = '" + StanID2.Replace("'", "''") + "'";
                        }
                        if(iID != "")
                        {
                            strSQL = strSQL + " and IID = '" + iID.Replace("'", "''") + "'";
                        }
                        // A RegionSNum of "" or "0" means all regions. Any other value is
                        // converted to a long and appended unquoted.
                        if (Data.Columns.Contains("RegionSNum"))
                        {
                            if((mydr["RegionSNum"].ToString() != "") && (mydr["RegionSNum"].ToString() != "0"))
                            {
                                strSQL = strSQL + " AND RegionSNum = " + AppGlobal.StrToLong(mydr["RegionSNum"].ToString());
                            }
                        }
                        // Without a date, no rows are fetched or updated, and dataResult stays "".
                        if (CalcBeginDate != "")
                        {
                            // The built filter rides on tmpBase.SQLEx. The Filter call gets the
                            // whole model, which still holds the fields mapped from the request
                            // row.
                            tmpBase.SQLEx = strSQL;
                            BusinessRule.VelneRo tmpRule
                                = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);
                            DataTable myData = tmpRule.HSPR_CostStanSetting_Base_Filter(ref tmpBase);
                            foreach(DataRow dr in myData.Rows)
                            {
                                int i_CommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                                long i_CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                                long i_RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                                long i_StanID = AppGlobal.StrToLong(dr["StanID"].ToString());
                                long i_HandID = AppGlobal.StrToLong(dr["HandID"].ToString());
                                // Rows whose CommID or StanID converts to 0 are skipped without
                                // notice.
                                if ((i_CommID != 0) && (i_StanID != 0))
                                {
                                    // Each matching setting is updated on its own, keyed by
                                    // community, customer, room, standard and HandID. An exception
                                    // part way through leaves the earlier rows updated and returns
                                    // "false".
                                    tmpRule.HSPR_CostStanSetting_UpdateCalcBeginDate(i_CommID,
                                                                                     i_CustID,
                                                                                     i_RoomID,
                                                                                     i_StanID,
                                                                                     i_HandID,
                                                                                     CalcBeginDate);
                                }
                            }
                            dataResult = "true";
                            myData.Dispose();
                        }
                    }
                    catch
                    {
                        dataResult = "false";
                    }
                    #endregion
                    break;
                case "SetBatchBegindate":
                    #region 设置多个标准的计算开始日期
                    try
                    {
                        string CalcBeginDate = "";
                        if (Data.Columns.Contains("CalcBeginDate"))
                        {
                            CalcBeginDate = mydr["CalcBeginDate"].ToString();
                        }
                        if (CalcBeginDate != "")
                        {
                            // The filter comes from the last search saved in Bp.LoginExcelSQL, so
                            // this acts on every row that search matched, not only the page shown.
                            // If nothing was saved, SQLEx keeps whatever ToModel mapped from the
                            // request.
                            if (!String.IsNullOrEmpty(Bp.LoginExcelSQL))
                            {
                                tmpBase.SQLEx = Bp.LoginExcelSQL;
                            }
                            if (Data.Columns.Contains("StanID2")
                                && (mydr["StanID2"].ToString() != ""))
                            {
                                // StanID2 narrows the saved filter to one standard by appending to
                                // it. For example, a saved "  and IsDelete = 0 and CommID = 7 "
                                // becomes "  and IsDelete = 0 and CommID = 7  AND StanID=3".
                                tmpBase.SQLEx = tmpBase.SQLEx + " AND StanID=" + AppGlobal.StrToLong(mydr["StanID2"].ToString());
                            }
                            BusinessRule.VelneRo tmpRule
                               = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);
                            DataTable myData = tmpRule.HSPR_CostStanSetting_Base_Filter(ref tmpBase);
                            foreach (DataRow dr in myData.Rows)
                            {
                                int i_CommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                                long i_CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                                long i_RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                                long i_StanID = AppGlobal.StrToLong(dr["StanID"].ToString());
                                long i_HandID = AppGlobal.StrToLong(dr["HandID"].ToString());
                                // The same skip rule as in SetCalcBegindate applies: a row needs a
                                // non-zero community and standard before its start date is
                                // written.
                                if ((i_CommID != 0) && (i_StanID != 0))
                                {
                                    tmpRule.HSPR_CostStanSetting_UpdateCalcBeginDate(i_CommID,
                                                                                     i_CustID,
                                                                                     i_RoomID,
                                                                                     i_StanID,
                                                                                     i_HandID,
                                                                                     CalcBeginDate);
                                }
                            }
                            dataResult = "true";
                            myData.Dispose();
                        }
                    }
                    catch
                    {
                        dataResult = "false";
                    }
                    #endregion
                    break;
                case "search":
                    #region 查询
                    //搜索条件
                    strB.Append("  and IsDelete = 0 and CommID = " + Bp.LoginCommID + " ");
                    // A non-zero CustID gives an exact match and takes priority. CustName is used
                    // for a LIKE match only when no usable CustID was sent, and RoomID and
                    // RoomSign below work the same way.
                    if (AppGlobal.StrToLong(CostID.ToString()) != 0)
                    {
                        strB.Append(" And CostID = " + AppGlobal.StrToLong(CostID.ToString()) + " ");
                    }
                    if (AppGlobal.StrToLong(CustID.ToString()) != 0)
                    {
                        strB.Append(" And CustID = " + AppGlobal.StrToLong(CustID.ToString()) + " ");
                    }
                    else
                    {
                        if (CustName != "")
                        {
                            // The name is passed through AppGlobal.ToWildcard and wrapped in % on
                            // both sides, so it matches anywhere in CustName.
                            strB.Append(" And CustName like '%" + AppGlobal.ToWildcard(CustName) + "%' ");
                        }
                    }
                    if (AppGlobal.StrToLong(RoomID.ToString()) != 0)
                    {
                        strB.Append(" And RoomID = " + AppGlobal.StrToLong(RoomID.ToString()) + " ");
                    }
                    else
                    {
                        if (RoomSign != "")
                        {
                            strB.Append(" And RoomSign like '%" + AppGlobal.ToWildcard(RoomSign) + "%' ");
                        }
                    }
                    if (BuildSNum != "")
                    {
                        // BuildSNum is compared as quoted text, with single quotes doubled.
                        strB.Append(" And BuildSNum  = '" + BuildSNum.ToString().Replace("'", "''") + "' ");
                    }
                    if (Data.Columns.Contains("RegionSNum"))
                    {
                         if((mydr["RegionSNum"].ToString() != "") && (mydr["RegionSNum"].ToString() != "0"))
                         {
                             strB.Append(" And RegionSNum  = " + AppGlobal.StrToLong(mydr["RegionSNum"].ToString()) + " ");
                         }
                    }

                    //调用程序
                    strViewName = "view_HSPR_CostStanSetting_Filter";
                    // The clause is saved before the query runs, so it stays stored even if
                    // GetList throws. SetBatchBegindate and allaudit later reuse exactly this
                    // text.
                    Bp.LoginExcelSQL = strB.ToString();
                    // The "page" and "rows" columns are required here, and Convert throws if
                    // either is missing or not numeric. Results are paged from the filter view,
                    // ordered by "CustID,RoomID,StanSign" with "IID" as the key, and the total
                    // count comes back through the out parameters.
                    mySet = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out intPageCount, out intRecordCount,
                        strB.ToString(),
                        Convert.ToInt32(mydr["page"]), Convert.ToInt32(mydr["rows"].ToString()),
                        "CustID,RoomID,StanSign",
                        0,
                        strViewName, "IID");

                    // The DataSet from GetList is turned into EasyUI grid JSON for the page.
                    dataResult = (JSONHelper.ToEasyUiGrid(mySet));
                    #endregion
                    break;
                case "Custsearch":
                    #region 客户查询
                    //搜索条件
                    strB.Append("  and IsDelete = 0 and CommID = " + Bp.LoginCommID + " ");
                    // Unlike "search", this lookup accepts a comma list of CostIDs and a HandID,
                    // and it returns every match without paging.
                    if (BuildSNum != "")
                    {
                        strB.Append(" and BuildSNum  = '" + BuildSNum.ToString().Replace("'", "''") + "' ");
                    }
                    if (CostID != "")
                    {
                        // ToIdList rebuilds the list from converted numbers before it goes into
                        // IN(), so " 3, 5" becomes "3,5".
                        strB.Append(" And CostID in( " + ToIdList(CostID.ToString()) + " ) ");
                    }
                    if (AppGlobal.StrToLong(CustID.ToString()) != 0)
                    {
                        strB.Append(" And CustID = " + AppGlobal.StrToLong(CustID.ToString()) + " ");
                    }
                    else
                    {
                        if (CustName != "")
                        {
                            strB.Append(" And CustName like '%" + AppGlobal.ToWildcard(CustName) + "%' ");
                        }
                    }
                    if (AppGlobal.StrToLong(RoomID.ToString()) != 0)
                    {
                        strB.Append(" And RoomID = " + AppGlobal.StrToLong(RoomID.ToString()) + " ");
                    }
                    else
                    {
                        if (RoomSign != "")
                        {
                            strB.Append(" And RoomSign like '%" + AppGlobal.ToWildcard(RoomSign) + "%' ");
                        }
                    }
                    if (AppGlobal.StrToLong(HandID.ToString()) != 0)
                    {
                        strB.Append(" And HandID = " + AppGlobal.StrToLong(HandID.ToString()) + " ");
                    }

                    //调用程序
                    tmpBase = new DBComTables.Charges.TbHSPRCostStanSetting();
                    // The built clause is used only when the raw CustID or RoomID text is
                    // non-empty. Otherwise " and 1<0" matches nothing, so a name-only request
                    // returns an empty grid. A CustID of "0" still counts as present here.
                    if ((CustID != "") || (RoomID != ""))
                    {
                        tmpBase.SQLEx = strB.ToString();
                    }
                    else
                    {
                        tmpBase.SQLEx = " and 1<0";
                    }
                    BusinessRule.VelneRo searchRule
                        = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);
                    DataTable tmpDT = searchRule.HSPR_CostStanSetting_Base_Filter(ref tmpBase);
                    // There is no paging, so the total passed to the JSON is just the number of
                    // rows returned.
                    dataResult = JSONHelper.DataTableToEasyUiJson(tmpDT.Rows.Count, tmpDT);
                    #endregion
                    break;
                case "delete":
                    #region 删除
                    // AllData is a JSON array of the selected grid rows, and each row must have an
                    // IID column.
                    DataTable deleteData = JSONHelper.JsonToDataTable(mydr["AllData"].ToString());
                    if (deleteData.Rows.Count > 0)
                    {
                        try
                        {
                            if (deleteData.Rows.Count > 0)
                            {
                                bool tmpIsSuccess = true;
                                foreach (DataRow dr in deleteData.Rows)
                                {
                                    // Each selected IID is looked up again in the database, so the
                                    // HandID check and the log message use current data, not what
                                    // the client sent.
                                    string strSQL = " And IID = " + AppGlobal.StrToLong(dr["IID"].ToString());
                                    tmpBase.SQLEx = strSQL;
                                    BusinessRule.VelneRo tmpRule_1
                                        = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);

                                    DataTable tempDT = tmpRule_1.HSPR_CostStanSetting_Base_Filter(ref tmpBase);
                                    if (tempDT.Rows.Count > 0)
                                    {
                                        long HandID_1 = AppGlobal.StrToLong(tempDT.Rows[0]["HandID"].ToString());
                                        // A non-zero HandID means the setting is bound to a
                                        // parking space, as the message says. The loop stops at
                                        // the first such row, and any rows deleted before it stay
                                        // deleted.
                                        if (HandID_1 != 0)
                                        {
                                            dataResult = "false|删除失败,已办理车位,不能删除标准!";
                                            tmpIsSuccess = false;
                                            break;
                                        }
                                        else
                                        {
                                            // The flag is set back to true on every deleted row.
                                            // Only the two break paths leave it false, so after
                                            // the loop it shows whether every row was handled.
                                            tmpIsSuccess = true;
                                            // The row is deleted by IID first, and then a log
                                            // entry with the customer name read before the delete
                                            // is written.
                                            tmpRule_1.HSPR_CostStanSetting_Base_Delete(AppGlobal.StrToLong(dr["IID"].ToString()));
                                            // 记录操作日志
                                            Bp.WriteLog("客户标准设置", string.Format("删除　{0}　客户收费标准信息", tempDT.Rows[0]["CustName"].ToString()), "");
                                        }
                                    }
                                    else
                                    {
                                        // A row that is no longer found also stops the loop, and
                                        // earlier deletions are kept.
                                        tmpIsSuccess = false;
                                        dataResult = "false|删除失败,标准已删除!";
                                        break;
                                    }
                                }
                                // "true|删除成功" is returned only if the loop ran to the end without
                                // a break.
                                if (tmpIsSuccess)
                                {
                                    dataResult = "true|删除成功";
                                }
                            }
                            else
                            {
                                dataResult = "false|没有要删除的数据!";
                            }
                        }
                        catch
                        {
                            dataResult = "false|删除失败!";
                        }
                    }
                    else
                    {
                        dataResult = "false|没有要删除的数据!";
                    }
                    #endregion
                    break;
                case "corpsearch":
                    #region 集团查询
                    // An empty grid is returned until the request carries a hiIsSQLData value.
                    // This lets the page load without running a query.
                    if (string.IsNullOrEmpty(hiIsSQLData))
                    {
                        dataResult = JSONHelper.ToEasyUiGrid(new DataSet());
                    }
                    else
                    {
                        // An explicit CommIDs list restricts the communities. Otherwise, when the
                        // login organ code is not "01", the login community is "0" and a CommIDs
                        // column is sent empty, the rows are limited to communities whose
                        // OrganCode matches the login's. If neither applies, no CommID clause is
                        // added.
                        if (!string.IsNullOrEmpty(strCommIDs))
                        {
                            strB.Append(" And CommID in (" + ToIdList(strCommIDs) + ")");
                        }
                        else if (Bp.LoginOrganCode != "01"
                            && Bp.LoginCommID == "0"
                            && (Data.Columns.Contains("CommIDs") && mydr["CommIDs"].ToString() == ""))
                        {
                            strB.Append(" and CommID in (select CommID from Tb_HSPR_Community where OrganCode='" + Bp.LoginOrganCode + "')");
                        }

                        if (!string.IsNullOrEmpty(CorpCostIDs))
                        {
                            // CorpCostIDs is cleaned by ToIdList in the same way as CommIDs.
                            strB.Append(" And CorpCostID in(" + ToIdList(CorpCostIDs) + ") ");
                        }

                        if (AppGlobal.StrToLong(CustID.ToString()) != 0)
                        {
                            strB.Append(" And CustID = " + AppGlobal.StrToLong(CustID.ToString()) + " ");
                        }
                        else
                        {
                            if (CustName != "")
                            {
                                strB.Append(" And CustName like '%" + AppGlobal.ToWildcard(CustName) + "%' ");
                            }
                        }
                        if (AppGlobal.StrToLong(RoomID.ToString()) != 0)
                        {
                            strB.Append(" And RoomID = " + AppGlobal.StrToLong(RoomID.ToString()) + " ");
                        }
                        else
                        {
                            if (RoomSign != "")
                            {
                                strB.Append(" And RoomSign like '%" + AppGlobal.ToWildcard(RoomSign) + "%' ");
                            }
                        }
                        if (BuildSNum != "")
                        {
                            strB.Append(" And BuildSNum  = '" + BuildSNum.ToString().Replace("'", "''") + "' ");
                        }
                        if (Data.Columns.Contains("RegionSNum"))
                        {
                            if ((mydr["RegionSNum"].ToString() != "") && (mydr["RegionSNum"].ToString() != "0"))
                            {
                                strB.Append(" And RegionSNum  = " + AppGlobal.StrToLong(mydr["RegionSNum"].ToString()) + " ");
                            }
                        }
                        if (Data.Columns.Contains("AuditState"))
                        {
                            if (mydr["AuditState"].ToString() != "")
                            {
                                // AuditState is compared as quoted text, with single quotes
                                // doubled.
                                strB.Append(" And AuditState  = '" + mydr["AuditState"].ToString().Replace("'", "''") + "' ");
                            }
                        }

                        strViewName = "view_HSPR_CostStanSetting_Filter";
                        // The clause is saved so that "allaudit" can later act on the same set of
                        // rows.
                        Bp.LoginExcelSQL = strB.ToString();
                        // A community connection string is looked up only when StrToInt of the
                        // whole CommIDs text is positive, as with a single id such as "12". Lookup
                        // errors are swallowed, which leaves strCommConstr as "" for GetList.
                        if (AppGlobal.StrToInt(strCommIDs) > 0)
                        {
                            try
                            {
                                strCommConstr = Libraries.核心.Burst
                                    .GetCommBurstConnectonStr(strCommIDs, Bp.LoginCorpID);
                            }
                            catch
                            {
                            }
                        }
                        // This query runs on strCommConstr, not on the main charge connection the
                        // plain "search" uses.
                        mySet = BaseGetData.GetList(strCommConstr, out intPageCount, out intRecordCount,
                            strB.ToString(),
                            Convert.ToInt32(mydr["page"]), Convert.ToInt32(mydr["rows"].ToString()),
                            "CustID,RoomID,StanSign",
                            0,
                            strViewName, "IID");

                        dataResult = (JSONHelper.ToEasyUiGrid(mySet));
                    }
                    #endregion
                    break;
                case "audit":
                    #region 审核
                    // Each selected row must carry IID and AuditState. The connection string is
                    // resolved as in corpsearch and may stay "".
                    DataTable auditData = JSONHelper.JsonToDataTable(mydr["AllData"].ToString());
                    if (auditData.Rows.Count > 0)
                    {
                        bool tmpIsSuccess = true;
                        if (AppGlobal.StrToInt(strCommIDs) > 0)
                        {
                            try
                            {
                                strCommConstr = Libraries.核心.Burst
                                    .GetCommBurstConnectonStr(strCommIDs, Bp.LoginCorpID);
                            }
                            catch
                            {
                            }
                        }
                        foreach (DataRow dr in auditData.Rows)
                        {
                            // The first row already marked "是" stops the loop. Rows audited
                            // earlier in the same list stay audited.
                            if (dr["AuditState"].ToString() == "是")
                            {
                                tmpIsSuccess = false;
                                dataResult = "false|包含已审核标准，请重新选择未审核标准!";
                                break;
                            }
                            else
                            {
                                tmpIsSuccess = true;
                                // A new rule object is built for each row on strCommConstr. No
                                // database re-check is done here: the AuditState sent by the
                                // client decides.
                                BusinessRule.VelneRo tmpRule_1
                                    = new BusinessRule.VelneRo(strCommConstr);

                                tmpRule_1.HSPR_CostStanSetting_Base_Audit(AppGlobal.StrToLong(dr["IID"].ToString()));
                            }
                        }
                        if (tmpIsSuccess)
                        {
                            dataResult = "true|操作成功";
                        }
                    }
                    else
                    {
                        dataResult = "false|没有要审核的数据!";
                    }
                    #endregion
                    break;
                case "cancel":
                    #region 取消审核
                    // This mirrors the audit case. The loop stops at the first row the client
                    // marks "否", and rows cancelled before it stay cancelled.
                    DataTable cancelData = JSONHelper.JsonToDataTable(mydr["AllData"].ToString());
                    if (cancelData.Rows.Count > 0)
                    {
                        bool tmpIsSuccess = true;
                        if (AppGlobal.StrToInt(strCommIDs) > 0)
                        {
                            try
                            {
                                strCommConstr = Libraries.核心.Burst
                                        .GetCommBurstConnectonStr(strCommIDs, Bp.LoginCorpID);
                            }
                            catch
                            {
                            }
                        }
                        foreach (DataRow dr in cancelData.Rows)
                        {
                            if (dr["AuditState"].ToString() == "否")
                            {
                                tmpIsSuccess = false;
                                dataResult = "false|费用是未审核请从新选择已审核费用进行取消!";
                                break;
                            }
                            else
                            {
                                tmpIsSuccess = true;
                                BusinessRule.VelneRo tmpRule_1
                                    = new BusinessRule.VelneRo(strCommConstr);

                                // The cancel is applied by IID on the same resolved community
                                // connection as audit.
                                tmpRule_1.HSPR_CostStanSetting_Base_Cancel(AppGlobal.StrToLong(dr["IID"].ToString()));
                            }
                        }
                        if (tmpIsSuccess)
                        {
                            dataResult = "true|操作成功";
                        }
                    }
                    else
                    {
                        dataResult = "false|没有要取消审核的数据!";
                    }
                    #endregion
                    break;
                case "allaudit":
                    #region 全部审核
                    // The filter is the one saved by the last search or corpsearch. AllAudit gets
                    // this whole clause, so it audits every row that search matched, across all
                    // pages.
                    string tmpFilter = Bp.LoginExcelSQL;
                    if (string.IsNullOrEmpty(tmpFilter))
                    {
                        dataResult = "false|没有要审核的数据!";
                    }
                    else
                    {
                        // The community connection is resolved the same way as in audit. With no
                        // usable CommIDs, the rule is built on "".
                        if (AppGlobal.StrToInt(strCommIDs) > 0)
                        {
                            try
                            {
                                strCommConstr = Libraries.核心.Burst
                                    .GetCommBurstConnectonStr(strCommIDs, Bp.LoginCorpID);
                            }
                            catch
                            {
                            }
                        }
                        BusinessRule.VelneRo tmpRule_1
                            = new BusinessRule.VelneRo(strCommConstr);

                        tmpRule_1.HSPR_CostStanSetting_Base_AllAudit(tmpFilter);
                        dataResult = "true|操作成功";
                    }
                    #endregion
                    break;
            }
            return dataResult;
        }

        /// <summary>
        /// 将逗号分隔的编号转换为数字列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string ToIdList(string ids)
        {
            // The ids are split on commas, trimmed, converted one by one with StrToLong and joined
            // again. Only the numbers' text reaches the SQL, for example " 4, 9" becomes "4,9".
            return string.Join(",", ids.Split(',').Select(id => AppGlobal.StrToLong(id.Trim()).ToString()).ToArray());
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string AddMoreCustStan(DataTable Data)
        {
            // strResult stays "" for an unknown SetType, and also for "room" when SelAll is not
            // "1" and no SelectRoomList is sent.
            string strResult = "";
            DataRow myDR = Data.Rows[0];
            string strSetType = "";
            string strSelAll = "";
            string strSelectRoomList = "";
            string strCostID = "";
            string strStanID = "";
            string strIsInherit = "";
            string strChargeCycle = "";
            string strMeterSign = "";
            string strCustTypeID = "";
            string strLiveType = "";
            if (Data.Columns.Contains("SetType"))
            {
                strSetType = myDR["SetType"].ToString();
            }
            if (Data.Columns.Contains("SelAll"))
            {
                strSelAll = myDR["SelAll"].ToString();
            }
            if (Data.Columns.Contains("SelectRoomList"))
            {
                strSelectRoomList = myDR["SelectRoomList"].ToString();
            }
            if (Data.Columns.Contains("CostID"))
            {
                strCostID = myDR["CostID"].ToString();
            }
            if (Data.Columns.Contains("StanID"))
            {
                strStanID = myDR["StanID"].ToString();
            }
            if (Data.Columns.Contains("IsInherit"))
            {
                strIsInherit = myDR["IsInherit"].ToString();
            }
            if (Data.Columns.Contains("ChargeCycle"))
            {
                strChargeCycle = myDR["ChargeCycle"].ToString();
            }
            if (Data.Columns.Contains("MeterSign"))
            {
                strMeterSign = myDR["MeterSign"].ToString();
            }
            if (Data.Columns.Contains("CustTypeID"))
            {
                strCustTypeID = myDR["CustTypeID"].ToString();
            }
            if (Data.Columns.Contains("LiveType"))
            {
                strLiveType = myDR["LiveType"].ToString();
            }
            switch (strSetType)
            {
                case "room":
                    #region 添加客户车位标准设置
                    // SelAll "1" selects every room row in the login community, since all the
                    // other filter arguments are passed as 0 or "".
                    if (strSelAll == "1")
                    {
                        DataTable myDT = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main)
                            .HSPR_CostStanSetting_RoomSQlFilter(AppGlobal.StrToInt(Bp.LoginCommID), 0, 0, 0, 0, "", "");
                        if (myDT.Rows.Count > 0)
                        {
                            foreach (DataRow dr in myDT.Rows)
                            {
                                long i_CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                                long i_RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                                long i_HandID = AppGlobal.StrToLong(dr["HandID"].ToString());
                                // Each row is saved on its own through SaveStanSetting. Unlike
                                // "addone", no meter-standard refresh follows here.
                                SaveStanSetting(strStanID, strIsInherit, strChargeCycle, strMeterSign, i_CustID, i_RoomID, i_HandID);
                            }
                            strResult = "true|设置成功!";
                        }
                        else
                        {
                            strResult = "false|设置失败!";
                        }
                    }
                    else
                    {
                        if (strSelectRoomList != "")
                        {
                            // SelectRoomList is a JSON array of rows that must have CustID and
                            // RoomID columns.
                            DataTable myDT = JSONHelper.JsonToDataTable(strSelectRoomList);
                            if (myDT.Rows.Count > 0)
                            {
                                foreach (DataRow dr in myDT.Rows)
                                {
                                    long i_CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                                    long i_RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                                    // HandID is forced to 0 for hand-picked rooms, so a row is
                                    // saved only when both its CustID and RoomID are non-zero.
                                    long i_HandID = 0;
                                    SaveStanSetting(strStanID, strIsInherit, strChargeCycle, strMeterSign, i_CustID, i_RoomID, i_HandID);
                                }
                                strResult = "true|设置成功!";
                            }
                            else
                            {
                                strResult = "false|设置失败!";
                            }
                        }
                    }
                    #endregion
                    break;
                case "cust":
                    #region 业主/租客设置
                    // Only this branch catches exceptions. Errors in the "room" branch propagate
                    // out of Operate.
                    try
                    {
                        // This filters by customer type (second argument) and live type (fourth
                        // argument). The third argument, which BatchSetting fills with the charge
                        // type, stays 0.
                        DataTable myDT = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main)
                                .HSPR_CostStanSetting_RoomSQlFilter(AppGlobal.StrToInt(Bp.LoginCommID),
                                                                    AppGlobal.StrToLong(strCustTypeID),
                                                                    0,
                                                                    AppGlobal.StrToInt(strLiveType),
                                                                    0, "", "");
                        if (myDT.Rows.Count > 0)
                        {
                            foreach (DataRow dr in myDT.Rows)
                            {
                                long i_CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                                long i_RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                                long i_HandID = AppGlobal.StrToLong(dr["HandID"].ToString());
                                SaveStanSetting(strStanID, strIsInherit, strChargeCycle, strMeterSign, i_CustID, i_RoomID, i_HandID);
                            }
                            strResult = "true|设置成功!";
                        }
                        else
                        {
                            strResult = "false|设置失败!";
                        }
                    }
                    catch
                    {
                        strResult = "false|设置失败!";
                    }
                    #endregion
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// Builds a fresh model for each call with IID 0, so every call inserts rather than
        /// updates. The row is skipped without notice unless the customer is set together with a
        /// room or a HandID: CustID 8 with RoomID 0 and HandID 0 inserts nothing. PayType is not
        /// set here, unlike in workSetting.
        /// </summary>
        private void SaveStanSetting(string StanID, string IsInherit, string ChargeCycle, string MeterSign,
            long iCustID, long iRoomID, long iHandID)
        {
            DBComTables.Charges.TbHSPRCostStanSetting tmpBase = new DBComTables.Charges.TbHSPRCostStanSetting();
            tmpBase.IID = 0;
            tmpBase.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            tmpBase.StanID = AppGlobal.StrToLong(StanID);
            tmpBase.IsInherit = AppGlobal.StrToInt(IsInherit);
            tmpBase.ChargeCycle = AppGlobal.StrToInt(ChargeCycle);
            tmpBase.MeterSign = MeterSign;
            if (((iRoomID != 0) && (iCustID != 0))
                || ((iHandID != 0) && (iCustID != 0)))
            {
                tmpBase.CustID = iCustID;
                tmpBase.RoomID = iRoomID;
                tmpBase.HandID = iHandID;
                BusinessRule.VelneRo tmpRule
                    = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);
                tmpRule.HSPR_CostStanSetting_Base_Insert(ref tmpBase);
            }
        }

        /// <summary>
        /// 批量客户标准设置
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BatchSetting(DataTable Data)
        {
            #region 批量设置

            // The parameters come from the first request row. Missing columns stay "" and later
            // convert through StrToInt or StrToLong.
            DataRow myDR = Data.Rows[0];
            //获取前台传入参数
            string strCustTypeID = "";
            if (Data.Columns.Contains("CustTypeID"))
            {
                strCustTypeID = myDR["CustTypeID"].ToString();
            }
            string strDListRange = "";
            if (Data.Columns.Contains("DListRange"))
            {
                strDListRange = myDR["DListRange"].ToString();
            }
            string strChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                strChargeTypeID = myDR["ChargeTypeID"].ToString();
            }
            string strCarparkID = "";
            if (Data.Columns.Contains("CarparkID"))
            {
                strCarparkID = myDR["CarparkID"].ToString();
            }
            string strParkType = "";
            if (Data.Columns.Contains("ParkType"))
            {
                strParkType = myDR["ParkType"].ToString();
            }
            string strStanID = "";
            if (Data.Columns.Contains("StanID"))
            {
                strStanID = myDR["StanID"].ToString();
            }
            string strIsInherit = "";
            if (Data.Columns.Contains("IsInherit"))
            {
                strIsInherit = myDR["IsInherit"].ToString();
            }
            string strChargeCycle = "";
            if (Data.Columns.Contains("ChargeCycle"))
            {
                strChargeCycle = myDR["ChargeCycle"].ToString();
            }
            string strMeterSign = "";
            if (Data.Columns.Contains("MeterSign"))
            {
                strMeterSign = myDR["MeterSign"].ToString();
            }
            string strPayType = "";
            if (Data.Columns.Contains("PayType"))
            {
                strPayType = myDR["PayType"].ToString();
            }
            int iHiLiveType = 0;
            if (Data.Columns.Contains("HiLiveType"))
            {
                // HiLiveType is converted at once and passed in the live-type slot of
                // RoomSQlFilter.
                iHiLiveType = AppGlobal.StrToInt(myDR["HiLiveType"].ToString());
            }

            string strClope = "";
            // Because the group starts with 1=0, rows match only through terms that tmpSQL1 adds
            // after AppGlobal.ChkSqlTerms processes it. tmpSQL1 therefore has to carry OR-joined
            // conditions for any room to be selected.
            strClope += " and (1=0 ";
            string strTmpSQL1 = "";
            if (Data.Columns.Contains("tmpSQL1"))
            {
                strTmpSQL1 = myDR["tmpSQL1"].ToString();
            }
            // The group is closed here, giving " and (1=0 <checked terms> )", which is passed as
            // the last argument of RoomSQlFilter.
            strClope = strClope + AppGlobal.ChkSqlTerms(strTmpSQL1) + " )";

            DataSet myDs = new DataSet();
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            long lCustTypeID = AppGlobal.StrToLong(strCustTypeID.ToString());
            long lDepartTypeID = AppGlobal.StrToLong(strChargeTypeID.ToString());
            int iCarparkID = AppGlobal.StrToInt(strCarparkID.ToString());
            string strParkTypeTmp = strParkType.ToString();
            // The arguments are, in order: community, customer type, charge type, live type, car
            // park, park type and the extra clause built above.
            DataTable myDT = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main)
                .HSPR_CostStanSetting_RoomSQlFilter(iCommID, lCustTypeID, lDepartTypeID, iHiLiveType, iCarparkID, strParkTypeTmp, strClope);
            myDT.TableName = "Room";
            // A copy is added to the DataSet and the original is disposed. workSetting reads
            // Tables[0], so this table must be the first one.
            myDs.Tables.Add(myDT.Copy());
            myDT.Dispose();
            workSetting myWorkSetting = new workSetting();
            myWorkSetting.myDataSet = myDs;
            myWorkSetting.SQLConnStr = Bp.ContionString_Burst_Charge_Main;
            myWorkSetting.iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            myWorkSetting.iStanID = AppGlobal.StrToLong(strStanID.ToString());
            myWorkSetting.iIsInherit = AppGlobal.StrToInt(strIsInherit.ToString());
            myWorkSetting.iChargeCycle = AppGlobal.StrToInt(strChargeCycle.ToString());
            myWorkSetting.strMeterSign = strMeterSign.ToString();
            // PayType is passed to workSetting, which writes it into every inserted setting.
            myWorkSetting.iPayType = AppGlobal.StrToInt(strPayType.ToString());
            // dowork runs synchronously on this thread, so BatchSetting returns only after every
            // insert and the meter refresh have finished or failed.
            myWorkSetting.dowork();
            // Success depends only on State reaching BgWorkState.完成. Any exception inside dowork
            // leaves State as BgWorkState.发生错误 and fills ErrMsg.
            if (myWorkSetting.State == BgWorkState.完成)
            {
                return "true|批量设置成功";
            }
            else
            {
                // ErrMsg is appended straight after the fixed text, with no separator.
                return "false|批量设置失败" + myWorkSetting.ErrMsg;
            }
            #endregion
        }
    }

    /// <summary>
    /// Holds the settings and rooms for a bulk insert, plus the progress and error fields that
    /// dowork writes.
    /// </summary>
    [Serializable]
    public class workSetting
    {
        public DateTime StartTime;
        public DateTime FinishTime;
        public DateTime ErrorTime;
        /// <summary>
        /// This starts at 0 and is set by dowork to a BgWorkState value, either on completion or on
        /// error.
        /// </summary>
        public int State = 0;
        /// <summary>
        /// The percentage of rows processed so far, updated after each row.
        /// </summary>
        public int Percent = 0;
        public bool Result = false;
        public string SQLConnStr;
        public int iCommID;
        public long iStanID;
        public int iChargeCycle;
        public string strMeterSign;
        public int iIsInherit;
        public int iPayType;

        public System.Data.DataSet myDataSet;

        public int DataCount;
        public string ErrMsg;
        public string ReqPath;

        public void dowork()
        {
            try
            {
                int i = 0;
                long i_CustID = 0;
                long i_RoomID = 0;
                long i_HandID = 0;
                // The count is converted to decimal so that i / iCount divides as a decimal rather
                // than an integer. For example, i=1 of 3 gives 33.33, which becomes 33, and i=1 of
                // 8 gives 12.5, which Convert.ToInt32 rounds to even as 12.
                int iCount_1 = myDataSet.Tables[0].Rows.Count;
                decimal iCount = System.Convert.ToDecimal(iCount_1);
                // One model is reused for all rows, and only CustID, RoomID and HandID are reset
                // each time. Anything the by-ref insert sets on it stays in place for later rows.
                DBComTables.Charges.TbHSPRCostStanSetting tmpBase 
                    = new DBComTables.Charges.TbHSPRCostStanSetting();
                tmpBase.IID = 0;
                tmpBase.CommID = iCommID;
                tmpBase.StanID = iStanID;
                tmpBase.IsInherit = iIsInherit;
                tmpBase.ChargeCycle = iChargeCycle;
                tmpBase.MeterSign = strMeterSign;
                tmpBase.PayType = iPayType;
                foreach (System.Data.DataRow dr in myDataSet.Tables[0].Rows)
                {
                    i++;
                    i_CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                    i_RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                    i_HandID = AppGlobal.StrToLong(dr["HandID"].ToString());
                    // The same rule as SaveStanSetting: a row needs a customer plus a room or
                    // HandID. Other rows are skipped but still count toward Percent.
                    if (((i_RoomID != 0)&&(i_CustID != 0))
                        || ((i_HandID != 0)&& (i_CustID != 0)))
                    {
                        tmpBase.CustID = i_CustID;
                        tmpBase.RoomID = i_RoomID;
                        tmpBase.HandID = i_HandID;
                        // A new rule object on the stored connection string is built for each
                        // inserted row.
                        BusinessRule.VelneRo tRule = new BusinessRule.VelneRo(SQLConnStr);
                        tRule.HSPR_CostStanSetting_Base_Insert(ref tmpBase);
                    }
                    Percent = Convert.ToInt32(i / iCount * 100);
                }
                BusinessRule.VelneRo tmpRule = new BusinessRule.VelneRo(SQLConnStr);
                // After all inserts, the meter standards are refreshed once for the whole
                // community, with RoomID 0 instead of one room per row.
                tmpRule.HSPR_CustomerMeter_StanUpdate(iCommID, 0);
                State = BgWorkState.完成;
            }
            catch (Exception e)
            {
                // The error is logged with ReqPath, and its message is kept for BatchSetting to
                // report. Rows inserted before the failure are not undone.
                AppGlobal.LogError(e, ReqPath);
                ErrMsg = e.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;
                State = BgWorkState.发生错误;
            }
            finally
            {
                // FinishTime is always stamped, and Percent goes back to 0 even on success, so
                // Percent means something only while the loop is running.
                FinishTime = DateTime.Now;
                Percent = 0;
            }
        }
    }
}
