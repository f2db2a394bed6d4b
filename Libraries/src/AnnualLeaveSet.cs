using System;
using System.Linq;
using System.Web;
using System.Data;
using ELBELIA.DBUtility;
using DapperExtensions;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using System.Transactions;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Text.RegularExpressions;
using System.Globalization;
using ELBELIA.BLL.Pm;
using ELBELIA.Model.Pm;
using Dapper;


namespace Libraries
{
    /// <summary>
    /// Overrides Operate from PubInfo. All working state lives in instance fields, so the models
    /// loaded by one operation stay in those fields until the next load replaces them.
    /// </summary>
    public class AnnualLeaveSet:PubInfo
    {

        /// <summary>
        /// Business-layer objects are created once per instance and reused by every operation for
        /// GetModel, GetList, Add and Update. They work alongside the raw queries run through
        /// DbHelperSQLP and Dapper further down.
        /// </summary>
        private ELBELIA.BLL.Pm.Bll_Tb_Pm_LeaveRegulation B_LeaveRegulation = new ELBELIA.BLL.Pm.Bll_Tb_Pm_LeaveRegulation();
        private ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList B_PersonList = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList();
        private ELBELIA.BLL.Pm.Bll_Tb_Pm_AnnualLeave B_AnnualLeave = new ELBELIA.BLL.Pm.Bll_Tb_Pm_AnnualLeave();
        /// <summary>
        /// ModelAnnualLeave is replaced by each GetModel or ToModel call. During generation it is
        /// reused as the insert template for every person, so a property not assigned on a given
        /// path keeps the value it had from the previous use.
        /// </summary>
        private ELBELIA.Model.Pm.Tb_Pm_AnnualLeave ModelAnnualLeave = new ELBELIA.Model.Pm.Tb_Pm_AnnualLeave();
        private ELBELIA.Model.Pm.Tb_Pm_PersonList ModelPersonList = new ELBELIA.Model.Pm.Tb_Pm_PersonList();
        
        /// <summary>
        /// Filled from the request row in SaveAnnualLeaveRegulation and reused for every department
        /// insert; only Id and DepCode change between inserts.
        /// </summary>
        private ELBELIA.Model.Pm.Tb_Pm_LeaveRegulation ModelLeaveRegulation = new ELBELIA.Model.Pm.Tb_Pm_LeaveRegulation();
        /// <summary>
        /// Loaded once per leave row in setLeaveRegister and setLeaveModelQjDi, then saved back
        /// through b_Leave.Update.
        /// </summary>
        private ELBELIA.Model.Pm.Tb_Pm_Leave ModelLeave = new ELBELIA.Model.Pm.Tb_Pm_Leave();
       
        private ELBELIA.BLL.Pm.Bll_Tb_Pm_Leave b_Leave = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Leave();
        

        /// <summary>
        /// The show record whose IsDelete, BeOnLeave, RealLeaveDay, times and register fields are
        /// written by DelLeave and setLeaveRegister.
        /// </summary>
        private ELBELIA.Model.Pm.Tb_Pm_LeaveShow ModelLeaveShow = new ELBELIA.Model.Pm.Tb_Pm_LeaveShow();
        private ELBELIA.BLL.Pm.Bll_Tb_Pm_LeaveShow b_LeaveShow = new ELBELIA.BLL.Pm.Bll_Tb_Pm_LeaveShow();

        /// <summary>
        /// Operations read Bp.LoginRoles, Bp.LoginUserCode, Bp.LoginUserName and Bp.LoginSQLConnStr
        /// from this instance and paste them into permission clauses, audit fields and connection
        /// settings.
        /// </summary>
        BasePage Bp = new BasePage();

        /// <summary>
        /// Data.Rows[0] is read without a row check, so Data must carry at least one row. Optional
        /// parameters are guarded with Data.Columns.Contains, but some cases read columns directly
        /// (Remark, strDateTime, Years, date, EndDate, LeaveId, varLeaveDay and others), and the
        /// DataRow indexer throws when those columns are absent. The result stays "" when OpType
        /// matches no case or a case's guard fails.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {


            string sOpResult = ""; //操作结果，json格式

            //转换成Json格式数据
            EasyUiTree et = new EasyUiTree();
            DataSet Ds = new DataSet();
            int PageTotals, Totalcounts;


            //从前台获取参数
            DataRow Row = Data.Rows[0];

            StringBuilder strWhere;
            // Paging defaults are page 1 with 15 rows. List cases override them from "page" and
            // "rows" when those columns exist, and Convert.ToInt32 throws on non-numeric text.
            // Cases that never read them, such as AnnualLeaveEdit and getLeaveModel, still pass
            // these defaults to GetList and so receive at most the first 15 rows.
            int Page = 1;
            int Rows = 15;
            string showField = "";
            // Holds the intermediate LeaveFlowId lookup used by the leave-type filters in the
            // leave lists.
            DataTable leaveTab;



