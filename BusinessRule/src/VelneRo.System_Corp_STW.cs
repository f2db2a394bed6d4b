/*
 * Writes setup data: company registration, a community record, an initial user login, the
 * company's login code, and database names. Each method builds a stored-procedure call by hand
 * with DbParamters, binding each C# argument to a named procedure parameter. DAccess executes the
 * call without reading any result, and Dispose() is then called on this instance.
 */
using System;
using System.Data;
using KernelDev.DataAccess;


namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// Writes a company's registration details: its ID, mode, name, date, branch and community
        /// counts, and version text.
        /// </summary>
        public void System_Corp_InsUpdate(System.Int32 CorpID, System.Int32 RegMode, System.String CorpName, System.DateTime RegDate, System.Int32 BranchNum, System.Int32 CommNum, System.String Version) 
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_System_Corp_InsUpdate";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@CorpID,@RegMode,@CorpName,@RegDate,@BranchNum,@CommNum,@Version";
            DPStrc.Add("CorpID", CorpID, SqlDbType.Int);
            // RegMode is an Int32 bound as SmallInt, so it must fit within -32768 to 32767.
            DPStrc.Add("RegMode", RegMode, SqlDbType.SmallInt);
            DPStrc.Add("CorpName", CorpName, 100);
            DPStrc.Add("RegDate", RegDate, SqlDbType.DateTime);
            DPStrc.Add("BranchNum", BranchNum, SqlDbType.Int);
            DPStrc.Add("CommNum", CommNum, SqlDbType.Int);
            DPStrc.Add("Version", Version, 10);
            DAccess.Excute(DPStrc);
            Dispose();
        }
        /// <summary>
        /// Links a community to a company by passing CommID and CorpID along with its name and
        /// registration date.
        /// </summary>
        public void HSPR_Community_STWInsUpdate(System.Int32 CommID, System.Int32 CorpID, System.String CommName, System.DateTime RegDate)
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_HSPR_Community_STWInsUpdate";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@CommID,@CorpID,@CommName,@RegDate";
            DPStrc.Add("CommID", CommID, SqlDbType.Int);
            DPStrc.Add("CorpID", CorpID, SqlDbType.Int);
            DPStrc.Add("CommName", CommName, 50);
            DPStrc.Add("RegDate", RegDate, SqlDbType.DateTime);
            DAccess.Excute(DPStrc);
            Dispose();
        }

        /// <summary>
        /// Passes the login code and password text to Proc_Sys_User_STWInsert_One exactly as
        /// received, with any processing left to the procedure.
        /// </summary>
        public void Sys_User_STWInsert_One(System.String LoginCode, System.String PassWord)
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_Sys_User_STWInsert_One";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@LoginCode,@PassWord";
            DPStrc.Add("LoginCode", LoginCode, 50);
            DPStrc.Add("PassWord", PassWord, 50);
            DAccess.Excute(DPStrc);
            Dispose();
        }
        /// <summary>
        /// Sets a company's login code, keyed by CorpID.
        /// </summary>
        public void System_Corp_UpdateLoginCode(System.Int32 CorpID, System.String LoginCode) 
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_System_Corp_UpdateLoginCode";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@CorpID,@LoginCode";
            DPStrc.Add("CorpID", CorpID, SqlDbType.Int);
            DPStrc.Add("LoginCode", LoginCode, 50);
            DAccess.Excute(DPStrc);
            Dispose();
        }
        /// <summary>
        /// Sends three database names in one call, so updating any one of them means supplying all
        /// three.
        /// </summary>
        public void Sys_DBName_InsUpdate(System.String BSDBName,System.String SYSDBName,System.String BBSDBName) 
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_Sys_DBName_InsUpdate";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@BSDBName,@SYSDBName,@BBSDBName";
            DPStrc.Add("BSDBName", BSDBName, 20);
            DPStrc.Add("SYSDBName", SYSDBName, 20);
            DPStrc.Add("BBSDBName", BBSDBName, 20);
            DAccess.Excute(DPStrc);
            Dispose();
        }
        /// <summary>
        /// Sends only the system database name, through Proc_System_Config_InsDBName rather than
        /// the three-name procedure above.
        /// </summary>
        public void System_Config_InsDBName(System.String SYSDBName) 
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_System_Config_InsDBName";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@SYSDBName";
            DPStrc.Add("SYSDBName", SYSDBName, 20);
            DAccess.Excute(DPStrc);
            Dispose();
        }
    }
}
