/*
 * Work-experience form for the business flow, storing Tb_Pm_Experience rows for the person given
 * by Pid. Save and Del run only when the person's IsLock differs from the text compared here and
 * CheckIsCanOperate does not return "false" for the login roles with code "1001". Save then
 * updates or adds the record depending on whether its Id exists. Edit returns one record as JSON,
 * Select returns one page of the person's non-deleted records, and the flow callbacks do nothing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.BLL.Pm;
using ELBELIA.Model.Pm;

namespace Libraries
{
    public class PmWork : BussFlowForm
    {
        /// <summary>
        /// Both Save and Del overwrite this field on every call.
        /// </summary>
        Tb_Pm_Experience M_Model = new Tb_Pm_Experience();
        Bll_Tb_Pm_Experience B_Bll = new Bll_Tb_Pm_Experience();

        public override string View()
        {
            return "View/gzdetail.htm";
        }

        public override string Save(DataRow Row)
        {
            BasePage bp = new BasePage();
            
            ELBELIA.Model.Pm.Tb_Pm_PersonList personMdel = new ELBELIA.Model.Pm.Tb_Pm_PersonList();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList personBLL = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList();
            personMdel = personBLL.GetModel(Row["Pid"].ToString());
            // The lock is checked before the permission; if either check fails, the method returns
            // "false" and nothing is written.
            if (personMdel.IsLock == "已锁定")
            {
                return "false";
            }
            if (BaseFun.CheckIsCanOperate(bp.LoginRoles.ToString(), "1001") == "false")
            {
                return "false";
            }      

            M_Model = BaseModel<Tb_Pm_Experience>.ToModel(Row);

            // Existence is decided by the row's Id, so a new Id adds a record and a known Id
            // overwrites that record with the row's values.
            if (B_Bll.Exists(Row["Id"].ToString()))
            {
                B_Bll.Update(M_Model);
            }
            else
            {
                B_Bll.Add(M_Model);
            }

            return "true";
        }

        public override string Edit(string Id)
        {
            // Single quotes are doubled, and a null Id becomes an empty string, which matches only
            // a record whose Id is empty.
            DataTable dt = B_Bll.GetList("Id='" + (Id ?? "").Replace("'", "''") + "'").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        public override string Del(string Id)
        {
            M_Model = B_Bll.GetModel(Id);
            Tb_Pm_PersonList personMdel = new Tb_Pm_PersonList();
            Bll_Tb_Pm_PersonList personBLL = new Bll_Tb_Pm_PersonList();
            // The record is loaded first only to reach its Pid; the person's lock state decides
            // whether the delete may run, together with the role check below.
            personMdel = personBLL.GetModel(M_Model.Pid.ToString());
            if (personMdel.IsLock == "已锁定")
            {
                return "false";
            }
            else
            {
                // This is the same "1001" role check as in Save, run after the lock check.
                if (BaseFun.CheckIsCanOperate(new BasePage().LoginRoles.ToString(), "1001") == "false")
                {
                    return "false";
                }
                B_Bll.Delete(Id);
                return "true";
            }
        }

        public override string Select(DataRow Row)
        {
            return GetList(Row);
        }

        public override string DataRequest(DataRow Row)
        {
            string Str = "";
            return Str;
        }

        /// <summary>
        /// Complete, Cancel and Reject change no data and return empty strings.
        /// </summary>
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
            string Str = "";
            return Str;
        }

        public string GetList(DataRow Row)
        {
            int PageCount;
            int Counts;
            // Rows are limited to the given Pid and to IsDelete being null or 0, then sorted by
            // StartDate with Sort 0.
            string StrCondition = " AND Pid='"+AppGlobal.ChkStr(Row["Pid"].ToString())+"' AND ISNULL(IsDelete,0)=0";
            DataSet ds = GetList(out PageCount, out Counts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StartDate", 0);
            string Str = JSONHelper.ToEasyUiGrid(ds);
            return Str;
        }

        /// <summary>
        /// Runs the Proc_System_TurnPage paging procedure over a SELECT from Tb_Pm_Experience
        /// followed by StrCondition, so StrCondition must start with " AND" because it follows
        /// "WHERE 1=1". PageCount and Counts come back through the two output parameters, which are
        /// read only after the procedure has run.
        /// </summary>
        public DataSet GetList(out int PageCount,
                                   out int Counts,
                                   string StrCondition,
                                   int PageIndex,
                                   int PageSize,
                                   string SortField,
                                   int Sort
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

            arrayParameter[0].Value = "*";
            arrayParameter[1].Value = PageSize;
            arrayParameter[2].Value = PageIndex;
            arrayParameter[3].Value = SortField;
            arrayParameter[4].Value = Sort;
            arrayParameter[5].Value = "SELECT * FROM Tb_Pm_Experience WHERE 1=1 "+StrCondition;
            // "Id" is passed as the key column name for the paging procedure, not as a record id.
            arrayParameter[6].Value = "Id";

            ELBELIA.DBUtility.DbHelperSQLP dbSqlp = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            string cmdText = "Proc_System_TurnPage";
            DataSet ds = dbSqlp.RunProcedure(cmdText, arrayParameter, "RetDataSet");

            PageCount = Convert.ToInt32(arrayParameter[7].Value);
            Counts = Convert.ToInt32(arrayParameter[8].Value);
            return ds;
        }
    }
}
