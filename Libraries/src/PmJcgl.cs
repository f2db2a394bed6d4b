/*
 * Handles reward and punishment records as a business-flow form on the Tb_Pm_RewardPunishment
 * table, through Dapper and DapperExtensions calls and a business-layer object. Records can be
 * located either by their Id or by their BussId column, and most methods try Id first and then
 * fall back to BussId. Save writes a record with CheckState 审核中, and Complete, Cancel and Reject
 * move it to 已审核, 审核不通过 or 已驳回. Listing goes through the Proc_System_TurnPage stored procedure,
 * which returns one page of rows plus page and row totals in output parameters. The M_Model field
 * is shared state: each method that loads or saves a record overwrites it.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Dapper;
using DapperExtensions;
using System.Transactions;
using Common;

namespace Libraries
{
    public class PmJcgl : BussFlowForm
    {
        /// <summary>
        /// Working model that Save, Complete, Cancel and Reject each overwrite; its value does not
        /// carry meaning between calls.
        /// </summary>
        private ELBELIA.Model.Pm.Tb_Pm_RewardPunishment M_Model = new ELBELIA.Model.Pm.Tb_Pm_RewardPunishment();
        private ELBELIA.BLL.Pm.Bll_Tb_Pm_RewardPunishment B_Bll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_RewardPunishment();
        private BasePage Bp = new BasePage();
        /// <summary>
        /// Returns the path of the HTML template used to render this form.
        /// </summary>
        public override string View()
        {
            return "FormView/jcgl.htm";
        }

        /// <summary>
        /// Returns the string "true" or "false" rather than a bool. The caller's roles are checked
        /// against code "1005" first, and nothing is written when that check returns "false".
        /// </summary>
        public override string Save(DataRow Row)
        {
            if (BaseFun.CheckIsCanOperate(Global_Var.LoginRoles.ToString(), "1005") == "false")
            {
                return "false";
            }
            BasePage Bpage = new BasePage();
            IDbConnection db = new SqlConnection(Bpage.LoginSQLConnStr);

            // The row is mapped onto the model, and then Id is forced to the row's BussId, so a
            // new record's primary key equals its BussId.
            M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_RewardPunishment>.ToModel(Row);
            M_Model.Id = Row["BussId"].ToString();
            // Every save, whether it inserts or updates, resets the review state to 审核中 and stamps
            // RegDate with the current time.
            M_Model.CheckState = "审核中";
            M_Model.RegDate = DateTime.Now;
            if (B_Bll.Exists(Row["BussId"].ToString()))
                db.Update<ELBELIA.Model.Pm.Tb_Pm_RewardPunishment>(M_Model);
            else
            {
                // Fallback when B_Bll.Exists does not report the value: look for an existing row
                // whose BussId column matches it.
                DataTable dt = db.ExecuteReader("SELECT * FROM Tb_Pm_RewardPunishment where BussId=@BussId", new { BussId = M_Model.Id }).ToDataSet().Tables[0];
                if (dt.Rows.Count > 0)
                {

                    // A fresh connection is created before each DapperExtensions write instead of
                    // reusing the one that ran the query.
                    db = new SqlConnection(Bpage.LoginSQLConnStr);
                    // The stored Id replaces the BussId value, so the update targets the existing
                    // row by its real key.
                    M_Model.Id = dt.Rows[0]["Id"].ToString();
                    db.Update<ELBELIA.Model.Pm.Tb_Pm_RewardPunishment>(M_Model);
                }
                else
                {
                    db = new SqlConnection(Bpage.LoginSQLConnStr);
                    // No match by either route, so a new row is inserted with Id equal to BussId.
                    db.Insert(M_Model);
                }
            }
            return "true";
        }

        /// <summary>
        /// The argument may be either an Id or a BussId. The result is the JSON of whatever rows
        /// the filter view returns, which is an empty table if neither lookup matches.
        /// </summary>
        public override string Edit(string Id)
        {
            IDbConnection db = new SqlConnection(Bp.LoginSQLConnStr);
            DataTable dt = db.ExecuteReader("SELECT * FROM View_Tb_Pm_RewardPunishment_Filter where 1=1 AND Id=@Id", new { Id = Id }).ToDataSet().Tables[0];
            if (dt.Rows.Count < 1)
            {
                db = new SqlConnection(Bp.LoginSQLConnStr);
                dt = db.ExecuteReader("SELECT * FROM View_Tb_Pm_RewardPunishment_Filter where 1=1 AND BussId=@BussId", new { BussId = Id }).ToDataSet().Tables[0];
            }
            return JSONHelper.FromDataTable(dt);

        }

        /// <summary>
        /// Deletion is handed entirely to the Proc_Pm_RewardPunishment_DelIns procedure, and "true"
        /// is returned without checking its outcome. The role check matches the one in Save.
        /// </summary>
        public override string Del(string Id)
        {
            if (BaseFun.CheckIsCanOperate(Global_Var.LoginRoles.ToString(), "1005") == "false")
            {
                return "false";
            }
            SqlParameter[] paras = new SqlParameter[]{
                                       new SqlParameter("@Id", SqlDbType.VarChar,36)};
            paras[0].Value = Id;
            new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Pm_RewardPunishment_DelIns", paras);
            return "true";
        }

        /// <summary>
        /// Pid holds a comma-separated list, and one row is added per distinct item, each under a
        /// new Guid Id. All adds run inside a single TransactionScope.
        /// </summary>
        public string AddList(ELBELIA.Model.Pm.Tb_Pm_RewardPunishment model)
        {
            string Info = "false";
            BasePage Bpage = new BasePage();
            using (TransactionScope Scope = new TransactionScope())
            {
                try
                {
                    if (!string.IsNullOrEmpty(model.Pid))
                    {
                        string[] idsList = model.Pid.Split(',');
                        string strLast = "";
                        foreach (string item in idsList)
                        {
                            // An item is skipped when its text already occurs in the accumulated
                            // string. For example, Pid "a,b,a" yields rows for a and b only.
                            if (!strLast.Contains(item))
                            {
                                model.Id = Guid.NewGuid().ToString();
                                model.Pid = item;
                                // The same model instance is reused for every add, with only Id
                                // and Pid changed between calls.
                                B_Bll.Add(model);

                                strLast += "'" + item;
                            }
                        }
                    }

                    // Complete is only reached when every add succeeded; an empty or null Pid also
                    // reaches it and returns "true" with nothing added.
                    Scope.Complete();
                    Info = "true";
                }
                catch
                {
                    Scope.Dispose();
                }
            }
            return Info;
        }

        /// <summary>
        /// Listing is delegated to the DataRow overload of GetList.
        /// </summary>
        public override string Select(DataRow Row)
        {
            return GetList(Row);
        }

        /// <summary>
        /// Returns an empty string; this form supplies no extra data here.
        /// </summary>
        public override string DataRequest(DataRow Row)
        {
            string ret = "";
            return ret;
        }

        /// <summary>
        /// Marks a record 已审核. The argument is tried as an Id first through a Dapper query, then as
        /// a BussId. The result is "true" only when a record was found and updated.
        /// </summary>
        public override string Complete(string Id)
        {
            string Info = "false";
            IDbConnection DB = new SqlConnection(Bp.LoginSQLConnStr);
            // SingleOrDefault yields null on no match, which sends control to the BussId lookup.
            // More than one matching row would throw.
            M_Model = DB.Query<ELBELIA.Model.Pm.Tb_Pm_RewardPunishment>("select * from Tb_Pm_RewardPunishment where Id=@Id", new { Id = Id }).SingleOrDefault();
            if (M_Model == null)
            {
                DB = new SqlConnection(Bp.LoginSQLConnStr);
                DataTable dt = DB.ExecuteReader("select * from Tb_Pm_RewardPunishment where BussId=@BussId", new { BussId = Id }).ToDataSet().Tables[0];
                if (dt.Rows.Count > 0)
                {
                    DB = new SqlConnection(Bp.LoginSQLConnStr);
                    M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_RewardPunishment>.ToModel(dt.Rows[0]);
                    // The Id is copied explicitly from the row so the update is keyed on the
                    // stored primary key.
                    M_Model.Id = dt.Rows[0]["Id"].ToString();
                    M_Model.CheckState = "已审核";
                    DB.Update(M_Model);
                    Info = "true";
                }
            }
            else
            {
                DB = new SqlConnection(Bp.LoginSQLConnStr);
                M_Model.CheckState = "已审核";
                DB.Update(M_Model);
                Info = "true";
            }
            return Info;
        }

        /// <summary>
        /// Same Id-then-BussId lookup as Complete, but reads and writes through B_Bll and sets
        /// 审核不通过.
        /// </summary>
        public override string Cancel(string Id)
        {
            string Info = "false";
            M_Model = B_Bll.GetModel(Id);
            if (M_Model == null)
            {
                IDbConnection DB = new SqlConnection(Bp.LoginSQLConnStr);
                DataTable dt = DB.ExecuteReader("select * from Tb_Pm_RewardPunishment where BussId=@BussId", new { BussId = Id }).ToDataSet().Tables[0];
                if (dt.Rows.Count > 0)
                {

                    M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_RewardPunishment>.ToModel(dt.Rows[0]);
                    M_Model.Id = dt.Rows[0]["Id"].ToString();
                    M_Model.CheckState = "审核不通过";
                    B_Bll.Update(M_Model);
                    Info = "true";
                }
            }
            else
            {
                M_Model.CheckState = "审核不通过";
                B_Bll.Update(M_Model);
                Info = "true";
            }
            return Info;
        }

        /// <summary>
        /// Same lookup and update pattern as Cancel, setting CheckState to 已驳回 instead.
        /// </summary>
        public override string Reject(string Id)
        {
            string Info = "false";
            M_Model = B_Bll.GetModel(Id);
            if (M_Model == null)
            {
                IDbConnection DB = new SqlConnection(Bp.LoginSQLConnStr);
                DataTable dt = DB.ExecuteReader("select * from Tb_Pm_RewardPunishment where BussId=@BussId", new { BussId = Id }).ToDataSet().Tables[0];
                if (dt.Rows.Count > 0)
                {

                    M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_RewardPunishment>.ToModel(dt.Rows[0]);
                    M_Model.Id = dt.Rows[0]["Id"].ToString();
                    M_Model.CheckState = "已驳回";
                    B_Bll.Update(M_Model);
                    Info = "true";
                }
            }
            else
            {
                M_Model.CheckState = "已驳回";
                B_Bll.Update(M_Model);
                Info = "true";
            }
            return Info;
        }

        /// <summary>
        /// Lists records for the Pid in the request row, excluding rows whose IsDelete is 1; a NULL
        /// IsDelete counts as 0. Paging comes from the row's "page" and "rows" fields, and results
        /// are sorted by CheckDate with Sort value 1.
        /// </summary>
        public string GetList(DataRow Row)
        {
            int PageCount;
            int Counts;
            //条件 
            string StrCondition = " AND Pid='" + AppGlobal.CutSqlStr(AppGlobal.ChkStr(Row["Pid"].ToString())) + "' AND ISNULL(IsDelete,0)=0";

            DataSet ds = GetList(out PageCount, out Counts, StrCondition,
             Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CheckDate", 1);
            // The page DataSet is turned into grid JSON for the client.
            string ret = JSONHelper.ToEasyUiGrid(ds);
            return ret;
        }

        /// <summary>
        /// Pages over View_Tb_Pm_RewardPunishment_Filter with all columns, keyed on Id. The
        /// condition must begin with " AND", because it is appended after "WHERE 1=1".
        /// </summary>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {

            // Assigns the static DbHelperSQL connection string before the call; this is
            // process-wide state, not local to this form.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] paras = new SqlParameter[]{
                new SqlParameter("@FldName", SqlDbType.VarChar,255),
                new SqlParameter("@PageSize", SqlDbType.Int),
                new SqlParameter("@PageIndex", SqlDbType.Int),
                new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
                new SqlParameter("@Sort", SqlDbType.Int),
                new SqlParameter("@StrCondition", SqlDbType.VarChar,8000),
                new SqlParameter("@Id", SqlDbType.VarChar,50),//这里用到了Proc_System_TurnPage存储。
                new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                };
            // "*" selects every column of the view for the page.
            paras[0].Value = "*";
            paras[1].Value = PageSize;
            paras[2].Value = PageIndex;
            paras[3].Value = SortField;
            paras[4].Value = Sort;
            paras[5].Value = "SELECT * FROM View_Tb_Pm_RewardPunishment_Filter WHERE 1=1 " + StrCondition;
            paras[6].Value = "Id";
            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", paras, "RetDataSet");
            // The output parameters are only filled once RunProcedure has returned, so they must
            // be read after it.
            PageCount = Convert.ToInt32(paras[7].Value);
            Counts = Convert.ToInt32(paras[8].Value);
            return ds;
        }

        private DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string strFile, string SQLParaKey)
        {

            SqlParameter[] paras = new SqlParameter[]{
                new SqlParameter("@FldName", SqlDbType.VarChar,255),
                new SqlParameter("@PageSize", SqlDbType.Int),
                new SqlParameter("@PageIndex", SqlDbType.Int),
                new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
                new SqlParameter("@Sort", SqlDbType.Int),
                new SqlParameter("@StrCondition", SqlDbType.VarChar,8000),
                new SqlParameter("@Id", SqlDbType.VarChar,50),
                new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                };
            paras[0].Value = strFile;
            paras[1].Value = PageSize;
            paras[2].Value = PageIndex;
            paras[3].Value = SortField;
            paras[4].Value = Sort;
            paras[5].Value = "SELECT " + strFile + " FROM "
                         + SQLView + " WHERE 1=1 " + StrCondition;
            paras[6].Value = SQLParaKey;
            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", paras, "RetDataSet");
            PageCount = Convert.ToInt32(paras[7].Value);
            Counts = Convert.ToInt32(paras[8].Value);
            return ds;
        }

    }
}
