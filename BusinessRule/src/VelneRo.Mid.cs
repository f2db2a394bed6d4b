/*
 * Wraps stored procedures for six record types, one region each: expense items, customers,
 * departments, organizations, assistant data entries and bank accounts. Every group has the same
 * three calls. Delete works by FNumber, Insert returns the integer from DAccess.Excute, and Filter
 * forwards a SQLEx text and returns a DataTable. Each call builds its own DbParamters, runs one
 * procedure and then calls Dispose on this instance, so the methods hold nothing between calls.
 * The groups differ only in procedure names and in the extra columns the assistant-data and
 * bank-account inserts take.
 */
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 金蝶中间库(Mid_*)基础资料
    /// </summary>
    public partial class VelneRo
    {
        #region Mid_BD_Expense
        /// <summary>
        /// Identifies the record by FNumber alone, added with 50; no name is sent, and unlike
        /// Insert the Excute result is dropped.
        /// </summary>
        public void Mid_BD_Expense_Delete(string FNumber)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_BD_Expense_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@FNumber";
            P.Add("FNumber", FNumber, 50);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Returns the int that DAccess.Excute gives back; n is read before Dispose runs and
        /// returned after it. FNumber is added with 50 and FName with 255.
        /// </summary>
        public int Mid_BD_Expense_Insert(string FNumber, string FName)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_BD_Expense_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@FNumber,@FName";
            P.Add("FNumber", FNumber, 50);
            P.Add("FName", FName, 255);
            int n = DAccess.Excute(P);
            this.Dispose();
            return n;
        }

        /// <summary>
        /// SQLEx is a text fragment forwarded whole to the procedure, added with 1000; this method
        /// neither builds nor inspects it, so the caller and the procedure decide its form.
        /// </summary>
        public DataTable Mid_BD_Expense_Filter(string SQLEx)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_BD_Expense_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion

        #region Mid_BD_Customer
        /// <summary>
        /// Same Delete pattern as Mid_BD_Expense_Delete, pointed at the customer procedure.
        /// </summary>
        public void Mid_BD_Customer_Delete(string FNumber)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_BD_Customer_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@FNumber";
            P.Add("FNumber", FNumber, 50);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Mirrors Mid_BD_Expense_Insert with the customer procedure, using the same FNumber/FName
        /// pair with 50 and 255.
        /// </summary>
        public int Mid_BD_Customer_Insert(string FNumber, string FName)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_BD_Customer_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@FNumber,@FName";
            P.Add("FNumber", FNumber, 50);
            P.Add("FName", FName, 255);
            int n = DAccess.Excute(P);
            this.Dispose();
            return n;
        }

        /// <summary>
        /// Customer counterpart of Mid_BD_Expense_Filter, with the same 1000 given for SQLEx.
        /// </summary>
        public DataTable Mid_BD_Customer_Filter(string SQLEx)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_BD_Customer_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion

        #region Mid_BD_Department
        /// <summary>
        /// Department Delete, keyed by FNumber alone like the others.
        /// </summary>
        public void Mid_BD_Department_Delete(string FNumber)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_BD_Department_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@FNumber";
            P.Add("FNumber", FNumber, 50);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Department Insert; returns Excute's int like the other Mid inserts.
        /// </summary>
        public int Mid_BD_Department_Insert(string FNumber, string FName)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_BD_Department_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@FNumber,@FName";
            P.Add("FNumber", FNumber, 50);
            P.Add("FName", FName, 255);
            int n = DAccess.Excute(P);
            this.Dispose();
            return n;
        }

        /// <summary>
        /// Department filter; SQLEx is passed through untouched.
        /// </summary>
        public DataTable Mid_BD_Department_Filter(string SQLEx)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_BD_Department_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion

        #region Mid_ORG_Organizations
        /// <summary>
        /// Organization records use the same three-call pattern; only the procedure names change.
        /// </summary>
        public void Mid_ORG_Organizations_Delete(string FNumber)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_ORG_Organizations_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@FNumber";
            P.Add("FNumber", FNumber, 50);
            DAccess.Excute(P);
            this.Dispose();
        }

        public int Mid_ORG_Organizations_Insert(string FNumber, string FName)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_ORG_Organizations_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@FNumber,@FName";
            P.Add("FNumber", FNumber, 50);
            P.Add("FName", FName, 255);
            int n = DAccess.Excute(P);
            this.Dispose();
            return n;
        }

        public DataTable Mid_ORG_Organizations_Filter(string SQLEx)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_ORG_Organizations_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion

        #region Mid_BAS_AssistantDataEntry
        /// <summary>
        /// Sends FNumber alone; FType, which Insert takes, plays no part in this call.
        /// </summary>
        public void Mid_BAS_AssistantDataEntry_Delete(string FNumber)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_BAS_AssistantDataEntry_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@FNumber";
            P.Add("FNumber", FNumber, 50);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Adds FType, with 50, to the FNumber/FName pair the simpler inserts send; ProcParamters
        /// lists all three in the same order.
        /// </summary>
        public int Mid_BAS_AssistantDataEntry_Insert(string FNumber, string FName, string FType)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_BAS_AssistantDataEntry_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@FNumber,@FName,@FType";
            P.Add("FNumber", FNumber, 50);
            P.Add("FName", FName, 255);
            P.Add("FType", FType, 50);
            int n = DAccess.Excute(P);
            this.Dispose();
            return n;
        }

        /// <summary>
        /// Same pass-through Filter as the other groups.
        /// </summary>
        public DataTable Mid_BAS_AssistantDataEntry_Filter(string SQLEx)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_BAS_AssistantDataEntry_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion

        #region Mid_CN_BankAcnt
        /// <summary>
        /// Bank-account Delete, keyed by FNumber like the rest.
        /// </summary>
        public void Mid_CN_BankAcnt_Delete(string FNumber)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_CN_BankAcnt_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@FNumber";
            P.Add("FNumber", FNumber, 50);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Takes the most arguments in this file. Besides FNumber and FName it sends FCreateOrgId,
        /// FUseOrgId and FBankID, all strings added with 50, so the organization and bank ids
        /// travel as text rather than numbers.
        /// </summary>
        public int Mid_CN_BankAcnt_Insert(string FNumber, string FName, string FCreateOrgId, string FUseOrgId, string FBankID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_CN_BankAcnt_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@FNumber,@FName,@FCreateOrgId,@FUseOrgId,@FBankID";
            P.Add("FNumber", FNumber, 50);
            P.Add("FName", FName, 255);
            P.Add("FCreateOrgId", FCreateOrgId, 50);
            P.Add("FUseOrgId", FUseOrgId, 50);
            P.Add("FBankID", FBankID, 50);
            int n = DAccess.Excute(P);
            this.Dispose();
            return n;
        }

        /// <summary>
        /// Last Filter; like the other five, it returns DAccess.DataTable's result after Dispose
        /// has run.
        /// </summary>
        public DataTable Mid_CN_BankAcnt_Filter(string SQLEx)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_Mid_CN_BankAcnt_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion

    }
}
