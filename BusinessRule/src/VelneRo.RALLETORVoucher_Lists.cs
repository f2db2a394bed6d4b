/*
 * Each public method calls one stored procedure for one of several lookup groups, such as business
 * class, cash account, project, auxiliary, subject type, supplier and house type. The steps are
 * always the same: build a fresh DbParamters, set CommandText to
 * "Proc_RALLETORVoucher_<Group>_<Action>" and CommandType to StoredProcedure, put the "@"-prefixed
 * names into ProcParamters, Add each value, then run it through DAccess. Delete and Insert call
 * DAccess.Excute and return nothing; Filter calls DAccess.DataTable and returns the table. Every
 * method ends by calling this instance's Dispose. The methods never call one another, and each
 * builds its own parameter object.
 */
using KernelDev.DataAccess;
using System.Data;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region RALLETORVoucher_BusiClass
        /// <summary>
        /// RALLETORVoucher_BusiClass_Delete
        /// </summary>

        public void RALLETORVoucher_BusiClass_Delete(long IID)
        {

            // Delete sends one input, the long IID as a BigInt parameter. Which rows match is
            // decided inside Proc_RALLETORVoucher_BusiClass_Delete, and so is what happens when
            // none match.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_BusiClass_Delete";
            pmts.CommandType = CommandType.StoredProcedure;
            // ProcParamters takes the "@"-prefixed names as one comma-separated string, while Add
            // below takes the bare name "IID". Renaming a parameter means changing it in both
            // places.
            pmts.ProcParamters = ("@IID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            // Excute is used because nothing is read back. The method returns void, so a caller
            // learns of a failure only through an exception, and in that case the Dispose call on
            // the next line is not reached.
            DAccess.Excute(pmts);
            // Dispose runs on this VelneRo instance only after the database call returns. Each
            // public method in this file is therefore one self-contained round trip.
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_BusiClass_Insert
        /// </summary>

        public void RALLETORVoucher_BusiClass_Insert(long IID,  string OrganCode, int CommID,  string BusiClassCode,  string BusiClassName,  string BusiClassID,  string BusiClassInnerCode)
        {

            // The insert sends seven values. IID and CommID use the overload taking a SqlDbType
            // (BigInt and Int), and the five strings use the overload taking an integer.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_BusiClass_Insert";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID,@OrganCode,@CommID,@BusiClassCode,@BusiClassName,@BusiClassID,@BusiClassInnerCode");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            // The integer third argument differs by column: 20 for OrganCode, 50 for codes and
            // IDs, 200 for the name. The same 20/50/200/50 pattern repeats in most inserts below.
            pmts.Add("OrganCode", OrganCode, 20);
            pmts.Add("CommID", CommID, SqlDbType.Int);
            pmts.Add("BusiClassCode", BusiClassCode, 50);
            pmts.Add("BusiClassName", BusiClassName, 200);
            pmts.Add("BusiClassID", BusiClassID, 50);
            // BusiClassInnerCode is the one column this group has beyond OrganCode, CommID, code,
            // name and ID. The other single-key groups below stop at code, name and ID, or, for
            // Supplier and HouseType, at code and name.
            pmts.Add("BusiClassInnerCode", BusiClassInnerCode, 50);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_BusiClass_Filter
        /// </summary>

        public DataTable RALLETORVoucher_BusiClass_Filter(string SQLEx)
        {

            // The caller's SQLEx string goes to Proc_RALLETORVoucher_BusiClass_Filter unchanged,
            // as a single parameter with 1000 as its integer argument. This method neither
            // inspects nor builds the text.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_BusiClass_Filter";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SQLEx");

            pmts.Add("SQLEx", SQLEx, 1000);
            // The table is stored in a local before Dispose is called, so the query has finished
            // and its result is held before the instance is disposed. Returning directly from the
            // DAccess call would skip the Dispose line.
            DataTable va_dt = DAccess.DataTable(pmts);
            Dispose();
            return va_dt;
        }

        #endregion

        #region RALLETORVoucher_CashAccount
        /// <summary>
        /// RALLETORVoucher_CashAccount_Delete
        /// </summary>

        public void RALLETORVoucher_CashAccount_Delete(long IID)
        {

            // Same shape as the business-class delete: one BigInt IID, run with no result read
            // back. For example, IID 12 sends @IID = 12 and returns nothing to the caller.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_CashAccount_Delete";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_CashAccount_Insert
        /// </summary>

        public void RALLETORVoucher_CashAccount_Insert(long IID,  string OrganCode, int CommID,  string CashAccountCode,  string CashAccountName,  string CashAccountID)
        {

            // Six inputs: IID, OrganCode and CommID first, then this group's code, name and ID
            // strings.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_CashAccount_Insert";
            pmts.CommandType = CommandType.StoredProcedure;
            // The name list and the Add calls below give the parameters in the same order. Keeping
            // them aligned makes a mismatch easy to see when a column is added.
            pmts.ProcParamters = ("@IID,@OrganCode,@CommID,@CashAccountCode,@CashAccountName,@CashAccountID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            pmts.Add("OrganCode", OrganCode, 20);
            pmts.Add("CommID", CommID, SqlDbType.Int);
            pmts.Add("CashAccountCode", CashAccountCode, 50);
            pmts.Add("CashAccountName", CashAccountName, 200);
            pmts.Add("CashAccountID", CashAccountID, 50);
            // Calling this twice with the same IID runs the procedure twice. Whether the second
            // call fails or adds a second row depends only on the procedure.
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_CashAccount_Filter
        /// </summary>

        public DataTable RALLETORVoucher_CashAccount_Filter(string SQLEx)
        {

            // The cash-account filter passes SQLEx through untouched. What an empty string selects
            // is left entirely to the stored procedure.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_CashAccount_Filter";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SQLEx");

            pmts.Add("SQLEx", SQLEx, 1000);
            // As in every filter here, the table goes into a local first, and Dispose runs after
            // the data is back.
            DataTable va_dt = DAccess.DataTable(pmts);
            Dispose();
            return va_dt;
        }

        #endregion

        #region RALLETORVoucher_Project
        /// <summary>
        /// RALLETORVoucher_Project_Delete
        /// </summary>

        public void RALLETORVoucher_Project_Delete(long IID)
        {

            // The project delete is keyed only by IID. No OrganCode or CommID is sent, so this
            // call gives the procedure nothing to narrow the delete by beyond that one key.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_Project_Delete";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_Project_Insert
        /// </summary>

        public void RALLETORVoucher_Project_Insert(long IID,  string OrganCode, int CommID,  string ProjectCode,  string ProjectName,  string ProjectID)
        {

            // The project insert mirrors the cash-account insert, with ProjectCode, ProjectName
            // and ProjectID as the group-specific strings.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_Project_Insert";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID,@OrganCode,@CommID,@ProjectCode,@ProjectName,@ProjectID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            pmts.Add("OrganCode", OrganCode, 20);
            // CommID is an int sent as SqlDbType.Int, while IID is a long sent as BigInt. Changing
            // either C# type means changing the matching SqlDbType here too.
            pmts.Add("CommID", CommID, SqlDbType.Int);
            pmts.Add("ProjectCode", ProjectCode, 50);
            pmts.Add("ProjectName", ProjectName, 200);
            pmts.Add("ProjectID", ProjectID, 50);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_Project_Filter
        /// </summary>

        public DataTable RALLETORVoucher_Project_Filter(string SQLEx)
        {

            // Returns whatever table Proc_RALLETORVoucher_Project_Filter yields for the given
            // SQLEx, including an empty table if it matches nothing.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_Project_Filter";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SQLEx");

            pmts.Add("SQLEx", SQLEx, 1000);
            DataTable va_dt = DAccess.DataTable(pmts);
            Dispose();
            return va_dt;
        }

        #endregion

        #region RALLETORVoucher_Auxiliary
        /// <summary>
        /// RALLETORVoucher_Auxiliary_Delete
        /// </summary>

        public void RALLETORVoucher_Auxiliary_Delete(long IID)
        {

            // The auxiliary delete is again keyed by a single BigInt IID, independent of the many
            // fields the insert below carries.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_Auxiliary_Delete";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_Auxiliary_Insert
        /// </summary>

        public void RALLETORVoucher_Auxiliary_Insert(long IID,  string OrganCode,  int CommID,  string Auxiliary1Code,  string Auxiliary1Name,  string Auxiliary2Code,  string Auxiliary2Name,  string Auxiliary3Code,  string Auxiliary3Name,  string Auxiliary4Code,  string Auxiliary4Name,  string Auxiliary5Code,  string Auxiliary5Name,  string AuxCustName,  string AuxRoomName,  string AuxPeriodName,  string AuxYearName,  string AuxTaxName,  string AuxCostTypeName,  string AuxCostType3Name,  string AuxBuildName)
        {

            // This is the largest insert in the file, with 21 inputs. They are IID, OrganCode and
            // CommID, then five Code/Name pairs (Auxiliary1 to Auxiliary5), then eight single
            // Aux...Name strings from AuxCustName to AuxBuildName.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_Auxiliary_Insert";
            pmts.CommandType = CommandType.StoredProcedure;
            // In this name list @CommID comes after @AuxPeriodName, not third as in the method
            // signature. The Add calls follow this list order, so a new parameter should go into
            // both the list and the Adds at matching positions.
            pmts.ProcParamters = ("@IID,@OrganCode,@Auxiliary1Code,@Auxiliary1Name,@Auxiliary2Code,@Auxiliary2Name,@Auxiliary3Code,@Auxiliary3Name,@Auxiliary4Code,@Auxiliary4Name,@Auxiliary5Code,@Auxiliary5Name,@AuxCustName,@AuxRoomName,@AuxPeriodName,@CommID,@AuxYearName,@AuxTaxName,@AuxCostTypeName,@AuxCostType3Name,@AuxBuildName");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            pmts.Add("OrganCode", OrganCode, 20);
            // In this group code strings get 20 as the integer argument and name strings get 100.
            // Those are smaller values than the 50 and 200 used for codes and names in the other
            // inserts.
            pmts.Add("Auxiliary1Code", Auxiliary1Code, 20);
            pmts.Add("Auxiliary1Name", Auxiliary1Name, 100);
            pmts.Add("Auxiliary2Code", Auxiliary2Code, 20);
            pmts.Add("Auxiliary2Name", Auxiliary2Name, 100);
            pmts.Add("Auxiliary3Code", Auxiliary3Code, 20);
            pmts.Add("Auxiliary3Name", Auxiliary3Name, 100);
            pmts.Add("Auxiliary4Code", Auxiliary4Code, 20);
            pmts.Add("Auxiliary4Name", Auxiliary4Name, 100);
            pmts.Add("Auxiliary5Code", Auxiliary5Code, 20);
            pmts.Add("Auxiliary5Name", Auxiliary5Name, 100);
            pmts.Add("AuxCustName", AuxCustName, 100);
            pmts.Add("AuxRoomName", AuxRoomName, 100);
            pmts.Add("AuxPeriodName", AuxPeriodName, 100);
            // CommID is added here, between AuxPeriodName and AuxYearName, to match its position
            // in the name list rather than in the signature.
            pmts.Add("CommID", CommID, SqlDbType.Int);
            // The last five names, AuxYearName through AuxBuildName, all use 100, the same as the
            // other Aux...Name fields.
            pmts.Add("AuxYearName", AuxYearName, 100);
            pmts.Add("AuxTaxName", AuxTaxName, 100);
            pmts.Add("AuxCostTypeName", AuxCostTypeName, 100);
            pmts.Add("AuxCostType3Name", AuxCostType3Name, 100);
            pmts.Add("AuxBuildName", AuxBuildName, 100);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_Auxiliary_Filter
        /// </summary>

        public DataTable RALLETORVoucher_Auxiliary_Filter(string SQLEx)
        {

            // The auxiliary filter: one SQLEx parameter with 1000 as its integer argument, and the
            // returned table is read into a local before Dispose.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_Auxiliary_Filter";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SQLEx");

            pmts.Add("SQLEx", SQLEx, 1000);
            DataTable va_dt = DAccess.DataTable(pmts);
            Dispose();
            return va_dt;
        }

        #endregion

        #region RALLETORVoucher_SubjectType
        /// <summary>
        /// RALLETORVoucher_SubjectType_Delete
        /// </summary>

        public void RALLETORVoucher_SubjectType_Delete(long SubjectTypeID)
        {

            // This group is keyed by SubjectTypeID instead of IID, and the delete sends it as
            // BigInt.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_SubjectType_Delete";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SubjectTypeID");
            pmts.Add("SubjectTypeID", SubjectTypeID, SqlDbType.BigInt);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_SubjectType_Insert
        /// </summary>

        public void RALLETORVoucher_SubjectType_Insert(long SubjectTypeID,  string SubjectTypeCode,  string SubjectTypeName,  string SubjectTypePID)
        {

            // Subject types carry no OrganCode or CommID. The insert sends only SubjectTypeID,
            // SubjectTypeCode, SubjectTypeName and SubjectTypePID, in that order in both the list
            // and the Adds.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_SubjectType_Insert";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SubjectTypeID,@SubjectTypeCode,@SubjectTypeName,@SubjectTypePID");
            // SubjectTypeID is a long, but here it goes through the overload taking an integer
            // (30), while the delete above passes SqlDbType.BigInt for the same key.
            pmts.Add("SubjectTypeID", SubjectTypeID, 30);
            pmts.Add("SubjectTypeCode", SubjectTypeCode, 30);
            // SubjectTypeName gets 50 and the other three values get 30, unlike the 20/50/200
            // pattern of the other groups.
            pmts.Add("SubjectTypeName", SubjectTypeName, 50);
            pmts.Add("SubjectTypePID", SubjectTypePID, 30);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_SubjectType_Filter
        /// </summary>

        public DataTable RALLETORVoucher_SubjectType_Filter(string SQLEx)
        {

            // The subject-type filter follows the same single-parameter pattern, with the SQLEx
            // text handed over as given.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_SubjectType_Filter";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SQLEx");

            pmts.Add("SQLEx", SQLEx, 1000);
            DataTable va_dt = DAccess.DataTable(pmts);
            Dispose();
            return va_dt;
        }

        #endregion

        #region RALLETORVoucher_TradeType
        /// <summary>
        /// RALLETORVoucher_TradeType_Delete
        /// </summary>

        public void RALLETORVoucher_TradeType_Delete(long IID)
        {

            // The trade-type delete: one BigInt IID, executed with Excute and no result.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_TradeType_Delete";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_TradeType_Insert
        /// </summary>

        public void RALLETORVoucher_TradeType_Insert(long IID,  string OrganCode, int CommID,  string TradeTypeCode,  string TradeTypeName,  string TradeTypeID)
        {

            // The trade-type insert has the same six-argument layout as cash accounts and
            // projects. Its four strings use 20, 50, 200 and 50.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_TradeType_Insert";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID,@OrganCode,@CommID,@TradeTypeCode,@TradeTypeName,@TradeTypeID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            pmts.Add("OrganCode", OrganCode, 20);
            pmts.Add("CommID", CommID, SqlDbType.Int);
            // TradeTypeCode and TradeTypeID both get 50 and TradeTypeName gets 200. A column
            // widened in the procedure would need the matching number changed here.
            pmts.Add("TradeTypeCode", TradeTypeCode, 50);
            pmts.Add("TradeTypeName", TradeTypeName, 200);
            pmts.Add("TradeTypeID", TradeTypeID, 50);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_TradeType_Filter
        /// </summary>

        public DataTable RALLETORVoucher_TradeType_Filter(string SQLEx)
        {

            // The trade-type filter returns the DataTable produced by its procedure for the given
            // SQLEx.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_TradeType_Filter";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SQLEx");

            pmts.Add("SQLEx", SQLEx, 1000);
            DataTable va_dt = DAccess.DataTable(pmts);
            Dispose();
            return va_dt;
        }

        #endregion

        #region RALLETORVoucher_GoodsType
        /// <summary>
        /// RALLETORVoucher_GoodsType_Delete
        /// </summary>

        public void RALLETORVoucher_GoodsType_Delete(long IID)
        {

            // The goods-type delete, keyed by IID like most groups in this file.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_GoodsType_Delete";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_GoodsType_Insert
        /// </summary>

        public void RALLETORVoucher_GoodsType_Insert(long IID,  string OrganCode, int CommID,  string GoodsTypeCode,  string GoodsTypeName,  string GoodsTypeID)
        {

            // The goods-type insert sends IID and CommID as typed numerics, then OrganCode and the
            // GoodsType code, name and ID as strings.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_GoodsType_Insert";
            pmts.CommandType = CommandType.StoredProcedure;
            // The name list order IID, OrganCode, CommID, code, name, ID is repeated exactly by
            // the Add calls below.
            pmts.ProcParamters = ("@IID,@OrganCode,@CommID,@GoodsTypeCode,@GoodsTypeName,@GoodsTypeID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            pmts.Add("OrganCode", OrganCode, 20);
            pmts.Add("CommID", CommID, SqlDbType.Int);
            pmts.Add("GoodsTypeCode", GoodsTypeCode, 50);
            pmts.Add("GoodsTypeName", GoodsTypeName, 200);
            pmts.Add("GoodsTypeID", GoodsTypeID, 50);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_GoodsType_Filter
        /// </summary>

        public DataTable RALLETORVoucher_GoodsType_Filter(string SQLEx)
        {

            // The goods-type filter: the caller supplies the whole SQLEx text, and the table is
            // returned after Dispose.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_GoodsType_Filter";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SQLEx");

            pmts.Add("SQLEx", SQLEx, 1000);
            DataTable va_dt = DAccess.DataTable(pmts);
            Dispose();
            return va_dt;
        }

        #endregion

        #region RALLETORVoucher_CurrType
        /// <summary>
        /// RALLETORVoucher_CurrType_Delete
        /// </summary>

        public void RALLETORVoucher_CurrType_Delete(long IID)
        {

            // The currency-type delete, one BigInt IID.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_CurrType_Delete";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_CurrType_Insert
        /// </summary>

        public void RALLETORVoucher_CurrType_Insert(long IID,  string OrganCode, int CommID,  string CurrTypeCode,  string CurrTypeName,  string CurrTypeID)
        {

            // The currency-type insert keeps the six-value layout. For example, IID 7 and CommID 3
            // go out as BigInt 7 and Int 3, followed by four strings.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_CurrType_Insert";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID,@OrganCode,@CommID,@CurrTypeCode,@CurrTypeName,@CurrTypeID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            pmts.Add("OrganCode", OrganCode, 20);
            pmts.Add("CommID", CommID, SqlDbType.Int);
            // CurrTypeCode and CurrTypeID get 50 and CurrTypeName gets 200, matching the other
            // single-key groups.
            pmts.Add("CurrTypeCode", CurrTypeCode, 50);
            pmts.Add("CurrTypeName", CurrTypeName, 200);
            pmts.Add("CurrTypeID", CurrTypeID, 50);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_CurrType_Filter
        /// </summary>

        public DataTable RALLETORVoucher_CurrType_Filter(string SQLEx)
        {

            // The currency-type filter, one SQLEx parameter in and one DataTable out.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_CurrType_Filter";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SQLEx");

            pmts.Add("SQLEx", SQLEx, 1000);
            DataTable va_dt = DAccess.DataTable(pmts);
            Dispose();
            return va_dt;
        }

        #endregion

        #region RALLETORVoucher_CurrentItem
        /// <summary>
        /// RALLETORVoucher_CurrentItem_Delete
        /// </summary>

        public void RALLETORVoucher_CurrentItem_Delete(long IID)
        {

            // The current-item delete, keyed by IID only.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_CurrentItem_Delete";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_CurrentItem_Insert
        /// </summary>

        public void RALLETORVoucher_CurrentItem_Insert(long IID,  string OrganCode, int CommID,  string CurrentItemCode,  string CurrentItemName,  string CurrentItemID)
        {

            // The current-item insert has the same six parameters and order as the preceding type
            // groups, here for CurrentItemCode, CurrentItemName and CurrentItemID.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_CurrentItem_Insert";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID,@OrganCode,@CommID,@CurrentItemCode,@CurrentItemName,@CurrentItemID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            pmts.Add("OrganCode", OrganCode, 20);
            pmts.Add("CommID", CommID, SqlDbType.Int);
            pmts.Add("CurrentItemCode", CurrentItemCode, 50);
            pmts.Add("CurrentItemName", CurrentItemName, 200);
            pmts.Add("CurrentItemID", CurrentItemID, 50);
            // Excute runs the insert, and nothing from the procedure, such as a new key, is
            // returned to the caller.
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_CurrentItem_Filter
        /// </summary>

        public DataTable RALLETORVoucher_CurrentItem_Filter(string SQLEx)
        {

            // The current-item filter reads rows through DAccess.DataTable and hands the table
            // back unchanged.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_CurrentItem_Filter";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SQLEx");

            pmts.Add("SQLEx", SQLEx, 1000);
            DataTable va_dt = DAccess.DataTable(pmts);
            Dispose();
            return va_dt;
        }

        #endregion

        #region RALLETORVoucher_FundProperty
        /// <summary>
        /// RALLETORVoucher_FundProperty_Delete
        /// </summary>

        public void RALLETORVoucher_FundProperty_Delete(long IID)
        {

            // The fund-property delete, one BigInt IID.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_FundProperty_Delete";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_FundProperty_Insert
        /// </summary>

        public void RALLETORVoucher_FundProperty_Insert(long IID,  string OrganCode, int CommID,  string FundPropertyCode,  string FundPropertyName,  string FundPropertyID)
        {

            // The fund-property insert sends the six standard values, with FundPropertyCode,
            // FundPropertyName and FundPropertyID as the group-specific strings.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_FundProperty_Insert";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID,@OrganCode,@CommID,@FundPropertyCode,@FundPropertyName,@FundPropertyID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            // OrganCode gets 20 here as in every insert that takes it, so it has the same setting
            // across all groups.
            pmts.Add("OrganCode", OrganCode, 20);
            pmts.Add("CommID", CommID, SqlDbType.Int);
            pmts.Add("FundPropertyCode", FundPropertyCode, 50);
            pmts.Add("FundPropertyName", FundPropertyName, 200);
            pmts.Add("FundPropertyID", FundPropertyID, 50);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_FundProperty_Filter
        /// </summary>

        public DataTable RALLETORVoucher_FundProperty_Filter(string SQLEx)
        {

            // The fund-property filter forwards SQLEx as is and returns the resulting DataTable.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_FundProperty_Filter";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SQLEx");

            pmts.Add("SQLEx", SQLEx, 1000);
            DataTable va_dt = DAccess.DataTable(pmts);
            Dispose();
            return va_dt;
        }

        #endregion

        #region RALLETORVoucher_PropertyIncome
        /// <summary>
        /// RALLETORVoucher_PropertyIncome_Delete
        /// </summary>

        public void RALLETORVoucher_PropertyIncome_Delete(long IID)
        {

            // The property-income delete, keyed by IID.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_PropertyIncome_Delete";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_PropertyIncome_Insert
        /// </summary>

        public void RALLETORVoucher_PropertyIncome_Insert(long IID,  string OrganCode, int CommID,  string PropertyIncomeCode,  string PropertyIncomeName,  string PropertyIncomeID)
        {

            // The property-income insert follows the six-value layout, with PropertyIncomeCode,
            // PropertyIncomeName and PropertyIncomeID.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_PropertyIncome_Insert";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID,@OrganCode,@CommID,@PropertyIncomeCode,@PropertyIncomeName,@PropertyIncomeID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            pmts.Add("OrganCode", OrganCode, 20);
            pmts.Add("CommID", CommID, SqlDbType.Int);
            pmts.Add("PropertyIncomeCode", PropertyIncomeCode, 50);
            pmts.Add("PropertyIncomeName", PropertyIncomeName, 200);
            pmts.Add("PropertyIncomeID", PropertyIncomeID, 50);
            // The insert runs and Dispose follows, and no row count or status is read back.
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_PropertyIncome_Filter
        /// </summary>

        public DataTable RALLETORVoucher_PropertyIncome_Filter(string SQLEx)
        {

            // The property-income filter, with the table held in a local until after Dispose.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_PropertyIncome_Filter";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SQLEx");

            pmts.Add("SQLEx", SQLEx, 1000);
            DataTable va_dt = DAccess.DataTable(pmts);
            Dispose();
            return va_dt;
        }

        #endregion

        #region RALLETORVoucher_RollProjet
        /// <summary>
        /// RALLETORVoucher_RollProjet_Delete
        /// </summary>

        public void RALLETORVoucher_RollProjet_Delete(long IID)
        {

            // The delete for the RollProjet group, spelled this way in the method name and in the
            // procedure name it calls. The procedure name must keep the same spelling to match.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_RollProjet_Delete";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_RollProjet_Insert
        /// </summary>

        public void RALLETORVoucher_RollProjet_Insert(long IID,  string OrganCode, int CommID,  string RollProjetCode,  string RollProjetName,  string RollProjetID)
        {

            // The RollProjet insert has the same six-value layout. The group name in CommandText
            // and in the three string parameter names uses that spelling throughout.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_RollProjet_Insert";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID,@OrganCode,@CommID,@RollProjetCode,@RollProjetName,@RollProjetID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            pmts.Add("OrganCode", OrganCode, 20);
            pmts.Add("CommID", CommID, SqlDbType.Int);
            // RollProjetCode and RollProjetID get 50 and RollProjetName gets 200.
            pmts.Add("RollProjetCode", RollProjetCode, 50);
            pmts.Add("RollProjetName", RollProjetName, 200);
            pmts.Add("RollProjetID", RollProjetID, 50);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_RollProjet_Filter
        /// </summary>

        public DataTable RALLETORVoucher_RollProjet_Filter(string SQLEx)
        {

            // The RollProjet filter, one SQLEx parameter, returning the procedure's DataTable.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_RollProjet_Filter";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SQLEx");

            pmts.Add("SQLEx", SQLEx, 1000);
            DataTable va_dt = DAccess.DataTable(pmts);
            Dispose();
            return va_dt;
        }

        #endregion

        #region RALLETORVoucher_Supplier
        /// <summary>
        /// RALLETORVoucher_Supplier_Delete
        /// </summary>

        public void RALLETORVoucher_Supplier_Delete(long IID)
        {

            // The supplier delete, one BigInt IID.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_Supplier_Delete";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_Supplier_Insert
        /// </summary>

        public void RALLETORVoucher_Supplier_Insert(long IID,  string OrganCode, int CommID,  string SupplierCode,  string SupplierName)
        {

            // The supplier insert has five inputs. It sends only SupplierCode and SupplierName
            // after IID, OrganCode and CommID, with no separate supplier ID string.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_Supplier_Insert";
            pmts.CommandType = CommandType.StoredProcedure;
            // The five names here match the five Add calls below one to one, in the same order.
            pmts.ProcParamters = ("@IID,@OrganCode,@CommID,@SupplierCode,@SupplierName");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            pmts.Add("OrganCode", OrganCode, 20);
            pmts.Add("CommID", CommID, SqlDbType.Int);
            pmts.Add("SupplierCode", SupplierCode, 50);
            pmts.Add("SupplierName", SupplierName, 200);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_Supplier_Filter
        /// </summary>

        public DataTable RALLETORVoucher_Supplier_Filter(string SQLEx)
        {

            // The supplier filter passes SQLEx to its procedure and returns the table.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_Supplier_Filter";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SQLEx");

            pmts.Add("SQLEx", SQLEx, 1000);
            DataTable va_dt = DAccess.DataTable(pmts);
            Dispose();
            return va_dt;
        }

        #endregion

        #region RALLETORVoucher_HouseType
        /// <summary>
        /// RALLETORVoucher_HouseType_Delete
        /// </summary>

        public void RALLETORVoucher_HouseType_Delete(long IID)
        {

            // The house-type delete, keyed by IID.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_HouseType_Delete";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_HouseType_Insert
        /// </summary>

        public void RALLETORVoucher_HouseType_Insert(long IID,  string OrganCode, int CommID,  string HouseTypeCode,  string HouseTypeName)
        {

            // Like the supplier insert, the house-type insert has five inputs and no ID string:
            // IID, OrganCode, CommID, HouseTypeCode and HouseTypeName.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_HouseType_Insert";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID,@OrganCode,@CommID,@HouseTypeCode,@HouseTypeName");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            pmts.Add("OrganCode", OrganCode, 20);
            pmts.Add("CommID", CommID, SqlDbType.Int);
            pmts.Add("HouseTypeCode", HouseTypeCode, 50);
            // HouseTypeName gets 200, the same as the other name columns outside the auxiliary
            // group.
            pmts.Add("HouseTypeName", HouseTypeName, 200);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_HouseType_Filter
        /// </summary>

        public DataTable RALLETORVoucher_HouseType_Filter(string SQLEx)
        {

            // The house-type filter, with its result table captured before Dispose.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_HouseType_Filter";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@SQLEx");

            pmts.Add("SQLEx", SQLEx, 1000);
            DataTable va_dt = DAccess.DataTable(pmts);
            Dispose();
            return va_dt;
        }

        #endregion

        #region RALLETORVoucher_RealtyProject
        /// <summary>
        /// RALLETORVoucher_RealtyProject_Delete
        /// </summary>

        public void RALLETORVoucher_RealtyProject_Delete(long IID)
        {

            // The realty-project delete sends one BigInt IID. This group has only Delete and
            // Insert methods here, with no Filter method.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_RealtyProject_Delete";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(pmts);
            Dispose();
        }

        /// <summary>
        /// RALLETORVoucher_RealtyProject_Insert
        /// </summary>

        public void RALLETORVoucher_RealtyProject_Insert(long IID,  string OrganCode, int CommID,  string RealtyProjectCode,  string RealtyProjectName,  string RealtyProjectID)
        {

            // The realty-project insert is the last method in the file. It sends the standard six
            // values, with RealtyProjectCode, RealtyProjectName and RealtyProjectID.
            DbParamters pmts = new DbParamters();
            pmts.CommandText = "Proc_RALLETORVoucher_RealtyProject_Insert";
            pmts.CommandType = CommandType.StoredProcedure;
            pmts.ProcParamters = ("@IID,@OrganCode,@CommID,@RealtyProjectCode,@RealtyProjectName,@RealtyProjectID");
            pmts.Add("IID", IID, SqlDbType.BigInt);
            pmts.Add("OrganCode", OrganCode, 20);
            pmts.Add("CommID", CommID, SqlDbType.Int);
            // RealtyProjectCode and RealtyProjectID get 50 and RealtyProjectName gets 200, the
            // same settings as the project insert.
            pmts.Add("RealtyProjectCode", RealtyProjectCode, 50);
            pmts.Add("RealtyProjectName", RealtyProjectName, 200);
            pmts.Add("RealtyProjectID", RealtyProjectID, 50);
            // Excute runs the insert with no result read back, and Dispose on the next line ends
            // the call, as in every other method.
            DAccess.Excute(pmts);
            Dispose();
        }

        #endregion
    }
}
