/*
 * Handles punishment records in Tb_Pm_PunishmentManage through a review flow. Save writes the
 * record keyed by the flow's BussId with CheckState 审核中, and Complete, Cancel and Reject move it
 * to 已审核, 审核不通过 or 已驳回. Those three methods and Edit accept either the record's Id or its BussId:
 * they try Id first and fall back to the first row whose BussId matches. AddList inserts one copy
 * of a model per distinct person id inside a transaction, and Select pages the filter view for one
 * Pid as grid JSON. Save and Del require operation code 1005 in the logged-in roles.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Data.SqlClient;
using ELBELIA.Model;
using ELBELIA.BLL;
using ELBELIA.Model.Pm;
using ELBELIA.BLL.Pm;
using DBComTables;
using ELBELIA.DBUtility;
using System.Data;
using Dapper;
using DapperExtensions;
using RuleDataAchieve;
using System.Transactions;


namespace Libraries
{
    public class Pmcfgl : BussFlowForm
    {
        ELBELIA.Model.Pm.Tb_Pm_PunishmentManage M_Model = new ELBELIA.Model.Pm.Tb_Pm_PunishmentManage();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_PunishmentManage B_Bll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PunishmentManage();
        BasePage Bp = new BasePage();
        public override string View()
        {
            return "FormView/cfgl.htm";
        }
        public override string Save(DataRow Row)
        {
            // Permission is read from Common.Global_Var.LoginRoles rather than from a BasePage,
            // and a denied check returns "false" before any row is mapped.
            if (BaseFun.CheckIsCanOperate(Common.Global_Var.LoginRoles.ToString(), "1005") == "false")
            {
                return "false";
            }
            BasePage bp = new BasePage();
            System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(bp.LoginSQLConnStr);
            M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_PunishmentManage>.ToModel(Row);
            // The flow's BussId becomes the record Id, so a record first inserted here has an Id
            // equal to its BussId.
            M_Model.Id = Row["BussId"].ToString();
            M_Model.CheckState = "审核中";
            M_Model.RegDate = DateTime.Now;
            // There are three cases. A record whose Id equals BussId is updated; otherwise a
            // record whose BussId column matches is updated under its own Id; otherwise a new row
            // is inserted. Every save resets CheckState to 审核中 and RegDate to now.
            if (B_Bll.Exists(Row["BussId"].ToString()))
                conn.Update(M_Model);
            else
            {
                // When several rows share the BussId, only the first row returned is used.
                DataTable MTable = conn.ExecuteReader("SELECT * FROM Tb_Pm_PunishmentManage where BussId=@BussId", new { BussId = M_Model.Id }).ToDataSet().Tables[0];
                if (MTable.Rows.Count > 0)
                {
                    conn = new System.Data.SqlClient.SqlConnection(bp.LoginSQLConnStr);
                    M_Model.Id = MTable.Rows[0]["Id"].ToString();
                    conn.Update(M_Model);
                }
                else
                {
                    conn = new System.Data.SqlClient.SqlConnection(bp.LoginSQLConnStr);
                    conn.Insert(M_Model);
                }
            }
            return "true";
        }
        public override string Edit(string Id)
        {
            System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
            // Looks up by Id first and, when nothing matches, treats the argument as a BussId; if
            // neither lookup matches, the JSON holds no rows.
            DataTable svwTable = conn.ExecuteReader("SELECT * FROM View_Tb_Pm_PunishmentManage_Filter where 1=1 AND Id=@Id", new { Id = Id }).ToDataSet().Tables[0];
            if (svwTable.Rows.Count < 1)
            {
                conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
                svwTable = conn.ExecuteReader("SELECT * FROM View_Tb_Pm_PunishmentManage_Filter where 1=1 AND BussId=@BussId", new { BussId = Id }).ToDataSet().Tables[0];
            }
            return JSONHelper.FromDataTable(svwTable);
        }
        public override string Del(string Id)
        {
            if (BaseFun.CheckIsCanOperate(Common.Global_Var.LoginRoles.ToString(), "1005") == "false")
            {
                return "false";
            }
            // Deletion is delegated to Proc_Pm_RewardPunishment_DelIns. @Id is sized 36, the
            // length of a GUID string, and "true" is returned without reading any result from the
            // procedure.
            SqlParameter[] Pr = new SqlParameter[]{
                 new System.Data.SqlClient.SqlParameter("@Id", System.Data.SqlDbType.VarChar, 36)
            }; Pr[0].Value = Id;
            DbHelperSQLP SQLHelper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            SQLHelper.RunProcedure("Proc_Pm_RewardPunishment_DelIns", Pr);
            return "true";
        }
        public string AddList(ELBELIA.Model.Pm.Tb_Pm_PunishmentManage model)
        {
            // model.Pid may hold several comma-separated person ids. One row is added per distinct
            // id, each with a new GUID Id, and all the inserts run inside one TransactionScope.
            string Json = "false"; BasePage bp = new BasePage();
            using (TransactionScope scope = new TransactionScope())
            {
                try
                {
                    if (!string.IsNullOrEmpty(model.Pid))
                    {
                        string[] Pid = model.Pid.Split(',');
                        string s = "";
                        foreach (var pids in Pid)
                        {
                            // s records the ids added so far in the form 'a'b, and quoting both
                            // sides of the lookup prevents matches on a prefix. For "a,b,a": a is
                            // added and s becomes 'a; b is added and s becomes 'a'b; the second a
                            // is found in 'a'b' and skipped.
                            if (!((s + "'").Contains("'" + pids + "'")))
                            {
                                model.Id = System.Guid.NewGuid().ToString();
                                // The same model object is reused for every insert, so after the
                                // call model.Id and model.Pid hold the values of the last inserted
                                // row.
                                model.Pid = pids;
                                B_Bll.Add(model);
                                s = s + "'" + pids;
                            }
                        }
                    }
                    // The transaction commits only when every Add succeeded; an exception skips
                    // Complete, so the inserts roll back and "false" is returned. An empty Pid
                    // adds nothing but still returns "true".
                    scope.Complete();
                    Json = "true";
                }
                catch
                {
                    scope.Dispose();
                }
            }

            return Json;

        }
        public override string Select(DataRow Row)
        {
            return GetList(Row);
        }
        public override string DataRequest(DataRow Row)
        {
            string Json = "";
            return Json;
        }
        public override string Complete(string Id)
        {
            string Json = "false";
            System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
            // SingleOrDefault yields null when no row has this Id, which sends the lookup through
            // BussId; if that also finds nothing, the result stays "false".
            M_Model = conn.Query<Tb_Pm_PunishmentManage>("select * from Tb_Pm_PunishmentManage where Id=@Id", new { Id = Id }).SingleOrDefault();
            if (M_Model == null)
            {
                conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
                DataTable Dt = conn.ExecuteReader("select * from Tb_Pm_PunishmentManage where BussId=@BussId", new { BussId = Id }).ToDataSet().Tables[0];
                if (Dt.Rows.Count > 0)
                {
                    conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
                    // The first BussId match is reloaded by its Id to get a typed entity, which
                    // Dapper then updates with CheckState 已审核.
                    M_Model = conn.Query<Tb_Pm_PunishmentManage>("select * from Tb_Pm_PunishmentManage where Id=@Id", new { Id = Dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                    M_Model.CheckState = "已审核";
                    conn.Update(M_Model);
                    Json = "true";
                }
            }
            else
            {
                conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
                M_Model.CheckState = "已审核";
                conn.Update(M_Model);
                Json = "true";
            }
            return Json;
        }
        public override string Cancel(string Id)
        {
            string Json = "false";
            // Uses the same Id-then-BussId lookup as Complete, but through B_Bll; the record ends
            // as 审核不通过, and "false" means neither lookup matched.
            M_Model = B_Bll.GetModel(Id);
            if (M_Model == null)
            {
                DataTable Dt = B_Bll.GetList("BussId='" + (Id ?? "").Replace("'", "''") + "'").Tables[0];
                if (Dt.Rows.Count > 0)
                {
                    M_Model = B_Bll.GetModel(Dt.Rows[0]["Id"].ToString());
                    M_Model.CheckState = "审核不通过";
                    B_Bll.Update(M_Model);
                    Json = "true";
                }
            }
            else
            {
                M_Model.CheckState = "审核不通过";
                B_Bll.Update(M_Model);
                Json = "true";
            }
            return Json;
        }
        public override string Reject(string Id)
        {
            string Json = "false";
            // Uses the same lookup as Cancel; the record ends as 已驳回, and "false" means neither
            // lookup matched.
            M_Model = B_Bll.GetModel(Id);
            if (M_Model == null)
            {
                DataTable Dt = B_Bll.GetList("BussId='" + (Id ?? "").Replace("'", "''") + "'").Tables[0];
                if (Dt.Rows.Count > 0)
                {
                    M_Model = B_Bll.GetModel(Dt.Rows[0]["Id"].ToString());
                    M_Model.CheckState = "已驳回";
                    B_Bll.Update(M_Model);
                    Json = "true";
                }
            }
            else
            {
                M_Model.CheckState = "已驳回";
                B_Bll.Update(M_Model);
                Json = "true";
            }
            return Json;
        }
        public string GetList(DataRow Row)
        {
            int PageCount, Counts;
            // Lists one person's punishments, excluding rows with a nonzero IsDelete, and takes
            // page and rows from the request; the list is sorted on CheckDate with Sort 1.
            string where = " AND Pid='" + AppGlobal.ChkStr(Row["Pid"].ToString()) + "' AND ISNULL(IsDelete,0)=0";
            DataSet ds = GetList(out PageCount, out Counts, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CheckDate", 1);
            string EasyuiJson = JSONHelper.ToEasyUiGrid(ds);
            return EasyuiJson;
        }
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Sets the BusinessRule.DbHelperSQL connection string here, while the query itself
            // goes through DbHelperSQLP on PubConstant.PrivateConnectionString.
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
            // StrCondition follows WHERE 1=1, so it must be empty or start with AND.
            pars[5].Value = "SELECT * FROM View_Tb_Pm_PunishmentManage_Filter WHERE 1=1 " + StrCondition;
            pars[6].Value = "Id";
            DbHelperSQLP SQLHelper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = SQLHelper.RunProcedure("Proc_System_TurnPage", pars, "RetDataSet");
            // Output parameters are read only after RunProcedure has run.
            PageCount = Convert.ToInt32(pars[7].Value);
            Counts = Convert.ToInt32(pars[8].Value);
            return ds;
        }

    }
}
