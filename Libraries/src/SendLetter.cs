/*
 * Dispatches requests for arrears-notice plans to handlers that browse, create, audit and delete
 * plans, flag detail rows as selected, and page through related detail, reason-file and
 * urge-register records. Each request is a DataTable whose first row carries the parameters.
 * Operate picks the handler from OpType. Most handlers build a SQL filter fragment starting with "
 * and " from that row and pass it, with Bp.ContionString_Burst_Charge_Main, to a VelneRo method,
 * to BaseGetData.GetList or to a Dapper Execute call. Results go back as strings: "true"/"false",
 * a message, or grid JSON from JSONHelper. The selection handlers change IsSel flags first and
 * only then call the VelneRo methods that build customer and auditing rows.
 */
namespace Libraries
{
    using BusinessRule;
	using Dapper;
    using ELBELIA.DBUtility;
    using ELBELIA.DBUtility;
    using Model;
    using System;
    using System.Data;
    using System.Text;
	using System.Data.SqlClient;

    /// <summary>
    /// Overrides PubInfo.Operate and declares no fields, so each call works only from the passed
    /// DataTable and from values read through Bp and AppGlobal.
    /// </summary>
    public class SendLetter : PubInfo
    {
        /// <summary>
        /// Returns the empty string for an OpType that matches no case, because the switch has no
        /// default branch. OpType is matched exactly and case-sensitively.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            // These are the out targets for the GetList calls made by the delete and file-list
            // branches written inline below.
            int pageCount, recordCount;
            string strReturn = string.Empty;
            // Data.Rows[0] is read before dispatch, so a table with no rows throws
            // IndexOutOfRangeException for every OpType, including ones that would never use the
            // row.
            var row = Data.Rows[0];
            switch (OpType)
            {
                case "SendLetterBrowse":
                    strReturn = SendLetterBrowse(Data);
                    break;
                case "SendLetterAuditing":
                    strReturn = SendLetterAuditing(Data);
                    break;
                case "ArrearsReasonBrowseShow":
                    strReturn = ArrearsReasonBrowseShow(Data);
                    break;
                //消欠函方案删除
                case "SendLetterDelete":
                    // The try covers the lookup and the delete. Any exception, from conversion or
                    // from the database, becomes the delete-failed message instead of propagating.
                    try
                    {
                        var rw = Data.Rows[0];
                        // The ID is converted to a long before it is formatted into both SQL texts
                        // below, so only a number reaches either statement.
                        var id = AppGlobal.StrToLong(rw["SendLetterID"].ToString());
                        StringBuilder sb = new StringBuilder();
                        // The fragment matches plans that have at least one audit recorded. Its
                        // leading " and " follows the same form as every other filter built in
                        // this class.
                        sb.AppendFormat(" and HasAuditCount>=1 and SendLetterID='{0}'", id);
                        // This asks for page 1 with 10 rows from view_HSPR_SendLetter_Filter,
                        // sorted by SendLetterID. Only whether any row comes back matters here.
                        var ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, sb.ToString(), 1, 10, "SendLetterID", 0, "view_HSPR_SendLetter_Filter", "SendLetterID");
                        // No row means the plan has no audit recorded, so the delete may go ahead.
                        // For example, a plan whose HasAuditCount is 0 is not matched, and its
                        // Tb_HSPR_SendLetter row is removed.
                        if (ds.Tables[0].Rows.Count < 1)
                        {
                            using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                            {
                                var parames = new DynamicParameters();
                                // The DynamicParameters object is empty because the ID is already
                                // written into the statement text. The statement deletes only from
                                // Tb_HSPR_SendLetter.
                                conn.Execute(String.Format(@"  
                               delete Tb_HSPR_SendLetter where SendLetterID={0}
                            ", id), parames, null, null, CommandType.Text);
                            }
                            strReturn = "true";
                        }
                        else
                        {
                            // This message goes back to the caller in place of "true" when the
                            // audit check found a row, so the caller must treat any non-"true"
                            // result as a refusal.
                            strReturn = "已审核或审核中不允许删除！";
                        }

                    }
                    catch
                    {
                        strReturn = "删除失败！";
                    }
                    break;
                case "SendLetterManage":
                    strReturn = SendLetterManage(Data);
                    break;
                case "GetArrearsReasonFileList":
                    // ISNULL maps a NULL IsDelete to 0, so rows that have never been flagged count
                    // as not deleted and are listed.
                    string SQL = " AND ISNULL(IsDelete,0) = 0";
                    // A non-empty DetailId wins and filters files by PlanId. Without it, both
                    // CustID and RoomID must be present to filter. If neither condition holds,
                    // every non-deleted file is listed.
                    if (row.Table.Columns.Contains("DetailId") && !string.IsNullOrEmpty(row["DetailId"].ToString()))
                    {
                        SQL += " AND PlanId = '" + AppGlobal.StrToStr(row["DetailId"].ToString().Trim()) + "'";
                    }
                    else
                    {
                        //加载缴费通知单对应欠费原因文件
                        if (row.Table.Columns.Contains("CustID") && !string.IsNullOrEmpty(row["CustID"].ToString()) && row.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(row["RoomID"].ToString()))
                        {
                            // IID is cast to varchar(50) so the subquery's values can be compared
                            // with PlanId, which the DetailId branch compares against a quoted
                            // string.
                            SQL += " AND PlanId in (select cast(IID as Varchar(50)) from Tb_HSPR_ArrearsReasonDetail where CustID=" + AppGlobal.StrToLong(row["CustID"].ToString()) + " and RoomID=" + AppGlobal.StrToLong(row["RoomID"].ToString()) + " )";
                        }
                    }
                    // The page and rows columns are required. A missing column or a DBNull value
                    // throws out of Operate, because this branch has no try. Results are sorted by
                    // PhoneName and then PhotoTime.
                    var ds1 = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, SQL, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "PhoneName,PhotoTime", 0, "Tb_ArrearsReason_Files", "Id");
                    strReturn = JSONHelper.ToEasyUiGrid(ds1);
                    break;
                case "DelArrearsReasonFile":
                    // This branch alone uses PubConstant.PrivateConnectionString rather than
                    // Bp.ContionString_Burst_Charge_Main. It has no try, so a failed delete
                    // propagates instead of returning "false".
                    using (IDbConnection conn = new SqlConnection(ELBELIA.DBUtility.PubConstant.PrivateConnectionString))
                    {
                        // FilesId is bound as a Dapper parameter. "true" is returned even when no
                        // row had that Id.
                        conn.Execute("delete Tb_ArrearsReason_Files where Id=@Id", new { Id = row["FilesId"].ToString() });
                    }
                    strReturn = "true";
                    break;
                case "SendLetterDetail":
                    strReturn = SendLetterDetail(Data);
                    break;
                case "SendLetterDetailCus":
                    strReturn = SendLetterDetailCus(Data);
                    break;
                case "UpdateAllIs":
                    strReturn = UpdateAllIs(Data);
                    break;
                case "UpdateIs":
                    strReturn = UpdateIs(Data);
                    break;
                case "SendLetterSave":
                    strReturn = SendLetterSave(Data);
                    break;
                case "UpdateIsCus":
                    strReturn = UpdateIsCus(Data);
                    break;
                case "UpdateAllIsCus"://全选
                    strReturn = UpdateAllIsCus(Data);
                    break;
                case "GetAduitingState":
                    strReturn = GetAduitingState(Data);
                    break;
                //督促登记
                case "SaveUrgeRegisterDetail":
                    strReturn = SaveUrgeRegisterDetail(Data);
                    break;
                case "RegisterDetail":
                    strReturn = RegisterDetail(Data);
                    break;

				//催缴业主种类账
				case "LoadCorpData":
					strReturn = LoadCorpData(Data);
					break;
            }
            return strReturn;

        }
        //消欠函方案保存
        private string SendLetterSave(DataTable Data)
        {
            // The three column reads sit before the try, so a missing column throws out of Operate
            // instead of returning "false".
            var row = Data.Rows[0];
            var SendLetterID = AppGlobal.StrToLong(row["SendLetterID"].ToString());
            var sendLetterContext = row["SendLetterContext"].ToString();
            var ISSendLetter = row["ISSendLetter"].ToString();
            try
            {

                // The plan ID, letter text and ISSendLetter text are passed through unchanged. Any
                // exception from the call becomes "false".
                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterDetailCus_Update(SendLetterID, sendLetterContext, ISSendLetter);
                return "true";
            }
            catch
            {
                return "false";
            }
        }
        //单行勾选
        private string UpdateIs(DataTable Data)
        {
            // AllData is expected to be a JSON array whose rows each carry an IID. IsNoPay is the
            // flag value written to every listed row, and it defaults to 0 when the column is
            // absent.
            var row = Data.Rows[0];
            var AllData = "";
            if (Data.Columns.Contains("AllData"))
            {
                AllData = row["AllData"].ToString();
            }
            int IsNoPay = 0;
            if (Data.Columns.Contains("IsNoPay"))
            {
                IsNoPay = AppGlobal.StrToInt(row["IsNoPay"].ToString());
            }
            long SendLetterID = AppGlobal.StrToLong(row["SendLetterID"].ToString());
            var All = JSONHelper.JsonToDataTable(AllData);
            // An empty selection returns "true" without touching the database and without
            // rebuilding auditing rows.
            if (All.Rows.Count > 0)
            {
                try
                {
                    // Each listed IID gets its own HSPR_SendLetterDetail_UpdateIsSel call through
                    // a new VelneRo instance.
                    foreach (DataRow j in All.Rows)
                    {
                        long IID = AppGlobal.StrToLong(j["IID"].ToString());
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterDetail_UpdateIsSel(IID, IsNoPay);
                    }
                    //生成未处理数据
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterDetailCusAuditing_Insert(SendLetterID, Bp.LoginUserCode);
                    return "true";
                }
                catch
                {
                    return "false";
                }
            }
            else
            {
                return "true";
            }
        }
        //全选操作
        private string UpdateAllIs(DataTable Data)
        {

            // Applies one IsSel value to every detail row that matches the search criteria, then
            // rebuilds the derived customer and auditing rows. Reading any required column, such
            // as CostID, RoomID, OptCode, SendLetterID or RegionSNum, happens inside the try, so a
            // missing column returns "false".
            var row = Data.Rows[0];
            try
            {

                string CostID = row["CostID"].ToString();
                string RoomID = row["RoomID"].ToString();
                string CustID = "";
                string OptUserCode = "";
                string OptCode = row["OptCode"].ToString();
                string LoginUserCode = Bp.LoginUserCode;
                var CommID = AppGlobal.StrToInt(Bp.LoginCommID.ToString());
                long SendLetterID = AppGlobal.StrToLong(row["SendLetterID"].ToString());
                string ST = AppGlobal.GetViewSearchFlag(CostID, RoomID, CustID);
                //开始合成查询条件
                if (OptCode == "")
                {
                    OptCode = Guid.NewGuid().ToString();
                    AppGlobal.InsCostID(CostID, OptUserCode, LoginUserCode, OptCode, Bp.ContionString_Burst_Charge_Main);
                    AppGlobal.InsRoomID(RoomID, LoginUserCode, OptCode, Bp.ContionString_Burst_Charge_Main);
                    OptUserCode = OptCode;
                }
                // The community and plan conditions are always present, so the update is limited
                // to one plan in the login community.
                var RequestString = " and CommID = " + CommID.ToString() + " and SendLetterID = " + SendLetterID.ToString();
                // A criterion that StrToInt or StrToLong turns into 0 adds no condition, so 0
                // means "any" for region, customer type, charge type, room state and arrears
                // subject.
                if (AppGlobal.StrToInt(row["RegionSNum"].ToString()) != 0)
                {
                    RequestString = RequestString + " and RegionSNum = " + row["RegionSNum"].ToString() + " ";
                }
                if (AppGlobal.StrToLong(row["CustTypeID"].ToString()) != 0)
                {
                    RequestString = RequestString + " and CustTypeID = " + row["CustTypeID"].ToString() + " ";
                }
                if (AppGlobal.StrToLong(row["ChargeTypeID"].ToString()) != 0)
                {
                    RequestString = RequestString + " and ChargeTypeID = " + row["ChargeTypeID"].ToString() + " ";
                }
                if (AppGlobal.StrToInt(row["RoomState"].ToString()) != 0)
                {
                    RequestString = RequestString + " and RoomState = " + row["RoomState"].ToString() + " ";
                }
                if (AppGlobal.StrToLong(row["ArrearsSubID"].ToString()) != 0)
                {
                    RequestString = RequestString + " and ArrearsSubID = " + row["ArrearsSubID"].ToString() + " ";
                }

                if (row["RoomID"].ToString() != "")
                {
                    RequestString = RequestString + " and RoomID = " + AppGlobal.StrToLong(row["RoomID"].ToString()) + " ";
                }
                if (row["CustID"].ToString() != "")
                {
                    RequestString = RequestString + " and CustID = " + AppGlobal.StrToLong(row["CustID"].ToString()) + " ";
                }
                // Year and month are packed into one comparable number as year*100+month. For year
                // Y and month 3 that gives Y*100+3, which is greater than every month key of year
                // Y-1. A blank month gives Y*100, which lies below month 1 of Y, so the start
                // bound covers the whole year.
                var beginDateNo = (AppGlobal.StrToInt(row["nYear1"].ToString()) * 100) +
                               (AppGlobal.StrToInt(row["nMonth1"].ToString()));
                var endDateNo = (AppGlobal.StrToInt(row["nYear2"].ToString()) * 100) +
                                (AppGlobal.StrToInt(row["nMonth2"].ToString()));
                // Each bound is added only when its packed value is positive, so leaving the year
                // and month empty removes that side of the range. Both bounds are inclusive.
                if (beginDateNo > 0)
                {
                    RequestString = RequestString + " and (FeesYear * 100 + FeesMonth) >= " + beginDateNo + " ";
                }
                if (endDateNo > 0)
                {
                    RequestString = RequestString + " and (FeesYear * 100 + FeesMonth) <= " + endDateNo + " ";
                }
                // A non-empty CostID switches on the match against the cost IDs stored under
                // OptCode for this login user. Doubling single quotes keeps a caller-supplied
                // OptCode inside its string literal.
                if (CostID != "")
                {
                    RequestString = RequestString + " and OptUserCode_ee = '" + LoginUserCode + "' and OptCode_ee = '" + OptCode.Replace("'", "''") + "' ";
                }
                if (RoomID != "")
                {
                    RequestString = RequestString + " and OptUserCode_mm = '" + LoginUserCode + "' and OptCode_mm = '" + OptCode.Replace("'", "''") + "' ";
                }
                // CustID is always the empty string in this method, so the flag depends only on
                // whether CostID and RoomID were given.
                string strFlag = AppGlobal.GetViewSearchFlag(CostID, RoomID, CustID);
                int strIsNoPay = 0;
                // An empty IsNoPay leaves the flag at 0.
                if (row["IsNoPay"].ToString() != "")
                {
                    strIsNoPay = AppGlobal.StrToInt(row["IsNoPay"].ToString());
                }
                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterDetail_UpdateAllIsSel(RequestString, strFlag, strIsNoPay);
                //开始生成欠费数据
                SetSendLetterDetailCus(SendLetterID);
                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterDetailCusAuditing_Insert(SendLetterID, Bp.LoginUserCode);
                return "true";

            }
            catch (Exception e)
            {

                // The exception message is captured but not returned; callers see only "false".
                string strMsg = e.Message;
                return "false";
            }
        }
        //查询催缴明细（带条件）
        private string SendLetterDetail(DataTable Data)
        {
            // Pages through the detail rows of a plan, or through rows marked ISSendLetter='是'
            // when a seltype column is present. CostID, RoomID, CustID, OptCode, page and rows are
            // read without a column check, so those columns are required. The other criteria are
            // optional columns.
            string strReturn = "";
            var row = Data.Rows[0];
            string CostID = row["CostID"].ToString();
            string RoomID = row["RoomID"].ToString();
            string CustID = "";
            string OptUserCode = "";
            string OptCode = row["OptCode"].ToString();
            string LoginUserCode = Bp.LoginUserCode;
            var CommID = AppGlobal.StrToInt(Bp.LoginCommID.ToString());
            long SendLetterID = AppGlobal.StrToLong(row["SendLetterID"].ToString());
            //开始合成查询条件
            if (OptCode == "")
            {
                // As in UpdateAllIs, a missing OptCode gets a new GUID under which the cost and
                // room IDs are stored, so that the _ee and _mm filters below can match them.
                OptCode = Guid.NewGuid().ToString();
                AppGlobal.InsCostID(CostID, OptUserCode, LoginUserCode, OptCode, Bp.ContionString_Burst_Charge_Main);
                AppGlobal.InsRoomID(RoomID, LoginUserCode, OptCode, Bp.ContionString_Burst_Charge_Main);
                OptUserCode = OptCode;
            }
            var RequestString = "";
            // Only the presence of a seltype column matters, not its value. When it is present,
            // results are limited to rows marked ISSendLetter='是' rather than to one plan.
            if (Data.Columns.Contains("seltype"))
            {
                RequestString = "  and ISSendLetter='是'  and CommID = " + CommID.ToString();
            }
            else
            {
                RequestString = " and CommID = " + CommID.ToString();
            }
            // The plan condition is added only for a non-zero SendLetterID. This applies in
            // seltype mode too, so a caller can still narrow the marked rows to one plan.
            if (Data.Columns.Contains("SendLetterID"))
            {
                if (AppGlobal.StrToLong(row["SendLetterID"].ToString()) != 0)
                {
                    RequestString = RequestString + " and SendLetterID = " + row["SendLetterID"].ToString() + " ";
                }
            }
            if (Data.Columns.Contains("RegionSNum"))
            {
                if (AppGlobal.StrToInt(row["RegionSNum"].ToString()) != 0)
                {
                    RequestString = RequestString + " and RegionSNum = " + row["RegionSNum"].ToString() + " ";
                }
            }
            if (Data.Columns.Contains("CustTypeID"))
            {
                if (AppGlobal.StrToInt(row["CustTypeID"].ToString()) != 0)
                {
                    RequestString = RequestString + " and CustTypeID = " + row["CustTypeID"].ToString() + " ";
                }
            }
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                if (AppGlobal.StrToInt(row["ChargeTypeID"].ToString()) != 0)
                {
                    RequestString = RequestString + " and ChargeTypeID = " + row["ChargeTypeID"].ToString() + " ";
                }
            }
            if (Data.Columns.Contains("RoomState"))
            {
                if (AppGlobal.StrToInt(row["RoomState"].ToString()) != 0)
                {
                    RequestString = RequestString + " and RoomState = " + row["RoomState"].ToString() + " ";
                }
            }
            if (Data.Columns.Contains("ArrearsSubID"))
            {
                if (AppGlobal.StrToInt(row["ArrearsSubID"].ToString()) != 0)
                {
                    RequestString = RequestString + " and ArrearsSubID = " + row["ArrearsSubID"].ToString() + " ";
                }
            }

