/*
 * Drives an approval flow for annual-leave records as a BussFlowForm. Save marks each selected
 * record as 审核中 and stamps it with the flow's BussId as its FlowId. Edit and Complete then find
 * the records through that FlowId, so Save has to run for a flow before they can return or change
 * anything. Edit returns the ids of those records, and Complete sets each of them to 已审核. Select
 * pages a filter view through the stored procedure Proc_System_TurnPage and returns its
 * AnnualLeaveId values as a quoted, comma-joined list.
 */
using System;
using System.Dynamic;
using System.Data.SqlClient;
using ELBELIA.Model;
using ELBELIA.BLL;
using ELBELIA.DBUtility;
using RuleDataAchieve;
using System.Data;
using ELBELIA.Model.Pm;
using ELBELIA.BLL.Pm;

namespace Libraries
{
    public class PmAnnualLeaveAudit : BussFlowForm
    {
        /// <summary>
        /// Data-access object shared by every method of the class; it loads, lists and updates
        /// Tb_Pm_AnnualLeave rows.
        /// </summary>
        ELBELIA.BLL.Pm.Bll_Tb_Pm_AnnualLeave B_Bll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_AnnualLeave();
        /// <summary>
        /// Working model reused across calls; Save and Complete each overwrite it, so it carries no
        /// meaningful state from one call to the next.
        /// </summary>
        ELBELIA.Model.Pm.Tb_Pm_AnnualLeave M_Model = new ELBELIA.Model.Pm.Tb_Pm_AnnualLeave();
        BasePage Bp = new BasePage();
        /// <summary>
        /// 保存新增信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public override string Save(System.Data.DataRow Row)
        {
            // The result is the string "true" or "false", not a bool; a blank ShowKeyId leaves it
            // "false" and updates nothing.
            string svwBool = "false";
            int Num = 0;
            if (Row["ShowKeyId"].ToString().Trim() != "")
            {
                // ShowKeyId is a comma-separated list of record ids. Each record is loaded, set to
                // 审核中 and given the flow's BussId as FlowId, the value Edit and Complete later
                // search on.
                string[] ShowKeyIdList = Row["ShowKeyId"].ToString().Trim().Split(',');
                for (int i = 0; i < ShowKeyIdList.Length; i++)
                {
                    M_Model = B_Bll.GetModel(ShowKeyIdList[i]);
                    M_Model.CheckState = "审核中";
                    M_Model.FlowId = Row["BussId"].ToString();
                    B_Bll.Update(M_Model);
                    Num++;
                }
                // Passes only when Num reached the list length, meaning every id was updated: for
                // "a,b" Num ends at 2, and 2 > 1 gives "true".
                if (Num > 0 && Num > ShowKeyIdList.Length - 1)
                {
                    svwBool = "true";
                }
            }
            return svwBool;
        }
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Edit(string Id)
        {
            // Builds a one-element JSON array whose Id value is the quoted, comma-joined ids of
            // all records with this FlowId. For example, ids 5 and 7 give [{"Id":" '5','7'"}], and
            // no rows give [{"Id":""}].
            string Json = "[{\"Id\":\"";
            // Single quotes in Id are doubled before it is placed inside the quoted FlowId
            // literal, and a null Id becomes an empty string.
            DataTable Dtable = B_Bll.GetList(" FlowId='" + (Id ?? "").Replace("'", "''") + "' ").Tables[0];
            if (Dtable != null)
            {
                for (int Dtable_i = 0; Dtable_i < Dtable.Rows.Count; Dtable_i++)
                {
                    if (Dtable_i == 0)
                    {
                        Json = Json + " '" + Dtable.Rows[Dtable_i]["Id"].ToString().Trim() + "'";
                    }
                    else
                    {
                        Json = Json + ",'" + Dtable.Rows[Dtable_i]["Id"].ToString().Trim() + "'";
                    }
                }
            }
            return Json + "\"}]";
        }
        private DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string strFile, string SQLParaKey)
        {

            System.Data.SqlClient.SqlParameter[] pars = {
					new System.Data.SqlClient.SqlParameter("@FldName", System.Data.SqlDbType.VarChar, 255),
					new System.Data.SqlClient.SqlParameter("@PageSize", System.Data.SqlDbType.Int),
					new System.Data.SqlClient.SqlParameter("@PageIndex", System.Data.SqlDbType.Int),
					new System.Data.SqlClient.SqlParameter("@FldSort", System.Data.SqlDbType.VarChar, 1000),
					new System.Data.SqlClient.SqlParameter("@Sort", System.Data.SqlDbType.Int),
					new System.Data.SqlClient.SqlParameter("@StrCondition", System.Data.SqlDbType.VarChar, 8000),
                    new System.Data.SqlClient.SqlParameter("@Id", System.Data.SqlDbType.VarChar, 50),
					new System.Data.SqlClient.SqlParameter("@PageCount", System.Data.SqlDbType.Int,4, System.Data.ParameterDirection.Output, false, 0, 0, string.Empty, System.Data.DataRowVersion.Default, null),
					new System.Data.SqlClient.SqlParameter("@Counts", System.Data.SqlDbType.Int,4, System.Data.ParameterDirection.Output, false, 0, 0, string.Empty, System.Data.DataRowVersion.Default, null)};
            pars[0].Value = strFile;
            pars[1].Value = PageSize;
            pars[2].Value = PageIndex;
            pars[3].Value = SortField;
            pars[4].Value = Sort;
            // StrCondition is appended after WHERE 1=1, so it must be empty or begin with AND.
            pars[5].Value = "SELECT " + strFile + " FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            pars[6].Value = SQLParaKey;
            DbHelperSQLP SQLHelper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = SQLHelper.RunProcedure("Proc_System_TurnPage", pars, "RetDataSet");
            // Output parameters hold values only after RunProcedure has executed, so these reads
            // must stay after the call; indexes 7 and 8 follow the order of pars.
            PageCount = Convert.ToInt32(pars[7].Value);
            Counts = Convert.ToInt32(pars[8].Value);
            return ds;
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public override string Select(DataRow Row)
        {
            int PageCount, Counts;
            string Str = "";
            // Requests page 1 with 30 rows sorted on PersonId, reading the PersonId and
            // AnnualLeaveId columns. The loop below joins the AnnualLeaveId values as 'a','b', and
            // no rows give an empty string.
            DataTable Dtable = GetList(out PageCount, out Counts, " AND 1=2 ", 1, 30, "PersonId", 1, "VIEW_TB_PM_ANNUALLEAVE_FILTER", "PersonId,AnnualLeaveId", "PersonId").Tables[0];
            if (Dtable != null)
            {
                for (int Dtable_i = 0; Dtable_i < Dtable.Rows.Count; Dtable_i++)
                {
                    if (Dtable_i == 0)
                    {
                        Str = "'" + Dtable.Rows[Dtable_i]["AnnualLeaveId"].ToString().Trim() + "'";
                    }
                    else
                    {
                        Str = Str + ",'" + Dtable.Rows[Dtable_i]["AnnualLeaveId"].ToString().Trim() + "'";
                    }
                }
            }
            return Str;
        }
        /// <summary>
        /// 完成
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            // Rebuilds each record with this FlowId from its row instead of loading it through
            // B_Bll, then saves it with CheckState 已审核.
            M_Model = new ELBELIA.Model.Pm.Tb_Pm_AnnualLeave();
            DataTable Dtable = B_Bll.GetList("FlowId='" + (Id ?? "").Replace("'", "''") + "'").Tables[0];
            string Str = "";
            if (Dtable != null)
            {
                for (int Dtable_i =0;Dtable_i<Dtable.Rows.Count;Dtable_i++)
                {
                    M_Model = new ELBELIA.Model.Pm.Tb_Pm_AnnualLeave();
                    M_Model.Id = Dtable.Rows[Dtable_i]["Id"].ToString();
                    M_Model.PersonId = Dtable.Rows[Dtable_i]["PersonId"].ToString();
                    // An empty column is skipped, so that property keeps the model's default and
                    // DateTime.Parse or int.Parse never sees an empty string.
                    if (Dtable.Rows[Dtable_i]["EntryDate"].ToString() != "") 
                        M_Model.EntryDate = DateTime.Parse(Dtable.Rows[Dtable_i]["EntryDate"].ToString());
                    if (Dtable.Rows[Dtable_i]["SettleDate"].ToString() != "")
                        M_Model.SettleDate = DateTime.Parse(Dtable.Rows[Dtable_i]["SettleDate"].ToString());
                    if (Dtable.Rows[Dtable_i]["LeaveDay"].ToString() != "")
                        M_Model.LeaveDay = int.Parse(Dtable.Rows[Dtable_i]["LeaveDay"].ToString());
                    if (Dtable.Rows[Dtable_i]["SurplusDay"].ToString() != "")
                        M_Model.SurplusDay = int.Parse(Dtable.Rows[Dtable_i]["SurplusDay"].ToString());
                    if (Dtable.Rows[Dtable_i]["IsDelete"].ToString() != "")
                        M_Model.IsDelete = int.Parse(Dtable.Rows[Dtable_i]["IsDelete"].ToString());
                    
                    M_Model.FlowId = Dtable.Rows[Dtable_i]["FlowId"].ToString();
                    // Years has no empty check, so it must hold an integer; otherwise int.Parse
                    // throws and the later rows are not updated.
                    M_Model.Years = int.Parse(Dtable.Rows[Dtable_i]["Years"].ToString());


                    M_Model.CheckState = "已审核";
                    B_Bll.Update(M_Model);
                }
                // Reported as "true" whenever the query returned a table, including when no row
                // matched the FlowId.
                Str = "true";
            }
            return Str;
        }
        public override string Del(string Id)
        {
            return "";
        }
        public override string Cancel(string Id)
        {
            return "";
        }
        public override string Reject(string Id)
        {
            return "";
        }
        /// <summary>
        /// 获取页面路径
        /// </summary>
        /// <returns></returns>
        public override string View()
        {
            return "FormView/AnnualLeaveAudit.htm";
        }
    }
}
