/*
 * Builds the stored-procedure call description for community rows. A caller fills Item with a
 * TbHSPRCommunity and calls SQLParamters with an operation kind. It gets back a DbParamters
 * carrying the procedure name, its ordered parameter-name list and all twenty-five fields of Item.
 * The Filter and GetMaxNum kinds also pass an SQLEx text that GetFilterFields builds from the same
 * Item. Unlike the other builders, that text is added without a length argument. Item must hold
 * the intended values before each call, and every call creates a new DbParamters.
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
    /// 小区基本信息 RDAHSPRCommunity
    /// </summary>
    public class RDAHSPRCommunity
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly, so the last object assigned
        /// through Item supplies both the values and the filter.
        /// </summary>
        private TbHSPRCommunity mItem;
        /// <summary>
        /// constructor
        /// </summary>
        public RDAHSPRCommunity()
        {
            // Starts with an empty TbHSPRCommunity so Item is not null on a new instance.
            // Assigning null later makes SQLParamters throw a NullReferenceException on the field
            // reads.
            Item = new TbHSPRCommunity();
        }
        /// <summary>
        /// TbHSPRCommunity
        /// </summary>
        public DBComTables.Sys.TbHSPRCommunity Item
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
            // Type sets only the procedure name, the command type and the ProcParamters list. The
            // insert and update lists name the same twenty-five parameters, in the order they are
            // added below.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_HSPR_Community_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@CommID,@BranchID,@CorpID,@CommName,@CommAddress,@Province,@City,@Borough,@Street,@CommunityName,@CommunityCode,@GateSign,@CorpGroupCode,@CorpRegionCode,@CommSpell,@IsDelete,@OrganCode,@CommType,@CommKind,@CommSource,@ManageTime,@ManageKind,@Num,@CRMCode,@RealEstatePhone";
                    break;
                case DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_HSPR_Community_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@CommID,@BranchID,@CorpID,@CommName,@CommAddress,@Province,@City,@Borough,@Street,@CommunityName,@CommunityCode,@GateSign,@CorpGroupCode,@CorpRegionCode,@CommSpell,@IsDelete,@OrganCode,@CommType,@CommKind,@CommSource,@ManageTime,@ManageKind,@Num,@CRMCode,@RealEstatePhone";
                    break;
                case DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_HSPR_Community_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names only @CommID, yet all twenty-five field values are still added
                    // below.
                    mParamters.ProcParamters = "@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_HSPR_Community_Filter";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@SQLEx";
                    // Example: CommID 15 and SQLEx " And BranchID=2" give " And CommID='15' And
                    // BranchID=2". The SQLEx text is added with the two-argument Add, with no 1000
                    // length given as in the other builders.
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter);
                    break;
                case DbParamtersEnum.GetMaxNum:// CommID
                    mParamters.CommandText = "Proc_HSPR_Community_GetMaxNum";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum names @CorpID ahead of @SQLEx. The company value comes from the
                    // Add below, separately from the filter text.
                    mParamters.ProcParamters = "@CorpID,@SQLEx";
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter);
                    break;
                // UpdateState, like any unmatched value, sets no procedure name or command type.
                // Only the field values below are added.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Every field is added in every case. Integer ids go in as Int, the flag, type and
            // count fields as SmallInt, ManageTime as DateTime, and text fields with a numeric
            // length.
            mParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            mParamters.Add("BranchID", Item.BranchID, System.Data.SqlDbType.Int);
            mParamters.Add("CorpID", Item.CorpID, System.Data.SqlDbType.Int);
            mParamters.Add("CommName", Item.CommName, 50);
            mParamters.Add("CommAddress", Item.CommAddress, 50);
            mParamters.Add("Province", Item.Province, 36);
            mParamters.Add("City", Item.City, 36);
            mParamters.Add("Borough", Item.Borough, 36);
            mParamters.Add("Street", Item.Street, 50);
            mParamters.Add("CommunityName", Item.CommunityName, 50);
            mParamters.Add("CommunityCode", Item.CommunityCode, 40);
            mParamters.Add("GateSign", Item.GateSign, 20);
            mParamters.Add("CorpGroupCode", Item.CorpGroupCode, 36);
            mParamters.Add("CorpRegionCode", Item.CorpRegionCode, 36);
            mParamters.Add("CommSpell", Item.CommSpell, 36);
            mParamters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            mParamters.Add("OrganCode", Item.OrganCode, 36);
            mParamters.Add("CommType", Item.CommType, System.Data.SqlDbType.SmallInt);
            mParamters.Add("CommKind", Item.CommKind, 36);
            mParamters.Add("CommSource", Item.CommSource, 36);
            // ManageTime is the only date field here and is typed DateTime.
            mParamters.Add("ManageTime", Item.ManageTime, System.Data.SqlDbType.DateTime);
            mParamters.Add("ManageKind", Item.ManageKind, 36);
            mParamters.Add("Num", Item.Num, System.Data.SqlDbType.SmallInt);
            mParamters.Add("CRMCode", Item.CRMCode, 36);
            mParamters.Add("RealEstatePhone", Item.RealEstatePhone, 50);
            return (mParamters);
        }
        /// <summary>
        /// SQL 语句的组合  过滤条件 CommID
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mSQlBuilder = new System.Text.StringBuilder("");
            // A CommID of 0 adds no ID condition. A non-zero ID is quoted, as in " And
            // CommID='15'".
            if (mItem.CommID != 0)
            {
                mSQlBuilder.Append(" And CommID='" + mItem.CommID.ToString() + "'");
            }
            // SQLEx is appended unchanged after the ID condition. With CommID 0 and SQLEx null the
            // result is an empty string.
            if (mItem.SQLEx != null)
            {
                mSQlBuilder.Append(mItem.SQLEx.ToString());
            }
            return (mSQlBuilder.ToString());
        }
    }
}
