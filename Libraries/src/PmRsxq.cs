/*
 * Backs the staffing-demand workflow form. Save maps the posted DataRow onto a Tb_Pm_PersonDemand
 * record, inserts or updates it by BussId, and rewrites its position rows from a delimited text
 * column. Cancel, Complete and Reject reload the record and change only its CheckState. Del flags
 * the demand as deleted and drops its workflow list entry, Edit returns the row as JSON, and View
 * names the HTML page.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ELBELIA.Model.Pm;
using ELBELIA.BLL.Pm;
using ELBELIA.DBUtility;
using Newtonsoft.Json;
using Common;

namespace Libraries
{
    /// <summary>
    /// 人事需求
    /// </summary>
    public class PmRsxq : BussFlowForm
    {
        private ELBELIA.Model.Pm.Tb_Pm_PersonDemand M_Model = new ELBELIA.Model.Pm.Tb_Pm_PersonDemand();
        private ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonDemand B_Bll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonDemand();

        private ELBELIA.Model.Pm.Tb_Pm_PersonDemandVice M_ModelVice = new ELBELIA.Model.Pm.Tb_Pm_PersonDemandVice();
        private ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonDemandVice B_BllVice = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonDemandVice();

        private BasePage Bp = new BasePage();
        /// <summary>
        /// Loads the demand by id, sets CheckState to "审核不通过" and writes the whole record back;
        /// "true" is returned without inspecting Update's result.
        /// </summary>
        public override string Cancel(string Id)
        {
            M_Model = B_Bll.GetModel(Id);

            M_Model.CheckState = "审核不通过";
            B_Bll.Update(M_Model);
            return "true";
        }

        /// <summary>
        /// Same load, change and write pattern as Cancel, ending in "已审核".
        /// </summary>
        public override string Complete(string Id)
        {
            M_Model = B_Bll.GetModel(Id);
            M_Model.CheckState = "已审核";
            B_Bll.Update(M_Model);
            return "true";
        }

        public override string DataRequest(DataRow Row)
        {
            string json = "";
            return json;
        }

        /// <summary>
        /// Any exception while running the batch turns into "false"; otherwise the method returns
        /// "true".
        /// </summary>
        public override string Del(string Id)
        {
            try
            {
                // The demand row is only flagged with IsDelete = 1, while workflow list rows with
                // the same BussId are removed outright. SqlEscape turns an id such as a'b into
                // a''b, and a null id into an empty string.
                string sqlstr = "UPDATE [Tb_Pm_PersonDemand] SET IsDelete = 1 WHERE DemandID = '" + SqlEscape(Id) + "'; delete dbo.Tb_WorkFlow_BussList where BussId='" + SqlEscape(Id) + "';";
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sqlstr);
            }
            catch (Exception ex)
            {
                return "false";
            }
            return "true";

        }

        /// <summary>
        /// The filter checks only DemandID, so a demand flagged by Del is still returned.
        /// </summary>
        public override string Edit(string Id)
        {
            DataTable dt = B_Bll.GetList("DemandID='" + SqlEscape(Id) + "'").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// Sets CheckState to "驳回"; like Cancel, it reports "true" whenever no exception is thrown.
        /// </summary>
        public override string Reject(string Id)
        {
            M_Model = B_Bll.GetModel(Id);
            M_Model.CheckState = "驳回";
            B_Bll.Update(M_Model);
            return "true";
        }

        /// <summary>
        /// Nothing is written when BaseFun.CheckIsCanOperate answers "false" for the login roles
        /// and the code "1005"; that is the only path that returns "false".
        /// </summary>
        public override string Save(DataRow Row)
        {
            if (BaseFun.CheckIsCanOperate(Global_Var.LoginRoles.ToString(), "1005") == "false")
            {
                return "false";
            }
            // After ToModel builds the record, DemandID is taken from the BussId column.
            M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_PersonDemand>.ToModel(Row);
            M_Model.DemandID = Row["BussId"].ToString();
            M_Model.DepCode = Row["DepCode"].ToString();
            M_Model.DepName = Row["DepName"].ToString();
            M_Model.LoginUserCode = Bp.LoginUserCode;

            // Optional columns are read only when the posted table has them; otherwise the field
            // keeps what ToModel produced.
            if (Row.Table.Columns.Contains("RecruitmentStartDate"))
            {
                M_Model.RecruitmentStartDate = Convert.ToDateTime(Row["RecruitmentStartDate"]);
            }

            if (Row.Table.Columns.Contains("RecruitmentEndDate"))
            {
                M_Model.RecruitmentEndDate = Convert.ToDateTime(Row["RecruitmentEndDate"]);
            }

            if (Row.Table.Columns.Contains("LaborStartDate"))
            {
                M_Model.LaborStartDate = Convert.ToDateTime(Row["LaborStartDate"]);
            }

            if (Row.Table.Columns.Contains("LaborEndDate"))
            {
                M_Model.LaborEndDate = Convert.ToDateTime(Row["LaborEndDate"]);
            }

            // The round trip through the short date string drops the time of day, so a save at
            // 14:30 stores midnight of that same day.
            M_Model.LaunchDate = Convert.ToDateTime(DateTime.Now.ToShortDateString());

            if (Row.Table.Columns.Contains("InterviewAddress"))
            {
                M_Model.InterviewAddress = Row["InterviewAddress"].ToString();
            }
            if (Row.Table.Columns.Contains("Contacts"))
            {
                // An empty DataRow cell holds DBNull.Value, not null, and its ToString gives "",
                // so such a cell is stored as an empty string either way.
                M_Model.Contacts = (Row["Contacts"] != null) ? Row["Contacts"].ToString() : "";
            }
            if (Row.Table.Columns.Contains("ContactPhone"))
            {
                M_Model.ContactPhone = (Row["ContactPhone"] != null) ? Row["ContactPhone"].ToString() : "";
            }
            if (Row.Table.Columns.Contains("ContactEmail"))
            {
                M_Model.ContactEmail = (Row["ContactEmail"] != null) ? Row["ContactEmail"].ToString() : "";
            }
            if (Row.Table.Columns.Contains("Remarks"))
            {
                M_Model.Remarks = (Row["Remarks"] != null) ? Row["Remarks"].ToString() : "";
            }

            // Every save, resubmissions included, clears the delete flag and puts the demand back
            // to "审核中".
            M_Model.IsDelete = 0;
            M_Model.CheckState = "审核中";


            // Lets one method serve both the first submission (Add) and later resubmissions
            // (Update).
            if (B_Bll.Exists(Row["BussId"].ToString()))
            {
                B_Bll.Update(M_Model);
            }
            else
            {
                B_Bll.Add(M_Model);
            }

            //新增需求详情
            if (Row["PersonDemandViceTab"].ToString() != "")
            {
                // The positions saved before are replaced by the ones sent.
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql("DELETE FROM [Tb_Pm_PersonDemandVice] WHERE DemandID=@DemandID", new SqlParameter("@DemandID", M_Model.DemandID));
                // Positions are split on '|' and their fields on '~', in the order assigned below.
                // A position with fewer than 14 fields, such as "A~B", throws at the first missing
                // index. The old rows are already deleted by then, so only positions added before
                // the failing one remain.
                string[] PersonVice = Row["PersonDemandViceTab"].ToString().Split('|');
                for (int i = 0; i < PersonVice.Length;i++)
                {
                    string[] vicetab = PersonVice[i].Split('~');

                    // Fields shared with the demand row come from it; the assignments below
                    // overwrite the per-position ones.
                    M_ModelVice = BaseModel<ELBELIA.Model.Pm.Tb_Pm_PersonDemandVice>.ToModel(Row);

                    M_ModelVice.ViceID = Guid.NewGuid().ToString();
                    M_ModelVice.DemandID = M_Model.DemandID;
                    M_ModelVice.DepCode = vicetab[0];
                    M_ModelVice.DepName = vicetab[1];
                    M_ModelVice.RoleCode = vicetab[2];
                    M_ModelVice.RoleName = vicetab[3];
                    M_ModelVice.PersonNum = vicetab[4];
                    M_ModelVice.RealNum = vicetab[5];
                    M_ModelVice.LostNum = vicetab[6];
                    M_ModelVice.RecruitNumber = vicetab[7];
                    // Only Salary and ArrivalTime are converted; the head counts and Sort are
                    // stored as the raw text.
                    M_ModelVice.Salary = AppGlobal.StrToDec(vicetab[8]);
                    M_ModelVice.ArrivalTime = AppGlobal.StrToDate(vicetab[9]);
                    M_ModelVice.Duty = vicetab[10];
                    M_ModelVice.Qualifications = vicetab[11];
                    M_ModelVice.Sort = vicetab[12];
                    M_ModelVice.RecruitReason = vicetab[13];
                    M_ModelVice.IsDelete = 0;

                    B_BllVice.Add(M_ModelVice);
                }

            }

            return "true";


        }

        public override string Select(DataRow Row)
        {
            return "";
        }

        public override string View()
        {
            return "FormView/rsxq.htm";
        }

        /// <summary>
        /// Null becomes "" and each single quote is doubled, so a quote inside the value stays part
        /// of the SQL string literal.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
