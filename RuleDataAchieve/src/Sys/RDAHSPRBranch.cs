/*
 * Builds the stored-procedure call description for branch rows. A caller sets Item to a
 * TbHSPRBranch and calls SQLParamters with an operation kind. It gets back a DbParamters holding
 * the procedure name, its ordered parameter-name list and Item's BranchID, BranchName, CorpID and
 * IsDelete. The Filter and GetMaxNum kinds also pass an SQLEx text that GetFilterFields derives
 * from the same Item. Item must be filled before each call, and each call builds a new
 * DbParamters.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Sys;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 区域信息 RDAHSPRBranch
    /// </summary>
    public class RDAHSPRBranch
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly, so the last object assigned
        /// through Item drives both the values and the filter.
        /// </summary>
        private TbHSPRBranch mItem;
        /// <summary>
        /// constructor
        /// </summary>
        public RDAHSPRBranch()
        {
            // An empty TbHSPRBranch is assigned up front so Item is not null on a new instance.
            // Assigning null later makes SQLParamters throw a NullReferenceException on the field
            // reads.
            Item = new TbHSPRBranch();
        }
        /// <summary>
        /// TbHSPRBranch
        /// </summary>
        public DBComTables.Sys.TbHSPRBranch Item
        {
            set { mItem = value; }
            get { return (mItem); }
        }
        /// <summary>
        /// SQL parameters
        /// </summary>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder mSQlBuilder = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters mParamters = new KernelDev.DataAccess.DbParamters();
            string GetFilter = "";
            // Type chooses only the procedure name, the command type and the ProcParamters list.
            // The four field values are added after the switch in every case.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_HSPR_Branch_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@BranchID,@BranchName,@CorpID,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_HSPR_Branch_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@BranchID,@BranchName,@CorpID,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_HSPR_Branch_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names only @BranchID, but the other three fields are still added
                    // below.
                    mParamters.ProcParamters = "@BranchID";
                    break;
                case DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_HSPR_Branch_Filter";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@SQLEx";
                    // Example: BranchID 7 with SQLEx null gives GetFilter " And BranchID='7'".
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:// BranchID
                    mParamters.CommandText = "Proc_HSPR_Branch_GetMaxNum";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum names @CorpID ahead of @SQLEx. CorpID comes from the Add below, so
                    // the company is passed separately from the filter text.
                    mParamters.ProcParamters = "@CorpID,@SQLEx";
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter, 1000);
                    break;
                // UpdateState, like any unmatched value, sets no procedure name or command type.
                // Only the field values are added.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Integer fields are added with a SqlDbType, IsDelete as SmallInt, and BranchName with
            // a numeric length. The names carry no @ prefix, unlike the ProcParamters list.
            mParamters.Add("BranchID", Item.BranchID, System.Data.SqlDbType.Int);
            mParamters.Add("BranchName", Item.BranchName, 100);
            mParamters.Add("CorpID", Item.CorpID, System.Data.SqlDbType.Int);
            mParamters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            return (mParamters);
        }
        /// <summary>
        /// SQL 语句的组合  过滤条件 BranchID
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mSQlBuilder = new System.Text.StringBuilder("");
            // A BranchID of 0 adds no ID condition. A non-zero ID is quoted, as in " And
            // BranchID='7'".
            if (mItem.BranchID != 0)
            {
                mSQlBuilder.Append(" And BranchID='" + mItem.BranchID.ToString() + "'");
            }
            // SQLEx is appended unchanged after the ID condition. Both absent yields an empty
            // string.
            if (mItem.SQLEx != null)
            {
                mSQlBuilder.Append(mItem.SQLEx.ToString());
            }
            return (mSQlBuilder.ToString());
        }
    }
}
