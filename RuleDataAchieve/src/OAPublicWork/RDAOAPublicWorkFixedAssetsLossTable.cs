/*
 * Turns a fixed-asset loss request row, held in Item, into a stored-procedure call description for
 * insert, update, delete or filter. SQLParamters sets the procedure name and the parameter list,
 * then adds all eleven column values from Item regardless of the operation. For Filter,
 * GetFilterFields builds SQLEx from a quoted InfoID condition when InfoID is non-zero, followed by
 * the row's SQLEx text. The key is spelled InfoID in the parameter names, the lists and the
 * filter.
 */
using DBComTables.OAPublicWork;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;

namespace RuleDataAchieve.OAPublicWork
{
    /// <summary>
    /// 【规则层】：数据表:Tb_OAPublicWork_FixedAssetsLossTable（固定资产报损申请单）
    /// </summary>
    public class RDAOAPublicWorkFixedAssetsLossTable
    {
        /// <summary>
        /// Backing field shared by Item and GetFilterFields.
        /// </summary>
        private TbOAPublicWorkFixedAssetsLossTable mItem;

        public RDAOAPublicWorkFixedAssetsLossTable()
        {
            Item = new TbOAPublicWorkFixedAssetsLossTable();
        }

        public TbOAPublicWorkFixedAssetsLossTable Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// Reads Item directly, so a null Item throws when the columns are added.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters para = new DbParamters();
            string _FilterFields = "";
            switch (Type)
            {
                // Insert and Update share the same eleven-name list, including @InfoID.
                case DbParamtersEnum.Insert:
                    para.CommandText = "Proc_OAPublicWork_FixedAssetsLossTable_Insert";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoID,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@LossUserName,@LossAssets,@LossDepart,@LossDate,@LossMark,@WorkStartDate,@DocumentUrl,@LossMoney";
                    break;
                case DbParamtersEnum.Update:
                    para.CommandText = "Proc_OAPublicWork_FixedAssetsLossTable_Update";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoID,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@LossUserName,@LossAssets,@LossDepart,@LossDate,@LossMark,@WorkStartDate,@DocumentUrl,@LossMoney";
                    break;
                case DbParamtersEnum.Delete:
                    para.CommandText = "Proc_OAPublicWork_FixedAssetsLossTable_Delete";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoID";
                    break;
                // The filter text reflects Item's values at the moment of the call.
                case DbParamtersEnum.Filter:
                    para.CommandText = "Proc_OAPublicWork_FixedAssetsLossTable_Filter";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@SQLEx";
                    _FilterFields = GetFilterFields();
                    para.Add("SQLEx", _FilterFields, 1000);
                    break;
                // UpdateState sets nothing here; only the column parameters are returned.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // All eleven columns are added for every Type. LossMark is passed as Text, DocumentUrl
            // and LossMoney as VarChar, and the two dates as DateTime.
            para.Add("InfoID", Item.InfoID, SqlDbType.Int);
            para.Add("Tb_WorkFlow_FlowSort_InfoId", Item.Tb_WorkFlow_FlowSort_InfoId, SqlDbType.Int);
            para.Add("UserCode", Item.UserCode, 20);
            para.Add("LossUserName", Item.LossUserName, 100);
            para.Add("LossAssets", Item.LossAssets, 100);
            para.Add("LossDepart", Item.LossDepart, 100);
            para.Add("LossDate", Item.LossDate, SqlDbType.DateTime);
            para.Add("LossMark", Item.LossMark, SqlDbType.Text);
            para.Add("WorkStartDate", Item.WorkStartDate, SqlDbType.DateTime);
            para.Add("DocumentUrl", Item.DocumentUrl, SqlDbType.VarChar);
            para.Add("LossMoney", Item.LossMoney, SqlDbType.VarChar);
            return para;
        }

        /// <summary>
        /// 取得过滤字串
        /// </summary>
        /// <returns>过滤字串</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // Example: InfoID 7 with SQLEx null gives " And
            // Tb_OAPublicWork_FixedAssetsLossTable.InfoID='7'"; InfoID 0 skips this clause.
            if (mItem.InfoID != 0)
            {
                sb.Append(" And Tb_OAPublicWork_FixedAssetsLossTable.InfoID='" + mItem.InfoID.ToString() + "'");
            }

            // SQLEx follows the InfoID clause; when both are absent the result is an empty string.
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }

            return sb.ToString();
        }
    }
}
