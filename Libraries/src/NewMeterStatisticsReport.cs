/*
 * Produces a per-room meter usage grid whose columns depend on the meters configured for the login
 * community, and runs the procedure that computes those figures. StartTask registers a task
 * through Task.StartTask, then runs Proc_StatisReport_NewMeterStatisticsReport_Exec with the
 * filters taken from the request row. TakeProgress asks Task.TakeTaskProgress about the same task
 * name. LoadData reads view_HSPR_CustomerMeterStatistics_Filter for the community and user, and
 * maps each row's numbered Dosage and Amount columns onto named meter columns. LoadReortData reads
 * the same view without reshaping.
 */
#region

using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Common;
using DapperExtensions;
using Dapper;
using ELBELIA.DBUtility;
using BusinessRule;
using ELBELIA.Model;
using ELBELIA.Model.Task;
using DbHelperSQL = ELBELIA.DBUtility.DbHelperSQL;

#endregion

namespace Libraries
{
    public class NewMeterStatisticsReport : PubInfo
    {
        /// <summary>
        /// Routes on OpType, and unknown types return an empty string. Rows[0] is read first, so an
        /// empty table throws before any branch.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strRet = "";
            EasyUiTree EasyUI = new EasyUiTree();
            DataSet ds = new DataSet();

            DataRow row = Data.Rows[0];

            StringBuilder SqlStr = new StringBuilder();

            switch (OpType)
            {
                case "LoadData":
                    strRet = LoadData(Data);
                    break;
                case "StartTask":
                    strRet = StartTask(Data);
                    break;
                case "TakeProgress":
                    strRet = TakeProgress(Data);
                    break;
            }
            return strRet;
        }

