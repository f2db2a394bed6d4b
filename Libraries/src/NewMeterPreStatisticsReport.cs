/*
 * Produces a per-room meter-usage statistics report. StartTask registers a progress task through
 * Task.StartTask and then calls Proc_StatisReport_NewMeterStatisticsReport_Exec with the chosen
 * building, charge type, date range and date type. TakeProgress asks Task.TakeTaskProgress about
 * the same task. LoadData pages view_HSPR_CustomerMeterStatistics_Filter for the current community
 * and user, then turns each row into a grid row. The grid's meter columns come from the
 * community's meter list, and the nth meter is paired with the view's DosageN and AmountN fields.
 * LoadReortData returns up to 9999 unpaged rows of the same view.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

using Common;
namespace Libraries
{
    /// <summary>
    /// 抄表统计
    /// </summary>
    public class NewMeterPreStatisticsReport : PubInfo
    {
        /// <summary>
        /// Data must hold at least one row, since Rows[0] is read before the switch. An unknown
        /// OpType returns an empty string. LoadReortData is not one of the cases.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string rtn = "";
            EasyUiTree sbu = new EasyUiTree();
            DataSet Ds = new DataSet();
            DataRow r = Data.Rows[0];
            StringBuilder WhereSql = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    rtn = LoadData(Data);
                    break;
                case "StartTask":
                    rtn = StartTask(Data);
                    break;
                case "TakeProgress":
                    rtn = TakeProgress(Data);
                    break;
            }
            return rtn;
        }



        /// <summary>
        /// 给打印和导出提供数据方法
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static DataTable LoadReortData(DataTable Data)
        {
            // Reads the statistics for the login community and user only. The request row's
            // contents do not affect the filter.
            BasePage LBp = new BasePage();
            int pageCount;
            int recordCount;
            DataRow r = Data.Rows[0];
            string WhereSql = " AND CommID = " + LBp.LoginCommID + " AND UserCode='" + LBp.LoginUserCode.ToString() + "'";

            DataSet ds = new DataSet();
            // Fetches page 1 with a page size of 9999, so at most 9999 rows come back, ordered by
            // StatID.
            ds = BaseGetData.GetList(LBp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, WhereSql.ToString(), 1, 9999, "StatID", 0, "view_HSPR_CustomerMeterStatistics_Filter", "StatID");
            return ds.Tables[0];
        }


        /// <summary>
        /// 10、加载数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            BasePage LBp = new BasePage();
            int pageCount;
            int recordCount;

            DataRow r = Data.Rows[0];
            // Every query is limited to the current community and to statistics stored under the
            // current user code.
            string WhereSql1 = "  and CommID = " + LBp.LoginCommID + " ";
            ///统计是安户统计
            WhereSql1 = WhereSql1 + " and UserCode = '" + LBp.LoginUserCode + "' ";
            //加载房间信息
            string RoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = r["RoomID"].ToString();
            }
            //加载客户信息
            string CustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                CustID = r["CustID"].ToString();
            }
            string BuildSNum = "";
            if (Data.Columns.Contains("BuildSNum"))
            {
                BuildSNum = r["BuildSNum"].ToString();
            }
            string ChargeType = "";
            if (Data.Columns.Contains("ChargeType"))
            {
                ChargeType = r["ChargeType"].ToString();
            }

            ///判断客户和房间的信息是否为空
            if (RoomID.ToString() == "" && CustID.ToString() == "")
            {
                WhereSql1 = WhereSql1 + "";
            }
            else
            {
                if (RoomID.ToString() != "")
                {
                    // StrToLong makes sure only a number is put into the SQL text.
                    WhereSql1 = WhereSql1 + " And RoomID = " + AppGlobal.StrToLong(RoomID.ToString()).ToString() + " ";

                }
                if (CustID.ToString() != "")
                {
                    WhereSql1 = WhereSql1 + " And CustID = " + AppGlobal.StrToLong(CustID.ToString()).ToString() + " ";

                }
            }
            //楼宇范围
            if (BuildSNum.ToString() != AppGlobal.KeyAll && BuildSNum.ToString() != "")
            {
                WhereSql1 = WhereSql1 + " and BuildSNum = " + AppGlobal.StrToLong(BuildSNum.ToString()).ToString() + " ";

            }
            //如果是所有就不加条件检索
            if (ChargeType.ToString() != AppGlobal.KeyAll && ChargeType.ToString() != "")
            {
                WhereSql1 = WhereSql1 + " and ChargeTypeID = " + AppGlobal.StrToLong(ChargeType.ToString()).ToString() + " ";

            }
            ///获取日期类型，日期类型为0的时候是抄表日期，日期类型为1的时候是费用日期
            string DateType = "";
            if (Data.Columns.Contains("DateType"))
            {
                DateType = r["DateType"].ToString();
            }
            // Only a DateType of 0 selects the 抄表日期 label for the remark; any other value selects
            // 费用日期.
            int DateType1 = AppGlobal.StrToInt(DateType.ToString());
            string viewName = "view_HSPR_CustomerMeterStatistics_Filter";
            ///单次统计
            DataSet ds = new DataSet();
            // page and rows come from the request row. recordCount receives the total row count
            // used by the grid.
            ds = BaseGetData.GetList(LBp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, WhereSql1.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "StatID", 0, viewName, "StatID");
            //判断datatable的数据源
            DataTable dt = new DataTable();
            // These are the fixed leading columns; yzzh holds LiveTypeName.
            dt.Columns.Add("楼宇名称", Type.GetType("System.String"));
            dt.Columns.Add("房屋编号", Type.GetType("System.String"));
            dt.Columns.Add("房屋名称", Type.GetType("System.String"));
            dt.Columns.Add("yzzh", Type.GetType("System.String"));
            dt.Columns.Add("客户名称", Type.GetType("System.String"));
            string str = "";
            if (DateType1 == 0)
            {
                str = "抄表日期";
            }
            else
            {
                str = "费用日期";
            }

            #region 表头
            //获取的全部表的数据
            DataTable dtMeter = new BusinessRule.VelneRo(LBp.ContionString_Burst_Charge_Main).HSPR_CustomerMeterResult_MeterFilter(AppGlobal.StrToInt(LBp.LoginCommID));
            if (dtMeter.Rows.Count > 0)
            {
                foreach (DataRow riMeter in dtMeter.Rows)
                {
                    // Each meter gets two columns, named after the meter with 用量 or 金额 added. Two
                    // meters with the same name would make Columns.Add throw
                    // DuplicateNameException.
                    dt.Columns.Add(riMeter["MeterName"].ToString() + "用量", Type.GetType("System.String"));
                    dt.Columns.Add(riMeter["MeterName"].ToString() + "金额", Type.GetType("System.String"));
                }
            }
            dt.Columns.Add("合计", Type.GetType("System.String"));
            dt.Columns.Add("备注", Type.GetType("System.String"));
            #endregion

            // When the page is empty, one row with every column blank is added, so the table is
            // never empty.
            if (ds.Tables[0].Rows.Count < 1)
            {
                DataRow drr = dt.NewRow();
                drr["楼宇名称"] = "";
                drr["房屋编号"] = "";
                drr["房屋名称"] = "";
                drr["yzzh"] = "";
                drr["客户名称"] = "";
                int count2 = 1;
                foreach (DataRow riMeter in dtMeter.Rows)
                {
                    string Dosages2 = "Dosage" + count2.ToString();
                    string Amounts2 = "Amount" + count2.ToString();
                    drr[riMeter["MeterName"].ToString() + "用量"] = "";
                    drr[riMeter["MeterName"].ToString() + "金额"] = "";
                    count2++;
                }
                drr["合计"] = "";
                drr["备注"] = "";
                dt.Rows.Add(drr);
            }
            // Each statistics row becomes one grid row.
            foreach (DataRow ri in ds.Tables[0].Rows)
            {
                DataRow dr = dt.NewRow();
                dr["楼宇名称"] = ri["BuildName"].ToString();
                dr["房屋编号"] = ri["RoomSign"].ToString();
                dr["房屋名称"] = ri["RoomName"].ToString();
                dr["yzzh"] = ri["LiveTypeName"].ToString();
                dr["客户名称"] = ri["CustName"].ToString();
                int count = 1;
                // For example, with a water meter listed first and a power meter second, water
                // reads Dosage1 and Amount1 and power reads Dosage2 and Amount2. If the view has
                // no DosageN for the nth meter, the indexer throws.
                foreach (DataRow riMeter in dtMeter.Rows)
                {
                    string Dosages = "Dosage" + count.ToString();
                    string Amounts = "Amount" + count.ToString();
                    dr[riMeter["MeterName"].ToString() + "用量"] = ri[Dosages].ToString();
                    dr[riMeter["MeterName"].ToString() + "金额"] = ri[Amounts].ToString();
                    count++;
                }
                dr["合计"] = ri["TotalAmount"].ToString();
                // The remark is the date label, then 从, the start date, 到, the end date, then a
                // fixed suffix. Both dates are formatted yyyy-MM-dd.
                dr["备注"] = str + "从" + AppGlobal.StrToDate(ri["StatStartDate"].ToString()).ToString("yyyy-MM-dd") + "到" + AppGlobal.StrToDate(ri["StatEndDate"].ToString()).ToString("yyyy-MM-dd") + "的抄表统计";
                dt.Rows.Add(dr);
            }
            // The total comes from recordCount, not from dt, so the blank placeholder row is not
            // counted.
            return JSONHelper.DataTableToEasyUiJson(recordCount, dt); 
        }


        /// <summary>
        /// 获取进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TakeProgress(DataTable Data)
        {
            // The task name must match the one in StartTask, because both methods refer to the
            // same progress task by that name.
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task Tb = new ELBELIA.Model.Task.Tb_Task();
            Tb.Id = Guid.NewGuid().ToString(); ;
            Tb.UserCode = Bp.LoginUserCode.ToString();
            Tb.StartDate = DateTime.Now;
            Tb.TaskName = "房间表用量统计";

            string rtn = Task.TakeTaskProgress(Tb);
            return rtn;
        }


        /// <summary>
        /// 进度条
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static string StartTask(DataTable Data)
        {
            // StartTask is static, so it reads login details from a new BasePage rather than Bp.
            BasePage LBp = new BasePage();
            DataRow dr = Data.Rows[0];
            //新建任务
            ELBELIA.Model.Task.Tb_Task Tb = new ELBELIA.Model.Task.Tb_Task();
            Tb.Id = Guid.NewGuid().ToString(); ;
            Tb.UserCode = LBp.LoginUserCode.ToString();
            Tb.StartDate = DateTime.Now;
            Tb.TaskName = "房间表用量统计";
            Tb.MessageInfo = "初始化报表";
            Tb.SqlEx = "";
            Tb.Amount = 100;
            Tb.Curr = 0;
            // The task is registered first and the statistic runs after it. The result of
            // Task.StartTask is returned unchanged.
            string rtn = Task.StartTask(Tb);
            // ExecuteStat returns only after RunProcedure returns.
            ExecuteStat(Data);  //执行报表存过
            return rtn;
        }




        /// <summary>
        /// 执行统计存储过程
        /// </summary>
        public static void ExecuteStat(DataTable Data)
        {
            #region 数据定义
            // Every filter is optional. A column missing from Data leaves its value as an empty
            // string.
            DataRow dr = Data.Rows[0];
            BasePage LBp = new BasePage();
            //楼栋编码
            string BuildSNum = "";
            if (Data.Columns.Contains("BuildSNum"))  //抄表
            {
                BuildSNum = dr["BuildSNum"].ToString();
            }
            //收费类型
            string ChargeType = "";
            if (Data.Columns.Contains("ChargeType"))  //抄表
            {
                ChargeType = dr["ChargeType"].ToString();
            }
            //日期类型
            string DateType = "";
            if (Data.Columns.Contains("DateType"))  //抄表
            {
                DateType = dr["DateType"].ToString();
            }
            //开始年
            string Year1 = "";
            if (Data.Columns.Contains("Year1"))  //抄表
            {
                Year1 = dr["Year1"].ToString();
            }
            //开始月
            string Month1 = "";
            if (Data.Columns.Contains("Month1"))  //抄表
            {
                Month1 = dr["Month1"].ToString();
            }
            //结束年
            string Year2 = "";
            if (Data.Columns.Contains("Year2"))  //抄表
            {
                Year2 = dr["Year2"].ToString();
            }
            //结束月
            string Month2 = "";
            if (Data.Columns.Contains("Month2"))  //抄表
            {
                Month2 = dr["Month2"].ToString();
            }
            //开始日
            string Day1 = "";
            if (Data.Columns.Contains("Day1"))  //抄表
            {
                Day1 = dr["Day1"].ToString();
            }
            //结束日
            string Day2 = "";
            if (Data.Columns.Contains("Day2"))  //抄表
            {
                Day2 = dr["Day2"].ToString();
            }
            ///参数赋值
            int BuildSNum1 = AppGlobal.StrToInt(BuildSNum.ToString());
            long CHARGETYPEID = AppGlobal.StrToLong(ChargeType.ToString());
            string StatStartDate = AppGlobal.CheckDate(Year1.ToString(), Month1.ToString(), Day1);
            string StatEndDate = AppGlobal.CheckDate(Year2.ToString(), Month2.ToString(), Day2);
            int DateType1 = AppGlobal.StrToInt(DateType.ToString());

            // This sets the static DbHelperSQL connection string, but the procedure below runs
            // through op on ContionString_Burst_Charge_Main.
            DbHelperSQL.ConnectionString = LBp.LoginSQLConnStr.ToString();
            // All seven parameters are declared VarChar(36), so the numeric values assigned below
            // go to the procedure as text. Each index below matches its position in this array.
            SqlParameter[] parameters = {
                        new SqlParameter("@CommID", SqlDbType.VarChar, 36),
				        new SqlParameter("@BuildSNum", SqlDbType.VarChar, 36),
				        new SqlParameter("@ChargeTypeID", SqlDbType.VarChar, 36),
				        new SqlParameter("@StatStartDate", SqlDbType.VarChar, 36),
                         new SqlParameter("@StatEndDate", SqlDbType.VarChar, 36),
				        new SqlParameter("@DateType", SqlDbType.VarChar, 36),
                        new SqlParameter("@UserCode", SqlDbType.VarChar, 36)            
					};
            parameters[0].Value = LBp.LoginCommID.ToString();
            parameters[1].Value = BuildSNum1;
            parameters[2].Value = CHARGETYPEID;
            parameters[3].Value = StatStartDate;
            parameters[4].Value = StatEndDate;
            parameters[5].Value = DateType1;
            parameters[6].Value = LBp.LoginUserCode.ToString();
            // The procedure runs on the same connection string that LoadData and LoadReortData
            // read from.
            DbHelperSQLP op = new DbHelperSQLP(LBp.ContionString_Burst_Charge_Main);
            string proName = "Proc_StatisReport_NewMeterStatisticsReport_Exec";
            op.RunProcedure(proName, parameters);
            #endregion
        }
    }
}
