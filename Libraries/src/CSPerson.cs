/*
 * Updates a shift-type record and runs a staff-turnover statistics report ("人员流失统计").
 * UpdateShiftType loads the stored row by ID, works out working hours from the row's clock times,
 * fills the shared M_ChargeMode model and saves it through B_ChargeMode. For the report,
 * GetLeaveOffice_StatisticsRateStart soft-deletes the user's earlier task rows and queues the
 * statistics procedure call as text through Proc_EqJob_Begin. GetLeaveOffice_StatisticsProgress
 * reads a percentage from the same Tb_Task rows, matched by user code and task name.
 * GetLeaveOffice_StatisticsDate turns the user's rows in the temp table into tree JSON, while
 * GetLeaveOffice_StatisticsStart runs the procedure directly in "机构" mode.
 */
using System;
using System.Data;

using System.Text;
using System.Web;

using System.Data.SqlClient;
using System.Data.SqlTypes;
using Common;

using System.Web.UI;


using ELBELIA.Model.Pm;
using Newtonsoft.Json;
using ELBELIA.DBUtility;
using Newtonsoft.Json.Linq;

namespace Libraries
{
    /// <summary>
    /// 人事系统类
    /// </summary>
    public partial class  CSPerson:PubInfo
    {
        /// <summary>
        /// 分页：总页数、总行数
        /// </summary>
        private int PageCount, Counts;

        /// <summary>
        /// 排序：0 升序 1 降序
        /// </summary>
        private enum Order
        {
            Asc = 0,
            Desc = 1
        }

        #region 班次类型管理
        /// <summary>
        /// Returns the text "true" on success and a Chinese failure message otherwise; any
        /// exception thrown inside the try, such as an unparsable time or a missing column, is
        /// caught and reported as "修改失败".
        /// </summary>
        string UpdateShiftType(DataRow Row)
        {
            string re = "修改失败";
            try
            {
                int pageCount = 0;
                int recordCount = 0;
                StringBuilder strWhere = new StringBuilder();

                if (Row["ID"].ToString() != "")
                {
                    // Single quotes in the ID are doubled so the value stays one SQL string
                    // literal; an empty ID returns before any query runs.
                    strWhere.Append(string.Format(" AND ShiftTypeID = '{0}'", Row["ID"].ToString().Replace("'", "''")));
                }
                else
                {
                    return "修改失败，参数异常";
                }


                // Reads page 1 of up to 10000 rows sorted by Sort, but only the first row is used,
                // for its audit fields; if no row matches, indexing Rows[0] throws and the method
                // returns the failure text.
                DataSet ds = Libraries.BaseGetData.GetList(bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), 1, 10000, "Sort",
                                                             0, "tb_pm_ShiftType", "Sort");

                string closingTime = string.Empty;
                string workTime = string.Empty;
                string LateShiftTime = string.Empty;
                string NightShiftTime = string.Empty;

                decimal totalHours = 0;


                #region 计算正常4个小时时间段
                // When the closing time crosses midnight, it is placed on tomorrow's date; e.g.
                // WorkTime 22:00 and ClosingTime 06:00 give a span of 8 hours, whereas on the same
                // date they would give −8 hours.
                if (Row.Table.Columns.Contains("IsClosingCrossDay") && Row["IsClosingCrossDay"].ToString().Equals("1"))
                {
                    workTime = string.Format("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd"), Row["WorkTime"].ToString());
                    closingTime = string.Format("{0} {1}", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"), Row["ClosingTime"].ToString());

                    // The cross-day flag on the shared model is only ever set to 1 here; the else
                    // branch leaves its current value unchanged.
                    M_ChargeMode.IsClosingCrossDay = 1;
                }
                else
                {
                    workTime = string.Format("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd"), Row["WorkTime"].ToString());
                    closingTime = string.Format("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd"), Row["ClosingTime"].ToString());
                }

                DateTime workDate = Convert.ToDateTime(workTime);
                DateTime closingDate = Convert.ToDateTime(closingTime);

                TimeSpan timeSpan = closingDate - workDate;

                // Only the span's Days, Hours and Minutes parts are used, so seconds are dropped;
                // e.g. 8h30m gives 0*24 + 8 + 30/60 = 8.5 hours.
                decimal decMinutes = Convert.ToDecimal(timeSpan.Minutes) / Convert.ToDecimal(60);
                totalHours = Convert.ToDecimal(timeSpan.Days * 24) + Convert.ToDecimal(timeSpan.Hours) + decMinutes;

                #endregion

                #region 如果是一天4次  计算晚班2个小时时间段