        /// <summary>
        /// Ignores the request contents. It asks GetList for page 1 with 9999 rows, so at most 9999
        /// rows for the login community and user come back, ordered by StatID, as the raw first
        /// table.
        /// </summary>
        public static DataTable LoadReortData(DataTable Data)
        {
            BasePage Bp = new BasePage();
            int pageCount, recordCount;
            DataRow row = Data.Rows[0];

            string SqlStr = " AND CommID = " + Bp.LoginCommID + " AND UserCode='" + Bp.LoginUserCode.ToString() + "'";

            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, SqlStr.ToString(), 1, 9999, "StatID", 0, "view_HSPR_CustomerMeterStatistics_Filter", "StatID");
            return ds.Tables[0];
        }

        /// <summary>
        /// Filters by community and user, then optionally by room, customer, building and charge
        /// type. Each id is parsed with StrToLong before it is put into the SQL text. The page of
        /// view rows is then copied into a new table whose meter columns are built at run time.
        /// </summary>
        private string LoadData(DataTable Data)
        {
            BasePage Bp = new BasePage();
            int pageCount, recordCount;
            DataRow row = Data.Rows[0];

            string SqlStr = "  and CommID = " + Bp.LoginCommID + " ";
            SqlStr += " and UserCode = '" + Bp.LoginUserCode + "' ";

            string strRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID = row["RoomID"].ToString();
            }
            string strCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                strCustID = row["CustID"].ToString();
            }
            // With neither room nor customer given, no extra filter is added; otherwise either or
            // both filters apply.
            if (strRoomID.ToString() == "" && strCustID.ToString() == "")
            {
                SqlStr = SqlStr ?? "";
            }
            else
            {
                if (strRoomID.ToString() != "")
                {
                    SqlStr += " And RoomID = " + AppGlobal.StrToLong(strRoomID.ToString()).ToString() + " ";
                }
                if (strCustID.ToString() != "")
                {
                    SqlStr += " And CustID = " + AppGlobal.StrToLong(strCustID.ToString()).ToString() + " ";
                }
            }
            //查询条件
            string strBuildSNum = "";
            if (Data.Columns.Contains("BuildSNum"))
            {
                strBuildSNum = row["BuildSNum"].ToString().ToString();
            }
            // The AppGlobal.KeyAll value and an empty string both mean no building filter.
            if (strBuildSNum.ToString() != AppGlobal.KeyAll && strBuildSNum.ToString() != "")
            {
                SqlStr += " and BuildSNum = " + AppGlobal.StrToLong(strBuildSNum.ToString()).ToString() + " ";
            }

            string strChargeTypeID = "";
            if (Data.Columns.Contains("ChargeType"))
            {
                strChargeTypeID = row["ChargeType"].ToString().ToString();
            }
            if (strChargeTypeID.ToString() != AppGlobal.KeyAll && strChargeTypeID.ToString() != "")
            {
                SqlStr += " and ChargeTypeID = " + AppGlobal.StrToLong(strChargeTypeID.ToString()).ToString() + " ";
            }

            string strTimeType = "";
            if (Data.Columns.Contains("DateType"))
            {
                strTimeType = row["DateType"].ToString();
            }
            // DateType 0 picks the 抄表日期 label for the remark column; any other value picks 费用日期.
            int TimeType = AppGlobal.StrToInt(strTimeType.ToString());
            string ViewName = "view_HSPR_CustomerMeterStatistics_Filter";
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, SqlStr.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "StatID", 0, ViewName, "StatID");

            DataTable dtRet = new DataTable();
            dtRet.Columns.Add("楼宇名称", typeof(string));
            dtRet.Columns.Add("房屋编号", typeof(string));
            dtRet.Columns.Add("房屋名称", typeof(string));
            dtRet.Columns.Add("yzzh", typeof(string));
            dtRet.Columns.Add("客户名称", typeof(string));

            string strDateTypeName = "";
            if (TimeType == 0)
            {
                strDateTypeName = "抄表日期";
            }
            else
            {
                strDateTypeName = "费用日期";
            }
            // Meter columns come from HSPR_CustomerMeterResult_MeterFilter for the login
            // community, two per meter in row order. A repeated MeterName makes Columns.Add throw
            // DuplicateNameException.
            VelneRo rule = new VelneRo(Bp.ContionString_Burst_Charge_Main);
            DataTable meterdt = rule.HSPR_CustomerMeterResult_MeterFilter(AppGlobal.StrToInt(Bp.LoginCommID));
            if (meterdt.Rows.Count > 0)
            {//添加表列
                foreach (DataRow metr in meterdt.Rows)
                {
                    dtRet.Columns.Add(metr["MeterName"].ToString() + "用量", typeof(string));
                    dtRet.Columns.Add(metr["MeterName"].ToString() + "金额", typeof(string));
                }
            }
            dtRet.Columns.Add("合计", typeof(string));
            dtRet.Columns.Add("备注", typeof(string));
            // When the page is empty, a single row of empty strings is added, so the grid still
            // receives one row carrying every column.
            if (ds.Tables[0].Rows.Count < 1)
            {
                //添加数据
                DataRow tmpdr = dtRet.NewRow();
                tmpdr["楼宇名称"] = "";
                tmpdr["房屋编号"] = "";
                tmpdr["房屋名称"] = "";
                tmpdr["yzzh"] = "";
                tmpdr["客户名称"] = "";
                int i = 1;
                foreach (DataRow metr in meterdt.Rows)
                {
                    string disp1 = "Dosage" + i.ToString();
                    string disp2 = "Amount" + i.ToString();
                    tmpdr[metr["MeterName"].ToString() + "用量"] = "";
                    tmpdr[metr["MeterName"].ToString() + "金额"] = "";
                    i++;
                }
                tmpdr["合计"] = "";
                tmpdr["备注"] = "";
                dtRet.Rows.Add(tmpdr);
            }
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                //添加数据
                DataRow tmpdr = dtRet.NewRow();
                tmpdr["楼宇名称"] = dr["BuildName"].ToString();
                tmpdr["房屋编号"] = dr["RoomSign"].ToString();
                tmpdr["房屋名称"] = dr["RoomName"].ToString();
                tmpdr["yzzh"] = dr["LiveTypeName"].ToString();
                tmpdr["客户名称"] = dr["CustName"].ToString();
                int i = 1;
                // Mapping is by position: the i-th meter row reads DosageI and AmountI. With
                // meters A then B, A用量 takes Dosage1 and B金额 takes Amount2. The meter list order
                // must therefore match the view's numbering.
                foreach (DataRow metr in meterdt.Rows)
                {
                    string disp1 = "Dosage" + i.ToString();
                    string disp2 = "Amount" + i.ToString();
                    tmpdr[metr["MeterName"].ToString() + "用量"] = dr[disp1].ToString();
                    tmpdr[metr["MeterName"].ToString() + "金额"] = dr[disp2].ToString();
                    i++;
                }
                tmpdr["合计"] = dr["TotalAmount"].ToString();
                // Example remark: with the 抄表日期 label, the parsed StatStartDate and StatEndDate
                // produce 抄表日期从yyyy-MM-dd到yyyy-MM-dd的抄表统计.
                tmpdr["备注"] = strDateTypeName + "从" + AppGlobal.StrToDate(dr["StatStartDate"].ToString()).ToString("yyyy-MM-dd") + "到" + AppGlobal.StrToDate(dr["StatEndDate"].ToString()).ToString("yyyy-MM-dd") + "的抄表统计";
                dtRet.Rows.Add(tmpdr);
            }
            // The total is recordCount from GetList, not the row count of dtRet, so the blank
            // placeholder row does not change it.
            string strRet = JSONHelper.DataTableToEasyUiJson(recordCount, dtRet);
            return strRet;
        }

        /// <summary>
        /// Looks up progress for the same user and task name that StartTask registers. The result
        /// string comes straight from Task.TakeTaskProgress.
        /// </summary>
        public string TakeProgress(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = System.DateTime.Now;
            model.TaskName = "房间表用量统计";
            string queryStatus = Task.TakeTaskProgress(model);
            return queryStatus;
        }

        /// <summary>
        /// Registers the task before running the statistic and returns the status from
        /// Task.StartTask. ExecuteStat runs whatever that status is.
        /// </summary>
        public static string StartTask(DataTable Data)
        {
            BasePage Bp = new BasePage();

            DataRow row = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = System.DateTime.Now;
            model.TaskName = "房间表用量统计";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            model.Amount = 100;
            model.Curr = 0;
            string status = Task.StartTask(model);
            ExecuteStat(Data);
            return status;
        }

        /// <summary>
        /// Reads optional request columns, each defaulting to an empty string. It runs the
        /// statistics procedure directly through RunProcedure instead of queuing it with
        /// Proc_Job_Begin.
        /// </summary>
        public static void ExecuteStat(DataTable Data)
        {
            //统计年
            DataRow row = Data.Rows[0];
            BasePage Bp = new BasePage();

            //查询条件
            string strBuildSNum = "";
            if (Data.Columns.Contains("BuildSNum"))
            {
                strBuildSNum = row["BuildSNum"].ToString().ToString();
            }

            //查询条件
            string strChargeTypeID = "";
            if (Data.Columns.Contains("ChargeType"))
            {
                strChargeTypeID = row["ChargeType"].ToString().ToString();
            }


            string strTimeType = "";
            if (Data.Columns.Contains("DateType"))
            {
                strTimeType = row["DateType"].ToString();
            }
            string strYear1 = "";
            if (Data.Columns.Contains("Year1"))
            {
                strYear1 = row["Year1"].ToString();
            }


            string strMonth1 = "";
            if (Data.Columns.Contains("Month1"))
            {
                strMonth1 = row["Month1"].ToString();
            }
            string strYear2 = "";
            if (Data.Columns.Contains("Year2"))
            {
                strYear2 = row["Year2"].ToString();
            }
            string strMonth2 = "";
            if (Data.Columns.Contains("Month2"))
            {
                strMonth2 = row["Month2"].ToString();
            }

            // CommID holds the integer parsed from BuildSNum and is the value sent as @BuildSNum,
            // while @CommID gets Bp.LoginCommID.
            int CommID = AppGlobal.StrToInt(strBuildSNum.ToString());
            long ChargeTypeID = AppGlobal.StrToLong(strChargeTypeID.ToString());
            // The range comes from AppGlobal.CheckDate, called with day "1" plus Year1 and Month1,
            // and with day "31" plus Year2 and Month2. The strings it returns are passed as
            // VarChar.
            string StatStartDate = AppGlobal.CheckDate(strYear1.ToString(), strMonth1.ToString(), "1");
            string StatEndDate = AppGlobal.CheckDate(strYear2.ToString(), strMonth2.ToString(), "31");
            int DateType = AppGlobal.StrToInt(strTimeType.ToString());

            // Assigns the static DbHelperSQL.ConnectionString. The procedure itself runs on a
            // DbHelperSQLP instance built with ContionString_Burst_Charge_Main.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // All seven parameters are VarChar(36), so numeric values such as ChargeTypeID and
            // DateType are sent as text.
            SqlParameter[] ParaMeters ={
                                      new SqlParameter("@CommID",SqlDbType.VarChar,36),
                                      new SqlParameter("@BuildSNum",SqlDbType.VarChar,36),
                                      new SqlParameter("@ChargeTypeID",SqlDbType.VarChar,36),
                                      new SqlParameter("@StatStartDate",SqlDbType.VarChar,36),
                                      new SqlParameter("@StatEndDate",SqlDbType.VarChar,36),
                                      new SqlParameter("@DateType",SqlDbType.VarChar,36),
                                      new SqlParameter("@UserCode", SqlDbType.VarChar,36)
                                  };
            ParaMeters[0].Value = Bp.LoginCommID.ToString();
            ParaMeters[1].Value = CommID;
            ParaMeters[2].Value = ChargeTypeID;
            ParaMeters[3].Value = StatStartDate;
            ParaMeters[4].Value = StatEndDate;
            ParaMeters[5].Value = DateType;
            ParaMeters[6].Value = Bp.LoginUserCode.ToString();
            DbHelperSQLP db = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
            db.RunProcedure("Proc_StatisReport_NewMeterStatisticsReport_Exec", ParaMeters);
        }
    }


}
