/*
 * Produces payment notices in bulk, one per row of the caller's dataset, by calling a report web
 * service. For each row dowork takes the customer, and the room unless iCreat is 2. It then passes
 * these with the date ranges, cost IDs, layout and company settings and the running notice number
 * to ReceiveService.ALLSetPaymentRepName. The notice number starts at iStartNum (0 means 1) and
 * rises by one per row, and Percent tracks rows done. Failures stop the run and are logged, then
 * reported through ErrMsg and State.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

using BusinessRule;
using DBComTables;
using DBComTables.Charges;

using ELBELIA.DBUtility;
using Libraries;
using Dapper;
using DapperExtensions;


namespace Libraries
{
    /// <summary>
    /// 批量收款
    /// </summary>
    public class workNewPayment
    {
        public DateTime StartTime;
        public DateTime FinishTime;
        public DateTime ErrorTime;

        /// <summary>
        /// SQLConnStr_Main is handed to the report service; SQLConnStr_Base is used for the
        /// community name lookup.
        /// </summary>
        public string SQLConnStr_Main;
        public string SQLConnStr_Read;
        public string SQLConnStr_Base;

        public int State = 0000000000;
        public int Percent = 0000000;
        public bool Result = false;

        public int iCommID;
        public int iCorpID;
        /// <summary>
        /// Date bounds are kept as text and passed to the service unchanged.
        /// </summary>
        public string dFeesStateDate;
        public string dFeesEndDate;
        public string dMeterStartDate;
        public string dMeterEndDate;
        public string dOrderDate;


        /// <summary>
        /// Running notice number, raised by one after each row.
        /// </summary>
        public int iStartNum;
        public string PrintContent;
        public int iPagerHeight;
        public int iPagerWidth;
        public string PagerType;
        public string InscribeName;
        public DataSet myDataSet;
        public int DataCount = 0;
        public string strRepName;
        public string CorpName;
        public string CommName;
        public string strPhone;
        public string strSpecialNote;
        public string strCostIDs;
        public int iLiveType;
        public int iIsProperty;
        /// <summary>
        /// A value of 2 sends RoomID 0 (customer-level notices); any other value reads RoomID from
        /// each row.
        /// </summary>
        public int iCreat;
        public string strImage;
        public string UserCode;
        public string UserName;
        /// <summary>
        /// Address of the report service, assigned to each proxy before its call.
        /// </summary>
        public string LoginReportWebServiceUrl;
        public int iFeesDueDateType;
 
        
        public string ErrMsg;
        public string ReqPath;

        public Int64 iUseRepID;
        public string CompSymbol;
        public decimal dAmount;
        public string strIsComb;

        public string strRoomState;
        /// <summary>
        /// 返回数据结构
        /// </summary>
        public struct structTable
        {
            public Int32 Row;
            public Int32 Col;
        }

        /// <summary>
        /// 获取系统费项费用ID
        /// </summary>
        /// <param name="strSysCostSign"></param>
        /// <returns></returns>
        private Int64 GetSysCostID(string strSysCostSign)
        {
            Int64 lngRtn = 0;

            TbHSPRSysCost tbSysCost = new TbHSPRSysCost();
            tbSysCost.SQLEx = " and SysCostSign = '" + (strSysCostSign ?? "").Replace("'", "''") + "' ";

            VelneRo iBusinRuleSysCost = new VelneRo(SQLConnStr_Base);
            DataTable myDataTable = iBusinRuleSysCost.HSPR_SysCost_Base_Filter(ref tbSysCost);
            if (myDataTable.Rows.Count > 0)
            {
                DataRow row = myDataTable.Rows[0];
                lngRtn = AppGlobal.StrToLong(row["CostID"].ToString());
            }
            myDataTable.Dispose();
            return lngRtn;
        }

        /// <summary>
        /// 获取系统的水电气费用ID
        /// </summary>
        /// <returns></returns>
        private Int64[] GetSysArrCostID()
        {
            Int64[] lngRtn;
            string ls_sql = " and CommID = " + iCommID + " and (SysCostSign like  'S1%' or SysCostSign like  'S2%') ";
            TbHSPRCostItem tbHSPRCostItem = new TbHSPRCostItem();
            tbHSPRCostItem.SQLEx = ls_sql;

            VelneRo iBusinRuleCostItem = new VelneRo(SQLConnStr_Base);
            DataTable dt = iBusinRuleCostItem.HSPR_CostItem_Base_Filter(ref tbHSPRCostItem );
            lngRtn = new Int64[dt.Rows.Count];
            int lCounter = 0;
            foreach (DataRow dr in dt.Rows)
            {
                Int64 lScostID = AppGlobal.StrToLong(dr["CostID"].ToString());
                lngRtn[lCounter] = lScostID;
                lCounter += 1;
            }
            dt.Dispose();
            return lngRtn;
        }

        /// <summary>
        /// 收费标准单位(按建筑面积/计费面积计算)
        /// </summary>
        /// <param name="CostName"></param>
        /// <returns></returns>
        private String GetUnit(string  CostName) {
            String strUnit = "";
            //物业费
            if (CostName.IndexOf("物业管理") > -1)
            {
                strUnit = "平方米";
            }
            //水费
            if (CostName.IndexOf("水") > -1)
            {
                strUnit = "吨";
            }
            //电费
            if (CostName.IndexOf("电") > -1)
            {
                strUnit = "度";
            }
            //气费
            if (CostName.IndexOf("气") > -1)
            {
                strUnit = "方";
            }
            //空调费
            if (CostName.IndexOf("空调") > -1)
            {
                strUnit = "";
            }

            return strUnit;
        }

        public void dowork()
        {
            
                try
                {
                    Int32 I = 0;
                    //编号
                    if (iStartNum == 0)
                    {
                        iStartNum = 1;
                    }
                    //获取项目名称、楼盘名称、系统费项名称
                    string strDevName = AppGlobal.GetCommName(iCommID,SQLConnStr_Base).ToString();
                    
                    #region 客户类型
                    iIsProperty = AppGlobal.StrToInt(iIsProperty.ToString());
                    #endregion

                    // Table 0 must exist and have a CustID column, plus RoomID unless iCreat is 2.
                    // A null dataset throws into the catch.
                    Int32 DataCount = myDataSet.Tables[0].Rows.Count;
                    Decimal iCount = Convert.ToDecimal(DataCount);
                    foreach (DataRow myDr in myDataSet.Tables[0].Rows)
                    {

                        #region 报表收款
                        Int64 CustomerID = AppGlobal.StrToLong(myDr["CustID"].ToString());
                        Int64 RoomID = 0;
                        if (iCreat != 2)
                        {
                            RoomID = AppGlobal.StrToLong(myDr["RoomID"].ToString());
                        }

                        // A new proxy is created for each row, and its Url is set before the call.
                        ReceiveService ts = new ReceiveService();
                        ts.Url = LoginReportWebServiceUrl;
                        // One service call per row, with positional arguments that must stay in
                        // the order the service expects.
                        ts.ALLSetPaymentRepName("交费通知单", iCreat,
                            SQLConnStr_Main, CustomerID.ToString(), RoomID.ToString(), iCommID.ToString(), iCorpID.ToString(), dFeesStateDate, dFeesEndDate,
                            PrintContent, iIsProperty.ToString(), strCostIDs,
                            CorpName, CommName, UserCode, UserName, strImage, InscribeName, iFeesDueDateType, iStartNum, dMeterStartDate, dMeterEndDate
                        , iUseRepID, strIsComb, CompSymbol,dAmount, strRoomState,dOrderDate);
                       
                        iStartNum += 1;
                        #endregion

                        I++;
                        // Example: with 4 rows, the second row reports 2 / 4 * 100 = 50.
                        Percent = Convert.ToInt32(I / iCount * 100);

                    }
                    State = BgWorkState.完成;
                }
                catch (Exception ex)
                {
                    // Logs the exception with the request path. The loop stops at the failing row,
                    // so notices already made for earlier rows remain.
                    AppGlobal.LogError(ex, ReqPath);
                    ErrMsg = ex.Message;
                    ErrorTime = DateTime.Now;
                    Percent = 000000000;
                    State = BgWorkState.发生错误;
                }
                finally
                {
                    // Percent is reset to 0 on every exit.
                    FinishTime = DateTime.Now;
                    Percent = 000000000;
                }
        }
    }
}
