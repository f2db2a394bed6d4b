/*
 * Builds stored-procedure calls for line items of a purchase-plan check from the entity in Item.
 * SQLParamters sets the procedure and parameter-name list for the operation and adds every entity
 * field, including the parent check's id. The Filter case adds one SQLEx parameter whose text
 * GetFilterFields builds from the row's own InfoId and the caller's SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace RuleDataAchieve.OAPublicWork
{
    public class RDAOAPublicWorkBuyPlanCheckDetail
    {
        /// <summary>
        /// Backing field for Item, read by GetFilterFields.
        /// </summary>
        DBComTables.OAPublicWork.TbOAPublicWorkBuyPlanCheckDetail mItem;
        public RDAOAPublicWorkBuyPlanCheckDetail()
        {
            // Keeps Item non-null from construction, so SQLParamters can read its fields at once.
            Item = new DBComTables.OAPublicWork.TbOAPublicWorkBuyPlanCheckDetail();
        }

        public DBComTables.OAPublicWork.TbOAPublicWorkBuyPlanCheckDetail Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// Returns a new DbParamters on each call, built from the current Item values.
        /// </summary>
        public KernelDev.DataAccess.DbParamters SQLParamters(RuleDataAchieve.DbParamtersEnum Type)
        {
            StringBuilder stb = new StringBuilder("");
            KernelDev.DataAccess.DbParamters dbP = new KernelDev.DataAccess.DbParamters();
            string CmdCondition = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbP.CommandText = "Proc_OAPublicWork_BuyPlanCheckDetail_Insert";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update take the same ten names, starting with @InfoId and the
                    // parent @Tb_OAPublicWork_BuyPlanCheck_InfoId.
                    dbP.ProcParamters = "@InfoId,@Tb_OAPublicWork_BuyPlanCheck_InfoId,@Num,@SubjectName,@SubjectType,@BuyPlanMoney,@HowMany,@NeedDate,@HowUse,@Mark";
                    break;
                case DbParamtersEnum.Update:
                    dbP.CommandText = "Proc_OAPublicWork_BuyPlanCheckDetail_Update";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    dbP.ProcParamters = "@InfoId,@Tb_OAPublicWork_BuyPlanCheck_InfoId,@Num,@SubjectName,@SubjectType,@BuyPlanMoney,@HowMany,@NeedDate,@HowUse,@Mark";
                    break;
                case DbParamtersEnum.Delete:
                    dbP.CommandText = "Proc_OAPublicWork_BuyPlanCheckDetail_Delete";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete is keyed by the detail's own InfoId, not by the parent id.
                    dbP.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    dbP.CommandText = "Proc_OAPublicWork_BuyPlanCheckDetail_Filter";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    dbP.ProcParamters = "@SQLEx";
                    // Only the Filter path adds SQLEx; its text is the key condition followed by
                    // Item.SQLEx.
                    CmdCondition = GetFilterFields();
                    dbP.Add("SQLEx", CmdCondition, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    // UpdateState sets no procedure; only field parameters come back.
                    break;
            }

            dbP.Add("InfoId", Item.InfoId, System.Data.SqlDbType.Int);
            // The parent id is passed as Int alongside the row's own InfoId; GetFilterFields
            // builds no condition on it, so filtering by parent has to come through SQLEx.
            dbP.Add("Tb_OAPublicWork_BuyPlanCheck_InfoId", Item.Tb_OAPublicWork_BuyPlanCheck_InfoId, System.Data.SqlDbType.Int);
            dbP.Add("Num", Item.Num, System.Data.SqlDbType.Int);
            dbP.Add("SubjectName", Item.SubjectName, 200);
            dbP.Add("SubjectType", Item.SubjectType, 50);
            dbP.Add("BuyPlanMoney", Item.BuyPlanMoney, System.Data.SqlDbType.Decimal);
            dbP.Add("HowMany", Item.HowMany, System.Data.SqlDbType.Int);
            dbP.Add("NeedDate", Item.NeedDate, System.Data.SqlDbType.DateTime);
            dbP.Add("HowUse", Item.HowUse, 100);
            dbP.Add("Mark", Item.Mark, 100);
            return dbP;
        }

        private string GetFilterFields()
        {
            StringBuilder stb = new StringBuilder("");

            // Condition on the detail table's InfoId, added only for a nonzero id; InfoId 12
            // yields " And Tb_OAPublicWork_BuyPlanCheckDetail.InfoId='12'".
            if (mItem.InfoId != 0)
            {
                stb.Append(" And Tb_OAPublicWork_BuyPlanCheckDetail.InfoId='" + mItem.InfoId.ToString() + "'");
            }

            // Caller text follows the key condition with no separator; a null SQLEx adds nothing,
            // so InfoId 0 with a null SQLEx gives an empty filter.
            if (mItem.SQLEx != null)
            {
                stb.Append(mItem.SQLEx.ToString());
            }

            return stb.ToString();
        }
    }
}
