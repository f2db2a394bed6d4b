/*
 * Runs the "车位物业接管情况统计" parking property-handover statistics as a background SQL job per login
 * user. Operate routes LoadData, StartTask and TakeProgress. StartTask creates or resets the
 * user's Tb_Task row, and ExecuteStat then turns the request's filter fields into a matching
 * community ID list, builds an exec of Proc_Statistics_ParingPropertySignStatistics and submits it
 * through Proc_Job_Begin. TakeProgress returns the task row for polling, and LoadData pages the
 * user's rows from Tb_ParkingProperty_SignStatistics_byg. A second set of public methods handles
 * start and progress through Libraries.Task, and LoadHouseTransferData runs the statistics
 * procedure directly before paging another table.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Data;

using ELBELIA.Model.Task;
using ELBELIA.DBUtility;
using Dapper;
using DapperExtensions;
using System.Data.SqlClient;

namespace Libraries
{
    public class ParkingTakeOverProperty : PubInfo
    {
        /// <summary>
        /// Only "LoadData", "StartTask" and "TakeProgress" are routed here, and any other OpType
        /// returns an empty string. Data.Rows[0] is read first, so an empty table throws.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree ParentTree = new EasyUiTree();
            DataSet MyDs = new DataSet();
            DataRow DataR = Data.Rows[0];
            StringBuilder MyBuilder = new StringBuilder();
            switch (OpType)
            {
                case "LoadData"://查询

                    result = LoadData(Data);
                    break;
                case "StartTask"://执行任务

                    result = StartTask(Data);
                    break;
                case "TakeProgress"://执行任务

                    result = TakeProgress(Data);
                    break;
            }
            return result;
        }

        /// <summary>
        /// 车位交接情况统计加载数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadHouseTransferData(DataTable Data)
        {
            // recordCount is an out argument of GetList, so the 100000 assigned here is
            // overwritten before use.
            int pageCount, recordCount;
            recordCount = 100000;
            DataRow dr = Data.Rows[0];

            string Year = "";
            string Month = "";
            string QueryCondition = "";

            // StartDate is split on '-', with the first part taken as Year and the second as
            // Month. A non-empty value without a dash throws on date[1], and an empty value leaves
            // both strings empty.
            if (!string.IsNullOrEmpty(dr["StartDate"].ToString()))                                        //开始时间
            {
                string[] date = dr["StartDate"].ToString().Split('-');
                Year = date[0];
                Month = date[1];
            }

            if (!string.IsNullOrEmpty(dr["QueryType"].ToString()))
            {
                QueryCondition = dr["QueryType"].ToString();
            }

            // Unlike the job path, this runs the statistics procedure synchronously on the main
            // connection with a 120-second timeout, passing an empty PropertyType and RoleCode.
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                DynamicParameters Param = new DynamicParameters();
                Param.Add("@UserCode", Bp.LoginUserCode);
                Param.Add("@Year", Year);
                Param.Add("@Month", Month);
                Param.Add("@QueryType", QueryCondition);
                Param.Add("@PropertyType", "");
                Param.Add("@RoleCode", "");
                conn.Execute("Proc_Statistics_ParingPropertySignStatistics", Param, null, 120, CommandType.StoredProcedure);
            }

            // The results are read from Tb_Property_SignStatistics_byg, filtered to the login user
            // and ordered by xh. The page and rows fields must hold numbers or Convert.ToInt32
            // throws.
            DataSet MyDs = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, "  usercode='" + Bp.LoginUserCode + "'", Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "xh", 0, "Tb_Property_SignStatistics_byg", "xh");
            string rtv = JSONHelper.ToEasyUiGrid(MyDs);
            return rtv;
        }

        /// <summary>
        /// 统计车位物业交接情况新
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TakeHouseTransferProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            Tb_Task Model = new Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = "车位物业接管情况统计";
            // Progress lookup is delegated to Libraries.Task.TakeTaskProgress using the same task
            // name as StartHouseTransferTask, so both address one task for this user.
            string result = Libraries.Task.TakeTaskProgress(Model);

            return result;
        }

        /// <summary>
        /// 执行车位交接情况统计
        /// </summary>
        public string StartHouseTransferTask(DataTable Data)
        {
            DataRow DataR = Data.Rows[0];
            Tb_Task Model = new Tb_Task();

            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = "车位物业接管情况统计";
            Model.MessageInfo = "初始化报表";
            Model.SqlEx = "";
            Model.Amount = 100;
            Model.Curr = 0;

            // Creating or resetting the task row is delegated to Libraries.Task.StartTask, whose
            // result is returned. The job is then submitted by the same ExecuteStat that the
            // private StartTask uses.
            string result = Libraries.Task.StartTask(Model);

            ExecuteStat(Data);



            return result;
        }

        private string LoadData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow DataR = Data.Rows[0];
            // Limits the grid to rows tagged with the login user code, read over the report
            // connection, sorted by organcode and keyed by xh. The page and rows fields must be
            // numeric.
            string QueryCondition = " and usercode='" + Bp.LoginUserCode + "'";

            DataSet MyDs = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, QueryCondition, Convert.ToInt32(DataR["page"]), Convert.ToInt32(DataR["rows"].ToString()), "organcode ", 1, "Tb_ParkingProperty_SignStatistics_byg", "xh");
            string result = JSONHelper.ToEasyUiGrid(MyDs);
            return result;
        }

        /// <summary>
        /// 获取任务进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow DataR = Data.Rows[0];
            Tb_Task Model = new Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = "车位物业接管情况统计";

            // This poll only returns the matching Tb_Task rows as JSON. Unlike the other report
            // classes, it never calls Proc_Job_End when Curr reaches 100.
            string MySQL = "SELECT  * FROM Tb_Task WHERE UserCode='" + Model.UserCode.ToString() + "' AND TaskName='" + Model.TaskName.ToString() + "'";
            DataTable DT = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(MySQL).Tables[0];
            string rtv = JSONHelper.FromDataTable(DT);
            return rtv;
        }
        /// <summary>
        /// 开始执行任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private String StartTask(DataTable Data)
        {
            BasePage prb = new BasePage();
            DataRow DataR = Data.Rows[0];
            Tb_Task Model = new Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = prb.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = "车位物业接管情况统计";
            Model.MessageInfo = "初始化报表";
            Model.SqlEx = "";
            Model.Amount = 100;
            Model.Curr = 0;

            IDbConnection conn = new SqlConnection(prb.LoginSQLRpConnStr);
            String result = "true";
            string MySQL = "SELECT  * FROM Tb_Task WHERE UserCode='" + Model.UserCode.ToString() + "' AND TaskName='" + Model.TaskName.ToString() + "'";
            DataTable DT = new ELBELIA.DBUtility.DbHelperSQLP(prb.LoginSQLRpConnStr).Query(MySQL).Tables[0];
            // A new user and report pair inserts the built model. An existing row is reloaded by
            // Id and reset to Curr 0, IsComplete 0 and the initial message before ExecuteStat
            // submits the job.
            if (DT.Rows.Count <= 0)
            {
                conn.Insert(Model);
                result = "true";
            }
            else
            {
                string MySql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";

                Tb_Task Flag = conn.Query<Tb_Task>(MySql, new
                {
                    Id = DT.Rows[0]["Id"].ToString()
                }).SingleOrDefault();
                Flag.Curr = 0;
                Flag.IsComplete = 0;
                Flag.MessageInfo = "初始化报表";
                conn.Update(Flag);
            }
            ExecuteStat(Data);
            return result;

        }
        /// <summary>
        /// 用','分隔字符变量值变成 ''号进行分割。
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public string SplitStr(string Str)
        {
            // Null or empty input is returned unchanged. Each non-empty piece is wrapped in
            // doubled quotes for use inside a quoted SQL literal, and the leading comma is
            // dropped, so "a,,b" becomes ''a'',''b''. Input made only of commas also comes back
            // unchanged, because str stays empty.
            if (!string.IsNullOrEmpty(Str))
            {
                string str = "";
                string[] pathOnly = Str.Split(',');
                foreach (string one in pathOnly)
                {
                    if (!string.IsNullOrEmpty(one))
                        str += ",''" + one + "''";
                }
                if (str.Length > 0)
                {
                    Str = str.Substring(1, str.Length - 1);
                }
            }
            return Str;
        }

        /// <summary>
        /// 统计车位交接情况
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {
            // Every column named below must exist in Data, since indexing a DataRow by an unknown
            // name throws. An empty value simply leaves its filter out.
            DataRow DataR = Data.Rows[0];
            string Month = "";                                            //月份
            string Year = "";                                            //年份
            string Wyyt = "";                                            //物业业态
            string ServiesType = "";                                            //客服组织
            string KfMain = "";                                            //开发主体
            string CommStatu = "";                                            //社区状态
            string SfType = "";                                            //收费类型
            string Pjdj = "";                                            //均价段
            string Jgsc = "";                                            //竣工时长
            if (!string.IsNullOrEmpty(DataR["StartDate"].ToString()))                                        //开始时间
            {


                // Quotes are doubled before splitting. The first dash-separated part becomes Year
                // and the second becomes Month, and a value without a dash throws on index 1.
                string[] date = DataR["StartDate"].ToString().Replace("'", "''").Split('-');
                Year = date[0];
                Month = date[1];
            }
            if (!string.IsNullOrEmpty(DataR["Wyyt"].ToString()))                                        //物业业态
            {

                Wyyt = DataR["Wyyt"].ToString().Replace("'", "''");
            }
            if (!string.IsNullOrEmpty(DataR["KfMain"].ToString()))                                        //开发主体
            {

                KfMain = DataR["KfMain"].ToString().Replace("'", "''");
            }
            if (!string.IsNullOrEmpty(DataR["CommStatu"].ToString()))                                        //社区状态
            {

                CommStatu = DataR["CommStatu"].ToString().Replace("'", "''");
            }
            if (!string.IsNullOrEmpty(DataR["SfType"].ToString()))                                        //收费类型
            {

                SfType = DataR["SfType"].ToString().Replace("'", "''");
            }
            if (!string.IsNullOrEmpty(DataR["ServiesType"].ToString()))                                        //客服组织
            {

                ServiesType = DataR["ServiesType"].ToString().Replace("'", "''");
            }
            if (!string.IsNullOrEmpty(DataR["Pjdj"].ToString()))                                        //均价段
            {

                Pjdj = DataR["Pjdj"].ToString().Replace("'", "''");
            }
            if (!string.IsNullOrEmpty(DataR["Jgsc"].ToString()))                                        //竣工时长
            {

                Jgsc = DataR["Jgsc"].ToString().Replace("'", "''");
            }
            // CommIDs is split with empty entries dropped, and each ID is trimmed, quote-escaped
            // and quoted. For example, "5, 7" yields " and a.CommID in('5','7')".
            string[] CommIds = DataR["CommIDs"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string statCondition = " and a.CommID in(" + string.Join(",", CommIds.Select(id => "'" + id.Trim().Replace("'", "''") + "'")) + ")";
            // Each non-empty filter adds one equality test on the basic-info row b, using the
            // already quote-doubled value.
            if (KfMain != "")
            {
                statCondition += " and b.DevelopmentSubject  = '" + KfMain + "'";
            }
            if (Wyyt != "")
            {
                statCondition += " and b.PropertyForm  = '" + Wyyt + "'";
            }
            if (ServiesType != "")
            {
                statCondition += " and b.SalesFieldService  = '" + ServiesType + "'";
            }
            if (CommStatu != "")
            {
                statCondition += " and b.StateProperty  = '" + CommStatu + "'";
            }
            if (SfType != "")
            {
                statCondition += " and b.ConventionalCharges  = '" + SfType + "'";
            }
            // Pjdj holds a "min-max" range. "5000-8000" keeps communities whose house price or
            // commercial price is at least 5000 and below 8000, and a value without a dash throws
            // on index 1.
            if (Pjdj != "")
            {
                var MinPrice = Pjdj.Split('-')[0];
                var MaxPrice = Pjdj.Split('-')[1];
                statCondition += " and ((b.HousePrice >= '" + MinPrice + "' and b.HousePrice < '" + MaxPrice + "') or (b.CommercialPrice >= '" + MinPrice + "' and b.CommercialPrice < '" + MaxPrice + "')) ";
            }
            // Jgsc is a year range measured by DATEDIFF(year) from ActualProperty to now, with the
            // lower bound inclusive and the upper exclusive. So "3-5" keeps communities with a
            // year count of 3 or 4.
            if (Jgsc != "")
            {
                var MinTime = Jgsc.Split('-')[0];
                var MaxTime = Jgsc.Split('-')[1];
                statCondition += " and DATEDIFF(year,ActualProperty,getdate())  >= '" + MinTime + "' and DATEDIFF(year,ActualProperty,getdate())  < '" + MaxTime + "' ";
            }
            string CommIDEx = "";
            // WHERE 1>0 is always true, so every filter can be appended starting with " and ".
            // Communities are left-joined to non-deleted basic-info rows in the database named by
            // PubConstant, and the query runs on the read connection.
            string MySQL = "SELECT  A.CommID FROM Tb_HSPR_Community as a  left join " + PubConstant.DbName_Hm_wygl_new_1853 + ".dbo.Tb_HSPR_BasicInfo b on a.CommId =  b.CommId  and b.isdelete=0  WHERE 1>0" + statCondition;
            DataTable DT = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).Query(MySQL).Tables[0];
            // The matching IDs are joined with commas and the trailing comma is cut, so rows 101
            // and 102 give "101,102". With no matching rows, CommIDEx stays empty.
            if (DT.Rows.Count > 0)
            {
                foreach (DataRow item in DT.Rows)
                {
                    CommIDEx += item["CommID"].ToString() + ",";
                }
                CommIDEx = CommIDEx.Substring(0, CommIDEx.Length - 1);
            }
            //提交作业到Sql Job

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                // The procedure's database name is resolved through PubConstant. QueryType is
                // fixed at 2 and PropertyType at "车位". The filtered community list goes in
                // @RoleCode, and the individual filter values are passed on as well.
                string MyConnStrRts = PubConstant.GetDbServerName("Rts");
                string executeSQL = @"exec " + MyConnStrRts + @".dbo.Proc_Statistics_ParingPropertySignStatistics @UserCode='" + Bp.LoginUserCode + @"',@Year='" + Year + @"',@Month='" + Month + @"',@QueryType='" + 2 + @"',@PropertyType='车位',@RoleCode='" + CommIDEx +
                   @"',@Wyyt='" + Wyyt + @"',@ServiesType='" + ServiesType + @"',@KfMain='" + KfMain + @"',@CommStatu='" + CommStatu + @"',@SfType='" + SfType + @"',@Pjdj='" + Pjdj + @"',@Jgsc='" + Jgsc + "'";
                DynamicParameters Dynam = new DynamicParameters();
                Dynam = new DynamicParameters();
                Dynam.Add("@UserCode", Bp.LoginUserCode);
                Dynam.Add("@ReportName", "车位物业接管情况统计");
                Dynam.Add("@ExecuteSQL", executeSQL);
                // The text is not run here. Proc_Job_Begin receives it as @ExecuteSQL under the
                // report name that TakeProgress looks up.
                conn.Execute("Proc_Job_Begin", Dynam, null, 120, CommandType.StoredProcedure);
            }
        }


    }
}
