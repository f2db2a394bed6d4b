/*
 * Approval-workflow callbacks for an equipment change request. Each of the four overrides loads
 * the change record by the given Id, writes a fixed status text into ChangeStatue, saves it and
 * returns the string "true". Only the approval path goes further: it copies the request's
 * ChangeType onto the linked equipment record as that record's Statue. The record field is
 * reassigned on every call, so it holds only the record loaded last.
 */
using ELBELIA.DBUtility;
using Model;

namespace Libraries
{
    public class EquipmentChangeCallBack : OACallBack
    {
        BasePage Bp = new BasePage();
        /// <summary>
        /// Shared by all four callbacks and overwritten at the start of each one, so no record
        /// carries over from one call to the next.
        /// </summary>
        ELBELIA.Model.Eq.Tb_Eq_EquipmentChange M_EquimentChange = new ELBELIA.Model.Eq.Tb_Eq_EquipmentChange();
        ELBELIA.BLL.Eq.Bll_Tb_Eq_EquipmentChange B_EquimentChange = new ELBELIA.BLL.Eq.Bll_Tb_Eq_EquipmentChange();
       
        /// <summary>
        /// 审批不通过
        /// </summary>
        /// <param name="Id">任务ID</param>
        /// <returns></returns>
        public override string CheckNoPass(string Id)
        {
            M_EquimentChange = B_EquimentChange.GetModel(Id.ToString());
            M_EquimentChange.ChangeStatue = "审核不通过";
            B_EquimentChange.Update(M_EquimentChange);
            return "true";
        }

        /// <summary>
        /// 审批同意
        /// </summary>
        /// <param name="Id">任务ID</param>
        /// <returns></returns>
        public override string Complete(string Id)
        {

            M_EquimentChange = B_EquimentChange.GetModel(Id.ToString());
            M_EquimentChange.ChangeStatue = "审核通过";
            B_EquimentChange.Update(M_EquimentChange);
            ELBELIA.BLL.Eq.Bll_Tb_Eq_Equipment B_Equip = new ELBELIA.BLL.Eq.Bll_Tb_Eq_Equipment();
            ELBELIA.Model.Eq.Tb_Eq_Equipment M_Equip = new ELBELIA.Model.Eq.Tb_Eq_Equipment();
            // The equipment is looked up through the change record's EquipmentId after the change
            // record has already been saved as approved, so the two updates are separate writes.
            M_Equip = B_Equip.GetModel(M_EquimentChange.EquipmentId);
            M_Equip.Statue = M_EquimentChange.ChangeType;
            B_Equip.Update(M_Equip);
            return "true";

        }

        /// <summary>
        /// 审批驳回
        /// </summary>
        /// <param name="Id">任务ID</param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            M_EquimentChange = B_EquimentChange.GetModel(Id.ToString());
            M_EquimentChange.ChangeStatue = "驳回";
            B_EquimentChange.Update(M_EquimentChange);
            return "true";
        }

        /// <summary>
        /// 审批送审
        /// </summary>
        /// <param name="Id">任务ID</param>
        /// <returns></returns>
        public override string Start(string Id)
        {
            M_EquimentChange = B_EquimentChange.GetModel(Id.ToString());
            M_EquimentChange.ChangeStatue = "已送审";
            B_EquimentChange.Update(M_EquimentChange);
            return "true";
        }
    }
}
