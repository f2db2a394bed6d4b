/*
 * Runs the customer-satisfaction statistics procedures, three Excel export queries and a small set
 * of System_Statist procedures. The statistics methods take a community, two incident-date bounds,
 * two finish-date bounds, a type code, the user and a class ID, and Delete keys only by community
 * and user. Query methods pass one caller-built SQLEx string and return the procedure's table, and
 * CutPage pages the statistics view. System_Statist_Insert and System_Statist_Del work by
 * StatCode, while System_Statist_IsStat looks up StatMemo and returns an IsStat flag. Every method
 * calls this.Dispose() once its call has returned.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// strCommID is an int despite its prefix and is tagged NVarChar. Only the community and
        /// user code are sent, and nothing is returned.
        /// </summary>
        public void HSPR_Incident_CustomerSatisfactionStatistics_Delete(int strCommID, string UserCode)
        {
            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_Incident_CustomerSatisfactionStatistics_Delete";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode";
            cmd.Add("CommID", strCommID, SqlDbType.NVarChar);
            cmd.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(cmd);

            this.Dispose();
        }

        /// <summary>
        /// Ins tags CommID as Int and gives IsTousu the numeric argument 30. InsUpdateFinish and
        /// InsUpdateSatisfactionFinish send the same nine values with CommID tagged NVarChar and
        /// IsTousu given 20. IsTousu falls back to its default when a caller omits it.
        /// </summary>
        public void HSPR_Incident_CustomerSatisfactionStatistics_Ins(int strCommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, int iClassID, string IsTousu = "")
        {
            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_Incident_CustomerSatisfactionStatistics_Ins";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@IsTousu";
            cmd.Add("CommID", strCommID, SqlDbType.Int);
            // The four DateTime values go through unchanged, in the order incident start, incident
            // end, finish start and finish end, matching ProcParamters.
            cmd.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            cmd.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            cmd.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            cmd.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            cmd.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
            cmd.Add("UserCode", UserCode, SqlDbType.NVarChar);
            cmd.Add("ClassID", iClassID, SqlDbType.Int);
            cmd.Add("IsTousu", IsTousu, 30);
            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// Takes the same nine arguments as Ins, in the same order, sent to the InsUpdateFinish
        /// procedure. The only other differences are the CommID type tag and the IsTousu number.
        /// </summary>
        public void HSPR_Incident_CustomerSatisfactionStatistics_InsUpdateFinish(int strCommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, int iClassID, string IsTousu = "")
        {
            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_Incident_CustomerSatisfactionStatistics_InsUpdateFinish";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@IsTousu";
            cmd.Add("CommID", strCommID, SqlDbType.NVarChar);
            cmd.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            cmd.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            cmd.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            cmd.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            cmd.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
            cmd.Add("UserCode", UserCode, SqlDbType.NVarChar);
            cmd.Add("ClassID", iClassID, SqlDbType.Int);
            cmd.Add("IsTousu", IsTousu, 20);
            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// Matches InsUpdateFinish in parameters, order and types, and only CommandText differs.
        /// </summary>
        public void HSPR_Incident_CustomerSatisfactionStatistics_InsUpdateSatisfactionFinish(int strCommID, DateTime strIncidentDate1,  DateTime strIncidentDate2,  DateTime strMainEndDate1,  DateTime strMainEndDate2, string strTypeCode, string UserCode, int iClassID, string IsTousu = "")
        {
            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_Incident_CustomerSatisfactionStatistics_InsUpdateSatisfactionFinish";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@IsTousu";
            cmd.Add("CommID",strCommID, SqlDbType.NVarChar);
            cmd.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            cmd.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            cmd.Add("MainEndDate1",strMainEndDate1, SqlDbType.DateTime);
            cmd.Add("MainEndDate2",strMainEndDate2, SqlDbType.DateTime);
            cmd.Add("TypeCode",strTypeCode, SqlDbType.NVarChar);
            cmd.Add("UserCode",UserCode, SqlDbType.NVarChar);
            cmd.Add("ClassID",iClassID, SqlDbType.Int);
            cmd.Add("IsTousu",   IsTousu, 20);
            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// Takes UserCode second, unlike the Ins methods. It sends only community, user and the
        /// four date bounds, without type code, class ID or IsTousu.
        /// </summary>
        public void HSPR_Incident_CustomerSatisfactionStatistics_Update(int strCommID, string UserCode, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2)
        {
            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_Incident_CustomerSatisfactionStatistics_Update";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2";
            cmd.Add("CommID",strCommID, SqlDbType.NVarChar);
            cmd.Add("UserCode",UserCode, SqlDbType.NVarChar);
            cmd.Add("IncidentDate1",strIncidentDate1, SqlDbType.DateTime);
            cmd.Add("IncidentDate2",strIncidentDate2, SqlDbType.DateTime);
            cmd.Add("MainEndDate1",strMainEndDate1, SqlDbType.DateTime);
            cmd.Add("MainEndDate2",strMainEndDate2, SqlDbType.DateTime);
            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 列出满意度统计分析填报范围
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_IncidentCustomerSatisfactionStatistics_Opt_Filter(string SQLEx)
        {
            // Opt_Filter and the Filter method further down carry the same summary text but call
            // different procedures. Each sends SQLEx as its only parameter, tagged NVarChar with
            // no length.
            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_IncidentCustomerSatisfactionStatistics_Opt_Filter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx";

            cmd.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Pages view_HSPR_Incident_CustomerSatisfactionStatistics_Filter by IID with MaineOrBack
        /// 0. SQLEx becomes the where text after one leading space, so "X=1" turns into " X=1".
        /// </summary>
        public DataTable HSPR_Incident_CustomerSatisfactionStatistics_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable rdt = null;
            string full_tablename = "view_HSPR_Incident_CustomerSatisfactionStatistics_Filter";
            string column = "*";
            string orderField = "IID";
            int MaineOrBack = 0;
            string where = "";
            string orderFieldPX = "IID";
            int OrderByType = 0;

            where = " ";
            where = where + SQLEx;
            // The out arguments are passed in the reverse of this method's own parameter order, so
            // Counts receives GetProcCutPages' first out value.
            rdt = GetProcCutPages(out Counts, out  pageCount, full_tablename, column, PageSize, PageNo, orderField, MaineOrBack, where, orderFieldPX, OrderByType);
            return rdt;
        }

        /// <summary>
        /// 导出excel厅服务监督员定位表
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_IncidentCoordinateSeach_Filter(string SQLEx)
        {
            // This and the two export methods below share one shape: a single NVarChar SQLEx sent
            // to a CreExcel procedure, with the resulting table returned unchanged.
            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_Incident_IncidentCoordinateSearchCreExcel";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx";

            cmd.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 导出excel受理督办传真单查询（电子督办传真单
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_IncidentReminderSeach_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_Incident_IncidentReminderSearchCreExcel";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx";

            cmd.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 导出excel受理批办监督单查询（电子批督办单
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_IncidentControlSearch_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_Incident_IncidentControlSearchCreExcel";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx";

            cmd.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 列出满意度统计分析填报范围
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_IncidentCustomerSatisfactionStatistics_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_IncidentCustomerSatisfactionStatistics_Filter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx";

            cmd.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }


        /// <summary>
        /// StatCode is a string tagged UniqueIdentifier, and the same string is the only key
        /// System_Statist_Del sends. UserCode and StatMemo use the numeric Add overload with 20 and
        /// 50.
        /// </summary>
        public void System_Statist_Insert(string StatCode, int CorpID, int CommID, string UserCode, string StatMemo)
        {
            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_System_Statist_Insert";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@StatCode,@CorpID,@CommID,@UserCode,@StatMemo";

            cmd.Add("StatCode", StatCode, SqlDbType.UniqueIdentifier);
            cmd.Add("CorpID", CorpID, SqlDbType.Int);
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("StatMemo", StatMemo, 50);



            DAccess.Excute(cmd);

            this.Dispose();
        }

        /// <summary>
        /// Sends only StatCode, the value also given to System_Statist_Insert, to the Del
        /// procedure.
        /// </summary>
        public void System_Statist_Del(string StatCode)
        {
            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_System_Statist_Del";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@StatCode";

            cmd.Add("StatCode", StatCode, SqlDbType.UniqueIdentifier);

            DAccess.Excute(cmd);

            this.Dispose();
        }


        /// <summary>
        /// Looks up by StatMemo, which is the memo System_Statist_Insert also takes, not by
        /// StatCode. rst starts at 1, so an empty result returns 1.
        /// </summary>
        public int System_Statist_IsStat(string StatMemo)
        {
            int rst = 1;
            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_System_Statist_IsStat";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@StatMemo";
            cmd.Add("StatMemo", StatMemo, 50);
            DataTable dt = DAccess.DataTable(cmd);
            // Only the first row is read, and any further rows are ignored.
            if (dt.Rows.Count > 0)
            {

                // IsStat goes through ToString and then Convert.ToInt32, so a stored 0 returns 0.
                // A DBNull becomes an empty string, which Convert.ToInt32 rejects with a
                // FormatException before dt or the instance is disposed.
                rst = Convert.ToInt32(dt.Rows[0]["IsStat"].ToString());
            }

            dt.Dispose();
            this.Dispose();
            return rst;

        }
    }
}
