/*
 * Inserts a TL_Info_Comm row through a stored procedure and then updates or audits it by the TrxID
 * that the insert returns. TL_Info_CommInsert sends twelve values and reads the new TrxID back
 * through an output parameter. TL_Info_CommUpdate stores a HashEncrypt string against that TrxID,
 * and TL_Info_CommAudit passes the TrxID alone.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace BusinessRule
{
    public partial class VelneRo
    {
        public long TL_Info_CommInsert(string TrxCode, string Version, int DataType, int Levels, string UserName, string UserPass, string BusinessCode, string MerchantID, string CertiFilePwd, string CertiFileName, long SurrID, string SourceFlag)
        {
            long trxID = 0;
            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_TL_Info_CommInsert";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@TrxCode,@Version,@DataType,@Levels,@UserName,@UserPass,@BusinessCode,@MerchantID,@CertiFilePwd,@CertiFileName,@SurrID,@SourceFlag";


            // Each string uses the numeric Add overload, for example 2 for Version and 6 for
            // BusinessCode, while DataType and Levels are tagged SmallInt.
            cmd.Add("TrxCode", TrxCode, 20);
            cmd.Add("Version", Version, 2);
            cmd.Add("DataType", DataType, SqlDbType.SmallInt);
            cmd.Add("Levels", Levels, SqlDbType.SmallInt);
            cmd.Add("UserName", UserName, 20);
            cmd.Add("UserPass", UserPass, 20);
            cmd.Add("BusinessCode", BusinessCode, 6);
            cmd.Add("MerchantID", MerchantID, 20);
            cmd.Add("CertiFilePwd", CertiFilePwd, 20);
            cmd.Add("CertiFileName", CertiFileName, 30);
            cmd.Add("SurrID", SurrID, SqlDbType.BigInt);
            cmd.Add("SourceFlag", SourceFlag, 10);


            // Unlike the other methods, the command is prepared first so that an output parameter
            // @TrxID, absent from ProcParamters, can be registered. The parameterless DataTable()
            // then runs it, and only afterwards is TrxID read.
            DAccess.PrepareCall(cmd);
            DAccess.RegisterOutParameter("@TrxID", SqlDbType.BigInt, 0);

            DataTable dtProcess = DAccess.DataTable();
            // The key is read as "TrxID", without the @ prefix used when registering it.
            trxID = DAccess.GetInt64("TrxID");

            this.Dispose();
            return trxID;


        }

        /// <summary>
        /// Writes HashEncrypt, given the numeric argument 100, against a TrxID from
        /// TL_Info_CommInsert, and returns nothing.
        /// </summary>
        public void TL_Info_CommUpdate(long TrxID, string HashEncrypt)
        {

            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_TL_Info_CommUpdate";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@TrxID,@HashEncrypt";

         
            cmd.Add("TrxID", TrxID, SqlDbType.BigInt);
            cmd.Add("HashEncrypt", HashEncrypt, 100);
            DAccess.Excute(cmd);

            this.Dispose();

        }

        /// <summary>
        /// Sends only the TrxID to the audit procedure.
        /// </summary>
        public void TL_Info_CommAudit(long TrxID)
        {
           

            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_TL_Info_CommAudit";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@TrxID";

            cmd.Add("TrxID", TrxID, SqlDbType.BigInt);
            DAccess.Excute(cmd);

            this.Dispose();
           
        }
    }
}
