/*
 * Reads and resets task-progress rows for a user and task name through the task business layer.
 * TakeTaskProgress returns that pair's unfinished rows as JSON, and TakeTaskProgressTable returns
 * all of its rows as a DataTable. StartTask resets the login user's existing row for the task
 * name, or adds the given task if there is none.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;


namespace Libraries
{
    public class Task
    {
        public Task()
        { }

        /// <summary>
        ///  取得当前进程列表
        /// </summary>
        /// <returns></returns>
        public static string TakeTaskProgress(ELBELIA.Model.Task.Tb_Task ItemTask)
        {
            ELBELIA.BLL.Task.Bll_Tb_Task bll = new ELBELIA.BLL.Task.Bll_Tb_Task();
            // Quotes in the user code and task name are doubled before they go into the filter.
            // ISNULL makes a null IsComplete count as unfinished.
            DataTable dt = bll.GetList("UserCode='" + ItemTask.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + ItemTask.TaskName.ToString().Replace("'", "''") + "' AND ISNULL(IsComplete,0)=0").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }


        /// <summary>
        ///  取得当前进程列表
        /// </summary>
        /// <returns></returns>
        public static DataTable TakeTaskProgressTable(ELBELIA.Model.Task.Tb_Task ItemTask)
        {
            ELBELIA.BLL.Task.Bll_Tb_Task bll = new ELBELIA.BLL.Task.Bll_Tb_Task();
            // Unlike TakeTaskProgress, completed rows are included.
            DataTable dt = bll.GetList("UserCode='" + ItemTask.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + ItemTask.TaskName.ToString().Replace("'", "''") + "'").Tables[0];
            return dt;
        }

        /// <summary>
        /// 启动任务
        /// </summary>
        /// <param name="ItemTask"></param>
        /// <returns></returns>
        public static string StartTask(ELBELIA.Model.Task.Tb_Task ItemTask)
        {
            Libraries.BasePage baseDajax = new Libraries.BasePage();


            ELBELIA.BLL.Task.Bll_Tb_Task BllTask = new ELBELIA.BLL.Task.Bll_Tb_Task();
            ELBELIA.Model.Task.Tb_Task ModelTask = new ELBELIA.Model.Task.Tb_Task();

            // The user code comes from a new BasePage's LoginUserCode, not from ItemTask.UserCode.
            DataTable dt = BllTask.GetList("UserCode='" + baseDajax.LoginUserCode.ToString() + "' AND TaskName='" + Convert.ToString(ItemTask.TaskName).Replace("'", "''") + "'").Tables[0];

            if (dt.Rows.Count > 0)
            {
                // Only the first matching row is reset, to progress 0 and not complete with a
                // starting message; no other value from ItemTask is copied onto it.
                ModelTask = BllTask.GetModel(dt.Rows[0]["Id"].ToString());

                ModelTask.Curr = 0;
                ModelTask.IsComplete = 0;
                ModelTask.MessageInfo = "初始化报表";

                BllTask.Update(ModelTask);
            }
            else
            {
                // With no existing row, ItemTask is inserted exactly as given.
                BllTask.Add(ItemTask);
            }
            // Returns "true" whether an existing row was reset or a new one was added.
            return "true";
        }

       
    }
}
