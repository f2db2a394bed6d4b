/*
 * Implements the workflow callbacks for a purchase plan. Each hook except CheckPass loads the plan
 * by Id, writes a State text for its stage, saves the plan and returns "true"; CheckPass changes
 * nothing and returns an empty string. Start also finds every purchase linked to the plan through
 * a stored procedure and appends a note to its Memo with the plan number and the current local
 * time.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using ELBELIA.DBUtility;
using ELBELIA.Model.Mt;
using ELBELIA.BLL.Mt;

namespace Libraries
{
    public class PurchasePlanCallBack : OACallBack
    {
        /// <summary>
        /// Supplies the login connection string that Start passes to GetPurchaseId.
        /// </summary>
        BasePage Bp = new BasePage();
        //审核通过
        public override string CheckPass(string Id)
        {
            return "";
        }
        //审核拒绝
        public override string CheckNoPass(string Id)
        {
            Bll_Tb_Mt_PurchasePlan bll = new Bll_Tb_Mt_PurchasePlan();
            Tb_Mt_PurchasePlan model = new Tb_Mt_PurchasePlan();
            // GetModel's result is used without a null check, so an unknown Id throws at the State
            // assignment.
            model = bll.GetModel(Id.ToString());
            model.State = "审核不通过";
            bll.Update(model);
            return "true";
        }
        //流程开始
        public override string Start(string Id)
        { 
            //维护采购的备注为计划单送审 计划单号 日期
            Bll_Tb_Mt_PurchasePlan bll = new Bll_Tb_Mt_PurchasePlan();
            Tb_Mt_PurchasePlan model = new Tb_Mt_PurchasePlan();
            model = bll.GetModel(Id.ToString());
            model.State = "审核中";
            bll.Update(model);

            Bll_Tb_Mt_Purchase pbll = new Bll_Tb_Mt_Purchase();
            Tb_Mt_Purchase pmodel = new Tb_Mt_Purchase();
            // Each linked purchase is reloaded and saved on its own, so a failure partway leaves
            // the earlier purchases already updated.
            DataTable dt = GetPurchaseId(Bp.LoginSQLConnStr,Id);
            foreach(DataRow dr in dt.Rows)
            {
                pmodel = pbll.GetModel(dr["Id"].ToString());
                // The Memo grows by one note on every start; a null Memo concatenates as empty.
                // The time is local server time in 24-hour format.
                pmodel.Memo = pmodel.Memo+ " 计划单 " + model.PlanNum + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 送审";
                pbll.Update(pmodel);
            }
           
            return "true";
        }

        public static DataTable GetPurchaseId(string LoginSQLConnStr,string PlanId)
        {
            // Sets the connection string on BusinessRule.DbHelperSQL, then runs the procedure with
            // PlanId; the first result table holds the linked purchase Ids.
            BusinessRule.DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] parameters = { 
                                                new SqlParameter("@PlanId", SqlDbType.VarChar,3999)
                                            };
            parameters[0].Value = PlanId;
            DbHelperSQLP dbp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataTable dt = dbp.RunProcedure("Proc_Mt_GetPurchaseId", parameters, "RetDataSet").Tables[0];
            return dt;
        }


        //流程完成
        public override string Complete(string Id)
        {
            Bll_Tb_Mt_PurchasePlan bll = new Bll_Tb_Mt_PurchasePlan();
            Tb_Mt_PurchasePlan model = new Tb_Mt_PurchasePlan();
            // The same load, set State, save pattern as the other hooks, here with the
            // completed-stage text.
            model = bll.GetModel(Id.ToString());
            model.State = "已审核";
            bll.Update(model);
            return "true";
        }
        //流程回退
        public override string Reject(string Id)
        {
            Bll_Tb_Mt_PurchasePlan bll = new Bll_Tb_Mt_PurchasePlan();
            Tb_Mt_PurchasePlan model = new Tb_Mt_PurchasePlan();
            // A rollback writes the not-started State text, so the plan can be submitted again
            // through Start.
            model = bll.GetModel(Id.ToString());
            model.State = "未启动";
            bll.Update(model);
            return "true";
        }
    }
}
