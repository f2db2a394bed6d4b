/*
 * Builds an inspection task from a polling plan and stores it as a header row, one row per
 * equipment, and one line per plan check. The constructor stores the task header, the connection
 * string and the plan id, and reads the login user code. InsertTaskProc then inserts the header
 * under a new GUID and loads the plan's detail rows that are not deleted. For each distinct
 * equipment id it inserts an equipment row, then one line for each of that equipment's detail
 * rows. The header, equipment and line inserts share one connection, and every row is linked by
 * the header's TaskId.
 */
using System;
using System.Linq;
using System.Web;
using ELBELIA.Model.Eq;
using System.Data;
using System.Data.SqlClient;
using DapperExtensions;
using Dapper;
namespace Libraries
{
    /// <summary>
    /// 巡更计划 - 线程
    /// </summary>
    public class CsEquipmentTaskThread
    {
        /// <summary>
        /// 巡检任务表体
        /// </summary>
        private Tb_EQ_Task modelTask = null;
        /// <summary>
        /// 登录系统库
        /// </summary>
        private string loginSqlConn = "";
        /// <summary>
        /// 计划Id
        /// </summary>
        private string planId= "";
        /// <summary>
        /// 添加人：登录用户编号，在实例化时（请求的线程上）从会话取得
        /// </summary>
        private string addPId = "";

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="obj">巡检任务表体</param>
        /// <param name="loginSqlConnStr">登录系统库</param>
        /// <param name="taskPlanId">计划Id</param>
        public CsEquipmentTaskThread(Tb_EQ_Task obj, string loginSqlConnStr, string taskPlanId)
        {
            this.modelTask = obj;
            this.loginSqlConn = loginSqlConnStr;
            this.planId = taskPlanId;
            // The user code is read here, at construction, so the lines inserted later carry the
            // value taken when the object was created.
            this.addPId = new BasePage().LoginUserCode;
        }
        /// <summary>
        /// 生成任务单
        /// </summary>
        public void InsertTaskProc()
        {
            IDbConnection cnn = new SqlConnection(loginSqlConn);
            // TaskId must be set before the header insert, because every equipment row and line
            // below copies it.
            modelTask.TaskId = Guid.NewGuid().ToString();
            cnn.Insert<Tb_EQ_Task>(modelTask);//生成巡检任务表体；

            //生成巡检任务子体
            SqlConnection myconn = new SqlConnection(loginSqlConn);
            //先根据计划Id，找到所需巡检设备
            SqlDataAdapter mymyda = new SqlDataAdapter(" select * from Tb_EQ_PollingPlanDetail where PlanId ='" + AppGlobal.CutSqlStr(this.planId) + "' AND ISNULL(IsDelete,0)=0 ", myconn);
            DataSet ds = new DataSet();
            mymyda.Fill(ds, "ds");

            myconn.Close();
            System.Data.DataTable dt = ds.Tables[0];
            // If the plan has no detail rows, only the task header is stored.
            if (dt.Rows.Count > 0)
            {
                string[] field = { "EquiId" };//筛选字段
                // Passing true makes the table hold distinct EquiId values, so detail rows for
                // equipment A, A and B give two equipment rows.
                DataTable myDt = dt.DefaultView.ToTable(true, field);//set选中的字段
                foreach (DataRow row in myDt.Rows)
                {
                    // This collects every detail row for the current equipment, and each one
                    // becomes a line in the inner loop.
                    DataRow[] itemrows = dt.Select(" equiId='" + AppGlobal.CutSqlStr(row["EquiId"].ToString()) + "'");
                    Tb_EQ_TaskEquipment model = new Tb_EQ_TaskEquipment();
                    model.TaskId = modelTask.TaskId;
                    model.EquiId = row["EquiId"].ToString();
                    model.TaskEqId = Guid.NewGuid().ToString();
                    model.AddDate = DateTime.Now;
                    cnn.Insert<Tb_EQ_TaskEquipment>(model);

                    //生成设备巡检体
                    foreach (DataRow inrow in itemrows)
                    {
                        Tb_EQ_TaskEquipmentLine _line = new Tb_EQ_TaskEquipmentLine();
                        _line.TaskId = modelTask.TaskId;
                        _line.EquiId = row["EquiId"].ToString();
                        _line.DetailId = inrow["DetailId"].ToString();
                        _line.StanId = inrow["StanId"].ToString();
                        _line.PollingNote = inrow["PollingNote"].ToString();
                        // The reference value is taken from the detail row's NumType column.
                        _line.ReferenceValue = inrow["NumType"].ToString();
                        _line.TaskLineId = Guid.NewGuid().ToString();
                        _line.AddPId = addPId;
                        _line.AddDate = DateTime.Now;
                        cnn.Insert<Tb_EQ_TaskEquipmentLine>(_line);
                    }
                }
            }
            
        }
    }
}
