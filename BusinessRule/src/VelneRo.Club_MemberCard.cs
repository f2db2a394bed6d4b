/*
 * Wraps the stored procedures and paged views behind club members, member cards, card use, card
 * audits, audit fees and consumption records. Most methods fill a DbParamters with the procedure
 * name, the CommandType, a comma-separated "@Name" list in ProcParamters and one typed or
 * length-limited value per name. They then run it through the DAccess member and hand back a
 * DataTable, an output parameter or the first cell of the first row. Methods that read output
 * values must call PrepareCall, register the parameter, execute and only then call GetInt64.
 * Paging methods pass a fixed view, key and sort column to GetProcCutPages, and the other methods
 * end with Dispose.
 */
using System;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region Club_Member
        /// <summary>
        /// 添加俱乐部会员资料
        /// </summary>
        /// <param name="Item">Club_Member对象列表</param>
        /// <param name="iConsumeID">消费编号</param>
        /// <returns></returns>
        public long Club_Member_Insert(ref DBComTables.Club.TbClubMember Item, ref long iConsumeID)
        {
            // Stays 0 only if the procedure leaves @MemberID unset; otherwise it holds the new
            // member's key.
            long mMemberID = 0;
            // RDAClubMember builds the insert parameter set from the caller's TbClubMember, so the
            // fields of Item decide which values reach the procedure.
            RuleDataAchieve.Club.RDAClubMember mRDAClubMember = new RuleDataAchieve.Club.RDAClubMember();
            mRDAClubMember.Item = Item;
            DbParamters mParam = mRDAClubMember.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // PrepareCall must come before the two RegisterOutParameter calls, because the output
            // slots are added to the prepared call, not to mParam.
            DAccess.PrepareCall(mParam);
            // Output names here carry the "@" prefix, while the GetInt64 reads below use the bare
            // name; keep that pairing when editing.
            DAccess.RegisterOutParameter("@MemberID", System.Data.SqlDbType.BigInt);
            DAccess.RegisterOutParameter("@ConsumeID", System.Data.SqlDbType.BigInt);
            // This line runs the insert, after both output parameters exist; the returned table is
            // not read afterwards.
            DataTable dt = DAccess.DataTable();
            // Output values can only be read once the call above has run; reading them earlier
            // would return nothing useful.
            mMemberID = DAccess.GetInt64("MemberID");
            // Written back through the ref parameter, so the caller receives the consumption
            // number made with the member without a second round trip.
            iConsumeID = DAccess.GetInt64("ConsumeID");

            // Both output values are already copied into locals, so Dispose here does not affect
            // what is returned.
            Dispose();
            return mMemberID;
        }

        #region 分页
        /// <summary>
        /// Pages view_Club_Member_Filter by MemberCode with OrderType 0, keyed on MemberID. Note
        /// that the signature lists pageCount before Counts, but GetProcCutPages takes Counts
        /// first; both are passed on by name.
        /// </summary>
        public DataTable Club_Member_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TB = "view_Club_Member_Filter";
            string Columns = "*";
            string OrderIndex = "MemberCode";
            int OrderType = 0;
            string SQLWhere = "";
            string PK = "MemberID";
            int PageType = 0;
            // The filter always starts with one space and SQLEx is appended as given; for example,
            // SQLEx " and CommID=3" gives "  and CommID=3", and an empty SQLEx leaves just " ".
            SQLWhere = " ";
            SQLWhere += SQLEx;
            // PageSize is passed before PageNo here, the reverse of this method's own parameter
            // order.
            dt = GetProcCutPages(out Counts, out pageCount, TB, Columns, PageSize, PageNo, OrderIndex, OrderType, SQLWhere, PK, PageType);
            return dt;
        }

        #endregion

        #region 更改、删除、检查代码是否重复
        /// <summary>
        /// 检查票证编码是否重复
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="MemberID"></param>
        /// <param name="PaperCode"></param>
        /// <returns></returns>
        public bool Club_Member_CheckPaperCode(int CommID, long MemberID, string PaperCode)
        {
            // Result is true when the procedure returns any row for this CommID, MemberID and
            // PaperCode, and false when it returns none.
            bool mRetVal = false;
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_Member_CheckPaperCode";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            // The names and their order in ProcParamters must match the Add calls below, which use
            // the names without "@".
            mParam.ProcParamters = "@CommID,@MemberID,@PaperCode";
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("MemberID", MemberID, System.Data.SqlDbType.BigInt);
            // The integer third argument is a length, so PaperCode is sent as text of up to 30
            // characters rather than as a typed value.
            mParam.Add("PaperCode", PaperCode, 30);
            DataTable dt = DAccess.DataTable(mParam);
            // Only the row count matters; for example, 1 row gives true and 0 rows gives false,
            // and no column is read.
            if (dt.Rows.Count > 0)
            {
                mRetVal = true;
            }
            else
            {
                mRetVal = false;
            }

            // The table is used only for its row count, so it is disposed here before the method's
            // own Dispose.
            dt.Dispose();
            Dispose();
            return mRetVal;
        }
        #endregion
          #region  搜索临时表
        /// <summary>
        /// Writes one search entry through Proc_Club_Member_SearchTemp_InsUpdate, keyed by CommID,
        /// UserCode and SearchCode. Nothing is returned, and the rows are read back through
        /// Club_Member_SearchTemp_CutPage.
        /// </summary>
        public void Club_Member_SearchTemp_InsUpdate(int CommID,string UserCode,string SearchCode,string ConsumerName,string PaperCode)
        {
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_Member_SearchTemp_InsUpdate";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CommID,@UserCode,@SearchCode,@ConsumerName,@PaperCode";
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("UserCode", UserCode, 20);
            // SearchCode is a string sent as UniqueIdentifier, so the caller must pass GUID text.
            mParam.Add("SearchCode", SearchCode, System.Data.SqlDbType.UniqueIdentifier);
            mParam.Add("ConsumerName", ConsumerName, 50);
            mParam.Add("PaperCode", PaperCode, 30);
            // Excute runs mParam directly; no PrepareCall is needed because no output value is
            // read.
            DAccess.Excute(mParam);
           Dispose();

        }
        #endregion
        #region 搜索临时表分页
        /// <summary>
        /// Pages view_Club_Member_SearchTemp_Filter, ordered and keyed by SearchID with OrderType
        /// 0. SQLEx is the only way to narrow the rows, for example to one SearchCode.
        /// </summary>
        public DataTable Club_Member_SearchTemp_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TB = "view_Club_Member_SearchTemp_Filter";
            string Columns = "*";
            string OrderIndex = "SearchID";
            int OrderType = 0;
            string SQLWhere = "";
            string PK = "SearchID";
            int PageType = 0;
            // As in the other paging methods, the where text is a leading space followed by SQLEx
            // unchanged.
            SQLWhere = " ";
            SQLWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, TB, Columns, PageSize, PageNo, OrderIndex, OrderType, SQLWhere, PK, PageType);
            return dt;
        }
        #endregion
        #endregion

        #region Club_MemberCard
        /// <summary>
        /// Hands SQLEx to Proc_Club_MemberCard_Filter as a single text parameter and returns
        /// whatever rows the procedure selects.
        /// </summary>
        public DataTable Club_MemberCard_Filter(string SQLEx)
        {
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_Filter";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@SQLEx";
            // SQLEx is declared with length 1000, so longer filter text does not fit this
            // parameter.
            mParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(mParam);


            // The table is already filled and held in dt, so it is still returned after Dispose.
            Dispose();
            return dt;
        }

        #region 分页
        /// <summary>
        /// Pages view_Club_MemberCard_Filter, ordered and keyed by CardID with OrderType 0.
        /// pageCount and Counts come back from GetProcCutPages.
        /// </summary>
        public DataTable Club_MemberCard_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TB = "view_Club_MemberCard_Filter";
            string Columns = "*";
            string OrderIndex = "CardID";
            int OrderType = 0;
            string SQLWhere = "";
            string PK = "CardID";
            int PageType = 0;
            SQLWhere = " ";
            SQLWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, TB, Columns, PageSize, PageNo, OrderIndex, OrderType, SQLWhere, PK, PageType);
            return dt;
        }

        #endregion

        #region 添删改

        /// <summary>
        /// 删除会员卡
        /// </summary>
        /// <param name="CardID">会员卡ID</param>
        public void Club_MemberCard_Delete(long CardID)
        {
            // Removes the card through Proc_Club_MemberCard_Delete by CardID alone, with no CommID
            // check on this side.
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_Delete";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CardID";
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);
            DAccess.Excute(mParam);
            Dispose();
        }

        #endregion

        /// <summary>
        /// 更新消费卡的状态
        /// </summary>
        /// <param name="CardID"></param>
        /// <param name="CardState"></param>
        public void Club_MemberCard_UpdateState(long CardID, int CardState)
        {
            // Sends the new state straight to Proc_Club_MemberCard_UpdateState; the meaning of
            // each state value is left to the database.
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_UpdateState";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CardID,@CardState";
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);
            // CardState is an int sent as SmallInt, so callers must keep it within -32768 to
            // 32767.
            mParam.Add("CardState", CardState, System.Data.SqlDbType.SmallInt);
            DAccess.Excute(mParam);
            Dispose();
        }

        #region 充值、挂失、退卡、清卡、过户

        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="CommID">商家ID</param>
        /// <param name="CardID">会员卡ID</param>
        /// <param name="StanID">标准卡ID</param>
        /// <param name="UserCode">当前用户</param>
        /// <returns>返回消费编号</returns>
        public long Club_MemberCard_Recharge(int CommID, long CardID, long StanID, string UserCode)
        {
            // Used only as the starting value of the in/out ConsumeID parameter; the number that
            // is returned comes from the procedure.
            long mConsumeID = 0;
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_Recharge";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CommID,@CardID,@StanID,@UserCode";
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);
            mParam.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            mParam.Add("UserCode", UserCode, 20);
            // PrepareCall, RegisterInOutParameter, ExecuteNonQuery and GetInt64 must run in this
            // order; reading ConsumeID before the execute would not give the procedure's value.
            DAccess.PrepareCall(mParam);
            DAccess.RegisterInOutParameter("ConsumeID", mConsumeID, System.Data.SqlDbType.BigInt);
            DAccess.ExecuteNonQuery();
            // The bare name "ConsumeID" matches the one registered above. This read is not
            // guarded, so a failure here reaches the caller, unlike in Club_ConsumeList_Insert.
            long mConsumeNo = DAccess.GetInt64("ConsumeID");
            Dispose();
            return mConsumeNo;
        }
        /// <summary>
        /// 挂失
        /// </summary>
        /// <param name="CommID">商家ID</param>
        /// <param name="CardID">会员卡ID</param>
        /// <param name="UserCode">当前用户</param>
        public void Club_MemberCard_Loss(int CommID, long CardID, string UserCode)
        {
            // Calls Proc_Club_MemberCard_Loss with the business, card and operator; the procedure
            // decides what a loss report changes.
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_Loss";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CommID,@CardID,@UserCode";
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);
            mParam.Add("UserCode", UserCode, 20);
            DAccess.Excute(mParam);
            Dispose();
        }

        /// <summary>
        /// 退卡
        /// </summary>
        /// <param name="CommID">商家ID</param>
        /// <param name="CardID">会员卡ID</param>
        /// <param name="ChargeMode">退款方式</param>
        /// <param name="UserCode">当前用户</param>
        /// <param name="CardUseAmount">已消费额</param>
        public void Club_MemberCard_Refund(int CommID, long CardID, string ChargeMode, string UserCode, decimal CardUseAmount)
        {
            // Calls Proc_Club_MemberCard_Refund; this client passes CardUseAmount as given and
            // computes nothing from it.
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_Refund";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CommID,@CardID,@ChargeMode,@UserCode,@CardUseAmount";
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);
            // ChargeMode uses the two-argument Add, with no length or SqlDbType, unlike the other
            // text values in this file.
            mParam.Add("ChargeMode", ChargeMode);
            mParam.Add("UserCode", UserCode, 20);
            // CardUseAmount is sent as Decimal; no precision or scale is set here.
            mParam.Add("CardUseAmount", CardUseAmount, System.Data.SqlDbType.Decimal);
            DAccess.Excute(mParam);
            Dispose();
        }

        /// <summary>
        /// 清卡
        /// </summary>
        /// <param name="CommID">商家ID</param>
        /// <param name="CardID">会员卡ID</param>
        /// <param name="UserCode">当前用户</param>
        public void Club_MemberCard_Clear(int CommID, long CardID, string UserCode)
        {
            // Calls Proc_Club_MemberCard_Clear with the same three inputs as Club_MemberCard_Loss;
            // only the procedure name differs.
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_Clear";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CommID,@CardID,@UserCode";
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);
            mParam.Add("UserCode", UserCode, 20);
            DAccess.Excute(mParam);
            Dispose();
        }

        /// <summary>
        /// 过户
        /// </summary>
        /// <param name="CommID">商家ID</param>
        /// <param name="CardID">会员卡ID</param>
        /// <param name="NewMemberID">新会员ID</param>
        /// <param name="UserCode">当前用户</param>
        public void Club_MemberCard_Transfer(int CommID, long CardID, long NewMemberID, string UserCode)
        {
            // Passes the card and the receiving NewMemberID to Proc_Club_MemberCard_Transfer; the
            // current owner is not sent.
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_Transfer";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CommID,@CardID,@NewMemberID,@UserCode";
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);
            mParam.Add("NewMemberID", NewMemberID, System.Data.SqlDbType.BigInt);
            mParam.Add("UserCode", UserCode, 20);
            DAccess.Excute(mParam);
            Dispose();
        }

        #endregion

        /// <summary>
        /// 获取会员卡对应套餐的卡项消费的有效期
        /// </summary>
        /// <param name="MemberID">会员ID</param>
        /// <param name="CardID">会员卡ID</param>
        /// <param name="StanID">标准卡ID</param>
        /// <returns>返回rec_Period是每条卡项的有效期， rec_PeriodAll统计所有卡项的有效期</returns>
        public DataTable Club_MemberCard_GetPeriod(long MemberID, long CardID, long StanID)
        {
            // Sends the member, card and standard card IDs to Proc_Club_MemberCard_GetPeriod and
            // returns its rows unchanged.
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_GetPeriod";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@MemberID,@CardID,@StanID";
            mParam.Add("MemberID", MemberID, System.Data.SqlDbType.BigInt);
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);
            mParam.Add("StanID", StanID, System.Data.SqlDbType.BigInt);

            // Every validity column the summary describes comes from this single result table; no
            // values are computed in C#.
            DataTable dt = DAccess.DataTable(mParam);

            Dispose();
            return dt;
        }

        /// <summary>
        /// 获取会员消费卡的折扣数据
        /// </summary>
        /// <param name="CardID">会员消费卡</param>
        /// <returns></returns>
        public DataTable Club_MemberCard_GetDiscount(long CardID)
        {
            // Returns the discount rows of Proc_Club_MemberCard_GetDiscount for one card,
            // unfiltered and unconverted.
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_GetDiscount";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CardID";
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(mParam);

            Dispose();
            return dt;
        }

        /// <summary>
        /// 会员消费卡是允许会员自己做项目选择的,在做消费时候重新组织消费数据
        /// </summary>
        /// <param name="CardID">会员消费卡ID</param>
        /// <returns>返回：1：可以选择，返回0：不可选择</returns>
        public int Club_MemberCard_IsOption(int CommID, long CardID)
        {
            // Defaults to 0, which is also the "cannot choose" value, so "no row" and "unreadable
            // value" both look like "not optional".
            int mIsOption = 0;
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_IsOption";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CommID,@CardID";
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(mParam);

            // Only the first row's "IsOption" column is read. For example, "1" gives 1; DBNull
            // becomes "" and fails to convert; a missing column throws. Each failure is swallowed
            // by the empty catch and leaves 0.
            if (dt.Rows.Count > 0)
            {
                try { mIsOption = Convert.ToInt32(dt.Rows[0]["IsOption"].ToString()); }
                catch { }
            }

            Dispose();
            return mIsOption;
        }

        /// <summary>
        /// 消费清卡权限的系统参数
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="CardID"></param>
        /// <returns></returns>
        public int Club_MemberCard_IsClear(int CommID, long CardID)
        {
            // Stays 0 unless the first cell of the first row converts to an integer.
            int mIsClear = 0;
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_IsClear";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CommID,@CardID";
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(mParam);
            if (dt.Rows.Count > 0)
            {
                // Reads the first column by position, not by name, so the procedure's first output
                // column must be this value; DBNull or non-numeric text leaves 0.
                try { mIsClear = Convert.ToInt32(dt.Rows[0][0].ToString()); }
                catch { }
            }
            Dispose();
            return mIsClear;
        }

        /// <summary>
        /// 更新会员次卡的消费次数,每消费一次这张卡的有效次数就自动减一次
        /// </summary>
        /// <param name="CardID">会员卡ID</param>
        public void Club_MemberCard_UpdateTimes(long CardID)
        {
            // Calls Proc_Club_MemberCard_UpdateTimes once per consumption with only CardID;
            // calling it twice for one use would count two uses.
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_UpdateTimes";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CardID";
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);
            DAccess.Excute(mParam);
            Dispose();
        }

        /// <summary>
        /// 检查消费卡权限是否许可消费
        /// </summary>
        /// <param name="CommID">商家编码</param>
        /// <param name="MemberID">会员编码</param>
        /// <param name="UseCardSign">使用的卡号</param>
        /// <param name="UseCardTimes">使用次次数</param>
        /// <param name="UseMerchTypeCode">使用商品的类型(例如：游泳，健身，SPA等)</param>
        /// <param name="UseCardSign1">使用的卡号1（相关商家使用的卡号）</param>
        /// <param name="UseCardSign2">使用的卡号2 (相关商家使用的卡号)</param>
        /// <returns>date 消费时间 =1 可以消费 =2 只能到计时时间 =3 只能到计次时间 =4 还未到消费时间...</returns>
        public DataTable Club_MemberCard_CheckSign(int CommID, long MemberID, string UseCardSign, int UseCardTimes, string UseMerchTypeCode, string UseCardSign1, string UseCardSign2)
        {
            // Returns the raw result of Proc_Club_MemberCard_CheckSign; the caller must read the
            // result codes in the summary from the table.
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_CheckSign";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CommID,@MemberID,@UseCardSign,@UseCardTimes,@UseMerchTypeCode,@UseCardSign1,@UseCardSign2";
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("MemberID", MemberID, System.Data.SqlDbType.BigInt);
            // All three card signs are sent with length 20, and the merchandise type with length
            // 30.
            mParam.Add("UseCardSign", UseCardSign, 20);
            mParam.Add("UseCardTimes", UseCardTimes, System.Data.SqlDbType.Int);
            mParam.Add("UseMerchTypeCode", UseMerchTypeCode, 30);
            mParam.Add("UseCardSign1", UseCardSign1, 20);
            mParam.Add("UseCardSign2", UseCardSign2, 20);
            DataTable dt = DAccess.DataTable(mParam);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 修改卡密码
        /// </summary>
        /// <param name="CommID">商家ID</param>
        /// <param name="CardID">会员卡ID</param>
        /// <param name="CardPwd">卡密码</param>
        public void Club_MemberCard_ChanagePWD(int CommID, long CardID, string CardPwd)
        {
            // Stores the new password through Proc_Club_MemberCard_ChanagePWD as text of up to 30
            // characters; nothing is transformed here.
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_ChanagePWD";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CommID,@CardID,@CardPwd";
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);
            mParam.Add("CardPwd", CardPwd, 30);
            DAccess.Excute(mParam);


            Dispose();
        }

        /// <summary>
        /// 是否已经销售了的卡
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="MerchID"></param>
        /// <param name="BeginCardSign"></param>
        /// <param name="EndCardSign"></param>
        /// <returns></returns>
        public int Club_MemberCard_IsSale(int CommID, long MerchID, string BeginCardSign, string EndCardSign)
        {
            // Stays 0 when the procedure returns no row or its first cell does not convert to an
            // integer.
            int mIsSale = 0;
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_IsSale";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CommID,@MerchID,@BeginCardSign,@EndCardSign";
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("MerchID", MerchID, System.Data.SqlDbType.BigInt);
            // BeginCardSign and EndCardSign bound a range of card signs checked together for the
            // given MerchID; both are text of up to 20 characters.
            mParam.Add("BeginCardSign", BeginCardSign, 20);
            mParam.Add("EndCardSign", EndCardSign, 20);
            DataTable dt = DAccess.DataTable(mParam);
            if (dt.Rows.Count > 0)
            {
                // Read by column position, like Club_MemberCard_IsClear; conversion errors are
                // swallowed and leave 0.
                try { mIsSale = Convert.ToInt32(dt.Rows[0][0].ToString()); }
                catch { }
            }
            Dispose();
            return mIsSale;
        }

        /// <summary>
        /// 验证卡密码的正确性
        /// </summary>
        /// <param name="CommID">商家编码</param>
        /// <param name="CardID">会员卡编码</param>
        /// <param name="CardPwd">卡密码</param>
        /// <returns>返回1：正确，返回0：错误...</returns>
        public int Club_MemberCard_CheckPwd(int CommID, long CardID, string CardPwd)
        {
            // 0 is both the documented "wrong" result and the fallback for no row or an unreadable
            // value, so a failed lookup reads as a wrong password.
            int mCheckPwd = 0;

            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCard_CheckPwd";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CommID,@CardID,@CardPwd";
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);
            mParam.Add("CardPwd", CardPwd, 30);
            DataTable dt = DAccess.DataTable(mParam);
            if (dt.Rows.Count > 0)
            {
                // The procedure's first cell is the verdict; for example, "1" gives 1, and any row
                // whose first value is not an integer gives 0.
                try { mCheckPwd = Convert.ToInt32(dt.Rows[0][0].ToString()); }
                catch { }
            }
            Dispose();
            return mCheckPwd;

        }
        #endregion

        #region Club_MemberUseCard

        /// <summary>
        /// Same pattern as Club_MemberCard_Filter, but against Proc_Club_MemberUseCard_Filter;
        /// SQLEx is passed as one parameter of up to 1000 characters.
        /// </summary>
        public DataTable Club_MemberUseCard_Filter(string SQLEx)
        {
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberUseCard_Filter";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@SQLEx";
            mParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(mParam);


            Dispose();
            return dt;
        }

        #region 分页
        /// <summary>
        /// Pages view_Club_MemberUseCard_Filter by UseID with OrderType 1, where most paging
        /// methods here use 0.
        /// </summary>
        public DataTable Club_MemberUseCard_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TB = "view_Club_MemberUseCard_Filter";
            string Columns = "*";
            string OrderIndex = "UseID";
            int OrderType = 1;
            string SQLWhere = "";
            string PK = "UseID";
            int PageType = 0;
            SQLWhere = " ";
            SQLWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, TB, Columns, PageSize, PageNo, OrderIndex, OrderType, SQLWhere, PK, PageType);
            return dt;
        }

        #endregion

        #endregion

        #region Club_MemberCardAuditing
        /// <summary>
        /// Records a card audit request through Proc_Club_MemberCardAuditing_Insert. The 15 values
        /// in ProcParamters must stay in step, by name and order, with the 15 Add calls; nothing is
        /// returned.
        /// </summary>
        public void Club_MemberCardAuditing_Insert(string AuditCode, int AuditType, int CommID, long MemberID, long CardID,
            long NewMemberID, long NewMerchID, string NewMemberName, string NewCardSign, string NewCardPwd, decimal SupplyAmount,
            decimal RevokeDiscountAmount, string DealUserCode, int IsRevokeCard, int IsNewCard)
        {
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCardAuditing_Insert";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@AuditCode,@AuditType,@CommID,@MemberID,@CardID,@NewMemberID,@NewMerchID,@NewMemberName," +
                "@NewCardSign,@NewCardPwd,@SupplyAmount,@RevokeDiscountAmount,@DealUserCode,@IsRevokeCard,@IsNewCard";
            // AuditCode is a string typed as UniqueIdentifier, so it must be GUID text.
            mParam.Add("AuditCode", AuditCode, System.Data.SqlDbType.UniqueIdentifier);
            mParam.Add("AuditType", AuditType, System.Data.SqlDbType.SmallInt);
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("MemberID", MemberID, System.Data.SqlDbType.BigInt);
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);
            mParam.Add("NewMemberID", NewMemberID, System.Data.SqlDbType.BigInt);
            mParam.Add("NewMerchID", NewMerchID, System.Data.SqlDbType.BigInt);
            mParam.Add("NewMemberName", NewMemberName, 50);
            mParam.Add("NewCardSign", NewCardSign, 20);
            mParam.Add("NewCardPwd", NewCardPwd, 30);
            mParam.Add("SupplyAmount", SupplyAmount, System.Data.SqlDbType.Decimal);
            mParam.Add("RevokeDiscountAmount", RevokeDiscountAmount, System.Data.SqlDbType.Decimal);
            mParam.Add("DealUserCode", DealUserCode, 20);
            // IsRevokeCard and IsNewCard are ints sent as SmallInt flags.
            mParam.Add("IsRevokeCard", IsRevokeCard, System.Data.SqlDbType.SmallInt);
            mParam.Add("IsNewCard", IsNewCard, System.Data.SqlDbType.SmallInt);
            DAccess.Excute(mParam);
            Dispose();
        }

        /// <summary>
        /// 审核会员财务事件,主要用于挂失,补卡,退卡
        /// </summary>
        /// <param name="AuditID">财务ID</param>
        /// <param name="IsAudit">审核状态</param>
        /// <param name="AuditUserCode">审核人</param>
        /// <param name="AuditMemo">审核说明</param>
        public void Club_MemberCardAuditing_UpdateAidit(long AuditID, int IsAudit, string AuditUserCode, string AuditMemo)
        {
            // Sets the review result of one audit row by AuditID; AuditMemo may be up to 200
            // characters.
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCardAuditing_UpdateAidit";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@AuditID,@IsAudit,@AuditUserCode,@AuditMemo";
            mParam.Add("AuditID", AuditID, System.Data.SqlDbType.BigInt);
            mParam.Add("IsAudit", IsAudit, System.Data.SqlDbType.SmallInt);
            mParam.Add("AuditUserCode", AuditUserCode, 20);
            mParam.Add("AuditMemo", AuditMemo, 200);
            DAccess.Excute(mParam);
            Dispose();
        }

        /// <summary>
        /// 查看会员财务事情的处理情况
        /// </summary>
        /// <param name="AuditID">财务编码</param>
        /// <returns>返回消费编号</returns>
        public long Club_MemberCardAuditing_Aidit(long AuditID)
        {
            // Initial in/out value only; the returned number is what
            // Proc_Club_MemberCardAuditing_Aidit writes to ConsumeID.
            long mConsumeID = 0;
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCardAuditing_Aidit";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@AuditID";
            mParam.Add("AuditID", AuditID, System.Data.SqlDbType.BigInt);
            // Follows the same PrepareCall, register, execute, read order as
            // Club_MemberCard_Recharge, here keyed only by AuditID.
            DAccess.PrepareCall(mParam);
            DAccess.RegisterInOutParameter("ConsumeID", mConsumeID, System.Data.SqlDbType.BigInt);
            DAccess.ExecuteNonQuery();
            long mConsumeNo = DAccess.GetInt64("ConsumeID");
            Dispose();
            return mConsumeNo;

        }
        /// <summary>
        /// Returns the rows of Proc_Club_MemberCardAuditing_Filter for the given SQLEx.
        /// </summary>
        public DataTable Club_MemberCardAuditing_Filter(string SQLEx)
        {
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_MemberCardAuditing_Filter";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@SQLEx";
            mParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(mParam);


            Dispose();
            return dt;
        }

        #region 分页
        /// <summary>
        /// Pages view_Club_MemberCardAuditing_Filter by AuditID with OrderType 1, keyed on AuditID.
        /// </summary>
        public DataTable Club_MemberCardAuditing_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TB = "view_Club_MemberCardAuditing_Filter";
            string Columns = "*";
            string OrderIndex = "AuditID";
            int OrderType = 1;
            string SQLWhere = "";
            string PK = "AuditID";
            int PageType = 0;
            SQLWhere = " ";
            SQLWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, TB, Columns, PageSize, PageNo, OrderIndex, OrderType, SQLWhere, PK, PageType);
            return dt;
        }
        #endregion
        #endregion

        #region Club_AuditFees
        /// <summary>
        /// Pages view_Club_AuditFees_Filter, ordered and keyed by IID with OrderType 0.
        /// </summary>
        public DataTable Club_AuditFees_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TB = "view_Club_AuditFees_Filter";
            string Columns = "*";
            string OrderIndex = "IID";
            int OrderType = 0;
            string SQLWhere = "";
            string PK = "IID";
            int PageType = 0;
            SQLWhere = " ";
            SQLWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, TB, Columns, PageSize, PageNo, OrderIndex, OrderType, SQLWhere, PK, PageType);
            return dt;
        }
        /// <summary>
        /// Returns the rows of Proc_Club_AuditFees_Filter; SQLEx is one text parameter of up to
        /// 1000 characters.
        /// </summary>
        public DataTable Club_AuditFees_Filter(string SQLEx)
        {
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_AuditFees_Filter";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@SQLEx";
            mParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(mParam);


            Dispose();
            return dt;
        }
        /// <summary>
        /// Deletes one audit fee row by IID through Proc_Club_AuditFees_Delete.
        /// </summary>
        public void Club_AuditFees_Delete(long IID)
        {
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_AuditFees_Delete";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@IID";
            mParam.Add("IID", IID, System.Data.SqlDbType.BigInt);
            DAccess.Excute(mParam);
            Dispose();

        }
        /// <summary>
        /// Adds one fee line to an audit, linked by AuditCode and AuditID; the amounts are passed
        /// as given, and nothing is computed or checked here.
        /// </summary>
        public void Club_AuditFees_Insert(string AuditCode, long AuditID, int CommID, long StanID, long MemberID, long CardID, 
            decimal ConsumePrice, decimal ConsumeCount, decimal ConsumeAmount, decimal DueAmount, string FeesStartDate, 
            string FeesEndDate, string AccountUserCode, string FeesMemo)
        {
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_AuditFees_Insert";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@AuditCode,@AuditID,@CommID,@StanID,@MemberID,@CardID,@ConsumePrice,@ConsumeCount,@ConsumeAmount,@DueAmount,@FeesStartDate,@FeesEndDate,@AccountUserCode,@FeesMemo";
            // AuditCode must be GUID text, as in Club_MemberCardAuditing_Insert.
            mParam.Add("AuditCode", AuditCode, System.Data.SqlDbType.UniqueIdentifier);
            mParam.Add("AuditID", AuditID, System.Data.SqlDbType.BigInt);
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("StanID", StanID, System.Data.SqlDbType.BigInt);

            mParam.Add("MemberID", MemberID, System.Data.SqlDbType.BigInt);
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);

            mParam.Add("ConsumePrice", ConsumePrice, System.Data.SqlDbType.Decimal);
            // ConsumeCount is decimal, so fractional quantities pass through unchanged.
            mParam.Add("ConsumeCount", ConsumeCount, System.Data.SqlDbType.Decimal);
            mParam.Add("ConsumeAmount", ConsumeAmount, System.Data.SqlDbType.Decimal);

            mParam.Add("DueAmount", DueAmount, System.Data.SqlDbType.Decimal);
            // Both fee dates arrive as strings but are typed DateTime, so they must be text the
            // provider can convert to a date.
            mParam.Add("FeesStartDate", FeesStartDate, System.Data.SqlDbType.DateTime);
            mParam.Add("FeesEndDate", FeesEndDate, System.Data.SqlDbType.DateTime);
            mParam.Add("AccountUserCode", AccountUserCode, 20);
            // FeesMemo is limited to 30 characters.
            mParam.Add("FeesMemo", FeesMemo, 30);

            DAccess.Excute(mParam);
            Dispose();

        }
        #endregion

        #region Club_ConsumeList

        #region 分页
        /// <summary>
        /// Pages view_Club_ConsumeList_Filter by ConsumeID with OrderType 1.
        /// </summary>
        public DataTable Club_ConsumeList_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TB = "view_Club_ConsumeList_Filter";
            string Columns = "*";
            string OrderIndex = "ConsumeID";
            int OrderType = 1;
            string SQLWhere = "";
            string PK = "ConsumeID";
            int PageType = 0;
            SQLWhere = " ";
            SQLWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, TB, Columns, PageSize, PageNo, OrderIndex, OrderType, SQLWhere, PK, PageType);
            return dt;
        }

        #endregion

        /// <summary>
        /// 插入会员消费主表信息
        /// </summary>
        /// <param name="CommID">商家ID</param>
        /// <param name="ConsumeType">消费类型，1为持卡消费，2为现结消费，3为转账消费</param>
        /// <param name="CardID">会员消费卡ID</param>
        /// <param name="MemberID">会员ID</param>
        /// <param name="ConsumerName">消费人</param>
        /// <param name="Telephone">电话</param>
        /// <param name="ConsumeMemo">备注</param>
        /// <param name="IsReserve">是否预约，1为是，0为否</param>
        /// <param name="UserCode">操作人</param>
        /// <param name="ConsumeSCode">避免重复提交用</param>
        /// <param name="ConsumeID">返回消费单编码</param>
        public long Club_ConsumeList_Insert(int CommID, int ConsumeType, long CardID, long MemberID, string ConsumerName,
            string Telephone, string ConsumeMemo, int IsReserve, string UserCode, string ConsumeSCode, long ConsumeID)
        {
            // Returned as 0 if reading the output parameter fails, so callers should treat 0 as
            // "no consumption record".
            long mConsumeID = 0;
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_ConsumeList_Insert";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            // @ConsumeID is listed last in ProcParamters but has no Add call; it is supplied by
            // RegisterInOutParameter after PrepareCall.
            mParam.ProcParamters = "@CommID,@ConsumeType,@CardID,@MemberID,@ConsumerName,@Telephone,@ConsumeMemo,@IsReserve,@UserCode,@ConsumeSCode,@ConsumeID";
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("ConsumeType", ConsumeType, System.Data.SqlDbType.SmallInt);
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);
            mParam.Add("MemberID", MemberID, System.Data.SqlDbType.BigInt);
            mParam.Add("ConsumerName", ConsumerName, 50);
            mParam.Add("Telephone", Telephone, 50);
            mParam.Add("ConsumeMemo", ConsumeMemo, 50);
            mParam.Add("IsReserve", IsReserve, System.Data.SqlDbType.SmallInt);
            mParam.Add("UserCode", UserCode, 20);
            mParam.Add("ConsumeSCode", ConsumeSCode, System.Data.SqlDbType.UniqueIdentifier);
            DAccess.PrepareCall(mParam);
            // The caller's ConsumeID is only the starting value of the in/out parameter; the
            // method returns what the procedure writes back.
            DAccess.RegisterInOutParameter("ConsumeID", ConsumeID, System.Data.SqlDbType.BigInt);
            DAccess.ExecuteNonQuery();
            // Any failure while reading ConsumeID is caught and leaves mConsumeID at 0 instead of
            // raising an error.
            try
            {

                mConsumeID = DAccess.GetInt64("ConsumeID");
            }
            catch { }

            Dispose();
            return mConsumeID;

        }

        /// <summary>
        /// 更新会员消费主表
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="ConsumeType"></param>
        /// <param name="CardID"></param>
        /// <param name="MemberID"></param>
        /// <param name="ConsumerName"></param>
        /// <param name="Telephone"></param>
        /// <param name="PreStoredAmount"></param>
        /// <param name="ConsumeMemo"></param>
        /// <param name="IsReserve"></param>
        /// <param name="ConsumeID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ConsumeSCode"></param>
        public void Club_ConsumeList_Update(int CommID, int ConsumeType, long CardID, long MemberID, string ConsumerName,
            string Telephone, decimal PreStoredAmount, string ConsumeMemo, int IsReserve, long ConsumeID,
            string UserCode, string ConsumeSCode)
        {
            // Rewrites a consumption header through Proc_Club_ConsumeList_Update. Unlike the
            // insert, ConsumeID here is a plain input that names the row, and PreStoredAmount is
            // also sent.
            DbParamters mParam = new DbParamters();
            mParam.CommandText = "Proc_Club_ConsumeList_Update";
            mParam.CommandType = System.Data.CommandType.StoredProcedure;
            mParam.ProcParamters = "@CommID,@ConsumeType,@CardID,@MemberID,@ConsumerName,@Telephone,@PreStoredAmount,@ConsumeMemo,@IsReserve,@ConsumeID,@UserCode,@ConsumeSCode";
            mParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParam.Add("ConsumeType", ConsumeType, System.Data.SqlDbType.SmallInt);
            mParam.Add("CardID", CardID, System.Data.SqlDbType.BigInt);
            mParam.Add("MemberID", MemberID, System.Data.SqlDbType.BigInt);
            mParam.Add("ConsumerName", ConsumerName, 50);
            mParam.Add("Telephone", Telephone, 50);
            mParam.Add("PreStoredAmount", PreStoredAmount, System.Data.SqlDbType.Decimal);
            mParam.Add("ConsumeMemo", ConsumeMemo, 50);
            mParam.Add("IsReserve", IsReserve, System.Data.SqlDbType.SmallInt);
            // ConsumeID is added as an ordinary BigInt value, so nothing is read back; the method
            // returns void.
            mParam.Add("ConsumeID", ConsumeID, System.Data.SqlDbType.BigInt);
            mParam.Add("UserCode", UserCode, 20);
            // ConsumeSCode must be GUID text, as in Club_ConsumeList_Insert.
            mParam.Add("ConsumeSCode", ConsumeSCode, System.Data.SqlDbType.UniqueIdentifier);
            DAccess.Excute(mParam);
            Dispose();

        }
        #endregion

    }
}
