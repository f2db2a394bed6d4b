/*
 * Runs database commands for household records and related tables through the partial VelneRo
 * class. Each public method either builds a DbParamters by hand or passes a table item to an RDA
 * helper. By hand, it sets a stored procedure name, a comma-separated list of its parameters and
 * typed values. Through the helper, SQLParamters builds the command for Insert, Update, Delete,
 * DeleteMain, Filter or GetMaxNum. Writes go through DAccess.Excute and reads through
 * DAccess.DataTable, and every public method except the CutPage ones then calls Dispose. Inserts
 * for households, projects, handovers and inspections first take a key from a private GetMaxNum
 * lookup, while the CutPage methods hand a view, key column and caller filter to GetProcCutPages.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.House;
using DBComTables.TELTEVIA;
using RuleDataAchieve;
using RuleDataAchieve.House;
using RuleDataAchieve.HSPR;
namespace BusinessRule
{
    public partial class VelneRo 
    {
        #region 二房租客管理——租客续租到期
        /// <summary>
        /// Runs Proc_HSPR_Customer_ReletUpdate for one LiveID. StartDate and EndDate stay strings
        /// and are only tagged as DateTime, so turning them into dates is left to the DbParamters
        /// layer and the provider. Nothing here checks that StartDate comes before EndDate.
        /// </summary>
        public void HSPR_Customer_ReletUpdate(long LiveID, string StartDate, string EndDate)
        {
            DbParamters dPara = new DbParamters();
            dPara.CommandText = "Proc_HSPR_Customer_ReletUpdate";
            dPara.CommandType = CommandType.StoredProcedure;
            dPara.ProcParamters = "@LiveID,@StartDate,@EndDate";
            dPara.Add("LiveID", LiveID, SqlDbType.BigInt);
            dPara.Add("StartDate", StartDate, SqlDbType.DateTime);
            dPara.Add("EndDate", EndDate, SqlDbType.DateTime);
            // Dispose runs only after Excute returns; if Excute throws, Dispose is skipped because
            // there is no finally block, and the same holds for every method below.
            DAccess.Excute(dPara);
            Dispose();
        }
        #endregion

        #region 二房租客管理——出租到期
        /// <summary>
        /// Runs Proc_HSPR_Customer_ReletQuit for one LiveID under CommID with a cause and a time.
        /// ChargeCause is added with a size of 50 instead of a SqlDbType, and ChargeTime is a
        /// string tagged DateTime, as in the renewal method above.
        /// </summary>
        public void HSPR_Customer_ReletQuit(int CommID, long LiveID, string ChargeCause, string ChargeTime)
        {
            DbParamters dPara = new DbParamters();
            dPara.CommandText = "Proc_HSPR_Customer_ReletQuit";
            dPara.CommandType = CommandType.StoredProcedure;
            dPara.ProcParamters = "@CommID,@LiveID,@ChargeCause,@ChargeTime";
            dPara.Add("CommID", CommID, SqlDbType.Int);
            dPara.Add("LiveID", LiveID, SqlDbType.BigInt);
            dPara.Add("ChargeCause", ChargeCause, 50);
            dPara.Add("ChargeTime", ChargeTime, SqlDbType.DateTime);
            DAccess.Excute(dPara);
            Dispose();
        }
        #endregion

        #region 房间使用情况
        /// <summary>
        /// Asks Proc_HSPR_RoomUseState_Update to refresh the state for RoomSign under CommID. Which
        /// state gets written is decided entirely by the procedure, and nothing is returned.
        /// </summary>
        public void HSPR_RoomUseState_Update(int CommID, string RoomSign)
        {
            DbParamters dPara = new DbParamters();
            dPara.CommandText = "Proc_HSPR_RoomUseState_Update";
            dPara.CommandType = CommandType.StoredProcedure;
            dPara.ProcParamters = "@CommID,@RoomSign";
            dPara.Add("CommID", CommID, SqlDbType.Int);
            dPara.Add("RoomSign", RoomSign, SqlDbType.NVarChar);
            DAccess.Excute(dPara);
            Dispose();
        }
        #endregion

        #region 住户管理——监控录像
        /// <summary>
        /// The four RoomVideo methods share one shape: a fresh RDAHSPRRoomVideo receives the item,
        /// SQLParamters picks the command for the requested operation, and DAccess runs it. This
        /// insert does no GetMaxNum lookup, unlike the household insert below, so no key is
        /// generated in this method.
        /// </summary>
        public void HSPR_RoomVideo_Insert(ref TbHSPRRoomVideo Item)
        {
            RDAHSPRRoomVideo rdaHSPRRoomVideo = new RDAHSPRRoomVideo();
            rdaHSPRRoomVideo.Item = Item;
            DbParamters dPara=rdaHSPRRoomVideo.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        public void HSPR_RoomVideo_Update(ref TbHSPRRoomVideo Item)
        {
            RDAHSPRRoomVideo rdaHSPRRoomVideo = new RDAHSPRRoomVideo();
            rdaHSPRRoomVideo.Item = Item;
            DbParamters dPara=rdaHSPRRoomVideo.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        /// <summary>
        /// Only IID is set on the helper's own Item, so the Delete command is built from an item
        /// whose other fields keep their starting values.
        /// </summary>
        public void HSPR_RoomVideo_Delete(long IID)
        {
            RDAHSPRRoomVideo rdaHSPRRoomVideo = new RDAHSPRRoomVideo();
            rdaHSPRRoomVideo.Item.IID = IID;
            DbParamters dPara = rdaHSPRRoomVideo.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        /// <summary>
        /// Item is taken by ref but never reassigned, so the caller's variable is unchanged. The
        /// DataTable is fetched before Dispose runs and is then returned, and the caller owns it
        /// from then on.
        /// </summary>
        public DataTable HSPR_RoomVideo_Filter(ref TbHSPRRoomVideo Item)
        {
            RDAHSPRRoomVideo rdaHSPRRoomVideo = new RDAHSPRRoomVideo();
            rdaHSPRRoomVideo.Item = Item;
            DbParamters dPara = rdaHSPRRoomVideo.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dPara);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 住户管理——住户基本信息
        /// <summary>
        /// Takes the new HoldID from HSPR_Household_GetMaxNum and stores it in the caller's item
        /// before inserting, so the key reaches the caller through the ref parameter as well as the
        /// return value. The number is used exactly as returned, with nothing added. If the lookup
        /// finds no row or a value that won't convert, the key is 0 and the insert still runs.
        /// </summary>
        public long HSPR_Household_Base_Insert(ref TbHSPRHousehold Item)
        {
            // Only CommID and an empty SQLEx go into the lookup. The key is written before the
            // item is handed to the helper, so the insert is built from an item that already
            // carries it.
            long result = HSPR_Household_GetMaxNum(Item.CommID, "");
            Item.HoldID = result;
            RDAHSPRHousehold rdaHSPRHousehold = new RDAHSPRHousehold();
            rdaHSPRHousehold.Item = Item;
            DbParamters dPara=rdaHSPRHousehold.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            // Dispose is called once here, after both the key lookup and the insert have gone
            // through DAccess; GetMaxNum itself does not call it.
            this.Dispose();
            return result;
        }
        /// <summary>
        /// Passes the item unchanged to the helper's Update command. No key is generated here, so
        /// the item must already carry its own HoldID.
        /// </summary>
        public void HSPR_Household_Base_Update(ref TbHSPRHousehold Item)
        {
            RDAHSPRHousehold rdaHSPRHousehold = new RDAHSPRHousehold();
            rdaHSPRHousehold.Item = Item;
            DbParamters dPara=rdaHSPRHousehold.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        /// <summary>
        /// Key-only delete: only HoldID is set on a fresh helper item before the Delete command is
        /// built.
        /// </summary>
        public void HSPR_Household_Base_Delete(long HoldID)
        {
            RDAHSPRHousehold rdaHSPRHousehold = new RDAHSPRHousehold();
            rdaHSPRHousehold.Item.HoldID = HoldID;
            DbParamters dPara = rdaHSPRHousehold.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        /// <summary>
        /// Builds the same Delete command as the single-argument overload, then appends three
        /// parameters for the reason, time and user. DeleteHouseHoldBackTime is parsed with
        /// Convert.ToDateTime in the current culture. An unparseable string throws FormatException
        /// before Excute, so nothing runs, and a null string becomes DateTime.MinValue.
        /// </summary>
        public void HSPR_Household_Base_Delete(long HoldID, string DeleteHouseHoldReasons, string DeleteHouseHoldBackTime, string DeleteHouseHoldBackUser)
        {
            RDAHSPRHousehold rdaHSPRHousehold = new RDAHSPRHousehold();
            rdaHSPRHousehold.Item.HoldID = HoldID;
            DbParamters dPara = rdaHSPRHousehold.SQLParamters(DbParamtersEnum.Delete);
            // Added with neither a SqlDbType nor a size, unlike the two parameters after it, so
            // this Add overload decides its type on its own.
            dPara.Add("DeleteHouseHoldReasons", DeleteHouseHoldReasons);
            dPara.Add("DeleteHouseHoldBackTime", Convert.ToDateTime(DeleteHouseHoldBackTime), SqlDbType.DateTime);
            dPara.Add("DeleteHouseHoldBackUser", DeleteHouseHoldBackUser, 50);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        /// <summary>
        /// Returns whatever rows the helper's Filter command yields for the fields set on Item; the
        /// table is read before Dispose and handed back after it.
        /// </summary>
        public DataTable HSPR_Household_Base_Filter(ref TbHSPRHousehold Item)
        {
            RDAHSPRHousehold rdaHSPRHousehold = new RDAHSPRHousehold();
            rdaHSPRHousehold.Item = Item;
            DbParamters dPara = rdaHSPRHousehold.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dPara);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 住户管理——收件用住户纸质地址UI修改
        /// <summary>
        /// Writes PaperCodeAddress for one HoldID through Proc_HSPR_Household_UpdatePaperAddress.
        /// NVarChar is given with no size, so the length is left to the provider and the procedure.
        /// </summary>
        public void HSPR_Household_UpdatePaperAddress(long HoldID, string PaperCodeAddress)
        {
            DbParamters dPara = new DbParamters();
            dPara.CommandText = "Proc_HSPR_Household_UpdatePaperAddress";
            dPara.CommandType = CommandType.StoredProcedure;
            dPara.ProcParamters = "@HoldID,@PaperCodeAddress";
            dPara.Add("HoldID", HoldID, SqlDbType.BigInt);
            dPara.Add("PaperCodeAddress", PaperCodeAddress, SqlDbType.NVarChar);
            DAccess.Excute(dPara);
            Dispose();
        }
        #endregion

        #region 住户兴趣爱好
        /// <summary>
        /// The four HouseholdInterests methods follow the RoomVideo pattern with
        /// RDAHSPRHouseholdInterests, and this insert also takes no key from a lookup.
        /// </summary>
        public void HSPR_HouseholdInterests_Insert(ref TbHSPRHouseholdInterests Item)
        {
            RDAHSPRHouseholdInterests rdaHSPRHouseholdInterests = new RDAHSPRHouseholdInterests();
            rdaHSPRHouseholdInterests.Item = Item;
            DbParamters dPara = rdaHSPRHouseholdInterests.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        public void HSPR_HouseholdInterests_Update(ref TbHSPRHouseholdInterests Item)
        {
            RDAHSPRHouseholdInterests rdaHSPRHouseholdInterests = new RDAHSPRHouseholdInterests();
            rdaHSPRHouseholdInterests.Item = Item;
            DbParamters dPara = rdaHSPRHouseholdInterests.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        /// <summary>
        /// Deletes by HouseholdID, the only field set on the helper's item. Whether that removes
        /// one row or several is up to the command the helper builds.
        /// </summary>
        public void HSPR_HouseholdInterests_Delete(long HouseholdID)
        {
            RDAHSPRHouseholdInterests rdaHSPRHouseholdInterests = new RDAHSPRHouseholdInterests();
            rdaHSPRHouseholdInterests.Item.HouseholdID = HouseholdID;
            DbParamters dPara = rdaHSPRHouseholdInterests.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        public DataTable HSPR_HouseholdInterests_Filter(ref TbHSPRHouseholdInterests Item)
        {
            RDAHSPRHouseholdInterests rdaHSPRHouseholdInterests = new RDAHSPRHouseholdInterests();
            rdaHSPRHouseholdInterests.Item = Item;
            DbParamters dPara = rdaHSPRHouseholdInterests.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dPara);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 住户管理——住户信息统计
        /// <summary>
        /// Fetches one page of view_HSPR_Household_Filter through GetProcCutPages, keyed and
        /// ordered by HoldID, and never calls Dispose. This method declares pageCount before
        /// Counts, but GetProcCutPages receives Counts first, and PageSize goes ahead of PageNo.
        /// Keep those positions when editing either side.
        /// </summary>
        public DataTable HSPR_Household_CutPage(out int pageCount,out int Counts,string SQLEx,int PageNo,int PageSize)
        {
            DataTable dtReturn = null;
            string table = "view_HSPR_Household_Filter";
            string fields="*";
	        string keyField="HoldID";
	        int Dsc = 0;
	        string sql="";
	        string fieldOrder="HoldID";
	        int OrderType=0;	//设置排序类型, 非 0 值则降序
	        // The condition text starts as one space and SQLEx is appended verbatim. SQLEx "X=1"
	        // becomes " X=1", and a null or empty SQLEx leaves just " ".
	        sql=" ";
            sql+=SQLEx;
            dtReturn = GetProcCutPages(out Counts,out pageCount,table, fields, PageSize, PageNo, keyField, Dsc, sql, fieldOrder, OrderType);
            return dtReturn;
        }
        /// <summary>
        /// Same paging call as HSPR_Household_CutPage but against view_HSPR_Household_Filter2;
        /// every other argument, including the HoldID key and ascending order, is identical.
        /// </summary>
        public DataTable HSPR_HouseholdDoor_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtReturn = null;
            string table = "view_HSPR_Household_Filter2";
            string fields = "*";
            string keyField = "HoldID";
            int Dsc = 0;
            string sql = "";
            string fieldOrder = "HoldID";
            int OrderType = 0;	//设置排序类型, 非 0 值则降序
            sql = " ";
            sql += SQLEx;
            dtReturn = GetProcCutPages(out Counts, out pageCount, table, fields, PageSize, PageNo, keyField, Dsc, sql, fieldOrder, OrderType);
            return dtReturn;
        }
        /// <summary>
        /// Runs the helper's GetMaxNum command for CommID and returns the first cell of the first
        /// row as a long. The cell goes through ToString before Convert.ToInt64, so a numeric 1005
        /// becomes "1005" and then 1005. DBNull becomes an empty string, fails to convert and
        /// leaves the result at 0, and an empty table also gives 0.
        /// </summary>
        private long HSPR_Household_GetMaxNum(int CommID, string strSQL)
        {
            long result = 0;
            RDAHSPRHousehold rdaHSPRHousehold = new RDAHSPRHousehold();
            rdaHSPRHousehold.Item.CommID = CommID;
            rdaHSPRHousehold.Item.SQLEx = strSQL;
            DbParamters dPara=rdaHSPRHousehold.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dtResult = DAccess.DataTable(dPara);
            if (dtResult.Rows.Count > 0)
            {
                // Any conversion failure is swallowed and the method returns 0 instead of
                // throwing. That covers a decimal string like "12.5" and overflow past
                // long.MaxValue.
                try
                {
                    result = Convert.ToInt64(dtResult.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the local table is disposed; the instance Dispose is not called, so
            // HSPR_Household_Base_Insert goes on to run its insert before its own Dispose.
            dtResult.Dispose();
            return result;
        }
        #endregion

        #region 住户管理——批量导入
        /// <summary>
        /// Imports one row of household data through Proc_HSPR_Household_InputExcel. The
        /// ProcParamters list and the Add calls name the same 14 parameters in the same order, so
        /// keep both in step when changing parameters.
        /// </summary>
        public void HSPR_Household_InputExcel(int CommID, string CustName, string RoomSign, string MemberName, string Relationship, string Sex, string PaperName, string PaperCode, string MobilePhone, string Surname, string Name, DateTime Birthday, string WorkUnit, string Memo)
        {
            DbParamters dPara = new DbParamters();
            dPara.CommandText = "Proc_HSPR_Household_InputExcel";
            dPara.CommandType = CommandType.StoredProcedure;
            dPara.ProcParamters = "@CommID,@CustName,@RoomSign,@MemberName,@Relationship,@Sex,@PaperName,@PaperCode,@MobilePhone,@Surname,@Name,@Birthday,@WorkUnit,@Memo";
            dPara.Add("CommID", CommID, SqlDbType.Int);
            dPara.Add("CustName", CustName, SqlDbType.NVarChar);
            dPara.Add("RoomSign", RoomSign, SqlDbType.NVarChar);
            dPara.Add("MemberName", MemberName, SqlDbType.NVarChar);
            dPara.Add("Relationship", Relationship, SqlDbType.NVarChar);
            dPara.Add("Sex", Sex, SqlDbType.NVarChar);
            dPara.Add("PaperName", PaperName, SqlDbType.NVarChar);
            dPara.Add("PaperCode", PaperCode, SqlDbType.NVarChar);
            dPara.Add("MobilePhone", MobilePhone, SqlDbType.NVarChar);
            dPara.Add("Surname", Surname, SqlDbType.NVarChar);
            dPara.Add("Name", Name, SqlDbType.NVarChar);
            // Birthday is already a DateTime, unlike the date strings elsewhere in this file, so
            // no parsing happens in this method.
            dPara.Add("Birthday", Birthday, SqlDbType.DateTime);
            dPara.Add("WorkUnit", WorkUnit, SqlDbType.NVarChar);
            dPara.Add("Memo", Memo, SqlDbType.NVarChar);
            DAccess.Excute(dPara);
            Dispose();
        }

        /// <summary>
        /// Calls the same procedure name with the 14 base parameters plus 10 more, 24 in all, each
        /// extra string sent with a size of 50. Which overload a caller picks decides how many
        /// parameters the procedure receives.
        /// </summary>
        public void HSPR_Household_InputExcel(int CommID, string CustName, string RoomSign, string MemberName, string Relationship, string Sex, string PaperName, string PaperCode, string MobilePhone, string Surname, string Name, DateTime Birthday, string WorkUnit, string Memo,
            string OtherPhone, string WorkIndustry, string CustomerRating, string SpecialCustomerName, string IsEnterpriseWeChat, string Likes, string Pet, string IsCommittee, string IsPayer, string PaymentHabits)
        {
            DbParamters dPara = new DbParamters();
            dPara.CommandText = "Proc_HSPR_Household_InputExcel";
            dPara.CommandType = CommandType.StoredProcedure;
            dPara.ProcParamters = "@CommID,@CustName,@RoomSign,@MemberName,@Relationship,@Sex,@PaperName,@PaperCode,@MobilePhone,@Surname,@Name,@Birthday,@WorkUnit,@Memo,@OtherPhone,@WorkIndustry,@CustomerRating,@SpecialCustomerName,@IsEnterpriseWeChat,@Likes,@Pet,@IsCommittee,@IsPayer,@PaymentHabits";
            dPara.Add("CommID", CommID, SqlDbType.Int);
            dPara.Add("CustName", CustName, SqlDbType.NVarChar);
            dPara.Add("RoomSign", RoomSign, SqlDbType.NVarChar);
            dPara.Add("MemberName", MemberName, SqlDbType.NVarChar);
            dPara.Add("Relationship", Relationship, SqlDbType.NVarChar);
            dPara.Add("Sex", Sex, SqlDbType.NVarChar);
            dPara.Add("PaperName", PaperName, SqlDbType.NVarChar);
            dPara.Add("PaperCode", PaperCode, SqlDbType.NVarChar);
            dPara.Add("MobilePhone", MobilePhone, SqlDbType.NVarChar);
            dPara.Add("Surname", Surname, SqlDbType.NVarChar);
            dPara.Add("Name", Name, SqlDbType.NVarChar);
            dPara.Add("Birthday", Birthday, SqlDbType.DateTime);
            dPara.Add("WorkUnit", WorkUnit, SqlDbType.NVarChar);
            dPara.Add("Memo", Memo, SqlDbType.NVarChar);
            // Flag-like values such as IsPayer and IsCommittee are plain strings here, so their
            // text goes to the procedure unchanged.
            dPara.Add("OtherPhone", OtherPhone, 50);
            dPara.Add("WorkIndustry", WorkIndustry, 50);
            dPara.Add("CustomerRating", CustomerRating, 50);
            dPara.Add("SpecialCustomerName", SpecialCustomerName, 50);
            dPara.Add("IsEnterpriseWeChat", IsEnterpriseWeChat, 50);
            dPara.Add("Likes", Likes, 50);
            dPara.Add("Pet", Pet, 50);
            dPara.Add("IsCommittee", IsCommittee, 50);
            dPara.Add("IsPayer", IsPayer, 50);
            dPara.Add("PaymentHabits", PaymentHabits, 50);
            DAccess.Excute(dPara);
            Dispose();
        }
        #endregion

        #region 住户管理——成员清单
        /// <summary>
        /// Returns true when Proc_HSPR_Household_IsRelation yields at least one row for the CustID
        /// and MemberCode pair. The row contents are never read, so an empty result is the only way
        /// to get false. Add is given names with the @ prefix here, unlike most methods in this
        /// file.
        /// </summary>
        public bool HSPR_Household_IsRelation(long CustID, long MemberCode)
        {
            bool IsTrue = false;
            DbParamters dPara = new DbParamters();
            dPara.CommandText = "Proc_HSPR_Household_IsRelation";
            dPara.CommandType = CommandType.StoredProcedure;
            dPara.ProcParamters = "@CustID,@MemberCode";
            dPara.Add("@CustID", CustID, SqlDbType.BigInt);
            dPara.Add("@MemberCode", MemberCode, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(dPara);
            if (dt.Rows.Count > 0)
            {
                IsTrue = true;
            }
            dt.Dispose();
            Dispose();
            return IsTrue;
        }

        /// <summary>
        /// Reads the FeesDebtsAmount column of the first row returned for CustID. The value goes
        /// through ToString and Convert.ToDecimal in the current culture, so "1234.50" yields
        /// 1234.50. No row, DBNull, a non-numeric string or a missing column all leave the result
        /// at 0, because the column lookup also sits inside the try.
        /// </summary>
        public Decimal HSPR_Household_FeesDebtsAmount(long CustID)
        {
            Decimal result = 0;
            DbParamters dPara = new DbParamters();
            dPara.CommandText = "Proc_HSPR_Household_FeesDebtsAmount";
            dPara.CommandType = CommandType.StoredProcedure;
            dPara.ProcParamters = "@CustID";
            dPara.Add("@CustID", CustID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(dPara);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                try
                {
                    result = Convert.ToDecimal(dr["FeesDebtsAmount"].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            Dispose();
            return result;
        }

        /// <summary>
        /// Returns the rows of Proc_HSPR_Household_SearchMember for CustID without inspecting them;
        /// the table is read before Dispose.
        /// </summary>
        public DataTable HSPR_Household_SearchMember(long CustID)
        {
            DbParamters dPara = new DbParamters();
            dPara.CommandText = "Proc_HSPR_Household_SearchMember";
            dPara.CommandType = CommandType.StoredProcedure;
            dPara.ProcParamters = "@CustID";
            dPara.Add("@CustID", CustID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(dPara);
            Dispose();
            return dt;
        }
        #endregion

        #region 住户管理——其它附件
        /// <summary>
        /// Takes Item by value, unlike the other methods for this table, and generates no key for
        /// it.
        /// </summary>
        public void HSPR_HouseholdAdjunct_Base_Insert(TbHSPRHouseholdAdjunct Item)
        {
            RDAHSPRHouseholdAdjunct rdaHSPRHouseholdAdjunct = new RDAHSPRHouseholdAdjunct();
            rdaHSPRHouseholdAdjunct.Item = Item;
            DbParamters dPara = rdaHSPRHouseholdAdjunct.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        public void HSPR_HouseholdAdjunct_Base_Update(ref TbHSPRHouseholdAdjunct Item)
        {
            RDAHSPRHouseholdAdjunct rdaHSPRHouseholdAdjunct = new RDAHSPRHouseholdAdjunct();
            rdaHSPRHouseholdAdjunct.Item = Item;
            DbParamters dPara = rdaHSPRHouseholdAdjunct.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        /// <summary>
        /// Deletes by the string AdjunctCode, the only field set on the helper's item.
        /// </summary>
        public void HSPR_HouseholdAdjunct_Base_Delete(string AdjunctCode)
        {
            RDAHSPRHouseholdAdjunct rdaHSPRHouseholdAdjunct = new RDAHSPRHouseholdAdjunct();
            rdaHSPRHouseholdAdjunct.Item.AdjunctCode = AdjunctCode;
            DbParamters dPara = rdaHSPRHouseholdAdjunct.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        /// <summary>
        /// Builds the helper's DeleteMain command from HoldID alone, so rows are matched by HoldID
        /// instead of by AdjunctCode as in the single delete above.
        /// </summary>
        public void HSPR_HouseholdAdjunct_Base_DeleteMain(long HoldID)
        {
            RDAHSPRHouseholdAdjunct rdaHSPRHouseholdAdjunct = new RDAHSPRHouseholdAdjunct();
            rdaHSPRHouseholdAdjunct.Item.HoldID = HoldID;
            DbParamters dPara = rdaHSPRHouseholdAdjunct.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        public DataTable HSPR_HouseholdAdjunct_Base_Filter(ref TbHSPRHouseholdAdjunct Item)
        {
            RDAHSPRHouseholdAdjunct rdaHSPRHouseholdAdjunct = new RDAHSPRHouseholdAdjunct();
            rdaHSPRHouseholdAdjunct.Item = Item;
            DbParamters dPara = rdaHSPRHouseholdAdjunct.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dPara);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 住户管理——户主
        /// <summary>
        /// Calls Proc_HSPR_Household_Head with HoldID, a Household_Head string and a Type selector,
        /// and returns its rows; how Type changes the result is decided by the procedure. Type is
        /// an int but is sent as BigInt, which widens without loss.
        /// </summary>
        public DataTable HSPR_Household_Base_Head(long HoldID, string Household_Head, int Type)
        {
            DbParamters dPara = new DbParamters();
            dPara.CommandText = "Proc_HSPR_Household_Head";
            dPara.CommandType = CommandType.StoredProcedure;
            dPara.ProcParamters = "@HoldID,@Household_Head,@Type";
            dPara.Add("HoldID", HoldID, SqlDbType.BigInt);
            dPara.Add("Household_Head", Household_Head, SqlDbType.VarChar);
            dPara.Add("Type", Type, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(dPara);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 项目——项目登记
        /// <summary>
        /// Same key-then-insert order as the household insert. HSPR_HousingProj_GetMaxNum supplies
        /// ProjID, the key is written into the caller's item before the helper receives it, and the
        /// same number is returned. A failed lookup yields 0.
        /// </summary>
        public long HSPR_HousingProj_Base_Insert(ref TbHSPRHousingProj Item)
        {
            long result = HSPR_HousingProj_GetMaxNum(Item.CommID, "");
            Item.ProjID = result;
            RDAHSPRHousingProj rdaHSPRHousingProj = new RDAHSPRHousingProj();
            rdaHSPRHousingProj.Item = Item;
            DbParamters dPara=rdaHSPRHousingProj.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            this.Dispose();
            return result;
        }
        public void HSPR_HousingProj_Base_Update(ref TbHSPRHousingProj Item)
        {
            RDAHSPRHousingProj rdaHSPRHousingProj = new RDAHSPRHousingProj();
            rdaHSPRHousingProj.Item = Item;
            DbParamters dPara=rdaHSPRHousingProj.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        /// <summary>
        /// Key-only delete: only ProjID is set on a fresh helper item.
        /// </summary>
        public void HSPR_HousingProj_Base_Delete(long ProjID)
        {
            RDAHSPRHousingProj rdaHSPRHousingProj = new RDAHSPRHousingProj();
            rdaHSPRHousingProj.Item.ProjID = ProjID;
            DbParamters dPara=rdaHSPRHousingProj.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        public DataTable HSPR_HousingProj_Base_Filter(ref TbHSPRHousingProj Item)
        {
            RDAHSPRHousingProj rdaHSPRHousingProj = new RDAHSPRHousingProj();
            rdaHSPRHousingProj.Item = Item;
            DbParamters dPara=rdaHSPRHousingProj.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dPara);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 项目——分页
        /// <summary>
        /// Pages view_HSPR_HousingProj_Filter by ProjID with the same argument layout as the
        /// household paging method, including the leading space before SQLEx and Counts passed
        /// first. There is no Dispose call.
        /// </summary>
        public DataTable HSPR_HousingProj_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtReturn = null;
            string table = "view_HSPR_HousingProj_Filter";
            string fields = "*";
            string keyField = "ProjID";
            int Dsc = 0;
            string sql = "";
            string fieldOrder = "ProjID";
            int OrderType = 0;	//设置排序类型, 非 0 值则降序
            sql = " ";
            sql += SQLEx;
            dtReturn = GetProcCutPages(out Counts, out pageCount, table, fields, PageSize, PageNo, keyField, Dsc, sql, fieldOrder, OrderType);
            return dtReturn;
        }
        #endregion

        #region 项目——内部使用
        /// <summary>
        /// Same lookup as HSPR_Household_GetMaxNum but through RDAHSPRHousingProj: first cell of
        /// the first row as a long, 0 on no row or a failed conversion. It does not call the
        /// instance Dispose, so the project insert runs its own command before disposing.
        /// </summary>
        private long HSPR_HousingProj_GetMaxNum(int CommID, string strSQL)
        {
            long result = 0;
            RDAHSPRHousingProj rdaHSPRHousingProj = new RDAHSPRHousingProj();
            rdaHSPRHousingProj.Item.CommID = CommID;
            rdaHSPRHousingProj.Item.SQLEx=strSQL;
            DbParamters dPara=rdaHSPRHousingProj.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dtResult=DAccess.DataTable(dPara);
            if(dtResult.Rows.Count > 0)
            {
                try
                {
                    result = Convert.ToInt64(dtResult.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dtResult.Dispose();
            return result;
        }
        #endregion

        #region 交房——交房登记
        /// <summary>
        /// Handover insert with the same order: HSPR_DataTransfer_GetMaxNum supplies TranID, the
        /// key goes into the caller's item before the helper copies it, and the same number is
        /// returned.
        /// </summary>
        public long HSPR_DataTransfer_Base_Insert(ref TbHSPRDataTransfer Item)
        {
            long result = HSPR_DataTransfer_GetMaxNum(Item.CommID, "");
            Item.TranID = result;
            RDAHSPRDataTransfer rdaHSPRDataTransfer = new RDAHSPRDataTransfer();
            rdaHSPRDataTransfer.Item = Item;
            DbParamters dPara=rdaHSPRDataTransfer.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            this.Dispose();
            return result;
        }
        public void HSPR_DataTransfer_Base_Update(ref TbHSPRDataTransfer Item)
        {
            RDAHSPRDataTransfer rdaHSPRDataTransfer = new RDAHSPRDataTransfer();
            rdaHSPRDataTransfer.Item = Item;
            DbParamters dPara=rdaHSPRDataTransfer.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        /// <summary>
        /// Key-only delete: only TranID is set on a fresh helper item.
        /// </summary>
        public void HSPR_DataTransfer_Base_Delete(long TranID)
        {
            RDAHSPRDataTransfer rdaHSPRDataTransfer = new RDAHSPRDataTransfer();
            rdaHSPRDataTransfer.Item.TranID = TranID;
            DbParamters dPara=rdaHSPRDataTransfer.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        public DataTable HSPR_DataTransfer_Base_Filter(ref TbHSPRDataTransfer Item)
        {
            RDAHSPRDataTransfer rdaHSPRDataTransfer = new RDAHSPRDataTransfer();
            rdaHSPRDataTransfer.Item = Item;
            DbParamters dPara=rdaHSPRDataTransfer.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dPara);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 交房——分页
        /// <summary>
        /// Pages view_HSPR_DataTransfer_Filter keyed and ordered by TranID, with the same argument
        /// layout and the same lack of Dispose as the other paging methods.
        /// </summary>
        public DataTable HSPR_DataTransfer_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtReturn = null;
            string table = "view_HSPR_DataTransfer_Filter";
            string fields = "*";
            string keyField = "TranID";
            int Dsc = 0;
            string sql = "";
            string fieldOrder = "TranID";
            int OrderType = 0;	//设置排序类型, 非 0 值则降序
            sql = " ";
            sql += SQLEx;
            dtReturn = GetProcCutPages(out Counts, out pageCount, table, fields, PageSize, PageNo, keyField, Dsc, sql, fieldOrder, OrderType);
            return dtReturn;
        }
        #endregion

        #region 交房——内部使用
        /// <summary>
        /// First-cell lookup through RDAHSPRDataTransfer, returning 0 on no row or a failed
        /// conversion and leaving the instance undisposed for the insert that calls it.
        /// </summary>
        private long HSPR_DataTransfer_GetMaxNum(int CommID, string strSQL)
        {
            long result = 0;
            RDAHSPRDataTransfer rdaHSPRDataTransfer = new RDAHSPRDataTransfer();
            rdaHSPRDataTransfer.Item.CommID = CommID;
            rdaHSPRDataTransfer.Item.SQLEx=strSQL;
            DbParamters dPara=rdaHSPRDataTransfer.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dtResult=DAccess.DataTable(dPara);
            if(dtResult.Rows.Count > 0)
            {
                try
                {
                    result = Convert.ToInt64(dtResult.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dtResult.Dispose();
            return result;
        }
        #endregion

        #region 巡房——巡房记录
        /// <summary>
        /// Inspection insert with the same order: HSPR_HousingInsp_GetMaxNum supplies InspID, the
        /// key is written into the caller's item before the insert, and the same number is
        /// returned.
        /// </summary>
        public long HSPR_HousingInsp_Base_Insert(ref TbHSPRHousingInsp Item)
        {
            long result = HSPR_HousingInsp_GetMaxNum(Item.CommID, "");
            Item.InspID = result;
            RDAHSPRHousingInsp rdaHSPRHousingInsp = new RDAHSPRHousingInsp();
            rdaHSPRHousingInsp.Item = Item;
            DbParamters dPara=rdaHSPRHousingInsp.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            this.Dispose();
            return result;
        }
        public void HSPR_HousingInsp_Base_Update(ref TbHSPRHousingInsp Item)
        {
            RDAHSPRHousingInsp rdaHSPRHousingInsp = new RDAHSPRHousingInsp();
            rdaHSPRHousingInsp.Item = Item;
            DbParamters dPara=rdaHSPRHousingInsp.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        /// <summary>
        /// Key-only delete: only InspID is set on a fresh helper item.
        /// </summary>
        public void HSPR_HousingInsp_Base_Delete(long InspID)
        {
            RDAHSPRHousingInsp rdaHSPRHousingInsp = new RDAHSPRHousingInsp();
            rdaHSPRHousingInsp.Item.InspID = InspID;
            DbParamters dPara=rdaHSPRHousingInsp.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }

        public DataTable HSPR_HousingInsp_Base_Filter(ref TbHSPRHousingInsp Item)
        {
            RDAHSPRHousingInsp rdaHSPRHousingInsp = new RDAHSPRHousingInsp();
            rdaHSPRHousingInsp.Item = Item;
            DbParamters dPara=rdaHSPRHousingInsp.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dPara);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 巡房——分页
        /// <summary>
        /// Pages view_HSPR_HousingInsp_Filter keyed and ordered by InspID, with the same argument
        /// layout and no Dispose.
        /// </summary>
        public DataTable HSPR_HousingInsp_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtReturn = null;
            string table = "view_HSPR_HousingInsp_Filter";
            string fields = "*";
            string keyField = "InspID";
            int Dsc = 0;
            string sql = "";
            string fieldOrder = "InspID";
            int OrderType = 0;	//设置排序类型, 非 0 值则降序
            sql = " ";
            sql += SQLEx;
            dtReturn = GetProcCutPages(out Counts, out pageCount, table, fields, PageSize, PageNo, keyField, Dsc, sql, fieldOrder, OrderType);
            return dtReturn;
        }
        #endregion

        #region 巡房——内部使用
        /// <summary>
        /// First-cell lookup through RDAHSPRHousingInsp, 0 on no row or a failed conversion, with
        /// no instance Dispose so the inspection insert can run first.
        /// </summary>
        private long HSPR_HousingInsp_GetMaxNum(int CommID, string strSQL)
        {
            long result = 0;
            RDAHSPRHousingInsp rdaHSPRHousingInsp = new RDAHSPRHousingInsp();
            rdaHSPRHousingInsp.Item.CommID = CommID;
            rdaHSPRHousingInsp.Item.SQLEx=strSQL;
            DbParamters dPara=rdaHSPRHousingInsp.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dtResult=DAccess.DataTable(dPara);
            if(dtResult.Rows.Count > 0)
            {
                try
                {
                    result = Convert.ToInt64(dtResult.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dtResult.Dispose();
            return result;
        }
        #endregion

        #region 巡房——巡房明细
        /// <summary>
        /// Inserts a detail row through RDAHSPRHousingInspDetail with no key lookup, so any key
        /// must already be on the item. Item is taken by ref but never reassigned.
        /// </summary>
        public void HSPR_HousingInspDetail_Base_Insert(ref TbHSPRHousingInspDetail Item)
        {
            RDAHSPRHousingInspDetail rdaHSPRHousingInspDetail = new RDAHSPRHousingInspDetail();
            rdaHSPRHousingInspDetail.Item = Item;
            DbParamters dPara=rdaHSPRHousingInspDetail.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        #endregion
    }
}
