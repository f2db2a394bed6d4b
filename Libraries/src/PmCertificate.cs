/*
 * Manages certificate records that belong to a person, identified by Pid. Save and Del both return
 * "false" without writing when the person's Tb_Pm_PersonList row is 已锁定 or when the logged-in
 * roles lack operation code 1001. Save updates an existing certificate or adds a new one, and only
 * when it adds one does it also set IsCertificate=1 on the person's Tb_Pm_PersonListExtend row.
 * Select pages view_pm_Certificate for one Pid through Proc_System_TurnPage and returns grid JSON,
 * and Edit returns one certificate as JSON.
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
    public class PmCertificate : BussFlowForm
    {
        ELBELIA.Model.Pm.Tb_Pm_Certificate M_Model = new ELBELIA.Model.Pm.Tb_Pm_Certificate();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_Certificate B_Bll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Certificate();
        BasePage Bp = new BasePage();
        public override string View()
        {
            return "View/zsdetail.htm";
        }
        public override string Save(DataRow Row)
        {

            BasePage bp = new BasePage();
            ELBELIA.Model.Pm.Tb_Pm_PersonList M_Model2 = new ELBELIA.Model.Pm.Tb_Pm_PersonList();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList B_Bll2 = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList();
            // The lock check runs before the permission check, and both run before any write.
            M_Model2 = B_Bll2.GetModel(Row["Pid"].ToString());
            if (M_Model2.IsLock == "已锁定")
            {
                return "false";
            }
            if (BaseFun.CheckIsCanOperate(bp.LoginRoles.ToString(), "1001") == "false")
            {
                return "false";
            }
            // Row columns are mapped onto the model by BaseModel.ToModel. AttachFile must be
            // non-null here because Replace is called on it directly.
            M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_Certificate>.ToModel(Row);
            Char Qmark = '"';
            M_Model.AttachFile = M_Model.AttachFile.Replace(Qmark.ToString(), "'");
            // Existence is decided by Row["Id"]. An update leaves the person's IsCertificate flag
            // untouched, while a newly added certificate also flags the person.
            if (B_Bll.Exists(Row["Id"].ToString()))
            {
                B_Bll.Update(M_Model);
            }
            else
            {
                B_Bll.Add(M_Model);
                // Pid is embedded as a literal with its single quotes doubled, and a null Pid
                // becomes an empty string.
                string sql = "update Tb_Pm_PersonListExtend set IsCertificate=1 where PId='" + (M_Model.Pid ?? "").Replace("'", "''") + "'";
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
            }
            return "true";

        }

        public override string Edit(string Id)
        {
            DataTable Dt = B_Bll.GetList("Id='" + (Id ?? "").Replace("'", "''") + "'").Tables[0];
            return JSONHelper.FromDataTable(Dt);
        }

        public override string Del(string Id)
        {
            // The certificate is loaded first only to learn its Pid, so that the owning person's
            // lock can be checked before deleting.
            M_Model = B_Bll.GetModel(Id);
            ELBELIA.Model.Pm.Tb_Pm_PersonList M_Model2 = new ELBELIA.Model.Pm.Tb_Pm_PersonList();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList B_Bll2 = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList();
            M_Model2 = B_Bll2.GetModel(M_Model.Pid.ToString());
            if (M_Model2.IsLock == "已锁定")
            {
                return "false";
            }
            // Roles come from the shared Bp field here, whereas Save creates its own BasePage for
            // the check.
            if (BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), "1001") == "false")
            {
                return "false";
            }
            B_Bll.Delete(Id);
            return "true";
        }

        public override string Select(DataRow Row)
        {
            return GetList(Row);
        }
        public override string Complete(string Id)
        {
            return "";
        }
        public override string Cancel(string Id)
        {
            return "";
        }
        public override string Reject(string Id)
        {
            string Json = "";
            return Json;
        }
        public string GetList(DataRow Row)
        {
            int PageCount, Counts;
            // AppGlobal.ChkStr is applied to Pid before embedding, and ISNULL(IsDelete,0)=0 keeps
            // rows whose IsDelete is NULL or 0. The request's page and rows become PageIndex and
            // PageSize, with sorting on GetDateCer and Sort 0.
            string where = " AND Pid='" + AppGlobal.ChkStr(Row["Pid"].ToString()) + "' AND ISNULL(IsDelete,0)=0";
            DataSet ds = GetList(out PageCount, out Counts, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "GetDateCer", 0);
            // JSONHelper.ToEasyUiGrid turns the page of rows into the grid JSON the caller
            // receives.
            string EasyuiJson = JSONHelper.ToEasyUiGrid(ds);
            return EasyuiJson;
        }
        public override string DataRequest(DataRow Row)
        {
            string Json = "";
            return Json;
        }
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Assigns the BusinessRule.DbHelperSQL connection string from the login connection,
            // while the query below runs through DbHelperSQLP on
            // PubConstant.PrivateConnectionString.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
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
            pars[0].Value = "*";
            pars[1].Value = PageSize;
            pars[2].Value = PageIndex;
            pars[3].Value = SortField;
            pars[4].Value = Sort;
            // StrCondition follows WHERE 1=1, so it must be empty or start with AND; "Id" in @Id
            // names the view's key column.
            pars[5].Value = "SELECT * FROM view_pm_Certificate WHERE 1=1 " + StrCondition;
            pars[6].Value = "Id";
            DbHelperSQLP SQLHelper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = SQLHelper.RunProcedure("Proc_System_TurnPage", pars, "RetDataSet");
            // Output parameters are read only after RunProcedure has run; indexes 7 and 8 follow
            // the order of pars.
            PageCount = Convert.ToInt32(pars[7].Value);
            Counts = Convert.ToInt32(pars[8].Value);
            return ds;
        }
    }
}
