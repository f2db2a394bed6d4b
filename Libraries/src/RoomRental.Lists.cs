/*
 * Serves the rental module's list, save, delete and calculation requests; each takes the page's
 * parameters either as the first row of a DataTable or as a single DataRow, and returns text for
 * the page. Paged lists build a where clause from fixed conditions, the login community and
 * optional numeric ID filters, then hand it with its SqlParameters to RentalGrid. Save, list and
 * delete for simple tables go through generic helpers that read the table's own column names and
 * build parameterized SQL from them. The generic helpers format results with _resultMsgTemplate,
 * while VelneRo-based operations answer "true|message" or "false|message". Several calculations
 * first write per-operator scratch rows keyed by community and user code, then read them back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BusinessRule;
using DBComTables.TELTEVIA;
using ELBELIA.DBUtility;
using TypeRule;

namespace Libraries
{
    /// <summary>
    /// 租赁管理：Operate 中调用的列表、删除、计算等方法
    /// </summary>
    public partial class RoomRental : PubInfo
    {
        #region 公用
        //Data 中的文本值（无此列时为空串）
        private static string RentalValue(DataTable Data, string Column)
        {
            // Only the first row is read, so Data must hold at least one row whenever the column
            // exists; a DBNull cell becomes "" and spaces are trimmed, so blank input counts as
            // absent.
            return Data.Columns.Contains(Column) ? Data.Rows[0][Column].ToString().Trim() : "";
        }

        //按编号列附加条件（列名同视图列名），值加入 Parms
        private static string RentalFilter(DataTable Data, List<SqlParameter> Parms, params string[] Columns)
        {
            string Where = "";
            foreach (string Column in Columns)
            {
                if (RentalValue(Data, Column) != "")
                {
                    // Each column name doubles as its parameter name, so a caller must not add a
                    // parameter with the same name; with CustID "12" and RoomID empty, the result
                    // is " and CustID = @CustID" with one parameter holding 12.
                    Where += " and " + Column + " = @" + Column;
                    // Values go through AppGlobal.StrToLong, so these filters suit numeric ID
                    // columns only.
                    Parms.Add(new SqlParameter("@" + Column, AppGlobal.StrToLong(RentalValue(Data, Column))));
                }
            }
            return Where;
        }

        //参数 @CommID：登录小区
        private List<SqlParameter> RentalCommParms()
        {
            // A new list is built on each call because callers append their own parameters to it.
            return new List<SqlParameter> { new SqlParameter("@CommID", AppGlobal.StrToInt(Bp.LoginCommID)) };
        }

        //视图分页列表（Where 中的值由 Parms 传入）：表 0 为当前页，表 1 为 TotalSize
        private string RentalGrid(DataTable Data, string Where, List<SqlParameter> Parms, string View, string Key, string Order = "")
        {
            // The page number and page size come from the page and rows columns of the first row,
            // so every grid request must carry both; when Order is empty the key column is also
            // the sort order.
            DataRow dr = Data.Rows[0];
            return JSONHelper.ToEasyUiGrid(new DbHelperSQLP(Bp.LoginSQLConnStr).QueryPage(View, Where, Order == "" ? Key : Order,
                Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), Parms.ToArray()));
        }

        //表的列名
        private List<string> RentalTableColumns(string Table)
        {
            List<string> Columns = new List<string>();
            // TOP 0 returns no rows but keeps the full column schema, so this yields the table's
            // column names at the cost of one database round trip per call.
            foreach (DataColumn Column in new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT TOP 0 * FROM " + Table).Tables[0].Columns)
            {
                Columns.Add(Column.ColumnName);
            }
            return Columns;
        }

        //按表的列保存 row（ID 为空时新增，ID 取新 Guid；CommID 取登录小区）
        private int RentalSaveRow(string Table, DataRow row)
        {
            List<string> Columns = RentalTableColumns(Table);
            List<SqlParameter> Parms = new List<SqlParameter>();
            string Names = "", Values = "", Sets = "";
            // A row counts as new when it has no ID column or its ID is empty; this one flag
            // chooses both the generated ID and INSERT versus UPDATE.
            bool IsNew = !row.Table.Columns.Contains("ID") || row["ID"].ToString() == "";
            foreach (string Column in Columns)
            {
                // Table columns the row lacks are skipped, so an UPDATE leaves them unchanged; a
                // CommID column the row lacks takes the login community, and an empty cell is
                // written as DBNull.
                object Value;
                // For a new row the ID is a fresh Guid string; on update the row's own ID is used
                // only in the WHERE clause.
                if (Column == "ID")
                    Value = IsNew ? Guid.NewGuid().ToString() : row["ID"].ToString();
                else if (Column == "CommID" && !row.Table.Columns.Contains("CommID"))
                    Value = Bp.LoginCommID;
                else if (row.Table.Columns.Contains(Column))
                    Value = row[Column].ToString() == "" ? (object)DBNull.Value : row[Column].ToString();
                else
                    continue;
                Parms.Add(new SqlParameter("@" + Column, Value));
                Names += (Names == "" ? "" : ",") + "[" + Column + "]";
                Values += (Values == "" ? "" : ",") + "@" + Column;
                // ID is kept out of Sets so an update never rewrites the key it matches on.
                if (Column != "ID")
                    Sets += (Sets == "" ? "" : ",") + "[" + Column + "]=@" + Column;
            }
            // For table columns ID, CommID and Name and a row holding ID "" and Name "A", this
            // gives INSERT INTO the table ([ID],[CommID],[Name]) VALUES (@ID,@CommID,@Name); with
            // an existing ID it gives UPDATE the table SET [CommID]=@CommID,[Name]=@Name WHERE
            // ID=@ID.
            string Sql = IsNew ? "INSERT INTO " + Table + " (" + Names + ") VALUES (" + Values + ")"
                               : "UPDATE " + Table + " SET " + Sets + " WHERE ID=@ID";
            // The affected-row count is returned, and RentalSaveResult treats a count above zero
            // as success.
            return new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(Sql, Parms.ToArray());
        }

        //表中与 row 各非空列相等的行（CommID 取登录小区）
        private DataTable RentalListRows(string Table, DataRow row)
        {
            List<SqlParameter> Parms = new List<SqlParameter>();
            // WHERE 1=1 lets every condition be appended the same way with AND.
            string Sql = "SELECT * FROM " + Table + " WHERE 1=1";
            foreach (string Column in RentalTableColumns(Table))
            {
                // CommID always comes from the login community whatever the row holds; the other
                // columns filter only when the row has a non-empty value, and row columns missing
                // from the table are ignored.
                string Value = Column == "CommID" ? Bp.LoginCommID : (row.Table.Columns.Contains(Column) ? row[Column].ToString() : "");
                if (Value != "")
                {
                    Sql += " AND [" + Column + "]=@" + Column;
                    // Values are passed as strings, so the filter relies on the database
                    // converting them to the column types.
                    Parms.Add(new SqlParameter("@" + Column, Value));
                }
            }
            return new DbHelperSQLP(Bp.LoginSQLConnStr).Query(Sql, Parms.ToArray()).Tables[0];
        }

        private string RentalDeleteRow(string Table, DataRow row)
        {
            // Deletes by the row's ID; when no row matches, the count is zero and the failure text
            // is returned.
            int Result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql("DELETE " + Table + " WHERE ID=@ID", new SqlParameter("@ID", row["ID"].ToString()));
            return string.Format(_resultMsgTemplate, Result > 0 ? "true" : "false", Result > 0 ? "删除成功!" : "删除失败!", "");
        }

        private string RentalSaveResult(string Table, DataRow row)
        {
            // Any exception from reading the columns or running the SQL becomes a false result
            // carrying its message, with double quotes turned into single quotes.
            try
            {
                int Result = RentalSaveRow(Table, row);
                return string.Format(_resultMsgTemplate, Result > 0 ? "true" : "false", Result > 0 ? "保存成功!" : "保存失败!", "");
            }
            catch (Exception err)
            {
                return string.Format(_resultMsgTemplate, "false", err.Message.Replace("\"", "'"), "");
            }
        }
        #endregion

        #region 小额装潢
        private string GetModelByIDSingleDecoration(DataRow row)
        {
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT TOP 1 * FROM View_Tb_Single_Decoration_Filter WHERE ID=@ID", new SqlParameter("@ID", row["ID"].ToString())).Tables[0];
            // An unknown ID yields an empty string instead of a JSON row.
            return dt.Rows.Count > 0 ? JSONHelper.ToJsonRow(dt.Rows[0]) : "";
        }

        private string EditSingleDecoration(DataRow row)
        {
            // The staff, material and entrust type handlers below follow the same pattern and
            // differ only in the table name passed to the generic helpers.
            return RentalSaveResult("Tb_Single_Decoration", row);
        }

        private string DelSingleDecoration(DataRow row)
        {
            return RentalDeleteRow("Tb_Single_Decoration", row);
        }

        private string EditSingleDecorationStaff(DataRow row)
        {
            return RentalSaveResult("Tb_Single_Decoration_Staff", row);
        }

        private string GetListSingleDecorationStaff(DataRow row)
        {
            // Unpaged: every matching row is returned, with the row count as the total.
            DataTable dt = RentalListRows("Tb_Single_Decoration_Staff", row);
            return JSONHelper.DataTableToEasyUiJson(dt.Rows.Count, dt);
        }

        private string DelSingleDecorationStaff(DataRow row)
        {
            return RentalDeleteRow("Tb_Single_Decoration_Staff", row);
        }

        private string EditSingleDecorationMaterial(DataRow row)
        {
            return RentalSaveResult("Tb_Single_Decoration_Material", row);
        }

        private string GetListSingleDecorationMaterial(DataRow row)
        {
            DataTable dt = RentalListRows("Tb_Single_Decoration_Material", row);
            return JSONHelper.DataTableToEasyUiJson(dt.Rows.Count, dt);
        }

        private string DelSingleDecorationMaterial(DataRow row)
        {
            return RentalDeleteRow("Tb_Single_Decoration_Material", row);
        }
        #endregion

        #region 委托方类型设置
        private string EntrustTypeList(DataRow row)
        {
            DataTable dt = RentalListRows("Tb_HSPR_EntrustType", row);
            return JSONHelper.DataTableToEasyUiJson(dt.Rows.Count, dt);
        }

        private string DelEntrustType(DataRow row)
        {
            return RentalDeleteRow("Tb_HSPR_EntrustType", row);
        }

        private string SaveEntrustType(DataRow row)
        {
            return RentalSaveResult("Tb_HSPR_EntrustType", row);
        }

        //下拉框：本小区全部委托方类型
        private string BindEntrustType(DataRow row)
        {
            // Unlike EntrustTypeList, this ignores the row's values and returns every type of the
            // login community, unpaged.
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT * FROM Tb_HSPR_EntrustType WHERE CommID=@CommID", new SqlParameter("@CommID", Bp.LoginCommID)).Tables[0];
            return JSONHelper.FromDataTable(dt);
        }
        #endregion

        #region 委托方设置、委托管理
        private string EntrustList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            // isnull(IsDelete,0) = 0 keeps rows whose IsDelete is NULL as well as 0; optional
            // CustID and RoomID filters follow.
            string Where = " and CommID = @CommID and isnull(IsDelete,0) = 0" + RentalFilter(Data, Parms, "CustID", "RoomID");
            return RentalGrid(Data, Where, Parms, "view_HSPR_EntrustRoom_Filter", "EntrustID");
        }

        private string DelEntrust(DataTable Data)
        {
            try
            {
                long EntrustID = AppGlobal.StrToLong(RentalValue(Data, "EntrustID"));
                // The delete runs only when HSPR_EntrustRoom_CheckDel returns true; otherwise the
                // reply says the entrustment already has handling records. Any exception gives the
                // generic failure text.
                if (!new VelneRo(Bp.LoginSQLConnStr).HSPR_EntrustRoom_CheckDel(EntrustID))
                {
                    return "false|委托已有办理记录，不能删除";
                }
                new VelneRo(Bp.LoginSQLConnStr).HSPR_EntrustRoom_Base_Delete(EntrustID);
                return "true|删除成功";
            }
            catch
            {
                return "false|删除失败";
            }
        }

        //委托办理信息
        private string EntrustListDetail(DataTable Data)
        {
            // The procedure takes a where fragment in @SQLEx, and the EntrustID passes through
            // AppGlobal.StrToLong before it is appended, so the fragment carries a number rather
            // than the raw input.
            IDataParameter[] Parms = { new SqlParameter("@SQLEx", " and EntrustID = " + AppGlobal.StrToLong(RentalValue(Data, "EntrustID")).ToString()) };
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_HSPR_EntrustRoomDealin_Filter", Parms, "Dealin").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt.Rows.Count, dt);
        }

        private string DelEntrustDetail(DataTable Data)
        {
            try
            {
                int Rows;
                IDataParameter[] Parms = { new SqlParameter("@DealID", AppGlobal.StrToLong(RentalValue(Data, "DealID"))) };
                // The procedure's affected-row count lands in Rows, but success is reported
                // whenever no exception is thrown.
                new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_HSPR_EntrustRoomDealin_Delete", Parms, out Rows);
                return "true|删除成功";
            }
            catch
            {
                return "false|删除失败";
            }
        }
        #endregion

        #region 合同费用批量计算
        //ContIDs 中各合同逐个按 LeaseConFeesCalc 计算
        private string BatchLeaseConFeesCalc(DataTable Data)
        {
            string Errors = "";
            // ContIDs is a comma-separated list; entries that convert to 0 are skipped.
            foreach (string ContID in RentalValue(Data, "ContIDs").Split(','))
            {
                if (AppGlobal.StrToLong(ContID) == 0)
                    continue;
                // Each contract gets its own copy of Data with ContID set, so LeaseConFeesCalc
                // sees a one-contract request and the caller's table is left untouched.
                DataTable One = Data.Copy();
                if (!One.Columns.Contains("ContID"))
                    One.Columns.Add("ContID");
                One.Rows[0]["ContID"] = AppGlobal.StrToLong(ContID).ToString();
                string Result = LeaseConFeesCalc(One);
                if (!Result.StartsWith("true"))
                {
                    // A failure records the text after the first '|'; if the result has no '|',
                    // IndexOf gives -1 and the whole result is kept. Result "false|x" for contract
                    // 5 adds "合同5：x；", and the loop goes on with the remaining contracts.
                    Errors += "合同" + ContID + "：" + Result.Substring(Result.IndexOf('|') + 1) + "；";
                }
            }
            // Success is reported only when no contract failed; otherwise all collected messages
            // follow "false|".
            return Errors == "" ? "true|合同费用计算成功！" : "false|" + Errors;
        }
        #endregion

        #region 租赁管理-客户租约
        private string LeaseCustomerLiveHis(DataTable Data)
        {
            List<SqlParameter> Parms = new List<SqlParameter> { new SqlParameter("@ContID", AppGlobal.StrToLong(RentalValue(Data, "ContID"))) };
            // Unlike the other live lists, this one has no community condition: it takes the
            // client records of one lease contract with IsDelLive = 1, sorted by CustID then
            // RoomID.
            string Where = " and IsDelLive = 1 and LeaseContID = @ContID and LiveType = " + TWLiveType.Client.ToString() + " ";
            return RentalGrid(Data, Where, Parms, "view_HSPR_CustomerLive_Filter", "LiveID", "CustID,RoomID");
        }

        private string CustomerLeaseList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            // CustomerLeaseList and CustomerLeaseHisList read the same view and differ only in
            // IsDelLive, 0 here and 1 in the history list.
            string Where = " and CommID = @CommID and LiveType = " + TWLiveType.Client.ToString() + " and IsDelLive = 0" + RentalFilter(Data, Parms, "CustID", "RoomID");
            return RentalGrid(Data, Where, Parms, "view_HSPR_CustomerLive_Filter", "LiveID", "CustID,RoomID");
        }

        //截止日期（默认今天）前到期的在租客户
        private string CustomerLeaseExpireList(DataTable Data)
        {
            // An empty EndDate means today.
            DateTime ExpireDate = RentalValue(Data, "EndDate") == "" ? DateTime.Today : AppGlobal.StrToDate(RentalValue(Data, "EndDate"));
            List<SqlParameter> Parms = RentalCommParms();
            // The bound is the end of the chosen day, so a cut-off day D becomes "D 23:59:59" and
            // leases ending at any time on D are included.
            Parms.Add(new SqlParameter("@EndDate", ExpireDate.ToString("yyyy-MM-dd") + " 23:59:59"));
            string Where = " and CommID = @CommID and LiveType = " + TWLiveType.Client.ToString() + " and IsDelLive = 0"
                + " and EndDate <= @EndDate" + RentalFilter(Data, Parms, "CustID", "RoomID");
            return RentalGrid(Data, Where, Parms, "view_HSPR_CustomerLive_Filter", "LiveID", "CustID,RoomID");
        }

        //到期退租
        private string CustomerLeaseExpire(DataTable Data)
        {
            // An exception at any step returns one failure message that does not say which LiveID
            // had been reached.
            try
            {
                int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                // ChargeTime defaults to the current time, formatted yyyy-MM-dd HH:mm:ss.
                string ChargeTime = RentalValue(Data, "ChargeTime") == "" ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : RentalValue(Data, "ChargeTime");
                // LiveID may hold several comma-separated IDs; each one is processed with the same
                // cause, time and RoomState, and entries that convert to 0 are skipped.
                foreach (string LiveID in RentalValue(Data, "LiveID").Split(','))
                {
                    if (AppGlobal.StrToLong(LiveID) != 0)
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseContract_ReletQuit(CommID, AppGlobal.StrToLong(LiveID), RentalValue(Data, "ChargeCause"), ChargeTime, AppGlobal.StrToInt(RentalValue(Data, "RoomState")));
                    }
                }
                // Room signs are refreshed after all lease records are processed: for the customer
                // and for the contract, each only when its ID is given.
                if (RentalValue(Data, "CustID") != "")
                {
                    Customer_UpdateRoomSigns(CommID, AppGlobal.StrToLong(RentalValue(Data, "CustID")), Bp.LoginSQLConnStr);
                }
                if (RentalValue(Data, "ContID") != "")
                {
                    LeaseContract_UpdateRoomSigns(CommID, AppGlobal.StrToLong(RentalValue(Data, "ContID")), Bp.LoginSQLConnStr);
                }
                return "true|退租成功";
            }
            catch
            {
                return "false|退租失败";
            }
        }

        private string CustomerLeaseHisList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            string Where = " and CommID = @CommID and LiveType = " + TWLiveType.Client.ToString() + " and IsDelLive = 1" + RentalFilter(Data, Parms, "CustID", "RoomID");
            return RentalGrid(Data, Where, Parms, "view_HSPR_CustomerLive_Filter", "LiveID", "CustID,RoomID");
        }
        #endregion

        #region 租赁管理-租赁维修
        /// <summary>
        /// Repair inspection, renovation and move-out lists all use the community condition plus
        /// optional CustID and RoomID filters, over different views.
        /// </summary>
        private string HousingInspList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            string Where = " and CommID = @CommID" + RentalFilter(Data, Parms, "CustID", "RoomID");
            return RentalGrid(Data, Where, Parms, "view_HSPR_HousingInsp_Filter", "InspID");
        }

        private string HousingInspDelete(DataTable Data)
        {
            try
            {
                // A failed delete or a failed conversion lands in the catch and gives the generic
                // failure text.
                new VelneRo(Bp.LoginSQLConnStr).HSPR_HousingInsp_Base_Delete(AppGlobal.StrToLong(RentalValue(Data, "InspID")));
                return "true|删除成功";
            }
            catch
            {
                return "false|删除失败";
            }
        }

        private string RenoCustList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            string Where = " and CommID = @CommID" + RentalFilter(Data, Parms, "CustID", "RoomID");
            return RentalGrid(Data, Where, Parms, "view_HSPR_RenoCust_Filter", "RenoID");
        }
        #endregion

        #region 租赁管理-客户退房
        private string DismantlingList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            string Where = " and CommID = @CommID" + RentalFilter(Data, Parms, "CustID", "RoomID");
            return RentalGrid(Data, Where, Parms, "view_HSPR_Dismantling_Filter", "DismantlingID");
        }

        //退房验房明细
        private string DismantlingDetail(DataTable Data)
        {
            // Both move-out detail lists are unpaged and filtered by the login community and
            // DismantlingID.
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_DismantlingDetail_ListBatch(AppGlobal.StrToInt(Bp.LoginCommID), AppGlobal.StrToLong(RentalValue(Data, "DismantlingID")));
            return JSONHelper.DataTableToEasyUiJson(dt.Rows.Count, dt);
        }

        //退房交接明细
        private string DismantlingTDetail(DataTable Data)
        {
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_DismantlingHandoverDetail_Filter(AppGlobal.StrToInt(Bp.LoginCommID), AppGlobal.StrToLong(RentalValue(Data, "DismantlingID")));
            return JSONHelper.DataTableToEasyUiJson(dt.Rows.Count, dt);
        }
        #endregion

        #region 可出租房源
        //可出租的房屋（出租情况 1、3），按楼栋
        private string SaleRoomList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            // Only undeleted owner-type rooms with IsRental 1 or 3 and IsSplitUnite neither 1 nor
            // 3 are listed; SaleRoomSearchList applies the same base conditions.
            string Where = " and IsDelete = 0 and CommID = @CommID and IsSplitUnite <> 1 and IsSplitUnite <> 3 and LiveType = " + TWLiveType.Owner.ToString()
                + " and (IsRental = 1 or IsRental = 3)";
            if (RentalValue(Data, "BuildSNum") != "")
            {
                Where += " and BuildSNum = @BuildSNum";
                // BuildSNum is passed as text rather than through RentalFilter, so it is not
                // converted to a number.
                Parms.Add(new SqlParameter("@BuildSNum", RentalValue(Data, "BuildSNum")));
            }
            return RentalGrid(Data, Where, Parms, "view_HSPR_Room_LeaseFilter", "RoomID");
        }

        //可出租的房屋，按房号、房屋状态查询
        private string SaleRoomSearchList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            string Where = " and IsDelete = 0 and CommID = @CommID and IsSplitUnite <> 1 and IsSplitUnite <> 3 and LiveType = " + TWLiveType.Owner.ToString()
                + " and (IsRental = 1 or IsRental = 3)";
            if (RentalValue(Data, "RoomSign") != "")
            {
                // The value is wrapped in % inside the SQL, which gives a contains match;
                // AppGlobal.ToWildcard is applied to the text first.
                Where += " and RoomSign like '%' + @RoomSign + '%'";
                Parms.Add(new SqlParameter("@RoomSign", AppGlobal.ToWildcard(RentalValue(Data, "RoomSign"))));
            }
            // A RoomState that converts to 0 or less adds no state condition.
            if (AppGlobal.StrToInt(RentalValue(Data, "RoomState")) > 0)
            {
                Where += " and RoomState = @RoomState";
                Parms.Add(new SqlParameter("@RoomState", AppGlobal.StrToInt(RentalValue(Data, "RoomState"))));
            }
            return RentalGrid(Data, Where, Parms, "view_HSPR_Room_LeaseFilter", "RoomID");
        }

        //房屋的租住记录
        private string SaleRoomHisList(DataTable Data)
        {
            List<SqlParameter> Parms = new List<SqlParameter> { new SqlParameter("@RoomID", AppGlobal.StrToLong(RentalValue(Data, "RoomID"))) };
            // Lists the room's client records whatever their IsDelLive value, with no community
            // condition.
            string Where = " and LiveType = " + TWLiveType.Client.ToString() + " and RoomID = @RoomID";
            return RentalGrid(Data, Where, Parms, "view_HSPR_CustomerLive_Filter", "LiveID", "CustID,RoomID");
        }

        private string SaleRoomCostStanList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            Parms.Add(new SqlParameter("@RoomID", AppGlobal.StrToLong(RentalValue(Data, "RoomID"))));
            // Cost standards of one room within the login community, excluding deleted ones,
            // sorted by RoomID.
            string Where = " and IsDelete = 0 and CommID = @CommID and RoomID = @RoomID";
            return RentalGrid(Data, Where, Parms, "view_HSPR_CostStanSetting_Filter", "IID", "RoomID");
        }

        private string SaleRoomCostStanLists(DataTable Data)
        {
            return LeaseRoomCostStanList(Data);
        }
        #endregion

        #region 租赁管理-客户约定
        private string LeaseEngageList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            // Here the optional numeric filters are ContID and CustID.
            string Where = " and CommID = @CommID" + RentalFilter(Data, Parms, "ContID", "CustID");
            return RentalGrid(Data, Where, Parms, "view_HSPR_LeaseEngage_Filter", "EngageID");
        }

        private string LeaseEngageDelete(DataTable Data)
        {
            try
            {
                new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseEngage_Base_Delete(AppGlobal.StrToLong(RentalValue(Data, "EngageID")));
                return "true|删除成功";
            }
            catch
            {
                return "false|删除失败";
            }
        }

        //可约定的租赁合同
        private string LeaseContEngageList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            // Only undeleted contracts of the login community, optionally narrowed to one
            // customer.
            string Where = " and CommID = @CommID and IsDelete = 0" + RentalFilter(Data, Parms, "CustID");
            return RentalGrid(Data, Where, Parms, "view_HSPR_LeaseContract_Filter", "ContID");
        }

        private string LeaseContEngageDeductSettingConditionList(DataTable Data)
        {
            TbHSPRLeaseDeductSettingCondition Query = new TbHSPRLeaseDeductSettingCondition();
            // The ContID passes through StrToLong before it is appended to SQLEx; Query is passed
            // by reference to the filter routine.
            Query.SQLEx = " and ContID = " + AppGlobal.StrToLong(RentalValue(Data, "ContID")).ToString() + " ";
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseDeductSettingCondition_Base_Filter(ref Query);
            return JSONHelper.DataTableToEasyUiJson(dt.Rows.Count, dt);
        }

        //当前操作员的试算结果
        private string LeaseEngageCalculateList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            Parms.Add(new SqlParameter("@UserCode", Bp.LoginUserCode));
            // Trial rows are keyed by community and user code, so each operator sees only the rows
            // LeaseEngageCalculate produced for them.
            string Where = " and CommID = @CommID and UserCode = @UserCode";
            return RentalGrid(Data, Where, Parms, "view_HSPR_LeaseEngageCalculate_Filter", "CalculateID");
        }

        //试算：清除本操作员上次结果，生成并计算
        private string LeaseEngageCalculate(DataTable Data)
        {
            try
            {
                int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                long ContID = AppGlobal.StrToLong(RentalValue(Data, "ContID"));
                long CustID = AppGlobal.StrToLong(RentalValue(Data, "CustID"));
                // The order is fixed: the operator's earlier trial rows are deleted first, then
                // rows are created from the contract, room, cost and deduct settings, and only
                // then are the amounts calculated over them.
                new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseEngageCalculate_UserDelete(CommID, Bp.LoginUserCode);
                new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseEngageCalculate_Create(CommID, Bp.LoginUserCode, ContID, CustID,
                    AppGlobal.StrToLong(RentalValue(Data, "RoomID")), AppGlobal.StrToLong(RentalValue(Data, "CostID")),
                    AppGlobal.StrToInt(RentalValue(Data, "DeductType")), AppGlobal.StrToDec(RentalValue(Data, "DeductRate")),
                    AppGlobal.StrToDec(RentalValue(Data, "PaulEndAmount")), AppGlobal.StrToInt(RentalValue(Data, "IsCondition")),
                    AppGlobal.StrToDate(RentalValue(Data, "BeginDate")), AppGlobal.StrToDate(RentalValue(Data, "EndDate")));
                new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseEngageCalculate_Cal(CommID, Bp.LoginUserCode, ContID, CustID,
                    AppGlobal.StrToDate(RentalValue(Data, "FeesDueDate")), AppGlobal.StrToDate(RentalValue(Data, "FeesStateDate")),
                    AppGlobal.StrToDate(RentalValue(Data, "FeesEndDate")), AppGlobal.StrToDate(RentalValue(Data, "AccountsDueDate")),
                    AppGlobal.StrToDec(RentalValue(Data, "SumEngageAmount")));
                return "true|试算成功";
            }
            catch
            {
                return "false|试算失败";
            }
        }

        //试算结果写入费用
        private string LeaseEngageFees(DataTable Data)
        {
            try
            {
                int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                // Reads every trial row of this operator in this community, the same set
                // LeaseEngageCalculateList shows; an exception stops the loop and returns the
                // failure text.
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT * FROM view_HSPR_LeaseEngageCalculate_Filter WHERE CommID=@CommID AND UserCode=@UserCode",
                    new SqlParameter("@CommID", CommID), new SqlParameter("@UserCode", Bp.LoginUserCode)).Tables[0];
                foreach (DataRow r in dt.Rows)
                {
                    // Each row is written separately; dates are passed as the cell's string form
                    // and the amount through StrToDec.
                    new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseEngageCalculate_InsUpDateFees(CommID, Bp.LoginUserCode, AppGlobal.StrToLong(r["CalculateID"].ToString()),
                        AppGlobal.StrToLong(r["ContID"].ToString()), AppGlobal.StrToLong(r["CustID"].ToString()), AppGlobal.StrToLong(r["RoomID"].ToString()),
                        AppGlobal.StrToLong(r["CostID"].ToString()), r["FeesDueDate"].ToString(), r["AccountsDueDate"].ToString(),
                        r["FeesStartDate"].ToString(), r["FeesEndDate"].ToString(), AppGlobal.StrToDec(r["EngageAmount"].ToString()));
                }
                dt.Dispose();
                return "true|费用生成成功";
            }
            catch
            {
                return "false|费用生成失败";
            }
        }

        private string LeaseEngageCalculateDelete(DataTable Data)
        {
            try
            {
                // Removes one trial row by CalculateID, leaving the operator's other rows in
                // place.
                new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseEngageCalculate_Base_Delete(AppGlobal.StrToLong(RentalValue(Data, "CalculateID")));
                return "true|删除成功";
            }
            catch
            {
                return "false|删除失败";
            }
        }
        #endregion

        #region 租赁统计
        //空置房屋统计：初始化、统计后取本操作员的结果
        private string LeaseRoomStatistList(DataTable Data)
        {
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            int StatistKind = AppGlobal.StrToInt(RentalValue(Data, "StatistKind"));
            // The four routines run in a fixed order on the operator's scratch rows: Init with the
            // region, building and use lists, then UpdateTotal and UpdateHas with StatistKind,
            // then UpdateStat; the grid then pages over those rows. The whole sequence reruns on
            // every request, including page changes.
            new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseRoomStatist_Init(CommID, Bp.LoginUserCode, RentalValue(Data, "RegionSNums"), RentalValue(Data, "BuildSNums"), RentalValue(Data, "PropertyUses"));
            new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseRoomStatist_UpdateTotal(CommID, Bp.LoginUserCode, StatistKind);
            new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseRoomStatist_UpdateHas(CommID, Bp.LoginUserCode, StatistKind);
            new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseRoomStatist_UpdateStat(CommID, Bp.LoginUserCode);
            List<SqlParameter> Parms = new List<SqlParameter> { new SqlParameter("@CommID", CommID), new SqlParameter("@UserCode", Bp.LoginUserCode) };
            return RentalGrid(Data, " and CommID = @CommID and UserCode = @UserCode", Parms, "view_HSPR_LeaseRoomStatist_Filter", "StatID");
        }
        #endregion

        #region 查询管理-租赁查询
        private string LeaseInfoSeachList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            string Where = " and CommID = @CommID and IsDelete = 0";
            if (RentalValue(Data, "ContSign") != "")
            {
                // Contract sign and customer name use contains matches built the same way as the
                // room sign search.
                Where += " and ContSign like '%' + @ContSign + '%'";
                Parms.Add(new SqlParameter("@ContSign", AppGlobal.ToWildcard(RentalValue(Data, "ContSign"))));
            }
            if (RentalValue(Data, "CustName") != "")
            {
                Where += " and CustName like '%' + @CustName + '%'";
                Parms.Add(new SqlParameter("@CustName", AppGlobal.ToWildcard(RentalValue(Data, "CustName"))));
            }
            if (RentalValue(Data, "RoomSign") != "")
            {
                // The RoomSign input is matched against the view's RoomSigns column.
                Where += " and RoomSigns like '%' + @RoomSign + '%'";
                Parms.Add(new SqlParameter("@RoomSign", AppGlobal.ToWildcard(RentalValue(Data, "RoomSign"))));
            }
            return RentalGrid(Data, Where, Parms, "view_HSPR_LeaseContract_Filter", "ContID");
        }

        private string LeaseContractList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            // Three optional numeric filters: ContID, CustID and RoomID.
            string Where = " and CommID = @CommID and IsDelete = 0" + RentalFilter(Data, Parms, "ContID", "CustID", "RoomID");
            return RentalGrid(Data, Where, Parms, "view_HSPR_LeaseContract_Filter", "ContID");
        }

        //租赁费用综合查询：按条件生成本操作员的临时数据后取出
        private string LeaseFeeSearchList(DataTable Data)
        {
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            // All criteria pass as raw text except FeesDateType, which is converted to int; the
            // rows produced are keyed by this community and user code.
            new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseFeeSearch_InsInitFees(CommID, Bp.LoginUserCode,
                RentalValue(Data, "FeeDueDate1"), RentalValue(Data, "FeeDueDate2"), RentalValue(Data, "RegionSNums"), RentalValue(Data, "CustTypeID"),
                RentalValue(Data, "ChargeTypeID"), RentalValue(Data, "RoomState"), RentalValue(Data, "RoomID"), RentalValue(Data, "CustID"),
                RentalValue(Data, "StanIDs"), RentalValue(Data, "CarparkIDs"), RentalValue(Data, "IsFreeze"), RentalValue(Data, "OptCode"),
                RentalValue(Data, "OptUserCode"), AppGlobal.StrToInt(RentalValue(Data, "FeesDateType")), RentalValue(Data, "ContSign"), RentalValue(Data, "IsDebts"));
            // Reads those rows back through a concatenated where fragment, with the user code
            // passed through SqlEscape; the whole result is returned unpaged, ignoring page and
            // rows.
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseFeeSearch_Filter(" and CommID = " + CommID.ToString() + " and UserCode = '" + SqlEscape(Bp.LoginUserCode) + "'");
            return JSONHelper.DataTableToEasyUiJson(dt.Rows.Count, dt);
        }

        private string HandFeesListFilter(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            // HandFeesListFilter and HandFeesFilter apply the same conditions to different views;
            // LeaseContID is one of the optional numeric filters.
            string Where = " and CommID = @CommID" + RentalFilter(Data, Parms, "CustID", "RoomID", "LeaseContID");
            return RentalGrid(Data, Where, Parms, "view_HSPR_HandFees_ListFilter", "FeesID");
        }

        private string HandFeesFilter(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            string Where = " and CommID = @CommID" + RentalFilter(Data, Parms, "CustID", "RoomID", "LeaseContID");
            return RentalGrid(Data, Where, Parms, "view_HSPR_HandFees_Filter", "FeesID");
        }
        #endregion

        #region 装修查询统计、装修变更
        //装修费用
        private string FeeSearchList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            // Renovation fees can be narrowed by RenoID as well as by customer and room.
            string Where = " and CommID = @CommID" + RentalFilter(Data, Parms, "RenoID", "CustID", "RoomID");
            return RentalGrid(Data, Where, Parms, "View_HSPR_RenoFees_Filter", "RenoFeesID");
        }

        //客户在住（租）的房屋
        private string CustLeaseRoomList(DataTable Data)
        {
            List<SqlParameter> Parms = RentalCommParms();
            Parms.Add(new SqlParameter("@CustID", AppGlobal.StrToLong(RentalValue(Data, "CustID"))));
            // Current live records of one customer in the login community, of any LiveType, sorted
            // by CustID then RoomID.
            string Where = " and CommID = @CommID and IsDelLive = 0 and CustID = @CustID";
            return RentalGrid(Data, Where, Parms, "view_HSPR_CustomerLive_Filter", "LiveID", "CustID,RoomID");
        }
        #endregion
    }
}