            if (row["RoomID"].ToString() != "")
            {
                RequestString = RequestString + " and RoomID = " + AppGlobal.StrToLong(row["RoomID"].ToString()) + " ";
            }
            if (row["CustID"].ToString() != "")
            {
                RequestString = RequestString + " and CustID = " + AppGlobal.StrToLong(row["CustID"].ToString()) + " ";
            }
            // The start year is read only when the nYear1 column exists, and nMonth1 is then read
            // with it, so the two columns must come together. The same holds for nYear2 and
            // nMonth2.
            int beginDateNo = 0;
            if (Data.Columns.Contains("nYear1"))
            {
                beginDateNo = (AppGlobal.StrToInt(row["nYear1"].ToString()) * 100) +
                              (AppGlobal.StrToInt(row["nMonth1"].ToString()));
            }
            int endDateNo = 0;
            if (Data.Columns.Contains("nYear2"))
            {
                endDateNo = (AppGlobal.StrToInt(row["nYear2"].ToString()) * 100) +
                            (AppGlobal.StrToInt(row["nMonth2"].ToString()));
            }
            if (beginDateNo > 0)
            {
                RequestString = RequestString + " and (FeesYear * 100 + FeesMonth) >= " + beginDateNo + " ";
            }
            if (endDateNo > 0)
            {
                RequestString = RequestString + " and (FeesYear * 100 + FeesMonth) <= " + endDateNo + " ";
            }
            if (CostID != "")
            {
                RequestString = RequestString + " and OptUserCode_ee = '" + LoginUserCode + "' and OptCode_ee = '" + OptCode.Replace("'", "''") + "' ";
            }
            if (RoomID != "")
            {
                RequestString = RequestString + " and OptUserCode_mm = '" + LoginUserCode + "' and OptCode_mm = '" + OptCode.Replace("'", "''") + "' ";
            }
            string strFlag = AppGlobal.GetViewSearchFlag(CostID, RoomID, CustID);
            int pageCount, recordCount;

