/*
 * Builds one lease contract change record from the page's hidden and text inputs, and either
 * inserts it or updates it. It then queues a client script that reports success and closes the
 * dialog.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BusinessRule;
using DBComTables.TELTEVIA;

namespace M_Main.RentalNew
{
    /// <summary>
    /// 租赁合同变更的保存(ContractChangeManage、ContractChangeManageNew 的保存、修改、提交)：
    /// 变更记录写入 Tb_HSPR_LeaseContractChange，变更后的单价清单(hiDGridCont 的 JSON)存入 ChangeDetail。
    /// </summary>
    internal static class ContractChangeSave
    {
        /// <summary>
        /// 新增(ChangeID 为空)或修改一条变更记录；IsAudit 为 1 表示已提交审核
        /// </summary>
        public static void Save(Page page, string SQLConnStr, string CommID, HtmlInputHidden hiID, HtmlInputHidden hiOriginalContID,
            HtmlInputHidden OriginalCustID, HtmlInputHidden NewCustID, HtmlInputText ChangeDate, HtmlInputHidden ChangeManCode,
            HtmlInputHidden hiDGridCont, int IsAudit)
        {
            TbHSPRLeaseContractChange Item = new TbHSPRLeaseContractChange();
            Item.ChangeID = AppGlobal.StrToLong(hiID.Value);
            Item.CommID = AppGlobal.StrToInt(CommID);
            Item.ContID = AppGlobal.StrToLong(hiOriginalContID.Value);
            // A nonzero new customer replaces the original one; when NewCustID is empty or 0, the
            // record keeps OriginalCustID.
            Item.CustID = AppGlobal.StrToLong(NewCustID.Value) != 0 ? AppGlobal.StrToLong(NewCustID.Value) : AppGlobal.StrToLong(OriginalCustID.Value);
            Item.ChangeDate = AppGlobal.StrDateToDate(ChangeDate.Value);
            Item.ChangeContent = "";
            Item.IsFee = 0;
            Item.ChangeDetail = hiDGridCont.Value;
            Item.AuditPer = "";
            Item.ManagePer = ChangeManCode.Value;
            Item.Memo = "";
            Item.IsDelete = "0";
            Item.IsAudit = IsAudit;
            // ChangeID 0 means a record not yet saved. After the insert, the id filled in through
            // ref is written back to hiID, so the next save from the same page updates that record
            // instead of adding another.
            if (Item.ChangeID == 0)
            {
                new VelneRo(SQLConnStr).HSPR_LeaseContractChange_Insert(ref Item);
                hiID.Value = Item.ChangeID.ToString();
            }
            else
            {
                new VelneRo(SQLConnStr).HSPR_LeaseContractChange_Update(ref Item);
            }
            // The script runs when the posted-back page loads in the browser.
            page.ClientScript.RegisterStartupScript(page.GetType(), "onSave",
                "<script language=\"javascript\" >HDialog.Info('保存成功');HDialog.Close('1');</script>");
        }
    }
}
