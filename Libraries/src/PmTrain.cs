/*
 * Maintains training records for one person. Save and Del first load the person from
 * Tb_Pm_PersonList and return "false" when its IsLock is "已锁定", then require permission code
 * "1001" before writing through the Tb_Pm_Train business layer. Select lists that person's
 * undeleted training rows a page at a time via Proc_System_TurnPage, sorted by StartDate. The
 * workflow actions and DataRequest do nothing and return empty strings.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using Libraries;
using ELBELIA.BLL.Pm;
using ELBELIA.Model.Pm;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 培训信息表单
    /// </summary>
    public class PmTrain : BussFlowForm
    {
        

        /// <summary>
        /// Overwritten by Save and Del; holds only the latest record this instance handled.
        /// </summary>
        private Tb_Pm_Train M_Model = new Tb_Pm_Train();
        private Bll_Tb_Pm_Train B_Bll = new Bll_Tb_Pm_Train();

        public override string View()
        {
            return "View/pxdetail.htm";
        }

        //保存数据
        public override string Save(DataRow Row)
        {
            BasePage BP = new BasePage();

            Tb_Pm_PersonList M_PL = new Tb_Pm_PersonList();
            Bll_Tb_Pm_PersonList B_PL = new Bll_Tb_Pm_PersonList();
            // The lock is checked before permission, so a locked person gets "false" whatever the
            // caller's roles.
            M_PL = B_PL.GetModel(Row["Pid"].ToString());
            if (M_PL.IsLock == "已锁定")
            {
                return "false";
            }
            //检查登录角色是否可以操作该功能
            if (BaseFun.CheckIsCanOperate(BP.LoginRoles.ToString(), "1001") == "false")
            {
                return "false";
            }
            else
            {
                // The model comes straight from the row; Row["Id"] decides between Update and Add.
                M_Model = BaseModel<Tb_Pm_Train>.ToModel(Row);
                if (B_Bll.Exists(Row["Id"].ToString()))
                {
                    B_Bll.Update(M_Model); //修改
                }
                else
                {
                    B_Bll.Add(M_Model); //新增
                }
                return "true";
            }
        }

        //编辑数据
        public override string Edit(string Id)
        {
            // Serialises whatever rows the business layer returns for this Id.
            DataTable dt = B_Bll.GetList("Id='" + AppGlobal.ChkStr(Id) + "'").Tables[0];
            return Libraries.JSONHelper.FromDataTable(dt);
        }

        //删除数据
        public override string Del(string Id)
        {
            // Deletion reads the training record first to find its Pid, then applies the same lock
            // and permission checks as Save before deleting by Id.
            M_Model = B_Bll.GetModel(Id);
            Tb_Pm_PersonList M_PL = new Tb_Pm_PersonList();
            Bll_Tb_Pm_PersonList B_PL = new Bll_Tb_Pm_PersonList();
            M_PL = B_PL.GetModel(M_Model.Pid.ToString());
            if (M_PL.IsLock == "已锁定")
            {
                return "false";
            }
            if (BaseFun.CheckIsCanOperate(new BasePage().LoginRoles.ToString(), "1001") == "false")
            {
                return "false";
            }
            B_Bll.Delete(Id);
            return "true";
        }

        //查询
        public override string Select(DataRow Row)
        {
            return GetList(Row);
        }

        //DataRequest
        public override string DataRequest(DataRow Row)
        {
            // No commands are handled; the result is always empty.
            string strJson = "";
  
            return strJson;
        }

        /*--------------------------业务处理部分---------------------*/
        //完成
        public override string Complete(string Id)
        {
            // Complete, Cancel and Reject take no action for this form.
            return "";
        }
        //取消
        public override string Cancel(string Id)
        {
            return "";
        }
        //驳回
        public override string Reject(string Id)
        {
            string strJson = "";
            return strJson;
        }


        /*--------------------------jQuery EasyUI表格部分---------------------*/
        //得到jquery easy ui表格的内容
        public string GetList(DataRow Row)
        {
            // Restricts to one person's rows; ISNULL treats a NULL IsDelete as 0, so rows never
            // flagged are included.
            string strCondition = " AND Pid='" + AppGlobal.ChkStr(Row["Pid"].ToString()) + "' AND ISNULL(IsDelete,0)=0";
            int pageCount, recordCount;
            // Page and size come from the grid request; StartDate is the sort field with sort flag
            // 0.
            DataSet ds0 = GetList(out pageCount, out recordCount, strCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StartDate", 0);
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds0);
            return strJson;
        }

        //基础方法
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Same paging call as the salary submission form, but without setting the static
            // connection string; indexes 7 and 8 are the output parameters.
            SqlParameter[] Parameters = { 
                                     new SqlParameter("@FldName",SqlDbType.VarChar,255),   
                                     new SqlParameter("@PageSize",SqlDbType.Int),                                         
                                     new SqlParameter("@PageIndex",SqlDbType.Int),     
                                     new SqlParameter("@FldSort",SqlDbType.VarChar,1000),     
                                     new SqlParameter("@Sort",SqlDbType.Int) ,    
                                     new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),      
                                     new SqlParameter("@Id",SqlDbType.VarChar,50),                                        
                                     new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),  
                                     new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)};

            Parameters[0].Value = "*";
            Parameters[1].Value = PageSize;
            Parameters[2].Value = PageIndex;
            Parameters[3].Value = SortField;
            Parameters[4].Value = Sort;
            // Fragments appended after "WHERE 1=1 " must begin with " AND".
            Parameters[5].Value = "SELECT * FROM Tb_Pm_Train WHERE 1=1 "
                                   + StrCondition;
            Parameters[6].Value = "Id";
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", Parameters, "RetDataSet");
            // Output values are read only after the procedure returns.
            PageCount = Convert.ToInt32(Parameters[7].Value);
            Counts = Convert.ToInt32(Parameters[8].Value);
            return ds;
        }
    }
}
