/*
 * Handles parking-space requests for a web grid. Operate copies every recognised field from the
 * first row of the incoming table into local strings, converting IDs, amounts and flags as it
 * goes, and then switches on OpType. The search cases append ' and ...' fragments to a
 * StringBuilder, pass that text with the page and rows values to BaseGetData.GetList against a
 * filter view, and turn the DataSet into EasyUI grid JSON. The write cases call VelneRo or
 * DbHelperSQLP and return 'true' or 'false' strings, some followed by a '|' and a message. ToId,
 * ToIdList and ToNumber reduce user text to numeric form before it is joined into SQL.
 */
using DBComTables;
using DBComTables.TELTEVIA;
using ELBELIA.DBUtility;
using BusinessRule;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Libraries
{
	/// <summary>
	///Hspr_parking的摘要说明
	/// </summary>
	public class Parking : PubInfo
	{
        /// <summary>
		/// 打开功能是的交换函数 tb_hspr_parking
		/// </summary>
		/// <param name="OpType"></param>
		/// <param name="Data"></param>
		/// <returns></returns>
		public override string Operate(string OpType, DataTable Data)
		{
			// Holds the value returned to the caller. It stays empty when OpType matches no case,
			// because the default branch does nothing.
			string strData = "";
			DataSet ds = new DataSet();
			// Only the first row is ever read. A table with no rows makes this indexer throw
			// before any case runs.
			DataRow Dr = Data.Rows[0] ;
			// Collects the filter fragments for the search cases. Each fragment begins with '
			// and', so the built text continues an existing condition rather than forming a full
			// WHERE clause.
			StringBuilder builder = new StringBuilder();
			// These are needed only as out arguments for the GetList calls.
			int pageCount = 0; int recordCount = 0;

			// Every filter defaults to the empty string, and the cases treat "" as no filter. A
			// missing column and an empty cell therefore behave the same.
			string fCommID = "", fhiCommID="", fCarparkID = "", fCarparkName = "";
			string fParkID = "";
			string fParkCategory = "", fParkType = "", strParkType = "";
			string fParkName = "";
			string fCustName = "", fCustID = "";
			string fRoomID = "", fRoomSign = "";
			string fStanAmount1 = "", fStanAmount2 = "", fStartChargeDate = "";
			string fUseName = "";
			string fParkingCarSign = "", fCarSign = "";
			string fParkStartDate = "", fParkStartEndDate = "";
			string fParkEndDate = "", fParkEndEndDate = "";
			string fHandStartDate = "", fHandEndDate = "";
			string fIsPropertyService = "", fSelUseState = "";
			string fParkMemo = "";
			string fPropertyRight = "", fPropertyUses = "";
			string fContSubDate = "";
			string fActualSubDate = "";
			string fIsSale = "";
			string fBeginTakeOverDate = "", fEndTakeOverDate = "";
            string fPhone = "";

            // Every column is optional. The Contains check guards the indexer, which throws for an
            // unknown column name.
            if (Data.Columns.Contains("CommID"))
            {
                fCommID = Dr["CommID"].ToString();
            }
            if (Data.Columns.Contains("hiCommID"))
            {
                fhiCommID = Dr["hiCommID"].ToString();
            }

            if (Data.Columns.Contains("ParkID"))
            {
                // ToId replaces the text with the decimal form of a long, so it can be appended to
                // SQL without quotes. An empty value stays "" and leaves the ID filter off.
                fParkID = ToId(Dr["ParkID"].ToString());
            }

            if (Data.Columns.Contains("CarparkID")) { fCarparkID = Dr["CarparkID"].ToString(); }
			if (Data.Columns.Contains("CarparkName")) { fCarparkName = Dr["CarparkName"].ToString(); }
            if (Data.Columns.Contains("ParkName")) { fParkName = Dr["ParkName"].ToString(); }
			if (Data.Columns.Contains("CustName")) { fCustName = Dr["CustName"].ToString(); }
			if (Data.Columns.Contains("CustID")) { fCustID = ToId(Dr["CustID"].ToString()); }
			if (Data.Columns.Contains("RoomID")) { fRoomID = ToId(Dr["RoomID"].ToString()); }
			if (Data.Columns.Contains("RoomSign")) { fRoomSign = Dr["RoomSign"].ToString(); }
			// ToNumber rewrites both range bounds as invariant decimal text. For example, '
			// 1,234.50 ' becomes '1234.50', and text that does not parse becomes '0'.
			if (Data.Columns.Contains("StanAmount1")) { fStanAmount1 = ToNumber(Dr["StanAmount1"].ToString()); }
			if (Data.Columns.Contains("StanAmount2")) { fStanAmount2 = ToNumber(Dr["StanAmount2"].ToString()); }
			if (Data.Columns.Contains("drUse")) { fUseName = AppGlobal.ChkStr(Dr["drUse"].ToString()); }
			
			// The literal '全部' is kept as it is and acts as a marker that turns the category
			// filter off in the search cases.
			if (Data.Columns.Contains("ParkCategory"))
			{
				fParkCategory = Dr["ParkCategory"].ToString();
				if (fParkCategory != "全部" && fParkCategory != "")
				{
					// Any other non-empty category is replaced by its StrToInt result, so the
					// search cases can append it without quotes.
					fParkCategory = AppGlobal.StrToInt(fParkCategory).ToString();
				}
			}
			// Data.Rows[0] is the same row as Dr. The two forms are used interchangeably in this
			// method.
			if (Data.Columns.Contains("ParkType")) { fParkType = Data.Rows[0]["ParkType"].ToString(); }
			if (Data.Columns.Contains("strParkType")) { strParkType = Data.Rows[0]["strParkType"].ToString(); }
			if (Data.Columns.Contains("ParkingCarSign")) { fParkingCarSign = Data.Rows[0]["ParkingCarSign"].ToString(); }
			if (Data.Columns.Contains("CarSign")) { fCarSign = Data.Rows[0]["CarSign"].ToString(); }
			
			if (Data.Columns.Contains("ParkStartDate")) { fParkStartDate = Data.Rows[0]["ParkStartDate"].ToString(); }
			if (Data.Columns.Contains("ParkStartEndDate")) { fParkStartEndDate = Data.Rows[0]["ParkStartEndDate"].ToString(); }
			if (Data.Columns.Contains("ParkEndDate")) { fParkEndDate = Data.Rows[0]["ParkEndDate"].ToString(); }
			if (Data.Columns.Contains("ParkEndEndDate")) { fParkEndEndDate = Data.Rows[0]["ParkEndEndDate"].ToString(); }
			
			if (Data.Columns.Contains("HandStartDate")) { fHandStartDate = Data.Rows[0]["HandStartDate"].ToString(); }
			if (Data.Columns.Contains("HandEndDate")) { fHandEndDate = Data.Rows[0]["HandEndDate"].ToString(); }
			if (Data.Columns.Contains("IsPropertyService")) { fIsPropertyService = Data.Rows[0]["IsPropertyService"].ToString(); }
			if (Data.Columns.Contains("SelUseState")) { fSelUseState = Data.Rows[0]["SelUseState"].ToString(); }
			if (Data.Columns.Contains("ParkMemo")) { fParkMemo = Dr["ParkMemo"].ToString(); }
            if (Data.Columns.Contains("PropertyRight")) { fPropertyRight = Dr["PropertyRight"].ToString(); }
            if (Data.Columns.Contains("PropertyUses")) { fPropertyUses = Dr["PropertyUses"].ToString(); }
			
			if (Data.Columns.Contains("ContSubDate")) { fContSubDate = Dr["ContSubDate"].ToString(); }
			if (Data.Columns.Contains("ActualSubDate")) { fActualSubDate = Dr["ActualSubDate"].ToString(); }			
			
			// IsSale is normalised like ParkCategory but has no marker value. Any non-empty text
			// becomes its StrToInt result, which is later compared with ReserveSale.
			if (Data.Columns.Contains("IsSale"))
			{
				fIsSale = Data.Rows[0]["IsSale"].ToString();
				if (fIsSale != "")
				{
					fIsSale = AppGlobal.StrToInt(fIsSale).ToString();
				}
			}
			// The take-over bounds go through ChkStr and are later placed inside quotes in a
			// between clause. That clause is added only when both bounds are non-empty.
			if (Data.Columns.Contains("BeginTakeOverDate")) { fBeginTakeOverDate = AppGlobal.ChkStr(Data.Rows[0]["BeginTakeOverDate"].ToString()); }
			if (Data.Columns.Contains("EndTakeOverDate")) { fEndTakeOverDate = AppGlobal.ChkStr(Data.Rows[0]["EndTakeOverDate"].ToString()); }
			if (Data.Columns.Contains("Phone")) { fPhone = Data.Rows[0]["Phone"].ToString(); }

            // Chooses the community used by salesearch. It tries Bp.LoginCommID, then hiCommID,
            // then CommID, and each fallback is taken only when the earlier one converts to 0. For
            // example, if the first two give 0 and CommID is '15', the result is 15.
            int curCommID = AppGlobal.StrToInt(Bp.LoginCommID);
			if (curCommID == 0)
			{
				curCommID = AppGlobal.StrToInt(fhiCommID);
			}
            if (curCommID == 0)
            {
                curCommID = AppGlobal.StrToInt(fCommID);
            }

			DBComTables.TELTEVIA.TbHSPRParking model = new DBComTables.TELTEVIA.TbHSPRParking();

			// ToModel fills the entity from the same first row. The three assignments after it
			// override ParkID, CommID and CarparkID with converted values, and CommID comes from
			// Bp.LoginCommID rather than from the request.
			model = BaseModel<DBComTables.TELTEVIA.TbHSPRParking>.ToModel(Data.Rows[0]);
            model.ParkID = AppGlobal.StrToLong(fParkID);
            model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
			model.CarparkID = AppGlobal.StrToLong(fCarparkID);

			// Every case sets strData. Search cases return grid JSON, and the write cases return
			// 'true' or 'false', sometimes followed by '|' and a message.
			switch (OpType)
			{
				case "search":
                    // Limits the rows to the login community. It also drops rows flagged as
                    // deleted, with isnull counting a NULL flag as 0.
                    builder.Append("  and CommID = " + Bp.LoginCommID + " and isnull(IsDelete,0) = 0");
					// A carpark filter is added only when the ID converts to a non-zero integer.
					// An empty value, '0', or any text that StrToInt maps to 0 means no carpark
					// filter.
					if (AppGlobal.StrToInt(fCarparkID.AsString()) != 0)
					{
						builder.Append(" and CarparkID=" + AppGlobal.ChkStr(fCarparkID.ToString()));
					}
					if (fCarparkName != "")
					{
						builder.Append(" and CarparkName='" + AppGlobal.ChkStr(fCarparkName.ToString()) + "'");
					}

					if (fParkName != "")
					{
						builder.Append(" and ParkName like '%" + AppGlobal.ChkStr(fParkName.ToString().Trim()) + "%'");
					}
					
					// An exact CustID wins. The name pattern is used only when no ID was sent, so
					// a request carrying both filters by ID alone.
					if (fCustID != "")
					{                       
						builder.Append(" and CustID=" + fCustID);
					}
					else
					{
						if (fCustName != "")
						{
							builder.Append(" and CustName like '%" + AppGlobal.ChkStr(fCustName.ToString().Trim()) + "%'");
						}
					}
					
					// Same precedence for rooms: RoomID when present, otherwise a partial match on
					// RoomSign.
					if (fRoomID != "")
					{
						builder.Append(" and RoomID=" + fRoomID);
					}
					else
					{
						if (fRoomSign != "")
						{
							builder.Append(" and RoomSign like '%" + AppGlobal.ChkStr(fRoomSign) + "%' ");
						}
					}
					
					// The amount range needs both bounds; if only one is given, no amount clause
					// is added. Both bounds come from ToNumber, so they are numeric text.
					if (fStanAmount1 != "" && fStanAmount2 != "")
					{
						builder.Append(" and StanAmount between " + fStanAmount1 + " and " + fStanAmount2 + " ");
					}
					if (fUseName != "")
					{
						builder.Append(" and UseName='" + fUseName + "' ");
					}
					
					// Skipped for the '全部' marker and for an empty value. Otherwise the value is
					// already an integer string, so it is appended unquoted.
					if (fParkCategory != "全部" && fParkCategory != "")
					{
						builder.Append(" and isnull(ParkCategory,0) =" + fParkCategory);
					}
					// The ParkType column decides whether this clause is added, but the value
					// compared is the one read from strParkType.
					if (fParkType != "")
					{
						builder.Append(" and ParkType='" + AppGlobal.ChkStr(strParkType) + "'");
					}


                    // Only the two listed states add a clause, and any other non-empty value adds
                    // nothing. The in-use choice also requires ParkExpired = '0'.
                    if (fSelUseState != "")
                    {
                        if (fSelUseState == "闲置")
                        {
                            builder.Append(" And UseState = '闲置' ");
                        }
                        if (fSelUseState == "使用")
                        {
                            builder.Append(" And UseState = '使用' and ParkExpired = '0' ");
                        }
                    }

                    // The lock filter is read straight from the row rather than from a local
                    // variable. StrToInt keeps the appended value an integer.
                    if (Data.Columns.Contains("SearchIsLock") && Dr["SearchIsLock"].ToString() != "")
                    {
                        builder.Append(" And isnull(IsLock,0) = " + AppGlobal.StrToInt(Dr["SearchIsLock"].ToString()).ToString());

                    }
                    if (fIsSale != "")
                    {
                        builder.Append(" And  ISNULL(ReserveSale,0)=" + fIsSale);

                    }
                    //交管期间
                    if (fBeginTakeOverDate != "" && fEndTakeOverDate != "")
                    {
                        builder.Append(" And TakeOverDate between '" + fBeginTakeOverDate + "' and '" + fEndTakeOverDate + "' ");
                    }

					// Every search case reads the page and rows columns without a Contains check.
					// A missing column or non-numeric text makes the indexer or Convert.ToInt32
					// throw.
					string viewName = "view_HSPR_Parking_Filter";
					ds = BaseGetData.GetList(Bp.LoginSQLConnStr , out pageCount, out recordCount, builder.ToString()	, Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString())	, "ParkID", 1, viewName, "ParkID");

					// Converts the page of rows into the grid JSON that the method returns.
					strData = JSONHelper.ToEasyUiGrid(ds);
					break;
				// Change-history search. Unlike 'search', it does not filter on IsDelete, it
				// applies CustID and CustName together rather than as alternatives, and it reads
				// from a different connection.
				case "searchsplithis":
                    builder.Append("  and CommID = " + Bp.LoginCommID);
					// Here fParkID is already the numeric text produced by ToId, so the clause
					// compares it unquoted.
					if (fParkID != "")
					{
						builder.Append(" and  ParkID=" + AppGlobal.ChkStr(fParkID.ToString()));
					}
					if (fCarparkName != "")
					{
						builder.Append(" and CarparkName='" + AppGlobal.ChkStr(fCarparkName.ToString()) + "'");
					}

					if (fParkName != "")
					{
						builder.Append(" and ParkName like '%" + AppGlobal.ChkStr(fParkName.ToString().Trim()) + "%'");
					}
					if (fCustName != "")
					{
						builder.Append(" and CustName like '%" + AppGlobal.ChkStr(fCustName.ToString().Trim()) + "%'");
					}
					if (fCustID != "")
					{
						builder.Append(" and CustID=" + fCustID);
					}
					if (fRoomID != "")
					{
						builder.Append(" and RoomID=" + fRoomID);
					}

					if (fRoomSign != "")
					{
						builder.Append(" and RoomSign like '%" + AppGlobal.ChkStr(fRoomSign) + "%' ");
					}

                    // Each change-date bound is parsed by StrToDate and embedded using
                    // DateTime.ToString(), so the quoted literal follows the current culture's
                    // date format.
                    if (Data.Columns.Contains("ChangeStartDate") && !string.IsNullOrEmpty(Dr["ChangeStartDate"].ToString()))
                    {
                        DateTime changeStartDate = AppGlobal.StrToDate(Dr["ChangeStartDate"].ToString());
                        builder.Append(" And ChangeDate >= '" + changeStartDate + "' ");
                    }
                    if (Data.Columns.Contains("ChangeEndDate") && !string.IsNullOrEmpty(Dr["ChangeEndDate"].ToString()))
                    {
                        DateTime changeEndDate = AppGlobal.StrToDate(Dr["ChangeEndDate"].ToString());
                        builder.Append(" And ChangeDate <= '" + changeEndDate + "' ");
                    }
                    if (Data.Columns.Contains("DrMemo") && !string.IsNullOrEmpty(Dr["DrMemo"].ToString()))
                    {
                        string fRemarks = AppGlobal.ChkStr(Dr["DrMemo"].ToString());
                        builder.Append("and ChangeMemo like '%" + fRemarks + "%' ");
                    }

					string viewName1 = "view_HSPR_ParkingHis_Filter";
					ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, builder.ToString()	, Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString())	, "ParkID", 0, viewName1, "ParkID");
					strData = JSONHelper.ToEasyUiGrid(ds);
					break;
				
				// Cancellation history: only the community and park-name filters apply, and rows
				// are sorted and keyed by IID.
				case "searchhandhis":
                    builder.Append("  and CommID = " + Bp.LoginCommID);

					if (fParkName != "")
					{
						builder.Append(" and ParkName like '%" + AppGlobal.ChkStr(fParkName.ToString().Trim()) + "%'");
					}
				
					string viewName2 = "view_HSPR_ParkingCancel_Filter";
					ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, builder.ToString()	, Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString())	, "IID", 0, viewName2, "IID");
					strData = JSONHelper.ToEasyUiGrid(ds);
					break;

				// Lists spaces that are not idle and not deleted. It reads from the main charge
				// connection and sorts by ParkName.
				case "searchparkinghandhis":
					builder.Append("  and CommID = " + Bp.LoginCommID + " and UseState <> '闲置' and isnull(IsDelete,0) = 0 ");
					if (AppGlobal.StrToInt(fCarparkName.AsString()) != 0)
					{
						builder.Append(" and CarparkID=" + AppGlobal.ChkStr(fCarparkName.ToString()));
					}
					
					// The park name, ParkingCarSign and CarSign filters all match on a trimmed
					// substring.
					if (fParkName != "")
					{
						builder.Append(" and ParkName like '%" + AppGlobal.ChkStr(fParkName.ToString().Trim()) + "%'");
					}
					if (fParkingCarSign != "")
					{
						builder.Append(" and ParkingCarSign like '%" + AppGlobal.ChkStr(fParkingCarSign.Trim()) + "%'");
					}
					if (fCarSign != "")
					{
						builder.Append(" and CarSign like '%" + AppGlobal.ChkStr(fCarSign.Trim()) + "%'");
					}

                    string viewName7 = "view_HSPR_ParkingSel_Filter";
                    ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, builder.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "ParkName", 0, viewName7, "ParkID");
					strData = JSONHelper.ToEasyUiGrid(ds);

					break;

				// Selection grid. When CommIDs is sent, the scope widens to that list of
				// communities through ToIdList; otherwise only the login community is used.
				case "searchparkingsel":
					builder.Append(" and isnull(IsDelete,0) = 0");
					string curCommIDs = "";
					if (Data.Columns.Contains("CommIDs"))
					{
						curCommIDs = Dr["CommIDs"].ToString();
					}
					if(curCommIDs != "")
					{
						// ToIdList always returns a comma list of integers, or '0' when none
						// remain, so the IN list is never empty.
						builder.Append("  and CommID IN ("+ ToIdList(curCommIDs) +") ");
					}
					else
					{
						builder.Append("  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " ");
					}
					if (fCarparkName != "")
                    {
                        builder.Append(" and CarparkName='" + AppGlobal.ChkStr(fCarparkName) + "'");
                    }

					if (strParkType != "")
                    {
                        builder.Append(" and ParkType='" + AppGlobal.ChkStr(strParkType) + "'");
                    }

					if (fParkName != "")
                    {
                        // In this case the LIKE patterns go through ToWildcard, while the
                        // exact-match values go through ChkStr.
                        builder.Append(" and ParkName like '%" + AppGlobal.ToWildcard(fParkName) + "%'");
                    }
					if (fStanAmount1 != "" && fStanAmount2 != "")
					{
						builder.Append(" and StanAmount between " + fStanAmount1 + " and " + fStanAmount2 + " ");
					}

                    // This view is queried on NCustID and NRoomID rather than CustID and RoomID.
                    if (fCustID != "")
                    {
                        builder.Append(" and NCustID=" + AppGlobal.ChkStr(fCustID));
                    }

                    if (fRoomID != "")
                    {
                        builder.Append(" and NRoomID=" + AppGlobal.ChkStr(fRoomID));
                    }
					
					if (fPropertyRight != "")
					{
						builder.Append(" and PropertyRight='" + AppGlobal.ChkStr(fPropertyRight) + "'");
					}
					if (fPropertyUses != "")
					{
						builder.Append(" and PropertyUses='" + AppGlobal.ChkStr(fPropertyUses) + "'");
					}
					
					if (fUseName != "")
					{
						builder.Append(" and UseName='" + AppGlobal.ChkStr(fUseName) + "' ");
					}
					
					if (fParkingCarSign != "")
					{
						builder.Append(" and ParkingCarSign like '%" + AppGlobal.ToWildcard(fParkingCarSign) + "%'");
					}
					if (fCarSign != "")
					{
						builder.Append(" and CarSign like '%" + AppGlobal.ToWildcard(fCarSign.Trim()) + "%'");
					}
					// Each date bound is parsed by StrToDate and rendered with the
					// culture-dependent DateTime.ToString(). The bounds are independent, so giving
					// only one of them produces an open-ended range.
					if (fParkStartDate != "")
					{
						builder.Append(" And ParkStartDate >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fParkStartDate)).ToString() + "' ");
					}
					if (fParkStartEndDate != "")
					{
						builder.Append(" And ParkStartDate <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fParkStartEndDate)).ToString() + "' ");
					}
					if (fParkEndDate != "")
					{
						builder.Append(" And ParkEndDate >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fParkEndDate)).ToString() + "' ");
					}
					if (fParkEndEndDate != "")
					{
						builder.Append(" And ParkEndDate <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fParkEndEndDate)).ToString() + "' ");
					}
					
					// The hand-date bounds follow the same rule as the start and end dates above.
					if (fHandStartDate != "")
					{
						builder.Append(" And HandDate >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fHandStartDate)).ToString() + "' ");
					}
					if (fHandEndDate != "")
					{
						builder.Append(" And HandDate <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fHandEndDate)).ToString() + "' ");
					}
					// The service flag is compared with a quoted integer string, such as '1'.
					if (fIsPropertyService != "")
					{
						builder.Append(" And isnull(IsPropertyService, 0) = '" + AppGlobal.StrToInt(fIsPropertyService).ToString() + "' ");
					}

					// Four selector values map to UseState plus a ParkExpired code, and '正常' and
					// '使用' produce the same clause. Any value outside this list adds no clause.
					if (fSelUseState != "")
					{
						if (fSelUseState == "闲置")
						{
							builder.Append(" And UseState = '闲置' ");
						}
						if(fSelUseState == "正常" || fSelUseState == "使用")
						{
							builder.Append(" And UseState = '使用' and ParkExpired = '0' ");
                        }
                        if (fSelUseState == "即将到期")
						{
							builder.Append(" And UseState = '使用' and ParkExpired = '2' ");
                        }
                        if (fSelUseState == "已经到期")
						{
							builder.Append(" And UseState = '使用' and ParkExpired = '1' ");
                        }
					}

					if (fParkCategory != "全部" && fParkCategory != "")
                    {
                        builder.Append(" and isnull(ParkCategory,0) =" + AppGlobal.ChkStr(fParkCategory));
                    }
                    if (fParkMemo != "")
                    {
                        builder.Append(" And ParkMemo like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(fParkMemo)) + "%' ");
                    }

                    //交管期间
                    if (fBeginTakeOverDate != "" && fEndTakeOverDate != "")
                    {
                        builder.Append(" And TakeOverDate between '" + fBeginTakeOverDate + "' and '" + fEndTakeOverDate + "' ");
                    }
                    // The phone number is trimmed and matched as a substring.
                    if (fPhone != "")
                    {
                        builder.Append(" and Phone like '%" + AppGlobal.ToWildcard(fPhone.Trim()) + "%'");

                    }
					var query = new BasePage();
					query.LoginExcelSQL = builder.ToString();
					string viewName3 = "view_HSPR_ParkingSel_Filter";
					// Rows are sorted by ParkName and keyed by ParkID.
					ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, builder.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "ParkName", 1, viewName3, "ParkID");

                    strData = JSONHelper.ToEasyUiGrid(ds);

					break;

				// Lend-selection search. The base condition keeps only fixed spaces through
				// ParkCategoryName, and the query reads the lend view on the read connection.
				case "searchparkingLendsel":
					builder.Append("  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " and isnull(IsDelete,0) = 0 and ParkCategoryName='固定车位'");
					if (fCarparkName != "")
					{
						builder.Append(" and CarparkName='" + AppGlobal.ChkStr(fCarparkName) + "'");
					}

					if (strParkType != "")
					{
						builder.Append(" and ParkType='" + AppGlobal.ChkStr(strParkType) + "'");
					}

					if (fParkName != "")
					{
						builder.Append(" and ParkName like '%" + AppGlobal.ToWildcard(fParkName) + "%'");
					}
					if (fStanAmount1 != "" && fStanAmount2 != "")
					{
						builder.Append(" and StanAmount between " + fStanAmount1 + " and " + fStanAmount2 + " ");
					}

					if (fCustID != "")
					{
						builder.Append(" and NCustID=" + AppGlobal.ChkStr(fCustID));
					}

					if (fRoomID != "")
					{
						builder.Append(" and NRoomID=" + AppGlobal.ChkStr(fRoomID));
					}

					if (fPropertyRight != "")
					{
						builder.Append(" and PropertyRight='" + AppGlobal.ChkStr(fPropertyRight) + "'");
					}
					if (fPropertyUses != "")
					{
						builder.Append(" and PropertyUses='" + AppGlobal.ChkStr(fPropertyUses) + "'");
					}

					if (fUseName != "")
					{
						builder.Append(" and UseName='" + AppGlobal.ChkStr(fUseName) + "' ");
					}

					if (fParkingCarSign != "")
					{
						builder.Append(" and ParkingCarSign like '%" + AppGlobal.ToWildcard(fParkingCarSign) + "%'");
					}
					if (fCarSign != "")
					{
						builder.Append(" and CarSign like '%" + AppGlobal.ToWildcard(fCarSign.Trim()) + "%'");
					}
					if (fParkStartDate != "")
					{
						builder.Append(" And ParkStartDate >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fParkStartDate)).ToString() + "' ");
					}
					if (fParkStartEndDate != "")
					{
						builder.Append(" And ParkStartDate <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fParkStartEndDate)).ToString() + "' ");
					}
					if (fParkEndDate != "")
					{
						builder.Append(" And ParkEndDate >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fParkEndDate)).ToString() + "' ");
					}
					if (fParkEndEndDate != "")
					{
						builder.Append(" And ParkEndDate <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fParkEndEndDate)).ToString() + "' ");
					}

					if (fHandStartDate != "")
					{
						builder.Append(" And HandDate >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fHandStartDate)).ToString() + "' ");
					}
					if (fHandEndDate != "")
					{
						builder.Append(" And HandDate <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fHandEndDate)).ToString() + "' ");
					}
					if (fIsPropertyService != "")
					{
						builder.Append(" And isnull(IsPropertyService, 0) = '" + AppGlobal.StrToInt(fIsPropertyService).ToString() + "' ");
					}

					if (fSelUseState != "")
					{
                        // The use-state filter depends on PropertyRight. One mode compares
                        // UseStateLend, treating NULL as '闲置'; the other compares UseState. For
                        // any other PropertyRight, a selected state adds no clause.
                        if (AppGlobal.ChkStr(fPropertyRight) == "自有产权模式二(常规)")
                        {
                            builder.Append(" And isnull(UseStateLend,'闲置') = '" + AppGlobal.ChkStr(fSelUseState) + "'");
                        }
                        if (AppGlobal.ChkStr(fPropertyRight) == "自有产权模式一(抵扣)")
                        {
                            builder.Append(" And UseState = '" + AppGlobal.ChkStr(fSelUseState) + "'");
                        }
                    }

					if (fParkCategory != "全部" && fParkCategory != "")
					{
						builder.Append(" and isnull(ParkCategory,0) =" + AppGlobal.ChkStr(fParkCategory));
					}
					if (fParkMemo != "")
					{
						builder.Append(" And ParkMemo like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(fParkMemo)) + "%' ");
					}
                    var query1 = new BasePage();
					query1.LoginExcelSQL = builder.ToString();
					string viewName4 = "view_HSPR_ParkingLendSel_Filter";
                    ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, builder.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "ParkName", 1, viewName4, "ParkID");

                    strData = JSONHelper.ToEasyUiGrid(ds);

					break;

				case "ParkingCarBrowseNew":
					// Lists the fixed spaces of one customer, taken from CustID. A space is
					// included when either UseStateLend or UseState is '使用'.
					builder.Append("  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " and isnull(IsDelete,0) = 0 and ParkCategoryName='固定车位' and  (UseStateLend = '使用' or UseState='使用') and NCustID=" + AppGlobal.ChkStr(fCustID));
					var query2 = new BasePage();
					query2.LoginExcelSQL = builder.ToString();
					string viewName5 = "view_HSPR_ParkingLendSel_Filter";
					ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, builder.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "ParkName", 1, viewName5, "ParkID");

					strData = JSONHelper.ToEasyUiGrid(ds);
					break;
				// Delay search. Idle spaces are excluded in the base condition, so only the
				// expiry-related state selectors below can narrow the result further.
				case "searchparkingdelay":
					builder.Append("  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " and isnull(IsDelete,0) = 0 And UseState != '闲置'");
					if (fCarparkName != "")
					{
						builder.Append(" and CarparkName='" + AppGlobal.ChkStr(fCarparkName) + "'");
					}

					if (strParkType != "")
					{
						builder.Append(" and ParkType='" + AppGlobal.ChkStr(strParkType) + "'");
					}

					if (fParkName != "")
					{
						builder.Append(" and ParkName like '%" + AppGlobal.ToWildcard(fParkName) + "%'");
					}
					if (fStartChargeDate != "")
					{
						builder.Append(" and StanAmount like '%" + AppGlobal.ToWildcard(fStartChargeDate) + "%'");
					}

					if (fCustID != "")
					{
						builder.Append(" and NCustID=" + AppGlobal.ChkStr(fCustID));
					}

					if (fRoomID != "")
					{
						builder.Append(" and NRoomID=" + AppGlobal.ChkStr(fRoomID));
					}

					if (fPropertyRight != "")
					{
						builder.Append(" and PropertyRight='" + AppGlobal.ChkStr(fPropertyRight) + "'");
					}
					if (fPropertyUses != "")
					{
						builder.Append(" and PropertyUses='" + AppGlobal.ChkStr(fPropertyUses) + "'");
					}

					if (fUseName != "")
					{
						builder.Append(" and UseName='" + AppGlobal.ChkStr(fUseName) + "' ");
					}

					if (fParkingCarSign != "")
					{
						builder.Append(" and ParkingCarSign like '%" + AppGlobal.ToWildcard(fParkingCarSign) + "%'");
					}
					if (fCarSign != "")
					{
						builder.Append(" and CarSign like '%" + AppGlobal.ToWildcard(fCarSign.Trim()) + "%'");
					}
					// The date windows repeat the ones in the selection case: each bound is
					// optional and is parsed by StrToDate.
					if (fParkStartDate != "")
					{
						builder.Append(" And ParkStartDate >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fParkStartDate)).ToString() + "' ");
					}
					if (fParkStartEndDate != "")
					{
						builder.Append(" And ParkStartDate <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fParkStartEndDate)).ToString() + "' ");
					}
					if (fParkEndDate != "")
					{
						builder.Append(" And ParkEndDate >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fParkEndDate)).ToString() + "' ");
					}
					if (fParkEndEndDate != "")
					{
						builder.Append(" And ParkEndDate <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fParkEndEndDate)).ToString() + "' ");
					}

					if (fHandStartDate != "")
					{
						builder.Append(" And HandDate >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fHandStartDate)).ToString() + "' ");
					}
					if (fHandEndDate != "")
					{
						builder.Append(" And HandDate <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(fHandEndDate)).ToString() + "' ");
					}
					if (fIsPropertyService != "")
					{
						builder.Append(" And isnull(IsPropertyService, 0) = '" + AppGlobal.StrToInt(fIsPropertyService).ToString() + "' ");
					}

					// There is no branch for '闲置' here, because the base condition has already
					// removed idle spaces.
					if (fSelUseState != "")
					{
						if (fSelUseState == "正常" || fSelUseState == "使用")
						{
							builder.Append(" And UseState = '使用' and ParkExpired = '0' ");
                        }
                        if (fSelUseState == "即将到期")
						{
							builder.Append(" And UseState = '使用' and ParkExpired = '2' ");
                        }
                        if (fSelUseState == "已经到期")
						{
							builder.Append(" And UseState = '使用' and ParkExpired = '1' ");
                        }
					}

					if (fParkCategory != "全部" && fParkCategory != "")
					{
						builder.Append(" and isnull(ParkCategory,0) =" + AppGlobal.ChkStr(fParkCategory));
					}
					if (fParkMemo != "")
					{
						builder.Append(" And ParkMemo like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(fParkMemo)) + "%' ");
					}

					string viewName8 = "view_HSPR_ParkingSel_Filter";
					// Rows are sorted by ParkName and keyed by ParkID.
					ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, builder.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "ParkName", 0, viewName8, "ParkID");

					strData = JSONHelper.ToEasyUiGrid(ds);

					break;
				// Proportion search, which reads its own CommIDs, StartDate and EndDate columns.
				case "ParkingProportionSearch"://停车占比查询
					string fCommIDs = "";
					string fStartDate = "";
					string fEndDate = "";
					if (Data.Columns.Contains("CommIDs")) { fCommIDs = Dr["CommIDs"].ToString(); }
					if (Data.Columns.Contains("StartDate")) { fStartDate = AppGlobal.ChkStr(Dr["StartDate"].ToString()); }
					if (Data.Columns.Contains("EndDate")) { fEndDate = AppGlobal.ChkStr(Dr["EndDate"].ToString()); }
					// When no CommIDs are sent, the always-false '1<0' is appended, so the query
					// returns no rows instead of every community.
					if (fCommIDs != "")
					{
						builder.Append(" and CommID in ("+ ToIdList(fCommIDs) +")");
					}
                    else
                    {
                        builder.Append(" and 1<0");
                    }
					if (fStartDate != "")
					{
						builder.Append(" and EffectiveDate>='"+ fStartDate +"'");
					}
					if (fEndDate != "")
					{
						builder.Append(" and EffectiveDate<='"+ fEndDate +"'");
					}
					// With no date range, only the latest record per community is kept: the
					// correlated NOT EXISTS drops any row for which the same CommID has a later
					// EffectiveDate. For example, if one community has rows dated d1 < d2, only
					// the d2 row remains.
					if (fStartDate == "" && fEndDate == "")
					{
						builder.Append(" and not exists(select 1 from [View_HSPR_ParkingProportionSearch] where CommID=a.CommID and EffectiveDate>a.EffectiveDate)");
					}
					// The alias 'a' is part of the view argument so that the subquery above can
					// refer to a.CommID and a.EffectiveDate.
					string viewName9 = "View_HSPR_ParkingProportionSearch as a";
					ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, builder.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "CommID", 0, viewName9, "ID");
					strData = JSONHelper.ToEasyUiGrid(ds);
					break;
				// Deletes one space by ParkID and login user code. Any exception is caught and
				// reported only as 'false'.
				case "delete":
					try
					{
						var BusinFunc = new VelneRo(Bp.LoginSQLConnStr);
						BusinFunc.HSPR_Parking_Base_Delete(AppGlobal.StrToLong(fParkID), Bp.LoginUserCode);

						strData = "true";
					}
					catch
					{
						strData = "false";
					}

					break;
				case "insert":
					try
					{
						var BusinFunc = new VelneRo(Bp.LoginSQLConnStr);
						// The insert returns the new ParkID, and the second call needs that ID to
						// store the contract and actual sub dates. If the insert throws, the
						// second call is skipped and 'false' is returned.
						long tempParkID = BusinFunc.HSPR_Parking_Base_Insert(ref model);

                        BusinFunc.HSPR_Parking_Base_Update_ContSub_Actual_Date(model.CommID, tempParkID, fContSubDate, fActualSubDate);

						strData = "true";
					}
					catch (Exception e)
					{
						string strErr = e.ToString();
						strData = "false";
					}
					break;

				// Checks a new name before insert. 'false' means an undeleted space with this
				// ParkName already exists in the login community, and 'true' means the name is
				// free. On an exception, 'false|' is followed by the exception text.
				case "InsertVerification":
					try
					{
						string fNewParkName = Dr["ParkName"].ToString();
						// This query uses PubConstant.PrivateConnectionString, not the login
						// connection that insert uses, and it reads ParkName without a Contains
						// check.
						var filternewpark = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(string.Format(@"    select * from Tb_HSPR_Parking where isnull(IsDelete,0)=0 and ParkName='{0}' and  CommID='{1}' ", AppGlobal.ChkStr(fNewParkName), Bp.LoginCommID)).Tables[0];
						if (filternewpark!=null&&filternewpark.Rows.Count>0)
						{
							strData = "false";
						}
						else
						{
							strData = "true";
						}
						
					}
					catch (Exception e)
					{
						string strErr = e.ToString();
						strData = "false" + "|" + strErr;
					}
					break;
				// Updates the entity with a flag argument of 0, then the sub dates. The second
				// call uses model.ParkID, which came from the request's ParkID through ToId.
				case "update":
                    try
					{
						var BusinFunc = new VelneRo(Bp.LoginSQLConnStr);
						BusinFunc.HSPR_Parking_Base_Update(ref model, 0, Bp.LoginUserCode);

						BusinFunc.HSPR_Parking_Base_Update_ContSub_Actual_Date(model.CommID, model.ParkID, fContSubDate, fActualSubDate);

						strData = "true";
					}
					catch (Exception e)
					{
						string strErr = e.ToString();
						strData = "false";
					}
					
					// The history row is written after the try/catch, so it is inserted whether
					// the update succeeded or failed. An exception thrown here is not caught in
					// this method.
					string strupdate = "INSERT INTO Tb_Parking_Update_History(Content,Operator,OperatorType)" +
					" VALUES('修改登记信息','" + AppGlobal.ChkStr(Bp.LoginUserName) + "','修改')";

					var dbhelper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
					dbhelper.ExecuteSql(strupdate.ToString());
					break;

				// Applies one fee standard and pay type to each ParkID in the comma-separated
				// SelParkID. Entries whose StrToLong value is 0 are skipped. An exception on any
				// ID ends the loop and returns the failure message.
				case "setparkingcost":
					try
					{
						var BusinFunc = new VelneRo(Bp.ContionString_Burst_Charge_Main);
						string fStanid = "";
						string fSelParkID = "";
						string fPayType = "";
						if (Data.Columns.Contains("StanID")) { fStanid = Dr["StanID"].ToString(); }
						if (Data.Columns.Contains("SelParkID")) { fSelParkID = Dr["SelParkID"].ToString(); }
						if (Data.Columns.Contains("PayType")) { fPayType = Dr["PayType"].ToString(); }

						// An empty or whitespace-only SelParkID updates nothing but still reports
						// success.
						if (!string.IsNullOrWhiteSpace(fSelParkID))
						{
							string[] strParkIDList = fSelParkID.Split(',');
							foreach (var newParkID in strParkIDList)
							{
								var lngParkID = AppGlobal.StrToLong(newParkID.ToString());
								if (lngParkID != 0)
								{
									BusinFunc.HSPR_ParkingCostSetting(AppGlobal.StrToLong(lngParkID.ToString()), AppGlobal.StrToLong(fStanid), AppGlobal.StrToInt(fPayType));
								}
							}

						}
						strData = "true|设置车位标准成功";
					}
					catch (Exception e)
					{
						string strErr = e.ToString();
						strData = "false|设置车位标准失败！";
					}
					break;
				case "setSales":
					// ParkingIDs is read without a Contains check and outside the try, so a
					// missing column throws to the caller. ToIdList turns an empty list into 'in
					// (0)'.
					var parkingIDs = Data.Rows[0]["ParkingIDs"].ToString();
					var strSql = "update Tb_HSPR_Parking set ReserveSale=1 where ParkID in (" + ToIdList(parkingIDs) + ")";
					try
					{
						var dh = new DbHelperSQLP(Bp.LoginSQLConnStr);
						dh.ExecuteSql(strSql);
						strData = "true";
					}
					catch (Exception e)
					{
						string strErr = e.ToString();
						strData = "false";
					}
					break;
				// Delegates to BatchTakeOverDate with the same first row.
				case "BatchTakeOverDate":
					strData = BatchTakeOverDate(Data.Rows[0]);
					break;

                // Sale search, scoped by curCommID and its fallbacks and limited to PropertyUses
                // '产权人自用'. It otherwise follows 'search', except that the in-use selector does not
                // check ParkExpired and there are no lock, sale or take-over filters.
                case "salesearch":
                    builder.Append("  and CommID = " + curCommID.ToString() + " and isnull(IsDelete,0) = 0 and PropertyUses='产权人自用' ");
                    if (AppGlobal.StrToInt(fCarparkID.AsString()) != 0)
                    {
                        builder.Append(" and CarparkID=" + AppGlobal.ChkStr(fCarparkID.ToString()));
                    }
                    if (fCarparkName != "")
                    {
                        builder.Append(" and CarparkName='" + AppGlobal.ChkStr(fCarparkName.ToString()) + "'");
                    }

                    if (fParkName != "")
                    {
                        builder.Append(" and ParkName like '%" + AppGlobal.ChkStr(fParkName.ToString().Trim()) + "%'");
                    }

                    if (fCustID != "")
                    {
                        builder.Append(" and CustID=" + fCustID);
                    }
                    else
                    {
                        if (fCustName != "")
                        {
                            builder.Append(" and CustName like '%" + AppGlobal.ChkStr(fCustName.ToString().Trim()) + "%'");
                        }
                    }

                    if (fRoomID != "")
                    {
                        builder.Append(" and RoomID=" + fRoomID);
                    }
                    else
                    {
                        if (fRoomSign != "")
                        {
                            builder.Append(" and RoomSign like '%" + AppGlobal.ChkStr(fRoomSign) + "%' ");
                        }
                    }

                    if (fStanAmount1 != "" && fStanAmount2 != "")
                    {
                        builder.Append(" and StanAmount between " + fStanAmount1 + " and " + fStanAmount2 + " ");
                    }
                    if (fUseName != "")
                    {
                        builder.Append(" and UseName='" + fUseName + "' ");
                    }

                    if (fParkCategory != "全部" && fParkCategory != "")
                    {
                        builder.Append(" and isnull(ParkCategory,0) =" + fParkCategory);
                    }
                    if (fParkType != "")
                    {
                        builder.Append(" and ParkType='" + AppGlobal.ChkStr(strParkType) + "'");
                    }


                    if (fSelUseState != "")
                    {
                        if (fSelUseState == "闲置")
                        {
                            builder.Append(" And UseState = '闲置' ");
                        }
                        if (fSelUseState == "使用")
                        {
                            builder.Append(" And UseState = '使用' ");
                        }
                    }
                    string viewName20 = "view_HSPR_Parking_Filter";
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, builder.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "ParkID", 1, viewName20, "ParkID");

                    strData = JSONHelper.ToEasyUiGrid(ds);
                    break;
                // An unknown OpType returns the empty string.
                default:
					break;

			}

			return strData;
		}

		/// <summary>
		/// Sets one TakeOverDate on every space listed in ParkingIDs. It returns 'true' only when
		/// ExecuteSql reports more than zero affected rows. A missing BatchTakeOverDate or
		/// ParkingIDs column throws from the indexer.
		/// </summary>
		private string BatchTakeOverDate(DataRow dr)
		{
			string returnValue = "false";
			string sql = string.Format("UPDATE Tb_HSPR_Parking SET TakeOverDate='{0}' WHERE parkid IN ({1})", AppGlobal.ChkStr(dr["BatchTakeOverDate"].ToString()), ToIdList(dr["ParkingIDs"].ToString()));
			var dh = new DbHelperSQLP(PubConstant.PrivateConnectionString);
			if (dh.ExecuteSql(sql.ToString()) > 0) returnValue = "true";

			return returnValue;
		}

		/// <summary>
		/// An empty string is returned unchanged so callers can still treat "" as no filter. Any
		/// other text is trimmed, converted by StrToLong and written as a long's decimal digits.
		/// </summary>
		private static string ToId(string value)
		{
			return value == "" ? value : AppGlobal.StrToLong(value.Trim()).ToString();
		}

		/// <summary>
		/// Splits on commas, trims spaces and then single quotes, drops empty entries, and converts
		/// the rest with StrToLong. For example, "12, '34',," becomes "12,34". An empty input
		/// leaves no entries and returns "0", so an IN list built from it is never empty.
		/// </summary>
		private static string ToIdList(string ids)
		{
			var list = ids.Split(',')
				.Select(id => id.Trim().Trim('\''))
				.Where(id => id != "")
				.Select(id => AppGlobal.StrToLong(id).ToString())
				.ToArray();
			return list.Length > 0 ? string.Join(",", list) : "0";
		}

		/// <summary>
		/// Empty input stays empty. Otherwise the text is parsed with NumberStyles.Number under the
		/// invariant culture, which allows a sign, a '.' decimal point and ',' group separators,
		/// and is written back in invariant form. Any text that fails to parse becomes "0".
		/// </summary>
		private static string ToNumber(string value)
		{
			if (value == "") return value;
			decimal number;
			return decimal.TryParse(value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out number) ? number.ToString(CultureInfo.InvariantCulture) : "0";
		}
	}
}