            DataTable dt = new DataTable();
            //发放通知
            if (Data.Columns.Contains("seltype"))
            {
                dt =
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterAuditingDetail_CutPage(
                        out pageCount, out recordCount, RequestString, AppGlobal.StrToInt(row["page"].ToString()),
                        AppGlobal.StrToInt(row["rows"].ToString()), strFlag);
            }
            else
            {
                dt =
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterDetail_CutPage(
                        out pageCount, out recordCount, RequestString, AppGlobal.StrToInt(row["page"].ToString()),
                        AppGlobal.StrToInt(row["rows"].ToString()), strFlag);
            }

            // recordCount, the total match count reported by the paging call, becomes the grid
            // total, so the client can page through more rows than this page returns.
            strReturn = JSONHelper.DataTableToEasyUiJson(recordCount, dt);
            return strReturn;

        }
        //审阅的时候查询催缴明细（带条件）
        private string SendLetterAuditingDetailCUs(DataTable Data)
        {
            // Builds the same criteria as SendLetterDetail with two differences. Outside seltype
            // mode, the plan condition is always added, even for ID 0. The plain detail paging
            // method is used whether or not seltype is present.
            string strReturn = "";
            var row = Data.Rows[0];
            string CostID = row["CostID"].ToString();
            string RoomID = row["RoomID"].ToString();
            string CustID = "";
            string OptUserCode = "";
            string OptCode = row["OptCode"].ToString();
            string LoginUserCode = Bp.LoginUserCode;
            var CommID = AppGlobal.StrToInt(Bp.LoginCommID.ToString());
            long SendLetterID = AppGlobal.StrToLong(row["SendLetterID"].ToString());

            //开始合成查询条件
            if (OptCode == "")
            {
                OptCode = Guid.NewGuid().ToString();
                AppGlobal.InsCostID(CostID, OptUserCode, LoginUserCode, OptCode, Bp.ContionString_Burst_Charge_Main);
                AppGlobal.InsRoomID(RoomID, LoginUserCode, OptCode, Bp.ContionString_Burst_Charge_Main);
                OptUserCode = OptCode;
            }
            var RequestString = "";
            if (Data.Columns.Contains("seltype"))
            {
                RequestString = "  and ISSendLetter='是'  and CommID = " + CommID.ToString();
            }
            else
            {
                // SendLetterID is added unconditionally here. An ID that converts to 0 therefore
                // matches only rows whose SendLetterID is 0.
                RequestString = " and CommID = " + CommID.ToString() + " and SendLetterID = " + SendLetterID.ToString();
            }
            if (Data.Columns.Contains("RegionSNum"))
            {
                if (AppGlobal.StrToInt(row["RegionSNum"].ToString()) != 0)
                {
                    RequestString = RequestString + " and RegionSNum = " + row["RegionSNum"].ToString() + " ";
                }
            }
            if (Data.Columns.Contains("CustTypeID"))
            {
                if (AppGlobal.StrToInt(row["CustTypeID"].ToString()) != 0)
                {
                    RequestString = RequestString + " and CustTypeID = " + row["CustTypeID"].ToString() + " ";
                }
            }
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                if (AppGlobal.StrToInt(row["ChargeTypeID"].ToString()) != 0)
                {
                    RequestString = RequestString + " and ChargeTypeID = " + row["ChargeTypeID"].ToString() + " ";
                }
            }
            if (Data.Columns.Contains("RoomState"))
            {
                if (AppGlobal.StrToInt(row["RoomState"].ToString()) != 0)
                {
                    RequestString = RequestString + " and RoomState = " + row["RoomState"].ToString() + " ";
                }
            }
            if (Data.Columns.Contains("ArrearsSubID"))
            {
                if (AppGlobal.StrToInt(row["ArrearsSubID"].ToString()) != 0)
                {
                    RequestString = RequestString + " and ArrearsSubID = " + row["ArrearsSubID"].ToString() + " ";
                }
            }

            if (row["RoomID"].ToString() != "")
            {
                RequestString = RequestString + " and RoomID = " + AppGlobal.StrToLong(row["RoomID"].ToString()) + " ";
            }
            if (row["CustID"].ToString() != "")
            {
                RequestString = RequestString + " and CustID = " + AppGlobal.StrToLong(row["CustID"].ToString()) + " ";
            }
            int beginDateNo = 0;
            if (Data.Columns.Contains("nYear1"))
            {
                beginDateNo = (AppGlobal.StrToInt(row["nYear1"].ToString()) * 100) +
                              (AppGlobal.StrToInt(row["nMonth1"].ToString()));
            }
            int endDateNo = 0;
            if (Data.Columns.Contains("nYear2"))
            {
                endDateNo = (AppGlobal.StrToInt(row["nYear2"].ToString()) * 100) +
                            (AppGlobal.StrToInt(row["nMonth2"].ToString()));
            }
            if (beginDateNo > 0)
            {
                RequestString = RequestString + " and (FeesYear * 100 + FeesMonth) >= " + beginDateNo + " ";
            }
            if (endDateNo > 0)
            {
                RequestString = RequestString + " and (FeesYear * 100 + FeesMonth) <= " + endDateNo + " ";
            }
            if (CostID != "")
            {
                RequestString = RequestString + " and OptUserCode_ee = '" + LoginUserCode + "' and OptCode_ee = '" + OptCode.Replace("'", "''") + "' ";
            }
            if (RoomID != "")
            {
                RequestString = RequestString + " and OptUserCode_mm = '" + LoginUserCode + "' and OptCode_mm = '" + OptCode.Replace("'", "''") + "' ";
            }
            string strFlag = AppGlobal.GetViewSearchFlag(CostID, RoomID, CustID);
            int pageCount, recordCount;
            // Unlike SendLetterDetail, seltype changes only the filter here and not the paging
            // method called.
            DataTable dt = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterDetail_CutPage(
                    out pageCount, out recordCount, RequestString, AppGlobal.StrToInt(row["page"].ToString()),
                    AppGlobal.StrToInt(row["rows"].ToString()), strFlag);

            strReturn = JSONHelper.DataTableToEasyUiJson(recordCount, dt);
            return strReturn;

        }


        //查询消欠明细（带条件）
        private string SendLetterDetailCus(DataTable Data)
        {
            // Only the room and customer criteria apply here, on top of either the seltype filter
            // or the community-and-plan filter. The CostID, page and rows columns must still exist
            // because they are read without a check.
            string strReturn = "";
            var row = Data.Rows[0];
            string CostID = row["CostID"].ToString();
            string RoomID = row["RoomID"].ToString();
            string LoginUserCode = Bp.LoginUserCode;
            var CommID = AppGlobal.StrToInt(Bp.LoginCommID.ToString());
            long SendLetterID = AppGlobal.StrToLong(row["SendLetterID"].ToString());
            var RequestString = "";
            if (Data.Columns.Contains("seltype"))
            {
                // In seltype mode no plan condition is added, so marked customer rows from every
                // plan in the login community are paged.
                RequestString = "  and ISSendLetter='是' and CommID = " + CommID.ToString();
            }
            else
            {
                RequestString = "   and CommID = " + CommID.ToString() + " and SendLetterID = " + SendLetterID.ToString();
            }
            if (row["RoomID"].ToString() != "")
            {
                RequestString = RequestString + " and RoomID = " + AppGlobal.StrToLong(row["RoomID"].ToString()) + " ";
            }
            if (row["CustID"].ToString() != "")
            {
                RequestString = RequestString + " and CustID = " + AppGlobal.StrToLong(row["CustID"].ToString()) + " ";
            }
            int pageCount, recordCount;
            // This paging call takes no search flag, unlike the detail queries, because no cost or
            // room selection is stored for it.
            DataTable dt = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterDetailCus_CutPage(
                    out pageCount, out recordCount, RequestString, AppGlobal.StrToInt(row["page"].ToString()), AppGlobal.StrToInt(row["rows"].ToString()));

            strReturn = JSONHelper.DataTableToEasyUiJson(recordCount, dt);
            return strReturn;
        }
        //消欠函方案浏览
        private string SendLetterBrowse(DataTable Data)
        {
            // Pages through the plans of the login community, optionally bounded by a fees start
            // month and a fees end month.
            var strReturn = string.Empty;
            var row = Data.Rows[0];
            int recordCount = 0, pageCount = 0;
            var sb = new StringBuilder();
            sb.Append(string.Format(" and CommID = {0}", Bp.LoginCommID));
            if (Data.Columns.Contains("nYear1") && Data.Columns.Contains("nMonth1"))
            {
                int DateNo = (AppGlobal.StrToInt(row["nYear1"].ToString()) * 100) + (AppGlobal.StrToInt(row["nMonth1"].ToString()));
                // The bound is applied only when year*100+month exceeds 100. Year 1 with a blank
                // month gives exactly 100 and is skipped, while year 1 with month 1 gives 101 and
                // passes.
                if (DateNo > 100)
                {
                    // The start bound is turned into a date on day 1 at 00:00:00 and compared with
                    // FeesStartDate.
                    string DateSt = AppGlobal.CheckDateTime(row["nYear1"].ToString(), row["nMonth1"].ToString(), "1", "0", "0", "0");
                    sb.Append(string.Format("And FeesStartDate >= '{0}'", DateSt));
                }
            }
            if (Data.Columns.Contains("nYear2") && Data.Columns.Contains("nMonth2"))
            {
                int DateNo = (AppGlobal.StrToInt(row["nYear2"].ToString()) * 100) + (AppGlobal.StrToInt(row["nMonth2"].ToString()));
                if (DateNo > 100)
                {
                    // The end bound is asked for as day 31 at 23:59:59 and compared with
                    // FeesEndDate, so a matching plan must end by the close of that month.
                    string DateEn = AppGlobal.CheckDateTime(row["nYear2"].ToString(), row["nMonth2"].ToString(), "31", "23", "59", "59");
                    sb.Append(string.Format("And FeesEndDate <= '{0}'", DateEn));
                }
            }
            // This overload takes the counts by ref rather than out. The using block disposes the
            // table after it has been serialized.
            using (DataTable dt = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterDetail_CutPage(ref recordCount, ref pageCount, sb.ToString(), AppGlobal.StrToInt(row["page"].ToString()), AppGlobal.StrToInt(row["rows"].ToString())))
            {
                strReturn = JSONHelper.DataTableToEasyUiJson(pageCount, dt);
            }

            return strReturn;
        }
        //消欠函方案审阅
        private string SendLetterAuditing(DataTable Data)
        {
            string result = "";
            var rw = Data.Rows[0];
            try
            {
                // Both columns are read inside the try, so a missing SendLetterID or IsAuditing
                // column returns "false" instead of throwing.
                var SendID = AppGlobal.StrToLong(rw["SendLetterID"].ToString());
                var IsAuditing = AppGlobal.StrToInt(rw["IsAuditing"].ToString());
                // The audit call receives the login user and Bp.LoginRoles along with the plan ID
                // and the IsAuditing value.
                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetter_Base_Audit(SendID, IsAuditing, Bp.LoginUserCode, Bp.LoginRoles);
                result = "true";
            }
            catch (Exception)
            {
                result = "false";
            }
            return result;
        }
        //消欠原因浏览
        private string ArrearsReasonBrowseShow(DataTable Data)
        {
            string strReturn = string.Empty;

            int pageCount = 0, recordCount = 0;
            // The CommName, FeesEndYearMonth, page and rows columns are all read without a check,
            // so all four must be present even when they are empty.
            DataRow drw = Data.Rows[0];

            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(string.Format(" and CommID = {0}", Bp.LoginCommID));
            if (drw["CommName"].ToString() != "")
            {
                // CommName must match exactly. Doubling quotes keeps the value inside its literal.
                sbWhere.Append(" and CommName = '" + drw["CommName"].ToString().Replace("'", "''") + "' ");
            }
            if (drw["FeesEndYearMonth"].ToString() != "")
            {
                // FeesEndYearMonth is a substring match, so a value such as 03 matches any text
                // containing 03.
                sbWhere.Append(" and FeesEndYearMonth like '%" + drw["FeesEndYearMonth"].ToString().Replace("'", "''") + "%' ");
            }



            // Bp.LoginRoles is placed inside IN(...) as it stands, so it must already be a SQL
            // list. Because this is ANDed with CommID equal to the login community, the result is
            // empty unless that community appears in Tb_Sys_RoleData for one of the roles.
            sbWhere.Append(" and commid in(select CommID from Tb_Sys_RoleData where RoleCode IN ("+Bp.LoginRoles+"))  ");
            using (DataTable dt = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_ArrearsReason_CutPage(out pageCount, out recordCount, sbWhere.ToString(), AppGlobal.StrToInt(drw["page"].ToString()), AppGlobal.StrToInt(drw["rows"].ToString())))
            {
                strReturn = JSONHelper.DataTableToEasyUiJson(recordCount, dt);
            }
            return strReturn;
        }
        //消欠方案新增
        private string SendLetterManage(DataTable Data)
        {
            // Creates a plan and fills its data through an ordered series of VelneRo calls. It
            // returns JSON with a result flag and the new SendLetterID.
            var row = Data.Rows[0];
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string OptUserCode = Bp.LoginUserCode;

            // FeesDateType defaults to 1 when the caller does not send it.
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = AppGlobal.StrToInt(row["FeesDateType"].ToString());
            }
            string CutEndDate = "";
            if (Data.Columns.Contains("CutEndDate"))
            {
                // Day-only dates are widened to whole days: end dates get 23:59:59 and the begin
                // date gets 0:00:00. A missing column leaves the value empty, but a present and
                // empty column produces only the time text, such as " 23:59:59".
                CutEndDate = row["CutEndDate"].ToString() + " 23:59:59";
            }
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = row["EditBeginDate"].ToString() + " 0:00:00";
            }
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = row["EditEndDate"].ToString() + " 23:59:59";
            }
            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = row["BuildSNums"].ToString();
            }
            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = row["RegionSNums"].ToString();
            }
            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = row["CostIDs"].ToString();
            }
            string RoomStates = "";
            if (Data.Columns.Contains("RoomStates"))
            {
                RoomStates = row["RoomStates"].ToString();
            }
            // The result row starts as SendLetterID "0" with result "true", so a failure before
            // the insert reports ID 0.
            using (var dt = new System.Data.DataTable())
            {
                dt.Columns.Add("result");
                dt.Columns.Add("SendLetterID");
                DataRow drw = dt.NewRow();
                drw["SendLetterID"] = "0";
                drw["result"] = "true";
                try
                {
                    // The new ID is written into the result row right after the insert. A failure
                    // in any later step then returns result "false" together with the ID of the
                    // plan already created.
                    var id = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetter_InsertAuto(CommID, EditBeginDate, EditEndDate, CutEndDate, OptUserCode);
                    drw["SendLetterID"] = id.ToString();
                    // These four steps are keyed by community, user, date range and FeesDateType
                    // rather than by the new ID, so they run in this fixed order before any
                    // per-plan detail is inserted.
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterSearch_InsInitFees(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, FeesDateType);
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterSearch_PaidUpdate(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, FeesDateType);
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterSearch_AdvancePaidUpdate(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, FeesDateType);
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterSearch_PrecPaidUpdate(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, FeesDateType);
                    // The loop runs i = 0 and then i = 1, so each of the four offset steps runs
                    // twice and receives i as its last argument.
                    for (int i = 0; i <= 1; i++)
                    {
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterSearch_OffsetPreUpdate(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, FeesDateType, i);
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterSearch_OffsetPreDelUpdate(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, FeesDateType, i);
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterSearch_OffsetWaivUpdate(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, FeesDateType, i);
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterSearch_OffsetWaivDelUpdate(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, FeesDateType, i);
                    }


                    // The statistics step runs after all offset passes, and the per-plan detail
                    // insert follows it. The insert is the first step given the new ID together
                    // with the building, region, cost and room-state lists.
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterSearch_UpdateStatist(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate);
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterDetail_DebtsCutCutInsert(id, CommID, BuildSNums, RegionSNums, CostIDs, RoomStates);
                    // The room-state, area, telephone and inherit steps run on the detail rows
                    // that the insert just created for this ID, so they must follow it.
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterDetail_RoomStateUpdate(id, CommID, EditBeginDate, EditEndDate, CutEndDate);
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterDetail_AreaUpdate(id, CommID, EditBeginDate, EditEndDate, CutEndDate);
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterDetail_TelephoneUpdate(id, CommID, EditBeginDate, EditEndDate, CutEndDate);
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterDetail_InheritUpdate(id, CommID, EditBeginDate, EditEndDate, CutEndDate);
                    return JSONHelper.FromDataRow(drw);
                }
                catch (Exception ex)
                {
                    // The caller's path column is read here and passed to LogError, so requests
                    // must carry it for the failure branch to return JSON rather than throw.
                    AppGlobal.LogError(ex, row["path"].ToString());
                    drw["result"] = "false";
                    return JSONHelper.FromDataRow(drw);
                }
            }

        }
        //设置欠费数据
        private void SetSendLetterDetailCus(long SendLetterID)
        {

            // This single call builds the customer rows for a plan. UpdateAllIs calls it after
            // changing flags and before building auditing rows.
            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterDetailCus_Insert(SendLetterID);


        }

        //消欠函明细草稿-全选
        private string UpdateAllIsCus(DataTable Data)
        {
            // Sets IsSel on auditing draft rows picked by comma-separated CustID and RoomID lists.
            // The lists are bound as Dapper array parameters, which Dapper expands into one
            // parameter per element for the IN clause.
            var row = Data.Rows[0];
            StringBuilder sbWhere = new StringBuilder();
            var parames = new DynamicParameters();
            try
            {


                // Each list adds a condition only when non-empty. With neither given, the
                // statement reduces to WHERE 1=1 and sets IsSel on every row of
                // Tb_HSPR_SendLetterDetailAuditing, because no plan or community condition is
                // added.
                if (Data.Columns.Contains("CustID") && !string.IsNullOrEmpty(row["CustID"].ToString()))
                {
                    sbWhere.Append(" and CustID in @CustIDs");
                    // Split keeps the elements as strings, so "5,8" binds the two values 5 and 8
                    // for CustID IN.
                    parames.Add("CustIDs", row["CustID"].ToString().Split(','));
                }
                if (Data.Columns.Contains("RoomID") && !string.IsNullOrEmpty(row["RoomID"].ToString()))
                {
                    sbWhere.Append(" and RoomID in @RoomIDs");
                    parames.Add("RoomIDs", row["RoomID"].ToString().Split(','));
                }
                // IsNoPay is bound as text and defaults to "0" when absent or empty.
                string IsNoPay = "0";
                if (Data.Columns.Contains("IsNoPay") && !string.IsNullOrEmpty(row["IsNoPay"].ToString()))
                {
                    IsNoPay = row["IsNoPay"].ToString();
                }
                parames.Add("IsSel", IsNoPay);
                using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                {
                    conn.Execute(String.Format(@" UPDATE Tb_HSPR_SendLetterDetailAuditing  set IsSel = @IsSel
                              where IID IN(
	                           SELECT IID FROM Tb_HSPR_SendLetterDetailAuditing where 1=1 {0} 
	                            )  
                            ", sbWhere.ToString()), parames, null, null, CommandType.Text);
                }

                return "true";
            }
            catch
            {
                return "false";
            }
        }



        //消欠函明细草稿-单行勾选
        private string UpdateIsCus(DataTable Data)
        {
            // Each AllData row names customers and rooms, each as a comma-separated list. Every
            // row runs its own UPDATE that flags auditing rows whose CustID is in that row's
            // customer list and whose RoomID is in its room list.
            var row = Data.Rows[0];
            var AllData = "";
            if (Data.Columns.Contains("AllData"))
            {
                AllData = row["AllData"].ToString();
            }
            int IsNoPay = 0;
            if (Data.Columns.Contains("IsNoPay"))
            {
                IsNoPay = AppGlobal.StrToInt(row["IsNoPay"].ToString());
            }

            var All = JSONHelper.JsonToDataTable(AllData);
            // An empty array returns "true" with no database work. Unlike UpdateIs, no auditing
            // rows are rebuilt afterward.
            if (All.Rows.Count > 0)
            {
                try
                {
                    foreach (DataRow j in All.Rows)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append(" and CustID in @CustIDs  and roomid in @RoomIDs");

                        // A new connection is opened and disposed for each AllData row.
                        using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                        {
                            var parames = new DynamicParameters();
                            parames.Add("IsSel", IsNoPay);
                            // The lowercase custID name still finds a CustID column, because
                            // DataRow lookup by name falls back to a case-insensitive match.
                            parames.Add("CustIDs", j["custID"].ToString().Split(','));
                            parames.Add("RoomIDs", j["RoomID"].ToString().Split(','));
                            conn.Execute(String.Format(@" UPDATE Tb_HSPR_SendLetterDetailAuditing  set IsSel = @IsSel
                              where IID IN(
	                           SELECT IID FROM Tb_HSPR_SendLetterDetailAuditing where 1=1 {0} 
	                            )  
                            ", sb.ToString()), parames, null, null, CommandType.Text);
                        }
                    }
                    return "true";
                }
                catch
                {
                    return "false";
                }
            }
            else
            {
                return "true";
            }
        }


        //获取审阅状态
        private string GetAduitingState(DataTable Data)
        {
            // Returns "true" unless the plan still has unaudited entries and its AuditState is not
            // 1. In that case the result is "false|" followed by the state.
            int pageCount, recordCount;
            var row = Data.Rows[0];
            var id = AppGlobal.StrToLong(row["SendLetterID"].ToString());
            StringBuilder sb = new StringBuilder();
            // The filter keeps the plan only while HasAuditCount is below HasCount. For example,
            // with HasCount 3 and HasAuditCount 1 the row is returned, and an AuditState of 2
            // yields "false|2".
            sb.AppendFormat(" and HasAuditCount<HasCount AND  SendLetterID='{0}'", id);
            var ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, sb.ToString(), 1, 10, "SendLetterID", 0, "view_HSPR_SendLetter_Filter", "SendLetterID");
            // No row, whether because the audit is complete or the ID does not exist, falls
            // through to "true".
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["AuditState"].ToString() != "1")
                {
                    return "false|" + ds.Tables[0].Rows[0]["AuditState"].ToString();
                }
            }
            return "true";
        }

        /// <summary>
        /// 保存督促登记信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SaveUrgeRegisterDetail(DataTable Data)
        {
            string strReturn = "";
            DataRow dr = Data.Rows[0];
            try
            {
                // All reads are inside the try, so a missing column, or a Bp.LoginCommID value
                // that Convert.ToInt32 rejects, returns "false".
                long SendLetterID = AppGlobal.StrToLong(dr["SendLetterID"].ToString());
                string ISSendLetter = AppGlobal.StrToStr(dr["ISSendLetter"].ToString());
                // The SendLetterRGContent and SendLetterRGDate columns supply the register text
                // and date, which are passed on as strings.
                string UrgeRegisterContext = AppGlobal.StrToStr(dr["SendLetterRGContent"].ToString());
                string UrgeRegisterDate = AppGlobal.StrToStr(dr["SendLetterRGDate"].ToString());
                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_SendLetterUrgeRegisterDetail(SendLetterID, Convert.ToInt32(Bp.LoginCommID), ISSendLetter,Bp.LoginUserCode, UrgeRegisterContext, UrgeRegisterDate);
                strReturn = "true";
            }
            catch
            {

                strReturn = "false";
            }
            return strReturn;

        }
        /// <summary>
        /// 查询督促登记信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string RegisterDetail(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];

            // Bp.LoginCommID is concatenated as it stands, so the filter always limits rows to the
            // login community.
            string strWhere = " and commid=" + Bp.LoginCommID;

            string checkedIds = "";
            if (dr.Table.Columns.Contains("clickFollowUpCode"))
            {
                checkedIds = dr["clickFollowUpCode"].ToString();
            }
            if (!string.IsNullOrEmpty(checkedIds))
            {
                // CHARINDEX tests whether the text of each IID occurs anywhere inside the
                // checkedIds string. Rows are kept when that text is found.
                strWhere += string.Format(" and   CHARINDEX(Convert(nvarchar(50),IID), '{0}') > 0  ", AppGlobal.StrToStr(checkedIds));
            }
            // The filter is stored in Bp.LoginExcelSQL before the query runs, so it holds this
            // request's filter even if the query throws.
            Bp.LoginExcelSQL = strWhere;

            // The page and rows columns are required. Records come from
            // view_HSPR_SendLetterUrgeRegisterDetail, sorted by IID.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, "view_HSPR_SendLetterUrgeRegisterDetail", "IID");
            string FollowUpList = JSONHelper.ToEasyUiGrid(ds);
            return FollowUpList;
        }



		/// <summary>
		/// Pages through auditing detail rows that are marked ISSendLetter='是' in the login
		/// community. Optional date bounds and comma-separated list filters narrow the rows. The
		/// finished filter is also stored in Bp.LoginExcelSQL.
		/// </summary>
		private string LoadCorpData(DataTable Data)
		{
			int pageCount, recordCount;
			DataRow row = Data.Rows[0];
			string FeesEndDate1 = "";
			// Each input counts only when its column exists and is non-empty. Date inputs get a
			// time suffix that turns a day into a day boundary.
			if (Data.Columns.Contains("CutDueDate1") && !String.IsNullOrEmpty(row["CutDueDate1"].ToString()))
			{
				FeesEndDate1 = row["CutDueDate1"].ToString() + " 23:59:59";
			}
			string FeesEndDate2 = "";
			if (Data.Columns.Contains("CutDueDate2") && !String.IsNullOrEmpty(row["CutDueDate2"].ToString()))
			{
				FeesEndDate2 = row["CutDueDate2"].ToString() + " 23:59:59";
			}
			string FeesStateDate1 = "";
			if (Data.Columns.Contains("FeeDueDate1") && !String.IsNullOrEmpty(row["FeeDueDate1"].ToString()))
			{
				// Only the lower FeeDueDate bound is set to midnight. The other three bounds are
				// set to 23:59:59.
				FeesStateDate1 = row["FeeDueDate1"].ToString() + " 0:00:00";
			}
			string FeesStateDate2 = "";
			if (Data.Columns.Contains("FeeDueDate2") && !String.IsNullOrEmpty(row["FeeDueDate2"].ToString()))
			{
				FeesStateDate2 = row["FeeDueDate2"].ToString() + " 23:59:59";
			}
			string RegionSNums = "";
			if (Data.Columns.Contains("RegionSNums") && !String.IsNullOrEmpty(row["RegionSNums"].ToString()))
			{
				RegionSNums = row["RegionSNums"].ToString();
			}
			string CostIDs = "";
			if (Data.Columns.Contains("CostIDs") && !String.IsNullOrEmpty(row["CostIDs"].ToString()))
			{
				CostIDs = row["CostIDs"].ToString();
			}
			string sCustIDs = "";
			if (Data.Columns.Contains("CustID") && !String.IsNullOrEmpty(row["CustID"].ToString()))
			{
				sCustIDs = row["CustID"].ToString();
			}
			string RoomIDs = "";
			if (Data.Columns.Contains("RoomID") && !String.IsNullOrEmpty(row["RoomID"].ToString()))
			{
				RoomIDs = row["RoomID"].ToString();
			}
			string RoomStates = "";
			if (Data.Columns.Contains("RoomStates") && !String.IsNullOrEmpty(row["RoomStates"].ToString()))
			{
				RoomStates = row["RoomStates"].ToString();
			}

			StringBuilder sbWhere = new StringBuilder();
			sbWhere.AppendFormat(" and commid={0}  and ISSendLetter='是' ", Bp.LoginCommID);
			if (!String.IsNullOrEmpty(FeesStateDate1))
			{
				// Doubling quotes keeps each date text inside its literal. The FeesStateDate lower
				// bound uses a strict greater-than, while the other three comparisons include the
				// bound.
				sbWhere.AppendFormat(" and FeesStateDate>'{0}'", FeesStateDate1.Replace("'", "''"));
			}
			if (!String.IsNullOrEmpty(FeesStateDate2))
			{
				sbWhere.AppendFormat(" and FeesStateDate<='{0}'", FeesStateDate2.Replace("'", "''"));
			}
			if (!String.IsNullOrEmpty(FeesEndDate1))
			{
				sbWhere.AppendFormat(" and FeesEndDate>='{0}'", FeesEndDate1.Replace("'", "''"));
			}
			if (!String.IsNullOrEmpty(FeesEndDate2))
			{
				sbWhere.AppendFormat(" and FeesEndDate<='{0}'", FeesEndDate2.Replace("'", "''"));
			}
			if (!String.IsNullOrEmpty(RegionSNums))
			{
				// SqlInList returns the items joined by "','", and the outer quotes here complete
				// the list. Region "2, 5" becomes in('2','5').
				sbWhere.AppendFormat(" and RegionSNum in('{0}')", SqlInList(RegionSNums));
			}
			if (!String.IsNullOrEmpty(RoomStates))
			{
				sbWhere.AppendFormat(" and RoomState in('{0}')", SqlInList(RoomStates));
			}
			if (!String.IsNullOrEmpty(CostIDs))
			{
				sbWhere.AppendFormat(" and CostID in('{0}')", SqlInList(CostIDs));
			}
			if (!String.IsNullOrEmpty(sCustIDs))
			{
				sbWhere.AppendFormat(" and CustID in('{0}')", SqlInList(sCustIDs));
			}
			if (!String.IsNullOrEmpty(RoomIDs))
			{
				sbWhere.AppendFormat(" and RoomID in('{0}')", SqlInList(RoomIDs));
			}

			Bp.LoginExcelSQL = sbWhere.ToString();
			// Records come from view_HSPR_SendLetterAuditingDetail, sorted by IID. Page and rows
			// are required columns.
			DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, sbWhere.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "IID", 0, "view_HSPR_SendLetterAuditingDetail", "IID");
			string strReturn = JSONHelper.ToEasyUiGrid(ds);
			return strReturn;
		}

		/// <summary>
		/// Turns a comma-separated string into quoted SQL list items without the outer quotes. Each
		/// item is trimmed of whitespace and surrounding single quotes, and any quotes left inside
		/// are doubled. For example, " 3, '7' " gives "3','7", which the caller wraps into '3','7'.
		/// </summary>
		private static string SqlInList(string value)
		{
			string[] items = value.Split(',');
			for (int i = 0; i < items.Length; i++)
			{
				// Whitespace is trimmed before the quotes, so spaces outside a quoted item do not
				// stop the quotes from being removed. An empty segment, as in "3,,7", becomes an
				// empty '' entry in the list.
				items[i] = items[i].Trim().Trim('\'').Replace("'", "''");
			}
			return String.Join("','", items);
		}
    }
}
