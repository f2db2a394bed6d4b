/*
 * Builds the stored-procedure call description for the detail lines of a fixed-asset loss request
 * from the row held in Item. SQLParamters sets the procedure name and the parameter list for the
 * requested operation, then adds all nine column values. For Filter, GetFilterFields combines a
 * quoted InfoID condition when InfoID is non-zero with the row's SQLEx text.
 */
using DBComTables.OAPublicWork;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;

namespace RuleDataAchieve.OAPublicWork
{
    /// <summary>
    /// 【规则层】：数据表:Tb_OAPublicWork_FixedAssetsLossTableDetail（固定资产报损申请单明细）
    /// </summary>
    public class RDAOAPublicWorkFixedAssetsLossTableDetail
    {
        /// <summary>
        /// Backing field shared by Item and GetFilterFields.
        /// </summary>
        private TbOAPublicWorkFixedAssetsLossTableDetail mItem;

        public RDAOAPublicWorkFixedAssetsLossTableDetail()
        {
            Item = new TbOAPublicWorkFixedAssetsLossTableDetail();
        }

        public TbOAPublicWorkFixedAssetsLossTableDetail Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// Each call returns a new DbParamters built from Item's current values.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters para = new DbParamters();
            string _FilterFields = "";
            switch (Type)
            {
                // Insert and Update share one nine-name list that includes @InfoID and
                // @FixedAssetsLossTableID.
                case DbParamtersEnum.Insert:
                    para.CommandText = "Proc_OAPublicWork_FixedAssetsLossTableDetail_Insert";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoID,@FixedAssetsLossTableID,@PName,@Model,@Unit,@Price,@Quantity,@OriginalValue,@NetWorth";
                    break;
                case DbParamtersEnum.Update:
                    para.CommandText = "Proc_OAPublicWork_FixedAssetsLossTableDetail_Update";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoID,@FixedAssetsLossTableID,@PName,@Model,@Unit,@Price,@Quantity,@OriginalValue,@NetWorth";
                    break;
                case DbParamtersEnum.Delete:
                    para.CommandText = "Proc_OAPublicWork_FixedAssetsLossTableDetail_Delete";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoID";
                    break;
                // SQLEx is added only in this case, ahead of the column parameters.
                case DbParamtersEnum.Filter:
                    para.CommandText = "Proc_OAPublicWork_FixedAssetsLossTableDetail_Filter";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@SQLEx";
                    _FilterFields = GetFilterFields();
                    para.Add("SQLEx", _FilterFields, 1000);
                    break;
                // UpdateState configures no procedure; the result carries only the column
                // parameters.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // All nine columns are added for every Type. Price, OriginalValue and NetWorth go as
            // Decimal, Quantity and both ids as Int, and the text fields with 50.
            para.Add("InfoID", Item.InfoID, SqlDbType.Int);
            para.Add("FixedAssetsLossTableID", Item.FixedAssetsLossTableID, SqlDbType.Int);
            para.Add("PName", Item.PName, 50);
            para.Add("Model", Item.Model, 50);
            para.Add("Unit", Item.Unit, 50);
            para.Add("Price", Item.Price, SqlDbType.Decimal);
            para.Add("Quantity", Item.Quantity, SqlDbType.Int);
            para.Add("OriginalValue", Item.OriginalValue, SqlDbType.Decimal);
            para.Add("NetWorth", Item.NetWorth, SqlDbType.Decimal);
            return para;
        }

        /// <summary>
        /// 取得过滤字串
        /// </summary>
        /// <returns>过滤字串</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // Example: InfoID 3 with SQLEx " And Quantity>1" gives " And
            // Tb_OAPublicWork_FixedAssetsLossTableDetail.InfoID='3' And Quantity>1".
            if (mItem.InfoID != 0)
            {
                sb.Append(" And Tb_OAPublicWork_FixedAssetsLossTableDetail.InfoID='" + mItem.InfoID.ToString() + "'");
            }

            // A null SQLEx adds nothing; with InfoID 0 as well, the filter is an empty string.
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }

            return sb.ToString();
        }
    }
}
