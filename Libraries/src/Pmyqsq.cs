/*
 * Annual leave delay request form for the business flow. Save checks a requested delay date
 * against the configured AnnualLeaveDelayDay limit, then writes the delay fields, the flow id and
 * the pending state onto the annual leave record named by ParmId. Complete marks the record
 * audited and moves EndDate to DelayDate, and Edit returns the record found by DelayFlowId.
 * Cancel, Reject, Del, Select and DataRequest throw NotSupportedException.
 */
using ELBELIA.BLL.Pm;
using ELBELIA.Model.Pm;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Libraries
{
    public class Pmyqsq : BussFlowForm
    {

        /// <summary>
        /// Save and Complete each overwrite this field before using it.
        /// </summary>
        Bll_Tb_Pm_AnnualLeave b_AnualLeave = new Bll_Tb_Pm_AnnualLeave();
        Tb_Pm_AnnualLeave modelAnualLeave = new Tb_Pm_AnnualLeave();
        public override string Cancel(string Id)
        {
            throw new NotSupportedException();
        }

        public override string Complete(string Id)
        {
            // When GetDelayFlowModel returns null, the result stays empty and nothing is updated.
            modelAnualLeave = b_AnualLeave.GetDelayFlowModel(Id);
            string result = "";
            if (modelAnualLeave != null)
            {
                modelAnualLeave.DelayState = "已审核";
                // EndDate takes the delay date only on completion; Save stores DelayDate and
                // leaves EndDate as it is.
                modelAnualLeave.EndDate = modelAnualLeave.DelayDate;
                b_AnualLeave.Update(modelAnualLeave);
                result = "true";
            }
            return result;
        }

        public override string DataRequest(DataRow Row)
        {
            throw new NotSupportedException();
        }

        public override string Del(string Id)
        {
            throw new NotSupportedException();
        }

        public override string Edit(string Id)
        {
            string result = "";
            // An empty Id returns an empty string, while a null Id passes this check and becomes
            // an empty string in the condition.
            if (Id != "")
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" AND ISNULL(IsDelete,0)=0  ");
                strSql.Append(" AND DelayFlowId='" + (Id ?? "").Replace("'", "''") + "'");
                int PageCount;
                int Counts;
                // Page 1 with size 1 returns at most one non-deleted row for the DelayFlowId,
                // sorted by AnnualLeaveId with Sort 1.
                DataTable dt = GetList(out PageCount, out Counts, strSql.ToString(), 1, 1, "AnnualLeaveId", 1, "View_Tb_Pm_AnnualLeave_Filter", " * ", "AnnualLeaveId").Tables[0];
                result = JSONHelper.FromDataTable(dt);
            }
            return result;
        }

        public override string Reject(string Id)
        {
            throw new NotSupportedException();
        }

        public override string Save(DataRow Row)
        {
            BasePage Bp = new BasePage();
            string result = "false";
            // The row is mapped into a model only to read the requested DelayDate, DelayExplain
            // and DelayRemark; the record that is updated is the one loaded by ParmId.
            modelAnualLeave = BaseModel<ELBELIA.Model.Pm.Tb_Pm_AnnualLeave>.ToModel(Row);
            // Without a ParmId nothing is saved and the result is "false".
            if (Row["ParmId"].ToString() != "")
            {

                //年假主表
                ELBELIA.Model.Pm.Tb_Pm_AnnualLeave modelAnualLeavePara = b_AnualLeave.GetModel(Row["ParmId"].ToString());
                //获取配置文件中的年假延期天数
                DataTable dt = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Config().GetAllList().Tables[0];
                int AnnualLeaveDelayDay = 0;
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The limit comes from the first configuration row; with no rows it stays 0
                    // and the check below is skipped.
                    AnnualLeaveDelayDay = Convert.ToInt32(dt.Rows[0]["AnnualLeaveDelayDay"]);
                }
                // The check uses DelayDate minus the current EndDate in days, fractions included.
                // A DelayDate 35 days after EndDate gives 35, which exceeds a limit of 30 and
                // returns the limit message; an earlier DelayDate gives a negative value and
                // passes.
                if (AnnualLeaveDelayDay != 0)
                {
                    //获取要延期的结束日期
                    DateTime dateEnd = Convert.ToDateTime(modelAnualLeave.DelayDate);
                    //计算相差天数(要延期天数-结束时间
                    if (ExecDateDiff(dateEnd, Convert.ToDateTime(modelAnualLeavePara.EndDate)) > AnnualLeaveDelayDay)
                    {
                        return "最大延期天数" + AnnualLeaveDelayDay.ToString() + "天，你已超过限制！";
                    }
                }
                //延期截至时间
                DateTime dateTimeDelayDate1;
                // If DelayDate's text does not parse as a date, the stored DelayDate falls back to
                // the record's current EndDate.
                if (DateTime.TryParse(modelAnualLeave.DelayDate.ToString(), out dateTimeDelayDate1))
                {
                    modelAnualLeavePara.DelayDate = modelAnualLeave.DelayDate;
                }
                else
                {
                    modelAnualLeavePara.DelayDate = modelAnualLeavePara.EndDate;
                }
                modelAnualLeavePara.DelayExplain = modelAnualLeave.DelayExplain;
                modelAnualLeavePara.DelayRemark = modelAnualLeave.DelayRemark;
                // Edit later finds the record through this DelayFlowId.
                modelAnualLeavePara.DelayFlowId = Row["BussId"].ToString();
                modelAnualLeavePara.DelayOperateID = Bp.LoginUserCode;
                // The state returns to this pending text on every save; Complete replaces it with
                // the audited text.
                modelAnualLeavePara.DelayState = "未审核";
                b_AnualLeave.Update(modelAnualLeavePara);
                result = "true";
            }
            return result;
        }

        /// <summary>
        /// Returns dateBegin minus dateEnd in days as a double. For example, 36 hours gives 1.5,
        /// and the result is negative when dateBegin is earlier.
        /// </summary>
        public static double ExecDateDiff(DateTime dateBegin, DateTime dateEnd)
        {
            TimeSpan ts1 = new TimeSpan(dateBegin.Ticks);
            TimeSpan ts2 = new TimeSpan(dateEnd.Ticks);
            TimeSpan ts3 = ts1.Subtract(ts2);
            return ts3.TotalDays;//返回总天数
        }

        public override string Select(DataRow Row)
        {
            throw new NotSupportedException();
        }

        public override string View()
        {
            return "FormView/yqsq.html";
        }

        private DataSet GetList(out int PageCount,
                                   out int Counts,
                                   string StrCondition,
                                   int PageIndex,
                                   int PageSize,
                                   string SortField,
                                   int Sort,
                                   string SQLView,
                                   string strFile,
                                   string SQLParaKey
                                  )
        {
            SqlParameter[] arrayParameter = new SqlParameter[9];
            arrayParameter[0] = new SqlParameter("@FldName", SqlDbType.VarChar, 255);
            arrayParameter[1] = new SqlParameter("@PageSize", SqlDbType.Int);
            arrayParameter[2] = new SqlParameter("@PageIndex", SqlDbType.Int);
            arrayParameter[3] = new SqlParameter("@FldSort", SqlDbType.VarChar, 1000);
            arrayParameter[4] = new SqlParameter("@Sort", SqlDbType.Int);
            arrayParameter[5] = new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000);
            arrayParameter[6] = new SqlParameter("@Id", SqlDbType.VarChar, 50);
            arrayParameter[7] = new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), string.Empty, DataRowVersion.Default, null);
            arrayParameter[8] = new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), string.Empty, DataRowVersion.Default, null);

            arrayParameter[0].Value = strFile;
            arrayParameter[1].Value = PageSize;
            arrayParameter[2].Value = PageIndex;
            arrayParameter[3].Value = SortField;
            arrayParameter[4].Value = Sort;
            arrayParameter[5].Value = "SELECT " + strFile + " FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            arrayParameter[6].Value = SQLParaKey;
            ELBELIA.DBUtility.DbHelperSQLP dbSqlp = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            string cmdText = "Proc_System_TurnPage";
            DataSet ds = dbSqlp.RunProcedure(cmdText, arrayParameter, "RetDataSet");

            PageCount = Convert.ToInt32(arrayParameter[7].Value);
            Counts = Convert.ToInt32(arrayParameter[8].Value);
            return ds;
        }
    }
}
