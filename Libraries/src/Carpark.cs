/*
 * Handles car-park requests from a DataTable whose first row holds the form fields. Operate copies
 * the carpark fields into a TbHSPRCarpark model, then switches on OpType to search, add, update or
 * delete car parks, page the temporary-parking views, or post temporary parking fees. List cases
 * turn their DataTable or DataSet into EasyUI-style JSON, and write cases return "true" or "false"
 * from a try/catch. When the login corporation name contains a fixed marker substring, search,
 * add, update and delete also touch extra tables through the private connection string.
 * GenerateFees creates one fee for each positive payment amount and settles it through ReceFees,
 * which calls a stored procedure via Dapper.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DBComTables.TELTEVIA;
using BusinessRule;
using ELBELIA.DBUtility;
using Dapper;

namespace Libraries
{
    /// <summary>
    /// Derives from PubInfo, so PubContext can create it by class name and call Operate through the
    /// base type.
    /// </summary>
    public class Carpark : PubInfo
    {
        /// <summary>
        /// Data must have at least one row; only Rows[0] is read, and an empty table throws before
        /// any case runs. An OpType that matches no case returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            DataRow dr = Data.Rows[0];
            // Sbr collects the condition fragments of the chosen case, which are then passed as
            // one string to its paging or filter call.
            StringBuilder Sbr = new StringBuilder();
            DataTable dtable = new DataTable();
            DataSet Ds = new DataSet();
            int TotalPageCound = 0, TotalCount = 0;

            string CarparkID = "";
            string CarparkName = "";
            string CarparkPosition = "";
            // This local BasePage hides the inherited Bp property inside Operate, so every case
            // below uses it; the private query methods use the inherited property instead.
            BasePage Bp = new BasePage();
            string BangDao_ParkCode = string.Empty;
            string BangDao_areaId = string.Empty;
            string KeTuo_ParkCode = string.Empty;
            string KeTuo_areaId = string.Empty;
            string szView = "";
            // Each field is copied only when its column exists. A DBNull cell is not null, so it
            // passes the check, and ToString turns it into an empty string.
            if (Data.Columns.Contains("CarparkID") && dr["CarparkID"] != null)
            {
                CarparkID = dr["CarparkID"].ToString();
            }
            if (Data.Columns.Contains("CarparkName") && dr["CarparkName"] != null)
            {
                CarparkName = dr["CarparkName"].ToString();
            }
            if (Data.Columns.Contains("CarparkPosition") && dr["CarparkPosition"] != null)
            {
                CarparkPosition = dr["CarparkPosition"].ToString();
            }
            if (Data.Columns.Contains("BangDao_ParkCode") && dr["BangDao_ParkCode"] != null)
            {
                BangDao_ParkCode = dr["BangDao_ParkCode"].ToString();
            }
            if (Data.Columns.Contains("BangDao_areaId") && dr["BangDao_areaId"] != null)
            {
                BangDao_areaId = dr["BangDao_areaId"].ToString();
            }
            if (Data.Columns.Contains("KeTuo_ParkCode") && dr["KeTuo_ParkCode"] != null)
            {
                KeTuo_ParkCode = dr["KeTuo_ParkCode"].ToString();
            }
            if (Data.Columns.Contains("KeTuo_areaId") && dr["KeTuo_areaId"] != null)
            {
                KeTuo_areaId = dr["KeTuo_areaId"].ToString();
            }
                 
            
            // The model is filled for every OpType, including those that never use it. CommID
            // always comes from the login session, never from the request row.
            TbHSPRCarpark model = new TbHSPRCarpark();
            model.CarparkID = AppGlobal.StrToLong(CarparkID);
            model.CarparkName = CarparkName;
            model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            model.CarparkPosition = CarparkPosition;
            model.BangDao_ParkCode = BangDao_ParkCode;
            model.BangDao_areaId = BangDao_areaId;
            model.KeTuo_ParkCode = KeTuo_ParkCode;
            model.KeTuo_areaId = KeTuo_areaId;
            switch (OpType)
            {
                // Limits the search to the login community and, when a name is given, adds a
                // substring match on CarparkName.
                case "search":
                    Sbr.Append("  and CommID = " + Bp.LoginCommID + " ");
                    if (CarparkName.Trim() != "")
                    {
                        Sbr.Append(" And CarparkName like '%" + AppGlobal.ChkStr(CarparkName.ToString().Trim()) + "%'");
                    }
                    model.SQLEx = Sbr.ToString();
                    // If the login corporation name contains the marker substring, rows come from
                    // a paged view sorted by CarparkID, and the page and rows columns must then
                    // exist. Otherwise the filter method gets the conditions through model.SQLEx.
                    if (Bp.LoginCorpName.IndexOf("galbedor") >= 0)
                    {
                        szView = "view_HSPR_Carpark_Info";
                        dtable = BaseGetData.GetList(Bp.LoginSQLConnStr, out TotalPageCound, out TotalCount, Sbr.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CarparkID", 1, szView, "CarparkID").Tables[0];
                    }
                    else
                    {
                        dtable = new VelneRo(Bp.LoginSQLConnStr).HSPR_Carpark_Base_Filter(ref model);
                    }
                    result = JSONHelper.DataTableToEasyUiJson(dtable);
                    break;
                case "delete":
                    try
                    {
                        // The base delete runs first. For the marker corporation, the matching
                        // Tb_HSPR_ParkingCarpark rows in the private database are then flagged
                        // IsDelete=1 rather than removed. An exception in either step yields
                        // "false", even when the first step has already finished.
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_Carpark_Base_Delete(AppGlobal.StrToLong(CarparkID));
                        if (Bp.LoginCorpName.IndexOf("galbedor") >= 0)
                        {
                            //暖欣敬老院自定义逻辑保存
                            //delete
                            string cmdText = "update Tb_HSPR_ParkingCarpark set IsDelete=1 where CarParkID='" + AppGlobal.StrToLong(CarparkID) + "'";
                            //创建Sql帮助对象
                            DbHelperSQLP dbSQLP = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                            //执行Sql
                            dbSQLP.ExecuteSql(cmdText.ToString());
                        }
                        result = "true";
                    }
                    catch
                    {
                        result = "false";
                    }
                    break;
                case "add":
                    try
                    {
                        // The model is passed by ref, and P3 reads model.CarparkID after this
                        // call, so the procedure gets whatever CarparkID the insert leaves in the
                        // model.
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_Carpark_Base_Insert(ref model);
                        if (Bp.LoginCorpName.IndexOf("galbedor") >= 0)
                        {
                            //暖欣敬老院自定义逻辑保存
                            //add
                            SqlParameter[] P3 = {
                        new SqlParameter("@CommID", System.Data.SqlDbType.Int),
                        new SqlParameter("@DictionaryCode",System.Data.SqlDbType.NVarChar),
                        new SqlParameter("@CarparkID",System.Data.SqlDbType.BigInt),
                    };
                            P3[0].Value = model.CommID;
                            // For the marker corporation the request must have a Parking column;
                            // if it is missing, the indexer throws into the catch and the case
                            // returns "false".
                            P3[1].Value = dr["Parking"].ToString();
                            P3[2].Value = model.CarparkID;
                            DbHelperSQLP dbSQLP = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                            dbSQLP.RunProcedure("Prco_HSPR_ParkingCarparkAdd", P3, "RetDataSet");
                        }
                        result = "true";
                    }
                    catch
                    {
                        result = "false";
                    }
                    break;
                case "update":
                    try
                    {
                        // The base update runs first, and the extra procedure runs only for the
                        // marker corporation; any exception returns "false".
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_Carpark_Base_Update(ref model);
                        if (Bp.LoginCorpName.IndexOf("galbedor") >= 0)
                        {
                            //暖欣敬老院自定义逻辑保存
                            //update
                            SqlParameter[] P4 = {
                        new SqlParameter("@IID", System.Data.SqlDbType.NVarChar),
                        new SqlParameter("@CommID", System.Data.SqlDbType.Int),
                        new SqlParameter("@DictionaryCode",System.Data.SqlDbType.NVarChar),
                        new SqlParameter("@CarparkID",System.Data.SqlDbType.BigInt),
                    };
                            // HidIID and Parking must both be request columns here; if either is
                            // missing, the case ends in the catch.
                            P4[0].Value = dr["HidIID"].ToString();
                            P4[1].Value = model.CommID;
                            P4[2].Value = dr["Parking"].ToString();
                            P4[3].Value = model.CarparkID;
                            DbHelperSQLP dbSQLP = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                            dbSQLP.RunProcedure("Prco_HSPR_ParkingCarparkUpdate", P4, "RetDataSet");
                        }

                        result = "true";
                    }
                    catch
                    {
                        result = "false";
                    }
                    break;
                case "waitsplitCarparksearch":
                    // Keeps only rows whose IsDelete is 0 or null, so soft-deleted car parks drop
                    // out of this paged list.
                    Sbr.Append("  and CommID = " + Bp.LoginCommID + " and (IsDelete=0 or isnull(IsDelete,0)= 0)");
                    if (CarparkName.Trim() != "")
                    {
                        Sbr.Append(" And CarparkName like '%" + AppGlobal.ChkStr(CarparkName.ToString().Trim()) + "%'");
                    }
                    dtable = new VelneRo(Bp.LoginSQLConnStr).HSPR_Carpark_CutPage(out TotalPageCound, out TotalCount,
                        Sbr.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()));
                    result = JSONHelper.DataTableToEasyUiJson(dtable);
                    break;
                case "ParkingTemporaryStop":
                    // CommName, plateNo, inTime and chargeType must all exist as columns, even
                    // when blank, because the row indexer throws on an unknown column. Single
                    // quotes are doubled before the text is embedded. inTime acts as an upper
                    // bound, and this case adds no CommID condition.
                    if (!string.IsNullOrEmpty(dr["CommName"].ToString()))
                    {
                        Sbr.Append(" and CommName='" + dr["CommName"].ToString().Replace("'", "''") + "'");
                    }
                    if (!string.IsNullOrEmpty(dr["plateNo"].ToString()))
                    {
                        Sbr.Append(" and plateNo like '%" + dr["plateNo"].ToString().Replace("'", "''") + "%'");
                    }
                    if (!string.IsNullOrEmpty(dr["inTime"].ToString()))
                    {
                        Sbr.Append(" and inTime <='" + dr["inTime"].ToString().Replace("'", "''") + "'");
                    }
                    if (!string.IsNullOrEmpty(dr["chargeType"].ToString()))
                    {
                        Sbr.Append(" and chargeType='" + dr["chargeType"].ToString().Replace("'", "''") + "'");
                    }

                    // The same filter string is also stored on Bp.LoginExcelSQL. The view is paged
                    // using the page and rows columns and sorted by CommID.
                    Bp.LoginExcelSQL = Sbr.ToString();
                    szView = "View_HSPR_TempParkingFilter";
                    Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out TotalPageCound, out TotalCount, Sbr.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CommID", 0, szView, "CommID");
                    result = JSONHelper.ToEasyUiGrid(Ds);
                    break;
                case "SearchStopInfo":
                    // BeginTime and EndTime must exist as columns. A blank value stays "" and is
                    // sent below as DBNull.
                    string BeginTime = "";
                    string EndTime = "";
                    if (!string.IsNullOrEmpty(dr["BeginTime"].ToString()))
                    {
                        BeginTime = dr["BeginTime"].ToString();
                    }
                    if (!string.IsNullOrEmpty(dr["EndTime"].ToString()))
                    {
                        EndTime = dr["EndTime"].ToString();
                    }
                    SqlParameter[] P = {   
                        new SqlParameter("@CommID", System.Data.SqlDbType.Int),
                        new SqlParameter("@BeginTime", System.Data.SqlDbType.DateTime),
                        new SqlParameter("@EndTime",System.Data.SqlDbType.DateTime),
                    };
                    // This procedure runs on the private connection string, not on
                    // LoginSQLConnStr. Only its first result table is serialized.
                    P[0].Value = Bp.LoginCommID;
                    P[1].Value = BeginTime == "" ? (object)DBNull.Value : BeginTime;
                    P[2].Value = EndTime == "" ? (object)DBNull.Value : EndTime;
                    DbHelperSQLP dbHelper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                    Ds = dbHelper.RunProcedure("Proc_ParkingTemporyInfo", P, "RetDataSet");
                    result = JSONHelper.FromDataTable(Ds.Tables[0]);
                    break;

                case "ParkingTemporaryStopInfo":
                    // BeginTime and EndTime bound inTime inclusively at both ends, and either
                    // bound may be left blank.
                    if (!string.IsNullOrEmpty(dr["BeginTime"].ToString()))
                    {
                        Sbr.Append(" and inTime >='" + dr["BeginTime"].ToString().Replace("'", "''") + "'");
                    }
                    if (!string.IsNullOrEmpty(dr["EndTime"].ToString()))
                    {
                        Sbr.Append(" and inTime <='" + dr["EndTime"].ToString().Replace("'", "''") + "'");
                    }
                    // Unlike ParkingTemporaryStop, this case always restricts rows to the login
                    // community.
                    Sbr.Append(" and CommID=" + Bp.LoginCommID);
                    szView = "View_HSPR_TempParkingFilter";
                    Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out TotalPageCound, out TotalCount, Sbr.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CommID", 0, szView, "CommID");
                    result = JSONHelper.ToEasyUiGrid(Ds);
                    break;
                // GenerateFees finds the community's customer and its temporary parking cost item,
                // then books and settles one fee per positive payment amount.
                case "GenerateFees":
                    string BeginParkTime = "";
                    string EndParkTime = "";
                    string WeChatMoney = "";
                    string Alipay = "";
                    string Cash = "";
                    // All five columns must exist; a blank value leaves its local as an empty
                    // string.
                    if (!string.IsNullOrEmpty(dr["BeginTime"].ToString()))
                    {
                        BeginParkTime = dr["BeginTime"].ToString();
                    }
                    if (!string.IsNullOrEmpty(dr["EndTime"].ToString()))
                    {
                        EndParkTime = dr["EndTime"].ToString();
                    }
                    if (!string.IsNullOrEmpty(dr["WeChatMoney"].ToString()))
                    {
                        WeChatMoney = dr["WeChatMoney"].ToString();
                    }
                    if (!string.IsNullOrEmpty(dr["Alipay"].ToString()))
                    {
                        Alipay = dr["Alipay"].ToString();
                    }
                    if (!string.IsNullOrEmpty(dr["Cash"].ToString()))
                    {
                        Cash = dr["Cash"].ToString();
                    }
                    // Reads the community name. If no row matches the login CommID, Rows[0]
                    // throws, and since this case has no try/catch, the exception leaves Operate.
                    dtable = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("select * from Tb_HSPR_Community where CommID ='" + Bp.LoginCommID + "'").Tables[0];
                    string CommName = dtable.Rows[0]["CommName"].ToString();

                    // Fees are booked to a customer whose name equals the community name. The
                    // first match is reused; if none exists, one is created with empty contact
                    // fields.
                    DataTable custdt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("select * from Tb_HSPR_Customer where CustName ='" + CommName.Replace("'", "''") + "' and CommID ='" + Bp.LoginCommID + "' ").Tables[0];
                    Int64 CustID = 0;
                    if (custdt.Rows.Count == 0)
                    {//添加客户信息 
                        DBComTables.House.TbHSPRCustomer ModelHouse = new DBComTables.House.TbHSPRCustomer();
                        ModelHouse.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                        ModelHouse.CustTypeID = 0;
                        ModelHouse.CustName = CommName;
                        ModelHouse.FixedTel = "";
                        ModelHouse.MobilePhone = "";
                        ModelHouse.FaxTel = "";
                        ModelHouse.EMail = "";
                        ModelHouse.PaperName = "";
                        ModelHouse.PaperCode = "";
                        ModelHouse.PassSign = "";
                        ModelHouse.Linkman = "";
                        ModelHouse.LinkmanTel = "";
                        ModelHouse.Address = "";
                        ModelHouse.PostCode = "";
                        ModelHouse.Recipient = "";
                        // The new customer's number comes from BulidAutoDateCode(4) and is passed
                        // to the temp insert, whose return value becomes CustID.
                        string CustID1 = new BusinessRule.VelneRo().BulidAutoDateCode(4);
                        CustID = new VelneRo(Bp.LoginSQLConnStr).HSPR_Customer_Base_TempInsert(ref ModelHouse, AppGlobal.StrToLong(CustID1));
                    }
                    else
                    {
                        CustID = AppGlobal.StrToLong(custdt.Rows[0]["CustID"].ToString());
                    }
                    //获取费项
                    Int64 CostID = 0;
                    // The cost item is the undeleted cost standard named 临时停车费 (temporary parking
                    // fee) in the login community. Without it, no fee is generated and a message
                    // saying the project has no matching cost item is returned.
                    DataTable dts = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("select * from Tb_HSPR_CostStandard where StanName ='临时停车费' and CommID ='" + Bp.LoginCommID + "' and ISNULL(IsDelete,0)=0 ").Tables[0];
                    if (dts.Rows.Count > 0)
                    {
                        CostID = AppGlobal.StrToLong(dts.Rows[0]["CostID"].ToString());
                        DBComTables.Charges.TbHSPRFees fm = new DBComTables.Charges.TbHSPRFees();
                        // One fm object serves all three payment blocks, and each block reassigns
                        // the same fields before inserting.
                        Int64 AcID = 0;
                        //生成一笔微信应收
                        if (AppGlobal.StrToDec(WeChatMoney) > 0)
                        {
                            fm.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                            fm.CostID = AppGlobal.StrToLong(CostID.ToString());
                            fm.CustID = AppGlobal.StrToLong(CustID.ToString());
                            fm.RoomID = AppGlobal.StrToLong("0");
                            // The due date is one second after the park start, formatted as
                            // yyyy-MM-dd HH:mm:ss. The state and end dates are the raw request
                            // strings.
                            fm.FeesDueDate = AppGlobal.StrToDate(BeginParkTime.ToString()).AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss");
                            fm.FeesStateDate = BeginParkTime.ToString();
                            fm.FeesEndDate = EndParkTime.ToString();
                            fm.DueAmount = AppGlobal.StrToDec(WeChatMoney.ToString());
                            fm.AccountFlag = TypeRule.TWAccountType.Sporadic;
                            fm.FeesMemo = "";
                            fm.AccountsDueDate = BeginParkTime.ToString();
                            fm.StanMemo = "";
                            fm.ContID = 0;
                            fm.UserCode = Bp.LoginUserCode;
                            AcID = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_Fees_Base_Insert(ref fm);
                            result = ReceFees(Bp.ContionString_Burst_Charge_Main, AcID.ToString(), Bp.LoginCommID, AppGlobal.StrToDec(WeChatMoney), CustID.ToString(), "0", "微信支付");
                        }
                        //生成一笔支付宝应收
                        if (AppGlobal.StrToDec(Alipay) > 0)
                        {
                            fm.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                            fm.CostID = AppGlobal.StrToLong(CostID.ToString());
                            fm.CustID = AppGlobal.StrToLong(CustID.ToString());
                            fm.RoomID = AppGlobal.StrToLong("0");
                            fm.FeesDueDate = AppGlobal.StrToDate(BeginParkTime.ToString()).AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss");
                            // Start and end are shifted by 5 and 10 seconds and written in the
                            // default DateTime string format, so this fee's period differs from
                            // the first block's.
                            fm.FeesStateDate = AppGlobal.StrToDate(BeginParkTime).AddSeconds(5).ToString();
                            fm.FeesEndDate = AppGlobal.StrToDate(EndParkTime).AddSeconds(10).ToString();
                            fm.DueAmount = AppGlobal.StrToDec(Alipay.ToString());
                            fm.AccountFlag = TypeRule.TWAccountType.Sporadic;
                            fm.FeesMemo = "";
                            fm.AccountsDueDate = BeginParkTime.ToString();
                            fm.StanMemo = "";
                            fm.ContID = 0;
                            fm.UserCode = Bp.LoginUserCode;
                            AcID = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_Fees_Base_Insert(ref fm);
                            // The charge-mode label passed to the procedure is 支付宝支付, distinct
                            // from the other two blocks.
                            result = ReceFees(Bp.ContionString_Burst_Charge_Main, AcID.ToString(), Bp.LoginCommID, AppGlobal.StrToDec(Alipay), CustID.ToString(), "0", "支付宝支付");
                        }

                        //生成一笔现金应收
                        if (AppGlobal.StrToDec(Cash) > 0)
                        {
                            fm.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                            fm.CostID = AppGlobal.StrToLong(CostID.ToString());
                            fm.CustID = AppGlobal.StrToLong(CustID.ToString());
                            fm.RoomID = AppGlobal.StrToLong("0");
                            fm.FeesDueDate = AppGlobal.StrToDate(BeginParkTime.ToString()).AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss");
                            // The cash fee's start and end are shifted by 10 and 15 seconds, after
                            // the first two blocks' times.
                            fm.FeesStateDate = AppGlobal.StrToDate(BeginParkTime).AddSeconds(10).ToString();
                            fm.FeesEndDate = AppGlobal.StrToDate(EndParkTime).AddSeconds(15).ToString();
                            fm.DueAmount = AppGlobal.StrToDec(Cash.ToString());
                            fm.AccountFlag = TypeRule.TWAccountType.Sporadic;
                            fm.FeesMemo = "";
                            fm.AccountsDueDate = BeginParkTime.ToString();
                            fm.StanMemo = "";
                            fm.ContID = 0;
                            fm.UserCode = Bp.LoginUserCode;
                            AcID = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_Fees_Base_Insert(ref fm);
                            result = ReceFees(Bp.ContionString_Burst_Charge_Main, AcID.ToString(), Bp.LoginCommID, AppGlobal.StrToDec(Cash), CustID.ToString(), "0", "现金支付");
                        }
                    }
                    else
                    {
                        result = "该项目无对应费项";
                    }
                    break;
                case "ParkingTemporaryStop_New":
                    // Both delegated queries use the inherited Bp property instead of Operate's
                    // local BasePage.
                    result = ParkingTemporaryStop_New(Data);
                    break;
                case "ParkingTemporaryStop_Monthly":
                    result = ParkingTemporaryStop_Monthly(Data);
                    break;

            }
            return result;
        }

        /// <summary>
        /// 查询清华停车场
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ParkingTemporaryStop_Monthly(DataTable Data)
        {
            // ParkName, CarSign, page and rows must all be present. ParkName and CarSign become
            // substring matches with single quotes doubled, and CommID always limits rows to the
            // login community.
            DataRow dr = Data.Rows[0];
            int TotalPageCound, TotalCount;
            StringBuilder Sbr = new StringBuilder();
            string result = "";
            if (!string.IsNullOrEmpty(dr["ParkName"].ToString()))
            {
                Sbr.Append(" and ParkName like '%" + dr["ParkName"].ToString().Replace("'", "''") + "%'");
            }
            if (!string.IsNullOrEmpty(dr["CarSign"].ToString()))
            {
                Sbr.Append(" and CarSign like '%" + dr["CarSign"].ToString().Replace("'", "''") + "%'");
            }
            Sbr.Append(" and CommID=" + Bp.LoginCommID);

            // The filter is also stored on Bp.LoginExcelSQL. The monthly view is paged and sorted
            // by CommID, with "ID" as the last argument.
            Bp.LoginExcelSQL = Sbr.ToString();
            string szView = "VIEW_HSPR_ParkingTemporaryStop_Monthly_Filter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out TotalPageCound, out TotalCount, Sbr.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CommID", 1, szView, "ID");
            result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// 查询清华停车场
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ParkingTemporaryStop_New(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            int TotalPageCound, TotalCount;
            StringBuilder Sbr = new StringBuilder();
            string result = "";
            if (!string.IsNullOrEmpty(dr["ParkName"].ToString()))
            {
                Sbr.Append(" and ParkName like '%" + dr["ParkName"].ToString().Replace("'", "''") + "%'");
            }
            if (!string.IsNullOrEmpty(dr["CarSign"].ToString()))
            {
                Sbr.Append(" and CarSign like '%" + dr["CarSign"].ToString().Replace("'", "''") + "%'");
            }
            // JoinTimeBegin and JoinTimeEnd bound JoinTime inclusively. These columns and the two
            // name filters must exist even when blank.
            if (!string.IsNullOrEmpty(dr["JoinTimeBegin"].ToString()))
            {
                Sbr.Append(" and JoinTime >='" + dr["JoinTimeBegin"].ToString().Replace("'", "''") + "'");
            }
            if (!string.IsNullOrEmpty(dr["JoinTimeEnd"].ToString()))
            {
                Sbr.Append(" and JoinTime <='" + dr["JoinTimeEnd"].ToString().Replace("'", "''") + "'");
            }
            Sbr.Append(" and CommID=" + Bp.LoginCommID);

            Bp.LoginExcelSQL = Sbr.ToString();
            string szView = "VIEW_HSPR_ParkingTemporaryStop_Filter";
            // Unlike the monthly query, rows here are sorted by JoinTime.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out TotalPageCound, out TotalCount, Sbr.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "JoinTime", 1, szView, "ID");
            result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// 清华停车场下账
        /// </summary>
        /// <param name="ContionString"></param>
        /// <param name="billDetailNo"></param>
        /// <param name="CommId"></param>
        /// <param name="billAmount"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="ChargeMode"></param>
        /// <returns></returns>
        private string ReceFees(string ContionString, string billDetailNo, string CommId, decimal billAmount, string CustID, string RoomID, string ChargeMode)
        {

            // Settles one fee through Proc_HSPR_ReceFees and returns 下帐成功 or 下帐失败 (posting
            // succeeded or failed) instead of "true"/"false".
            string Result = "";
            string recode = "";
            // The connection goes to Dapper's ExecuteReader, which runs the procedure as a stored
            // procedure. The fee ID is passed as @FeesIds and the paid amount as @PrecAmount.
            IDbConnection conn = new System.Data.SqlClient.SqlConnection(ContionString);
            DynamicParameters P = new DynamicParameters();
            P.Add("@CustIDs", CustID);
            P.Add("@CommID", CommId);
            P.Add("@RoomIDs", RoomID);
            P.Add("@ChargeMode", ChargeMode);
            // The receipt memo is always an empty string.
            P.Add("@ReceMemo", recode);
            P.Add("@FeesIds", billDetailNo);
            P.Add("@PrecAmount", billAmount);
            DataSet reader = Dapper.DataConversion.ToDataSet(conn.ExecuteReader("Proc_HSPR_ReceFees", P, null, null, System.Data.CommandType.StoredProcedure));
            // Success is judged only by the first result set holding at least one row; no return
            // code is read. Exceptions are not caught here, so in GenerateFees they propagate out
            // of Operate.
            if (reader != null && reader.Tables.Count > 0 && reader.Tables[0].Rows.Count > 0)
            {
                Result = "下帐成功";
            }
            else
            {
                Result = "下帐失败";
            }
            return Result;

        }
    }
}
