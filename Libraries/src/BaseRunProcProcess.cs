/*
 * Tracks each user's generation progress in two tables: a build-progress row with the current and
 * total counts, and a static-progress row with timing and the current process name. Both rows are
 * keyed by the same user id. SetProcess deletes the user's old rows and inserts fresh ones.
 * UpdateProcess rewrites the first matching rows, and GetProcess reads them back into a one-row
 * DataTable for the front end. The single shared instance keeps no data of its own, so the
 * database rows are the only shared state, and SetProcess must run for an id before UpdateProcess.
 */
using ELBELIA.BLL.Pm;
using ELBELIA.Model.Pm;
using System;
using System.Data;
namespace Libraries
{
    /// <summary>
    /// 生成进度公共类
    /// 实时生成相关的进度表返回给前端展示
    /// </summary>
    public  class BaseRunProcProcess
    {
        /// <summary>
        /// Lazily created shared instance returned by Current; syncRoot guards its creation.
        /// </summary>
        private static BaseRunProcProcess baseRunProcProcess;
        private static object syncRoot = new object();

        public static BaseRunProcProcess Current
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check stops
                // two threads that both passed the outer check from each creating an instance.
                if (baseRunProcProcess == null)
                {
                    lock (syncRoot)
                    {
                        if (baseRunProcProcess == null)
                        {
                            baseRunProcProcess = new BaseRunProcProcess();
                        }
                    }
                }
                return baseRunProcProcess;
            }
        }

        /// <summary>
        /// 设置进度
        /// </summary>
        public void SetProcess(string PersonId, int NowCount, int TotalCount,int CorpID,int CommID)
        {
            //先把旧数据清除
            Bll_Tb_Pm_BuildProgressCount Bll_BuildProgressCount = new Bll_Tb_Pm_BuildProgressCount();
            Tb_Pm_BuildProgressCount BuildProgressCount = new Tb_Pm_BuildProgressCount();

            // Clears the user's previous count row so that the PersonId lookups in the other
            // methods find the row inserted below.
            Bll_BuildProgressCount.Delete(PersonId);
            BuildProgressCount.Id = Guid.NewGuid().ToString();
            BuildProgressCount.NowCount = NowCount;
            BuildProgressCount.TotalCount = TotalCount;
            BuildProgressCount.PersonId = PersonId;
            Bll_BuildProgressCount.Add(BuildProgressCount);

            //添加静态资源生成进度表，生成过程将所有资源生成进度情况报给进度表，生成完成以后清除对应资源的进度表数据
            ELBELIA.BLL.HSPR.Bll_Tb_Sys_StaticProgress Bll_Tb_Sys_StaticProgress = new ELBELIA.BLL.HSPR.Bll_Tb_Sys_StaticProgress();
            string strsql="";
            ELBELIA.Model.HSPR.Tb_Sys_StaticProgress Tb_Sys_StaticProgress = new ELBELIA.Model.HSPR.Tb_Sys_StaticProgress();
            strsql = PersonId;
            Bll_Tb_Sys_StaticProgress.Delete(strsql);

            Tb_Sys_StaticProgress.IID = Guid.NewGuid().ToString();
            Tb_Sys_StaticProgress.CommID = CommID;
            Tb_Sys_StaticProgress.CorpID = CorpID;
            // BeginTime and EndTime start out equal, so the elapsed time starts at zero.
            // UpdateProcess measures from this BeginTime.
            Tb_Sys_StaticProgress.BeginTime = DateTime.Now;
            Tb_Sys_StaticProgress.EndTime = DateTime.Now;
            Tb_Sys_StaticProgress.ProcName = "";
            Tb_Sys_StaticProgress.Remark = "";
            // UserCode holds the PersonId, which is the key UpdateProcess and GetProcess filter
            // on.
            Tb_Sys_StaticProgress.UserCode = strsql;
            Tb_Sys_StaticProgress.TimeConsuming = 0;
            Tb_Sys_StaticProgress.IsDelete = 0;

            Bll_Tb_Sys_StaticProgress.Add(Tb_Sys_StaticProgress);


        }

        /// <summary>
        /// 更新进度
        /// </summary>
        public void UpdateProcess(string PersonId, int NowCount, int TotalCount,string ProceName)
        {
            Bll_Tb_Pm_BuildProgressCount Bll_BuildProgressCount = new Bll_Tb_Pm_BuildProgressCount();
            Tb_Pm_BuildProgressCount BuildProgressCount = new Tb_Pm_BuildProgressCount();

            // Takes the first row whose PersonId matches; this lookup has no fallback when no row
            // exists.
            BuildProgressCount=Bll_BuildProgressCount.GetModelList("PersonId = '"+SqlEscape(PersonId)+"' ")[0];
            BuildProgressCount.NowCount = NowCount;
            BuildProgressCount.TotalCount = TotalCount;
            Bll_BuildProgressCount.Update(BuildProgressCount);
            //设置静态资源生成进度表相关数据
            ELBELIA.BLL.HSPR.Bll_Tb_Sys_StaticProgress Bll_Tb_Sys_StaticProgress = new ELBELIA.BLL.HSPR.Bll_Tb_Sys_StaticProgress();
            ELBELIA.Model.HSPR.Tb_Sys_StaticProgress Tb_Sys_StaticProgress =new ELBELIA.Model.HSPR.Tb_Sys_StaticProgress();
            Tb_Sys_StaticProgress = Bll_Tb_Sys_StaticProgress.GetModelList("UserCode = '" + SqlEscape(PersonId) + "' ")[0];

            Tb_Sys_StaticProgress.EndTime = DateTime.Now;
            TimeSpan ts = Convert.ToDateTime(Tb_Sys_StaticProgress.EndTime.ToString()) - Convert.ToDateTime(Tb_Sys_StaticProgress.BeginTime);
            // Converts the span to seconds from its Hours, Minutes and Seconds parts only, so days
            // are not counted. For example, 1 h 2 min 5 s gives 3600 + 120 + 5 = 3725.
            Tb_Sys_StaticProgress.TimeConsuming = ts.Hours * 60 * 60 + ts.Minutes * 60 + ts.Seconds;
            Tb_Sys_StaticProgress.ProcName = ProceName;

            Bll_Tb_Sys_StaticProgress.Update(Tb_Sys_StaticProgress);
        }


        /// <summary>
        /// 生成进度
        /// </summary>
        public DataTable GetProcess(string UserCode)
        {
            Tb_Pm_BuildProgressCount TB= new Tb_Pm_BuildProgressCount();
            ELBELIA.Model.HSPR.Tb_Sys_StaticProgress Tb_Sys_StaticProgress = new ELBELIA.Model.HSPR.Tb_Sys_StaticProgress();
             Bll_Tb_Pm_BuildProgressCount Bll_BuildProgressCount = new Bll_Tb_Pm_BuildProgressCount();
            // When the user has no count row, NowCount and TotalCount both default to 1, which
            // reports 100 percent.
            if (Bll_BuildProgressCount.GetModelList("PersonId = '" + SqlEscape(UserCode) + "' ").Count>0)
            {
                TB = Bll_BuildProgressCount.GetModelList("PersonId = '" + SqlEscape(UserCode) + "' ")[0];
            }
            else
            {
                TB.NowCount = 1;
                TB.TotalCount = 1;
            }
            ELBELIA.BLL.HSPR.Bll_Tb_Sys_StaticProgress Bll_Tb_Sys_StaticProgress = new ELBELIA.BLL.HSPR.Bll_Tb_Sys_StaticProgress();
            if (Bll_Tb_Sys_StaticProgress.GetModelList("UserCode = '" + SqlEscape(UserCode) + "' ").Count >0)
            {
                Tb_Sys_StaticProgress = Bll_Tb_Sys_StaticProgress.GetModelList("UserCode = '" + SqlEscape(UserCode) + "' ")[0];
            }
            else
            {
                // With no timing row, Times shows 1 and RunProcName keeps the model's default
                // value.
                Tb_Sys_StaticProgress.TimeConsuming = 1;
            }
          
           
            DataTable Database = new DataTable();

            Database.Columns.Add("Process", typeof(string));
            Database.Columns.Add("Times", typeof(string)); 
            Database.Columns.Add("RunProcName", typeof(string));
            // Both counts are divided as doubles. For example, 3 of 8 gives 0.375, which rounds to
            // 37.5 below. A TotalCount of 0 yields infinity or NaN rather than an exception.
            double prosess = (Convert.ToDouble(TB.NowCount) / Convert.ToDouble(TB.TotalCount));
            prosess = Math.Round(prosess * 100, 2);
            DataRow rows = Database.NewRow();
            // The N2 format receives a string, so the cell holds the rounded double's own text,
            // such as "37.5".
            rows["Process"] =(string.Format("{0:N2}", prosess.ToString()));
            rows["Times"] = Tb_Sys_StaticProgress.TimeConsuming.ToString();
            rows["RunProcName"] = Tb_Sys_StaticProgress.ProcName;
            Database.Rows.Add(rows);
            return Database;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside the quoted filter strings; null
        /// becomes an empty string.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

    }
}