            switch (OpType)
            {


                // This case has no body, so the request returns "".
                case "GetLeaveType"://获取请假类别
                    break;


                //获取该人员考勤数据
                case "getAnnualLeaveById":
                    // Requires a non-blank Ids value other than the literal "undefined". The ids
                    // become a quoted IN list through ToSqlInList, so "a1,b2" becomes 'a1','b2'
                    // inside "AnnualLeaveId IN (...)".
                    if (Data.Columns.Contains("Ids") && ((Row["Ids"].ToString().Trim() != "") && (Row["Ids"].ToString().Trim() != "undefined")))
                    {

                        if (Data.Columns.Contains("page"))
                        {
                            Page = Convert.ToInt32(Row["page"]);
                        }
                        if (Data.Columns.Contains("rows"))
                        {
                            Rows = Convert.ToInt32(Row["rows"].ToString());
                        }

                        // showField is used both as the SELECT column list and as @FldName for the
                        // paging procedure, so every name here must exist in
                        // VIEW_TB_PM_ANNUALLEAVE_FILTER.
                        showField = "SettleDate,LeaveDay,SurplusDay,IsDelete,ContractStartDate,WorkStartDate,EntryDate,EndCheckDate,Name,Sex,PersonId,AnnualLeaveId,DepName,DepCode,Age,CheckState";


                        /*获取分页数据*/
                        Ds = GetList(out PageTotals, out Totalcounts,
                                //where条件
                           " AND AnnualLeaveId IN (" + ToSqlInList(Row["Ids"].ToString().Trim()) + ")",
                                //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                             Page, Rows, "PersonId", 1, @"VIEW_TB_PM_ANNUALLEAVE_FILTER",
                            showField, "PersonId");
                        // ToEasyUiGrid receives only the DataSet. The PageTotals and Totalcounts
                        // out values from GetList are not passed to it.
                        sOpResult = JSONHelper.ToEasyUiGrid(Ds);



                    }



                    break;



                //年假保存编辑功能
                case "SaveAnnualLeaveEdit":
                    // Both columns must be present. Ids and SurplusDay are comma lists paired by
                    // position, so the n-th id gets the n-th value, and SurplusDay needs at least
                    // as many entries as Ids or the indexing in AnnualLeaveEditList runs past its
                    // end.
                    if (Data.Columns.Contains("Ids") && Data.Columns.Contains("SurplusDay"))
                    {

                        string[] ittemList = Row["Ids"].ToString().Split(',');
                        string[] ittem2List = Row["SurplusDay"].ToString().Split(',');

                        // Passing a string[] as the second argument selects the overload that
                        // rewrites SurplusDay and LeaveDay. The cases below pass a plain string
                        // and reach the overload that sets CheckState.
                        sOpResult = AnnualLeaveEditList(ittemList, ittem2List);


                    }



                    break;

                //年假删除功能
                case "SaveAnnualLeaveDelete":
                    // Soft-deletes every listed annual-leave row by setting IsDelete to 1. The
                    // result is "true" whenever the list has an entry and no update throws.
                    if (Data.Columns.Contains("Ids"))
                    {
                        string[] idLists = Row["Ids"].ToString().Split(',');

                        sOpResult = AnnualLeaveDeleteList(idLists);


                    }


                    break;






                // Writes "已审核" into CheckState of every listed annual-leave row.
                case "SaveAnnualLeaveEditNow":
                    if (Data.Columns.Contains("Ids"))
                    {

                        string[] ittemList = Row["Ids"].ToString().Split(',');


                        sOpResult = AnnualLeaveEditList(ittemList, "已审核");


                    }



                    break;


                // The counterpart of SaveAnnualLeaveEditNow: it writes "未审核" back into CheckState
                // of every listed row.
                case "SaveAnnualLeaveEditNowBack":
                    if (Data.Columns.Contains("Ids"))
                    {

                        string[] ittemList = Row["Ids"].ToString().Split(',');


                        sOpResult = AnnualLeaveEditList(ittemList, "未审核");


                    }



                    break;


                // The same Remark text goes to every non-empty id. Row["Remark"] is read without a
                // column check, so the request must carry a Remark column or the indexer throws.
                case "SaveAnnualLeaveRemark":
                    if (Data.Columns.Contains("Ids"))
                    {

                        string[] ittemList = Row["Ids"].ToString().Split(',');



                        sOpResult = AnnualLeaveRemark(ittemList, Row["Remark"].ToString());


                    }



                    break;



                //获取人员信息
                case "getPersonMessageList":

                    // Person picker. It filters on name, department name, department code, sex and
                    // person id, doubling single quotes in each value before embedding it in the
                    // LIKE or equality text.
                    strWhere = new StringBuilder();

                    showField = "DepCode,RoleCode,RoleName,DepName,Name,Id,Sex,MobilePhone ";

                    if (Data.Columns.Contains("page"))
                    {
                        Page = Convert.ToInt32(Row["page"]);
                    }
                    if (Data.Columns.Contains("rows"))
                    {
                        Rows = Convert.ToInt32(Row["rows"].ToString());
                    }


                    if (Data.Columns.Contains("Name") && Row["Name"].ToString().Trim() != "")
                    {

                        if (Row["Name"] != null || Row["Name"].ToString() != "")
                            strWhere.Append("  AND Name like '%" + Row["Name"].ToString().Replace("'", "''") + "%'");

                    }
                    if (Data.Columns.Contains("DepName") && Row["DepName"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND DepName like'%" + Row["DepName"].ToString().Trim().Replace("'", "''") + "%' ");

                    }

                    if (Data.Columns.Contains("DepCode") && Row["DepCode"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND DepCode ='" + Row["DepCode"].ToString().Trim().Replace("'", "''") + "' ");

                    }

                    // A Sex value of "0" or blank means no sex filter. Any other value is matched
                    // with LIKE '%value%'.
                    if (Data.Columns.Contains("Sex") && Row["Sex"].ToString().Trim() != "0" && Row["Sex"].ToString().Trim() != "")
                    {
                        strWhere.Append("  AND Sex like '%" + Row["Sex"].ToString().Replace("'", "''") + "%'");

                    }

                    if (Data.Columns.Contains("PersonId") && Row["PersonId"].ToString().Trim() != "")
                    {

                        // Matches ID exactly, unlike getPersonMessageListOthers, which matches any
                        // ID contained in the passed text.
                        strWhere.Append("  AND ID= '" + Row["PersonId"].ToString().Trim().Replace("'", "''") + "'");

                    }

                    // Keeps active staff only: not soft-deleted, holding an entry or formal date,
                    // and without a dimission date. ISNULL(...,'') treats NULL and empty values
                    // alike.
                    strWhere.Append("  AND  ISNULL(IsDelete,0)=0  AND (ISNULL(EntryDate,'')<>''  OR  ISNULL(FormalDate,'')<>'') AND ISNULL(DimissionDate,'')=''   ");

                    /*获取分页数据*/
                    Ds = GetList(out PageTotals, out Totalcounts,
                            //where条件
                        strWhere.ToString(),
                            //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                           Page, Rows, "Id", 1, @"View_Tb_Pm_PersonList_Filter",
                        showField, "Id");
                    sOpResult = JSONHelper.ToEasyUiGrid(Ds);
                    break;

                //获取其他系统人员信息
                case "getPersonMessageListOthers":

                    // Builds the same query as getPersonMessageList; only the PersonId filter
                    // differs.
                    strWhere = new StringBuilder();
                    // 部门,名称,性别,手机号
                    showField = "DepCode,RoleCode,RoleName,DepName,Name,Id,Sex,MobilePhone ";

                    if (Data.Columns.Contains("page"))
                    {
                        Page = Convert.ToInt32(Row["page"]);
                    }
                    if (Data.Columns.Contains("rows"))
                    {
                        Rows = Convert.ToInt32(Row["rows"].ToString());
                    }


                    if (Data.Columns.Contains("Name") && Row["Name"].ToString().Trim() != "")
                    {

                        if (Row["Name"] != null || Row["Name"].ToString() != "")
                            strWhere.Append("  AND Name like '%" + Row["Name"].ToString().Replace("'", "''") + "%'");

                    }
                    if (Data.Columns.Contains("DepName") && Row["DepName"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND DepName like'%" + Row["DepName"].ToString().Trim().Replace("'", "''") + "%' ");

                    }

                    if (Data.Columns.Contains("DepCode") && Row["DepCode"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND DepCode ='" + Row["DepCode"].ToString().Trim().Replace("'", "''") + "' ");

                    }

                    if (Data.Columns.Contains("Sex") && Row["Sex"].ToString().Trim() != "0" && Row["Sex"].ToString().Trim() != "")
                    {
                        strWhere.Append("  AND Sex like '%" + Row["Sex"].ToString().Replace("'", "''") + "%'");

                    }

                    if (Data.Columns.Contains("PersonId") && Row["PersonId"].ToString().Trim() != "")
                    {

                        // charIndex looks for the 36-character ID inside the passed text, so
                        // PersonId may carry several ids. For example "id1,id2" returns both
                        // people, and any ID that occurs as a substring of the text matches.
                        strWhere.Append("  AND charIndex(convert(varchar(36),ID),'" + Row["PersonId"].ToString().Trim().Replace("'", "''") + "')>0");

                    }

                    strWhere.Append("  AND  ISNULL(IsDelete,0)=0  AND (ISNULL(EntryDate,'')<>''  OR  ISNULL(FormalDate,'')<>'') AND ISNULL(DimissionDate,'')=''   ");

                    /*获取分页数据*/
                    Ds = GetList(out PageTotals, out Totalcounts,
                            //where条件
                        strWhere.ToString(),
                            //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                           Page, Rows, "Id", 1, @"View_Tb_Pm_PersonList_Filter",
                        showField, "Id");
                    sOpResult = JSONHelper.ToEasyUiGrid(Ds);
                    break;



                //年假规定数据
                case "SearchList":
                    // Lists leave regulations. Numeric filters pass through ToSqlNumber, so each
                    // value is inserted either as a plain invariant-culture number or as the SQL
                    // keyword NULL.
                    if (Data.Columns.Contains("page"))
                    {
                        Page = Convert.ToInt32(Row["page"]);
                    }
                    if (Data.Columns.Contains("rows"))
                    {
                        Rows = Convert.ToInt32(Row["rows"].ToString());
                    }
                    strWhere = new StringBuilder();

                    // Soft-deleted regulations are never listed.
                    strWhere.Append(" AND ISNULL(IsDelete,0)=0 ");

                    if (Data.Columns.Contains("AnnualProduceMode") && Row["AnnualProduceMode"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND AnnualProduceMode=" + ToSqlNumber(Row["AnnualProduceMode"]));

                    }

                    if (Data.Columns.Contains("DepCode") && Row["DepCode"].ToString().Trim() != "")
                    {
                        // A DepCode containing a comma becomes an IN list. A single code becomes
                        // DepCode='code', because ToSqlInList on one item yields just that quoted
                        // item.
                        if (Row["DepCode"].ToString().Trim().IndexOf(',') > -1)
                            strWhere.Append(" AND DepCode IN (" + ToSqlInList(Row["DepCode"].ToString().Trim()) + ")");
                        else
                        {
                            strWhere.Append(" AND DepCode=" + ToSqlInList(Row["DepCode"].ToString().Trim()));
                        }
                    }
                    if (Data.Columns.Contains("StartWorkDate") && Row["StartWorkDate"].ToString().Trim() != "")
                    {

                        // For example StartWorkDate "3" gives " AND StartWorkDate >=3", while
                        // "abc" gives ">=NULL". Under standard SQL null comparison that clause
                        // matches no row.
                        strWhere.Append(" AND StartWorkDate >=" + ToSqlNumber(Row["StartWorkDate"]));

                    }
                    if (Data.Columns.Contains("EndWorkDate") && Row["EndWorkDate"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND EndWorkDate <=" + ToSqlNumber(Row["EndWorkDate"]));

                    }
                    if (Data.Columns.Contains("StartLeaveDay") && Row["StartLeaveDay"].ToString().Trim() != "")
                    {
                        strWhere.Append(" AND LeaveDay >=" + ToSqlNumber(Row["StartLeaveDay"]));
                    }

                    if (Data.Columns.Contains("EndLeaveDay") && Row["EndLeaveDay"].ToString().Trim() != "")
                    {
                        strWhere.Append(" AND LeaveDay <=" + ToSqlNumber(Row["EndLeaveDay"]));
                    }
                    // "*" returns every view column. Rows are ordered by SortDepCode and then
                    // StartWorkDate.
                    showField = "*";
                    Ds = GetList(out PageTotals, out Totalcounts,
                            //where条件
                        strWhere.ToString(),
                            //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                           Page, Rows, "SortDepCode,StartWorkDate", 1, @"View_Tb_Pm_LeaveRegulation_Filter",
                        showField, "Id");
                    sOpResult = JSONHelper.ToEasyUiGrid(Ds);
                    break;





                //批量删除年假规定
                case "DelList":


                    if (Data.Columns.Contains("idList"))
                    {


                    }

                    else
                    {

                    }
                    break;




                //删除年假规定
                case "Del":


                    // Soft-deletes one regulation: the model is loaded by id, IsDelete is set to 1
                    // and it is saved back. The result is "true" once Update returns.
                    if (Data.Columns.Contains("ids"))
                    {

                        ModelLeaveRegulation = B_LeaveRegulation.GetModel(AppGlobal.ChkStr(Row["ids"].ToString()));


                        ModelLeaveRegulation.IsDelete = 1;

                        B_LeaveRegulation.Update(ModelLeaveRegulation);


                        sOpResult = "true";

                    }

                    break;



                case "SaveAnnualLeaveRegulation":


                    // The overlap checks below read StartWorkDate, EndWorkDate and Id from
                    // ModelLeaveRegulation after AppGlobal.FillModel(Row, ...). The request also
                    // needs OpType and DepCode columns, which are read without a presence check.
                    AppGlobal.FillModel(Row, ModelLeaveRegulation);
                    DataTable dt = new DataTable();
                    bool isOk = true;
                    // OpType "insert" adds new rules. Any other value updates the rule whose Id
                    // was filled from the request.
                    if (Row["OpType"].ToString() == "insert")
                    {
                        // A comma in DepCode means several departments. Existing active rules for
                        // all of them are loaded in one query from StrDepCode, with curly quotes
                        // turned into straight ones, so StrDepCode must already be a quoted list
                        // such as ‘A’,‘B’, which becomes 'A','B'.
                        if (Row["DepCode"].ToString().Trim().IndexOf(',') > -1)//如果是选择多个部门，这下面添加
                        {
                            dt = B_LeaveRegulation.GetList(" DEPCODE IN (" + Row["StrDepCode"].ToString().Trim().Replace('‘', '\'').Replace('’', '\'') + ") AND ISNULL(IsDelete,0)=0 ").Tables[0];//获取当前所有
                            string[] allDepCode = Row["DepCode"].ToString().Trim().Split(',');
                            // length starts at the number of departments and drops by one for each
                            // conflicting department, so it ends as the success count shown in the
                            // message below.
                            int length = allDepCode.Length;
                            for (int i = 0; i < allDepCode.Length; i++)
                            {
                                // The same model object is added once per department. A fresh Guid
                                // on each pass gives every inserted copy its own Id, and DepCode
                                // is set just before each Add.
                                ModelLeaveRegulation.Id = Guid.NewGuid().ToString();
                                ModelLeaveRegulation.IsDelete = 0;//没有删除假期
                                // dt.Select narrows the preloaded rules to the department handled
                                // in this pass.
                                DataRow[] dr = dt.Select("DepCode='" + allDepCode[i] + "'");//部门列表
                                if (dr.Length > 0)
                                {//相应部门中的假期

                                    for (int j = 0; j < dr.Length; j++)
                                    {
                                        // A conflict is found when the new StartWorkDate or
                                        // EndWorkDate lies inside an existing rule's inclusive
                                        // range. For example a new 3–6 against an existing 1–4
                                        // conflicts because 3 falls within 1..4, while a new 5–8
                                        // against 1–4 does not.
                                        if ((ModelLeaveRegulation.StartWorkDate >= Convert.ToInt32(dr[j]["StartWorkDate"]) &&
                                            (ModelLeaveRegulation.StartWorkDate <= Convert.ToInt32(dr[j]["EndWorkDate"]))) ||
                                            (ModelLeaveRegulation.EndWorkDate >= Convert.ToInt32(dr[j]["StartWorkDate"])
                                            && (ModelLeaveRegulation.EndWorkDate <= Convert.ToInt32(dr[j]["EndWorkDate"])))
                                            )
                                        {
                                            isOk = false;
                                            // The first conflicting rule stops the scan with isOk
                                            // false. A rule without a conflict sets isOk to true.
                                            break;
                                        }
                                        else
                                        {
                                            isOk = true;
                                        }
                                    }
                                    if (isOk)
                                    {
                                        ModelLeaveRegulation.DepCode = allDepCode[i];
                                        B_LeaveRegulation.Add(ModelLeaveRegulation);
                                    }
                                    else
                                    {
                                        length--;//成功数量
                                    }



                                }
                                else
                                {
                                    ModelLeaveRegulation.DepCode = allDepCode[i];
                                    B_LeaveRegulation.Add(ModelLeaveRegulation);
                                }
                            }




                            // If any department failed, the result is a count message; for example
                            // three departments with one conflict give "成功:2 条,失败:1 ...".
                            // Otherwise the result is "true".
                            if (allDepCode.Length - length > 0)
                            {
                                sOpResult = "成功:" + length + " 条,失败:" + (allDepCode.Length - length) + " 有部门中的假期时间与现有时间有重叠请核对后再输入";
                            }
                            else
                            {
                                sOpResult = "true";
                            }

                        }

                        else//选择一个部门中添加
                        {
                            // Single department: its active rules are loaded, checked for overlap,
                            // and the new rule is added only when none conflicts.
                            dt = B_LeaveRegulation.GetList(" DEPCODE ='" + Row["DepCode"].ToString().Trim() + "' AND ISNULL(IsDelete,0)=0 ").Tables[0];//获取当前所有
                            DataRow[] dr = dt.Select("DepCode='" + Row["DepCode"].ToString().Trim() + "'");//部门列表
                            for (int i = 0; i < dr.Length; i++)
                            {//相应部门中的假期
                                if ((ModelLeaveRegulation.StartWorkDate >= Convert.ToInt32(dr[i]["StartWorkDate"]) &&
                                    (ModelLeaveRegulation.StartWorkDate <= Convert.ToInt32(dr[i]["EndWorkDate"]))) ||
                                    (ModelLeaveRegulation.EndWorkDate >= Convert.ToInt32(dr[i]["StartWorkDate"])
                                    && (ModelLeaveRegulation.EndWorkDate <= Convert.ToInt32(dr[i]["EndWorkDate"])))
                                    )
                                {
                                    isOk = false;
                                    break;
                                }
                                else
                                {
                                    isOk = true;
                                }
                            }
                            if (isOk)
                            {
                                // Id and IsDelete are set only on the add path, so a conflicting
                                // request leaves the table unchanged and returns the overlap
                                // message.
                                ModelLeaveRegulation.Id = Guid.NewGuid().ToString();
                                ModelLeaveRegulation.IsDelete = 0;
                                B_LeaveRegulation.Add(ModelLeaveRegulation);
                                sOpResult = "true";
                            }
                            else
                            {
                                sOpResult = "假期时间与现有时间有重叠请核对后再输入!";
                            }
                        }
                    }
                    else
                    {
                        // Update path. It runs the same overlap test, but a range that overlaps
                        // only the rule's own row (same Id) is not a conflict, so a rule can be
                        // saved with its range unchanged.
                        dt = B_LeaveRegulation.GetList(" DEPCODE ='" + Row["DepCode"].ToString().Trim() + "' AND ISNULL(IsDelete,0)=0 ").Tables[0];//获取当前所有
                        DataRow[] dr = dt.Select("DepCode='" + Row["DepCode"].ToString().Trim() + "'");//部门列表
                        for (int i = 0; i < dr.Length; i++)
                        {//相应部门中的假期
                            if ((ModelLeaveRegulation.StartWorkDate >= Convert.ToInt32(dr[i]["StartWorkDate"]) &&
                                (ModelLeaveRegulation.StartWorkDate <= Convert.ToInt32(dr[i]["EndWorkDate"]))) ||
                                (ModelLeaveRegulation.EndWorkDate >= Convert.ToInt32(dr[i]["StartWorkDate"])
                                && (ModelLeaveRegulation.EndWorkDate <= Convert.ToInt32(dr[i]["EndWorkDate"])))
                                )
                            {
                                if (ModelLeaveRegulation.Id != dr[i]["Id"].ToString())
                                {
                                    isOk = false;
                                    break;
                                }
                            }
                            else
                            {
                                isOk = true;
                            }
                        }
                        if (isOk)
                        {
                            B_LeaveRegulation.Update(ModelLeaveRegulation);
                            sOpResult = "true";
                        }
                        else
                        {
                            sOpResult = "假期时间与现有时间有重叠请核对后再输入!";
                        }
                    }
                    break;

                case "AnnualLeaveEdit":


                    // Loads one regulation by Id and returns it through FromDataTable as plain
                    // table JSON rather than a grid. The default paging of page 1 with 15 rows
                    // applies.
                    strWhere = new StringBuilder();

                    strWhere.Append(" AND ISNULL(IsDelete,0)=0 AND Id='" + AppGlobal.ChkStr(Row["Id"].ToString()) + "'");



                    showField = "*";

                    Ds = GetList(out PageTotals, out Totalcounts,
                            //where条件
                        strWhere.ToString(),
                            //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                           Page, Rows, "Id", 1, @"View_Tb_Pm_LeaveRegulation_Filter",
                        showField, "Id");
                    sOpResult = JSONHelper.FromDataTable(Ds.Tables[0]);


                    break;



                //年度明细数据
                case "AnnualLeaveList":

                    // Annual-leave detail list. Each optional filter adds one clause: ages, leave
                    // days and years go in as raw numbers, and dates go in as quoted text.
                    strWhere = new StringBuilder();

                    if (Data.Columns.Contains("page"))
                    {
                        Page = Convert.ToInt32(Row["page"]);
                    }
                    if (Data.Columns.Contains("rows"))
                    {
                        Rows = Convert.ToInt32(Row["rows"].ToString());
                    }


                    if (Data.Columns.Contains("Name") && Row["Name"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND Name like'%" + Row["Name"].ToString() + "%' ");

                    }
                    if (Data.Columns.Contains("joinStartDate") && Row["joinStartDate"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND EntryDate >='" + Row["joinStartDate"].ToString().Trim() + "'");

                    }

                    if (Data.Columns.Contains("joinEndDate") && Row["joinEndDate"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND EntryDate <='" + Row["joinEndDate"].ToString().Trim() + "'");

                    }

                    if (Data.Columns.Contains("StartDate") && Row["StartDate"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND WorkStartDate >='" + Row["StartDate"].ToString().Trim() + "'");

                    }
                    if (Data.Columns.Contains("EndDate") && Row["EndDate"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND WorkStartDate <='" + Row["EndDate"].ToString().Trim() + "'");

                    }
                    if (Data.Columns.Contains("StartAge") && Row["StartAge"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND Age >=" + Row["StartAge"].ToString());

                    }
                    if (Data.Columns.Contains("LeaveDay") && Row["LeaveDay"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND LeaveDay >=" + Row["LeaveDay"].ToString());

                    }

                    if (Data.Columns.Contains("StartAgeEnd") && Row["StartAgeEnd"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND Age <=" + Row["StartAgeEnd"].ToString());

                    }
                    if (Data.Columns.Contains("LeaveDayEnd") && Row["LeaveDayEnd"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND LeaveDay <=" + Row["LeaveDayEnd"].ToString());

                    }
                    //DepCode
                    if (Data.Columns.Contains("DepCode") && Row["DepCode"].ToString().Trim() != "" && Row["DepCode"].ToString().Trim() != "01")
                    {//获取进入页面的组织机构权限
                        // Each comma-separated code becomes a prefix LIKE on SortDepCode, joined
                        // by OR. For example "0101,0203" yields " AND ( SortDepCode like '0101%'
                        // OR SortDepCode like '0203%' )", with the Substring removing the trailing
                        // "OR". The code "01" skips this filter.
                        string[] depCodeStr = Row["DepCode"].ToString().Split(',');
                        string depWhere = " AND (";
                        for (int depC = 0; depC < depCodeStr.Length; depC++)
                        {
                            depWhere = depWhere + " SortDepCode like '" + depCodeStr[depC] + "%' OR";
                        }
                        depWhere = depWhere.Substring(0, depWhere.Length - 2);
                        depWhere += ")";
                        strWhere.Append(depWhere);
                    }


                    if (Data.Columns.Contains("yearsSearch") && Row["yearsSearch"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND  years >= " + Row["yearsSearch"].ToString().Trim() + "");

                    }

                    if (Data.Columns.Contains("yearsSearchEnd") && Row["yearsSearchEnd"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND  years <= " + Row["yearsSearchEnd"].ToString().Trim() + "");

                    }

                    //RoleCode
                    if (Data.Columns.Contains("RoleCode") && Row["RoleCode"].ToString().Trim() != "" && Row["RoleCode"].ToString().Trim() != ",")
                    {

                        // A value with commas goes into IN (...) as given, and a single value into
                        // RoleCode = value. Both are unquoted, so role codes must already be valid
                        // SQL literals. A value of just "," is ignored.
                        string roleCodes = Row["RoleCode"].ToString().Trim();
                        if (roleCodes.Contains(","))
                        {
                            strWhere.Append(" AND RoleCode in (" + roleCodes + ") ");
                        }
                        else
                            strWhere.Append(" AND RoleCode =" + roleCodes + "");
                    }

                    // Drops rows whose EndCheckDate is already past, as well as soft-deleted rows.
                    strWhere.Append(" AND ( EndCheckDate IS NULL OR EndCheckDate >getdate() )  AND ISNULL(IsDelete,0)=0 ");
                    // 权限
                    strWhere.Append(" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='') ");
                    // Together with the previous clause, this keeps rows whose DepCode appears in
                    // Tb_Sys_DepartmentRolePope and whose RoleCode appears as CRoleCode in
                    // Tb_Sys_RoleRolePope for any of the login roles. Rows with an empty
                    // department or role stay visible.
                    strWhere.Append(" AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='') ");

                    showField = " * ";

                    // The CASE puts "未审核" rows before "已审核" rows; any other CheckState maps to
                    // NULL. Years and PersonId then order rows within each state.
                    Ds = GetList(out PageTotals, out Totalcounts,
                            //where条件
                        strWhere.ToString(),
                            //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                           Page, Rows, "  (case CheckState when '未审核' then 0  when '已审核' then 1  end) asc ,Years,PersonId ", 1, "VIEW_TB_PM_ANNUALLEAVE_FILTER",
                        showField, "AnnualLeaveId");
                    sOpResult = JSONHelper.ToEasyUiGrid(Ds);
                    break;



                //年假生成
                case "AnnualLeaveGeneration":
                    // SetDate, when the column exists, must parse as a date; otherwise the current
                    // time is used. GenerationType "Role" runs the C# generator and any other
                    // value runs the stored procedure, and either result string is returned
                    // unchanged.
                    DateTime setDate = DateTime.Now;
                    if (Data.Columns.Contains("SetDate"))
                    {
                        setDate = Convert.ToDateTime(Row["SetDate"].ToString().Trim());
                    }
                    if (Data.Columns.Contains("GenerationType") && Row["GenerationType"].ToString().Trim() == "Role")
                    {
                        sOpResult = AnnualLeaveGenerationConfigRole(setDate);
                    }
                    else
                        sOpResult = AnnualLeaveGeneration(setDate);
                    break;



                //年度明细数据不刷新
                case "leaveApplyList":
                    // When the PersonId column exists its value is always applied, so an empty
                    // value adds PersonId=''.
                    if (Data.Columns.Contains("page"))
                    {
                        Page = Convert.ToInt32(Row["page"]);
                    }
                    if (Data.Columns.Contains("rows"))
                    {
                        Rows = Convert.ToInt32(Row["rows"].ToString());
                    }
                    strWhere = new StringBuilder();

                    if (Data.Columns.Contains("PersonId"))
                    {

                        strWhere.Append(" AND PersonId='" + Row["PersonId"]?.ToString() + "' ");

                    }
                    if (Data.Columns.Contains("txtUserName") && Row["txtUserName"].ToString().Trim() != "" && Row["txtUserName"].ToString().Trim() != ",")
                    {
                        // Commas are removed from the name before the LIKE, so "ab," becomes "ab".
                        string userNames = Row["txtUserName"].ToString().Trim();
                        if (userNames.Contains(","))
                        {
                            userNames = userNames.Replace(",", "");
                        }
                        strWhere.Append(" AND Name like'%" + userNames + "%' ");

                    }

                    if (Data.Columns.Contains("DepCode") && Row["DepCode"].ToString().Trim() != "" && Row["DepCode"].ToString().Trim() != "01")
                    {

                        // DepCode is inserted into IN(...) as given, so it must already be a list
                        // of quoted codes.
                        strWhere.Append(" AND DepCode in(" + Row["DepCode"].ToString() + ") ");

                    }

                    // A value of "0" for sLeaveType, and likewise for CheckState below, means no
                    // filter.
                    if (Data.Columns.Contains("sLeaveType") && Row["sLeaveType"].ToString().Trim() != "0")
                    {
                        strWhere.Append(" AND LeaveType='" + Row["sLeaveType"].ToString().Trim() + "' ");
                    }

                    if (Data.Columns.Contains("txtLeaveDay") && Row["txtLeaveDay"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND LeaveDay >=" + Row["txtLeaveDay"]?.ToString() + " ");

                    }

                    if (Data.Columns.Contains("txtLeaveDayEnd") && Row["txtLeaveDayEnd"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND LeaveDay <=" + Row["txtLeaveDayEnd"]?.ToString() + " ");

                    }

                    if (Data.Columns.Contains("StartTime") && Row["StartTime"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND StartTime >='" + Row["StartTime"]?.ToString() + "' ");

                    }

                    if (Data.Columns.Contains("StartTimeEnd") && Row["StartTimeEnd"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND StartTime <='" + Row["StartTimeEnd"]?.ToString() + "' ");

                    }

                    if (Data.Columns.Contains("EndTime") && Row["EndTime"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND EndTime >='" + Row["EndTime"]?.ToString() + "' ");

                    }

                    if (Data.Columns.Contains("EndTimeEnd") && Row["EndTimeEnd"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND EndTime <='" + Row["EndTimeEnd"]?.ToString() + "' ");

                    }


                    if (Data.Columns.Contains("CheckState") && Row["CheckState"].ToString().Trim() != "0")
                    {

                        strWhere.Append(" AND CheckState='" + Row["CheckState"].ToString().Trim() + "' ");

                    }

                    if (Data.Columns.Contains("txtTransctMan") && Row["txtTransctMan"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND TransactMan ='" + Row["txtTransctMan"].ToString().Trim() + "' ");

                    }

                    strWhere.Append(" AND ISNULL(IsDelete,0)=0 ");
                    // 权限
                    strWhere.Append(" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='') ");
                    // Applies the same department and role visibility rule as AnnualLeaveList.
                    strWhere.Append(" AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='') ");
                    showField = "Id,PersonId,Name,DepName,RoleName,LeaveDay,ContactPhone,StartTime,EndTime,TransactDate,TransactMan,CheckState, CheckId,LeaveTypeName";

                    Ds = GetList(out PageTotals, out Totalcounts,
                            //where条件
                        strWhere.ToString(),
                            //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                           Page, Rows, "Id", 1, "View_Pm_LeaveShowFilter",
                        showField, "Id");
                    sOpResult = JSONHelper.ToEasyUiGrid(Ds);
                    break;


                //请假登记
                case "leaveApply":
                    // Leave list. LeaveDay bounds are embedded as quoted text here, while the
                    // other lists insert them as bare numbers.
                    if (Data.Columns.Contains("page"))
                    {
                        Page = Convert.ToInt32(Row["page"]);
                    }
                    if (Data.Columns.Contains("rows"))
                    {
                        Rows = Convert.ToInt32(Row["rows"].ToString());
                    }
                    strWhere = new StringBuilder();

                    if (Data.Columns.Contains("txtUserName") && Row["txtUserName"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND Name like '%" + Row["txtUserName"]?.ToString() + "%' ");

                    }

                    if (Data.Columns.Contains("txtLeaveDay") && Row["txtLeaveDay"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND LeaveDay >='" + Row["txtLeaveDay"]?.ToString() + "' ");

                    }

                    if (Data.Columns.Contains("txtLeaveDayEnd") && Row["txtLeaveDayEnd"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND LeaveDay <='" + Row["txtLeaveDayEnd"]?.ToString() + "' ");

                    }

                    if (Data.Columns.Contains("StartTime") && Row["StartTime"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND StartTime >='" + Row["StartTime"]?.ToString() + "' ");

                    }

                    if (Data.Columns.Contains("EndTime") && Row["EndTime"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND EndTime <='" + Row["EndTime"]?.ToString() + "' ");

                    }

                    if (Data.Columns.Contains("CheckState") && Row["CheckState"].ToString().Trim() != "0")
                    {

                        strWhere.Append(" AND CheckState='" + Row["CheckState"].ToString().Trim() + "' ");

                    }

                    if (Data.Columns.Contains("txtTransctMan") && Row["txtTransctMan"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND TransactMan ='" + Row["txtTransctMan"].ToString().Trim() + "' ");

                    }

                    if (Data.Columns.Contains("RoleCode") && Row["RoleCode"].ToString().Trim() != "" && Row["RoleCode"].ToString().Trim() != ",")
                    {

                        string roleCodes = Row["RoleCode"].ToString().Trim();
                        if (roleCodes.Contains(","))
                        {
                            strWhere.Append(" AND RoleCode in (" + roleCodes + ") ");
                        }
                        else
                            strWhere.Append(" AND RoleCode =" + roleCodes + "");
                    }
                    strWhere.Append(" AND ISNULL(IsDelete,0)=0  ");

                    //LeaveType
                    if (Data.Columns.Contains("sLeaveType") && Row["sLeaveType"].ToString().Trim() != "0")
                    {
                        // The leave-type filter works in two steps. First the LeaveFlowIds of that
                        // type are read from View_Pm_LeaveFilter using the filters built so far,
                        // then the main list is limited to those ids. The lookup uses the same
                        // Page and Rows with Sort 0, so only that page of flow ids feeds the IN
                        // list.
                        string strFlowIds = strWhere.ToString() + " AND LeaveType='" + Row["sLeaveType"].ToString().Trim() + "' ";

                        leaveTab = GetList(out PageTotals, out Totalcounts,
                            //where条件
                            strFlowIds, Page, Rows, "LeaveFlowId", 0, @"View_Pm_LeaveFilter",
                            "LeaveFlowId", "LeaveFlowId").Tables[0];

                        string FlowIds = "";
                        for (int intF = 0; intF < leaveTab.Rows.Count; intF++)
                        {
                            // Each id is quoted and followed by a comma, as in 'f1','f2', and the
                            // Substring below drops the last comma.
                            FlowIds = FlowIds + "'" + leaveTab.Rows[intF][0]?.ToString() + "',";
                        }
                        // When no flow id is found, the code falls back to a direct LeaveType
                        // equality on the show view.
                        if (FlowIds != "")
                        {
                            FlowIds = FlowIds.Substring(0, FlowIds.Length - 1);
                            strWhere.Append("  AND LeaveFlowId IN ( " + FlowIds + ") ");
                        }
                        else
                        {
                            strWhere.Append("  AND LeaveType='" + Row["sLeaveType"].ToString().Trim() + "'  ");
                        }



                    }


                    // 部门权限筛选，采用模糊查询（类似200001%）
                    if (Row.Table.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))
                    {
                        // Row.Table is Data, so this is the same column check as elsewhere. The OR
                        // of prefix LIKEs is built as in AnnualLeaveList, but here "01" is not
                        // exempt and becomes SortDepCode like '01%'.
                        string[] depCodeStr = Row["DepCode"].ToString().Split(',');
                        string depWhere = " AND (";
                        for (int rr = 0; rr < depCodeStr.Length; rr++)
                        {

                            depWhere = depWhere + " SortDepCode like '" + depCodeStr[rr] + "%' OR";

                        }
                        //  删除最后两个字符 OR 
                        depWhere = depWhere.Substring(0, depWhere.Length - 2);
                        depWhere += ")";
                        strWhere.Append(depWhere);
                    }
                    // The column list includes parantDepName, which is not among the columns
                    // requested by leaveApplyList.
                    showField = "Id,PersonId,Name,DepName,RoleName,LeaveDay,ContactPhone,StartTime,EndTime,TransactDate,TransactMan,CheckState, CheckId,parantDepName,LeaveTypeName";
                    Ds = GetList(out PageTotals, out Totalcounts,
                            //where条件
                        strWhere.ToString(),
                            //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                           Page, Rows, "TransactDate", 1, @"View_Pm_LeaveShowFilter",
                        showField, "Id");

                    /*JSON数据转换输出*/
                    sOpResult = JSONHelper.ToEasyUiGrid(Ds);
                    break;
                //请假登记
                case "leaveRegisterList":
                    // Registration list. Besides the leave filters it filters register state, real
                    // leave days, registrar and BeOnLeave, and it applies only the department
                    // permission rule.
                    if (Data.Columns.Contains("page"))
                    {
                        Page = Convert.ToInt32(Row["page"]);
                    }
                    if (Data.Columns.Contains("rows"))
                    {
                        Rows = Convert.ToInt32(Row["rows"].ToString());
                    }

                    strWhere = new StringBuilder();

                    if (Data.Columns.Contains("PersonId"))
                    {

                        // As in leaveApplyList, the PersonId value is applied whenever the column
                        // exists, even when it is empty.
                        strWhere.Append(" AND PersonId='" + Row["PersonId"]?.ToString() + "' ");

                    }
                    if (Data.Columns.Contains("txtUserName") && Row["txtUserName"].ToString().Trim() != "" && Row["txtUserName"].ToString().Trim() != ",")
                    {
                        string userNames = Row["txtUserName"].ToString().Trim();
                        if (userNames.Contains(","))
                        {
                            userNames = userNames.Replace(",", "");
                        }
                        strWhere.Append(" AND Name like'%" + userNames + "%' ");

                    }
                    // DepCode passes through AppGlobal.CutSqlStr and becomes one prefix LIKE, so
                    // every SortDepCode that starts with it matches.
                    if (Data.Columns.Contains("DepCode") && Row["DepCode"].ToString().Trim() != "" && Row["DepCode"].ToString().Trim() != "01")
                    {

                        //查所有下级
                        strWhere.Append(" AND (SORTDEPCODE LIKE '" + AppGlobal.CutSqlStr(Row["DepCode"].ToString()) + "%') ");

                    }
                    if (Data.Columns.Contains("RoleCode") && Row["RoleCode"].ToString().Trim() != "" && Row["RoleCode"].ToString().Trim() != ",")
                    {

                        string roleCodes = Row["RoleCode"].ToString().Trim();
                        if (roleCodes.Contains(","))
                        {
                            strWhere.Append(" AND RoleCode in (" + roleCodes + ") ");
                        }
                        else
                            strWhere.Append(" AND RoleCode =" + roleCodes + " ");
                    }
                    if (Data.Columns.Contains("txtLeaveDay") && Row["txtLeaveDay"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND LeaveDay >=" + Row["txtLeaveDay"]?.ToString() + " ");

                    }

                    if (Data.Columns.Contains("txtLeaveDayEnd") && Row["txtLeaveDayEnd"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND LeaveDay <=" + Row["txtLeaveDayEnd"]?.ToString() + " ");

                    }

                    if (Data.Columns.Contains("StartTime") && Row["StartTime"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND StartTime >='" + Row["StartTime"]?.ToString() + "' ");

                    }

                    if (Data.Columns.Contains("StartTimeEnd") && Row["StartTimeEnd"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND StartTime <='" + Row["StartTimeEnd"]?.ToString() + "' ");

                    }

                    if (Data.Columns.Contains("EndTime") && Row["EndTime"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND EndTime >='" + Row["EndTime"]?.ToString() + "' ");

                    }

                    if (Data.Columns.Contains("EndTimeEnd") && Row["EndTimeEnd"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND EndTime <='" + Row["EndTimeEnd"]?.ToString() + "' ");

                    }

                    if (Data.Columns.Contains("CheckState") && Row["CheckState"].ToString().Trim() != "0")
                    {

                        strWhere.Append(" AND CheckState='" + Row["CheckState"].ToString().Trim() + "' ");

                    }

                    if (Data.Columns.Contains("txtTransctMan") && Row["txtTransctMan"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND TransactMan ='" + Row["txtTransctMan"].ToString().Trim() + "' ");

                    }

                    // "-1" means all register states. "0" matches both 0 and NULL through ISNULL,
                    // and any other value is compared as quoted text.
                    if (Data.Columns.Contains("RegisterState") && Row["RegisterState"].ToString().Trim() != "-1")
                    {
                        if (Row["RegisterState"].ToString().Trim() == "0")
                            strWhere.Append(" AND ISNULL(RegisterState,0)=0 ");
                        else
                            strWhere.Append(" AND RegisterState='" + Row["RegisterState"].ToString().Trim() + "' ");

                    }

                    if (Data.Columns.Contains("RealLeaveDay") && Row["RealLeaveDay"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND RealLeaveDay >=" + Row["RealLeaveDay"].ToString().Trim() + " ");

                    }

                    if (Data.Columns.Contains("RealLeaveDayEnd") && Row["RealLeaveDayEnd"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND RealLeaveDay <=" + Row["RealLeaveDayEnd"].ToString().Trim() + " ");

                    }

                    if (Data.Columns.Contains("RegisterMan") && Row["RegisterMan"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND RegisterMan like'%" + Row["RegisterMan"].ToString().Trim() + "%' ");

                    }

                    // BeOnLeave: a blank value means no filter, "0" also matches NULL, and other
                    // values are compared as bare numbers.
                    if (Data.Columns.Contains("BeOnLeave") && Row["BeOnLeave"].ToString().Trim() != "")
                    {
                        if (Row["BeOnLeave"].ToString().Trim() == "0")
                            strWhere.Append(" AND ISNULL(BeOnLeave,0)=0 ");
                        else
                            strWhere.Append(" AND BeOnLeave = " + Row["BeOnLeave"].ToString().Trim() + " ");
                    }
                    strWhere.Append(" AND ISNULL(IsDelete,0)=0");

                    strWhere.Append(" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='') ");
                    //LeaveType
                    if (Data.Columns.Contains("sLeaveType") && Row["sLeaveType"].ToString().Trim() != "0")
                    {
                        string strFlowIds = strWhere.ToString() + " AND LeaveType='" + Row["sLeaveType"].ToString().Trim() + "' ";
                        // The flow-id lookup repeats the two-step leave-type filter of leaveApply,
                        // this time with the register filters and the department rule already
                        // included.
                        leaveTab = GetList(out PageTotals, out Totalcounts,
                            //where条件
                            strFlowIds, Page, Rows, "LeaveFlowId", 0, @"View_Pm_LeaveFilter",
                            "LeaveFlowId", "LeaveFlowId").Tables[0];

                        string FlowIds = "";
                        for (int intF = 0; intF < leaveTab.Rows.Count; intF++)
                        {
                            FlowIds = FlowIds + "'" + leaveTab.Rows[intF][0]?.ToString() + "',";
                        }
                        if (FlowIds != "")
                        {
                            FlowIds = FlowIds.Substring(0, FlowIds.Length - 1);
                            strWhere.Append("  AND LeaveFlowId IN ( " + FlowIds + ") ");
                        }
                        else
                        {
                            strWhere.Append("  AND LeaveType='" + Row["sLeaveType"].ToString().Trim() + "'  ");
                        }



                    }


                    //过滤没有审核通过的
                    strWhere.Append(" AND LeaveFlowId not in (select LeaveFlowId from Tb_Pm_LeaveBack where CheckState in ('审核中','已审核') and isnull(IsDelete,0)=0)");
                    // The clause just before this drops every leave that has a non-deleted
                    // Tb_Pm_LeaveBack record in "审核中" or "已审核". Rows are ordered by RegisterState
                    // and StartTime with Sort 0.
                    showField = " * ";
                    Ds = GetList(out PageTotals, out Totalcounts,
                            //where条件
                        strWhere.ToString(),
                            //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                           Page, Rows, "RegisterState ,StartTime", 0, @"View_Pm_LeaveShowFilter",
                        showField, "Id");

                    /*JSON数据转换输出*/
                    sOpResult = JSONHelper.ToEasyUiGrid(Ds);
                    break;




                //返销登记
                case "leaveBackRegisterList":
                    // Reversal list. Its filters match leaveRegisterList, but CheckState is
                    // compared with the newest reversal's state, and only the department
                    // permission rule applies.
                    if (Data.Columns.Contains("page"))
                    {
                        Page = Convert.ToInt32(Row["page"]);
                    }
                    if (Data.Columns.Contains("rows"))
                    {
                        Rows = Convert.ToInt32(Row["rows"].ToString());
                    }

                    strWhere = new StringBuilder();


                    if (Data.Columns.Contains("PersonId"))
                    {

                        // The PersonId value is applied whenever the column exists, as in the
                        // other leave lists.
                        strWhere.Append(" AND PersonId='" + Row["PersonId"]?.ToString() + "' ");

                    }
                    if (Data.Columns.Contains("txtUserName") && Row["txtUserName"].ToString().Trim() != "" && Row["txtUserName"].ToString().Trim() != ",")
                    {
                        string userNames = Row["txtUserName"].ToString().Trim();
                        if (userNames.Contains(","))
                        {
                            userNames = userNames.Replace(",", "");
                        }
                        strWhere.Append(" AND Name like'%" + userNames + "%' ");

                    }
                    if (Data.Columns.Contains("DepCode") && Row["DepCode"].ToString().Trim() != "" && Row["DepCode"].ToString().Trim() != "01")
                    {

                        //查所有下级
                        strWhere.Append(" AND (SORTDEPCODE LIKE '" + AppGlobal.CutSqlStr(Row["DepCode"].ToString()) + "%') ");

                    }
                    if (Data.Columns.Contains("RoleCode") && Row["RoleCode"].ToString().Trim() != "" && Row["RoleCode"].ToString().Trim() != ",")
                    {

                        string roleCodes = Row["RoleCode"].ToString().Trim();
                        if (roleCodes.Contains(","))
                        {
                            strWhere.Append(" AND RoleCode in (" + roleCodes + ") ");
                        }
                        else
                            strWhere.Append(" AND RoleCode =" + roleCodes + " ");
                    }
                    if (Data.Columns.Contains("txtLeaveDay") && Row["txtLeaveDay"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND LeaveDay >=" + Row["txtLeaveDay"]?.ToString() + " ");

                    }

                    if (Data.Columns.Contains("txtLeaveDayEnd") && Row["txtLeaveDayEnd"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND LeaveDay <=" + Row["txtLeaveDayEnd"]?.ToString() + " ");

                    }

                    if (Data.Columns.Contains("StartTime") && Row["StartTime"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND StartTime >='" + Row["StartTime"]?.ToString() + "' ");

                    }

                    if (Data.Columns.Contains("StartTimeEnd") && Row["StartTimeEnd"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND StartTime <='" + Row["StartTimeEnd"]?.ToString() + "' ");

                    }

                    if (Data.Columns.Contains("EndTime") && Row["EndTime"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND EndTime >='" + Row["EndTime"]?.ToString() + "' ");

                    }

                    if (Data.Columns.Contains("EndTimeEnd") && Row["EndTimeEnd"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND EndTime <='" + Row["EndTimeEnd"]?.ToString() + "' ");

                    }

                    if (Data.Columns.Contains("CheckState") && Row["CheckState"].ToString().Trim() != "0")
                    {

                        // cstate is the CheckState of the newest reversal record, exposed by the
                        // derived table below. This filter therefore checks the reversal's
                        // approval state rather than the leave's.
                        strWhere.Append(" AND cstate='" + Row["CheckState"].ToString().Trim() + "' ");

                    }

                    if (Data.Columns.Contains("txtTransctMan") && Row["txtTransctMan"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND TransactMan ='" + Row["txtTransctMan"].ToString().Trim() + "' ");

                    }

                    if (Data.Columns.Contains("RegisterState") && Row["RegisterState"].ToString().Trim() != "-1")
                    {
                        if (Row["RegisterState"].ToString().Trim() == "0")
                            strWhere.Append(" AND ISNULL(RegisterState,0)=0 ");
                        else
                            strWhere.Append(" AND RegisterState='" + Row["RegisterState"].ToString().Trim() + "' ");

                    }

                    if (Data.Columns.Contains("RealLeaveDay") && Row["RealLeaveDay"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND RealLeaveDay >=" + Row["RealLeaveDay"].ToString().Trim() + " ");

                    }

                    if (Data.Columns.Contains("RealLeaveDayEnd") && Row["RealLeaveDayEnd"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND RealLeaveDay <=" + Row["RealLeaveDayEnd"].ToString().Trim() + " ");

                    }

                    if (Data.Columns.Contains("RegisterMan") && Row["RegisterMan"].ToString().Trim() != "")
                    {

                        strWhere.Append(" AND RegisterMan like'%" + Row["RegisterMan"].ToString().Trim() + "%' ");

                    }

                    if (Data.Columns.Contains("BeOnLeave") && Row["BeOnLeave"].ToString().Trim() != "")
                    {
                        if (Row["BeOnLeave"].ToString().Trim() == "0")
                            strWhere.Append(" AND ISNULL(BeOnLeave,0)=0 ");
                        else
                            strWhere.Append(" AND BeOnLeave = " + Row["BeOnLeave"].ToString().Trim() + " ");
                    }
                    strWhere.Append(" AND ISNULL(IsDelete,0)=0");
                    // 权限
                    strWhere.Append(" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='') ");
                    //LeaveType
                    if (Data.Columns.Contains("sLeaveType") && Row["sLeaveType"].ToString().Trim() != "0")
                    {
                        string strFlowIds = strWhere.ToString() + " AND LeaveType='" + Row["sLeaveType"].ToString().Trim() + "' ";
                        // The lookup uses a derived table: View_Pm_LeaveFilter inner-joined with
                        // the newest Tb_Pm_LeaveBack row per LeaveFlowId (row_number over
                        // LeaveFlowId ordered by Id descending, keeping rn = 1) and with
                        // Tb_WorkFlow_BussList by BussId. The alias "_a" lets GetList wrap it as
                        // "SELECT ... FROM (...)_a WHERE 1=1 ...".
                        leaveTab = GetList(out PageTotals, out Totalcounts,
                            //where条件
                            strFlowIds, Page, Rows, "LeaveFlowId", 0, @"(select v.*,b.CheckState as cstate,wb.Id AS CId from View_Pm_LeaveFilter v "
                    + " inner join"
                    + "(select t.LeaveFlowId, t.CheckState, t.BussId"
                    + " from(select a.*, row_number() over(partition by LeaveFlowId order by Id desc) rn from Tb_Pm_LeaveBack a) t where rn = 1) b"
                    + " on v.LeaveFlowId = b.LeaveFlowId"
                    + " INNER JOIN  Tb_WorkFlow_BussList wb ON b.BussId = wb.BussId"
                    + ")_a",
                            "LeaveFlowId", "LeaveFlowId").Tables[0];

                        string FlowIds = "";
                        for (int intF = 0; intF < leaveTab.Rows.Count; intF++)
                        {
                            FlowIds = FlowIds + "'" + leaveTab.Rows[intF][0]?.ToString() + "',";
                        }
                        if (FlowIds != "")
                        {
                            FlowIds = FlowIds.Substring(0, FlowIds.Length - 1);
                            strWhere.Append("  AND LeaveFlowId IN ( " + FlowIds + ") ");
                        }
                        else
                        {
                            strWhere.Append("  AND LeaveType='" + Row["sLeaveType"].ToString().Trim() + "'  ");
                        }
                    }
                    showField = " * ";
                    // The main query uses the same derived table built on View_Pm_LeaveShowFilter.
                    // Because of the inner joins, only leaves with at least one reversal record
                    // and a matching workflow row are listed, each carrying cstate and CId.
                    Ds = GetList(out PageTotals, out Totalcounts,
                            //where条件
                        strWhere.ToString(),
                            //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                           Page, Rows, "RegisterState ,StartTime", 0, @"(select v.*,b.CheckState as cstate,wb.Id AS CId from View_Pm_LeaveShowFilter v "
                    + " inner join"
                    + "(select t.LeaveFlowId, t.CheckState, t.BussId"
                    + " from(select a.*, row_number() over(partition by LeaveFlowId order by Id desc) rn from Tb_Pm_LeaveBack a) t where rn = 1) b"
                    + " on v.LeaveFlowId = b.LeaveFlowId"
                    + " INNER JOIN  Tb_WorkFlow_BussList wb ON b.BussId = wb.BussId"
                    + ")_a",
                        showField, "Id");

                    /*JSON数据转换输出*/
                    sOpResult = JSONHelper.ToEasyUiGrid(Ds);
                    break;





                //请假登记
                case "qjdjList":


                    if (Data.Columns.Contains("page"))
                    {
                        Page = Convert.ToInt32(Row["page"]);
                    }
                    if (Data.Columns.Contains("rows"))
                    {
                        Rows = Convert.ToInt32(Row["rows"].ToString());
                    }
                    strWhere = new StringBuilder();

                    // Lists registered leaves from View_Pm_LeaveRegisterFilter with paging only
                    // and no filters.
                    showField = "Id,PersonId,Name,StartTime,EndTime,LeaveType,LeaveTypeName,LeaveDay,RegisterDate,RegisterMan";
                    Ds = GetList(out PageTotals, out Totalcounts,
                            //where条件
                        strWhere.ToString(),
                            //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                           Page, Rows, "Id", 1, @"View_Pm_LeaveRegisterFilter",
                        showField, "Id");

                    /*JSON数据转换输出*/
                    sOpResult = JSONHelper.ToEasyUiGrid(Ds);
                    break;




                //请假类别
                case "getPersonLeaveTypeList":

                    if (Data.Columns.Contains("page"))
                    {
                        Page = Convert.ToInt32(Row["page"]);
                    }
                    if (Data.Columns.Contains("rows"))
                    {
                        Rows = Convert.ToInt32(Row["rows"].ToString());
                    }
                    strWhere = new StringBuilder();
                    showField = "Id,Name,Sort,Code";
                    // Leave types are the Tb_Pm_Dictionary rows whose DType is "请假类别", returned
                    // with Id, Name, Sort and Code.
                    strWhere.Append(" AND DType='请假类别' ");
                    Ds = GetList(out PageTotals, out Totalcounts,
                            //where条件
                        strWhere.ToString(),
                            //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                           Page, Rows, "Id", 1, @"Tb_Pm_Dictionary",
                        showField, "Id");

                    /*JSON数据转换输出*/
                    sOpResult = JSONHelper.ToEasyUiGrid(Ds);
                    break;

                // Returns a person's annual-leave rows for the leave form. Without a Years column
                // it works from a reference time and caps the remaining days; with Years it
                // returns that year's approved rows.
                case "getAnnualMessage"://通过工号获取剩余年假天数和带入公共调用接口的

                    if (Data.Columns.Contains("PersonId") && Row["PersonId"].ToString() != "")
                    {
                        DataTable Anl = new DataTable();
                        if (!Data.Columns.Contains("Years"))
                        {
                            // Without Years the reference time is strDateTime when non-blank,
                            // otherwise the current time. The strDateTime column must exist
                            // because it is read without a check.
                            int _day = 0;
                            DateTime _endTime = DateTime.Now;
                            if (Row["strDateTime"].ToString().Trim() != "")
                                _endTime = Convert.ToDateTime(Row["strDateTime"].ToString());

                            // Selects approved, non-deleted rows whose EndDate is after the
                            // reference time and whose Years is at most the current year, newest
                            // year first. Single quotes in the person id are doubled.
                            Anl = B_AnnualLeave.GetList(@" PersonId = '" + Row["PersonId"].ToString().Trim().Replace("'", "''") + "'" +
                                " AND EndDate > '" + _endTime.ToString() + "' and Years<= " + DateTime.Now.Year.ToString() +
                                " AND CheckState='已审核' AND isnull(IsDelete,0)=0 order by Years desc ").Tables[0];


                            if (Anl.Rows.Count > 0)
                            {
                                for (int intF = 0; intF < Anl.Rows.Count; intF++)
                                {

                                    // SurplusDay is capped at the whole days left before each
                                    // row's EndDate. For example, an EndDate 3.5 days after the
                                    // reference time with SurplusDay 5 reports 3. The cap changes
                                    // only the returned table, not the stored row.
                                    _day = Convert.ToInt32(Math.Floor(ExecDateDiff(Convert.ToDateTime(Anl.Rows[intF]["EndDate"]), _endTime)));
                                    if (_day < Convert.ToInt32(Anl.Rows[intF]["SurplusDay"]))
                                    {
                                        Anl.Rows[intF]["SurplusDay"] = _day;

                                    }

                                }
                                sOpResult = JSONHelper.DataTableToEasyUiJson(Anl);

                            }
                            else
                            {
                                // When no approved row exists, the result is the text "未审核" if an
                                // unapproved row exists, otherwise the JSON of the empty table.
                                Anl = B_AnnualLeave.GetList(@" PersonId = '" + Row["PersonId"].ToString().Trim().Replace("'", "''") + "'" +
                                " AND EndDate > '" + _endTime.ToString() + "' and Years<= " + DateTime.Now.Year.ToString() +
                                " AND CheckState='未审核' AND isnull(IsDelete,0)=0 order by Years desc ").Tables[0];
                                if (Anl.Rows.Count > 0)
                                {
                                    sOpResult = "未审核";
                                }
                                else
                                {
                                    sOpResult = JSONHelper.DataTableToEasyUiJson(Anl);
                                }


                            }


                        }
                        else
                        {
                            // With Years given, that year's approved rows are returned without the
                            // EndDate check or the cap. The year is inserted as raw text.
                            Anl = B_AnnualLeave.GetList(@" PersonId = '" + Row["PersonId"].ToString().Trim().Replace("'", "''") + "'" +
                                " AND Years= " + Row["Years"].ToString().Trim() + "  AND CheckState='已审核' AND ISDELETE=0 order by Years desc ").Tables[0];
                            sOpResult = JSONHelper.DataTableToEasyUiJson(Anl);
                        }
                    }

                    break;




                //异步删除
                case "DelLeave":

                    // Loads the show record by id, sets IsDelete to 1, passes its LeaveFlowId to
                    // b_Leave.DeleteLeaveFlowId and then saves the record. The result is "true"
                    // when no call throws.
                    if (Data.Columns.Contains("ids"))
                    {

                        //保存Modle
                        ModelLeaveShow = b_LeaveShow.GetModel(AppGlobal.ChkStr(Row["ids"].ToString()));
                        ModelLeaveShow.IsDelete = 1;
                        b_Leave.DeleteLeaveFlowId(ModelLeaveShow.LeaveFlowId);
                        b_LeaveShow.Update(ModelLeaveShow);

                        sOpResult = "true";

                    }

                    break;
                case "getLeaveModel"://通过登记Id查询请假信息
                    // Returns, as a grid, the VIEW_PM_LEAVEFILTER rows whose ID equals the given
                    // Id.
                    if (Data.Columns.Contains("Id"))
                    {

                        showField = "*";
                        Ds = GetList(out PageTotals, out Totalcounts,
                                //where条件
                            " AND ID='" + Row["Id"].ToString() + "'",
                                //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                               Page, Rows, "Id", 1, @"VIEW_PM_LEAVEFILTER",
                            showField, "Id");
                        sOpResult = JSONHelper.ToEasyUiGrid(Ds);

                    }


                    break;


                case "setLeaveModelQjDi"://请假登记信息的设置
                    // Updates a leave's registration fields from whichever optional columns are
                    // present. RealLeaveDay and BeOnLeave use int.Parse, so fractional text such
                    // as "1.5" throws.
                    if (Data.Columns.Contains("hidLeaveID") && Row["hidLeaveID"].ToString().Trim() != "")
                    {
                        ModelLeave = b_Leave.GetModel(Row["hidLeaveID"].ToString().Trim());
                        if (ModelLeave != null)
                        {
                            if (Data.Columns.Contains("StartTimeFunRegister"))
                            {
                                ModelLeave.StartTime = Convert.ToDateTime(Row["StartTimeFunRegister"]);
                            }
                            if (Data.Columns.Contains("EndDateFunRegister"))
                            {
                                ModelLeave.EndTime = Convert.ToDateTime(Row["EndDateFunRegister"]);
                            }
                            if (Data.Columns.Contains("divRegisterMan"))
                            {
                                ModelLeave.RegisterMan = Row["divRegisterMan"].ToString().Trim();
                            }
                            if (Data.Columns.Contains("divRegisterManId"))
                            {
                                ModelLeave.RegisterManId = Row["divRegisterManId"].ToString().Trim();
                            }
                            if (Data.Columns.Contains("divRealLeaveDay"))
                            {
                                ModelLeave.RealLeaveDay = int.Parse(Row["divRealLeaveDay"].ToString());
                            }
                            if (Data.Columns.Contains("divBeOnLeave"))
                            {
                                ModelLeave.BeOnLeave = int.Parse(Row["divBeOnLeave"].ToString());
                            }
                            // The login user's code and name are written last, so they are what
                            // gets saved for RegisterManId and RegisterMan, whatever the div
                            // columns carried.
                            ModelLeave.RegisterManId = Bp.LoginUserCode;
                            ModelLeave.RegisterMan = Bp.LoginUserName;
                            ModelLeave.RegisterDate = DateTime.Now;
                            b_Leave.Update(ModelLeave);
                            sOpResult = "true";
                        }
                    }

                    break;


                //请假月统计
                case "getQjStatisticsColoum":


                    // Monthly statistics. The default window runs from 1 January of last year to 1
                    // January of next year, so in 2024 it is 2023/01/01 to 2025/01/01; a given
                    // StartDate or EndDate replaces that bound.
                    string str = "";
                    string starttime = "";
                    string endtime = "";
                    starttime = (DateTime.Now.Year - 1).ToString() + "/01/01";
                    endtime = (DateTime.Now.Year + 1).ToString() + "/01/01";
                    if (Data.Columns.Contains("StartDate") && Row["StartDate"].ToString() != "")
                    {
                        str = str + " AND  StartTime >= '" + Row["StartDate"].ToString() + "'";
                    }
                    else
                        str = str + " AND  StartTime >= '" + starttime + "'";


                    if (Data.Columns.Contains("EndDate") && Row["EndDate"].ToString() != "")
                    {
                        str = str + " AND  StartTime <= '" + Row["EndDate"].ToString() + "'";
                    }
                    else
                        str = str + " AND  StartTime <= '" + endtime + "'";

                    if (Data.Columns.Contains("DepCode") && Row["DepCode"].ToString().Trim() != "01" && Row["DepCode"].ToString().Trim() != "")
                    {
                        string strUserDepart = "";
                        // A DepCode that starts with a comma is treated as a list: the comma is
                        // removed, and a row matches when its DepCode occurs inside that text
                        // (charindex). Otherwise the value is a SortDepCode prefix.
                        if (Row["DepCode"].ToString()[0].ToString() == ",")
                        {
                            strUserDepart = Row["DepCode"].ToString().Trim().Substring(1);
                            str = str + " and charindex(DepCode,'" + strUserDepart + "')>0 ";
                        }
                        else
                        {
                            strUserDepart = Row["DepCode"].ToString().Trim();
                            str = str + " AND (SORTDEPCODE LIKE '" + strUserDepart + "%')  ";
                        }

                    }


                    // StatisticType defaults to "ALL", which makes getQjStatisticsColoum add a 人次
                    // copy of each row next to the 天数 copy.
                    string type = "ALL";

                    if (Data.Columns.Contains("RoleCode") && Row["RoleCode"].ToString() != "")
                    {
                        str = str + " AND  RoleCode = '" + Row["RoleCode"].ToString() + "'";
                    }
                    if (Data.Columns.Contains("StatisticType") && Row["StatisticType"].ToString() != "")
                    {
                        type = Row["StatisticType"].ToString().Trim();

                    }
                    sOpResult = getQjStatisticsColoum(str, type);
                    break;

                //请假统计
                case "QjStatistics":

                    // Leave statistics. The where text is used by the DETAIL statistic, while ALL
                    // receives the department, role and the two date strings as separate
                    // parameters.
                    StringBuilder strWhereQjStatistics = new StringBuilder();

                    string dep = "";
                    string rol = "";

                    // Without StartDate or EndDate the procedure still receives now and now plus
                    // one year as its window, while the where text carries no date clause.
                    string Leavestartstr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string Leaveendstr = DateTime.Now.AddYears(1).ToString();

                    if (Data.Columns.Contains("StartDate") && Row["StartDate"].ToString() != "")
                    {
                        Leavestartstr = Row["StartDate"].ToString().Trim();
                        strWhereQjStatistics.Append(" AND StartTime >= '" + Leavestartstr + "'");
                    }

                    if (Data.Columns.Contains("EndDate") && Row["EndDate"].ToString() != "")
                    {
                        Leaveendstr = Row["EndDate"].ToString().Trim();
                        strWhereQjStatistics.Append(" AND StartTime<= '" + Leaveendstr + "'");
                    }
                    if (Data.Columns.Contains("DepCode") && Row["DepCode"].ToString().Trim() != "01" && Row["DepCode"].ToString().Trim() != "")
                    {
                        // A leading comma is stripped. dep is used both in the prefix LIKE here
                        // and as @SortDepCode for the ALL statistic.
                        if (Row["DepCode"].ToString()[0].ToString() == ",")
                        {
                            dep = Row["DepCode"].ToString().Trim().Substring(1);
                        }
                        else
                        {
                            dep = Row["DepCode"].ToString().Trim();
                        }
                        strWhereQjStatistics.Append(" AND (SORTDEPCODE LIKE '" + dep + "%') ");
                    }

                    if (Data.Columns.Contains("RoleCode") && Row["RoleCode"].ToString() != "")
                    {
                        rol = Row["RoleCode"].ToString().Trim();
                        strWhereQjStatistics.Append(" AND RoleCode= '" + rol + "'");
                    }

                    if (Data.Columns.Contains("PersonId") && Row["PersonId"].ToString() != "")
                    {
                        strWhereQjStatistics.Append(" AND PersonId= '" + Row["PersonId"].ToString().Trim() + "'");
                    }


                    // Without StatisticType nothing runs and the result stays "".
                    if (Data.Columns.Contains("StatisticType") && Row["StatisticType"].ToString() != "")
                    {

                        sOpResult = QjStatisticsStatistics(Row["StatisticType"].ToString(), strWhereQjStatistics.ToString(),
                            dep, rol, Leavestartstr, Leaveendstr);

                    }


                    break;


                case "SaveAnnualLeaveDelay":

                    // Sets a new EndDate on one annual-leave row, marks DelayState "已审核" and
                    // records the login user as DelayOperateID. "True", with a capital T, is
                    // returned only when delayEndDate is present.
                    if (Data.Columns.Contains("delayAnnualLeaveId") && Row["delayAnnualLeaveId"].ToString().Trim() != "")
                    {
                        string ittemList = Row["delayAnnualLeaveId"].ToString().Trim();


                        if (Data.Columns.Contains("delayEndDate") && Row["delayEndDate"].ToString().Trim() != "")
                        {
                            ModelAnnualLeave = B_AnnualLeave.GetModel(ittemList);
                            ModelAnnualLeave.EndDate = Convert.ToDateTime(Row["delayEndDate"]);
                            ModelAnnualLeave.DelayState = "已审核";
                            ModelAnnualLeave.DelayOperateID = Bp.LoginUserCode;
                            B_AnnualLeave.Update(ModelAnnualLeave);
                            sOpResult = "True";
                        }
                    }
                    break;



                //年假延期数据
                case "leaveDelay":
                    // Every branch is limited to rows whose DelayOperateID is the login user and
                    // that are not soft-deleted.
                    strWhere = new StringBuilder();

                    strWhere.Append(" AND DelayOperateID= '" + Bp.LoginUserCode + "'  AND ISNULL(IsDelete,0)=0  ");
                    if (Data.Columns.Contains("page"))
                    {
                        Page = Convert.ToInt32(Row["page"]);
                    }
                    if (Data.Columns.Contains("rows"))
                    {
                        Rows = Convert.ToInt32(Row["rows"].ToString());
                    }
                    // 工作台 (工作台)
                    if (Data.Columns.Contains("IsIndex") && Row["IsIndex"].ToString().Trim() == "1")
                    {//判断是否是工作台中提示数据 IsIndex为1是工作台里的提示功能
                        // Workbench mode (IsIndex "1") lists current-year rows whose EndDate falls
                        // within three months from now. It repeats the operator filter, adds both
                        // permission rules and ignores the other filters.
                        strWhere.Append(" And EndDate<='" + DateTime.Now.AddMonths(3).ToString() + "' AND YEARS=" + DateTime.Now.Year.ToString() + "");
                        strWhere.Append(" AND DelayOperateID= '" + Bp.LoginUserCode + "'  AND ISNULL(IsDelete,0)=0  ");
                        // 权限
                        strWhere.Append(" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='') ");
                        strWhere.Append(" AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='') ");
                    }
                    else
                    {
                        //姓名
                        if (Data.Columns.Contains("txtUserName") && Row["txtUserName"].ToString().Trim() != "")
                        {

                            strWhere.Append(" AND Name like'%" + Row["txtUserName"].ToString() + "%' ");

                        }
                        //  时间
                        if (Data.Columns.Contains("StartTime") && Row["StartTime"].ToString().Trim() != "")
                        {

                            strWhere.Append(" AND StartDate >='" + Row["StartTime"].ToString().Trim() + "'");

                        }

                        if (Data.Columns.Contains("StartTimeEnd") && Row["StartTimeEnd"].ToString().Trim() != "")
                        {

                            strWhere.Append(" AND StartDate <='" + Row["StartTimeEnd"].ToString().Trim() + "'");

                        }

                        if (Data.Columns.Contains("EndTime") && Row["EndTime"].ToString().Trim() != "")
                        {

                            strWhere.Append(" AND EndDate >='" + Row["EndTime"].ToString().Trim() + "'");

                        }
                        if (Data.Columns.Contains("EndTimeEnd") && Row["EndTimeEnd"].ToString().Trim() != "")
                        {

                            strWhere.Append(" AND EndDate <='" + Row["EndTimeEnd"].ToString().Trim() + "'");

                        }

                        // Outside workbench mode the department permission always applies. The
                        // role permission applies only when no RoleCode filter is given, because
                        // an explicit RoleCode takes its place.
                        strWhere.Append(" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='') ");

                        if (Data.Columns.Contains("DepCode") && Row["DepCode"].ToString().Trim() != "" && Row["DepCode"].ToString().Trim() != "01" && Row["DepCode"].ToString().Trim() != ",")
                        {//获取进入页面的组织机构权限
                            string[] depCodeStr = Row["DepCode"].ToString().Split(',');
                            string depWhere = " AND (";
                            for (int depC = 0; depC < depCodeStr.Length; depC++)
                            {
                                depWhere = depWhere + " SortDepCode like '" + depCodeStr[depC] + "%' OR";
                            }
                            depWhere = depWhere.Substring(0, depWhere.Length - 2);
                            depWhere += ")";
                            strWhere.Append(depWhere);
                        }
                        //RoleCode
                        if (Data.Columns.Contains("RoleCode") && Row["RoleCode"].ToString().Trim() != "" && Row["RoleCode"].ToString().Trim() != ",")
                        {

                            string roleCodes = Row["RoleCode"].ToString().Trim();
                            if (roleCodes.Contains(","))
                            {
                                strWhere.Append(" AND RoleCode in (" + roleCodes + ") ");
                            }
                            else
                                strWhere.Append(" AND RoleCode =" + roleCodes + "");
                        }
                        else
                        {
                            strWhere.Append(" AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='') ");
                        }
                        // 查询年份
                        if (Data.Columns.Contains("txtYear") && Row["txtYear"].ToString().Trim() != "")
                        {
                            strWhere.Append(" AND  years = " + Row["txtYear"].ToString().Trim() + "");
                        }


                    }
                    showField = @" * ";
                    // Rows with DelayState "未审核" come first, then "已审核", then the rest, each
                    // ordered by Years.
                    Ds = GetList(out PageTotals, out Totalcounts,
                            //where条件
                        strWhere.ToString(),
                            //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                           Page, Rows, "  (case DelayState when '未审核' then 0  when '已审核' then 1  end) asc ,Years ", 1, "VIEW_TB_PM_ANNUALLEAVE_FILTER",
                        showField, "AnnualLeaveId");
                    sOpResult = JSONHelper.ToEasyUiGrid(Ds);
                    break;
                //通过年份，和是否审核查看筛选后的年假信息
                #region
                case "AnnualLeaveBaseCompare":
                    // Requires non-empty PersonId, Years and date values, and an EndDate column,
                    // which is read without a check.
                    if (Data.Columns.Contains("PersonId") && Row["PersonId"].ToString() != "" && Row["Years"].ToString() != "" && Row["date"].ToString() != "")
                    {

                        // AnnualLeaveDelayDay comes from the first config row. Without a config
                        // row, or with a value of 0, the result is "0".
                        DataTable configTab = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Config().GetAllList().Tables[0];
                        int AnnualLeaveDelayDay = 0;
                        if (configTab != null && configTab.Rows.Count > 0)
                        {
                            AnnualLeaveDelayDay = Convert.ToInt32(configTab.Rows[0]["AnnualLeaveDelayDay"]);
                        }
                        string timear = Row["date"].ToString();    //转字符串
                        // '?' characters are replaced by spaces before parsing, so
                        // "2024-05-01?08:00" becomes "2024-05-01 08:00".
                        if (timear.IndexOf('?') > -1)
                        {
                            timear = timear.Replace('?', ' ');
                        }
                        DateTime dtStart = Convert.ToDateTime(timear);
                        string timear2 = Row["EndDate"].ToString();    //转字符串
                        if (timear2.IndexOf('?') > -1)
                        {
                            timear2 = timear2.Replace('?', ' ');
                        }
                        DateTime dt2 = Convert.ToDateTime(timear2);
                        // The result is the configured delay when date lies more than that many
                        // days after EndDate. For example, with 30 configured and date 45 days
                        // after EndDate the result is "30"; at 30 days or fewer it is "0".
                        if (AnnualLeaveDelayDay > 0)
                            if (ExecDateDiff(dtStart, dt2) > AnnualLeaveDelayDay) sOpResult = AnnualLeaveDelayDay.ToString();
                            else sOpResult = "0";
                        else sOpResult = "0";
                    }
                    break;
                #endregion

                //年假统计
                case "AnnualLeaveStatistics":
                    // AnnualLeaveStatistics reads its own filters from the row and returns plain
                    // table JSON.
                    sOpResult = AnnualLeaveStatistics(Row);



                    break;

                //未审核
                case "GetLeaveFlowId":

                    // Returns up to 100 leave rows for a CheckId, which is inserted as a raw
                    // number, ordered by starttime.
                    if (Data.Columns.Contains("CheckId") && Row["CheckId"].ToString().Trim() != "")
                    {
                        Ds = GetList(out PageTotals, out Totalcounts,
                                //where条件
                            " AND CheckId=" + Row["CheckId"].ToString().Trim(),
                                //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                               1, 100, "  starttime ", 1, @"View_Pm_LeaveFilter",
                            "*", "Id");

                        /*JSON数据转换输出*/
                        sOpResult = JSONHelper.ToEasyUiGrid(Ds);
                    }

                    break;

                case "GetLeaveFlowIdByT"://新建的返销登记绑定数据GetLeaveFlowIdByT
                    if (Data.Columns.Contains("CheckId") && Row["CheckId"].ToString().Trim() != "")
                    {
                        // StartTime and EndTime are converted with style 120 into "yyyy-mm-dd
                        // hh:mi:ss" text, and a NULL RealLeaveDay comes back as '0'. The CheckId
                        // value is matched against LeaveFlowId.
                        showField = @"[Id],[PersonId],[DepCode],[LeaveType],[RoleCode], CONVERT(varchar(19), [StartTime], 120) as [StartTime],CONVERT(varchar(19), [EndTime], 120) as [EndTime],
                            [LeaveCause],[ContactPhone],[Remarks],[LeaveDay],[AnnualLeaveDay],[AnnualLeaveRest],[TransactDate],[TransactMan],[AccessoryPath],[IsDelete],[TransactManId],
                            [CheckState],[LeaveTypeName],[CreatTime],[RegisterDate],[RegisterMan],[RegisterManId],[RegisterState],isnull(RealLeaveDay,'0') as RealLeaveDay,[CaseState],[RegisterFlowId],[BeOnLeave],[LeaveFlowId]";
                        Ds = GetList(out PageTotals, out Totalcounts,
                                //where条件
                            " AND LeaveFlowId='" + Row["CheckId"].ToString().Trim() + "'",
                                //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                               1, 100, "  RegisterDate ", 1, @"Tb_Pm_Leave", showField, "Id");

                        /*JSON数据转换输出*/
                        sOpResult = JSONHelper.ToEasyUiGrid(Ds);
                    }

                    break;

                //用于返销登记
                case "GetLeaveFlowIdByBustId":
                    if (Data.Columns.Contains("Id") && Row["Id"].ToString().Trim() != "")
                    {
                        // Finds the BussId of the workflow row whose Id is given (passed through
                        // ToSqlNumber), then lists up to 100 reversal rows of that BussId,
                        // left-joined to the leave view by leave Id.
                        showField = @"tb.StartTime,tb.EndTime,tb.RealLeaveDay,tb.BeOnLeave,vp.LeaveTypeName,vp.LeaveDay, vp.DepCode,vp.RoleCode,vp.PersonId,vp.LeaveType";
                        Ds = GetList(out PageTotals, out Totalcounts,
                                //where条件
                            " AND BussId=(select top 1 BussId from Tb_WorkFlow_BussList where Id=" + ToSqlNumber(Row["Id"]) + ")",
                                //第几页，一页显示几条数据，排序字段，排序方式,视图名称，输出列，单据编号
                               1, 100, " StartTime ", 1, @"Tb_Pm_LeaveBack tb left join View_Pm_LeaveFilter vp on tb.Id=vp.Id ", showField, "Id");

                        /*JSON数据转换输出*/
                        sOpResult = JSONHelper.ToEasyUiGrid(Ds);
                    }

                    break;

                //设置登记
                case "setLeaveRegister"://年假设置登记
                    // Requires FlowId plus the strJson, LeaveId, BeOnLeave and varLeaveDay
                    // columns. strJson is parsed by JsonToDataTable into one row per leave
                    // carrying Id, StartTime, EndTime, BeOnLeave, RealLeaveDay, proBeOnLeave and
                    // proRealLeaveDay.
                    if (Data.Columns.Contains("FlowId") && Row["FlowId"].ToString().Trim() != "")
                    {

                        DataTable fg1 = JsonToDataTable(Row.Table.Rows[0]["strJson"].ToString());
                        if (fg1 != null && fg1.Rows.Count > 0)
                        {

                            string curUserCode = Bp.LoginUserCode;
                            string curUserName = Bp.LoginUserName;
                            DateTime curTime = DateTime.Now;
                            decimal LeaveDay = 0;
                            // -100 marks "no proBeOnLeave or proRealLeaveDay supplied". These
                            // locals survive between rows but are set again for each annual-leave
                            // row.
                            int BeOnLeave = -100;
                            decimal RealLeaveDay = -100;
                            decimal RealLeaveDay0 = -100;
                            string annwhere;//年假的筛选条件
                            // yearsMinus carries the running balance from one annual-leave year to
                            // the next inside the inner loop, and it is reset to 0 for each leave.
                            decimal yearsMinus = 0;    //年假差值
                            decimal yearsToRestDay = 0;//需要修改的年假


                            for (int i = 0; i < fg1.Rows.Count; i++)
                            {
                                ModelLeave = b_Leave.GetModel(fg1.Rows[i]["Id"].ToString());//请假实体类
                                ModelLeave.StartTime = Convert.ToDateTime(fg1.Rows[i]["StartTime"]);
                                ModelLeave.EndTime = Convert.ToDateTime(fg1.Rows[i]["EndTime"]);
                                // The new values from strJson are written onto ModelLeave first.
                                // The comparisons below therefore set the new BeOnLeave and
                                // RealLeaveDay (on ModelLeave) against the proBeOnLeave and
                                // proRealLeaveDay values.
                                ModelLeave.BeOnLeave = Convert.ToInt32(fg1.Rows[i]["BeOnLeave"]);


                                // A blank RealLeaveDay is stored as 0.
                                if (fg1.Rows[i]["RealLeaveDay"].ToString().Trim() != "")
                                    ModelLeave.RealLeaveDay = Convert.ToDecimal(fg1.Rows[i]["RealLeaveDay"]);
                                else
                                    ModelLeave.RealLeaveDay = 0;


                                ModelLeave.RegisterManId = curUserCode;
                                ModelLeave.RegisterMan = curUserName;
                                ModelLeave.RegisterDate = curTime;

                                //开始计算年假
                                if (ModelLeave.LeaveTypeName.Trim() == "年假")
                                {
                                    //修改返销的年假假日
                                    if (fg1.Rows[i]["proBeOnLeave"].ToString().Trim() != "")
                                    {
                                        // Only leaves whose LeaveTypeName is "年假" adjust
                                        // annual-leave balances. Every other type just gets its
                                        // leave row saved below.
                                        BeOnLeave = Convert.ToInt32(fg1.Rows[i]["proBeOnLeave"]);
                                        RealLeaveDay = Convert.ToDecimal(fg1.Rows[i]["proRealLeaveDay"]);
                                    }
                                    else
                                    {
                                        BeOnLeave = -100;
                                        RealLeaveDay = -100;
                                    }
                                    yearsMinus = 0;


                                    // annwhere decides the order in which the person's approved
                                    // years are visited. It is newest first when proBeOnLeave is 1
                                    // and differs from the new BeOnLeave, or when the new
                                    // RealLeaveDay is below proRealLeaveDay; otherwise oldest
                                    // first, which includes the case of no pro values. Each
                                    // variant keeps rows with EndDate after the leave's StartTime
                                    // and Years up to the leave's EndTime year.
                                    annwhere = "";

                                    //后返销
                                    if (BeOnLeave != -100 && ModelLeave.BeOnLeave != BeOnLeave && BeOnLeave == 1)
                                    {
                                        annwhere = @" PersonId = '" + ModelLeave.PersonId.Trim() + "'" +
                                      " AND EndDate > '" + ModelLeave.StartTime + "' and Years<= " + Convert.ToDateTime(ModelLeave.EndTime).Year.ToString() +
                                      " order by Years desc";
                                    }

                                    else if (ModelLeave.BeOnLeave != BeOnLeave && BeOnLeave == 0)//先返销
                                    {
                                        annwhere = @" PersonId = '" + ModelLeave.PersonId.Trim() + "'" +
                                      " AND EndDate > '" + ModelLeave.StartTime + "' and Years<= " + Convert.ToDateTime(ModelLeave.EndTime).Year.ToString() +
                                      " order by Years ";
                                    }
                                    else
                                    {

                                        //请假小于返销则增加天数
                                        if (ModelLeave.RealLeaveDay < RealLeaveDay)
                                        {
                                            annwhere = @" PersonId = '" + ModelLeave.PersonId.Trim() + "'" +
                                                    " AND EndDate > '" + ModelLeave.StartTime + "' and Years<= " + Convert.ToDateTime(ModelLeave.EndTime).Year.ToString() +
                           " order by Years desc ";
                                        }
                                        else
                                        {
                                            //请假等于或者大于 返销则减去天数
                                            annwhere = @" PersonId = '" + ModelLeave.PersonId.Trim() + "'" +
                                       " AND EndDate > '" + ModelLeave.StartTime + "' and Years<= " + Convert.ToDateTime(ModelLeave.EndTime).Year.ToString() +
                                               " order by Years ";
                                        }

                                    }
                                    // Only "已审核" rows are adjusted. The rows are read once per
                                    // leave, so changes saved earlier in the inner loop are not
                                    // reflected in Annltable.
                                    DataTable Annltable = B_AnnualLeave.GetList(@" CheckState='已审核' and " + annwhere).Tables[0];

                                    // yearsToRestDay keeps proRealLeaveDay, so the test below
                                    // still compares against it after RealLeaveDay is rewritten
                                    // inside the loop.
                                    yearsToRestDay = RealLeaveDay;
                                    #region
                                    for (int j = 0; j < Annltable.Rows.Count; j++)
                                    {
                                        // This branch handles a change to an earlier registration:
                                        // a pro value was supplied, and either proBeOnLeave is 1
                                        // and the state differs, or the new RealLeaveDay differs
                                        // from proRealLeaveDay. The else branch handles a first
                                        // registration.
                                        if (BeOnLeave != -100 && ((ModelLeave.BeOnLeave != BeOnLeave && BeOnLeave == 1) ||
                                            ModelLeave.RealLeaveDay != yearsToRestDay))
                                        {
                                            // When proBeOnLeave is 1 and the state changed,
                                            // RealLeaveDay keeps proRealLeaveDay, so those days
                                            // are handed back on the path below.
                                            if (ModelLeave.BeOnLeave != BeOnLeave && BeOnLeave == 1)
                                            {
                                                //先前请假，再循环增加年假天数
                                            }
                                            else
                                            {
                                                // When both states are 0 and only the day count
                                                // changed, the adjustment for this leave stops.
                                                if (ModelLeave.BeOnLeave == BeOnLeave && BeOnLeave == 0)
                                                {
                                                    break;
                                                }
                                                // proBeOnLeave 0 with a changed state turns the
                                                // whole new RealLeaveDay into a negative amount,
                                                // meaning days to take from the balances. Otherwise
                                                // RealLeaveDay becomes proRealLeaveDay minus the new
                                                // value, positive to give back and negative to take;
                                                // pro 3 and new 1 give 2 to hand back on the first
                                                // pass.
                                                if (ModelLeave.BeOnLeave != BeOnLeave && BeOnLeave == 0)//后请假，从最新的年增加
                                                {
                                                    RealLeaveDay = -Convert.ToDecimal(ModelLeave.RealLeaveDay);
                                                }
                                                else
                                                {
                                                    RealLeaveDay = RealLeaveDay - Convert.ToDecimal(ModelLeave.RealLeaveDay);
                                                }
                                            }

                                            // Give-back path. The amount is added to the year's
                                            // SurplusDay: the first row adds RealLeaveDay, and
                                            // later rows add the excess carried in yearsMinus.
                                            if (RealLeaveDay >= 0)//如果剩余天数大于等于0天，返销
                                            {//返销天数大于0

                                                ModelAnnualLeave = BaseModel<Tb_Pm_AnnualLeave>.ToModel(Annltable.Rows[j]);

                                                if (yearsMinus == 0)//初始情况返销
                                                {
                                                    RealLeaveDay0 = RealLeaveDay;//当前返销年假天数
                                                    yearsMinus = Convert.ToDecimal(ModelAnnualLeave.SurplusDay) + RealLeaveDay;

                                                }
                                                else
                                                {
                                                    RealLeaveDay0 = yearsMinus;
                                                    yearsMinus = Convert.ToDecimal(ModelAnnualLeave.SurplusDay) + yearsMinus;
                                                }


                                                // When the sum exceeds the year's LeaveDay, the year
                                                // is filled up to LeaveDay, RestDay drops by the
                                                // excess (not below 0) and the excess moves to the
                                                // next row. For example SurplusDay 4, LeaveDay 5,
                                                // RestDay 1 with 3 to give back: sum 7, excess 2,
                                                // RestDay 0, SurplusDay 5, and 2 carried on.
                                                if (yearsMinus > ModelAnnualLeave.LeaveDay)
                                                {//返销
                                                    yearsMinus = yearsMinus - Convert.ToDecimal(ModelAnnualLeave.LeaveDay);

                                                    //修改考勤表的的歇息天数
                                                    if (ModelAnnualLeave.RestDay >= yearsMinus)
                                                    {

                                                        ModelAnnualLeave.RestDay = ModelAnnualLeave.RestDay - yearsMinus;
                                                    }
                                                    else
                                                    {
                                                        ModelAnnualLeave.RestDay = 0;
                                                    }

                                                    // SurplusDay + (LeaveDay - SurplusDay) equals
                                                    // LeaveDay, so the year ends full.
                                                    ModelAnnualLeave.SurplusDay = ModelAnnualLeave.SurplusDay +
                                                    (ModelAnnualLeave.LeaveDay - ModelAnnualLeave.SurplusDay);
                                                    B_AnnualLeave.Update(ModelAnnualLeave);
                                                }
                                                else//停止返销
                                                {

                                                    // Otherwise the sum fits: SurplusDay takes it,
                                                    // RestDay drops by the amount applied to this row as
                                                    // an absolute difference, and the loop stops. For
                                                    // example SurplusDay 3, LeaveDay 5, RestDay 2 with 1
                                                    // to give back gives SurplusDay 4 and RestDay |2-1|
                                                    // = 1.
                                                    ModelAnnualLeave.SurplusDay = yearsMinus;
                                                    ModelAnnualLeave.RestDay = Math.Abs(Convert.ToDecimal(ModelAnnualLeave.RestDay) - RealLeaveDay0);
                                                    B_AnnualLeave.Update(ModelAnnualLeave);
                                                    break;
                                                }

                                            }
                                            else
                                            {//小于0天

                                                // Take path. The amount is made positive and
                                                // deducted from SurplusDay, with the starting
                                                // balance capped by the whole days between the
                                                // leave's StartTime and the year's EndDate.
                                                RealLeaveDay = Math.Abs(RealLeaveDay);

                                                ModelAnnualLeave = BaseModel<Tb_Pm_AnnualLeave>.ToModel(Annltable.Rows[j]);

                                                if (yearsMinus >= 0)
                                                {
                                                    // LeaveDay here is that day count, not the
                                                    // entitlement. When it is smaller than SurplusDay it
                                                    // serves as the starting balance, so 2 days left
                                                    // before EndDate with SurplusDay 5 and 1 to take
                                                    // give yearsMinus 1.
                                                    LeaveDay = Convert.ToInt32(Math.Floor(ExecDateDiff(Convert.ToDateTime(ModelAnnualLeave.EndDate), Convert.ToDateTime(ModelLeave.StartTime))));
                                                    if (LeaveDay < Convert.ToDecimal(ModelAnnualLeave.SurplusDay))
                                                    {
                                                        yearsMinus = LeaveDay - RealLeaveDay;
                                                        RealLeaveDay0 = yearsMinus;
                                                    }
                                                    else
                                                    {
                                                        RealLeaveDay0 = RealLeaveDay;
                                                        yearsMinus = Convert.ToDecimal(ModelAnnualLeave.SurplusDay) - RealLeaveDay;

                                                    }

                                                }
                                                else
                                                {
                                                    // A negative yearsMinus is the shortfall carried
                                                    // from the previous year, and it is added to this
                                                    // year's SurplusDay.
                                                    RealLeaveDay0 = yearsMinus;
                                                    yearsMinus = Convert.ToDecimal(ModelAnnualLeave.SurplusDay) + yearsMinus;
                                                }

                                                // A non-negative result closes the adjustment:
                                                // SurplusDay becomes the remainder, RestDay grows by
                                                // the days taken, and the loop stops. For example
                                                // SurplusDay 5, RestDay 0, 2 to take and EndDate 100
                                                // days after StartTime give SurplusDay 3 and RestDay
                                                // 2.
                                                if (yearsMinus >= 0)
                                                {
                                                    ModelAnnualLeave.SurplusDay = yearsMinus;
                                                    if (RealLeaveDay0 >= 0)
                                                    {
                                                        if (LeaveDay != 0 && LeaveDay >= Convert.ToDecimal(ModelAnnualLeave.SurplusDay))
                                                        {
                                                            ModelAnnualLeave.RestDay = ModelAnnualLeave.RestDay + RealLeaveDay0;
                                                        }
                                                        else
                                                        {
                                                            ModelAnnualLeave.RestDay = ModelAnnualLeave.RestDay + Convert.ToDecimal(ModelLeave.RealLeaveDay);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        ModelAnnualLeave.RestDay = ModelAnnualLeave.RestDay + Math.Abs(RealLeaveDay0);
                                                    }
                                                    B_AnnualLeave.Update(ModelAnnualLeave);
                                                    break;
                                                }
                                                else
                                                {//开始增加的时候对减后值进行判断，如果大于0则将其余的天数云会继续下最近年假
                                                    // A negative result empties this year's SurplusDay,
                                                    // adjusts RestDay and keeps the negative yearsMinus,
                                                    // so the next row covers the rest.
                                                    if (LeaveDay != 0 && LeaveDay <= Convert.ToInt32(ModelAnnualLeave.SurplusDay))
                                                    {
                                                        ModelAnnualLeave.RestDay = Math.Abs(Convert.ToDecimal(ModelAnnualLeave.RestDay) - LeaveDay);
                                                        ModelAnnualLeave.SurplusDay = 0;
                                                    }
                                                    else
                                                    {
                                                        ModelAnnualLeave.RestDay = ModelAnnualLeave.RestDay + Math.Abs(yearsMinus);
                                                        ModelAnnualLeave.SurplusDay = 0;
                                                    }
                                                    B_AnnualLeave.Update(ModelAnnualLeave);
                                                }
                                            }
                                        }
                                        else
                                        {//新增的
                                            // First registration. Only a row whose BeOnLeave is
                                            // "1" deducts days, using the new RealLeaveDay, and
                                            // years with no SurplusDay left are skipped. For
                                            // example SurplusDay 5, RestDay 1, RealLeaveDay 2 and
                                            // EndDate 200 days after StartTime give SurplusDay 3
                                            // and RestDay 3, then the loop stops.
                                            if (fg1.Rows[i]["BeOnLeave"].ToString().Trim() == "1")//如果是后请假再计算返回年假
                                            {
                                                //修改考勤表的的歇息天数
                                                if (Convert.ToInt32(Annltable.Rows[j]["SurplusDay"]) > 0)
                                                {
                                                    ModelAnnualLeave = BaseModel<Tb_Pm_AnnualLeave>.ToModel(Annltable.Rows[j]);
                                                    if (yearsMinus >= 0)
                                                    {
                                                        LeaveDay = Convert.ToInt32(Math.Floor(ExecDateDiff(Convert.ToDateTime(ModelAnnualLeave.EndDate), Convert.ToDateTime(ModelLeave.StartTime))));
                                                        // When fewer whole days remain before EndDate than
                                                        // SurplusDay, that day count is the balance. For
                                                        // example 2 days left, SurplusDay 5 and RealLeaveDay
                                                        // 1 give yearsMinus 1, so SurplusDay becomes 1 and
                                                        // RestDay grows by 1.
                                                        if (LeaveDay < Convert.ToDecimal(ModelAnnualLeave.SurplusDay))
                                                        {
                                                            yearsMinus = LeaveDay - Convert.ToDecimal(ModelLeave.RealLeaveDay);
                                                            RealLeaveDay0 = yearsMinus;
                                                        }
                                                        else
                                                        {
                                                            RealLeaveDay0 = Convert.ToDecimal(ModelLeave.RealLeaveDay);
                                                            yearsMinus = Convert.ToDecimal(ModelAnnualLeave.SurplusDay) - Convert.ToDecimal(ModelLeave.RealLeaveDay);
                                                        }

                                                    }
                                                    else//小于0的皆为负数
                                                    {
                                                        // A shortfall carried from an earlier year is added
                                                        // to this year's SurplusDay, and the carried amount
                                                        // becomes RealLeaveDay0 for the RestDay update.
                                                        RealLeaveDay0 = yearsMinus;
                                                        yearsMinus = Convert.ToDecimal(ModelAnnualLeave.SurplusDay) + yearsMinus;
                                                    }
                                                    if (yearsMinus >= 0)
                                                    {
                                                        ModelAnnualLeave.SurplusDay = yearsMinus;
                                                        if (RealLeaveDay0 >= 0)
                                                        {
                                                            ModelAnnualLeave.RestDay = ModelAnnualLeave.RestDay + Math.Abs(Convert.ToDecimal(ModelLeave.RealLeaveDay));
                                                        }
                                                        else
                                                        {
                                                            ModelAnnualLeave.RestDay = ModelAnnualLeave.RestDay + Math.Abs(RealLeaveDay0);
                                                        }
                                                        B_AnnualLeave.Update(ModelAnnualLeave);
                                                        break;
                                                    }
                                                    else
                                                    {//开始增加的时候对减后值进行判断，如果大于0则将其余的天数云会继续下最近年假

                                                        // Still short: this year's SurplusDay is set to 0,
                                                        // RestDay is adjusted, and the negative yearsMinus
                                                        // carries into the next row.
                                                        if (LeaveDay != 0 && LeaveDay <= Convert.ToInt32(ModelAnnualLeave.SurplusDay))
                                                        {
                                                            ModelAnnualLeave.RestDay = Math.Abs(Convert.ToDecimal(ModelAnnualLeave.RestDay) - LeaveDay);
                                                            ModelAnnualLeave.SurplusDay = 0;
                                                        }
                                                        else
                                                        {
                                                            ModelAnnualLeave.RestDay = ModelAnnualLeave.RestDay + Math.Abs(yearsMinus);
                                                            ModelAnnualLeave.SurplusDay = 0;
                                                        }
                                                        B_AnnualLeave.Update(ModelAnnualLeave);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                }

                                // Every parsed leave row is saved, annual leave or not, after any
                                // balance changes for it.
                                b_Leave.Update(ModelLeave);



                            }

                            //考勤返销数据
                            ModelLeaveShow = b_LeaveShow.GetModel(Row["LeaveId"].ToString());
                            // The show record's BeOnLeave is 1 when the request's BeOnLeave text
                            // contains '1' anywhere, so "0,1" gives 1; otherwise it is 0.
                            // RealLeaveDay comes from varLeaveDay, and the times are taken only
                            // when non-blank.
                            if (Row["BeOnLeave"].ToString().IndexOf('1') > -1)
                                ModelLeaveShow.BeOnLeave = 1;
                            else
                                ModelLeaveShow.BeOnLeave = 0;
                            ModelLeaveShow.RealLeaveDay = Convert.ToDecimal(Row["varLeaveDay"]);
                            if (Row["varStartTime"].ToString() != "")
                            {
                                ModelLeaveShow.StartTime = Convert.ToDateTime(Row["varStartTime"]);
                            }
                            if (Row["varEndTime"].ToString() != "")
                            {
                                ModelLeaveShow.EndTime = Convert.ToDateTime(Row["varEndTime"]);
                            }
                            ModelLeaveShow.RegisterManId = curUserCode;
                            ModelLeaveShow.RegisterMan = curUserName;
                            ModelLeaveShow.RegisterDate = curTime;
                            b_LeaveShow.Update(ModelLeaveShow);


                        }
                    }
                    break;

                //不返销登记
                case "checkLeaveState":
                    // Returns "False" when the person has a non-deleted leave that is neither
                    // "已驳回" nor "审核不通过" and still has no RegisterManId. Otherwise the result stays
                    // "", not "True".
                    if (Data.Columns.Contains("PersonId") && Row["PersonId"].ToString().Trim() != "")
                    {
                        string Leavestate = " ISNULL(ISDELETE,0)=0 and CHECKSTATE!='已驳回' and CHECKSTATE!='审核不通过' and PersonId='" + Row["PersonId"].ToString().Trim().Replace("'", "''") +
                             "' AND ISNULL( RegisterManId,'')='' ";

                        DataTable fg = b_LeaveShow.GetList(Leavestate).Tables[0];
                        if (fg.Rows.Count > 0)
                        {
                            sOpResult = "False";
                        }

                    }
                    break;

                case "checkAnnualLeaveState":
                    if (Data.Columns.Contains("PersonId") && Row["PersonId"].ToString().Trim() != "")
                    {
                        // Runs the same check limited to leavetypename "年假", as a direct query on
                        // View_Tb_Pm_LeaveJoinLeaveShow_Filter.
                        string Leavestate = @" select *from View_Tb_Pm_LeaveJoinLeaveShow_Filter WHERE ISNULL(ISDELETE,0)=0 and CHECKSTATE!='已驳回' and CHECKSTATE!='审核不通过' and PersonId='" +
                            Row["PersonId"].ToString().Trim().Replace("'", "''") + "' AND ISNULL( RegisterManId,'')='' and leavetypename='年假' ";

                        DataTable mttable = new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString).Query(Leavestate).Tables[0];
                        if (mttable.Rows.Count > 0)
                        {
                            sOpResult = "False";
                        }

                    }
                    break;
            }





            return sOpResult;
        }


        //年假统计 
        private string AnnualLeaveStatistics(DataRow Row)
        {
            // Builds parameters for Proc_Tb_Pm_AnnualLeaveStatistics. Department, entry-date
            // bounds and entry-year bounds travel as separate VarChar(36) parameters, empty when
            // absent, while role and year bounds are appended as SQL text to @Where, which always
            // starts with the RestDay>0 clause.
            string Json_result = "";

            //参数
            string OrderWhere = "";

            //部门
            string DepCode = "";
            // 入职日期开始
            string EntryDateStart = "";
            //入职日期截止
            string EntryDateEnd = "";
            // 入司年份      
            string EntryYearStart = "";
            string EntryYearEnd = "";



            OrderWhere = "  and Tb_Pm_AnnualLeave.RestDay>0 ";

            //部门ID
            if (Row.Table.Columns.Contains("DepCode") && Row["DepCode"].ToString().Trim() != "")
            {
                DepCode = Row["DepCode"].ToString().Trim();
            }
            //角色Id
            if (Row.Table.Columns.Contains("RoleCode") && Row["RoleCode"].ToString().Trim() != "")
            {
                // RoleCode is quoted here, unlike the role filters built in Operate.
                OrderWhere = OrderWhere + "  and RoleCode='" + Row["RoleCode"].ToString().Trim() + "'";
            }
            //入职日期开始
            if (Row.Table.Columns.Contains("EntryDateStart") && Row["EntryDateStart"].ToString().Trim() != "")
            {
                EntryDateStart = Row["EntryDateStart"].ToString().Trim();
            }
            //入职日期截止
            if (Row.Table.Columns.Contains("EntryDateEnd") && Row["EntryDateEnd"].ToString().Trim() != "")
            {
                EntryDateEnd = Row["EntryDateEnd"].ToString().Trim();
            }
            //入司年份
            if (Row.Table.Columns.Contains("EntryYearStart") && Row["EntryYearStart"].ToString().Trim() != "")
            {
                EntryYearStart = Row["EntryYearStart"].ToString().Trim();
            }
            //入司年份
            if (Row.Table.Columns.Contains("EntryYearEnd") && Row["EntryYearEnd"].ToString().Trim() != "")
            {
                EntryYearEnd = Row["EntryYearEnd"].ToString().Trim();
            }


            //年份开始
            if (Row.Table.Columns.Contains("yearsStart") && Row["yearsStart"].ToString().Trim() != "")
            {
                // Year bounds are inserted as raw numbers qualified by the Tb_Pm_AnnualLeave table
                // name, so the procedure's query must include that table under this name.
                OrderWhere = OrderWhere + " and Tb_Pm_AnnualLeave.Years >=" + Row["yearsStart"].ToString().Trim() + "";
            }
            //截止年份
            if (Row.Table.Columns.Contains("yearsEnd") && Row["yearsEnd"].ToString().Trim() != "")
            {
                OrderWhere = OrderWhere + " and Tb_Pm_AnnualLeave.Years <=" + Row["yearsEnd"].ToString().Trim() + "";
            }
            #region 查询数据库SP





            //传入查询条件
            DataTable Table = new DataTable();
            // DbHelperSQL.ConnectionString is a static setting taken from the login connection
            // string, while the procedure itself runs through DbHelperSQLP with
            // PubConstant.PrivateConnectionString.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = new SqlParameter[] {
                //DepCode
                    new SqlParameter ("@DepCode",SqlDbType.VarChar,36),
                //EntryDateStart
                    new SqlParameter ("@EntryDateStart",SqlDbType.VarChar,36),
                //EntryDateEnd
                    new SqlParameter ("@EntryDateEnd",SqlDbType.VarChar,36),
                //EntryYearStart
                    new SqlParameter ("@EntryYearStart",SqlDbType.VarChar,36),
                    //EntryYearEnd
                    new SqlParameter ("@EntryYearEnd",SqlDbType.VarChar,36),
                    //OrderWhere
                    new SqlParameter ("@Where",SqlDbType.NVarChar,400)

                                        };
            //传进参数
            parameters[0].Value = DepCode;
            parameters[1].Value = EntryDateStart;
            parameters[2].Value = EntryDateEnd;
            parameters[3].Value = EntryYearStart;
            parameters[4].Value = EntryYearEnd;
            parameters[5].Value = OrderWhere;

            //传入DbHelperSQLP方法，返回 Table
            Table = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Pm_AnnualLeaveStatistics", parameters, "RetDataSet").Tables[0];

            // The first table returned by the procedure goes out as plain table JSON.
            Json_result = JSONHelper.FromDataTable(Table);
            #endregion


            return Json_result;



        }





        //添加备注
        private string AnnualLeaveRemark(string[] Ids, string Remark)
        {

            // Empty, null and "undefined" ids are skipped. The result is "true" when at least one
            // row was updated and "false" otherwise, for example when Ids is just "undefined".
            int Count = 0;
            string result = "false";

            for (int intF = 0; intF < Ids.Length; intF++)
            {

                if (Ids[intF] != "" && Ids[intF] != null && Ids[intF] != ("undefined"))
                {
                    ModelAnnualLeave = B_AnnualLeave.GetModel(Ids[intF]);
                    ModelAnnualLeave.Remark = Remark;
                    B_AnnualLeave.Update(ModelAnnualLeave);
                    Count++;
                }
            }

            if (Count > 0)
            {
                result = "true";
            }

            return result;
        }

        //保存修改功能
        private string AnnualLeaveEditList(string[] Ids, string Bools)
        {

            // Writes the given CheckState to every id without skipping blanks. Because
            // string.Split always yields at least one element, the result is "true" whenever no
            // call throws.
            int Count = 0;
            string result = "false";


            for (int intF = 0; intF < Ids.Length; intF++)
            {

                ModelAnnualLeave = B_AnnualLeave.GetModel(Ids[intF]);
                ModelAnnualLeave.CheckState = Bools;
                B_AnnualLeave.Update(ModelAnnualLeave);
                Count++;

            }
            if (Count > 0)
            {
                result = "true";
            }

            return result;
        }




        //根据考勤等表,请假类型和部门查询人数,天数,部门等信息
        private string getQjStatisticsColoum(string strWhere,string StatisticType)
        {

            //传入查询条件
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // Runs Proc_QjStatistics_Coloum with the where text as a VarChar(500) parameter, then
            // rebuilds the result so that each leave type appears as 天数 rows, plus 人次 rows when
            // StatisticType is "ALL".
            SqlParameter[] parameters = new SqlParameter[] {
                //strWhere
                 new SqlParameter ("@strWhere", SqlDbType.VarChar, 500) 
                };
            //传进参数
            parameters[0].Value = strWhere;

            DataTable result = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_QjStatistics_Coloum", parameters, "RetDataSet").Tables[0];



            // distinctTable holds one row per LeaveTypeName. reultserctTable starts as an empty
            // clone with the same columns and is filled by ImportRow.
            DataTable distinctTable = result.DefaultView.ToTable(true, "LeaveTypeName");
            DataTable reultserctTable = result.Clone();
            for (int intRow = 0; intRow < result.Rows.Count; intRow++)
            {
                for (int intcolum = 0; intcolum < distinctTable.Rows.Count; intcolum++)
                {

                    if (distinctTable.Rows[intcolum]["LeaveTypeName"] == result.Rows[intRow]["LeaveTypeName"])
                    {

                        // ImportRow copies the row as it stands at that moment. With "ALL" the
                        // same source row is therefore imported twice, first named "<type>人次" and
                        // then renamed from the distinct name to "<type>天数".
                        if (StatisticType == "ALL")
                        {
                            result.Rows[intRow]["LeaveTypeName"] = distinctTable.Rows[intcolum]["LeaveTypeName"]?.ToString() + "人次";
                            reultserctTable.ImportRow(result.Rows[intRow]);

                        }
                            result.Rows[intRow]["LeaveTypeName"] = distinctTable.Rows[intcolum]["LeaveTypeName"]?.ToString() + "天数";
                            reultserctTable.ImportRow(result.Rows[intRow]);
                            distinctTable.Rows[intcolum].Delete();
                    }
                }
            }

            return JSONHelper.FromDataTable(reultserctTable);



        }












        //请假统计
        private string QjStatisticsStatistics(string OpType, string strWhere, string DepCode, string RoleCode, string sDate, string eDate)
        {

            //传入查询条件
            DataTable Table = new DataTable();
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

            // "ALL" passes the department prefix, role and date window to
            // Proc_Tb_Pm_Leave_Statistics and pivots a non-empty result with RCC. "DETAIL" passes
            // the where text to Proc_Tb_Pm_Leave_Detail_Statistics and returns its table as is.
            // Any other OpType returns the JSON of an empty table.
            switch (OpType)
            {
                case "ALL":

                    //传入查询条件
                    SqlParameter[] parameters = new SqlParameter[] {
                //DepCode
                    new SqlParameter ("@SortDepCode",SqlDbType.VarChar,36),
                //RoleCode
                    new SqlParameter ("@RoleCode",SqlDbType.VarChar,36),
                //sDate
                    new SqlParameter ("@StartTime",SqlDbType.VarChar,36),
                //eDate
                    new SqlParameter ("@EndTime",SqlDbType.VarChar,36)
                                        };
                    //传进参数
                    parameters[0].Value = DepCode;
                    parameters[1].Value = RoleCode;
                    parameters[2].Value = sDate;
                    parameters[3].Value = eDate;
                    //传入DbHelperSQLP方法，返回 Table
                    Table = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Pm_Leave_Statistics", parameters, "RetDataSet").Tables[0];

                    if (Table.Rows.Count > 0)
                    {
                        Table = RCC(Table);
                    }
                    break;
                case "DETAIL":
                    //传入查询条件
                    SqlParameter[] parameters1 = new SqlParameter[] {
                    new SqlParameter ("@strWhere",SqlDbType.VarChar,500)
                                        };
                    //传进参数
                    parameters1[0].Value = strWhere;

                    
                    //传入DbHelperSQLP方法，返回 Table
                    Table = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Pm_Leave_Detail_Statistics",parameters1, "RetDataSet").Tables[0];
                    break;





            }

           



            if (Table.Rows.Count > 0)
            {
                return JSONHelper.FromDataTable(Table);
            }
            else
                return JSONHelper.FromDataTable(Table);

        }


        //请假统计之前的转换
        private DataTable RCC(DataTable _outDataSource)
        {

            // Pivots per-department rows into one row per department. For each distinct leave type
            // k (counted from 1) it adds "假期类别k" (string, default "0"), "<type>人次" (int) and
            // "<type>天数" (decimal), then 人次小计 and 天数小计; types A and B give 部门名称, 假期类别1, A人次, A天数,
            // 假期类别2, B人次, B天数, 人次小计, 天数小计. The source must provide DepName, LeaveTypeName, Man,
            // LeaveDay, ManTo, LeaveDayTo, ManTotal and LeaveDayTotal.
            DataTable distinctTable = _outDataSource.DefaultView.ToTable(true, "LeaveTypeName");

            //创建表格
            DataTable relDt = new DataTable();

            //创建列1部门
            DataColumn dc1 = new DataColumn();
            dc1.ColumnName = "部门名称";
            dc1.Caption = "";
            relDt.Columns.Add(dc1);
            StringBuilder strWhereQjStatistics = new StringBuilder();

            int x1 = 0;
            foreach (DataRow row1 in distinctTable.Rows)
            {
                x1++;
                //主要继续创建列                      
                dc1 = new DataColumn();
                dc1.DataType = typeof(string);
                dc1.ColumnName = "假期类别" + x1.ToString();
                dc1.DefaultValue = 0;
                relDt.Columns.Add(dc1);
                //按类型统计人数
                dc1 = new DataColumn();
                dc1.DataType = typeof(int);
                dc1.ColumnName = row1["LeaveTypeName"]?.ToString() + "人次";
                dc1.Caption = "ManTo";
                dc1.DefaultValue = 0;
                relDt.Columns.Add(dc1);
                //按类型统计天数
                dc1 = new DataColumn();
                dc1.DataType = typeof(decimal);
                dc1.ColumnName = row1["LeaveTypeName"]?.ToString() + "天数";
                dc1.Caption = "LeaveDay";
                dc1.DefaultValue = 0;
                relDt.Columns.Add(dc1);
            }

            //创建列人数总计
            dc1 = new DataColumn();
            dc1.DataType = typeof(int);
            dc1.ColumnName = "人次小计";
            dc1.DefaultValue = 0;
            relDt.Columns.Add(dc1);
            //创建列天数总计
            dc1 = new DataColumn();
            dc1.DataType = typeof(decimal);
            dc1.ColumnName = "天数小计";
            dc1.DefaultValue = 0;
            relDt.Columns.Add(dc1);





            DataTable distinctTable1 = _outDataSource.DefaultView.ToTable(true, "DepName");


            foreach (DataRow row in distinctTable1.Rows)
            {
                //插入行数据

                DataRow row1 = relDt.NewRow();
                row1["部门名称"] = row["DepName"].ToString();

                int x = 0;
                foreach (DataRow row2 in distinctTable.Rows)
                {
                    x++;
                    // For each department and type only the first matching source row is used.
                    // 假期类别k is set to the type name only when such a row exists and otherwise
                    // keeps its default "0".
                    DataRow[] findrow = _outDataSource.Select("DepName='" + row["DepName"]?.ToString() + "' and " +
                    "LeaveTypeName='" + row2["LeaveTypeName"]?.ToString() + "'");

                    if (findrow.Length > 0)
                    {

                        row1["假期类别" + x.ToString()] = row2["LeaveTypeName"];
                        row1[row2["LeaveTypeName"]?.ToString() + "人次"] = findrow[0]["Man"];
                        row1[row2["LeaveTypeName"]?.ToString() + "天数"] = findrow[0]["LeaveDay"];
                    }
                }

                //按部门计算天数

                DataRow[] findrows = _outDataSource.Select("DepName='" + row["DepName"].ToString() + "'");

                if (findrows.Length > 0)
                {

                    //计算行总数
                    row1["人次小计"] = findrows[0]["ManTo"];
                    // Department subtotals are copied from the first source row of that department
                    // rather than summed here.
                    row1["天数小计"] = findrows[0]["LeaveDayTo"];

                }
                relDt.Rows.Add(row1);

            }

            //插入合计行数据
            DataRow row3 = relDt.NewRow();
            row3["部门名称"] = "合计";

            int x2 = 0;
            int hj = 0;
            decimal hj1 = 0;
            foreach (DataRow row4 in distinctTable.Rows)
            {
                x2++;

                // Per-type totals are summed with Compute over rows whose 假期类别k equals the type,
                // which leaves out departments that kept the default "0". The total row is added
                // only after these sums, so it never counts itself.
                DataRow[] dhj = _outDataSource.Select("LeaveTypeName='" + row4["LeaveTypeName"]?.ToString() + "'");
                //计算个数
                hj = Convert.ToInt32(relDt.Compute("sum(" + row4["LeaveTypeName"]?.ToString() + "人次)", "假期类别" + x2.ToString() + "='" +
                    row4["LeaveTypeName"]?.ToString() + "'"));

                hj1 = Convert.ToDecimal(relDt.Compute("sum(" + row4["LeaveTypeName"]?.ToString() + "天数)", "假期类别" + x2.ToString() + "='" +
                    row4["LeaveTypeName"]?.ToString() + "'"));
                if (dhj.Length > 0)
                {
                    row3["假期类别" + x2.ToString()] = row4["LeaveTypeName"];
                    row3[row4["LeaveTypeName"]?.ToString() + "人次"] = hj;
                    row3[row4["LeaveTypeName"]?.ToString() + "天数"] = hj1;
                }
            }
            //计算行总数
            row3["人次小计"] = _outDataSource.Rows[0]["ManTotal"];
            // Grand totals come from ManTotal and LeaveDayTotal of the first source row, so RCC
            // needs at least one row; QjStatisticsStatistics checks the row count before calling
            // it.
            row3["天数小计"] = _outDataSource.Rows[0]["LeaveDayTotal"];
            relDt.Rows.Add(row3);

            return relDt;
        }

        //请假明细统计的转换
        private DataTable RCCDetail(DataTable _outDataSource)
        {

            // Applies the same pivot as RCC but keyed by person (DepName, Name, PersonId). Only
            // the 天数 columns and 天数小计 are filled, so the 人次 columns keep their default 0.
            DataTable distinctTable = _outDataSource.DefaultView.ToTable(true, "LeaveTypeName");

            //创建表格
            DataTable relDt = new DataTable();

            //创建列1部门
            DataColumn dc1 = new DataColumn();
            dc1.ColumnName = "部门名称";
            dc1.Caption = "";
            relDt.Columns.Add(dc1);
            //创建列2名字
            DataColumn dc2 = new DataColumn();
            dc2.ColumnName = "Name";
            dc2.Caption = "";
            relDt.Columns.Add(dc2);
            StringBuilder strWhereQjStatistics = new StringBuilder();

            int x1 = 0;
            foreach (DataRow row1 in distinctTable.Rows)
            {
                x1++;
                //主要继续创建列
                
                dc1 = new DataColumn();
                dc1.DataType = typeof(string);
                dc1.ColumnName = "假期类别" + x1.ToString();
                dc1.DefaultValue = 0;
                relDt.Columns.Add(dc1);
                //按类型统计人数
                dc1 = new DataColumn();
                dc1.DataType = typeof(int);
                dc1.ColumnName = row1["LeaveTypeName"]?.ToString() + "人次";
                dc1.Caption = "ManTo";
                dc1.DefaultValue = 0;
                relDt.Columns.Add(dc1);
                //按类型统计天数
                dc1 = new DataColumn();
                dc1.DataType = typeof(decimal);
                dc1.ColumnName = row1["LeaveTypeName"]?.ToString() + "天数";
                dc1.Caption = "LeaveDay";
                dc1.DefaultValue = 0;
                relDt.Columns.Add(dc1);
            }

            //创建列人数总计
            dc1 = new DataColumn();
            dc1.DataType = typeof(int);
            dc1.ColumnName = "人次小计";
            dc1.DefaultValue = 0;
            relDt.Columns.Add(dc1);
            //创建列天数总计
            dc1 = new DataColumn();
            dc1.DataType = typeof(decimal);
            dc1.ColumnName = "天数小计";
            dc1.DefaultValue = 0;
            relDt.Columns.Add(dc1);





            DataTable distinctTable1 = _outDataSource.DefaultView.ToTable(true, "DepName", "Name", "PersonId");
            foreach (DataRow row in distinctTable1.Rows)
            {
                //插入行数据

                DataRow row1 = relDt.NewRow();
                row1["部门名称"] = row["DepName"].ToString();
                row1["Name"] = row["Name"].ToString();

                int x = 0;
                foreach (DataRow row2 in distinctTable.Rows)
                {
                    x++;
                    // Matching is by PersonId, so two people with the same name in one department
                    // stay separate rows.
                    DataRow[] findrow = _outDataSource.Select
                        ("PersonId='" + row["PersonId"]?.ToString() + "' and " +
                    "LeaveTypeName='" + row2["LeaveTypeName"]?.ToString() + "'");

                    if (findrow.Length > 0)
                    {

                        row1["假期类别" + x.ToString()] = row2["LeaveTypeName"];
                        row1[row2["LeaveTypeName"]?.ToString() + "天数"] = findrow[0]["LeaveDay"];
                    }
                }

                //按人员计算天数

                DataRow[] findrows = _outDataSource.Select("PersonId='" + row["PersonId"].ToString() + "'");

                if (findrows.Length > 0)
                {

                    //计算行总数
                    row1["天数小计"] = findrows[0]["LeaveDayTo"];

                }
                relDt.Rows.Add(row1);

            }

            //插入合计行数据
            DataRow row3 = relDt.NewRow();
            row3["部门名称"] = "合计";

            // x2 is a decimal counter whose ToString gives "1", "2" and so on, the same suffixes
            // the int counter used when the columns were created.
            decimal x2 = 0;
            decimal hj1 = 0;
            foreach (DataRow row4 in distinctTable.Rows)
            {
                x2++;

                DataRow[] dhj = _outDataSource.Select("LeaveTypeName='" + row4["LeaveTypeName"]?.ToString() + "'");

                hj1 = Convert.ToDecimal(relDt.Compute("sum(" + row4["LeaveTypeName"]?.ToString() + "天数)", "假期类别" + x2.ToString() + "='" +
                    row4["LeaveTypeName"]?.ToString() + "'"));
                if (dhj.Length > 0)
                {
                    row3["假期类别" + x2.ToString()] = row4["LeaveTypeName"];
                    row3[row4["LeaveTypeName"]?.ToString() + "天数"] = hj1;
                }
            }
            //计算行总数
            row3["天数小计"] = _outDataSource.Rows[0]["LeaveDayTotal"];
            // The grand total is LeaveDayTotal of the first source row, so this too needs at least
            // one row.
            relDt.Rows.Add(row3);

            return relDt;
        }




        //保存删除功能
        private string AnnualLeaveDeleteList(string[] Ids)
        {

            // Soft-deletes each listed row by setting IsDelete to 1. As with the CheckState
            // overload, the result is "true" whenever the loop runs without an exception.
            int Count = 0;
            string result = "false";



            for (int intF = 0; intF < Ids.Length; intF++)
            {

                ModelAnnualLeave = B_AnnualLeave.GetModel(Ids[intF]);
                ModelAnnualLeave.IsDelete = 1;
                B_AnnualLeave.Update(ModelAnnualLeave);
                Count++;

            }
            if (Count > 0)
            {
                result = "true";
            }

            return result;
        }



        //保存修改功能
        private string AnnualLeaveEditList(string[] Ids, string[] SurplusDays)
        {

            // Sets a new SurplusDay for each id from the position-matched SurplusDays entry;
            // entries that are not integers are skipped. The result is "true" only when at least
            // one row was saved.
            int Count = 0;
            string result = "false";


            int Days = 0;

            for (int intF = 0; intF < Ids.Length; intF++)
            {

                ModelAnnualLeave = B_AnnualLeave.GetModel(Ids[intF]);

                if (int.TryParse(SurplusDays[intF], out Days))
                {

                    // LeaveDay moves by the same amount as SurplusDay, so the used days (LeaveDay
                    // − SurplusDay) stay the same. For example LeaveDay 10 with SurplusDay 4 set
                    // to 6 gives LeaveDay 12 and SurplusDay 6, with 6 days still used.
                    ModelAnnualLeave.LeaveDay = ModelAnnualLeave.LeaveDay + (Convert.ToInt32(SurplusDays[intF]) - ModelAnnualLeave.SurplusDay);
                    ModelAnnualLeave.SurplusDay = Convert.ToInt32(SurplusDays[intF]);
                    B_AnnualLeave.Update(ModelAnnualLeave);
                    Count++;
                }
            }
            if (Count > 0)
            {
                result = "true";
            }

            return result;
        }


        //年假生成组织家庭为配置模式
        private string AnnualLeaveGenerationConfigRole(DateTime GetDate)
        {

            // Generates the year's unapproved annual-leave rows in C#. It reads the config modes,
            // loads the matching regulations, selects eligible people with dtAnnualLeavePerson,
            // then deletes the year's "未审核" rows and inserts one row per person inside one
            // transaction. It returns the insert count, "10" when nobody qualified, or an
            // exception message.
            int dataOk = 0;
            //创建年假假日的表
            DataTable ANLtable = new DataTable();


            ELBELIA.BLL.Pm.Bll_Tb_Pm_Config bll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Config();
            DataTable cTable = bll.GetAllList().Tables[0];

            DataTable ALSdatatable = B_AnnualLeave.GetList(1, " 1=1 ", " SettleDate desc ").Tables[0];
            //加载配置信息

            string TimeMode = "0"; //时间模式推导：员工入职时间（0）|员工工作开始时间（1）|员工社保累计月份数（其他）
            string AnnualLeaveMode = "0"; //年假滚动年计算ALM=0 年底空闲年假清零，ALM=1 使用滚动年计算
            int AnnualProduceMode = 0;//年假发生模式：APM=0  法定标准APM=1自主（只有年假法规起作用）年假组织角色机制APM=2 个性化规则APM=3
            // Settings come from the first config row. Without one, TimeMode and AnnualLeaveMode
            // stay "0" and AnnualProduceMode stays 0; a NULL AnnualProduceMode also stays 0.
            if (cTable != null && cTable.Rows.Count > 0)
            {
                TimeMode = cTable.Rows[0]["TimeMode"].ToString().Trim();
                AnnualLeaveMode = cTable.Rows[0]["AnnualLeaveMode"].ToString().Trim();
                if (cTable.Columns.Contains("AnnualProduceMode") && !Convert.IsDBNull(cTable.Rows[0]["AnnualProduceMode"]))
                    AnnualProduceMode = Convert.ToInt32(cTable.Rows[0]["AnnualProduceMode"]);

            }


            // Only non-deleted regulations of the active AnnualProduceMode are loaded, sorted by
            // EndWorkDate descending. This order decides which rule wins when several ranges
            // match.
            DataTable leaveReTab = B_LeaveRegulation.GetList("Id,StartWorkDate,LeaveDay,CalculateRegulation,EndWorkDate,TimeMode,DepCode",
                "AnnualProduceMode=" + AnnualProduceMode.ToString() + " and ISNULL(IsDelete,0)=0  ORDER BY EndWorkDate DESC").Tables[0];


            double DiffDate = 0;
            //相差的年数
            double DiffYears = 0;
            //需要更新的假日数量
            int LeaveDay = 0;

            //计算的时间是当年的年底时间
            DateTime EndTime = DateTime.Now;
            int selAdd = 0;//每个人员查询的年假数据，重复数据
            //开始计算年假
            EndTime = GetDate;


            StringBuilder strWhere = new StringBuilder();
            StringBuilder strWhereFst = new StringBuilder();
            StringBuilder depWhere = new StringBuilder();
            // depWhere is applied only in mode 2, where dtAnnualLeavePerson joins
            // Tb_Pm_LeaveRegulation. It keeps people whose department has a regulation, and when
            // any regulation carries a DepCode it also requires the joined DepCode to be
            // non-empty.
            if (leaveReTab.Rows.Count > 0)
            {
                depWhere.Append(" AND ISNULL(Tb_Pm_LeaveRegulation.Id,'')!='' ");
                if (leaveReTab.Select("DepCode<>''").Length > 0)
                {
                    depWhere.Append(" AND ISNULL(Tb_Pm_LeaveRegulation.DepCode,'') !='' ");
                }
            }


            //生成年假时需要增加控制是否在设置年假之后生成，在设置年假之前生成的年假不进行添加

            if ((ALSdatatable.Rows.Count > 0) &&
                (Convert.ToDateTime(ALSdatatable.Rows[0]["SettleDate"]) > Convert.ToDateTime(EndTime.Year.ToString() + "-01-01 00:00:00.000")))
            {


                //生成未提交年假之前需要删除该年的历史生成数据
                strWhere = new StringBuilder();


                //寻找职等的人员
                selAdd = EndTime.Year;
                // selAdd first holds the year, then the count of all Tb_Pm_AnnualLeave rows for
                // that year in any state, deleted or not. A count above 0 makes
                // dtAnnualLeavePerson add its left join. Both branches of the SettleDate check do
                // this same work.
                DataTable addCount = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query
                    ("select COUNT(*) from Tb_Pm_AnnualLeave where Years=" + selAdd.ToString()).Tables[0];

                selAdd = Convert.ToInt32(addCount.Rows[0][0]);

                ANLtable = dtAnnualLeavePerson(EndTime, TimeMode, selAdd, AnnualProduceMode, depWhere, "未审核");


            }
            else
            {
                //寻找职等的人员
                selAdd = EndTime.Year;
                DataTable addCount = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query
                    ("select COUNT(*) from Tb_Pm_AnnualLeave where Years=" + selAdd.ToString()).Tables[0];

                selAdd = Convert.ToInt32(addCount.Rows[0][0]);
                ANLtable = dtAnnualLeavePerson(EndTime,
               TimeMode, selAdd, AnnualProduceMode, depWhere, "未审核");

            }


            DateTime SettleDate = new DateTime();
            // When nobody is eligible, no transaction is opened and the method returns "10".
            if (ANLtable != null && ANLtable.Rows.Count > 0)
            {
                DateTime SettleDateParse = new DateTime();

                // conn1 uses the login connection string for the inserts, while the counting and
                // person queries use PubConstant.PrivateConnectionString.
                IDbConnection conn1 = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);

                TransactionOptions transactionOption = new TransactionOptions();
                // The scope uses ReadCommitted with a five-minute timeout. Reaching Complete
                // commits; an exception skips Complete, so the scope is disposed without
                // committing and the exception message is returned in place of the count.
                transactionOption.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;  //设置事务隔离级别
                transactionOption.Timeout = new TimeSpan(0, 5, 0); //五分钟
                using (TransactionScope Scope = new TransactionScope(TransactionScopeOption.Required, transactionOption))
                {

                    try
                    {

                        //清除历史年假
                        B_AnnualLeave.DeleteYears("未审核", EndTime.Year);


                        for (int intF = 0; intF < ANLtable.Rows.Count; intF++)
                        {

                            // LeaveDay is reset to 0 for each person and stays 0 when no rule
                            // below assigns it.
                            LeaveDay = 0;

                            //不为空才算年假
                            if (!Convert.IsDBNull(ANLtable.Rows[intF]["ENTRYDATE"]))
                            {
                                if (TimeMode == "0")//入职日期
                                {
                                    // DiffDate is the number of days from the chosen start to
                                    // EndTime. TimeMode "0" uses ENTRYDATE, "1" uses WorkStartDate
                                    // (0 when NULL), and any other value uses SocialSecurityNum
                                    // months.
                                    DiffDate = ExecDateDiff(EndTime, Convert.ToDateTime(ANLtable.Rows[intF]["ENTRYDATE"]));
                                }
                                else if (TimeMode == "1")//工作日期
                                {
                                    if (!Convert.IsDBNull(ANLtable.Rows[intF]["WorkStartDate"]))
                                        DiffDate = ExecDateDiff(EndTime, Convert.ToDateTime(ANLtable.Rows[intF]["WorkStartDate"]));
                                    else
                                        DiffDate = 0;

                                }
                                else//社保年份
                                {

                                    // Integer division truncates months to whole years before
                                    // multiplying, so 30 months give 2 × 365 = 730 days.
                                    DiffDate = ((Convert.ToInt32(ANLtable.Rows[intF]["SocialSecurityNum"])) / 12) * 365;
                                }

                                // DiffYears counts completed years. For example entry 2015-06-01
                                // with EndTime 2024-01-01 is 3136 days, or 8 years.
                                DiffYears = Math.Floor(DiffDate / 365);
                                switch (AnnualProduceMode)
                                {
                                    // Mode 0 uses a fixed scale: 1–9 years give 5 days, 10–19 give
                                    // 10, 20 or more give 15, and under 1 year gives 0.
                                    case 0:
                                        if (DiffYears >= 1 && DiffYears < 10)
                                        {

                                            // For exactly one year under rolling mode ("1"), the 5
                                            // days are prorated by the days left from this year's
                                            // anniversary to 31 December.
                                            if (DiffYears == 1)
                                            {
                                                //年假滚动年机制*天数/365计算
                                                if (AnnualLeaveMode == "1")
                                                {
                                                    if (TimeMode == "0")
                                                    {
                                                        SettleDate = Convert.ToDateTime(ANLtable.Rows[intF]["ENTRYDATE"]);
                                                        // An anniversary that does not exist this year falls
                                                        // back one day, so a 29 February start becomes 28
                                                        // February in a non-leap year.
                                                        if (!DateTime.TryParse(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + SettleDate.Day.ToString(), out SettleDateParse))
                                                            SettleDateParse = Convert.ToDateTime(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + (SettleDate.Day - 1).ToString());
                                                        SettleDate = SettleDateParse;
                                                        DiffDate = ExecDateDiff(Convert.ToDateTime(EndTime.Year.ToString() + "-12-31"), SettleDate);

                                                    }
                                                    else if (TimeMode == "1")
                                                    {
                                                        SettleDate = Convert.ToDateTime(ANLtable.Rows[intF]["WorkStartDate"]);
                                                        //生成年假结算日期的异常强制补偿
                                                        if (!DateTime.TryParse(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + SettleDate.Day.ToString(), out SettleDateParse))
                                                            SettleDateParse = Convert.ToDateTime(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + (SettleDate.Day - 1).ToString());
                                                        SettleDate = SettleDateParse;
                                                        DiffDate = ExecDateDiff(Convert.ToDateTime(EndTime.Year.ToString() + "-12-31"), SettleDate);
                                                    }
                                                    else
                                                    {
                                                        DiffDate = ((Convert.ToInt32(ANLtable.Rows[intF]["SocialSecurityNum"])) / 12) * 365;
                                                    }

                                                    // For example an anniversary of 1 July with EndTime
                                                    // in 2023: 31 Dec 2023 minus 1 Jul 2023 is 183 days,
                                                    // and 183 / 365 × 5 ≈ 2.51 is floored to 2.
                                                    LeaveDay = Convert.ToInt32(Math.Floor((DiffDate / 365) * 5));

                                                }
                                                else
                                                    LeaveDay = 5;

                                            }
                                            else
                                            {
                                                LeaveDay = 5;
                                            }
                                        }

                                        if (DiffYears >= 10 && DiffYears < 20)
                                        {
                                            LeaveDay = 10;

                                        }

                                        if (DiffYears >= 20)
                                        {
                                            LeaveDay = 15;
                                        }
                                        break;
                                    case 1://年假发生模式：APM=0  法定标准APM=1自主（只有年假法规起作用）年假组织角色机制APM=2 个性化规则APM=3
                                        // Mode 1: every regulation whose inclusive
                                        // StartWorkDate–EndWorkDate range contains DiffYears
                                        // assigns its LeaveDay without breaking the loop. With
                                        // overlapping ranges, the last match in
                                        // EndWorkDate-descending order wins, and no match leaves
                                        // 0.
                                        for (int aa = 0; aa < leaveReTab.Rows.Count; aa++)
                                        {
                                            if (DiffYears <= Convert.ToInt32(leaveReTab.Rows[aa]["EndWorkDate"]) && DiffYears >= Convert.ToInt32(leaveReTab.Rows[aa]["StartWorkDate"]))
                                            {
                                                LeaveDay = Convert.ToInt32(leaveReTab.Rows[aa]["LeaveDay"]);
                                            }
                                        }
                                        if (DiffYears == 1)
                                        {
                                            //年假滚动年机制*天数/365计算
                                            if (AnnualLeaveMode == "1")
                                            {
                                                if (TimeMode == "0")
                                                {
                                                    SettleDate = Convert.ToDateTime(ANLtable.Rows[intF]["ENTRYDATE"]);
                                                    if (!DateTime.TryParse(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + SettleDate.Day.ToString(), out SettleDateParse))
                                                        SettleDateParse = Convert.ToDateTime(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + (SettleDate.Day - 1).ToString());
                                                    SettleDate = SettleDateParse;
                                                    DiffDate = ExecDateDiff(Convert.ToDateTime(EndTime.Year.ToString() + "-12-31"), SettleDate);

                                                }
                                                else if (TimeMode == "1")
                                                {
                                                    SettleDate = Convert.ToDateTime(ANLtable.Rows[intF]["WorkStartDate"]);
                                                    //生成年假结算日期的异常强制补偿
                                                    if (!DateTime.TryParse(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + SettleDate.Day.ToString(), out SettleDateParse))
                                                        SettleDateParse = Convert.ToDateTime(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + (SettleDate.Day - 1).ToString());
                                                    SettleDate = SettleDateParse;
                                                    DiffDate = ExecDateDiff(Convert.ToDateTime(EndTime.Year.ToString() + "-12-31"), SettleDate);
                                                }
                                                else
                                                {
                                                    DiffDate = ((Convert.ToInt32(ANLtable.Rows[intF]["SocialSecurityNum"])) / 12) * 365;
                                                }

                                                // This prorates like mode 0 but scales the rule's
                                                // LeaveDay; a 10-day rule with 183 days left gives
                                                // floor(5.01) = 5.
                                                LeaveDay = Convert.ToInt32(Math.Floor((DiffDate / 365) * LeaveDay));

                                            }

                                        }

                                        break;
                                    case 2://年假发生模式：APM=0  法定标准APM=1自主（只有年假法规起作用）年假组织角色机制APM=2 个性化规则APM=3
                                        // Mode 2 also requires the person's DepCode to equal the
                                        // regulation's DepCode. Any other AnnualProduceMode has no
                                        // case, so LeaveDay stays 0.
                                        for (int aa = 0; aa < leaveReTab.Rows.Count; aa++)
                                        {
                                            if (ANLtable.Rows[intF]["DepCode"].ToString().Trim() == leaveReTab.Rows[aa]["DepCode"].ToString().Trim() &&
                                                DiffYears <= Convert.ToInt32(leaveReTab.Rows[aa]["EndWorkDate"]) && DiffYears >= Convert.ToInt32(leaveReTab.Rows[aa]["StartWorkDate"]))
                                            {
                                                LeaveDay = Convert.ToInt32(leaveReTab.Rows[aa]["LeaveDay"]);
                                            }

                                        }
                                        if (DiffYears == 1)
                                        {
                                            //年假滚动年机制*天数/365计算
                                            if (AnnualLeaveMode == "1")
                                            {
                                                if (TimeMode == "0")
                                                {
                                                    SettleDate = Convert.ToDateTime(ANLtable.Rows[intF]["ENTRYDATE"]);
                                                    if (!DateTime.TryParse(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + SettleDate.Day.ToString(), out SettleDateParse))
                                                        SettleDateParse = Convert.ToDateTime(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + (SettleDate.Day - 1).ToString());
                                                    SettleDate = SettleDateParse;
                                                    DiffDate = ExecDateDiff(Convert.ToDateTime(EndTime.Year.ToString() + "-12-31"), SettleDate);

                                                }
                                                else if (TimeMode == "1")
                                                {
                                                    SettleDate = Convert.ToDateTime(ANLtable.Rows[intF]["WorkStartDate"]);
                                                    //生成年假结算日期的异常强制补偿
                                                    if (!DateTime.TryParse(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + SettleDate.Day.ToString(), out SettleDateParse))
                                                        SettleDateParse = Convert.ToDateTime(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + (SettleDate.Day - 1).ToString());
                                                    SettleDate = SettleDateParse;
                                                    DiffDate = ExecDateDiff(Convert.ToDateTime(EndTime.Year.ToString() + "-12-31"), SettleDate);
                                                }
                                                else
                                                {
                                                    DiffDate = ((Convert.ToInt32(ANLtable.Rows[intF]["SocialSecurityNum"])) / 12) * 365;
                                                }

                                                LeaveDay = Convert.ToInt32(Math.Floor((DiffDate / 365) * LeaveDay));

                                            }

                                        }

                                        break;
                                }

                            }




                            // The shared model is reused for every insert. Id is new each time,
                            // RestDay starts at 0, SurplusDay equals LeaveDay, and the row is
                            // "未审核".
                            ModelAnnualLeave.Id = Guid.NewGuid().ToString();
                            ModelAnnualLeave.IsDelete = 0;
                            ModelAnnualLeave.LeaveDay = LeaveDay;
                            ModelAnnualLeave.RestDay = 0;
                            ModelAnnualLeave.PersonId = ANLtable.Rows[intF]["Id"].ToString();
                            ModelAnnualLeave.SettleDate = DateTime.Now;
                            ModelAnnualLeave.SurplusDay = LeaveDay;
                            ModelAnnualLeave.CheckState = "未审核";

                            // Rolling mode: the period runs from 1 January of the year, or from
                            // the first anniversary of entry when that is later, to 31 December
                            // 23:59:59. For example entry 2023-03-10 for year 2024 starts on
                            // 2024-03-10.
                            if (AnnualLeaveMode == "1")
                            {//滚动年假机制
                                
                                DateTime timeStart = Convert.ToDateTime(EndTime.Year.ToString()+"-01-01");
                                DateTime timeEnd12 = Convert.ToDateTime(Convert.ToDateTime(ANLtable.Rows[intF]["ENTRYDATE"]).AddYears(1));
                                DateTime dtEnd = Convert.ToDateTime(EndTime.Year.ToString() + "-12-31 23:59:59");

                                ModelAnnualLeave.StartDate = timeStart;//起始日:当前年份的1月1日

                                if (timeEnd12 > timeStart)
                                {
                                    ModelAnnualLeave.StartDate = Convert.ToDateTime(Convert.ToDateTime(ANLtable.Rows[intF]["ENTRYDATE"]).AddYears(1));
                                }
                                ModelAnnualLeave.EndDate = dtEnd;
                            }
                            else
                            {

                                // Non-rolling mode: the period runs from this year's anniversary
                                // of the chosen start date to the same day next year at 23:59:59.
                                // For example entry 2019-03-15 for year 2024 gives 2024-03-15 to
                                // 2025-03-15 23:59:59.
                                if (TimeMode == "0")
                                {
                                    SettleDate = Convert.ToDateTime(ANLtable.Rows[intF]["ENTRYDATE"]);
                                    SettleDate.AddDays(-1);
                                    if (DateTime.TryParse(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + SettleDate.Day.ToString(), out SettleDateParse))
                                    {
                                        ModelAnnualLeave.StartDate = SettleDateParse;
                                    }
                                    else
                                        ModelAnnualLeave.StartDate = Convert.ToDateTime(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + (SettleDate.Day - 1).ToString());


                                    if (DateTime.TryParse((EndTime.Year + 1).ToString() + "-" + SettleDate.Month.ToString() + "-" + SettleDate.Day.ToString() + "  23:59:59", out SettleDateParse))
                                    {
                                        ModelAnnualLeave.EndDate = SettleDateParse;
                                    }
                                    else
                                        ModelAnnualLeave.EndDate = Convert.ToDateTime((EndTime.Year + 1).ToString() + "-" + SettleDate.Month.ToString() + "-" + (SettleDate.Day - 1).ToString() + "  23:59:59");

                                }
                                else if (TimeMode == "1")
                                {
                                    SettleDate = Convert.ToDateTime(ANLtable.Rows[intF]["WorkStartDate"]);
                                    SettleDate.AddDays(-1);
                                    if (DateTime.TryParse(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + SettleDate.Day.ToString(), out SettleDateParse))
                                    {
                                        ModelAnnualLeave.StartDate = SettleDateParse;
                                    }
                                    else
                                        ModelAnnualLeave.StartDate = Convert.ToDateTime(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + (SettleDate.Day - 1).ToString());

                                    if (DateTime.TryParse((EndTime.Year + 1).ToString() + "-" + SettleDate.Month.ToString() + "-" + SettleDate.Day.ToString() + "  23:59:59", out SettleDateParse))
                                    {
                                        ModelAnnualLeave.EndDate = SettleDateParse;
                                    }
                                    else
                                        ModelAnnualLeave.EndDate = Convert.ToDateTime((EndTime.Year + 1).ToString() + "-" + SettleDate.Month.ToString() + "-" + (SettleDate.Day - 1).ToString() + "  23:59:59");
                                }
                                else
                                {

                                    //如果年份是空的则为新增的员工将不再添加年假


                                    if (Convert.IsDBNull(ANLtable.Rows[intF]["SocialSecurityDate"]))
                                    {
                                        // In social-security mode a person without
                                        // SocialSecurityDate gets no row, and dataOk is not
                                        // increased.
                                        continue;

                                    }

                                    SettleDate = Convert.ToDateTime(ANLtable.Rows[intF]["SocialSecurityDate"]);
                                    SettleDate.AddDays(-1);
                                    if (DateTime.TryParse(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + SettleDate.Day.ToString(), out SettleDateParse))
                                    {
                                        ModelAnnualLeave.StartDate = SettleDateParse;
                                    }
                                    else
                                        ModelAnnualLeave.StartDate = Convert.ToDateTime(EndTime.Year.ToString() + "-" + SettleDate.Month.ToString() + "-" + (SettleDate.Day - 1).ToString());

                                    if (DateTime.TryParse((EndTime.Year + 1).ToString() + "-" + SettleDate.Month.ToString() + "-" + SettleDate.Day.ToString() + "  23:59:59", out SettleDateParse))
                                    {
                                        ModelAnnualLeave.EndDate = SettleDateParse;
                                    }
                                    else
                                        ModelAnnualLeave.EndDate = Convert.ToDateTime((EndTime.Year + 1).ToString() + "-" + SettleDate.Month.ToString() + "-" + (SettleDate.Day - 1).ToString() + "  23:59:59");

                                }
                            }

                            ModelAnnualLeave.Years = EndTime.Year;

                            if (!Convert.IsDBNull(ANLtable.Rows[intF]["ENTRYDATE"]))
                                ModelAnnualLeave.EntryDate = Convert.ToDateTime(ANLtable.Rows[intF]["ENTRYDATE"]);

                            //DapperExtensions 插入
                            conn1.Insert<Tb_Pm_AnnualLeave>(ModelAnnualLeave);
                            //影响条数
                            dataOk++;
                        }

                        Scope.Complete();  //必须调用事务完成方法
                    }
                    catch (Exception ex)
                    {
                        Scope.Dispose();   //触发异常释放资源
                        return ex.Message.ToString();
                    }
                }
            }
            else//未有生成年假需求的进入
            {
                //任意插入一条数据，页面弹出数据有效判断
                dataOk = 10;
            }

            // Returns the number of inserted rows, or "10" when nobody was eligible; the exception
            // path has already returned the message.
            return dataOk.ToString();

        }


        /// <summary>
        /// Returns the people to generate leave for in endTime.Year: active staff with a department
        /// and no approved, non-deleted row for that year, whose ENTRYDATE (TimeMode "0") or
        /// WorkStartDate (any other TimeMode) is at least one year before endTime. endTimeYear
        /// above 0 adds a left join to that year's rows in the given CheckState. Mode 2 also
        /// left-joins the department's regulations and appends depWhere.
        /// </summary>
        public DataTable dtAnnualLeavePerson(DateTime endTime,
            string TimeMode, int endTimeYear, int AnnualProduceMode, StringBuilder depWhere, string CheckState)
        {
            DataTable annulTable = new DataTable();

            StringBuilder strWhere = new StringBuilder();
            StringBuilder strWhereFst = new StringBuilder();
            strWhereFst = new StringBuilder();
            // The SELECT returns the columns the generator reads, with a NULL SocialSecurityNum
            // returned as 0.
            strWhere.Append("select p.Id, p.ENTRYDATE, p.FORMALDATE, p.WorkStartDate,p.DepCode,ISNULL(p.SocialSecurityNum,0) AS SocialSecurityNum,p.SocialSecurityDate FROM Tb_Pm_PersonList as p ");
            if (endTimeYear > 0)
            {
                strWhere.Append("  left join  ( SELECT PersonId FROM Tb_Pm_AnnualLeave WHERE YEARS = " + endTime.Year.ToString() +
                  " AND CheckState = '" + CheckState + "' AND ISNULL(IsDelete, 0) = 0) as Tb_Pm_AnnualLeave on p.Id = Tb_Pm_AnnualLeave.PersonId ");
                strWhereFst.Append(" WHERE (1=1 or Tb_Pm_AnnualLeave.PersonId  is null) AND p.Id NOT IN (SELECT PersonId FROM Tb_Pm_AnnualLeave WHERE YEARS = " +
                endTime.Year.ToString() + " AND CheckState = '已审核' AND ISNULL(IsDelete, 0) = 0) AND ISNULL(p.DepCode,'')!='' ");

            }
            else
            {
                strWhereFst.Append(" WHERE ISNULL(p.DepCode,'')!=''  AND p.Id NOT IN (SELECT PersonId FROM Tb_Pm_AnnualLeave WHERE YEARS = " +
                endTime.Year.ToString() + " AND CheckState = '已审核' AND ISNULL(IsDelete, 0) = 0) AND ISNULL(p.DepCode,'')!='' ");
            }

            if (AnnualProduceMode == 2)//年假组织角色机制  APM=2
            {//依据部门配置并且唯一
                strWhere.Append(" left join Tb_Pm_LeaveRegulation on p.DepCode = Tb_Pm_LeaveRegulation.DepCode ");

            }
            // For example endTime 2024-06-30 admits people whose ENTRYDATE is on or before
            // 2023-06-30.
            if (TimeMode == "0") strWhereFst.Append(" AND p.ENTRYDATE <= '" + endTime.AddYears(-1).ToString() + "' ");
            else
                strWhereFst.Append(" AND p.WorkStartDate <= '" + endTime.AddYears(-1).ToString() + "' ");
            if (endTimeYear > 0)
            {
                strWhereFst.Append(" AND (1=1 or Tb_Pm_AnnualLeave.PersonId  is null) ");
            }
            //在职人员筛选
            strWhereFst.Append(" AND ISNULL(p.IsDelete,0)=0  AND (ISNULL(p.EntryDate,'')<>''  OR  ISNULL(p.FormalDate,'')<>'') AND ISNULL(p.DimissionDate,'')=''  ");
            if (AnnualProduceMode == 2)//年假组织角色机制  APM=2
            {
                // 查询再职人员是否存在于年假表中，是则不进行重复添加,如果已删除则可进行查询生成年假
                annulTable = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strWhere.ToString() + strWhereFst.ToString() + depWhere.ToString()).Tables[0];
                DataView dv = new DataView(annulTable);
                // The joins can return one person several times with identical columns, for
                // instance when a department has several regulations. DataView.ToTable(true,
                // allColumns) keeps one copy of each distinct row.
                annulTable = dv.ToTable(true, GetColumnsByDataTable(annulTable));
            }
            else
            {
                annulTable = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strWhere.ToString() + strWhereFst.ToString()).Tables[0];
                DataView dv = new DataView(annulTable);
                annulTable = dv.ToTable(true, GetColumnsByDataTable(annulTable));
            }

            return annulTable;


        }


        /// <summary>
        /// 获取表的字段
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string[] GetColumnsByDataTable(DataTable dt)
        {
            // Returns the column names in table order, or null when the table has no columns.
            string[] strColumns = null;


            if (dt.Columns.Count > 0)
            {
                int columnNum = 0;
                columnNum = dt.Columns.Count;

                strColumns = new string[columnNum];
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    strColumns[i] = dt.Columns[i].ColumnName;
                }
            }
            return strColumns;
        }

        //年假生成
        private string AnnualLeaveGeneration(DateTime GetDate)
        {

            // Runs Proc_Tb_Pm_AnnualLeave_Generation with @GetDate through Dapper's ExecuteReader
            // and hands the reader to Dapper.DataConversion.ToDataSet. When nothing throws, the
            // returned string is always "111".
            int dataOk = 0;


            DynamicParameters dynamicParameters = new DynamicParameters();

            dynamicParameters.Add("@GetDate", GetDate);

            // This connection uses PubConstant.PrivateConnectionString, not the login connection
            // string used for the C# generator's inserts.
            IDbConnection conn = new System.Data.SqlClient.SqlConnection(PubConstant.PrivateConnectionString);
            //Dapper 做的ORM

            Dapper.DataConversion.ToDataSet(
                Dapper.SqlMapper.ExecuteReader(conn, "Proc_Tb_Pm_AnnualLeave_Generation", dynamicParameters, null, null, CommandType.StoredProcedure)
                );

            dataOk = 111;
            return dataOk.ToString();

        }

        /// <summary>
        /// 计算日期间隔天数函数
        /// </summary>
        /// <param name="dateBegin"></param>
        /// <param name="dateEnd"></param>
        /// <returns>间隔天数</returns>
        public static double ExecDateDiff(DateTime dateBegin, DateTime dateEnd)
        {
            // Returns dateBegin minus dateEnd in fractional days, positive when dateBegin is
            // later. For example (2024-03-01, 2024-02-28) gives 2 because 2024 has a 29 February;
            // callers floor the result when they need whole days.
            TimeSpan ts1 = new TimeSpan(dateBegin.Ticks);

            TimeSpan ts2 = new TimeSpan(dateEnd.Ticks);

            return ts1.Subtract(ts2).TotalDays;

        }





        private static string ToSqlInList(string raw)
        {
            // Splits on commas and wraps each trimmed item in single quotes after removing
            // surrounding quotes and doubling inner ones. For example "A, 'B',C'D" becomes
            // 'A','B','C''D'.
            string[] items = raw.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = "'" + items[i].Trim().Trim('\'').Replace("'", "''") + "'";
            }
            return string.Join(",", items);
        }

        private static string ToSqlNumber(object value)
        {
            decimal number;
            // Parses with NumberStyles.Number and the invariant culture, so a sign, a decimal
            // point and thousands commas are accepted: "1,250.5" gives "1250.5". Anything else,
            // including null, gives the keyword NULL.
            if (decimal.TryParse(Convert.ToString(value).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return "NULL";
        }

        private DataSet GetList(out int PageCount, out int Counts,
            string StrCondition, int PageIndex, int PageSize, string SortField, int Sort,
            string SQLView, string strFile, string SQLParaKey)
        {
            // The final SQL is "SELECT " + strFile + " FROM " + SQLView + " WHERE 1=1 " +
            // StrCondition, so every condition must start with AND, and SQLView may be a table, a
            // view or a parenthesised derived table with an alias. Paging, sort field, direction
            // and key column go to Proc_System_TurnPage, and the page and row totals are read from
            // the output parameters after the call.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = new SqlParameter[] 
 
                {
                    //显示字段                    
                    new SqlParameter("@FldName", SqlDbType.VarChar, 3999),

                    //每页显示记录数
                    new SqlParameter("@PageSize", SqlDbType.Int),

                    //页码
                    new SqlParameter("@PageIndex", SqlDbType.Int),
       
                    //排序字段      
                    new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),

                    //排序方式0降序，1升序     
                    new SqlParameter("@Sort", SqlDbType.Int),

                    //SQL查询语句                   
                    new SqlParameter("@StrCondition", SqlDbType.VarChar,8000),

                  //排序键值                   
                    new SqlParameter("@Id", SqlDbType.VarChar,50),

                    //总页数
                    new SqlParameter("@PageCount", SqlDbType.Int, 4,ParameterDirection.Output,false, 0, 0,string.Empty,DataRowVersion.Default, null ),
                         
                    //总记录数     
                    new SqlParameter("@Counts", SqlDbType.Int, 4,ParameterDirection.Output,false, 0, 0,string.Empty,DataRowVersion.Default, null )

          };

            //传进参数

            //显示字段
            parameters[0].Value = strFile;

            //每页显示记录数
            parameters[1].Value = PageSize;

            //页码
            parameters[2].Value = PageIndex;

            //排序字段
            parameters[3].Value = SortField;

            //排序方式0降序，1升序
            parameters[4].Value = Sort;

            //SQL查询语句
            parameters[5].Value = @"SELECT " + strFile + " FROM " + SQLView + " WHERE 1=1 " + StrCondition;

            //排序键值
            parameters[6].Value = SQLParaKey;

            //传入DbHelperSQLP方法，返回 DataSet
            DataSet Ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");



            //返回 Out 总页数            
            PageCount = Convert.ToInt32(parameters[7].Value);
            //返回 Out 总记录数
            Counts = Convert.ToInt32(parameters[8].Value);
            return Ds;
        }


        #region "JsonToDatatable"


        private DataTable JsonToDataTable(string strJson)
        {
            //取出表名   
            strJson = strJson.Replace(",\"", "\u0001\"").Replace("\":", "\"\u0002").ToString();
            Regex rg = new Regex(@"(?<={)[^:]+(?=:\[)", RegexOptions.IgnoreCase);
            string tableName = rg.Match(strJson).Value;
            DataTable dt = null;
            //去除表名   
            strJson = strJson.Substring(strJson.IndexOf("[") + 1);
            strJson = strJson.Substring(0, strJson.IndexOf("]"));
            //获取数据   
            rg = new Regex(@"(?<={)[^}]+(?=})");
            MatchCollection mc = rg.Matches(strJson);
            for (int i = 0; i < mc.Count; i++)
            {
                string strRow = mc[i].Value;
                string[] strRows = strRow.Split('\u0001');
                //创建表   
                if (dt == null)
                {
                    dt = new DataTable();
                    dt.TableName = tableName;
                    foreach (string str in strRows)
                    {
                        DataColumn dc = new DataColumn();
                        string[] strCell = str.Split('\u0002');

                        // A quoted key has its first and last characters cut, so "Id" in quotes
                        // becomes the column name Id.
                        if (strCell[0].Substring(0, 1) == "\"")
                        {
                            int a = strCell[0].Length;
                            dc.ColumnName = strCell[0].Substring(1, a - 2);
                        }
                        else
                        {
                            dc.ColumnName = strCell[0];
                        }
                        dt.Columns.Add(dc);
                    }
                    dt.AcceptChanges();
                }
                //增加内容   
                DataRow dr = dt.NewRow();
                for (int r = 0; r < strRows.Length; r++)
                {
                    // Values are trimmed, the full-width comma and colon become ASCII ones, and
                    // all double quotes are removed, so "a7" becomes a7. Every column keeps the
                    // default string type.
                    dr[r] = strRows[r].Split('\u0002')[1].Trim().Replace("，", ",").Replace("：", ":").Replace("\"", "");
                }
                dt.Rows.Add(dr);
                dt.AcceptChanges();
            }

            return dt;
        }



        #endregion


    }
}
