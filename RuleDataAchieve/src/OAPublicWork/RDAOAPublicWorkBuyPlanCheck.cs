/*
 * Builds stored-procedure calls for purchase-plan check records from the entity in Item.
 * SQLParamters picks the procedure and parameter-name list per operation and then adds every
 * entity field. For Filter it first adds one SQLEx parameter whose text GetFilterFields builds
 * from an optional key condition followed by the caller's own SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace RuleDataAchieve.OAPublicWork
{
    public class RDAOAPublicWorkBuyPlanCheck
    {
        /// <summary>
        /// Backing field for Item; GetFilterFields reads InfoId and SQLEx from it.
        /// </summary>
        DBComTables.OAPublicWork.TbOAPublicWorkBuyPlanCheck mItem;
        public RDAOAPublicWorkBuyPlanCheck()
        {
            // Starts Item non-null so SQLParamters and GetFilterFields can read it before the
            // caller sets anything.
            Item = new DBComTables.OAPublicWork.TbOAPublicWorkBuyPlanCheck();
        }

        public DBComTables.OAPublicWork.TbOAPublicWorkBuyPlanCheck Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// Each call returns a new DbParamters built from the current Item values.
        /// </summary>
        public KernelDev.DataAccess.DbParamters SQLParamters(RuleDataAchieve.DbParamtersEnum Type)
        {
            StringBuilder stb = new StringBuilder("");
            KernelDev.DataAccess.DbParamters dbP = new KernelDev.DataAccess.DbParamters();
            string CmdCondition = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbP.CommandText = "Proc_OAPublicWork_BuyPlanCheck_Insert";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Both Insert and Update name @InfoId, so the key is passed to the insert
                    // procedure as well.
                    dbP.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@Title,@DepCode,@BuyPlanDate,@BuyPlanMoney,@NeedDate,@BuyPlanReadMe,@DocumentUrl,@ReceiptID,@PlanId,@UseUser";
                    break;
                case DbParamtersEnum.Update:
                    dbP.CommandText = "Proc_OAPublicWork_BuyPlanCheck_Update";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    dbP.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@Title,@DepCode,@BuyPlanDate,@BuyPlanMoney,@NeedDate,@BuyPlanReadMe,@DocumentUrl,@ReceiptID,@PlanId,@UseUser";
                    break;
                case DbParamtersEnum.Delete:
                    dbP.CommandText = "Proc_OAPublicWork_BuyPlanCheck_Delete";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only @InfoId; the other field parameters are still added but
                    // not listed.
                    dbP.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    dbP.CommandText = "Proc_OAPublicWork_BuyPlanCheck_Filter";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    dbP.ProcParamters = "@SQLEx";
                    // The condition text comes from GetFilterFields, so it may include a key
                    // condition built from InfoId.
                    CmdCondition = GetFilterFields();
                    dbP.Add("SQLEx", CmdCondition, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    // UpdateState leaves the command unset; only field parameters are returned.
                    break;
            }

            dbP.Add("InfoId", Item.InfoId, System.Data.SqlDbType.Int);
            dbP.Add("Tb_WorkFlow_FlowSort_InfoId", Item.Tb_WorkFlow_FlowSort_InfoId, System.Data.SqlDbType.Int);
            dbP.Add("UserCode", Item.UserCode, 20);
            dbP.Add("Title", Item.Title, 100);
            dbP.Add("DepCode", Item.DepCode, 36);
            dbP.Add("BuyPlanDate", Item.BuyPlanDate, System.Data.SqlDbType.DateTime);
            dbP.Add("BuyPlanMoney", Item.BuyPlanMoney, System.Data.SqlDbType.Decimal);
            dbP.Add("NeedDate", Item.NeedDate, System.Data.SqlDbType.DateTime);
            // BuyPlanReadMe is passed as NText and DocumentUrl as VarChar, while ReceiptID, PlanId
            // and UseUser pass a number.
            dbP.Add("BuyPlanReadMe", Item.BuyPlanReadMe, System.Data.SqlDbType.NText);
            dbP.Add("DocumentUrl", Item.DocumentUrl, System.Data.SqlDbType.VarChar);
            dbP.Add("ReceiptID", Item.ReceiptID , 3999);
            dbP.Add("PlanId", Item.PlanId, 3999);
            dbP.Add("UseUser", Item.UseUser, 3999);
            return dbP;
        }

        /// <summary>
        /// Builds the filter text in a fixed order: key condition first, then the caller's SQLEx
        /// appended as is.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder stb = new StringBuilder("");

            // InfoId 0 means no key condition. Example: InfoId 5 with SQLEx null gives " And
            // Tb_OAPublicWork_BuyPlanCheck.InfoId='5'".
            if (mItem.InfoId != 0)
            {
                stb.Append(" And Tb_OAPublicWork_BuyPlanCheck.InfoId='" + mItem.InfoId.ToString() + "'");
            }


            // Appended right after the key condition with no separator added; InfoId 5 and SQLEx "
            // And UserCode='a'" give " And Tb_OAPublicWork_BuyPlanCheck.InfoId='5' And
            // UserCode='a'".
            if (mItem.SQLEx != null)
            {
                stb.Append(mItem.SQLEx.ToString());
            }

            return stb.ToString();
        }
    }
}
