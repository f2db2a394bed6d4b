/*
 * Moves a refund fee application through workflow states. Each callback loads the application by
 * its id with Bll_Tb_HSPR_RefundFeesApply, sets AuditingState and saves it. Start and Reject stop
 * there. Complete and CheckNoPass also stamp the login's user code and roles, then call
 * RefundSecFees_UpdateAudit once per detail row, with IsPass 1 for approval or 2 for refusal.
 * Results are reported as the strings "true" and "false".
 */
namespace Libraries
{
    using ELBELIA.BLL.HSPR;
    using ELBELIA.Model.HSPR;
    using System;
    using System.Data;

    public class RefundFeesNewSecCallBack : OACallBack
    {
        /// <summary>
        /// Supplies LoginUserCode and LoginRoles, which are written onto the application and passed
        /// to each detail audit.
        /// </summary>
        private BasePage Bp = new BasePage();

        /// <summary>
        /// 不同意
        /// </summary>
        /// <param name="Id">申请单ID</param>
        /// <returns></returns>
        public override string CheckNoPass(string Id)
        {
            // Exceptions propagate to the caller here. The header is saved before the loop, so a
            // failure on a detail row leaves the header already marked refused.
            Bll_Tb_HSPR_RefundFeesApply bll = new Bll_Tb_HSPR_RefundFeesApply();
            Tb_HSPR_RefundFeesApply model = new Tb_HSPR_RefundFeesApply();
            model = bll.GetModel(Id.ToString());
            model.AuditingState = "审核不通过";
            model.AuditUserCode = Bp.LoginUserCode;
            model.AuditUserRoles = Bp.LoginRoles;
            bll.Update(model);
            // Details are selected by the application's RFAID. Doubling single quotes keeps the id
            // inside one SQL string literal, so an id A'1 becomes 'A''1'.
            DataTable dt = bll.GetDetailList("RFAID='" + Id.Replace("'", "''") + "'").Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                long RefundID = AppGlobal.StrToLong(dr["RefundID"].ToString());
                int BusinessType = AppGlobal.StrToInt(dr["BusinessType"].ToString());
                long CommID = model.CommID;
                string Roles = Bp.LoginRoles;
                // IsPass 2 records a refusal for each detail, where Complete passes 1.
                int IsPass = 2;
                string LoginUserCode = Bp.LoginUserCode;
                bll.RefundSecFees_UpdateAudit(CommID, RefundID, BusinessType, Roles, IsPass, LoginUserCode);
            }
                return "true";
        }

        /// <summary>
        /// 同意
        /// </summary>
        /// <param name="Id">申请单ID</param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            // Any exception from loading, saving or the detail loop is caught and reported as
            // "false" instead of propagating.
            try
            {
                Bll_Tb_HSPR_RefundFeesApply bll = new Bll_Tb_HSPR_RefundFeesApply();
                Tb_HSPR_RefundFeesApply model = new Tb_HSPR_RefundFeesApply();
                model = bll.GetModel(Id.ToString());
                model.AuditingState = "已审核";
                model.AuditUserCode = Bp.LoginUserCode;
                model.AuditUserRoles = Bp.LoginRoles;
                bll.Update(model);
                DataTable dt = bll.GetDetailList("RFAID='" + Id.Replace("'", "''") + "'").Tables[0];
                foreach (DataRow dr in dt.Rows)
                {
                    long RefundID = AppGlobal.StrToLong(dr["RefundID"].ToString());
                    int BusinessType = AppGlobal.StrToInt(dr["BusinessType"].ToString());
                    long CommID = model.CommID;
                    string Roles = Bp.LoginRoles;
                    // Records approval for this detail's RefundID and BusinessType under the
                    // application's CommID.
                    int IsPass = 1;
                    string LoginUserCode = Bp.LoginUserCode;
                    bll.RefundSecFees_UpdateAudit(CommID, RefundID, BusinessType, Roles, IsPass, LoginUserCode);
                }
                return "true";
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// 驳回
        /// </summary>
        /// <param name="Id">申请单ID</param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            Bll_Tb_HSPR_RefundFeesApply bll = new Bll_Tb_HSPR_RefundFeesApply();
            Tb_HSPR_RefundFeesApply model = new Tb_HSPR_RefundFeesApply();
            model = bll.GetModel(Id.ToString());
            // Rejecting only changes the state: no auditor is recorded and the detail rows are not
            // updated.
            model.AuditingState = "已驳回";
            bll.Update(model);
            return "true";
        }

        /// <summary>
        /// 流程开始时
        /// </summary>
        /// <param name="Id">申请单ID</param>
        /// <returns></returns>
        public override string Start(string Id)
        {
            Bll_Tb_HSPR_RefundFeesApply bll = new Bll_Tb_HSPR_RefundFeesApply();
            Tb_HSPR_RefundFeesApply model = new Tb_HSPR_RefundFeesApply();
            model = bll.GetModel(Id.ToString());
            // Start alone checks for a missing application. When none is found, nothing is saved
            // and the result is still "true".
            if (model != null)
            {
                model.AuditingState = "审核中";
                bll.Update(model);
            }
            return "true";
        }
    }
}
