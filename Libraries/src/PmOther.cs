/*
 * Maintains a person's 'other information' records in Tb_Pm_OtherInfo through Bll_Tb_Pm_OtherInfo.
 * Save and Del both return "false" without writing when the owning person record's IsLock is '已锁定'
 * or when BaseFun.CheckIsCanOperate rejects the login roles for code "1001"; otherwise Save adds
 * or updates by Id and Del deletes. Select pages one person's records through the stored procedure
 * Proc_System_TurnPage and formats them for an EasyUI grid. The workflow hooks return empty
 * strings.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using ELBELIA.DBUtility;
using BusinessRule;
using ELBELIA.BLL.Pm;
using ELBELIA.Model.Pm;
using Newtonsoft.Json;

namespace Libraries
{
    /// <summary>
    /// 其他信息
    /// </summary>
    public class PmOther : BussFlowForm
    {
        /// <summary>
        /// Overwritten by each Save or Del call, so the instance holds the last record handled.
        /// </summary>
        private Tb_Pm_OtherInfo M_Model = new Tb_Pm_OtherInfo();
        private Bll_Tb_Pm_OtherInfo B_Bll = new Bll_Tb_Pm_OtherInfo();
        private BasePage Bp = new BasePage();
        public PmOther()
        {
        }

        public override string View()
        {
            return "View/qtdetail.htm";
        }

        public override string Save(DataRow Row)
        {

            BasePage bp = new BasePage();
            Tb_Pm_PersonList p = new Tb_Pm_PersonList();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList pbll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList();
            p = pbll.GetModel(Row["Pid"].ToString());
            // The lock check runs before the role check, and both return before the model is built
            // or any write happens; Row must carry a Pid column.
            if (p.IsLock == "已锁定")
            {
                return "false";
            }
            // CheckIsCanOperate answers with a string, compared here against "false".
            if (BaseFun.CheckIsCanOperate(bp.LoginRoles.ToString(), "1001") == "false")
            {
                //只有人力资源员角色才可以编辑

                return "false";
            }

            this.M_Model = BaseModel<Tb_Pm_OtherInfo>.ToModel(Row);

            // Double quotes in AttachFile become single quotes before the record is stored.
            this.M_Model.AttachFile = this.M_Model.AttachFile.Replace("\"", "'");
            // Existence is checked on the row's Id column to choose Update or Add.
            if (this.B_Bll.Exists(Row["Id"].ToString()))
            {
                this.B_Bll.Update(M_Model);
            }
            else
            {
                this.B_Bll.Add(M_Model);
            }
            return "true";
        }

        public override string Edit(string Id)
        {

            // The filter is built as literal SQL text with single quotes doubled, so an Id of a'b
            // becomes Id='a''b'; a null Id filters on Id=''.
            return JSONHelper.FromDataTable(this.B_Bll.GetList("Id='" + (Id ?? "").Replace("'", "''") + "'").Tables[0]);
        }

        public override string Del(string Id)
        {

            // Del loads the record first to find its Pid; the lock and role checks then mirror
            // Save.
            this.M_Model = this.B_Bll.GetModel(Id);
            Tb_Pm_PersonList p = new Tb_Pm_PersonList();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList pbll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList();
            p = pbll.GetModel(M_Model.Pid.ToString());
            if (p.IsLock == "已锁定")
            {
                return "false";
            }
            if (BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), "1001") == "false")
            {
                return "false";
            }
            this.B_Bll.Delete(Id);
            return "true";
        }

        public override string Select(DataRow Row)
        {

            return this.GetList(Row);

        }

        public override string DataRequest(DataRow Row)
        {
            string str = "";
            return str;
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
            string str = "";
            return str;
        }
        public string GetList(DataRow Row)
        {
            int PageCount, Counts;

            // The condition is appended after WHERE 1=1 in the paging query, so it must start with
            // AND; it limits rows to the Pid and treats a NULL IsDelete as not deleted.
            string StrStrCondition = " AND Pid='" + Row["Pid"].ToString().Replace("'", "''") + "' AND ISNULL(IsDelete,0)=0";
            // page and rows come from the grid request and results sort on Name with Sort 0;
            // PageCount and Counts are filled but only the DataSet reaches the JSON.
            DataSet ds = this.GetList(out PageCount, out Counts, StrStrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Name", 0);
            string js = JSONHelper.ToEasyUiGrid(ds);
            return js;
        }
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Sets the static BusinessRule.DbHelperSQL.ConnectionString from Bp.LoginSQLConnStr,
            // which is shared state for every user of that class; the query below goes through
            // DbHelperSQLP on PubConstant.PrivateConnectionString.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // Values are assigned by index below and the two output parameters are read back by
            // index after the call, so the order of this array must match those indexes.
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@FldName", SqlDbType.VarChar, 255), new SqlParameter("@PageSize", SqlDbType.Int, 4), new SqlParameter("@PageIndex", SqlDbType.Int, 4), new SqlParameter("@FldSort", SqlDbType.VarChar, 1000), new SqlParameter("@Sort", SqlDbType.Int, 4), new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000), new SqlParameter("@Id", SqlDbType.VarChar, 50), new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null), new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null) };

            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The whole SELECT text goes to the procedure as @StrCondition with Id as the key
            // field, so paging and counting happen in the database.
            parameters[5].Value = "SELECT * FROM Tb_Pm_OtherInfo WHERE 1=1 " + StrCondition;
            parameters[6].Value = "Id";
            DbHelperSQLP DbHelperSQLP = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = DbHelperSQLP.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }
    }
}
