/*
 * Runs stored procedures and paged view queries for bank fee records, bank info and several
 * agent-setting tables. Each method builds a DbParamters object, then hands it to DAccess either
 * to execute or to fill a DataTable. Some methods build that object by hand from a procedure name,
 * an "@"-prefixed argument list and typed values. Others pass a Tb record to an RDA helper, whose
 * SQLParamters builds it for a DbParamtersEnum operation. The CutPage methods instead pass a view
 * name, all columns, IID as key and sort column, and a caller-supplied condition to the shared
 * GetProcCutPages. Every method except the CutPage ones calls Dispose once DAccess returns, and
 * each call creates its own parameter object.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.BackSys;
using RuleDataAchieve.Charges;
using DBComTables.BackSys;
using DBComTables.Charges;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 审核银行收费
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="BankName"></param>
        /// <param name="OrganizeCode"></param>
        /// <param name="BuildSNum"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        public void HSPR_BankFeesSearch_InsUpdate(int CommID , string UserCode, string BankName, string OrganizeCode, int BuildSNum, string StartDate, string EndDate , int IsLateFee , string BankBeginDate)
        {
            // The command is built by hand. ProcParamters names each argument with "@" in the same
            // order as the Add calls below, which name them without it, so adding or removing an
            // argument means changing both the list and an Add call.
            DbParamters arObjPara = new DbParamters();
            arObjPara.CommandText = "Proc_HSPR_BankFeesSearch_InsUpdate";
            arObjPara.CommandType = CommandType.StoredProcedure;
            arObjPara.ProcParamters = "@CommID,@UserCode,@BankName,@OrganizeCode,@BuildSNum,@StartDate,@EndDate,@IsLateFee,@BankBeginDate";
            arObjPara.Add("CommID", CommID, SqlDbType.Int);
            // These string arguments pass an int (20, 20, 100) in place of a SqlDbType, so a
            // different Add overload takes them. The same 20 is reused for UserCode in the step,
            // delete and undo methods below.
            arObjPara.Add("UserCode", UserCode, 20);
            arObjPara.Add("BankName", BankName, 20);
            arObjPara.Add("OrganizeCode", OrganizeCode, 100);
            arObjPara.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            // StartDate, EndDate and BankBeginDate arrive as strings but are declared DateTime, so
            // their text has to convert to a date when the procedure runs; this method does no
            // parsing or checking of its own.
            arObjPara.Add("StartDate", StartDate, SqlDbType.DateTime);
            arObjPara.Add("EndDate", EndDate, SqlDbType.DateTime);
            // IsLateFee is an int in C# but declared SmallInt, so only values in the SmallInt
            // range can be sent.
            arObjPara.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            arObjPara.Add("BankBeginDate", BankBeginDate, SqlDbType.DateTime);
            // Excute is used because nothing is read back. There is no try/finally, so Dispose
            // runs only when Excute returns normally; an exception leaves this method before
            // reaching it.
            DAccess.Excute(arObjPara);
            Dispose();
        }
        /// <summary>
        /// 审核银行收费 ----步骤方式执行
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="BankName"></param>
        /// <param name="OrganizeCode"></param>
        /// <param name="BuildSNum"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        public void HSPR_BankFeesSearch_InsUpdateStep(int CommID, string UserCode, string BankName, string OrganizeCode, int BuildSNum, string StartDate, string EndDate, int Step)
        {
            // Same shape as HSPR_BankFeesSearch_InsUpdate but for the Step procedure: IsLateFee
            // and BankBeginDate are dropped and Step is added, giving eight names in the list to
            // match eight Add calls.
            DbParamters arObjPara = new DbParamters();
            arObjPara.CommandText = "Proc_HSPR_BankFeesSearch_InsUpdateStep";
            arObjPara.CommandType = CommandType.StoredProcedure;
            arObjPara.ProcParamters = "@CommID,@UserCode,@BankName,@OrganizeCode,@BuildSNum,@StartDate,@EndDate,@Step";
            arObjPara.Add("CommID", CommID, SqlDbType.Int);
            arObjPara.Add("UserCode", UserCode, 20);
            arObjPara.Add("BankName", BankName, 20);
            arObjPara.Add("OrganizeCode", OrganizeCode, 100);
            arObjPara.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            arObjPara.Add("StartDate", StartDate, SqlDbType.DateTime);
            arObjPara.Add("EndDate", EndDate, SqlDbType.DateTime);
            // Step is forwarded unchanged as an Int; this method places no limit on its value, so
            // any range rules belong to the procedure.
            arObjPara.Add("Step", Step, SqlDbType.Int);
            DAccess.Excute(arObjPara);
            Dispose();
        }
        /// <summary>
        /// 修改支付状态
        /// </summary>
        /// <param name="IID"></param>
        /// <param name="IsPay"></param>
        public void HSPR_BankFeesSearch_UpdateIsPay(long IID , int IsPay)
        {
            // IID is a long mapped to BigInt and IsPay an int mapped to SmallInt. The procedure
            // runs through DAccess.DataTable rather than Excute, and the method returns nothing to
            // the caller.
            DbParamters arObjPara = new DbParamters();
            arObjPara.CommandText = "Proc_HSPR_BankFeesSearch_UpdateIsPay";
            arObjPara.CommandType = CommandType.StoredProcedure;
            arObjPara.ProcParamters = "@IID,@IsPay";
            arObjPara.Add("IID", IID, SqlDbType.BigInt);
            arObjPara.Add("IsPay", IsPay, SqlDbType.SmallInt);
            DataTable objLogin = DAccess.DataTable(arObjPara);
            Dispose();
        }
        /// <summary>
        /// 批修改支付状态
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <param name="IsPay"></param>
        public void HSPR_BankFeesSearch_UpdateAllIsPay(string SQLEx, int IsPay)
        {
            // SQLEx goes in as text with width 4000 and is not checked or altered here, so the
            // procedure receives exactly the string the caller built.
            DbParamters arObjPara = new DbParamters();
            arObjPara.CommandText = "Proc_HSPR_BankFeesSearch_UpdateAllIsPay";
            arObjPara.CommandType = CommandType.StoredProcedure;
            arObjPara.ProcParamters = "@SQLEx,@IsPay";
            arObjPara.Add("SQLEx", SQLEx, 4000);
            arObjPara.Add("IsPay", IsPay, SqlDbType.SmallInt);
            DataTable objLogin = DAccess.DataTable(arObjPara);
            Dispose();
        }
        /// <summary>
        /// 过滤因为工号输错而拆分的数据
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_BankFeesSearch_Filter(string SQLEx) 
        {
        // The one argument, SQLEx, is given width 1000 here, unlike the 4000 used for it in
        // HSPR_BankFeesSearch_UpdateAllIsPay.
        DbParamters arObjPara = new DbParamters();
        arObjPara.CommandText = "Proc_HSPR_BankFeesSearch_Filter";
        arObjPara.CommandType = CommandType.StoredProcedure;
        arObjPara.ProcParamters = "@SQLEx";
        arObjPara.Add("SQLEx", SQLEx, 1000);
        // The table is held in a local so that Dispose can run before it is returned to the
        // caller.
        DataTable objLogin = DAccess.DataTable(arObjPara);
        Dispose();
        return objLogin;
        }
        /// <summary>
        /// 删除银行收费数据
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        public void HSPR_BankFeesSearch_Delete(int CommID, string UserCode)
        {
            // Takes only CommID and UserCode, the same pair as HSPR_BankFeesSearch_UpdateIsNoPay;
            // which rows are affected is decided entirely inside the procedure.
            DbParamters arObjPara = new DbParamters();
            arObjPara.CommandText = "Proc_HSPR_BankFeesSearch_Delete";
            arObjPara.CommandType = CommandType.StoredProcedure;
            arObjPara.ProcParamters = "@CommID,@UserCode";
            arObjPara.Add("CommID", CommID, SqlDbType.Int);
            arObjPara.Add("UserCode", UserCode, 20);
            DAccess.Excute(arObjPara);
            Dispose();
        }
        /// <summary>
        /// 撤销审核银行收费
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        public void HSPR_BankFeesSearch_UpdateIsNoPay(int CommID, string UserCode)
        {
            // Same two arguments and same Excute path as the delete above; only the procedure name
            // differs, and nothing is returned.
            DbParamters arObjPara = new DbParamters();
            arObjPara.CommandText = "Proc_HSPR_BankFeesSearch_UpdateIsNoPay";
            arObjPara.CommandType = CommandType.StoredProcedure;
            arObjPara.ProcParamters = "@CommID,@UserCode";
            arObjPara.Add("CommID", CommID, SqlDbType.Int);
            arObjPara.Add("UserCode", UserCode, 20);
            DAccess.Excute(arObjPara);
            Dispose();
        }
        /// <summary>
        /// Paged read of view_HSPR_BankFeesSearch_Filter with every column, IID as both key and
        /// sort column, and SQLEx as the condition. pageCount and Counts are filled by
        /// GetProcCutPages, and unlike the other methods this one does not call Dispose.
        /// </summary>
        public DataTable HSPR_BankFeesSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TableName = "view_HSPR_BankFeesSearch_Filter";
            string FieldStr = "*";
            string ID = "IID";
            // GroupType and OrderType are fixed at 0 in every paged read in this class; callers
            // cannot change grouping or sort direction through these methods.
            int GroupType = 0;
            string Where = "";
            string OrderStr = "IID";
            int OrderType = 0;
            // The empty starting value is replaced at once. Where ends up as one space followed by
            // SQLEx verbatim. For example, SQLEx "IsPay = 1" gives " IsPay = 1", and an empty or
            // null SQLEx gives " ", since string concatenation treats null as empty.
            Where = " ";
            Where += SQLEx;

            // Counts is passed before pageCount, the reverse of this method's own out parameters;
            // keep that mapping if either signature is changed, or the two totals swap.
            dt=GetProcCutPages(out Counts ,out pageCount , TableName, FieldStr, PageSize, PageNo, ID, GroupType, Where, OrderStr, OrderType);
           
            return dt;
        }
       /// <summary>
       /// The record goes to a new RDASystemBankInfo helper whose SQLParamters(Insert) builds the
       /// command. Item is taken by ref but never reassigned, so the caller's variable refers to
       /// the same object afterward.
       /// </summary>
       public void System_BankInfo_Base_Insert(ref TbSystemBankInfo Item)
        {
            RDASystemBankInfo rda= new RDASystemBankInfo();
            rda.Item = Item;
            DbParamters arObjPara= rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(arObjPara);
            Dispose();
         }
       /// <summary>
       /// Same path as the insert with DbParamtersEnum.Update; the operation value is the only
       /// difference between the two methods.
       /// </summary>
       public void System_BankInfo_Base_Update(ref TbSystemBankInfo Item)
       {
           RDASystemBankInfo rda = new RDASystemBankInfo();
           rda.Item = Item;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Update);
           DAccess.Excute(arObjPara);
           Dispose();
       }
       public void System_BankInfo_Base_Delete(long IID) 
       {
           RDASystemBankInfo rda = new RDASystemBankInfo();
           // Only IID is set on the helper's own Item, so this line depends on the
           // RDASystemBankInfo constructor leaving Item non-null. Every other field keeps whatever
           // the constructor gave it.
           rda.Item.IID = IID;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Delete);
           DAccess.Excute(arObjPara);
           Dispose();

       }
       /// <summary>
       /// Same record-to-parameters path with Filter, but read through DAccess.DataTable. The table
       /// is captured before Dispose and then returned.
       /// </summary>
       public DataTable System_BankInfo_Base_Filter(ref TbSystemBankInfo Item)
       {
           RDASystemBankInfo rda = new RDASystemBankInfo();
           rda.Item = Item;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Filter);
           DataTable dt= DAccess.DataTable(arObjPara);
           Dispose();
           return dt;

       }
        /// <summary>
        /// Same paging call as HSPR_BankFeesSearch_CutPage against view_System_BankInfo_Filter;
        /// only the view name differs.
        /// </summary>
        public DataTable System_BankInfo_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TableName = "view_System_BankInfo_Filter";
            string FieldStr = "*";
            string ID = "IID";
            int GroupType = 0;
            string Where = "";
            string OrderStr = "IID";
            int OrderType = 0;
            Where = " ";
            Where += SQLEx;

            // Counts is again passed ahead of pageCount, the reverse of this method's signature.
            dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldStr, PageSize, PageNo, ID, GroupType, Where, OrderStr, OrderType);

            return dt;
        }

      /// <summary>
      /// 添加代理商信息
      /// </summary>
      /// <param name="Item"></param>
       public void HSPR_BankAgentSet_Base_Insert(ref TbHSPRBankAgentSet  Item)
        {
            // Agent-set insert follows the same helper pattern as the system bank info methods,
            // with RDAHSPRBankAgentSet and TbHSPRBankAgentSet. A fresh helper per call means no
            // parameters carry over from an earlier call.
            RDAHSPRBankAgentSet rda= new RDAHSPRBankAgentSet();
            rda.Item = Item;
            DbParamters arObjPara= rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(arObjPara);
            Dispose();
         }
       /// <summary>
       /// 更新代理商信息
       /// </summary>
       /// <param name="Item"></param>
       public void HSPR_BankAgentSet_Base_Update(ref TbHSPRBankAgentSet Item)
       {
           RDAHSPRBankAgentSet rda = new RDAHSPRBankAgentSet();
           rda.Item = Item;
           // The only difference from the insert above is DbParamtersEnum.Update. The same Item
           // object is used, and the ref parameter is never reassigned.
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Update);
           DAccess.Excute(arObjPara);
           Dispose();
       }
       /// <summary>
       /// 删除代理商信息
       /// </summary>
       /// <param name="IID"></param>
       public void HSPR_BankAgentSet_Base_Delete(long IID) 
       {
           RDAHSPRBankAgentSet rda = new RDAHSPRBankAgentSet();
           // Delete sets only IID on the helper's constructor-made Item, so a null Item there
           // would make this line throw before any database call.
           rda.Item.IID = IID;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Delete);
           DAccess.Excute(arObjPara);
           Dispose();

       }
       /// <summary>
       /// 查询代理商
       /// </summary>
       /// <param name="Item"></param>
       /// <returns></returns>
       public DataTable HSPR_BankAgentSet_Base_Filter(ref TbHSPRBankAgentSet Item)
       {
           RDAHSPRBankAgentSet rda = new RDAHSPRBankAgentSet();
           rda.Item = Item;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Filter);
           // The filter result is read into a local first so Dispose can run before the table is
           // returned.
           DataTable dt= DAccess.DataTable(arObjPara);
           Dispose();
           return dt;

       }
        /// <summary>
        /// 分页查询代理商信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_BankAgentSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Same paging pattern as the other CutPage methods; only this view name changes, with
            // IID as key and sort column and SQLEx appended after one space.
            string TableName = "view_HSPR_BankAgentSet_Filter";
            string FieldStr = "*";
            string ID = "IID";
            int GroupType = 0;
            string Where = "";
            string OrderStr = "IID";
            int OrderType = 0;
            Where = " ";
            Where += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldStr, PageSize, PageNo, ID, GroupType, Where, OrderStr, OrderType);

            return dt;
        }






       /// <summary>
       /// 添加银行信息
       /// </summary>
       /// <param name="Item"></param>
        public void HSPR_BankInfo_Base_Insert(ref TbHSPRBankInfo Item)
        {
            // Bank info insert: same helper path with RDAHSPRBankInfo; Item passed by ref is
            // handed over without being replaced.
            RDAHSPRBankInfo rda = new RDAHSPRBankInfo();
            rda.Item = Item;
            DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(arObjPara);
            Dispose();
        }
       public void HSPR_BankInfo_Base_Update(ref TbHSPRBankInfo Item)
       {
           RDAHSPRBankInfo rda = new RDAHSPRBankInfo();
           rda.Item = Item;
           // Update differs from the insert only in the DbParamtersEnum value passed to
           // SQLParamters.
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Update);
           DAccess.Excute(arObjPara);
           Dispose();
       }

       public void HSPR_BankInfo_Base_Delete(long IID)
       {
           RDAHSPRBankInfo rda = new RDAHSPRBankInfo();
           // Only IID is filled on the helper-created record before the delete parameters are
           // built.
           rda.Item.IID = IID;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Delete);
           DAccess.Excute(arObjPara);
           Dispose();

       }
       public DataTable HSPR_BankInfo_Base_Filter(ref TbHSPRBankInfo Item)
       {
           RDAHSPRBankInfo rda = new RDAHSPRBankInfo();
           rda.Item = Item;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Filter);
           // Read through DAccess.DataTable and returned after Dispose, as in the other filter
           // methods.
           DataTable dt= DAccess.DataTable(arObjPara);
           Dispose();
           return dt;

       }
        public DataTable HSPR_BankInfo_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Paged read of view_HSPR_BankInfo_Filter; Counts and pageCount come back from
            // GetProcCutPages in swapped argument order, as above.
            string TableName = "view_HSPR_BankInfo_Filter";
            string FieldStr = "*";
            string ID = "IID";
            int GroupType = 0;
            string Where = "";
            string OrderStr = "IID";
            int OrderType = 0;
            Where = " ";
            Where += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldStr, PageSize, PageNo, ID, GroupType, Where, OrderStr, OrderType);

            return dt;
        }
       public void HSPR_BankTLAgentSet_Base_Insert(ref TbHSPRBankTLAgentSet Item)
        {
            // TL agent-set insert through RDAHSPRBankTLAgentSet, following the same
            // build-then-Excute-then-Dispose order as the other insert methods.
            RDAHSPRBankTLAgentSet rda= new RDAHSPRBankTLAgentSet();
            rda.Item = Item;
            DbParamters arObjPara= rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(arObjPara);
            Dispose();
         }
       public void HSPR_BankTLAgentSet_Base_Update(ref TbHSPRBankTLAgentSet Item)
       {
           RDAHSPRBankTLAgentSet rda = new RDAHSPRBankTLAgentSet();
           rda.Item = Item;
           // Same as the insert except for DbParamtersEnum.Update.
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Update);
           DAccess.Excute(arObjPara);
           Dispose();
       }
       public void HSPR_BankTLAgentSet_Base_Delete(long IID) 
       {
           RDAHSPRBankTLAgentSet rda = new RDAHSPRBankTLAgentSet();
           // Relies on the RDAHSPRBankTLAgentSet constructor having created Item, since only its
           // IID is assigned here.
           rda.Item.IID = IID;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Delete);
           DAccess.Excute(arObjPara);
           Dispose();

       }
       public DataTable HSPR_BankTLAgentSet_Base_Filter(ref TbHSPRBankTLAgentSet Item)
       {
           RDAHSPRBankTLAgentSet rda = new RDAHSPRBankTLAgentSet();
           rda.Item = Item;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Filter);
           // The returned table is whatever the Filter command yields. An empty result still comes
           // back as the table DAccess returns, with no extra check here.
           DataTable dt= DAccess.DataTable(arObjPara);
           Dispose();
           return dt;

       }
        public DataTable HSPR_BankTLAgentSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Paged read of view_HSPR_BankTLAgentSet_Filter with the same fixed key, sort column
            // and zero group and order types.
            string TableName = "view_HSPR_BankTLAgentSet_Filter";
            string FieldStr = "*";
            string ID = "IID";
            int GroupType = 0;
            string Where = "";
            string OrderStr = "IID";
            int OrderType = 0;
            Where = " ";
            Where += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldStr, PageSize, PageNo, ID, GroupType, Where, OrderStr, OrderType);

            return dt;
        }
       public void HSPR_BankUniAgentSet_Base_Insert(ref TbHSPRBankUniAgentSet Item)
        {
            // Uni agent-set insert through RDAHSPRBankUniAgentSet, with the same by-ref Item
            // handling as the other inserts.
            RDAHSPRBankUniAgentSet rda= new RDAHSPRBankUniAgentSet();
            rda.Item = Item;
            DbParamters arObjPara= rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(arObjPara);
            Dispose();
         }
       public void HSPR_BankUniAgentSet_Base_Update(ref TbHSPRBankUniAgentSet Item)
       {
           RDAHSPRBankUniAgentSet rda = new RDAHSPRBankUniAgentSet();
           rda.Item = Item;
           // Update path; only the enum value differs from the insert.
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Update);
           DAccess.Excute(arObjPara);
           Dispose();
       }
       public void HSPR_BankUniAgentSet_Base_Delete(long IID) 
       {
           RDAHSPRBankUniAgentSet rda = new RDAHSPRBankUniAgentSet();
           // Delete by IID alone on the helper's own record.
           rda.Item.IID = IID;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Delete);
           DAccess.Excute(arObjPara);
           Dispose();

       }
       public DataTable HSPR_BankUniAgentSet_Base_Filter(ref TbHSPRBankUniAgentSet Item)
       {
           RDAHSPRBankUniAgentSet rda = new RDAHSPRBankUniAgentSet();
           rda.Item = Item;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Filter);
           DataTable dt= DAccess.DataTable(arObjPara);
           Dispose();
           return dt;

       }
        public DataTable HSPR_BankUniAgentSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Paged read of view_HSPR_BankUniAgentSet_Filter; SQLEx is appended after a single
            // space without changes.
            string TableName = "view_HSPR_BankUniAgentSet_Filter";
            string FieldStr = "*";
            string ID = "IID";
            int GroupType = 0;
            string Where = "";
            string OrderStr = "IID";
            int OrderType = 0;
            Where = " ";
            Where += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldStr, PageSize, PageNo, ID, GroupType, Where, OrderStr, OrderType);

            return dt;
        }
       public void HSPR_BankYJFAgentSet_Base_Insert(ref TbHSPRBankYJFAgentSet Item)
        {
            // YJF agent-set insert through RDAHSPRBankYJFAgentSet, built, executed, then followed
            // by Dispose.
            RDAHSPRBankYJFAgentSet rda= new RDAHSPRBankYJFAgentSet();
            rda.Item = Item;
            DbParamters arObjPara= rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(arObjPara);
            Dispose();
         }
       public void HSPR_BankYJFAgentSet_Base_Update(ref TbHSPRBankYJFAgentSet Item)
       {
           RDAHSPRBankYJFAgentSet rda = new RDAHSPRBankYJFAgentSet();
           rda.Item = Item;
           // Update path; same Item and helper type as the insert.
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Update);
           DAccess.Excute(arObjPara);
           Dispose();
       }
       public void HSPR_BankYJFAgentSet_Base_Delete(long IID) 
       {
           RDAHSPRBankYJFAgentSet rda = new RDAHSPRBankYJFAgentSet();
           // Only IID is set before SQLParamters(Delete) is called.
           rda.Item.IID = IID;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Delete);
           DAccess.Excute(arObjPara);
           Dispose();

       }
       public DataTable HSPR_BankYJFAgentSet_Base_Filter(ref TbHSPRBankYJFAgentSet Item)
       {
           RDAHSPRBankYJFAgentSet rda = new RDAHSPRBankYJFAgentSet();
           rda.Item = Item;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Filter);
           DataTable dt= DAccess.DataTable(arObjPara);
           Dispose();
           return dt;

       }
        public DataTable HSPR_BankYJFAgentSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Paged read of view_HSPR_BankYJFAgentSet_Filter, ordered by IID.
            string TableName = "view_HSPR_BankYJFAgentSet_Filter";
            string FieldStr = "*";
            string ID = "IID";
            int GroupType = 0;
            string Where = "";
            string OrderStr = "IID";
            int OrderType = 0;
            Where = " ";
            Where += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldStr, PageSize, PageNo, ID, GroupType, Where, OrderStr, OrderType);

            return dt;
        }
       public void HSPR_BankYZFAgentSet_Base_Insert(ref TbHSPRBankYZFAgentSet Item)
        {
            // YZF agent-set insert through RDAHSPRBankYZFAgentSet, same pattern as the inserts
            // above.
            RDAHSPRBankYZFAgentSet rda= new RDAHSPRBankYZFAgentSet();
            rda.Item = Item;
            DbParamters arObjPara= rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(arObjPara);
            Dispose();
         }
       public void HSPR_BankYZFAgentSet_Base_Update(ref TbHSPRBankYZFAgentSet Item)
       {
           RDAHSPRBankYZFAgentSet rda = new RDAHSPRBankYZFAgentSet();
           rda.Item = Item;
           // Update path; only DbParamtersEnum.Update differs.
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Update);
           DAccess.Excute(arObjPara);
           Dispose();
       }
       public void HSPR_BankYZFAgentSet_Base_Delete(long IID) 
       {
           RDAHSPRBankYZFAgentSet rda = new RDAHSPRBankYZFAgentSet();
           // Delete depends on the helper's constructor-made Item, and only IID is set on it.
           rda.Item.IID = IID;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Delete);
           DAccess.Excute(arObjPara);
           Dispose();

       }
       public DataTable HSPR_BankYZFAgentSet_Base_Filter(ref TbHSPRBankYZFAgentSet Item)
       {
           RDAHSPRBankYZFAgentSet rda = new RDAHSPRBankYZFAgentSet();
           rda.Item = Item;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Filter);
           DataTable dt= DAccess.DataTable(arObjPara);
           Dispose();
           return dt;

       }
        public DataTable HSPR_BankYZFAgentSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Paged read of view_HSPR_BankYZFAgentSet_Filter, with Counts passed ahead of
            // pageCount.
            string TableName = "view_HSPR_BankYZFAgentSet_Filter";
            string FieldStr = "*";
            string ID = "IID";
            int GroupType = 0;
            string Where = "";
            string OrderStr = "IID";
            int OrderType = 0;
            Where = " ";
            Where += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldStr, PageSize, PageNo, ID, GroupType, Where, OrderStr, OrderType);

            return dt;
        }
       public void HSPR_BankZGBAgentSet_Base_Insert(ref TbHSPRBankZGBAgentSet Item)
        {
            // ZGB agent-set insert through RDAHSPRBankZGBAgentSet, same
            // build-then-Excute-then-Dispose order.
            RDAHSPRBankZGBAgentSet rda= new RDAHSPRBankZGBAgentSet();
            rda.Item = Item;
            DbParamters arObjPara= rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(arObjPara);
            Dispose();
         }
       public void HSPR_BankZGBAgentSet_Base_Update(ref TbHSPRBankZGBAgentSet Item)
       {
           RDAHSPRBankZGBAgentSet rda = new RDAHSPRBankZGBAgentSet();
           rda.Item = Item;
           // Update path; only the operation enum changes.
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Update);
           DAccess.Excute(arObjPara);
           Dispose();
       }
       public void HSPR_BankZGBAgentSet_Base_Delete(long IID) 
       {
           RDAHSPRBankZGBAgentSet rda = new RDAHSPRBankZGBAgentSet();
           // Only IID is assigned before the delete parameters are built.
           rda.Item.IID = IID;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Delete);
           DAccess.Excute(arObjPara);
           Dispose();

       }
       public DataTable HSPR_BankZGBAgentSet_Base_Filter(ref TbHSPRBankZGBAgentSet Item)
       {
           RDAHSPRBankZGBAgentSet rda = new RDAHSPRBankZGBAgentSet();
           rda.Item = Item;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Filter);
           DataTable dt= DAccess.DataTable(arObjPara);
           Dispose();
           return dt;

       }
        public DataTable HSPR_BankZGBAgentSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Paged read of view_HSPR_BankZGBAgentSet_Filter with the shared fixed paging
            // settings.
            string TableName = "view_HSPR_BankZGBAgentSet_Filter";
            string FieldStr = "*";
            string ID = "IID";
            int GroupType = 0;
            string Where = "";
            string OrderStr = "IID";
            int OrderType = 0;
            Where = " ";
            Where += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldStr, PageSize, PageNo, ID, GroupType, Where, OrderStr, OrderType);

            return dt;
        }
       public void HSPR_BankGSBAgentSet_Base_Insert(ref TbHSPRBankGSBAgentSet Item)
        {
            // GSB agent-set insert through RDAHSPRBankGSBAgentSet, same pattern as the inserts
            // above.
            RDAHSPRBankGSBAgentSet rda= new RDAHSPRBankGSBAgentSet();
            rda.Item = Item;
            DbParamters arObjPara= rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(arObjPara);
            Dispose();
         }
       public void HSPR_BankGSBAgentSet_Base_Update(ref TbHSPRBankGSBAgentSet Item)
       {
           RDAHSPRBankGSBAgentSet rda = new RDAHSPRBankGSBAgentSet();
           rda.Item = Item;
           // Update path; the same Item object is handed to the helper.
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Update);
           DAccess.Excute(arObjPara);
           Dispose();
       }
       public void HSPR_BankGSBAgentSet_Base_Delete(long IID) 
       {
           RDAHSPRBankGSBAgentSet rda = new RDAHSPRBankGSBAgentSet();
           // Delete by IID alone on the helper's record.
           rda.Item.IID = IID;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Delete);
           DAccess.Excute(arObjPara);
           Dispose();

       }
       public DataTable HSPR_BankGSBAgentSet_Base_Filter(ref TbHSPRBankGSBAgentSet Item)
       {
           RDAHSPRBankGSBAgentSet rda = new RDAHSPRBankGSBAgentSet();
           rda.Item = Item;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Filter);
           DataTable dt= DAccess.DataTable(arObjPara);
           Dispose();
           return dt;

       }
        public DataTable HSPR_BankGSBAgentSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Paged read of view_HSPR_BankGSBAgentSet_Filter, with SQLEx appended after one space.
            string TableName = "view_HSPR_BankGSBAgentSet_Filter";
            string FieldStr = "*";
            string ID = "IID";
            int GroupType = 0;
            string Where = "";
            string OrderStr = "IID";
            int OrderType = 0;
            Where = " ";
            Where += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldStr, PageSize, PageNo, ID, GroupType, Where, OrderStr, OrderType);

            return dt;
        }
       public void HSPR_BankJSBAgentSet_Base_Insert(ref TbHSPRBankJSBAgentSet Item)
        {
            // JSB agent-set insert through RDAHSPRBankJSBAgentSet, same by-ref handling with no
            // reassignment.
            RDAHSPRBankJSBAgentSet rda= new RDAHSPRBankJSBAgentSet();
            rda.Item = Item;
            DbParamters arObjPara= rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(arObjPara);
            Dispose();
         }
       public void HSPR_BankJSBAgentSet_Base_Update(ref TbHSPRBankJSBAgentSet Item)
       {
           RDAHSPRBankJSBAgentSet rda = new RDAHSPRBankJSBAgentSet();
           rda.Item = Item;
           // Update path; only DbParamtersEnum.Update differs from the insert.
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Update);
           DAccess.Excute(arObjPara);
           Dispose();
       }
       public void HSPR_BankJSBAgentSet_Base_Delete(long IID) 
       {
           RDAHSPRBankJSBAgentSet rda = new RDAHSPRBankJSBAgentSet();
           // Relies on the RDAHSPRBankJSBAgentSet constructor for a non-null Item; only IID is
           // set.
           rda.Item.IID = IID;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Delete);
           DAccess.Excute(arObjPara);
           Dispose();

       }
       public DataTable HSPR_BankJSBAgentSet_Base_Filter(ref TbHSPRBankJSBAgentSet Item)
       {
           RDAHSPRBankJSBAgentSet rda = new RDAHSPRBankJSBAgentSet();
           rda.Item = Item;
           DbParamters arObjPara = rda.SQLParamters(DbParamtersEnum.Filter);
           DataTable dt= DAccess.DataTable(arObjPara);
           Dispose();
           return dt;

       }
        public DataTable HSPR_BankJSBAgentSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Paged read of view_HSPR_BankJSBAgentSet_Filter, the last of the identical CutPage
            // methods.
            string TableName = "view_HSPR_BankJSBAgentSet_Filter";
            string FieldStr = "*";
            string ID = "IID";
            int GroupType = 0;
            string Where = "";
            string OrderStr = "IID";
            int OrderType = 0;
            Where = " ";
            Where += SQLEx;

            // Counts is passed before pageCount here too, so the out values map in reverse of the
            // signature.
            dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldStr, PageSize, PageNo, ID, GroupType, Where, OrderStr, OrderType);

            return dt;
        }
        
      }
}
