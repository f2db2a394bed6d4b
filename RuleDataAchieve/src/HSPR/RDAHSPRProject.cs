/*
 * Builds the stored-procedure call for one HSPR project record in Item. SQLParamters selects the
 * insert, update, delete or filter procedure from the operation passed in, then attaches every
 * Item field as a typed parameter. For Filter, GetFilterFields supplies the @SQLEx condition from
 * InfoID and SQLEx. This class has no GetMaxNum case.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.ProHandover;
namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRProject
    {
        private TbHSPRProject mItem;
        public RDAHSPRProject()
        {
            Item = new TbHSPRProject();
        }
        public TbHSPRProject Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        #region Parmter SQL Object
        /// <summary>
        /// Any operation without a case, including GetMaxNum and UpdateState, gets no CommandText
        /// or ProcParamters from this method. It still receives all eight field parameters added
        /// below.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLStr = new StringBuilder("");
            DbParamters dParam = new DbParamters();
            string FilterValue = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dParam.CommandText = "Proc_HSPR_Project_Insert";
                    dParam.CommandType = System.Data.CommandType.StoredProcedure;
                    dParam.ProcParamters = "@InfoID,@UnitID,@CommID,@ProjCode,@ProjName,@Memo,@Fax,@TelPhone";
                    break;
                case DbParamtersEnum.Update:
                    dParam.CommandText = "Proc_HSPR_Project_Update";
                    dParam.CommandType = System.Data.CommandType.StoredProcedure;
                    dParam.ProcParamters = "@InfoID,@UnitID,@CommID,@ProjCode,@ProjName,@Memo,@Fax,@TelPhone";
                    break;
                case DbParamtersEnum.Delete:
                    dParam.CommandText = "Proc_HSPR_Project_Delete";
                    dParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only @InfoID, though every field is still added below.
                    dParam.ProcParamters = "@InfoID";
                    break;
                case DbParamtersEnum.Filter:
                    dParam.CommandText = "Proc_HSPR_Project_Filter";
                    dParam.CommandType = System.Data.CommandType.StoredProcedure;
                    dParam.ProcParamters = "@SQLEx";
                    FilterValue = GetFilterFields();
                    dParam.Add("SQLEx", FilterValue, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            dParam.Add("InfoID", Item.InfoID, System.Data.SqlDbType.BigInt);
            dParam.Add("UnitID", Item.UnitID, System.Data.SqlDbType.BigInt);
            dParam.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            dParam.Add("ProjCode", Item.ProjCode, 20);
            dParam.Add("ProjName", Item.ProjName, 50);
            dParam.Add("Memo", Item.Memo, 100);
            dParam.Add("Fax", Item.Fax, 20);
            dParam.Add("TelPhone", Item.TelPhone, 20);

            return dParam;
        }

        /// <summary>
        /// Adds an InfoID clause only when InfoID is non-zero, so InfoID 15 gives " And
        /// InfoID='15'". SQLEx is then appended verbatim. With InfoID 0 and SQLEx null the result
        /// is an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLStr = new StringBuilder("");

            if (mItem.InfoID != 0)
            {
                SQLStr.Append(" And InfoID='" + mItem.InfoID.ToString() + "'");
            }

            if (mItem.SQLEx != null)
            {
                SQLStr.Append(mItem.SQLEx.ToString());
            }
            return SQLStr.ToString();
        }
        #endregion
    }
}
