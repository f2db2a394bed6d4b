/*
 * Serves temporary-parking detail data for the logged-in community, choosing its work by operation
 * name. Two branches build a filter string and return a paged EasyUI grid from a view. One branch
 * runs a stored procedure and returns its first table. The reconciliation branch finds or creates
 * a customer named after the community and looks up the "临时停车费" cost standard. It then inserts up
 * to two fee records, one for a WeChat amount and one for an Alipay amount. Each branch restricts
 * its work to Bp.LoginCommID.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

namespace Libraries.逻辑.基础管理.车位管理
{
    class ParkingHandDetail: PubInfo
    {
        /// <summary>
        /// 临停停车明细后台业务方法挂接处.
        /// </summary>
        /// <param name="OpType">接口类型</param>
        /// <param name="Data">传入参数</param>
        /// <returns>处理结果</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string rtn = "";

            // Parameters come only from the first row, and an empty table throws here.
            DataRow Row = Data.Rows[0];
            DataTable Dt = new DataTable();
            DataSet ds = new DataSet();
            EasyUiTree easyUiTree = new EasyUiTree();
            DataSet Ds;
            // The filter starts empty and every condition is prepended with " and", so the first
            // term always begins with a conjunction.
            string where = "";
            switch (OpType)
            {
                // If a filter column is missing from the table, its value stays empty and the
                // matching condition is skipped below.
                case "ParkingHandDetailSeach":
                    where += " and CommID = " + Bp.LoginCommID;

                   
                    string ParkName = "";
                    if (Data.Columns.Contains("ParkName"))
                    {
                        ParkName = Row["ParkName"].ToString();
                    }
                    string CarNo = "";
                    if (Data.Columns.Contains("CarNo"))
                    {
                        CarNo = Row["CarNo"].ToString();
                    }
                    string EnterTime = "";
                    if (Data.Columns.Contains("EnterTime"))
                    {
                        EnterTime = Row["EnterTime"].ToString();
                    }
                    string ExitTime = string.Empty;
                    if (Data.Columns.Contains("ExitTime"))
                    {
                        ExitTime = Row["ExitTime"].ToString();
                    }
                    string PayType = string.Empty;
                    if (Data.Columns.Contains("PayType"))
                    {
                        PayType = Row["PayType"].ToString();
                    }
                    
                // Wrapping the value in % signs gives a substring match, so CarNo "12" matches any
                // plate that contains "12".
                if (!String.IsNullOrEmpty(ParkName))
                {
                    where += " AND ParkName like'%" + AppGlobal.StrToStr(ParkName).Replace("'", "''") + "%'";
                }
                if (!String.IsNullOrEmpty(CarNo))
                {
                    where += " AND CarNo like'%" + AppGlobal.StrToStr(CarNo).Replace("'", "''") + "%'";
                }
                // Style 23 renders the stored datetime as yyyy-mm-dd text, so the bound is
                // compared on the date part only, as a string.
                if (!String.IsNullOrEmpty(EnterTime))
                {
                    where += " AND CONVERT(varchar(100), EnterTime, 23)>='" + AppGlobal.StrDateToDate(EnterTime) + "'";
                }
                if (!String.IsNullOrEmpty(ExitTime))
                {
                    where += " AND CONVERT(varchar(100), ExitTime, 23)<='" + AppGlobal.StrDateToDate(ExitTime) + "'";
                }
                if (!String.IsNullOrEmpty(PayType))
                {
                    where += " AND PayType='" + AppGlobal.StrToStr(PayType).Replace("'", "''") + "'";
                }

                int pageCount;
                int recordCount;
                // The same filter text is stored on a BasePage instance's LoginExcelSQL before the
                // grid query runs.
                new BasePage().LoginExcelSQL = where.ToString();
                // Rows are read from view_HSPR_ParkingHandDetail_Filter in ascending ID order,
                // with page and rows giving the page number and page size.
                Ds = BaseGetData.GetList(
                    Bp.LoginSQLConnStr, out pageCount,
                    out recordCount, where.ToString(),
                    Convert.ToInt32(Row["page"]),
                    Convert.ToInt32(Row["rows"].ToString()),
                    "ID", (int)EasyUISortType.ASC, "view_HSPR_ParkingHandDetail_Filter", "ID");
                rtn = JSONHelper.ToEasyUiGrid(Ds);

                    break;
                case "ParkingHandDetailSeachStop":
                    where += " and CommID = " + Bp.LoginCommID;
                    // Unlike the first branch, this one reads BeginTime and EndTime without
                    // checking for the columns, so the row must contain both.
                    if (!string.IsNullOrEmpty(Row["BeginTime"].ToString()))
                    {
                        where += " and exitTime >='" + Row["BeginTime"].ToString().Replace("'", "''") + "'";
                    }
                    if (!string.IsNullOrEmpty(Row["EndTime"].ToString()))
                    {
                        where += " and exitTime <='" + Row["EndTime"].ToString().Replace("'", "''") + "'";
                    }
                    int stopPageCount;
                    int stopRecordCount;
                    // Stop records are sorted descending by CommID and filtered by exit time
                    // bounds that are compared as quoted strings.
                    Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out stopPageCount, out stopRecordCount, where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommID", (int)EasyUISortType.DESC, "View_HSPR_ParkingHandDetailStop", "CommID");
                    rtn = JSONHelper.ToEasyUiGrid(Ds);
                    break;

                case "SearchStopInfo"://查询
                    string beginTime = "";
                    string endTime = "";
                    // An empty BeginTime or EndTime leaves its local value as "", which becomes a
                    // NULL parameter below.
                    if (!string.IsNullOrEmpty(Row["BeginTime"].ToString()))
                    {
                        beginTime = Row["BeginTime"].ToString();
                    }
                    if (!string.IsNullOrEmpty(Row["EndTime"].ToString()))
                    {
                        endTime = Row["EndTime"].ToString();
                    }
                    SqlParameter[] parameter = {
					new SqlParameter("@CommID", SqlDbType.Int),				
					new SqlParameter("@BeginTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime)
					};
                    parameter[0].Value = Bp.LoginCommID;
                    // An empty bound is sent as DBNull. Any other text is assigned as a string to
                    // a DateTime parameter, so it must be convertible when the procedure executes.
                    parameter[1].Value = beginTime == "" ? (object)DBNull.Value : beginTime;
                    parameter[2].Value = endTime == "" ? (object)DBNull.Value : endTime;

                    DbHelperSQLP dhs = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                    // This branch uses PubConstant.PrivateConnectionString rather than
                    // Bp.LoginSQLConnStr, and only the first result table is serialized.
                    ds = dhs.RunProcedure("Proc_ParkingTemporyInfo", parameter, "RetDataSet");
                    rtn = JSONHelper.FromDataTable(ds.Tables[0]);
                    break;

                // Reconciliation takes a time range and two amounts and turns each amount above
                // zero into a sporadic fee record for the community's own customer.
                case "GenerateFees"://项目对账
                    string bTime = "";
                    string eTime = "";
                    string weChat = "";
                    string alipay = "";
                    if (!string.IsNullOrEmpty(Row["BeginTime"].ToString()))
                    {
                        bTime = Row["BeginTime"].ToString();
                    }
                    if (!string.IsNullOrEmpty(Row["EndTime"].ToString()))
                    {
                        eTime = Row["EndTime"].ToString();
                    }
                    if (!string.IsNullOrEmpty(Row["WeChatMoney"].ToString()))
                    {
                        weChat = Row["WeChatMoney"].ToString();
                    }
                    if (!string.IsNullOrEmpty(Row["Alipay"].ToString()))
                    {
                        alipay = Row["Alipay"].ToString();
                    }

                    DataTable CommTab = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(@"select * from Tb_HSPR_Community where CommID ='" + Bp.LoginCommID + @"'").Tables[0];
                    // Rows[0] throws if no community row matches the logged-in CommID.
                    string CommName = CommTab.Rows[0]["CommName"].ToString();

                    // The customer is matched by a name equal to the community name within the
                    // same community.
                    DataTable CustTab = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(@"select * from Tb_HSPR_Customer where CustName ='" + CommName.Replace("'", "''") + @"' and CommID ='" + Bp.LoginCommID+@"' ").Tables[0];
                    Int64 CustID = 0;
                    // When no such customer exists, one is created with CustTypeID 0 and empty
                    // contact fields. The new CustID is used for the fees.
                    if (CustTab.Rows.Count == 0)
                    {
                        DBComTables.House.TbHSPRCustomer M_Customer = new DBComTables.House.TbHSPRCustomer();
                        //插入表体数据集
                        M_Customer.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                        M_Customer.CustTypeID = 0;
                        M_Customer.CustName = CommName;
                        M_Customer.FixedTel = "";
                        M_Customer.MobilePhone =  "";
                        M_Customer.FaxTel = "";
                        M_Customer.EMail = "";
                        M_Customer.PaperName = "";
                        M_Customer.PaperCode = "";
                        M_Customer.PassSign =  "";
                        M_Customer.Linkman =  "";
                        M_Customer.LinkmanTel =  "";
                        M_Customer.Address =  "";
                        M_Customer.PostCode =  "";
                        M_Customer.Recipient =  "";
                        BusinessRule.VelneRo singleSerialNum = new BusinessRule.VelneRo();
                        // The serial from BulidAutoDateCode(4) is converted to a long and passed
                        // to the customer insert.
                        string serialNum = singleSerialNum.BulidAutoDateCode(4);
                        BusinessRule.VelneRo cts = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                        CustID = cts.HSPR_Customer_Base_TempInsert(ref M_Customer, AppGlobal.StrToLong(serialNum));
                    }
                    else
                    {
                        CustID = AppGlobal.StrToLong(CustTab.Rows[0]["CustID"].ToString());
                    }
                    

                    Int64 CostID = 0;
                    // Only a non-deleted standard named "临时停车费" in this community counts, and the
                    // first match supplies CostID.
                    DataTable CostTab = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(@"select * from Tb_HSPR_CostStandard where StanName ='临时停车费' and CommID ='" + Bp.LoginCommID + @"' and ISNULL(IsDelete,0)=0 ").Tables[0];
                    if(CostTab.Rows.Count>0)
                    {
                        CostID = AppGlobal.StrToLong(CostTab.Rows[0]["CostID"].ToString());
                        // A single fee object serves both inserts. The Alipay block reassigns
                        // every field the WeChat block set, so no value carries over.
                        DBComTables.Charges.TbHSPRFees M_Fees = new DBComTables.Charges.TbHSPRFees();
                        Int64 tempFeesID = 0;
                        // StrToDec of an empty or zero amount is not above zero, so that channel
                        // is skipped.
                        if (AppGlobal.StrToDec(weChat) > 0)//微信
                        {
                            M_Fees.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                            M_Fees.CostID = AppGlobal.StrToLong(CostID.ToString());
                            M_Fees.CustID = AppGlobal.StrToLong(CustID.ToString());
                            M_Fees.RoomID = AppGlobal.StrToLong("0");
                            // The due date is the begin time plus one second, so a begin of
                            // 00:00:00 gives a due time of 00:00:01.
                            M_Fees.FeesDueDate = AppGlobal.StrToDate(bTime.ToString()).AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss");
                            M_Fees.FeesStateDate = bTime.ToString();
                            M_Fees.FeesEndDate = eTime.ToString();
                            M_Fees.DueAmount = AppGlobal.StrToDec(weChat.ToString());
                            M_Fees.AccountFlag = TypeRule.TWAccountType.Sporadic;
                            M_Fees.FeesMemo = "";
                            M_Fees.AccountsDueDate = bTime.ToString();
                            M_Fees.StanMemo = "";
                            M_Fees.ContID = 0;
                            M_Fees.UserCode = Bp.LoginUserCode;
                            BusinessRule.VelneRo cts = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                            // The returned fee ID is kept only in tempFeesID, and the Alipay
                            // insert replaces it.
                            tempFeesID = cts.HSPR_Fees_Base_Insert(ref M_Fees);
                        }
                        if (AppGlobal.StrToDec(alipay) > 0)//支付宝
                        {
                            M_Fees.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                            M_Fees.CostID = AppGlobal.StrToLong(CostID.ToString());
                            M_Fees.CustID = AppGlobal.StrToLong(CustID.ToString());
                            M_Fees.RoomID = AppGlobal.StrToLong("0");
                            M_Fees.FeesDueDate = AppGlobal.StrToDate(bTime.ToString()).AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss");
                            // Unlike the WeChat record, the Alipay start and end are shifted by 5
                            // and 10 seconds. A begin of 00:00:00 therefore becomes 00:00:05,
                            // which keeps the two records' dates from coinciding.
                            M_Fees.FeesStateDate = AppGlobal.StrToDate(bTime).AddSeconds(5).ToString();
                            M_Fees.FeesEndDate = AppGlobal.StrToDate(eTime).AddSeconds(10).ToString();
                            M_Fees.DueAmount = AppGlobal.StrToDec(alipay.ToString());
                            M_Fees.AccountFlag = TypeRule.TWAccountType.Sporadic;
                            M_Fees.FeesMemo = "";
                            M_Fees.AccountsDueDate = bTime.ToString();
                            M_Fees.StanMemo = "";
                            M_Fees.ContID = 0;
                            M_Fees.UserCode = Bp.LoginUserCode;
                            BusinessRule.VelneRo cts = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                            tempFeesID = cts.HSPR_Fees_Base_Insert(ref M_Fees);
                        }
                    }
                    else
                    {
                        // This message is the only text this branch returns. Successful inserts
                        // leave rtn empty.
                        rtn = "该项目无对应费项";
                    }
                    break;
            }
            // An OpType that matches no case returns the empty string.
            return rtn;
        }
    }
}
