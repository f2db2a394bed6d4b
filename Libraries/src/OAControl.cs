/*
 * Takes an operation name and a one-row DataTable of request fields, sends them to one of the
 * private handlers below, and returns that handler's string unchanged. Search handlers build a
 * filter fragment from whichever row columns are filled, fetch one page from a filtered view
 * through BaseGetData.GetList, and serialize it with JSONHelper.ToEasyUiGrid. Delete handlers
 * remove a form record by its InfoId, then remove workflow data using the same id and a code
 * literal fixed in each handler, and return the string "true". The to-do and done handlers pass
 * filter values straight to TWOAWorkFlow and serialize the returned table with
 * JSONHelper.FromDataTable. Every handler reads only the first row of the table, and the shared Bp
 * field supplies the connection string for their TWOAWorkFlow and GetList calls.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using ELBELIA.BLL.WorkFlow;
using BusinessRule;

namespace Libraries
{
    /// <summary>
    /// 流程处理控制器
    /// </summary>
    public class OAControl : PubInfo
    {
       /// <summary>
       /// Matches OpType by exact, case-sensitive string comparison and returns the chosen
       /// handler's string as is. A null Data throws NullReferenceException on the first row access
       /// below, before any routing happens.
       /// </summary>
       public override string Operate(string OpType, DataTable Data)
        {
            string Results = "";
            // The first row is read before the switch, so an empty table throws
            // IndexOutOfRangeException here even when OpType matches no case. Each handler
            // receives the whole table and reads this same row again on its own.
            DataRow dataRow = Data.Rows[0];
            DataSet DS = new DataSet();

            // Results come in three shapes: Search cases return paged grid JSON, Delete cases
            // return the literal "true", and WaitWork and WaitWorked return a flat table
            // serialized with JSONHelper.FromDataTable.
            switch (OpType)
            {
                // Each case passes the table itself, not the row, so the handler decides which
                // columns it needs. A column a handler reads but the row lacks makes the DataRow
                // indexer throw ArgumentException inside that handler.
                case "OfficeDocumentSearch":
                    Results = OfficeDocumentSearch(Data); break;
                case "OfficeDocumentDelete":
                    Results = OfficeDocumentDelete(Data); break;
                case "OfficiaConferenceSearch":
                    Results = OfficiaConferenceSearch(Data); break;
                case "OfficiaConferenceDelete":
                    Results = OfficiaConferenceDelete(Data); break;
                case "SendCarSearch":
                    Results = SendCarSearch(Data); break;
                case "SendCarDelete":
                    Results = SendCarDelete(Data); break;
                case "BuyPlanCheckSearch":
                    Results = BuyPlanCheckSearch(Data); break;
                case "BuyPlanCheckDelete":
                    Results = BuyPlanCheckDelete(Data); break;
                case "MaterialBuyPlanSearch":
                    Results = MaterialBuyPlanSearch(Data); break;
                case "MaterialBuyPlanDelete":
                    Results = MaterialBuyPlanDelete(Data); break;
                case "ContractSearch":
                    Results = ContractSearch(Data); break;
                case "ContractDelete":
                    Results = ContractDelete(Data); break;
                case "ReimbursementSearch":
                    Results = ReimbursementSearch(Data); break;
                case "ReimbursementDelete":
                    Results = ReimbursementDelete(Data); break;
                case "BorrowerMoneySearch":
                    Results = BorrowerMoneySearch(Data); break;
                case "BorrowerMoneyDelete":
                    Results = BorrowerMoneyDelete(Data); break;
                case "InsuranceCheckSearch":
                    Results = InsuranceCheckSearch(Data); break;
                case "InsuranceCheckDelete":
                    Results = InsuranceCheckDelete(Data); break;
                case "AskForLeaveSearch":
                    Results = AskForLeaveSearch(Data); break;
                case "AskForLeaveDelete":
                    Results = AskForLeaveDelete(Data); break;
                case "WorkContactSearch":
                    Results = WorkContactSearch(Data); break;
                case "WorkContactDelete":
                    Results = WorkContactDelete(Data); break;
                case "WorkContactReportSearch":
                    Results = WorkContactReportSearch(Data); break;
                case "WorkContactReportDelete":
                    Results = WorkContactReportDelete(Data); break;
                case "FixedAssetsLossTableSearch":
                    Results = FixedAssetsLossTableSearch(Data); break;
                case "FixedAssetsLossDelete":
                    Results = FixedAssetsLossDelete(Data); break;
                // These two cases are the only ones that read the login user code from Bp, and
                // they do no paging.
                case "WaitWork":
                    Results = WaitWork(Data); break;
                case "WaitWorked":
                    Results = WaitWorked(Data); break;
                case "BussSearch":
                    Results = BussSearch(Data); break;
                case "BussDelete":
                    Results = BussDelete(Data); break;
                // This group of five delete operations has no search counterpart in this switch.
                // Each follows the same two-step pattern: delete the record, then delete its
                // workflow data.
                case "DocumentApprovalDelete":
                    Results = DocumentApprovalDelete(Data); break;
                case "IncomingDocumentDelete":
                    Results = IncomingDocumentDelete(Data); break;
                case "MeetingReservationDelete":
                    Results = MeetingReservationDelete(Data); break;
                case "WorkReportTTDelete":
                    Results = WorkReportTTDelete(Data); break;
                case "JobConnectionDelete":
                    Results = JobConnectionDelete(Data); break;
                // An OpType that matches no case leaves Results as the empty string, and that
                // empty string is what the caller receives.
                default: 
                    break;
            }
            return Results;
        }

        /// <summary>
        /// Shared by every handler on this instance. It supplies LoginSQLConnStr to each
        /// TWOAWorkFlow and GetList call and LoginUserCode to the to-do and done lists. It is
        /// created once together with the OAControl, so all calls on one instance read these values
        /// from this single BasePage.
        /// </summary>
        private BasePage Bp = new BasePage();

        /// <summary>
        /// 已办查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WaitWorked(DataTable Data)
        {
            // The row must contain Key, OAType, StartDate, EndDate and DepCode columns, even when
            // they are empty. A DBNull cell becomes the empty string through ToString before it
            // reaches AppGlobal.ChkStr.
            DataRow dataRow = Data.Rows[0];
            // A new TWOAWorkFlow is built on each call from the shared connection string. Nothing
            // is kept between calls.
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            // The argument order here is user code, Key, OAType, StartDate, EndDate, DepCode.
            // WaitWork uses a different order (Type before Key, and no DepCode), so copying an
            // argument list from one method to the other would put values in the wrong positions.
            DataTable dt = twOa.OAPublicWork_GetWaitWorkListHaveNew_Filter(Bp.LoginUserCode, AppGlobal.ChkStr(dataRow["Key"].ToString()), AppGlobal.ChkStr(dataRow["OAType"].ToString()), AppGlobal.ChkStr(dataRow["StartDate"].ToString()), AppGlobal.ChkStr(dataRow["EndDate"].ToString()), AppGlobal.ChkStr(dataRow["DepCode"].ToString()));
            // Serialized as a plain table with FromDataTable rather than the grid envelope the
            // Search handlers return. The page and rows columns are never read here, so the whole
            // list comes back in one response.
            string str = JSONHelper.FromDataTable(dt);
            return str;
        }

        /// <summary>
        /// 待办查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WaitWork(DataTable Data)
        {
            // Reads the Type, Key, StartDate and EndDate columns from the first row. All four must
            // exist in the table even when the user left them blank.
            DataRow dataRow = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            // Filtered for the current login user code. Every text value goes through
            // AppGlobal.ChkStr first, the same treatment WaitWorked gives its values.
            DataTable dt = twOa.OAPublicWork_GetWaitWorkListNew_Filter(Bp.LoginUserCode, AppGlobal.ChkStr(dataRow["Type"].ToString()), AppGlobal.ChkStr(dataRow["Key"].ToString()), AppGlobal.ChkStr(dataRow["StartDate"].ToString()), AppGlobal.ChkStr(dataRow["EndDate"].ToString()));
            // The whole returned table is serialized. This method does no paging.
            string str = JSONHelper.FromDataTable(dt);
            return str;
        }


        /// <summary>
        /// 业务报备表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BussDelete(DataTable Data)
        {
            // InfoId is converted with AppGlobal.StrToInt once for each delete step, so both steps
            // receive the same integer from the same input text.
            DataRow dataRow = Data.Rows[0];
            // Unlike the other delete handlers, this one removes the form record through
            // Bll_Tb_WorkFlow_BussList rather than TWOAWorkFlow, and no connection string is
            // passed to that object here.
            Bll_Tb_WorkFlow_BussList Bll = new Bll_Tb_WorkFlow_BussList();
            Bll.Delete(AppGlobal.StrToInt(dataRow["InfoId"].ToString()));
            // Workflow data is removed second, using the same id and this handler's code literal.
            // If the first delete throws, this step never runs and the exception leaves Operate.
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dataRow["InfoId"].ToString()), "0015");
            // The literal "true" is returned whenever both calls return normally. A failure shows
            // up only as an exception, never as a different return string.
            return "true";
        }

        /// <summary>
        /// 业务报备搜索
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BussSearch(DataTable Data)
        {
            // Builds a filter string in which every clause begins with " AND ", so the result is a
            // fragment joined onto other conditions, not a standalone WHERE clause. Even a request
            // with every field empty still produces the unconditional LoginName clause below.
            DataSet DS = new DataSet();
            DataRow dataRow = Data.Rows[0];
            string strWhere = "";
            // An empty cell skips its clause entirely. DBNull counts as empty because its ToString
            // is "", so only filled fields narrow the search.
            if (dataRow["WorkFlowTypeId"].ToString() != "")
            {
                // The type id is compared as quoted text against Tb_WorkFlow_FlowSort_InfoId after
                // passing through AppGlobal.ChkStr.
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(dataRow["WorkFlowTypeId"].ToString()) + "'";
            }
            // Added whether or not UserName is filled. With an empty name the pattern is LIKE
            // '%%', which matches any non-null LoginName, so rows whose LoginName is NULL are
            // excluded in every search built this way.
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(dataRow["UserName"].ToString()) + "%'";
            if (dataRow["CheckStartDate"].ToString() != "")
            {
                // Together with the next clause, this forms an inclusive range on WorkStartDate.
                // Either bound may be given alone, which leaves that side of the range open.
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(dataRow["CheckStartDate"].ToString()) + "'";
            }
            if (dataRow["CheckEndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(dataRow["CheckEndDate"].ToString()) + "'";
            }
            if (dataRow["TitleName"].ToString() != "")
            {
                // A substring match: the value is wrapped in % on both sides, so a TitleName of
                // "abc" finds any title containing abc anywhere.
                strWhere = strWhere + " AND (TitleName LIKE  '%" + AppGlobal.ChkStr(dataRow["TitleName"].ToString()) + "%')";
            }
            if (dataRow["UserName"].ToString() != "")
            {
                strWhere = strWhere + " AND (LoginName LIKE  '%" + AppGlobal.ChkStr(dataRow["UserName"].ToString()) + "%')";
            }
            if (dataRow["DepName"].ToString() != "")
            {
                // Department names are matched as substrings, so a short fragment can match
                // several departments at once.
                strWhere = strWhere + " AND (DepName LIKE  '%" + AppGlobal.ChkStr(dataRow["DepName"].ToString()) + "%')";
            }

            if (dataRow["Description"].ToString() != "")
            {
                // Description and BType below use the same substring LIKE pattern, each added only
                // when its field is filled.
                strWhere = strWhere + " AND ( Description like '%" + AppGlobal.ChkStr(dataRow["Description"].ToString()) + "%')";
            }
            if (dataRow["BType"].ToString() != "")
            {
                strWhere = strWhere + " AND ( BType like '%" + AppGlobal.ChkStr(dataRow["BType"].ToString()) + "%')";
            }
            if (dataRow["SWorkDays"].ToString() != "")
            {
                // Numeric bounds go through ToSqlNumber and are appended without quotes. With
                // SWorkDays "3" and EWorkDays "7", the fragment gains " AND WorkDays >=3 AND
                // WorkDays <=7", an inclusive range from 3 to 7.
                strWhere = strWhere + " AND WorkDays >=" + ToSqlNumber(dataRow["SWorkDays"].ToString());
            }
            if (dataRow["EWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays <=" + ToSqlNumber(dataRow["EWorkDays"].ToString());
            }
            if (dataRow["CompleteName"].ToString() != "")
            {
                // CompleteName is compared to IsComplete with an exact, quoted equality rather
                // than LIKE, so partial text finds nothing.
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(dataRow["CompleteName"].ToString()) + "'";

            }

            BasePage bp = new BasePage();
            bp.LoginExcelSQL = strWhere.ToString();

            int pageCount;
            int recordCount;
            // Fetches one page from view_OAPublicWork_Busslist_Filter. The key column passed is
            // Id, where the other searches pass InfoId. The column list "IsComplete,WorkStartDate"
            // and the value 1 are also passed. Convert.ToInt32 throws InvalidCastException when
            // page is DBNull, and FormatException when rows is empty or when either value is
            // non-numeric text.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), System.Convert.ToInt32(dataRow["page"]), System.Convert.ToInt32(dataRow["rows"].ToString()), "IsComplete,WorkStartDate", 1, "view_OAPublicWork_Busslist_Filter", "Id");
            // ToEasyUiGrid turns the returned DataSet into the JSON string that Operate hands back
            // to the caller.
            string str = JSONHelper.ToEasyUiGrid(DS);
            return str;
        }



        /// <summary>
        /// 固定资产表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string FixedAssetsLossDelete(DataTable Data)
        {
            // Deletes the loss-table record through TWOAWorkFlow first, then its workflow data
            // with the code "0013". Both steps use the same converted InfoId.
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_FixedAssetsLossTable_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            // Runs only after the record delete returns normally. An exception in the first call
            // means this method never reaches the workflow step.
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0013");
            return "true";
        }

        /// <summary>
        /// 固定资产表查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string FixedAssetsLossTableSearch(DataTable Data)
        {
            // Uses the same filter pattern as the other searches, with additional criteria on the
            // LossAssets, LossDepart, LossDate and LossMoney columns.
            DataSet DS = new DataSet();
            DataRow dataRow = Data.Rows[0];
            string strWhere = "";
            if (dataRow["WorkFlowTypeId"].ToString() != "")
            {
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(dataRow["WorkFlowTypeId"].ToString()) + "'";
            }
            // The LoginName clause is always present, so with UserName empty only rows whose
            // LoginName is not NULL come back.
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(dataRow["UserName"].ToString()) + "%'";
            if (dataRow["CheckStartDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(dataRow["CheckStartDate"].ToString()) + "'";
            }
            if (dataRow["CheckEndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(dataRow["CheckEndDate"].ToString()) + "'";
            }
            if (dataRow["LossAssets"].ToString() != "")
            {
                // The asset name is matched as a substring inside parentheses. The parentheses do
                // not change the result, because each clause is joined with AND.
                strWhere = strWhere + " AND ( LossAssets LIKE '%" + AppGlobal.ChkStr(dataRow["LossAssets"].ToString()) + "%')";
            }

            if (dataRow["LossDepart"].ToString() != "")
            {
                strWhere = strWhere + " AND ( LossDepart LIKE '%" + AppGlobal.ChkStr(dataRow["LossDepart"].ToString()) + "%')";
            }
            if (dataRow["SLossDate"].ToString() != "")
            {
                // SLossDate and ELossDate form an inclusive LossDate range that is separate from
                // the WorkStartDate range above. When both ranges are filled, a row must fall
                // inside both.
                strWhere = strWhere + " AND LossDate >= '" + AppGlobal.ChkStr(dataRow["SLossDate"].ToString()) + "'";
            }
            if (dataRow["ELossDate"].ToString() != "")
            {
                strWhere = strWhere + " AND LossDate <= '" + AppGlobal.ChkStr(dataRow["ELossDate"].ToString()) + "'";
            }
            if (dataRow["SLossMoney"].ToString() != "")
            {
                // The text "1,000" parses under NumberStyles.Number and the invariant culture to
                // 1000, giving " AND LossMoney >=1000". The text "abc" becomes " AND LossMoney
                // >=NULL", and under standard SQL null comparison no row satisfies that, so the
                // page comes back empty.
                strWhere = strWhere + " AND LossMoney >=" + ToSqlNumber(dataRow["SLossMoney"].ToString());
            }
            if (dataRow["ELossMoney"].ToString() != "")
            {
                strWhere = strWhere + " AND LossMoney <=" + ToSqlNumber(dataRow["ELossMoney"].ToString());
            }
            if (dataRow["SWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays >=" + ToSqlNumber(dataRow["SWorkDays"].ToString());
            }
            if (dataRow["EWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays <=" + ToSqlNumber(dataRow["EWorkDays"].ToString());
            }
            if (dataRow["CompleteName"].ToString() != "")
            {
                // Exact match on IsComplete, the same as in every other search.
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(dataRow["CompleteName"].ToString()) + "'";

            }


            BasePage bp = new BasePage();
            bp.LoginExcelSQL = strWhere.ToString();

            int pageCount;
            int recordCount;
            // Keyed on InfoId and read from View_OAPublicWork_FixedAssetsLossTable_Filter. The
            // view name and the filter are the only things that differ from the sibling GetList
            // calls.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), System.Convert.ToInt32(dataRow["page"]), System.Convert.ToInt32(dataRow["rows"].ToString()), "IsComplete,WorkStartDate", 1, "View_OAPublicWork_FixedAssetsLossTable_Filter", "InfoId");
            string str = JSONHelper.ToEasyUiGrid(DS);

            return str;
        }

        /// <summary>
        /// 工作联系单报告删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WorkContactReportDelete(DataTable Data)
        {
            // Two-step delete: the report record through OAPublicWork_WorkReport_Delete, then its
            // workflow data with the code "0010".
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_WorkReport_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            // The same InfoId conversion is repeated, so both steps target the same integer id.
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0010");
            return "true";
        }

        /// <summary>
        /// 工作联系单处理单查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WorkContactReportSearch(DataTable Data)
        {
            // Searches the report view with criteria on Title, UseDepart, UseUser, ReportDate and
            // WorkDays, in addition to the common type, user, start-date and completion filters.
            DataSet DS = new DataSet();
            DataRow dataRow = Data.Rows[0];
            string strWhere = "";
            if (dataRow["WorkFlowTypeId"].ToString() != "")
            {
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(dataRow["WorkFlowTypeId"].ToString()) + "'";
            }
            // Unconditional substring filter on LoginName. With UserName empty it is LIKE '%%' and
            // still excludes NULL names.
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(dataRow["UserName"].ToString()) + "%'";
            if (dataRow["CheckStartDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(dataRow["CheckStartDate"].ToString()) + "'";
            }
            if (dataRow["CheckEndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(dataRow["CheckEndDate"].ToString()) + "'";
            }
            if (dataRow["Title"].ToString() != "")
            {
                // Title is matched as a substring. Text from the row goes through AppGlobal.ChkStr
                // before it is placed inside the quotes.
                strWhere = strWhere + " AND ( Title LIKE '%" + AppGlobal.ChkStr(dataRow["Title"].ToString()) + "%')";
            }

            if (dataRow["UseDepart"].ToString() != "")
            {
                strWhere = strWhere + " AND ( UseDepart LIKE '%" + AppGlobal.ChkStr(dataRow["UseDepart"].ToString()) + "%')";
            }
            if (dataRow["UseUser"].ToString() != "")
            {
                // UseUser gets the same substring match as UseDepart above.
                strWhere = strWhere + " AND ( UseUser LIKE '%" + AppGlobal.ChkStr(dataRow["UseUser"].ToString()) + "%')";
            }
            if (dataRow["SReportDate"].ToString() != "")
            {
                // SReportDate and EReportDate bound ReportDate inclusively. Supplying only one
                // leaves the other side open.
                strWhere = strWhere + " AND ReportDate >= '" + AppGlobal.ChkStr(dataRow["SReportDate"].ToString()) + "'";
            }
            if (dataRow["EReportDate"].ToString() != "")
            {
                strWhere = strWhere + " AND ReportDate <= '" + AppGlobal.ChkStr(dataRow["EReportDate"].ToString()) + "'";
            }
            if (dataRow["SWorkDays"].ToString() != "")
            {
                // A non-numeric SWorkDays turns into ">=NULL" through ToSqlNumber, which excludes
                // every row rather than being ignored.
                strWhere = strWhere + " AND WorkDays >=" + ToSqlNumber(dataRow["SWorkDays"].ToString());
            }
            if (dataRow["EWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays <=" + ToSqlNumber(dataRow["EWorkDays"].ToString());
            }
            if (dataRow["CompleteName"].ToString() != "")
            {
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(dataRow["CompleteName"].ToString()) + "'";

            }


            BasePage bp = new BasePage();
            bp.LoginExcelSQL = strWhere.ToString();

            int pageCount;
            int recordCount;
            // One page from view_OAPublicWork_WorkReport_Filter keyed on InfoId. The page and rows
            // cells must hold integer text, or Convert.ToInt32 throws.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), System.Convert.ToInt32(dataRow["page"]), System.Convert.ToInt32(dataRow["rows"].ToString()), "IsComplete,WorkStartDate", 1, "view_OAPublicWork_WorkReport_Filter", "InfoId");
            string str = JSONHelper.ToEasyUiGrid(DS);

            return str;
        }

        /// <summary>
        /// 工作联系单表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WorkContactDelete(DataTable Data)
        {
            // Deletes the contact record, then its workflow data with the code "0009". No return
            // value from either call is checked.
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_WorkContact_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0009");
            // The literal "true" is returned whenever neither call throws.
            return "true";
        }

        /// <summary>
        /// 员工工作联系单查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WorkContactSearch(DataTable Data)
        {
            // The contact search adds ContactUser, ArrangeDate and AssumeDepart criteria to the
            // shared set.
            DataSet DS = new DataSet();
            DataRow dataRow = Data.Rows[0];
            string strWhere = "";
            if (dataRow["WorkFlowTypeId"].ToString() != "")
            {
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(dataRow["WorkFlowTypeId"].ToString()) + "'";
            }
            // This clause is added before any optional field is checked, so the fragment is never
            // empty.
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(dataRow["UserName"].ToString()) + "%'";
            if (dataRow["CheckStartDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(dataRow["CheckStartDate"].ToString()) + "'";
            }
            if (dataRow["CheckEndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(dataRow["CheckEndDate"].ToString()) + "'";
            }
            if (dataRow["ContactUser"].ToString() != "")
            {
                // ContactUser is matched as a substring.
                strWhere = strWhere + " AND ( ContactUser LIKE '%" + AppGlobal.ChkStr(dataRow["ContactUser"].ToString()) + "%')";
            }

            if (dataRow["SArrangeDate"].ToString() != "")
            {
                // SArrangeDate and EArrangeDate make an inclusive range on ArrangeDate, separate
                // from the WorkStartDate range.
                strWhere = strWhere + " AND ArrangeDate >= '" + AppGlobal.ChkStr(dataRow["SArrangeDate"].ToString()) + "'";
            }
            if (dataRow["EArrangeDate"].ToString() != "")
            {
                strWhere = strWhere + " AND ArrangeDate <= '" + AppGlobal.ChkStr(dataRow["EArrangeDate"].ToString()) + "'";
            }
            if (dataRow["AssumeDepart"].ToString() != "")
            {
                // AssumeDepart is a substring match as well.
                strWhere = strWhere + " AND ( AssumeDepart LIKE '%" + AppGlobal.ChkStr(dataRow["AssumeDepart"].ToString()) + "%')";
            }
            if (dataRow["SWorkDays"].ToString() != "")
            {
                // Example: SWorkDays "2" alone adds " AND WorkDays >=2" and leaves the upper end
                // open.
                strWhere = strWhere + " AND WorkDays >=" + ToSqlNumber(dataRow["SWorkDays"].ToString());
            }
            if (dataRow["EWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays <=" + ToSqlNumber(dataRow["EWorkDays"].ToString());
            }
            if (dataRow["CompleteName"].ToString() != "")
            {
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(dataRow["CompleteName"].ToString()) + "'";

            }


            BasePage bp = new BasePage();
            bp.LoginExcelSQL = strWhere.ToString();
            
            int pageCount;
            int recordCount;
            // Reads view_OAPublicWork_WorkContact_Filter keyed on InfoId, with the same column
            // list and flag as the other searches.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), System.Convert.ToInt32(dataRow["page"]), System.Convert.ToInt32(dataRow["rows"].ToString()), "IsComplete,WorkStartDate", 1, "view_OAPublicWork_WorkContact_Filter", "InfoId");
            string str = JSONHelper.ToEasyUiGrid(DS);
            return str;
        }

        /// <summary>
        /// 请假申请表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string AskForLeaveDelete(DataTable Data)
        {
            // Deletes the leave request and then its workflow data with the code "0007". The same
            // id text is converted once per step.
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_AskForLeave_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            // Runs second, so it is reached only when the record delete returns without throwing.
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0007");
            return "true";
        }

        /// <summary>
        /// 请假申请表查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string AskForLeaveSearch(DataTable Data)
        {
            // The leave search has two numeric ranges, Days and WorkDays, plus substring filters
            // on WhatThing, UseDepart and AskForLeaveUser.
            DataSet DS = new DataSet();
            DataRow dataRow = Data.Rows[0];
            string strWhere = "";
            if (dataRow["WorkFlowTypeId"].ToString() != "")
            {
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(dataRow["WorkFlowTypeId"].ToString()) + "'";
            }
            // Always present. A blank UserName becomes '%%', which still drops rows whose
            // LoginName is NULL.
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(dataRow["UserName"].ToString()) + "%'";
            if (dataRow["CheckStartDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(dataRow["CheckStartDate"].ToString()) + "'";
            }
            if (dataRow["CheckEndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(dataRow["CheckEndDate"].ToString()) + "'";
            }
            if (dataRow["WhatThing"].ToString() != "")
            {
                // WhatThing is matched as a substring wrapped in parentheses.
                strWhere = strWhere + " AND ( WhatThing LIKE '%" + AppGlobal.ChkStr(dataRow["WhatThing"].ToString()) + "%')";
            }

            if (dataRow["UseDepart"].ToString() != "")
            {
                strWhere = strWhere + " AND ( UseDepart LIKE '%" + AppGlobal.ChkStr(dataRow["UseDepart"].ToString()) + "%')";
            }
            if (dataRow["AskForLeaveUser"].ToString() != "")
            {
                // This clause has no parentheses around it. Since every clause is joined with AND,
                // the grouping makes no difference to which rows match.
                strWhere = strWhere + " AND AskForLeaveUser LIKE  '%" + AppGlobal.ChkStr(dataRow["AskForLeaveUser"].ToString()) + "%'";
            }
            if (dataRow["SDays"].ToString() != "")
            {
                // Days and WorkDays are separate columns with separate bounds. SDays "1" and EDays
                // "3" add " AND Days >=1 AND Days <=3", an inclusive range of one to three.
                strWhere = strWhere + " AND Days >=" + ToSqlNumber(dataRow["SDays"].ToString());
            }
            if (dataRow["EDays"].ToString() != "")
            {
                // A decimal bound such as "2.5" is passed through as 2.5, so fractional limits are
                // allowed.
                strWhere = strWhere + " AND Days <=" + ToSqlNumber(dataRow["EDays"].ToString());
            }
            if (dataRow["SWorkDays"].ToString() != "")
            {
                // These WorkDays bounds apply on top of the Days range above, and a row must
                // satisfy both.
                strWhere = strWhere + " AND WorkDays >=" + ToSqlNumber(dataRow["SWorkDays"].ToString());
            }
            if (dataRow["EWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays <=" + ToSqlNumber(dataRow["EWorkDays"].ToString());
            }
            if (dataRow["CompleteName"].ToString() != "")
            {
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(dataRow["CompleteName"].ToString()) + "'";

            }


            BasePage bp = new BasePage();
            bp.LoginExcelSQL = strWhere.ToString();

            int pageCount;
            int recordCount;
            // One page from view_OAPublicWork_AskForLeave_Filter keyed on InfoId.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), System.Convert.ToInt32(dataRow["page"]), System.Convert.ToInt32(dataRow["rows"].ToString()), "IsComplete,WorkStartDate", 1, "view_OAPublicWork_AskForLeave_Filter", "InfoId");
            string str = JSONHelper.ToEasyUiGrid(DS);

            return str;
        }

        /// <summary>
        /// 保险办理申请表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string InsuranceCheckDelete(DataTable Data)
        {
            // Deletes the insurance record, then its workflow data with the code "0012".
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_InsuranceCheck_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            // Both delete steps receive the same id, because StrToInt is applied to the same cell
            // each time.
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0012");
            return "true";
        }

        /// <summary>
        /// 保险办理申请表查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string InsuranceCheckSearch(DataTable Data)
        {
            // The insurance search adds Title, UseDepart, HandleType, AgentUserCode and a
            // HandleDate range to the shared filters.
            DataSet DS = new DataSet();
            DataRow dataRow = Data.Rows[0];
            string strWhere = "";
            if (dataRow["WorkFlowTypeId"].ToString() != "")
            {
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(dataRow["WorkFlowTypeId"].ToString()) + "'";
            }
            // This unconditional clause is the one filter present in every request this handler
            // builds.
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(dataRow["UserName"].ToString()) + "%'";
            if (dataRow["CheckStartDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(dataRow["CheckStartDate"].ToString()) + "'";
            }
            if (dataRow["CheckEndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(dataRow["CheckEndDate"].ToString()) + "'";
            }
            if (dataRow["Title"].ToString() != "")
            {
                strWhere = strWhere + " AND ( Title LIKE '%" + AppGlobal.ChkStr(dataRow["Title"].ToString()) + "%')";
            }

            if (dataRow["UseDepart"].ToString() != "")
            {
                strWhere = strWhere + " AND ( UseDepart LIKE '%" + AppGlobal.ChkStr(dataRow["UseDepart"].ToString()) + "%')";
            }
            if (dataRow["HandleType"].ToString() != "")
            {
                // HandleType is matched as a substring rather than an exact code.
                strWhere = strWhere + " AND HandleType LIKE  '%" + AppGlobal.ChkStr(dataRow["HandleType"].ToString()) + "%'";
            }
            if (dataRow["AgentUserCode"].ToString() != "")
            {
                // AgentUserCode is also a substring match, so a partial code can match several
                // agents.
                strWhere = strWhere + " AND AgentUserCode LIKE  '%" + AppGlobal.ChkStr(dataRow["AgentUserCode"].ToString()) + "%'";
            }
            if (dataRow["SHandleDate"].ToString() != "")
            {
                // SHandleDate and EHandleDate bound HandleDate inclusively, and each side is
                // optional.
                strWhere = strWhere + " AND HandleDate >= '" + AppGlobal.ChkStr(dataRow["SHandleDate"].ToString()) + "'";
            }
            if (dataRow["EHandleDate"].ToString() != "")
            {
                strWhere = strWhere + " AND HandleDate <= '" + AppGlobal.ChkStr(dataRow["EHandleDate"].ToString()) + "'";
            }
            if (dataRow["SWorkDays"].ToString() != "")
            {
                // Numeric WorkDays bounds are inclusive. Text that is not a number yields a NULL
                // comparison that matches nothing.
                strWhere = strWhere + " AND WorkDays >=" + ToSqlNumber(dataRow["SWorkDays"].ToString());
            }
            if (dataRow["EWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays <=" + ToSqlNumber(dataRow["EWorkDays"].ToString());
            }
            if (dataRow["CompleteName"].ToString() != "")
            {
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(dataRow["CompleteName"].ToString()) + "'";

            }


            BasePage bp = new BasePage();
            bp.LoginExcelSQL = strWhere.ToString();

            int pageCount;
            int recordCount;
            // Reads view_OAPublicWork_InsuranceCheck_Filter keyed on InfoId. The pageCount and
            // recordCount out values are received but not passed on in the result string.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), System.Convert.ToInt32(dataRow["page"]), System.Convert.ToInt32(dataRow["rows"].ToString()), "IsComplete,WorkStartDate", 1, "view_OAPublicWork_InsuranceCheck_Filter", "InfoId");
            string str = JSONHelper.ToEasyUiGrid(DS);

            return str;
        }

        /// <summary>
        /// 借款申请表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BorrowerMoneyDelete(DataTable Data)
        {
            // Deletes the loan record first, then its workflow data with the code "0006".
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_BorrowerMoney_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            // This step follows the record delete in a fixed order, and an exception from the
            // first call stops it.
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0006");
            return "true";
        }

        /// <summary>
        /// 借款申请表查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BorrowerMoneySearch(DataTable Data)
        {
            // The loan search adds Title, UseDepart, UseUser, an AskForDate range and a
            // BorrowerMoney range to the shared filters.
            DataSet DS = new DataSet();
            DataRow dataRow = Data.Rows[0];
            string strWhere = "";
            if (dataRow["WorkFlowTypeId"].ToString() != "")
            {
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(dataRow["WorkFlowTypeId"].ToString()) + "'";
            }
            // Always present. An empty UserName gives LIKE '%%', which requires only a non-null
            // LoginName.
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(dataRow["UserName"].ToString()) + "%'";
            if (dataRow["CheckStartDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(dataRow["CheckStartDate"].ToString()) + "'";
            }
            if (dataRow["CheckEndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(dataRow["CheckEndDate"].ToString()) + "'";
            }
            if (dataRow["Title"].ToString() != "")
            {
                strWhere = strWhere + " AND ( Title LIKE '%" + AppGlobal.ChkStr(dataRow["Title"].ToString()) + "%')";
            }

            if (dataRow["UseDepart"].ToString() != "")
            {
                strWhere = strWhere + " AND ( UseDepart LIKE '%" + AppGlobal.ChkStr(dataRow["UseDepart"].ToString()) + "%')";
            }
            if (dataRow["UseUser"].ToString() != "")
            {
                // UseUser is a substring match.
                strWhere = strWhere + " AND UseUser LIKE  '%" + AppGlobal.ChkStr(dataRow["UseUser"].ToString()) + "%'";
            }
            if (dataRow["SAskForDate"].ToString() != "")
            {
                // SAskForDate and EAskForDate give an inclusive range on AskForDate.
                strWhere = strWhere + " AND AskForDate >= '" + AppGlobal.ChkStr(dataRow["SAskForDate"].ToString()) + "'";
            }
            if (dataRow["EAskForDate"].ToString() != "")
            {
                strWhere = strWhere + " AND AskForDate <= '" + AppGlobal.ChkStr(dataRow["EAskForDate"].ToString()) + "'";
            }
            if (dataRow["SBorrowerMoney"].ToString() != "")
            {
                // Example: SBorrowerMoney "500" and EBorrowerMoney "2000.00" add " AND
                // BorrowerMoney >=500 AND BorrowerMoney <=2000.00". The decimal keeps its written
                // scale when it is printed back.
                strWhere = strWhere + " AND BorrowerMoney >=" + ToSqlNumber(dataRow["SBorrowerMoney"].ToString());
            }
            if (dataRow["EBorrowerMoney"].ToString() != "")
            {
                strWhere = strWhere + " AND BorrowerMoney <=" + ToSqlNumber(dataRow["EBorrowerMoney"].ToString());
            }
            if (dataRow["SWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays >=" + ToSqlNumber(dataRow["SWorkDays"].ToString());
            }
            if (dataRow["EWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays <=" + ToSqlNumber(dataRow["EWorkDays"].ToString());
            }
            if (dataRow["CompleteName"].ToString() != "")
            {
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(dataRow["CompleteName"].ToString()) + "'";

            }


            BasePage bp = new BasePage();
            bp.LoginExcelSQL = strWhere.ToString();

            int pageCount;
            int recordCount;
            // One page from view_OAPublicWork_BorrowerMoney_Filter keyed on InfoId.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), System.Convert.ToInt32(dataRow["page"]), System.Convert.ToInt32(dataRow["rows"].ToString()), "IsComplete,WorkStartDate", 1, "view_OAPublicWork_BorrowerMoney_Filter", "InfoId");
            string str = JSONHelper.ToEasyUiGrid(DS);

            return str;
        }

        /// <summary>
        /// 报销申请表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ReimbursementDelete(DataTable Data)
        {
            // Deletes the reimbursement record, then its workflow data with the code "0005".
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_Reimbursement_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            // Both steps must succeed for "true" to come back. Either one throwing ends the call
            // with that exception.
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0005");
            return "true";
        }

        /// <summary>
        /// 报销申请表查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ReimbursementSearch(DataTable Data)
        {
            // The reimbursement search matches departments both by substring and by exact text,
            // and adds RealUserName, RealMoney, ReimbursementDate, Title and WorkDays criteria.
            DataSet DS = new DataSet();
            DataRow dataRow = Data.Rows[0];
            string strWhere = "";
            if (dataRow["WorkFlowTypeId"].ToString() != "")
            {
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(dataRow["WorkFlowTypeId"].ToString()) + "'";
            }
            // The LoginName clause is added unconditionally, ahead of every optional field.
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(dataRow["UserName"].ToString()) + "%'";
            if (dataRow["CheckStartDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(dataRow["CheckStartDate"].ToString()) + "'";
            }
            if (dataRow["CheckEndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(dataRow["CheckEndDate"].ToString()) + "'";
            }

            if (dataRow["UseDepart"].ToString() != "")
            {
                // The OR branch compares the exact text literally, while the LIKE branch treats
                // characters such as % and _ in the value as pattern wildcards. A row passes if
                // either branch holds.
                strWhere = strWhere + " AND (UseDepart LIKE  '%" + AppGlobal.ChkStr(dataRow["UseDepart"].ToString()) + "%' OR UseDepart =  '" + AppGlobal.ChkStr(dataRow["UseDepart"].ToString()) + "')";
            }
            if (dataRow["RealUserName"].ToString() != "")
            {
                // RealUserName is matched as a substring.
                strWhere = strWhere + " AND ( RealUserName LIKE '%" + AppGlobal.ChkStr(dataRow["RealUserName"].ToString()) + "%')";
            }

            if (dataRow["SRealMoney"].ToString() != "")
            {
                // SRealMoney "100" and ERealMoney "300" give " AND RealMoney >=100 AND RealMoney
                // <=300", an inclusive range.
                strWhere = strWhere + " AND RealMoney >=" + ToSqlNumber(dataRow["SRealMoney"].ToString());
            }
            if (dataRow["ERealMoney"].ToString() != "")
            {
                strWhere = strWhere + " AND RealMoney <=" + ToSqlNumber(dataRow["ERealMoney"].ToString());
            }
            if (dataRow["SReimbursementDate"].ToString() != "")
            {
                // SReimbursementDate and EReimbursementDate bound ReimbursementDate inclusively,
                // separately from WorkStartDate.
                strWhere = strWhere + " AND ReimbursementDate >= '" + AppGlobal.ChkStr(dataRow["SReimbursementDate"].ToString()) + "'";
            }
            if (dataRow["EReimbursementDate"].ToString() != "")
            {
                strWhere = strWhere + " AND ReimbursementDate <= '" + AppGlobal.ChkStr(dataRow["EReimbursementDate"].ToString()) + "'";
            }
            if (dataRow["Title"].ToString() != "")
            {
                // Title is matched as a substring without parentheses, which is equivalent here
                // because every clause is joined with AND.
                strWhere = strWhere + " AND Title LIKE  '%" + AppGlobal.ChkStr(dataRow["Title"].ToString()) + "%'";
            }
            if (dataRow["SWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays >=" + ToSqlNumber(dataRow["SWorkDays"].ToString());
            }
            if (dataRow["EWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays <=" + ToSqlNumber(dataRow["EWorkDays"].ToString());
            }
            if (dataRow["CompleteName"].ToString() != "")
            {
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(dataRow["CompleteName"].ToString()) + "'";

            }


            BasePage bp = new BasePage();
            bp.LoginExcelSQL = strWhere.ToString();

            int pageCount;
            int recordCount;
            // Reads view_OAPublicWork_Reimbursement_Filter keyed on InfoId.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), System.Convert.ToInt32(dataRow["page"]), System.Convert.ToInt32(dataRow["rows"].ToString()), "IsComplete,WorkStartDate", 1, "view_OAPublicWork_Reimbursement_Filter", "InfoId");
            string str = JSONHelper.ToEasyUiGrid(DS);

            return str;
        }

        /// <summary>
        /// 长期合同表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ContractDelete(DataTable Data)
        {
            // Deletes the contract record, then its workflow data with the code "0004".
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_ContractInfo_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            // Uses the same InfoId as the record delete, so both steps address one id.
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0004");
            return "true";
        }

        /// <summary>
        /// 长期合同表查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ContractSearch(DataTable Data)
        {
            // The contract search adds ContractName, CompanyName, ContractMoney, ContractLimit and
            // WorkDays criteria.
            DataSet DS = new DataSet();
            DataRow dataRow = Data.Rows[0];
            string strWhere = "";
            if (dataRow["WorkFlowTypeId"].ToString() != "")
            {
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(dataRow["WorkFlowTypeId"].ToString()) + "'";
            }
            // Unconditional LoginName substring clause, shared by every search in this class.
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(dataRow["UserName"].ToString()) + "%'";
            if (dataRow["CheckStartDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(dataRow["CheckStartDate"].ToString()) + "'";
            }
            if (dataRow["CheckEndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(dataRow["CheckEndDate"].ToString()) + "'";
            }
            if (dataRow["ContractName"].ToString() != "")
            {
                // ContractName is matched as a substring inside parentheses.
                strWhere = strWhere + " AND ( ContractName LIKE '%" + AppGlobal.ChkStr(dataRow["ContractName"].ToString()) + "%')";
            }

            if (dataRow["CompanyName"].ToString() != "")
            {
                // CompanyName is a substring match, so a partial company name is enough.
                strWhere = strWhere + " AND CompanyName LIKE  '%" + AppGlobal.ChkStr(dataRow["CompanyName"].ToString()) + "%'";
            }
            if (dataRow["SContractMoney"].ToString() != "")
            {
                // Money bounds are unquoted decimals from ToSqlNumber. SContractMoney " 250 "
                // still parses, because NumberStyles.Number allows leading and trailing white
                // space, and gives ">=250".
                strWhere = strWhere + " AND ContractMoney >=" + ToSqlNumber(dataRow["SContractMoney"].ToString());
            }
            if (dataRow["EContractMoney"].ToString() != "")
            {
                strWhere = strWhere + " AND ContractMoney <=" + ToSqlNumber(dataRow["EContractMoney"].ToString());
            }
            if (dataRow["ContractLimit"].ToString() != "")
            {
                // ContractLimit is compared as text with LIKE, not as a number, so "1" also
                // matches "12" or "10".
                strWhere = strWhere + " AND ContractLimit LIKE  '%" + AppGlobal.ChkStr(dataRow["ContractLimit"].ToString()) + "%'";
            }
            if (dataRow["SWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays >=" + ToSqlNumber(dataRow["SWorkDays"].ToString());
            }
            if (dataRow["EWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays <=" + ToSqlNumber(dataRow["EWorkDays"].ToString());
            }
            if (dataRow["CompleteName"].ToString() != "")
            {
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(dataRow["CompleteName"].ToString()) + "'";

            }


            BasePage bp = new BasePage();
            bp.LoginExcelSQL = strWhere.ToString();

            int pageCount;
            int recordCount;

            // One page from view_OAPublicWork_ContractInfo_Filter keyed on InfoId.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), System.Convert.ToInt32(dataRow["page"]), System.Convert.ToInt32(dataRow["rows"].ToString()), "IsComplete,WorkStartDate", 1, "view_OAPublicWork_ContractInfo_Filter", "InfoId");
            string str = JSONHelper.ToEasyUiGrid(DS);

            return str;
        }

        /// <summary>
        /// 物资申购单表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string MaterialBuyPlanDelete(DataTable Data)
        {
            // Deletes the purchase-request record through OAPublicWork_MaterialBuyPlan_Delete,
            // then removes workflow data for the same id.
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_MaterialBuyPlan_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0005");
            return "true";
        }

        /// <summary>
        /// 物资申购单表查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string MaterialBuyPlanSearch(DataTable Data)
        {
            // The material purchase search filters on Title, department, BuyPlanDate, UseUser,
            // BuyPlanMoney and WorkDays, in addition to the shared criteria.
            DataSet DS = new DataSet();
            DataRow dataRow = Data.Rows[0];
            string strWhere = "";
            if (dataRow["WorkFlowTypeId"].ToString() != "")
            {
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(dataRow["WorkFlowTypeId"].ToString()) + "'";
            }
            // Always added. A blank UserName still excludes rows whose LoginName is NULL.
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(dataRow["UserName"].ToString()) + "%'";
            if (dataRow["CheckStartDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(dataRow["CheckStartDate"].ToString()) + "'";
            }
            if (dataRow["CheckEndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(dataRow["CheckEndDate"].ToString()) + "'";
            }
            if (dataRow["Title"].ToString() != "")
            {
                strWhere = strWhere + " AND ( Title LIKE '%" + AppGlobal.ChkStr(dataRow["Title"].ToString()) + "%')";
            }

            if (dataRow["DepName"].ToString() != "")
            {
                // The DepName field is applied to the PurchaseDepName column, matched either as a
                // substring or as exact literal text.
                strWhere = strWhere + " AND (PurchaseDepName LIKE  '%" + AppGlobal.ChkStr(dataRow["DepName"].ToString()) + "%' OR PurchaseDepName =  '" + AppGlobal.ChkStr(dataRow["DepName"].ToString()) + "')";
            }
            if (dataRow["SBuyPlanDate"].ToString() != "")
            {
                // SBuyPlanDate and EBuyPlanDate bound the BuyPlanDate column inclusively.
                strWhere = strWhere + " AND BuyPlanDate >= '" + AppGlobal.ChkStr(dataRow["SBuyPlanDate"].ToString()) + "'";
            }
            if (dataRow["EBuyPlanDate"].ToString() != "")
            {
                strWhere = strWhere + " AND BuyPlanDate <= '" + AppGlobal.ChkStr(dataRow["EBuyPlanDate"].ToString()) + "'";
            }
            if (dataRow["UseUser"].ToString() != "")
            {
                strWhere = strWhere + " AND UseUser LIKE  '%" + AppGlobal.ChkStr(dataRow["UseUser"].ToString()) + "%'";
            }

            if (dataRow["SBuyPlanMoney"].ToString() != "")
            {
                // Example: SBuyPlanMoney "-5" parses because a leading sign is allowed, and
                // produces ">=-5".
                strWhere = strWhere + " AND BuyPlanMoney >=" + ToSqlNumber(dataRow["SBuyPlanMoney"].ToString());
            }
            if (dataRow["EBuyPlanMoney"].ToString() != "")
            {
                strWhere = strWhere + " AND BuyPlanMoney <=" + ToSqlNumber(dataRow["EBuyPlanMoney"].ToString());
            }
            if (dataRow["SWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays >=" + ToSqlNumber(dataRow["SWorkDays"].ToString());
            }
            if (dataRow["EWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays <=" + ToSqlNumber(dataRow["EWorkDays"].ToString());
            }
            if (dataRow["CompleteName"].ToString() != "")
            {
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(dataRow["CompleteName"].ToString()) + "'";

            }


            BasePage bp = new BasePage();
            bp.LoginExcelSQL = strWhere.ToString();

            int pageCount;
            int recordCount;
            // Reads view_OAPublicWork_MaterialBuyPlan_Filter keyed on InfoId.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), System.Convert.ToInt32(dataRow["page"]), System.Convert.ToInt32(dataRow["rows"].ToString()), "IsComplete,WorkStartDate", 1, "view_OAPublicWork_MaterialBuyPlan_Filter", "InfoId");
            string str = JSONHelper.ToEasyUiGrid(DS);

            return str;
        }

        /// <summary>
        /// 采购申请表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BuyPlanCheckDelete(DataTable Data)
        {
            // Deletes the purchase check record, then its workflow data with the code "0011".
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_BuyPlanCheck_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            // Runs after the record delete and uses the same converted id.
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0011");
            return "true";
        }

        /// <summary>
        /// 采购申请表查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BuyPlanCheckSearch(DataTable Data)
        {
            // Same shape as the material purchase search, but the department filter uses DepName
            // and the date inputs bound a different column.
            DataSet DS = new DataSet();
            DataRow dataRow = Data.Rows[0];
            string strWhere = "";
            if (dataRow["WorkFlowTypeId"].ToString() != "")
            {
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(dataRow["WorkFlowTypeId"].ToString()) + "'";
            }
            // The LoginName clause is appended unconditionally, as in every search handler here.
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(dataRow["UserName"].ToString()) + "%'";
            if (dataRow["CheckStartDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(dataRow["CheckStartDate"].ToString()) + "'";
            }
            if (dataRow["CheckEndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(dataRow["CheckEndDate"].ToString()) + "'";
            }
            if (dataRow["Title"].ToString() != "")
            {
                strWhere = strWhere + " AND ( Title LIKE '%" + AppGlobal.ChkStr(dataRow["Title"].ToString()) + "%')";
            }

            if (dataRow["DepName"].ToString() != "")
            {
                // Matches DepName by substring or by exact literal text. Either branch is enough
                // for a row to pass.
                strWhere = strWhere + " AND (DepName LIKE  '%" + AppGlobal.ChkStr(dataRow["DepName"].ToString()) + "%' OR DepName =  '" + AppGlobal.ChkStr(dataRow["DepName"].ToString()) + "')";
            }
            if (dataRow["UseUser"].ToString() != "")
            {
                // UseUser is matched as a substring inside parentheses.
                strWhere = strWhere + " AND ( UseUser LIKE '%" + AppGlobal.ChkStr(dataRow["UseUser"].ToString()) + "%')";
            }
            if (dataRow["SBuyPlanDate"].ToString() != "")
            {
                // Although the inputs are named SBuyPlanDate and EBuyPlanDate, here they bound the
                // StartDate column inclusively.
                strWhere = strWhere + " AND StartDate >= '" + AppGlobal.ChkStr(dataRow["SBuyPlanDate"].ToString()) + "'";
            }
            if (dataRow["EBuyPlanDate"].ToString() != "")
            {
                strWhere = strWhere + " AND StartDate <= '" + AppGlobal.ChkStr(dataRow["EBuyPlanDate"].ToString()) + "'";
            }

            if (dataRow["SBuyPlanMoney"].ToString() != "")
            {
                // BuyPlanMoney bounds come through ToSqlNumber. "1e3" fails to parse, because
                // exponents are not allowed by NumberStyles.Number, and becomes NULL.
                strWhere = strWhere + " AND BuyPlanMoney >=" + ToSqlNumber(dataRow["SBuyPlanMoney"].ToString());
            }
            if (dataRow["EBuyPlanMoney"].ToString() != "")
            {
                strWhere = strWhere + " AND BuyPlanMoney <=" + ToSqlNumber(dataRow["EBuyPlanMoney"].ToString());
            }
            if (dataRow["SWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays >=" + ToSqlNumber(dataRow["SWorkDays"].ToString());
            }
            if (dataRow["EWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays <=" + ToSqlNumber(dataRow["EWorkDays"].ToString());
            }
            if (dataRow["CompleteName"].ToString() != "")
            {
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(dataRow["CompleteName"].ToString()) + "'";

            }


            BasePage bp = new BasePage();
            bp.LoginExcelSQL = strWhere.ToString();

            int pageCount;
            int recordCount;
            // One page from view_OAPublicWork_BuyPlanCheck_Filter keyed on InfoId.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), System.Convert.ToInt32(dataRow["page"]), System.Convert.ToInt32(dataRow["rows"].ToString()), "IsComplete,WorkStartDate", 1, "view_OAPublicWork_BuyPlanCheck_Filter", "InfoId");
            string str = JSONHelper.ToEasyUiGrid(DS);

            return str;
        }

        /// <summary>
        /// 派车申请表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SendCarDelete(DataTable Data)
        {
            // Deletes the vehicle request, then its workflow data with the code "0008".
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_SendCar_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            // The same id reaches both steps, and "true" follows only if neither throws.
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0008");
            return "true";
        }

        /// <summary>
        /// 派车申请表查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SendCarSearch(DataTable Data)
        {
            // The vehicle search filters on UseMark, UseDepart, Place, a StartDate/EndDate window,
            // OprUser, CarNum and completion state.
            DataSet DS = new DataSet();
            DataRow dataRow = Data.Rows[0];
            string strWhere = "";
            if (dataRow["WorkFlowTypeId"].ToString() != "")
            {
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(dataRow["WorkFlowTypeId"].ToString()) + "'";
            }
            // Always present, so the fragment starts with this clause whenever WorkFlowTypeId is
            // empty.
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(dataRow["UserName"].ToString()) + "%'";
            if (dataRow["CheckStartDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(dataRow["CheckStartDate"].ToString()) + "'";
            }
            if (dataRow["CheckEndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(dataRow["CheckEndDate"].ToString()) + "'";
            }
            if (dataRow["UseMark"].ToString() != "")
            {
                // UseMark is matched as a substring inside parentheses.
                strWhere = strWhere + " AND ( UseMark LIKE '%" + AppGlobal.ChkStr(dataRow["UseMark"].ToString()) + "%')";
            }

            if (dataRow["UseDepart"].ToString() != "")
            {
                strWhere = strWhere + " AND ( UseDepart LIKE '%" + AppGlobal.ChkStr(dataRow["UseDepart"].ToString()) + "%')";
            }
            if (dataRow["Place"].ToString() != "")
            {
                // Place is a substring match.
                strWhere = strWhere + " AND ( Place LIKE '%" + AppGlobal.ChkStr(dataRow["Place"].ToString()) + "%')";
            }
            if (dataRow["StartDate"].ToString() != "")
            {
                // StartDate gives a lower bound on the StartDate column, and EndDate below gives
                // an upper bound on the separate EndDate column. A row must begin on or after the
                // first value and end on or before the second.
                strWhere = strWhere + " AND StartDate >= '" + AppGlobal.ChkStr(dataRow["StartDate"].ToString()) + "'";
            }
            if (dataRow["EndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND EndDate <= '" + AppGlobal.ChkStr(dataRow["EndDate"].ToString()) + "'";
            }
            if (dataRow["OprUser"].ToString() != "")
            {
                // OprUser is matched as a substring.
                strWhere = strWhere + " AND OprUser LIKE  '%" + AppGlobal.ChkStr(dataRow["OprUser"].ToString()) + "%'";
            }

            if (dataRow["CarNum"].ToString() != "")
            {
                // CarNum is matched as a substring, so part of a plate number is enough.
                strWhere = strWhere + " AND CarNum LIKE  '%" + AppGlobal.ChkStr(dataRow["CarNum"].ToString()) + "%'";
            }
            if (dataRow["EWorkDays"].ToString() != "")
            {
                // An upper WorkDays bound such as "4" adds " AND WorkDays <=4".
                strWhere = strWhere + " AND WorkDays <=" + ToSqlNumber(dataRow["EWorkDays"].ToString());
            }
            if (dataRow["CompleteName"].ToString() != "")
            {
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(dataRow["CompleteName"].ToString()) + "'";

            }


            BasePage bp = new BasePage();
            bp.LoginExcelSQL = strWhere.ToString();


            int pageCount;
            int recordCount;
            // Reads view_OAPublicWork_SendCar_Filter keyed on InfoId.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), System.Convert.ToInt32(dataRow["page"]), System.Convert.ToInt32(dataRow["rows"].ToString()), "IsComplete,WorkStartDate", 1, "view_OAPublicWork_SendCar_Filter", "InfoId");
            string str = JSONHelper.ToEasyUiGrid(DS);

            return str;
        }

        /// <summary>
        /// 会议纪要表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string OfficiaConferenceDelete(DataTable Data)
        {
            // Deletes the meeting-minutes record, then its workflow data with the code "0003".
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_OfficialConference_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            // Called with the same InfoId after the record delete returns.
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0003");
            return "true";
        }

        /// <summary>
        /// 会议纪要表查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string OfficiaConferenceSearch(DataTable Data)
        {
            // The minutes search filters on title, place, meeting start date, resource, department
            // and moderator, in addition to the shared criteria.
            DataSet DS = new DataSet();
            DataRow dataRow = Data.Rows[0];
            string strWhere = "";
            if (dataRow["WorkFlowTypeId"].ToString() != "")
            {
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(dataRow["WorkFlowTypeId"].ToString()) + "'";
            }

            // Unconditional LoginName clause. An empty UserName keeps every row whose LoginName is
            // not NULL.
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(dataRow["UserName"].ToString()) + "%'";
            if (dataRow["CheckStartDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(dataRow["CheckStartDate"].ToString()) + "'";
            }
            if (dataRow["CheckEndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(dataRow["CheckEndDate"].ToString()) + "'";
            }
            if (dataRow["ConferenceTitle"].ToString() != "")
            {
                // ConferenceTitle is matched as a substring.
                strWhere = strWhere + " AND (ConferenceTitle LIKE '%" + AppGlobal.ChkStr(dataRow["ConferenceTitle"].ToString()) + "%')";
            }
            if (dataRow["ConferencePlace"].ToString() != "")
            {
                strWhere = strWhere + " AND ( ConferencePlace LIKE '%" + AppGlobal.ChkStr(dataRow["ConferencePlace"].ToString()) + "%')";
            }
            if (dataRow["CStartDate"].ToString() != "")
            {
                // CStartDate and CEndDate both bound the StartDate column, giving an inclusive
                // window on when the meeting starts.
                strWhere = strWhere + " AND StartDate >= '" + AppGlobal.ChkStr(dataRow["CStartDate"].ToString()) + "'";
            }
            if (dataRow["CEndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND StartDate <= '" + AppGlobal.ChkStr(dataRow["CEndDate"].ToString()) + "'";
            }
            if (dataRow["ConferenceResource"].ToString() != "")
            {
                // ConferenceResource is matched as a substring.
                strWhere = strWhere + " AND ConferenceResource LIKE  '%" + AppGlobal.ChkStr(dataRow["ConferenceResource"].ToString()) + "%'";
            }
            if (dataRow["ConferenceDepart"].ToString() != "")
            {
                // ConferenceDepart and Moderator below are substring matches too.
                strWhere = strWhere + " AND ConferenceDepart LIKE  '%" + AppGlobal.ChkStr(dataRow["ConferenceDepart"].ToString()) + "%'";
            }

            if (dataRow["Moderator"].ToString() != "")
            {
                strWhere = strWhere + " AND Moderator LIKE  '%" + AppGlobal.ChkStr(dataRow["Moderator"].ToString()) + "%'";
            }
            if (dataRow["SWorkDays"].ToString() != "")
            {
                // Example: SWorkDays "0" adds " AND WorkDays >=0", which removes rows with
                // negative or NULL WorkDays.
                strWhere = strWhere + " AND WorkDays >=" + ToSqlNumber(dataRow["SWorkDays"].ToString());
            }
            if (dataRow["EWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays <=" + ToSqlNumber(dataRow["EWorkDays"].ToString());
            }
            if (dataRow["CompleteName"].ToString() != "")
            {
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(dataRow["CompleteName"].ToString()) + "'";

            }


            BasePage bp = new BasePage();
            bp.LoginExcelSQL = strWhere.ToString();


            int pageCount;
            int recordCount;
            // One page from view_OAPublicWork_OfficialConference_Filter keyed on InfoId.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), System.Convert.ToInt32(dataRow["page"]), System.Convert.ToInt32(dataRow["rows"].ToString()), "IsComplete,WorkStartDate", 1, "view_OAPublicWork_OfficialConference_Filter", "InfoId");
            string str = JSONHelper.ToEasyUiGrid(DS);

            return str;
        }

        /// <summary>
        /// 公文处理单表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string OfficeDocumentDelete(DataTable Data)
        {
            // Deletes the official-document record, then its workflow data with the code "0002".
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_OfficialDocument_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            // Runs second, with the same converted id.
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0002");
            return "true";
        }

        /// <summary>
        /// 公文处理单表查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string OfficeDocumentSearch(DataTable Data)
        {
            // The document search puts the LoginName clause first. Because every clause is joined
            // with AND, the order of clauses does not change which rows match.
            DataRow dataRow = Data.Rows[0];
            string strWhere = "";
            // Unconditional: a blank UserName becomes LIKE '%%'.
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(dataRow["UserName"].ToString()) + "%'";
            if (dataRow["WorkFlowTypeId"].ToString() != "")
            {
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(dataRow["WorkFlowTypeId"].ToString()) + "'";
            }

            if (dataRow["CheckStartDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(dataRow["CheckStartDate"].ToString()) + "'";
            }
            if (dataRow["CheckEndDate"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(dataRow["CheckEndDate"].ToString()) + "'";
            }
            if (dataRow["FileTitle"].ToString() != "")
            {
                // The FileTitle field is searched in both FileTitle and FileCode, so a code typed
                // into the title box still finds the document.
                strWhere = strWhere + " AND (FileTitle LIKE '%" + AppGlobal.ChkStr(dataRow["FileTitle"].ToString()) + "%' OR FileCode LIKE '%" + AppGlobal.ChkStr(dataRow["FileTitle"].ToString()) + "%')";
            }

            if (dataRow["FileCode"].ToString() != "")
            {
                // When FileCode is also filled, it must match on its own as well, in addition to
                // the combined condition above.
                strWhere = strWhere + " AND ( FileCode LIKE '%" + AppGlobal.ChkStr(dataRow["FileCode"].ToString()) + "%')";
            }
            if (dataRow["Writer"].ToString() != "")
            {
                // Writer is matched as a substring.
                strWhere = strWhere + " AND Writer LIKE  '%" + AppGlobal.ChkStr(dataRow["Writer"].ToString()) + "%'";
            }
            if (dataRow["SWorkDays"].ToString() != "")
            {
                // WorkDays bounds are inclusive. Non-numeric text becomes NULL and empties the
                // page.
                strWhere = strWhere + " AND WorkDays >=" + ToSqlNumber(dataRow["SWorkDays"].ToString());
            }
            if (dataRow["EWorkDays"].ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays <=" + ToSqlNumber(dataRow["EWorkDays"].ToString());
            }
            if (dataRow["CompleteName"].ToString() != "")
            {
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(dataRow["CompleteName"].ToString()) + "'";


            }

            if (dataRow["OrganName"].ToString() != "")
            {
                // OrganName is applied to DispatchUnits as a substring or as exact literal text.
                strWhere = strWhere + " AND (DispatchUnits LIKE  '%" + AppGlobal.ChkStr(dataRow["OrganName"].ToString()) + "%' OR DispatchUnits =  '" + AppGlobal.ChkStr(dataRow["OrganName"].ToString()) + "')";
            }

            BasePage bp = new BasePage();
            bp.LoginExcelSQL = strWhere.ToString();


            DataSet DS = new DataSet();
            int pageCount;
            int recordCount;
            // One page from view_OAPublicWork_OfficialDocument_Filter keyed on InfoId, with the
            // same column list and flag as the other searches.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), System.Convert.ToInt32(dataRow["page"]), System.Convert.ToInt32(dataRow["rows"].ToString()), "IsComplete,WorkStartDate", 1, "view_OAPublicWork_OfficialDocument_Filter", "InfoId");
            string str = JSONHelper.ToEasyUiGrid(DS);
            return str;
        }

        /// <summary>
        /// 审批表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string DocumentApprovalDelete(DataTable Data)
        {
            // Deletes the approval record through OAPublicWork_DocumentApproval_Delete, then its
            // workflow data with the code "0016".
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_DocumentApproval_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            // Runs only when the record delete returns without throwing.
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0016");
            return "true";
        }

        /// <summary>
        /// 来文单删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string IncomingDocumentDelete(DataTable Data)
        {
            // Deletes the incoming-document record, then its workflow data with the code "0017".
            // The same id text is converted for both steps.
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_IncomingDocument_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            // "true" is returned only after this second call returns.
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0017");
            return "true";
        }

        /// <summary>
        /// 会议预定申请表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string MeetingReservationDelete(DataTable Data)
        {
            // Deletes the meeting reservation, then its workflow data with the code "0018".
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_MeetingReservation_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            // Runs second, with the same InfoId as the record delete.
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0018");
            return "true";
        }

        /// <summary>
        /// 销售终端处理表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WorkReportTTDelete(DataTable Data)
        {
            // Deletes the record through OAPublicWork_WorkReportTT_Delete, then its workflow data
            // with the code "0019".
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_WorkReportTT_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            // Both steps target the same converted id.
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0019");
            return "true";
        }

        /// <summary>
        /// 业务对接表删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string JobConnectionDelete(DataTable Data)
        {
            // Same two-step shape as the other delete handlers: a record delete followed by a
            // workflow delete, here with the code "0020" on the workflow step.
            DataRow dr = Data.Rows[0];
            BusinessRule.TWOAWorkFlow twOa = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr);
            twOa.OAPublicWork_WorkReportTT_Delete(AppGlobal.StrToInt(dr["InfoId"].ToString()));
            twOa.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(dr["InfoId"].ToString()), "0020");
            return "true";
        }

        /// <summary>
        /// 数值查询条件转换，非数值时返回 NULL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlNumber(string value)
        {
            // Used by every numeric range filter so that only a parsed decimal, or the word NULL,
            // ever goes unquoted into the filter text.
            decimal number;
            // NumberStyles.Number allows leading and trailing white space, a leading or trailing
            // sign, a decimal point and thousands separators, but no exponent or currency symbol.
            // The invariant culture fixes "." as the decimal point and "," as the thousands
            // separator, so "1,000.5" parses to 1000.5, while "1.000,5" fails to parse. Values
            // outside the decimal range also fail.
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                // Printed back with the invariant culture, so the output is always "." based and
                // free of grouping. "2.50" stays "2.50" because decimal keeps its scale, and
                // "1,000" becomes "1000".
                return number.ToString(CultureInfo.InvariantCulture);
            }
            // Returned for any text that fails to parse, such as "abc", "" or "1e3". The caller
            // then writes a comparison against NULL, which no row satisfies under standard SQL
            // null semantics.
            return "NULL";
        }
    }
}
