/*
 * Manages the conditions attached to lease deduction settings with four operations: insert,
 * update, delete by a string IID, and filter, all through RDAHSPRLeaseDeductSettingCondition. No
 * paging or number lookup is offered for these rows.
 */
using DBComTables.TELTEVIA;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using System.Data;
using KernelDev.DataAccess;
// 租券减免条件
namespace BusinessRule
{
    public partial class VelneRo
    {

        #region 租约减免
        /// <summary>
        /// 增加
        /// </summary>
        public void HSPR_LeaseDeductSettingCondition_Base_Insert(ref TbHSPRLeaseDeductSettingCondition Item)
        {

            // Nothing is assigned to IID before the insert, so the item is sent exactly as the
            // caller built it.
            RDAHSPRLeaseDeductSettingCondition oRDA = new RDAHSPRLeaseDeductSettingCondition();
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 修改
        /// </summary>
        public void HSPR_LeaseDeductSettingCondition_Base_Update(ref TbHSPRLeaseDeductSettingCondition Item)
        {
            RDAHSPRLeaseDeductSettingCondition oRDA = new RDAHSPRLeaseDeductSettingCondition();
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void HSPR_LeaseDeductSettingCondition_Base_Delete(string IID)
        {
            RDAHSPRLeaseDeductSettingCondition oRDA = new RDAHSPRLeaseDeductSettingCondition();
            // Only IID is set on a fresh item, so the other fields keep their defaults when the
            // delete parameters are built.
            oRDA.Item.IID = IID;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable HSPR_LeaseDeductSettingCondition_Base_Filter(ref TbHSPRLeaseDeductSettingCondition Item)
        {
            RDAHSPRLeaseDeductSettingCondition oRDA = new RDAHSPRLeaseDeductSettingCondition();
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Filter);
            // The table goes back to the caller undisposed; the Dispose() call here is on this
            // object.
            DataTable dt = DAccess.DataTable(oPar);
            Dispose();
            return dt;
        }

        #endregion
    }
}
