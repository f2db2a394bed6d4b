/*
 * Wraps the stored procedures for member cards, card audit requests, refund fee records and
 * consumption registrations, with one public method per procedure. Most methods fill a DbParamters
 * with a procedure name, an @-prefixed name list and matching typed Add calls, hand it to DAccess,
 * and then call Dispose on this instance before returning. Status queries turn the first cell of
 * the first row into an int or a bool, falling back to 0 or false. Two methods instead read a
 * BigInt in-out parameter named ConsumeID after PrepareCall, RegisterInOutParameter and
 * ExecuteNonQuery. The CutPage methods build no command; they pass a fixed view, key column and
 * sort direction, plus the caller's condition text, to GetProcCutPages.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables;

namespace BusinessRule
{
    /// <summary>
    /// 门店商品管理,操作类
    /// </summary>
    public partial class TWMaterial
    {
        /// <summary>
        /// 会员卡管理,挂失
        /// </summary> 
        public void Club_MemberCard_Loss(int CommID,long CardID,string UserCode)
        {
            // The ProcParamters string and the Add calls below name the same parameters in the
            // same order. The list carries the @ prefix and the Add names do not. Adding or
            // removing a procedure argument means changing both places together.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCard_Loss";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@CardID,@UserCode";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("CardID", CardID, SqlDbType.BigInt);
            // String arguments use the Add overload that takes a number as its third argument
            // rather than a SqlDbType. For user codes that number is 20 throughout this class.
            cmd.Add("UserCode", UserCode, 20);
            
            // Excute runs the procedure only for its effect. Nothing is read back, so this method
            // returns no count or status to the caller.
            DAccess.Excute(cmd);
            // Dispose runs on this instance after DAccess has finished. Any later call made on the
            // same object therefore comes after that Dispose.
            this.Dispose();
        }

        /// <summary>
        /// 会员卡退卡
        /// </summary> 
        public void Club_MemberCard_Refund(int CommID, long CardID,string ChargeMode, string UserCode,decimal CardUseAmount)
        {
            // Refund takes two values that loss, clear and transfer do not: ChargeMode as a string
            // and CardUseAmount as a decimal. Both come from the caller, and no amount is computed
            // in this method.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCard_Refund";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@CardID,@ChargeMode,@UserCode,@CardUseAmount";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("CardID", CardID, SqlDbType.BigInt);
            cmd.Add("ChargeMode", ChargeMode, 20);
            cmd.Add("UserCode", UserCode, 20);
            // CardUseAmount goes in as SqlDbType.Decimal. No precision or scale is set at this
            // point.
            cmd.Add("CardUseAmount", CardUseAmount, SqlDbType.Decimal);

            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 会员卡管理,注销
        /// </summary> 
        public void Club_MemberCard_Clear(int CommID, long CardID, string UserCode)
        {
            // Clear sends the same three values as the loss method and differs only in the
            // procedure name.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCard_Clear";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@CardID,@UserCode";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("CardID", CardID, SqlDbType.BigInt);
            cmd.Add("UserCode", UserCode, 20);

            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 会员卡管理, 转卡
        /// </summary> 
        public void Club_MemberCard_Transfer(int CommID, long CardID, long NewMemberID, string UserCode)
        {
            // NewMemberID is sent as a BigInt next to CardID. This method does not compare it with
            // the card's current member before the call.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCard_Transfer";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@CardID,@NewMemberID,@UserCode";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("CardID", CardID, SqlDbType.BigInt);
            cmd.Add("NewMemberID", NewMemberID, SqlDbType.BigInt);
            cmd.Add("UserCode", UserCode, 20);

            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 会员卡管理,查询有效开通时间
        /// </summary>
        /// <param name="MemberID">会员ID</param>
        /// <param name="CardID">卡ID</param>
        /// <param name="StanID">标准ID</param>
        /// <returns>返回查询统计结果</returns>
        public DataTable Club_MemberCard_GetPeriod(long MemberID, long CardID, long StanID)
        {
            // All three identifiers are sent as BigInt, with no CommID. The procedure's rows go
            // back to the caller unchanged.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCard_GetPeriod";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@MemberID,@CardID,@StanID";
            
            cmd.Add("MemberID", MemberID, SqlDbType.BigInt);
            cmd.Add("CardID", CardID, SqlDbType.BigInt);
            cmd.Add("StanID", StanID, SqlDbType.BigInt);

            // The table is taken into a local before Dispose runs, so the value returned is the
            // one DAccess produced.
            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 会员卡管理,查询卡优惠
        /// </summary>
        /// <param name="CardID">会员卡ID</param>
        /// <returns>返回查询统计结果</returns>
        public DataTable Club_MemberCard_GetDiscount(long CardID)
        {
            // Only CardID is sent. Unlike most card methods here, no CommID goes with it.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCard_GetDiscount";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CardID";

            cmd.Add("CardID", CardID, SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }
        
        /// <summary>
        /// 会员卡管理,查询是否已开通
        /// </summary>
        /// <param name="CardID">会员卡ID</param>
        /// <returns>返回状态值</returns>
        public int Club_MemberCard_IsOption(int CommID,long CardID)
        {
            // ret keeps its starting 0 when the procedure returns no rows or the cell fails to
            // convert. A caller therefore cannot tell an empty result from a stored 0.
            int ret = 0;
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCard_IsOption";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@CardID";
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("CardID", CardID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(cmd);
            if (dt.Rows.Count > 0)
            {
                // The IsOption column is read by name and converted through its string form. "1"
                // gives 1. A DBNull becomes "", which throws a FormatException, and a missing
                // column throws an ArgumentException; in both cases the empty catch leaves ret at
                // 0.
                try { ret = Convert.ToInt32(dt.Rows[0]["IsOption"].ToString()); }
                catch { }
            }
            this.Dispose();
            return ret;
        }

        /// <summary>
        /// 会员卡管理,查询是否已注销
        /// </summary>
        /// <param name="CardID">会员卡ID</param>
        /// <returns>返回状态值</returns>
        public int Club_MemberCard_IsClear(int CommID, long CardID)
        {
            // Same shape as the IsOption query, but the value is read by column position instead
            // of by name.
            int ret = 0;
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCard_IsClear";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@CardID";
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("CardID", CardID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(cmd);
            if (dt.Rows.Count > 0)
            {
                // Reading column 0 ties the result to the procedure's column order. A decimal text
                // such as "2.5" does not parse with Convert.ToInt32 and yields 0.
                try { ret = Convert.ToInt32(dt.Rows[0][0].ToString()); }
                catch { }
            }
            this.Dispose();
            return ret;
        }

        /// <summary>
        /// 会员卡管理,提取卡消费后,修改使用次数
        /// </summary>
        /// <param name="CardID">会员卡ID</param>
        public void Club_MemberCard_UpdateTimes(long CardID)
        {
            // Only CardID is passed, and the count change happens inside the procedure. Calling
            // this twice runs the procedure twice; nothing here guards against repeats.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCard_UpdateTimes";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CardID";
            cmd.Add("CardID", CardID, SqlDbType.BigInt);
            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 会员卡管理,验证卡适应性
        /// </summary>
        public DataTable Club_MemberCard_CheckSign(int CommID, long MemberID, string UseCardSign, int UseCardTimes, string UseMerchTypeCode, string UseCardSign1, string UseCardSign2)
        {
            // Seven values are sent. UseMerchTypeCode uses a length argument of 30, while the
            // three sign strings use 20. The caller has to inspect the returned rows to decide
            // whether the card fits.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCard_CheckSign";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@MemberID,@UseCardSign,@UseCardTimes,@UseMerchTypeCode,@UseCardSign1,@UseCardSign2";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("MemberID", MemberID, SqlDbType.BigInt);
            cmd.Add("UseCardSign", UseCardSign, 20);
            cmd.Add("UseCardTimes", UseCardTimes, SqlDbType.Int);
            cmd.Add("UseMerchTypeCode", UseMerchTypeCode, 30);
            cmd.Add("UseCardSign1", UseCardSign1, 20);
            cmd.Add("UseCardSign2", UseCardSign2, 20);

           // The table is returned as the procedure produced it; no row or column is checked here.
           DataTable dt = DAccess.DataTable(cmd);
           this.Dispose();
           return dt;
        }
        
        /// <summary>
        /// 会员卡管理,修改密码
        /// </summary>
        public void Club_MemberCard_ChanagePWD(int CommID, long CardID, string CardPwd)
        {
            // CommandText has to match the stored procedure name exactly as it is spelled,
            // including "ChanagePWD".
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCard_ChanagePWD";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@CardID,@CardPwd";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("CardID", CardID, SqlDbType.BigInt);
            // CardPwd is sent exactly as the caller supplied it; this method does not transform
            // it. Its length argument is 30.
            cmd.Add("CardPwd", CardPwd, 30);
            DAccess.Excute(cmd);
            this.Dispose();
        }
        
        /// <summary>
        /// 查询是否允许销售
        /// </summary> 
        public int Club_MemberCard_IsSale(int CommID, long MerchID, string BeginCardSign, string EndCardSign)
        {
            // The result follows the same first-row, first-column rule as the card status checks.
            // For example, a row holding 1 returns 1, and no rows returns 0.
            int ret = 0;
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCard_IsSale";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@MerchID,@BeginCardSign,@EndCardSign";
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("MerchID", MerchID, SqlDbType.BigInt);
            cmd.Add("BeginCardSign", BeginCardSign, 20);
            // The begin and end sign strings are passed as given. This method does not check that
            // one comes before the other.
            cmd.Add("EndCardSign", EndCardSign, 20);

            DataTable dt = DAccess.DataTable(cmd);
            if (dt.Rows.Count > 0)
            {
                try { ret = Convert.ToInt32(dt.Rows[0][0].ToString()); }
                catch { }
            }
            this.Dispose();
            return ret;
        }

        /// <summary>
        /// 查询卡密码是否正确
        /// </summary> 
        public int Club_MemberCard_CheckPwd(int CommID, long CardID, string CardPwd)
        {
            // A return of 0 covers both a procedure result of 0 and an empty or unconvertible
            // result. Any non-zero value comes from the procedure's first cell.
            int ret = 0;
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCard_CheckPwd";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@CardID,@CardPwd";
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("CardID", CardID, SqlDbType.BigInt);
            cmd.Add("CardPwd", CardPwd, 30);

            DataTable dt = DAccess.DataTable(cmd);
            if (dt.Rows.Count > 0)
            {
                // The conversion goes through ToString, so a numeric cell and its text form give
                // the same int.
                try { ret = Convert.ToInt32(dt.Rows[0][0].ToString()); }
                catch { }
            }
            this.Dispose();
            return ret;
        }

        /// <summary>
        /// 会员卡管理（使用档案） ,指定条件检索. 
        /// </summary>
        /// <param name="SQLEx">SQLEx检索　条件</param>
        /// <returns>返回查询统计结果</returns>
        public DataTable Club_MemberUseCard_Filter(string SQLEx)
        {
            // SQLEx is passed as one string parameter with length argument 1000. How the procedure
            // applies that text is not decided in this method.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberUseCard_Filter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx";
            
            // The condition text is forwarded without any change or check here.
            cmd.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// @会员卡管理（使用档案） ,指定条件列表查询（分页存储过程）
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">检索条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">页大小</param>
        /// <returns>标准列表</returns>
        public DataTable Club_MemberUseCard_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // No DbParamters is built in this method. Fixed table, select list, key column and
            // sort settings go to GetProcCutPages together with the caller's condition.
            DataTable dt = null;
            string TBCol; int IsDesc; string SortCol;

            string FromTB = "view_Club_MemberUseCard_Filter";	//表名
            string SelectCol = "*";												//选择列
            TBCol = "UseID";								//关键列
            // IsDesc is 1 here. The refund-fee listing further down is the only paging method in
            // this class that uses 0.
            IsDesc = 1;														//升/降序
	
            string WhereStr = "";
            SortCol = "UseID";
            int IsTotal = 0;				

            // WhereStr becomes a single space followed by SQLEx. So "and CommID=5" turns into "
            // and CommID=5", and a null SQLEx gives just " ", because concatenating null adds
            // nothing.
            WhereStr = " ";
            WhereStr += SQLEx;

            // GetProcCutPages takes Counts before pageCount, the reverse of this method's own out
            // parameters, and PageSize before PageNo. Keep that argument order if you edit the
            // call. Unlike the non-paging methods, this one does not call Dispose.
            dt = this.GetProcCutPages(out Counts, out pageCount, FromTB, SelectCol, PageSize, PageNo, TBCol, IsDesc, WhereStr, SortCol, IsTotal);
            return dt;
        }     

        /// <summary>
        /// 会员卡管理（挂失/注销／恢复）添加
        /// </summary>
        /// <param name="AuditCode">唯一号</param>
        /// <param name="AuditType">类型</param>
        /// <param name="CommID"></param>
        /// <param name="MemberID"></param>
        /// <param name="CardID"></param>
        /// <param name="NewMemberID"></param>
        /// <param name="NewMerchID"></param>
        /// <param name="NewMemberName"></param>
        /// <param name="NewCardSign"></param>
        /// <param name="NewCardPwd"></param>
        /// <param name="SupplyAmount"></param>
        /// <param name="RevokeDiscountAmount"></param>
        /// <param name="DealUserCode"></param>
        /// <param name="IsRevokeCard"></param>
        /// <param name="IsNewCard"></param>
        public void Club_MemberCardAuditing_Insert(string AuditCode, int AuditType, int CommID, long MemberID, long CardID, long NewMemberID, long NewMerchID, string NewMemberName, string NewCardSign, string NewCardPwd, decimal SupplyAmount, decimal RevokeDiscountAmount, string DealUserCode, int IsRevokeCard, int IsNewCard)
        {
            // AuditCode is a string added as UniqueIdentifier, so the value has to be convertible
            // to that type when the command runs.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCardAuditing_Insert";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@AuditCode,@AuditType,@CommID,@MemberID,@CardID,@NewMemberID,@NewMerchID,@NewMemberName,@NewCardSign,@NewCardPwd,@SupplyAmount,@RevokeDiscountAmount,@DealUserCode,@IsRevokeCard,@IsNewCard";

            cmd.Add("AuditCode", AuditCode, SqlDbType.UniqueIdentifier);
            // AuditType, IsRevokeCard and IsNewCard arrive as int but are sent as SmallInt. Values
            // outside -32768 to 32767 therefore cannot be stored.
            cmd.Add("AuditType", AuditType, SqlDbType.SmallInt);
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("MemberID", MemberID, SqlDbType.BigInt);
            cmd.Add("CardID", CardID, SqlDbType.BigInt);
            cmd.Add("NewMemberID", NewMemberID, SqlDbType.BigInt);
            cmd.Add("NewMerchID", NewMerchID, SqlDbType.BigInt);
            // NewMemberName uses length argument 50, NewCardSign 20 and NewCardPwd 30, matching
            // the sizes used for signs and passwords elsewhere in this class.
            cmd.Add("NewMemberName", NewMemberName, 50);
            cmd.Add("NewCardSign", NewCardSign, 20);
            cmd.Add("NewCardPwd", NewCardPwd, 30);
            cmd.Add("SupplyAmount", SupplyAmount, SqlDbType.Decimal);
            cmd.Add("RevokeDiscountAmount", RevokeDiscountAmount, SqlDbType.Decimal);
            cmd.Add("DealUserCode", DealUserCode, 20);
            cmd.Add("IsRevokeCard", IsRevokeCard, SqlDbType.SmallInt);
            cmd.Add("IsNewCard", IsNewCard, SqlDbType.SmallInt);

            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 会员卡管理（挂失/注销／恢复）,修改审核状态
        /// </summary> 
        public void Club_MemberCardAuditing_UpdateAidit(long AuditID,int IsAudit,string AuditUserCode,string AuditMemo)
        {
            // This method only records the decision fields: the flag, the user and the memo.
            // Club_MemberCardAuditing_Aidit runs a separate procedure, and nothing in this class
            // enforces an order between the two calls.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCardAuditing_UpdateAidit";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@AuditID,@IsAudit,@AuditUserCode,@AuditMemo";
          
            cmd.Add("AuditID", AuditID, SqlDbType.BigInt);
            cmd.Add("IsAudit", IsAudit, SqlDbType.SmallInt);
            cmd.Add("AuditUserCode", AuditUserCode, 20);
            // AuditMemo has length argument 200.
            cmd.Add("AuditMemo", AuditMemo, 200);
       
            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 会员卡管理（挂失/注销／恢复）审核处理
        /// </summary> 
        public long Club_MemberCardAuditing_Aidit(long AuditID)
        {
            // ret starts at 0 and is also passed as the initial value of the in-out parameter.
            long ret = 0;

            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCardAuditing_Aidit";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@AuditID";

            cmd.Add("AuditID", AuditID, SqlDbType.BigInt);
            // This follows a different path from Excute. PrepareCall takes the command,
            // RegisterInOutParameter adds ConsumeID, ExecuteNonQuery runs it, and GetInt64 reads
            // the value. The read has to come after execution, because that is when the in-out
            // value is filled.
            DAccess.PrepareCall(cmd);
            // ConsumeID is registered here directly; it is not part of the ProcParamters string
            // "@AuditID".
            DAccess.RegisterInOutParameter("ConsumeID", ret, SqlDbType.BigInt, 0);
            DAccess.ExecuteNonQuery(); 
			// There is no try block here, unlike in Club_ConsumeList_Insert. A failure while
			// reading ConsumeID reaches the caller, and the Dispose below is then skipped.
			ret = DAccess.GetInt64("ConsumeID");

            this.Dispose();
            return ret;
        }

        /// <summary>
        /// 会员卡管理（挂失/注销／恢复）,指定条件检索. 
        /// </summary>
        /// <param name="SQLEx">SQLEx检索　条件</param>
        /// <returns>返回查询统计结果</returns>
        public DataTable Club_MemberCardAuditing_Filter(string SQLEx)
        {
            // The audit filter uses the same single-string condition as the usage filter, with the
            // same length argument of 1000.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_MemberCardAuditing_Filter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx";

            cmd.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// @会员卡管理（挂失/注销／恢复）,指定条件列表查询（分页存储过程）
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">检索条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">页大小</param>
        /// <returns>标准列表</returns>
        public DataTable Club_MemberCardAuditing_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TBCol; int IsDesc; string SortCol;

            // This lists the audit view, keyed and sorted on AuditID in descending mode (IsDesc
            // 1).
            string FromTB = "view_Club_MemberCardAuditing_Filter";	//表名
            string SelectCol = "*";												//选择列
            TBCol = "AuditID";								//关键列
            IsDesc = 1;														//升/降序

            string WhereStr = "";
            SortCol = "AuditID";
            int IsTotal = 0;

            WhereStr = " ";
            // Like the usage listing, the condition is prefixed with one space, and null or empty
            // input leaves just " ".
            WhereStr += SQLEx;

            // The outputs are again passed in Counts, pageCount order, and this method does not
            // call Dispose.
            dt = this.GetProcCutPages(out Counts, out pageCount, FromTB, SelectCol, PageSize, PageNo, TBCol, IsDesc, WhereStr, SortCol, IsTotal);
            return dt;
        }

        #region 会员卡管理,客户补差（退卡使用）
        /// <summary>
        /// 会员卡管理,客户补差（退卡使用）,指定条件列表查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">检索条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">页大小</param>
        /// <returns>标准列表</returns>
        public DataTable Club_AuditFees_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // This paging method uses the refund-fee view, keyed on IID.
            DataTable dt = null;
            string TBCol; int IsDesc; string SortCol;

            string FromTB = "view_Club_AuditFees_Filter";	//表名
            string SelectCol = "*";							//选择列
            TBCol = "IID";									//关键列
            // IsDesc is 0 here, while the other three listings pass 1.
            IsDesc = 0;										//升/降序

            string WhereStr = "";
            SortCol = "IID";
            int IsTotal = 0;

            WhereStr = " ";
            WhereStr += SQLEx;

            // The call is the same as in the other listings, apart from the view, the key and the
            // sort flag.
            dt = this.GetProcCutPages(out Counts, out pageCount, FromTB, SelectCol, PageSize, PageNo, TBCol, IsDesc, WhereStr, SortCol, IsTotal);
            return dt;
        }

        /// <summary>
        /// 会员卡管理,客户补差（退卡使用）,指定条件检索. 
        /// </summary>
        /// <param name="SQLEx">SQLEx检索　条件</param>
        /// <returns>返回查询统计结果</returns>
        public DataTable Club_AuditFees_Filter(string SQLEx)
        {
            // The fee filter forwards the condition text to its own procedure and otherwise
            // matches the other filters.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_AuditFees_Filter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx";

            cmd.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 会员卡管理,客户补差（退卡使用）删除
        /// </summary>
        public void Club_AuditFees_Delete(long IID)
        {
            // The row is deleted by IID alone, with no CommID. Nothing is returned to show whether
            // a row matched.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_AuditFees_Delete";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@IID";

            cmd.Add("IID", IID, SqlDbType.BigInt);

            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 会员卡管理,客户补差（退卡使用）添加 
        /// </summary>
        public void Club_AuditFees_Insert(string AuditCode, long AuditID, int CommID, long StanID, long MemberID, long CardID, decimal ConsumePrice, decimal ConsumeCount, decimal ConsumeAmount, decimal DueAmount, string FeesStartDate, string FeesEndDate, string AccountUserCode, string FeesMemo)
        {
            // Fourteen values are sent. The amounts go as Decimal, the identifiers as BigInt or
            // Int, and AuditCode again as UniqueIdentifier.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_AuditFees_Insert";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@AuditCode,@AuditID,@CommID,@StanID,@MemberID,@CardID,@ConsumePrice,@ConsumeCount,@ConsumeAmount,@DueAmount,@FeesStartDate,@FeesEndDate,@AccountUserCode,@FeesMemo";

            cmd.Add("AuditCode", AuditCode, SqlDbType.UniqueIdentifier);
            cmd.Add("AuditID", AuditID, SqlDbType.BigInt);
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("StanID", StanID, SqlDbType.BigInt);
            cmd.Add("MemberID", MemberID, SqlDbType.BigInt);
            cmd.Add("CardID", CardID, SqlDbType.BigInt);
            cmd.Add("ConsumePrice", ConsumePrice, SqlDbType.Decimal);
            cmd.Add("ConsumeCount", ConsumeCount, SqlDbType.Decimal);
            cmd.Add("ConsumeAmount", ConsumeAmount, SqlDbType.Decimal);
            // DueAmount is sent as its own value, separate from ConsumeAmount. This method does
            // not derive either one from ConsumePrice and ConsumeCount.
            cmd.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            // The start and end dates arrive as strings but are added as DateTime, so turning them
            // into dates happens after this method.
            cmd.Add("FeesStartDate", FeesStartDate, SqlDbType.DateTime);
            cmd.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            cmd.Add("AccountUserCode", AccountUserCode, 20);
            // FeesMemo has length argument 30, much shorter than the 200 used for AuditMemo.
            cmd.Add("FeesMemo", FeesMemo, 30);

            DAccess.Excute(cmd);
            this.Dispose();
        }
        #endregion
        #region 客情登记管理
        /// <summary>
        /// 客情登记管理,指定条件列表查询（分页存储过程）
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">检索条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">页大小</param>
        /// <returns>标准列表</returns>
        public DataTable Club_ConsumeList_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TBCol; int IsDesc; string SortCol;

            // The consumption listing reads its view keyed on ConsumeID, with IsDesc 1.
            string FromTB = "view_Club_ConsumeList_Filter";	//表名
            string SelectCol = "*";												//选择列
            TBCol = "ConsumeID";								//关键列
            IsDesc = 1;														//升/降序
	
            string WhereStr = "";
            SortCol = "ConsumeID";
            int IsTotal = 0;				

            WhereStr = " ";
            WhereStr += SQLEx;

            // The same Counts-before-pageCount ordering applies here, and Dispose is not called.
            dt = this.GetProcCutPages(out Counts, out pageCount, FromTB, SelectCol, PageSize, PageNo, TBCol, IsDesc, WhereStr, SortCol, IsTotal);
            return dt;
        }

        /// <summary>
        /// 客情登记管理,添加
        /// </summary> 
        public long Club_ConsumeList_Insert(int CommID, int ConsumeType, long CardID, long MemberID,string ConsumerName,
            string Telephone,string ConsumeMemo,int IsReserve,string UserCode, string ConsumeSCode,long ConsumeID)
        {
            // ret stays 0 if reading ConsumeID back throws.
            long ret = 0;

            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_ConsumeList_Insert";
            cmd.CommandType = CommandType.StoredProcedure;
            // ConsumeID is in the ProcParamters list but is not added with cmd.Add like the other
            // ten names. It is supplied below as the in-out parameter instead.
            cmd.ProcParamters = "@CommID,@ConsumeType,@CardID,@MemberID,@ConsumerName,@Telephone,@ConsumeMemo,@IsReserve,@UserCode,@ConsumeSCode,@ConsumeID";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("ConsumeType", ConsumeType, SqlDbType.SmallInt);
            cmd.Add("CardID", CardID, SqlDbType.BigInt);
            cmd.Add("MemberID", MemberID, SqlDbType.BigInt);
            cmd.Add("ConsumerName", ConsumerName, 50);
            cmd.Add("Telephone", Telephone, 50);
            cmd.Add("ConsumeMemo", ConsumeMemo, 50);
            cmd.Add("IsReserve", IsReserve, SqlDbType.SmallInt);
            cmd.Add("UserCode", UserCode, 20);
            // ConsumeSCode is a string sent as UniqueIdentifier, as in the update and insert-check
            // methods.
            cmd.Add("ConsumeSCode", ConsumeSCode, SqlDbType.UniqueIdentifier);  
			// This uses the same PrepareCall, RegisterInOutParameter, ExecuteNonQuery and GetInt64
			// sequence as the audit method. The caller's ConsumeID is the value sent in, and the
			// value read back is what gets returned.
			DAccess.PrepareCall(cmd);
            DAccess.RegisterInOutParameter("ConsumeID", ConsumeID, SqlDbType.BigInt, 0);
			DAccess.ExecuteNonQuery(); 
                
            // The empty catch turns a failed read into a return of 0. An exception from
            // ExecuteNonQuery itself is not caught here.
            try { ret = DAccess.GetInt64("ConsumeID"); }
            catch { }

            this.Dispose();
            return ret;
        }

        /// <summary>
        /// 客情登记管理,修改
        /// </summary>
        public void Club_ConsumeList_Update(int CommID,int ConsumeType, long CardID, long MemberID, string ConsumerName,
            string Telephone, decimal PreStoredAmount, string ConsumeMemo, int IsReserve, long ConsumeID, string UserCode, string ConsumeSCode)
        {
            // Update sends PreStoredAmount, which Insert does not. It also passes ConsumeID as an
            // ordinary BigInt input rather than an in-out value.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_ConsumeList_Update";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@ConsumeType,@CardID,@MemberID,@ConsumerName,@Telephone,@PreStoredAmount,@ConsumeMemo,@IsReserve,@ConsumeID,@UserCode,@ConsumeSCode";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("ConsumeType", ConsumeType, SqlDbType.SmallInt);
            cmd.Add("CardID", CardID, SqlDbType.BigInt);
            cmd.Add("MemberID", MemberID, SqlDbType.BigInt);
            cmd.Add("ConsumerName", ConsumerName, 50);
            cmd.Add("Telephone", Telephone, 50);
            cmd.Add("PreStoredAmount", PreStoredAmount, SqlDbType.Decimal);
            cmd.Add("ConsumeMemo", ConsumeMemo, 50);
            cmd.Add("IsReserve", IsReserve, SqlDbType.SmallInt);
            cmd.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ConsumeSCode", ConsumeSCode, SqlDbType.UniqueIdentifier);

			// The update runs through Excute, and nothing about the row is returned.
			DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 客情登记管理,查询可添加消费
        /// </summary> 
        public bool Club_ConsumeList_IsInsert(int CommID, long ConsumeID, string UserCode, string ConsumeSCode, decimal BalanceAmount)
        {
            // ret stays false unless the first cell of the first row converts to a non-zero int.
            bool ret = false;

            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_ConsumeList_IsInsert";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@ConsumeID,@UserCode,@ConsumeSCode,@BalanceAmount";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ConsumeSCode", ConsumeSCode, SqlDbType.UniqueIdentifier);
            cmd.Add("BalanceAmount", BalanceAmount, SqlDbType.Decimal);
            
			DataTable  dt = DAccess.DataTable(cmd);
            if (dt.Rows.Count > 0)
			{
				// tableCount starts at 0, so a cell that fails to parse lands in the false branch.
				// For example, "3" gives true, "0" or "" gives false, and "-1" also gives true,
				// because only 0 maps to false.
				int tableCount=0;
			    try{tableCount = Convert.ToInt32(dt.Rows[0][0].ToString());}
			    catch{}
				if (tableCount == 0) { ret = false; }
			    else { ret = true;}
			}
            // This is the only method in the class that disposes its DataTable, which is safe to
            // do because the bool already holds the result.
            dt.Dispose();
            this.Dispose();
            return ret;
        }

        /// <summary>
        /// 客情登记管理,指定条件检索. 
        /// </summary>
        /// <param name="SQLEx">SQLEx检索　条件</param>
        /// <returns>返回查询统计结果</returns>
        public DataTable Club_ConsumeList_Filter(string SQLEx)
        {
            // The registration filter takes the same single condition string as the other filters.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_ConsumeList_Filter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx";

            cmd.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 客情登计管理,结帐处理
        /// </summary> 
        public void Club_ConsumeList_CheckOut(int CommID, long ConsumeID)
        {
            // CheckOut, Open and CheckCancel send the same two values and differ only in the
            // procedure name. None of them looks at the registration's current state before
            // calling.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_ConsumeList_CheckOut";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@ConsumeID";
            
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 客情登记管理,反结账处理
        /// </summary>
        public void Club_ConsumeList_Open(int CommID, long ConsumeID)
        {
            // Open uses the same CommID and ConsumeID pair as CheckOut but runs its own procedure.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_ConsumeList_Open";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@ConsumeID";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 客情登记管理,退号处理
        /// </summary>
        public void Club_ConsumeList_CheckCancel(int CommID, long ConsumeID)
        {
            // CheckCancel is the third procedure that takes only the CommID and ConsumeID pair.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_ConsumeList_CheckCancel";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@ConsumeID";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            DAccess.Excute(cmd);
            this.Dispose();
        }
        #endregion
        #region 客情消费管理
        /// <summary>
        /// 客情消费管理,根据客情登记ID 指定检索. 
        /// </summary>
        /// <param name="ConsumeID">客情登记ID</param>
        /// <returns>返回查询统计结果</returns>
        public DataTable Club_ConsumeList_TotalFilter(long ConsumeID)
        {
            // Only ConsumeID is sent, and the procedure's rows go back unchanged.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_ConsumeList_TotalFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@ConsumeID";
            
            cmd.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 客情消费管理,续费
        /// </summary>
        public void Club_ConsumeList_Renewals(int CommID,long ConsumeID, decimal RenewAmount,string ConsumeMemo,string UserCode)
        {
            // ConsumeMemo here uses length argument 500, compared with 50 in Insert and Update.
            DbParamters cmd = new DbParamters(); 
            cmd.CommandText = "Proc_Club_ConsumeList_Renewals";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@ConsumeID,@RenewAmount,@ConsumeMemo,@UserCode";
            
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            // RenewAmount is sent as given; this method does not check its sign or size.
            cmd.Add("RenewAmount", RenewAmount, SqlDbType.Decimal);
            cmd.Add("ConsumeMemo", ConsumeMemo, 500);
            cmd.Add("UserCode", UserCode, 20);
            
            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 客情消费管理,最终修改金额
        /// </summary>
        public void Club_ConsumeList_TotalUpdate(int CommID, long ConsumeID)
        {                  
            // Only identifiers are sent. Any amount is worked out by the procedure; none is passed
            // from here.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_ConsumeList_TotalUpdate";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@ConsumeID";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            
            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 客情消费管理,是否合格
        /// </summary>
        public void Club_ConsumeList_Acceptance(int CommID,long ConsumeID, int IsAcceptance, 
            string AcceptanceUserCode,decimal CompensateAmount,string AcceptanceMemo)
        {
            // IsAcceptance is an int sent as SmallInt, CompensateAmount is sent as Decimal, and
            // AcceptanceMemo uses length argument 200.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_ConsumeList_Acceptance";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@ConsumeID,@IsAcceptance,@AcceptanceUserCode,@CompensateAmount,@AcceptanceMemo";
            
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            cmd.Add("IsAcceptance", IsAcceptance, SqlDbType.SmallInt);
            cmd.Add("AcceptanceUserCode", AcceptanceUserCode, 20);
            cmd.Add("CompensateAmount", CompensateAmount, SqlDbType.Decimal);
            cmd.Add("AcceptanceMemo", AcceptanceMemo, 200);
            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 客情消费管理,是否合格取消
        /// </summary>
        public void Club_ConsumeList_AcceptanceCancel(int CommID, long ConsumeID)
        {
            // The cancel call takes the same two identifiers as the acceptance call, but none of
            // the acceptance values.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_Club_ConsumeList_AcceptanceCancel";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@ConsumeID";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            DAccess.Excute(cmd);
            this.Dispose();
        }
        #endregion
    }


}