                // With four punches a day, the LateShiftTime-to-NightShiftTime span is added to
                // the first span, using the same cross-day rule with its own flag; e.g. 8.5 + 2 =
                // 10.5 hours.
                if (Row.Table.Columns.Contains("PunchingRules") && Row.Table.Columns.Contains("PunchingRules") && Row["PunchingRules"].ToString() == "一天四次")
                {
                    if (Row.Table.Columns.Contains("IsNightShiftgCrossDay") && Row["IsNightShiftgCrossDay"].ToString().Equals("1"))
                    {
                        LateShiftTime = string.Format("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd"), Row["LateShiftTime"].ToString());
                        NightShiftTime = string.Format("{0} {1}", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"), Row["NightShiftTime"].ToString());
                        M_ChargeMode.IsNightShiftgCrossDay = 1;
                    }
                    else
                    {
                        LateShiftTime = string.Format("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd"), Row["LateShiftTime"].ToString());
                        NightShiftTime = string.Format("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd"), Row["NightShiftTime"].ToString());
                    }

                    workDate = Convert.ToDateTime(LateShiftTime);
                    closingDate = Convert.ToDateTime(NightShiftTime);

                    timeSpan = closingDate - workDate;


                    decMinutes = Convert.ToDecimal(timeSpan.Minutes) / Convert.ToDecimal(60);
                    totalHours += Convert.ToDecimal(timeSpan.Days * 24) + Convert.ToDecimal(timeSpan.Hours) + decMinutes;
                }
                else if (Row["PunchingRules"].ToString() == "一天三次")
                {
                    // With three punches a day, the night-segment fields on the model are cleared
                    // and its cross-day flag is reset to 0.
                    M_ChargeMode.NightShiftTime = null;
                    M_ChargeMode.IsNightShiftgCrossDay = 0;
                    M_ChargeMode.NightShiftTimeRegionBeginTime = null;
                    M_ChargeMode.NightShiftTimeRegionEndTime = null;

                }
                #endregion

                #region replace

                M_ChargeMode.ShiftTypeID = Row["ID"].ToString();
                M_ChargeMode.Sort = Row["Sort"].ToString();
                M_ChargeMode.ShiftName = Row["ShiftName"].ToString();

                M_ChargeMode.WorkTime = Row["WorkTime"].ToString();
                M_ChargeMode.ClosingTime = Row["ClosingTime"].ToString();
                M_ChargeMode.LateShiftTime = Row["LateShiftTime"].ToString();
                M_ChargeMode.NightShiftTime = Row["NightShiftTime"].ToString();
                M_ChargeMode.OndutyRegionTime = Row["OndutyRegionTime"].ToString();
                M_ChargeMode.PunchingRules = Row["PunchingRules"].ToString();

                M_ChargeMode.Remarks = Row["Remarks"].ToString();

                M_ChargeMode.WorkTimeRegionBeginTime = Convert.ToString(Row["WorkTimeRegionBeginTime"]);
                M_ChargeMode.WorkTimeRegionEndTime = Convert.ToString(Row["WorkTimeRegionEndTime"]);

                M_ChargeMode.ClosingTimeRegionBeginTime = Convert.ToString(Row["ClosingTimeRegionBeginTime"]);
                M_ChargeMode.ClosingTimeRegionEndTime = Convert.ToString(Row["ClosingTimeRegionEndTime"]);

                M_ChargeMode.LateShiftTimeRegionBeginTime = Convert.ToString(Row["LateShiftTimeRegionBeginTime"]);
                M_ChargeMode.LateShiftTimeRegionEndTime = Convert.ToString(Row["LateShiftTimeRegionEndTime"]);

                M_ChargeMode.NightShiftTimeRegionBeginTime = Convert.ToString(Row["NightShiftTimeRegionBeginTime"]);
                M_ChargeMode.NightShiftTimeRegionEndTime = Convert.ToString(Row["NightShiftTimeRegionEndTime"]);

                M_ChargeMode.OndutyRegionTimeBeginTime = Convert.ToString(Row["OndutyRegionTimeBeginTime"]);
                M_ChargeMode.OndutyRegionTimeEndTime = Convert.ToString(Row["OndutyRegionTimeEndTime"]);

                if (Row.Table.Columns.Contains("IsOndutyRegionDay"))
                {
                    // Only the string "1" maps to 1; any other value, including empty or DBNull,
                    // maps to 0, and the field is left alone when the column is absent.
                    M_ChargeMode.IsOndutyRegionDay = Convert.ToString(Row["IsOndutyRegionDay"]) == "1" ? 1 : 0;
                }

                if (Row.Table.Columns.Contains("IsOndutyRegion"))
                {
                    M_ChargeMode.IsOndutyRegion = Convert.ToString(Row["IsOndutyRegion"]) == "1" ? 1 : 0;
                }

                M_ChargeMode.OndutyRegionTimeBeginTime = Convert.ToString(Row["OndutyRegionTimeBeginTime"]);
                M_ChargeMode.OndutyRegionTimeEndTime = Convert.ToString(Row["OndutyRegionTimeEndTime"]);


                // Math.Round on a decimal keeps one decimal place, e.g. 8.333… becomes 8.3.
                M_ChargeMode.LongWorkingTime = Math.Round(totalHours, 1);

                // Creator, creation time, deleter and delete flag are copied from the stored row,
                // so an update keeps the original audit values instead of taking them from the
                // incoming row.
                M_ChargeMode.AddUserID = ds.Tables[0].Rows[0]["AddUserID"].ToString();
                M_ChargeMode.AddTime = DateTime.Parse(ds.Tables[0].Rows[0]["AddTime"].ToString());
                M_ChargeMode.DelUserID = ds.Tables[0].Rows[0]["DelUserID"].ToString();
                M_ChargeMode.IsDelete = ds.Tables[0].Rows[0]["IsDelete"].ToString();
                #endregion
                // Saves the filled model; "true" is set only if this call returns without
                // throwing.
                B_ChargeMode.Update(M_ChargeMode);
                re = "true";
            }
            catch
            {
                re = "修改失败";

            }
            return re;
        }
        #endregion

        /// <summary>
        /// Reads the current user's rows from Tb_Pm_LeaveOffice_Statistics_Temp ordered by sort and
        /// passes them to the tree builder with Sort, Name and ParentDepCode, root code "0001", the
        /// listed output columns and state "closed"; this is the same call
        /// GetLeaveOffice_StatisticsStart makes.
        /// </summary>
        public string GetLeaveOffice_StatisticsDate(DataRow Row)
        {
            DbHelperSQLP PTemplet = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataTable dt = PTemplet.Query("SELECT  * FROM Tb_Pm_LeaveOffice_Statistics_Temp WHERE createUser='" + Bp.LoginUserCode.ToString().Replace("'", "''") + "' order by sort  ").Tables[0];

           

            EasyUiTree m_Tree = new EasyUiTree();

            string TreeJson = m_Tree.GetStateTreeJsonByTable_Ex(dt, "Sort", "Name", "ParentDepCode", "0001", "Sort,Name,ParentDepCode,RoleName,PersonNum,RealNum,LostNum,LostPoint,rzrs1,lzrs1,lzv1,qmzzrs1,rzrs2,lzrs2,lzv2,qmzzrs2,rzrs3,lzrs3,lzv3,qmzzrs3,rzrs4,lzrs4,lzv4,qmzzrs4,rzrs5,lzrs5,lzv5,qmzzrs5,rzrs6,lzrs6,lzv6,qmzzrs6,rzrs7,lzrs7,lzv7,qmzzrs7,rzrs8,lzrs8,lzv8,qmzzrs8,rzrs9,lzrs9,lzv9,qmzzrs9,rzrs10,lzrs10,lzv10,qmzzrs10,rzrs11,lzrs11,lzv11,qmzzrs11,rzrs12,lzrs12,lzv12,qmzzrs12,rzrstotal,lzrstotal,lzvtotal,qmzzrstotal", "closed");


            return TreeJson;
        }

        public string GetLeaveOffice_StatisticsRateStart(DataRow rows)
        {
            // Sets IsDelete = 1 on this user's earlier tasks with this name; the progress query
            // only reads rows where IsDelete is 2, so these rows drop out of it.
            string strsql = string.Format(" update  Tb_Task  set\r\n                                                 IsDelete = 1\r\n                                                 WHERE UserCode = '{0}' AND TaskName = '人员流失统计'", (Bp.LoginUserCode ?? "").Replace("'", "''"));

            DbHelperSQLP PTemplet = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            PTemplet.Query(strsql);


            // Builds the procedure call as text for the job queue: each input value has its quotes
            // doubled, while LoginRoles has quotes removed instead.
            string execsql = "exec .dbo.Proc_Tb_Pm_LeaveOffice_Statistics @LoginCorpID='" + (Bp.LoginCorpID ?? "").Replace("'", "''") + "', @SortDepCode = '" + rows["TrainDepIDList"].ToString().Replace("'", "''") + "',@UserRoleCode='" + Bp.LoginRoles.Replace("'", "").ToString() + "',@RoleCode='" + rows["RoleCode"].ToString().Replace("'", "''") + "',@tjfs='" + rows["tjfs"].ToString().Replace("'", "''") + "',@Year='" + rows["Year"].ToString().Replace("'", "''") + "',@createUser='" + (Bp.LoginUserCode ?? "").Replace("'", "''") + "'";
            // The next line turns every single quote into "*9*", so text that already holds that
            // marker could not be told apart from an encoded quote; in that case nothing is queued
            // and an empty string is returned.
            if (execsql.Contains("*9*"))
            {
                return "";
            }
            execsql = execsql.Replace("'", "*9*");
            // The user code and corporation ID are passed both as parameters here and inside the
            // encoded call text.
            SqlParameter[] param = { 
                                       new SqlParameter("@UserCode",SqlDbType.NVarChar,36),
                                       new SqlParameter ("@ReportName",SqlDbType.NVarChar,36),
                                       new SqlParameter("@ExecuteSQL",SqlDbType.NVarChar,3999),
                                       new SqlParameter("@CorpID",SqlDbType.NVarChar,39)
                                   };
            param[0].Value = Bp.LoginUserCode;
            param[1].Value = "人员流失统计";
            param[2].Value = execsql;
            param[3].Value = Bp.LoginCorpID;

            DbHelperSQLP PTemplet1 = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Queues the encoded call under the task name "人员流失统计"; the method returns an empty
            // string whether or not the procedure succeeds.
            PTemplet1.RunProcedure("Proc_EqJob_Begin", param, "RetDataSet");
            return "";
        }

        string GetLeaveOffice_StatisticsProgress(DataRow rows)
        {
            DbHelperSQLP PTemplet = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Progress is curr/Amount*100 at two decimals, e.g. curr 30 and Amount 120 give 25.00;
            // when there is no task row with IsDelete 2, the JSON comes from an empty table.
            DataTable dt = PTemplet.Query("SELECT  CONVERT(decimal(18,2),(CONVERT(decimal(18,2),curr)/CONVERT(decimal(18,2), Amount))*100) AS Curr FROM Tb_Task WHERE UserCode='" + Bp.LoginUserCode.ToString().Replace("'", "''") + "' AND TaskName='人员流失统计' and isnull(IsDelete,0)=2 ").Tables[0];
            string TreeJson = JSONHelper.FromDataTable(dt);
            return TreeJson;
        }

        /// <summary>
        /// Runs the statistics procedure synchronously instead of through the job queue; only the
        /// "机构" mode produces output, and every other tjfs value returns an empty string.
        /// </summary>
        public string GetLeaveOffice_StatisticsStart(DataRow rows)
        {

            EasyUiTree m_Tree = new EasyUiTree();
            string TreeJson = "";
            if (rows["tjfs"].ToString() == "机构")
            {
                // These parameters match the arguments in the queued call text, but the values are
                // passed raw with no quote doubling, except LoginRoles, which still has its quotes
                // removed.
                SqlParameter[] prams = {  
                                         new SqlParameter("@LoginCorpID",SqlDbType.NVarChar,36),
                                       new SqlParameter("@SortDepCode",SqlDbType.NVarChar,36),
                                       new SqlParameter ("@UserRoleCode",SqlDbType.NVarChar,3999),
                                       new SqlParameter("@RoleCode",SqlDbType.NVarChar,399),
                                       new SqlParameter("@tjfs",SqlDbType.NVarChar,36),
                                       new SqlParameter("@Year",SqlDbType.NVarChar,36)
                                   };
                prams[0].Value = Bp.LoginCorpID;
                prams[1].Value = rows["TrainDepIDList"].ToString();
                prams[2].Value = Bp.LoginRoles.Replace("'", "").ToString();
                prams[3].Value = rows["RoleCode"].ToString();
                prams[4].Value = rows["tjfs"].ToString();
                prams[5].Value = rows["Year"].ToString();
                DbHelperSQLP PTemplet = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                DataTable dt = PTemplet.RunProcedure("Proc_Tb_Pm_LeaveOffice_Statistics", prams, "RetDataSet").Tables[0];
                // The procedure's rows are re-sorted by Sort ascending through a DataView and
                // copied into a new table before the tree is built, matching the "order by sort"
                // used when reading the temp table.
                DataView dv = dt.DefaultView;
                dv.Sort = " Sort asc ";
                dt = dv.ToTable();
                TreeJson = m_Tree.GetStateTreeJsonByTable_Ex(dt, "Sort", "Name", "ParentDepCode", "0001", "Sort,Name,ParentDepCode,RoleName,PersonNum,RealNum,LostNum,LostPoint,rzrs1,lzrs1,lzv1,qmzzrs1,rzrs2,lzrs2,lzv2,qmzzrs2,rzrs3,lzrs3,lzv3,qmzzrs3,rzrs4,lzrs4,lzv4,qmzzrs4,rzrs5,lzrs5,lzv5,qmzzrs5,rzrs6,lzrs6,lzv6,qmzzrs6,rzrs7,lzrs7,lzv7,qmzzrs7,rzrs8,lzrs8,lzv8,qmzzrs8,rzrs9,lzrs9,lzv9,qmzzrs9,rzrs10,lzrs10,lzv10,qmzzrs10,rzrs11,lzrs11,lzv11,qmzzrs11,rzrs12,lzrs12,lzv12,qmzzrs12,rzrstotal,lzrstotal,lzvtotal,qmzzrstotal", "closed");
            }
            return TreeJson;
        }
    }
}
