/*
 * Builds the stored-procedure call for one club member record keyed by MemberID. SQLParamters
 * chooses the procedure and name list for the requested operation, then adds all member fields
 * from the wrapped Item. For Filter it also passes @SQLEx, which GetFilterFields builds from
 * MemberID and the record's SQLEx text. The Insert and Update name lists differ from each other,
 * while the set of added fields is the same for every operation.
 */
using System;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Club
{
    public class RDAClubMember
    {
        /// <summary>
        /// Member record read by SQLParamters. It is created empty by the constructor and replaced
        /// through Item.
        /// </summary>
        private DBComTables.Club.TbClubMember mItem;
        public RDAClubMember()
        {
            Item = new DBComTables.Club.TbClubMember();
        }
        public DBComTables.Club.TbClubMember Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }
        /// <summary>
        /// Builds a new DbParamters for each call. After the switch, the full set of member fields
        /// is added whatever the Type, so Delete and Filter results carry them all. UpdateState
        /// leaves the procedure name and list unset.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder Str = new StringBuilder("");
            DbParamters Param = new DbParamters();
            string ProcParams = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Param.CommandText = "Proc_Club_Member_Insert";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    // The Insert list leaves out @MemberID and adds @AppMemberSign through
                    // @OldMemberID, which the Update list does not name.
                    Param.ProcParamters = "@CommID,@ConsumeType,@CustID,@MemberCode,@MemberName,@Sex,@PaperName,@PaperCode,@Birthday,@MobilePhone,@TelePhone,@EMail,@MemberMemo,@ResAddress," +
                        "@ComAddress,@Interests,@WillSign,@Relations,@MemberLevel,@IsCust,@ValidDate,@AppMemberSign,@ConMemberSign,@JoinChannel,@MerchID,@StanID,@CardSign,@CardPwd,@UserCode,@OldMemberID";
                    break;
                case DbParamtersEnum.Update:
                    Param.CommandText = "Proc_Club_Member_Update";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    // The Update list starts with @MemberID and ends at @ValidDate. The card,
                    // channel and account fields are still added below but are not in this list.
                    Param.ProcParamters = "@MemberID,@CommID,@ConsumeType,@CustID,@MemberCode,@MemberName,@Sex,@PaperName,@PaperCode,@Birthday,@MobilePhone,@TelePhone,@EMail,@MemberMemo,@ResAddress," +
                        "@ComAddress,@Interests,@WillSign,@Relations,@MemberLevel,@IsCust,@ValidDate";
                    break;
                case DbParamtersEnum.Delete:
                    Param.CommandText = "Proc_Club_Member_Delete";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only the MemberID key.
                    Param.ProcParamters = "@MemberID";
                    break;
                case DbParamtersEnum.Filter:
                    Param.CommandText = "Proc_Club_Member_Filter";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@SQLEx";
                    ProcParams = GetFilterFields();
                    // The filter string, sized 1000, is added before the member fields.
                    Param.Add("SQLEx", ProcParams, 1000);

                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Birthday and ValidDate go as DateTime, the IDs as BigInt, ConsumeType and IsCust as
            // SmallInt, and the rest as sized text.
            Param.Add("MemberID", Item.MemberID, System.Data.SqlDbType.BigInt);
            Param.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Param.Add("ConsumeType", Item.ConsumeType, System.Data.SqlDbType.SmallInt);
            Param.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            Param.Add("MemberCode", Item.MemberCode, 20);
            Param.Add("MemberName", Item.MemberName, 50);
            Param.Add("Sex", Item.Sex, 10);
            Param.Add("PaperName", Item.PaperName, 20);
            Param.Add("PaperCode", Item.PaperCode, 30);
            Param.Add("Birthday", Item.Birthday, System.Data.SqlDbType.DateTime);
            Param.Add("MobilePhone", Item.MobilePhone, 50);
            Param.Add("TelePhone", Item.TelePhone, 50);
            Param.Add("EMail", Item.EMail, 50);
            Param.Add("MemberMemo", Item.MemberMemo, 500);
            Param.Add("ResAddress", Item.ResAddress, 200);
            Param.Add("ComAddress", Item.ComAddress, 200);
            Param.Add("Interests", Item.Interests, 200);
            Param.Add("WillSign", Item.WillSign, 30);
            Param.Add("Relations", Item.Relations, 30);
            Param.Add("MemberLevel", Item.MemberLevel, 20);
            Param.Add("IsCust", Item.IsCust, System.Data.SqlDbType.SmallInt);
            Param.Add("ValidDate", Item.ValidDate, System.Data.SqlDbType.DateTime);
            Param.Add("AppMemberSign", Item.AppMemberSign, 30);
            Param.Add("ConMemberSign", Item.ConMemberSign, 30);
            Param.Add("JoinChannel", Item.JoinChannel, 20);
            Param.Add("MerchID", Item.MerchID, System.Data.SqlDbType.BigInt);
            Param.Add("StanID", Item.StanID, System.Data.SqlDbType.BigInt);
            Param.Add("CardSign", Item.CardSign, 20);
            Param.Add("CardPwd", Item.CardPwd, 30);
            Param.Add("UserCode", Item.UserCode, 20);
            Param.Add("OldMemberID", Item.OldMemberID, System.Data.SqlDbType.BigInt);
            return Param;
        }
        private string GetFilterFields()
        {
            StringBuilder FilterField = new StringBuilder("");
            // MemberID 0 adds no key clause. MemberID 88 adds " And MemberID='88'", followed by
            // SQLEx unchanged when it is not null.
            if (mItem.MemberID != 0)
            {
                FilterField.Append(" And MemberID='" + mItem.MemberID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                FilterField.Append(mItem.SQLEx.ToString());
            }
            return FilterField.ToString();
        }
    }
}
