/*
 * Tracks the approval of borrow records for the workflow. Each callback creates its own
 * Bll_Tb_CM_BorrowManager, loads the record by Id, writes the new status into State and saves it.
 * No fields are kept, so nothing carries over between calls. Start, Complete, CheckNoPass and
 * Reject return "true", while CheckPass returns an empty string.
 */
using ELBELIA.BLL.Cost;
using ELBELIA.Model.Cost;

namespace Libraries
{
    public class CsCostBorrowCellBack : OACallBack
    {
        /// <summary>
        /// 回调-审核开始
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Start(string Id)
        {
            Tb_CM_BorrowManager Model = new Tb_CM_BorrowManager();
            Bll_Tb_CM_BorrowManager bll = new Bll_Tb_CM_BorrowManager();
            Model = bll.GetModel(Id.ToString());

            // If no record is found, the database is left untouched, but the caller still receives
            // "true".
            if (Model != null)
            {
                Model.State = "审核中";
                bll.Update(Model);
            }
            return "true";
        }

        /// <summary>
        /// 回调-审核通过
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string CheckPass(string Id)
        {
            // Passing a single review step changes no record here. The status becomes reviewed
            // only when Complete runs.
            return "";
        }

        /// <summary>
        /// 回调-审核结束
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            Tb_CM_BorrowManager Model = new Tb_CM_BorrowManager();
            Bll_Tb_CM_BorrowManager bll = new Bll_Tb_CM_BorrowManager();
            Model = bll.GetModel(Id.ToString());
            Model.State = "已审核";
             bll.Update(Model);
            return "true";
        }

        /// <summary>
        /// 回调-审核不通过
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string CheckNoPass(string Id)
        {
            Tb_CM_BorrowManager Model = new Tb_CM_BorrowManager();
            Bll_Tb_CM_BorrowManager bll = new Bll_Tb_CM_BorrowManager();
            Model = bll.GetModel(Id.ToString());
            Model.State = "审核不通过";

             bll.Update(Model);
            return "true";
        }

        /// <summary>
        /// 回调-驳回
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            Tb_CM_BorrowManager Model = new Tb_CM_BorrowManager();
            Bll_Tb_CM_BorrowManager bll = new Bll_Tb_CM_BorrowManager();
            Model = bll.GetModel(Id.ToString());
            // Rejection stores "已驳回" (rejected), the same text the cost plan callback uses.
            Model.State = "已驳回";
            bll.Update(Model);
            return "true";
        }

    }
}
