/*
 * Serves the incident-configuration screens through one entry point. Operate takes an operation
 * name and a DataTable whose first row carries the request fields, and routes the request to a
 * handler for one of eight settings areas, each with a get, a save and a delete operation. Each
 * Get handler builds a string of AND-prefixed conditions, asks a BusinessRule.VelneRo or
 * BusinessRule.TWIncident object for one page of rows, and returns them through
 * JSONHelper.DataTableToEasyUiJson together with the total record count. Save handlers treat an
 * empty key as an insert under a new GUID and a non-empty key as an update. Several Save handlers
 * then rewrite their child link rows by deleting all of them and inserting one row for each
 * comma-separated entry. Save and Delete handlers answer with a "true|..." or "false|..." string,
 * while Get handlers let exceptions escape to the caller.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Text;
using Model;

namespace Libraries
{
/// <summary>
/// 事件分级设置
/// </summary>
public class IncidentLevelSet: PubInfo
{
    /// <summary>
    /// 操作
    /// </summary>
    /// <param name="OpType"></param>
    /// <param name="Data"></param>
    /// <returns></returns>
    public override string Operate(string OpType, DataTable Data)
    {
        // Stays empty when OpType matches no case, so an unknown operation name returns an empty
        // string rather than an error.
        string strRet = "";        

        #region 初始化表格
        EasyUiTree et = new EasyUiTree();       
            
        DataSet ds = new DataSet();
        // Row 0 is read before dispatch, so an empty Data table throws IndexOutOfRangeException
        // for every operation. Each handler also reads only this first row, and any further rows
        // are ignored.
        DataRow dr = Data.Rows[0];
        StringBuilder sb = new StringBuilder();
        #endregion

        // Operation names are matched exactly and case-sensitively. Each group of three maps a
        // Get, a Save and a Delete name to the handlers for one settings area, and the handler's
        // string is returned unchanged.
        switch (OpType)
        {
            //---------------------任务等级设置
            case "GetTaskLevelBrowerData":
                strRet = GetTaskLevelBrowerData(Data);
                break;
            case "SaveTaskLevelBrowerData":
                strRet = SaveTaskLevelBrowerData(Data);
                break;
            // Task-level deletion is reached through the name DeleteReasonGeneralBrowerData, so a
            // client must send this exact string to remove a task level.
            case "DeleteReasonGeneralBrowerData":
                strRet = DeleteTaskLevelBrowerData(Data);
                break;
            //---------------------任务等级与原因配置
            case "GetTaskLevelMainBrowerData":
                strRet = GetTaskLevelMainBrowerData(Data);
                break;
            case "SaveTaskLevelMainBrowerData":
                strRet = SaveTaskLevelMainBrowerData(Data);
                break;
            case "DeleteTaskLevelMainBrowerData":
                strRet = DeleteTaskLevelMainBrowerData(Data);
                break;
            //---------------------三级相关单位联系人方式设置-机团
            case "GetContractRelationData":
                strRet = GetContractRelationData(Data);
                break;
            case "SaveContractRelationData":
                strRet = SaveContractRelationData(Data);
                break;
            case "DeleteContractRelationData":
                strRet = DeleteContractRelationData(Data);
                break;
            //---------------------三级相关单位联系人方式设置-项目
            case "GetContractRelationProData":
                strRet = GetContractRelationProData(Data);
                break;
            case "SaveContractRelationProData":
                strRet = SaveContractRelationProData(Data);
                break;
            case "DeleteContractRelationProData":
                strRet = DeleteContractRelationProData(Data);
                break;
            //---------------------三级相关单位联系人方式设置-楼栋
            case "GetContractRelationBuildData":
                strRet = GetContractRelationBuildData(Data);
                break;
            case "SaveContractRelationBuildData":
                strRet = SaveContractRelationBuildData(Data);
                break;
            case "DeleteContractRelationBuildData":
                strRet = DeleteContractRelationBuildData(Data);
                break;
            //---------------------三级相关单位设置
            case "GetThreeCompanyBrowseData":
                strRet = GetThreeCompanyBrowseData(Data);
                break;
            case "SaveThreeCompanyBrowseData":
                strRet = SaveThreeCompanyBrowseData(Data);
                break;
            case "DeleteThreeCompanyBrowseData":
                strRet = DeleteThreeCompanyBrowseData(Data);
                break;
            //---------------------常用信息部分-机团
            case "GetUsualInfoData":
                strRet = GetUsualInfoData(Data);
                break;
            case "SaveUsualInfoData":
                strRet = SaveUsualInfoData(Data);
                break;
            case "DeleteUsualInfoData":
                strRet = DeleteUsualInfoData(Data);
                break;
            //---------------------常用信息部分-项目
            case "GetCommUsualInfoData":
                strRet = GetCommUsualInfoData(Data);
                break;
            case "SaveCommUsualInfoData":
                strRet = SaveCommUsualInfoData(Data);
                break;
            case "DeleteCommUsualInfoData":
                strRet = DeleteCommUsualInfoData(Data);
                break;
        }

        return strRet;
    }

    #region 任务等级设置
    /// <summary>
    /// Pages task-level rows, optionally narrowed to one TaskType taken from SeaTaskType. With no
    /// SeaTaskType the condition string stays empty and every row is paged. There is no try/catch
    /// here, so a database or conversion error leaves Operate as an exception instead of a false
    /// result.
    /// </summary>
    private string GetTaskLevelBrowerData(DataTable Data)
    {
        DataRow dr = Data.Rows[0];
        string SeaTaskType = "";
        if (Data.Columns.Contains("SeaTaskType"))
        {
            SeaTaskType = dr["SeaTaskType"].ToString();
        }
        string strWhere = "";
        if (SeaTaskType != "")
        {
            // Doubling single quotes keeps the value inside the SQL literal: a search of A'B
            // becomes TaskType='A''B'. The leading AND means strWhere is a run of extra
            // conditions, not a full WHERE clause.
            strWhere = strWhere + " and TaskType='" + SeaTaskType.Replace("'", "''") + "'";
        }

        int pageCount, recordCount;
        // page and rows are read without a column check and converted to int. A request missing
        // either column, or holding a non-numeric value, throws here. Only recordCount reaches the
        // reply; pageCount is filled by the call but not returned.
        DataTable dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Incident_TaskLevel_CutPage(out pageCount, out recordCount, strWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()));
        //---------返回JSON
        return JSONHelper.DataTableToEasyUiJson(recordCount, dt);
    }
    /// <summary>
    /// Inserts or updates one task-level row from the first request row. Missing columns fall back
    /// to empty strings. The result text starts with true or false, followed by a message.
    /// </summary>
    private string SaveTaskLevelBrowerData(DataTable Data)
    {
        string strRet = "true|编辑成功";
        try
        {
            DataRow dr = Data.Rows[0];
            string strOpMode = "insert";
            string TaskCode = "";
            if (Data.Columns.Contains("TaskCode"))
            {
                TaskCode = dr["TaskCode"].ToString();
            }
            // An absent or empty TaskCode selects insert under a fresh GUID and switches the
            // message to the add text. Any other value selects the edite branch, which updates the
            // row with that code. The edite spelling must match the case label below.
            if (string.IsNullOrEmpty(TaskCode))
            {
                //判断是否存在编码，决定是进行添加还是修改操作
                strOpMode = "insert";
                TaskCode = System.Guid.NewGuid().ToString();
                strRet = "true|新增成功";
            }
            else
                strOpMode = "edite";
            string TaskType = "";
            if (Data.Columns.Contains("TaskType"))
            {
                TaskType = dr["TaskType"].ToString();
            }
            string TaskSort = "";
            if (Data.Columns.Contains("TaskSort"))
            {
                TaskSort = dr["TaskSort"].ToString();
            }
            string TaskName = "";
            if (Data.Columns.Contains("TaskName"))
            {
                TaskName = dr["TaskName"].ToString();
            }
            string Memo = "";
            if (Data.Columns.Contains("Memo"))
            {
                Memo = dr["Memo"].ToString();
            }

            DBComTables.Incident.TbIncidentTaskLevel tb = new DBComTables.Incident.TbIncidentTaskLevel();
            tb.TaskCode = TaskCode;
            tb.TaskType = TaskType;
            // TaskSort arrives as text and is converted through AppGlobal.StrToInt before it is
            // stored.
            tb.TaskSort = AppGlobal.StrToInt(TaskSort);
            tb.TaskName = TaskName;
            tb.Memo = Memo;
            // The record handed to either the insert or the update carries IsDelete 0.
            tb.IsDelete = 0;
            switch (strOpMode)
            {
                case "insert":
                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Incident_TaskLevel_Insert(ref tb);
                    break;
                case "edite":
                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Incident_TaskLevel_Update(ref tb);
                    break;
            }
        }
        catch (Exception ex)
        {
            // Any failure becomes false| followed by ex.ToString(), which includes the exception
            // type, message and stack trace. The caller gets that text rather than an exception.
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }
    /// <summary>
    /// 删除子表
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string DeleteTaskLevelBrowerData(DataTable Data)
    {
        string strRet = "true|删除成功";
        try
        {
            System.Data.DataRow dr = Data.Rows[0];
            string ContractCode = "";
            if (Data.Columns.Contains("TaskCode"))
            {
                // A missing TaskCode column leaves the code empty, and that empty string is still
                // passed to the delete call. What it matches is decided by
                // Incident_TaskLevel_Delete.
                ContractCode = dr["TaskCode"].ToString();
            }
            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Incident_TaskLevel_Delete(ContractCode);
        }
        catch (Exception ex)
        {
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }
    #endregion

    #region 任务等级与原因配置
    /// <summary>
    /// Pages task-level-to-reason rows. A non-empty SeaTaskType narrows the list to that type, with
    /// quotes doubled. An empty one falls back to TaskType values '0' and '1', so rows of any other
    /// TaskType appear only when searched for by name.
    /// </summary>
    private string GetTaskLevelMainBrowerData(DataTable Data)
    {
        DataRow dr = Data.Rows[0];
        string SeaTaskType = "";
        if (Data.Columns.Contains("SeaTaskType"))
        {
            SeaTaskType = dr["SeaTaskType"].ToString();
        }
        string strWhere = "";
        if (SeaTaskType != "")
        {
            strWhere = strWhere + " and TaskType='" + SeaTaskType.Replace("'", "''") + "'";
        }
        else
        {
            strWhere += " and TaskType in ('0','1')";
        }

        int pageCount, recordCount;
        // Same paging contract as the task-level list: page and rows are required integers, errors
        // propagate, and the JSON carries recordCount with the page's rows.
        DataTable dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Incident_TaskLevelReason_CutPage(out pageCount, out recordCount, strWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()));
        
        //---------返回JSON

        return JSONHelper.DataTableToEasyUiJson(recordCount, dt);
    }
    /// <summary>
    /// Saves one reason-configuration row keyed by RdCode, then replaces its role links through
    /// SaveRole. TaskCode and Memo are stored as given, and TaskHours goes through
    /// AppGlobal.StrToInt.
    /// </summary>
    private string SaveTaskLevelMainBrowerData(DataTable Data)
    {
        string strRet = "true|编辑成功";
        try
        {
            DataRow dr = Data.Rows[0];
            string strOpMode = "insert";
            string RdCode = "";
            if (Data.Columns.Contains("RdCode"))
            {
                RdCode = dr["RdCode"].ToString();
            }
            if (string.IsNullOrEmpty(RdCode))
            {
                //判断是否存在编码，决定是进行添加还是修改操作
                strOpMode = "insert";
                // The GUID is generated before the insert so that SaveRole below links its role
                // rows to the same new RdCode.
                RdCode = System.Guid.NewGuid().ToString();
                strRet = "true|新增成功";
            }
            else
                strOpMode = "edite";
            string TaskCode = "";
            if (Data.Columns.Contains("TaskCode"))
            {
                TaskCode = dr["TaskCode"].ToString();
            }
            string TaskHours = "";
            if (Data.Columns.Contains("TaskHours"))
            {
                TaskHours = dr["TaskHours"].ToString();
            }
            string Memo = "";
            if (Data.Columns.Contains("Memo"))
            {
                Memo = dr["Memo"].ToString();
            }
            string TaskRoleCode = "";
            if (Data.Columns.Contains("TaskRoleCode"))
            {
                TaskRoleCode = dr["TaskRoleCode"].ToString();
            }

            // TaskRoleCode is not placed on this record; it is consumed only by SaveRole.
            DBComTables.Incident.TbIncidentTaskLevelReason tb = new DBComTables.Incident.TbIncidentTaskLevelReason();
            tb.RdCode = RdCode;
            tb.TaskCode = TaskCode;
            tb.TaskHours = AppGlobal.StrToInt(TaskHours);
            tb.IsDelete = 0;
            tb.Memo = Memo;

            // Both branches call SaveRole after the main row is written, so the role links are
            // rewritten on every save. An edit that sends an empty or missing TaskRoleCode
            // therefore clears all of its roles.
            switch (strOpMode)
            {
                case "insert":
                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Incident_TaskLevelReason_Insert(ref tb);
                    //保存任务等级角色表
                    SaveRole(RdCode, TaskRoleCode);
                    break;
                case "edite":
                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Incident_TaskLevelReason_Update(ref tb);
                    //保存任务等级角色表
                    SaveRole(RdCode, TaskRoleCode);
                    break;
            }
        }
        catch (Exception ex)
        {
            // If SaveRole fails after the main insert or update, that write is not undone here,
            // and the method still reports false with the exception text.
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }
    /// <summary>
    /// 删除子表
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string DeleteTaskLevelMainBrowerData(DataTable Data)
    {
        string strRet = "true|删除成功";
        try
        {
            System.Data.DataRow dr = Data.Rows[0];
            string RdCode = "";
            if (Data.Columns.Contains("RdCode"))
            {
                RdCode = dr["RdCode"].ToString();
            }
            // Only the reason row is passed to the delete; this method makes no call on the role
            // rows that SaveRole wrote.
            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Incident_TaskLevelReason_Delete(RdCode);
        }
        catch (Exception ex)
        {
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }
    /// <summary>
    /// 保存任务等级角色
    /// </summary>
    /// <param name="RdCode"></param>
    /// <param name="TaskRoleCode"></param>
    private void SaveRole(string RdCode, string TaskRoleCode)
    {
        // Removes every existing role link for RdCode first, so the list that follows fully
        // replaces the old one rather than adding to it.
        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Incident_TaskLevelRole_DeleteALL(RdCode);
        // Only a completely empty TaskRoleCode skips the inserts, which leaves the RdCode with no
        // role rows.
        if (TaskRoleCode != "")
        {
            // Entries are neither trimmed nor filtered. 'R1,R2' gives two rows, 'R1, R2' stores '
            // R2' with its space, and 'R1,,R2' gives three rows, one with an empty RoleCode.
            string[] sArraySelect = TaskRoleCode.Split(',');
            foreach (string sarr in sArraySelect)
            {
                DBComTables.Incident.TbIncidentTaskLevelRole tb = new DBComTables.Incident.TbIncidentTaskLevelRole();
                // Each link row gets its own GUID as LRCode, so repeating a role code in the list
                // creates separate rows.
                tb.LRCode = System.Guid.NewGuid().ToString();
                tb.RdCode = RdCode;
                tb.RoleCode = sarr;
                tb.IsDelete = 0;
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Incident_TaskLevelRole_Insert(ref tb);
            }
        }
    }
    #endregion 
    /// <summary>
    /// 三级相关单位联系人方式设置-机团
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string GetContractRelationData(DataTable Data)
    {
        DataRow dr = Data.Rows[0];
        string SeaContractType = "";
        if (Data.Columns.Contains("SeaContractType"))
        {
            SeaContractType = dr["SeaContractType"].ToString();
        }
        // TypeCode 'JT' is fixed in the condition. It separates these rows from the 'XM' and 'LD'
        // lists, which use the same Contract_CutPage call.
        string strWhere = " AND TypeCode='JT' ";
        if (SeaContractType != "")
        {
            // The search text goes through AppGlobal.ChkStr before being placed in a LIKE '%...%'
            // pattern, so it matches ContractType anywhere in the value.
            strWhere = strWhere + " And ContractType like '%" + AppGlobal.ChkStr(SeaContractType) + "%'";
        }
        //SeaContractType 前台查询框查询内容
        int pageCount, recordCount;
        // Contract_CutPage is called on BusinessRule.TWIncident rather than VelneRo. The JSON
        // reply has the same recordCount-and-rows shape as the task-level lists.
        DataTable dt = new BusinessRule.TWIncident(Bp.LoginSQLConnStr).Contract_CutPage(out pageCount, out recordCount, strWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()));
        //---------返回JSON
        return JSONHelper.DataTableToEasyUiJson(recordCount, dt);
    }
    /// <summary>
    /// 保存三级相关单位联系人方式设置-机团
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string SaveContractRelationData(DataTable Data)
    {
        string strRet = "true|编辑成功";
        try
        {
            DataRow dr = Data.Rows[0];
            string strOpMode = "insert";
            string ContractCode = "";
            if (Data.Columns.Contains("ContractCode"))
            {
                ContractCode = dr["ContractCode"].ToString();
            }
            // Insert versus update is chosen as in the other Save handlers: an empty ContractCode
            // means a new GUID and an insert.
            if (string.IsNullOrEmpty(ContractCode))
            {
                //判断是否存在编码，决定是进行添加还是修改操作
                strOpMode = "insert";
                ContractCode = System.Guid.NewGuid().ToString();
                strRet = "true|新增成功";
            }
            else
                strOpMode = "edite";
            string ContractType = "";
            if (Data.Columns.Contains("ContractType"))
            {
                ContractType = dr["ContractType"].ToString();
            }
            string ReasonCodeList = "";
            if (Data.Columns.Contains("ReasonCodeList"))
            {
                ReasonCodeList = dr["ReasonCodeList"].ToString();
            }

            DBComTables.Incident.TbIncidentContract tb = new DBComTables.Incident.TbIncidentContract();
            tb.ContractCode = ContractCode;
            // TypeCode is forced to 'JT' whatever the request holds, so saved rows stay visible to
            // GetContractRelationData.
            tb.TypeCode = "JT";
            tb.ContractType = ContractType;
            tb.OprUser = Bp.LoginUserCode;
            // OprUser and OprDate are stamped on every save. DateTime.Now.ToString() formats local
            // time with the current culture, so the stored text depends on the server's culture
            // settings.
            tb.OprDate = DateTime.Now.ToString();

            switch (strOpMode)
            {
                case "insert":
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ContractInsert(ref tb);
                    break;
                case "edite":
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ContractUpdate(ref tb);
                    break;
            }
            //删除所有原因关联表
            string reason = ReasonCodeList;
            // One tbIR object is reused for all inserts. ContractCode, ReasonCode and RdCode are
            // each reassigned on every pass, so those values never carry over between rows.
            DBComTables.Incident.TbIncidentContractReason tbIR = new DBComTables.Incident.TbIncidentContractReason();
            // All reason links for the contract are deleted before the new list is inserted, so
            // ReasonCodeList replaces the old links rather than merging with them. This runs after
            // the insert or update, so a new contract already has its GUID here.
            new BusinessRule.TWIncident(Bp.LoginSQLConnStr).Incident_Delete(ContractCode);
            // Worked example: 'R1,,R2' splits into R1, an empty entry and R2; the empty entry is
            // skipped, giving two links. An empty ReasonCodeList splits into one empty entry, so
            // no links remain after the delete.
            string[] sArry = reason.Split(',');
            for (int i = 0; i < sArry.Length; i++)
            {
                if (sArry[i] != "")
                {
                    //保存原因关联表
                    tbIR.ContractCode = ContractCode;
                    tbIR.ReasonCode = sArry[i].ToString();
                    tbIR.RdCode = System.Guid.NewGuid().ToString();
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ContractReasonInsert(ref tbIR);
                }
            }
        }
        catch (Exception ex)
        {
            // The steps run in sequence. If a link insert throws, the contract write and the link
            // delete before it are not rolled back here, and the reply is false with the exception
            // text.
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }
    /// <summary>
    /// 删除三级相关单位联系人方式设置-机团
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string DeleteContractRelationData(DataTable Data)
    {
        string strRet = "true|删除成功";
        try
        {
            System.Data.DataRow dr = Data.Rows[0];
            string ContractCode = "";
            if (Data.Columns.Contains("ContractCode"))
            {
                ContractCode = dr["ContractCode"].ToString();
            }
            // The same ContractDelete call serves the 'JT', 'XM' and 'LD' delete operations; the
            // key alone identifies the row.
            new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ContractDelete(ContractCode);
        }
        catch (Exception ex)
        {
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }
    /// <summary>
    /// 三级相关单位联系人方式设置-项目
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string GetContractRelationProData(DataTable Data)
    {
        DataRow dr = Data.Rows[0];
        string SeaCommID = "";
        if (Data.Columns.Contains("SeaCommID"))
        {
            SeaCommID = dr["SeaCommID"].ToString();
        }
        string SeaContractType = "";
        if (Data.Columns.Contains("SeaContractType"))
        {
            SeaContractType = dr["SeaContractType"].ToString();
        }
        // Project list: a fixed TypeCode 'XM', plus optional CommID equality and ContractType LIKE
        // conditions built the same way as in the 'JT' list.
        string strWhere = " AND TypeCode='XM'";
        if (SeaCommID != "")
        {
            // CommID is compared as a quoted string after AppGlobal.ChkStr. For example, a
            // SeaCommID of 12 yields And CommID = '12'.
            strWhere = strWhere + " And CommID = '" + AppGlobal.ChkStr(SeaCommID) + "'";
        }
        if (SeaContractType != "")
        {
            strWhere = strWhere + " And ContractType like '%" + AppGlobal.ChkStr(SeaContractType) + "%'";
        }

        //SeaContractType 前台查询框查询内容
        int pageCount, recordCount;
        DataTable dt = new BusinessRule.TWIncident(Bp.LoginSQLConnStr).Contract_CutPage(out pageCount, out recordCount, strWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()));
        //---------返回JSON
        return JSONHelper.DataTableToEasyUiJson(recordCount, dt);
    }
    /// <summary>
    /// 保存三级相关单位联系人方式设置-项目
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string SaveContractRelationProData(DataTable Data)
    {
        string strRet = "true|编辑成功";
        try
        {
            DataRow dr = Data.Rows[0];
            string strOpMode = "insert";
            string ContractCode = "";
            if (Data.Columns.Contains("ContractCode"))
            {
                ContractCode = dr["ContractCode"].ToString();
            }
            if (string.IsNullOrEmpty(ContractCode))
            {
                //判断是否存在编码，决定是进行添加还是修改操作
                strOpMode = "insert";
                ContractCode = System.Guid.NewGuid().ToString();
                strRet = "true|新增成功";
            }
            else
                strOpMode = "edite";
            string ContractType = "";
            if (Data.Columns.Contains("ContractType"))
            {
                ContractType = dr["ContractType"].ToString();
            }
            string ReasonCodeList = "";
            if (Data.Columns.Contains("ReasonCodeList"))
            {
                ReasonCodeList = dr["ReasonCodeList"].ToString();
            }
            string CommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                CommID = dr["CommID"].ToString();
            }


            DBComTables.Incident.TbIncidentContract tb = new DBComTables.Incident.TbIncidentContract();
            tb.ContractCode = ContractCode;
            // CommID text is converted with AppGlobal.StrToInt. TypeCode 'XM' is forced so that
            // the row appears in GetContractRelationProData.
            tb.CommID = AppGlobal.StrToInt(CommID);
            tb.TypeCode = "XM";
            tb.ContractType = ContractType;
            tb.OprUser = Bp.LoginUserCode;
            tb.OprDate = DateTime.Now.ToString();

            switch (strOpMode)
            {
                case "insert":
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ContractInsert(ref tb);
                    break;
                case "edite":
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ContractUpdate(ref tb);
                    break;
            }
            //删除所有原因关联表
            string reason = ReasonCodeList;
            DBComTables.Incident.TbIncidentContractReason tbIR = new DBComTables.Incident.TbIncidentContractReason();
            // Reason links are replaced exactly as in SaveContractRelationData: delete all links
            // for the code, then insert one for each non-empty comma entry.
            new BusinessRule.TWIncident(Bp.LoginSQLConnStr).Incident_Delete(ContractCode);
            string[] sArry = reason.Split(',');
            for (int i = 0; i < sArry.Length; i++)
            {
                if (sArry[i] != "")
                {
                    //保存原因关联表
                    tbIR.ContractCode = ContractCode;
                    tbIR.ReasonCode = sArry[i].ToString();
                    tbIR.RdCode = System.Guid.NewGuid().ToString();
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ContractReasonInsert(ref tbIR);
                }
            }
        }
        catch (Exception ex)
        {
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }
    /// <summary>
    /// 删除三级相关单位联系人方式设置-项目
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string DeleteContractRelationProData(DataTable Data)
    {
        string strRet = "true|删除成功";
        try
        {
            System.Data.DataRow dr = Data.Rows[0];
            string ContractCode = "";
            if (Data.Columns.Contains("ContractCode"))
            {
                ContractCode = dr["ContractCode"].ToString();
            }
            new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ContractDelete(ContractCode);
        }
        catch (Exception ex)
        {
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }
    /// <summary>
    /// 查询三级相关单位联系人方式设置-楼栋
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string GetContractRelationBuildData(DataTable Data)
    {
        DataRow dr = Data.Rows[0];
        string SeaCommID = "";
        if (Data.Columns.Contains("SeaCommID"))
        {
            SeaCommID = dr["SeaCommID"].ToString();
        }
        string SeaContractType = "";
        if (Data.Columns.Contains("SeaContractType"))
        {
            SeaContractType = dr["SeaContractType"].ToString();
        }
        // Building list: a fixed TypeCode 'LD'. The ContractType and CommID conditions are
        // appended in the opposite order from the project list, which does not change the result
        // because both are joined with AND.
        string strWhere = " AND TypeCode='LD'";
        if (SeaContractType != "")
        {
            strWhere = strWhere + " And ContractType like '%" + AppGlobal.ChkStr(SeaContractType) + "%'";
        }
        if (SeaCommID != "")
        {
            strWhere = strWhere + " And CommID = '" + AppGlobal.ChkStr(SeaCommID) + "'";
        }
        //SeaContractType 前台查询框查询内容
        int pageCount, recordCount;
        // page and rows must be present and numeric here, as in every Get handler; otherwise the
        // exception leaves Operate.
        DataTable dt = new BusinessRule.TWIncident(Bp.LoginSQLConnStr).Contract_CutPage(out pageCount, out recordCount, strWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()));
        //---------返回JSON
        return JSONHelper.DataTableToEasyUiJson(recordCount, dt);
    }
    /// <summary>
    /// 保存三级相关单位联系人方式设置-楼栋
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string SaveContractRelationBuildData(DataTable Data)
    {
        string strRet = "true|编辑成功";
        try
        {
            DataRow dr = Data.Rows[0];
            string strOpMode = "insert";
            string ContractCode = "";
            if (Data.Columns.Contains("ContractCode"))
            {
                ContractCode = dr["ContractCode"].ToString();
            }
            if (string.IsNullOrEmpty(ContractCode))
            {
                //判断是否存在编码，决定是进行添加还是修改操作
                strOpMode = "insert";
                ContractCode = System.Guid.NewGuid().ToString();
                strRet = "true|新增成功";
            }
            else
                strOpMode = "edite";
            string ContractType = "";
            if (Data.Columns.Contains("ContractType"))
            {
                ContractType = dr["ContractType"].ToString();
            }
            string ReasonCodeList = "";
            if (Data.Columns.Contains("ReasonCodeList"))
            {
                ReasonCodeList = dr["ReasonCodeList"].ToString();
            }
            string CommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                CommID = dr["CommID"].ToString();
            }
            string ContractNum = "";
            if (Data.Columns.Contains("ContractNum"))
            {
                ContractNum = dr["ContractNum"].ToString();
            }
            string Subcontractor = "";
            if (Data.Columns.Contains("Subcontractor"))
            {
                Subcontractor = dr["Subcontractor"].ToString();
            }
            string BuildIDList = "";
            if (Data.Columns.Contains("BuildIDList"))
            {
                BuildIDList = dr["BuildIDList"].ToString();
            }

            // The building variant also stores ContractNum and Subcontractor as given, and forces
            // TypeCode 'LD'.
            DBComTables.Incident.TbIncidentContract tb = new DBComTables.Incident.TbIncidentContract();
            tb.ContractCode = ContractCode;
            tb.CommID = AppGlobal.StrToInt(CommID);
            tb.TypeCode = "LD";
            tb.ContractType = ContractType;
            tb.ContractNum = ContractNum;
            tb.Subcontractor = Subcontractor;
            tb.OprUser = Bp.LoginUserCode;
            tb.OprDate = DateTime.Now.ToString();

            switch (strOpMode)
            {
                case "insert":
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ContractInsert(ref tb);
                    break;
                case "edite":
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ContractUpdate(ref tb);
                    break;
            }
            //删除所有原因关联表
            string reason = ReasonCodeList;
            DBComTables.Incident.TbIncidentContractReason tbIR = new DBComTables.Incident.TbIncidentContractReason();
            new BusinessRule.TWIncident(Bp.LoginSQLConnStr).Incident_Delete(ContractCode);
            string[] sArry = reason.Split(',');
            for (int i = 0; i < sArry.Length; i++)
            {
                if (sArry[i] != "")
                {
                    //保存原因关联表
                    tbIR.ContractCode = ContractCode;
                    tbIR.ReasonCode = sArry[i].ToString();
                    tbIR.RdCode = System.Guid.NewGuid().ToString();
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ContractReasonInsert(ref tbIR);
                }
            }
            //删楼栋关联表
            new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ContractBuild_Delete(ContractCode);
            //楼栋ID
            string buildIDarr = BuildIDList;
            // Building links follow the reason-link pattern. ContractBuild_Delete clears all of
            // them for the contract first, then one row is inserted for each non-empty entry of
            // BuildIDList, each with its own CBCode GUID.
            DBComTables.Incident.TbIncidentContractBuild tbBuild = new DBComTables.Incident.TbIncidentContractBuild();
            string[] sArrbuildIDarr = buildIDarr.Split(',');
            for (int i = 0; i < sArrbuildIDarr.Length; i++)
            {
                if (sArrbuildIDarr[i] != "")
                {
                    //保存楼栋关联表
                    tbBuild.ContractCode = ContractCode;
                    // Each building ID is converted with AppGlobal.StrToLong. For '101,,102' the
                    // empty middle entry is skipped and two links are written.
                    tbBuild.BuildID = AppGlobal.StrToLong(sArrbuildIDarr[i].ToString());
                    tbBuild.CBCode = System.Guid.NewGuid().ToString();
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ContractBuildInsert(ref tbBuild);
                }
            }
        }
        catch (Exception ex)
        {
            // A failure at any point, including during the building-link inserts, leaves the
            // earlier writes in place here and returns false with the exception text.
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }
    /// <summary>
    /// 删除三级相关单位联系人方式设置-楼栋
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string DeleteContractRelationBuildData(DataTable Data)
    {
        string strRet = "true|删除成功";
        try
        {
            System.Data.DataRow dr = Data.Rows[0];
            string ContractCode = "";
            if (Data.Columns.Contains("ContractCode"))
            {
                ContractCode = dr["ContractCode"].ToString();
            }
            new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ContractDelete(ContractCode);
        }
        catch (Exception ex)
        {
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }
    #region 三级相关单位设置
    private string GetThreeCompanyBrowseData(DataTable Data)
    {
        DataRow dr = Data.Rows[0];
        string SeaName = "";
        if (Data.Columns.Contains("SeaName"))
        {
            SeaName = dr["SeaName"].ToString();
        }
        string SeaCommName = "";
        if (Data.Columns.Contains("SeaCommName"))
        {
            SeaCommName = dr["SeaCommName"].ToString();
        }
        // Both search fields are optional. With neither, strWhere stays empty and all ThreeCompany
        // rows are paged.
        string strWhere = "";
        if (SeaName != "")
        {
            // Name and CommName are matched with LIKE '%...%' after AppGlobal.ChkStr, so any
            // substring matches.
            strWhere = strWhere + " And Name like '%" + AppGlobal.ChkStr(SeaName) + "%'";
        }
        if (SeaCommName != "")
        {
            strWhere = strWhere + " And CommName like '%" + AppGlobal.ChkStr(SeaCommName) + "%'";
        }
        int pageCount, recordCount;
        // No TypeCode or CommID restriction applies here, unlike the contract lists.
        DataTable dt = new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ThreeCompany_CutPage(out pageCount, out recordCount, strWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()));
        //---------返回JSON
        return JSONHelper.DataTableToEasyUiJson(recordCount, dt);
    }
    /// <summary>
    /// 保存三级相关单位设置
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string SaveThreeCompanyBrowseData(DataTable Data)
    {
        string strRet = "true|编辑成功";
        try
        {
            DataRow dr = Data.Rows[0];
            string strOpMode = "insert";
            string ThreeCompanyCode = "";
            if (Data.Columns.Contains("ThreeCompanyCode"))
            {
                ThreeCompanyCode = dr["ThreeCompanyCode"].ToString();
            }
            // An empty ThreeCompanyCode means an insert under a new GUID; otherwise the row with
            // the existing code is updated.
            if (string.IsNullOrEmpty(ThreeCompanyCode))
            {
                //判断是否存在编码，决定是进行添加还是修改操作
                strOpMode = "insert";
                ThreeCompanyCode = System.Guid.NewGuid().ToString();
                strRet = "true|新增成功";
            }
            else
                strOpMode = "edite";
            string ContractType = "";
            if (Data.Columns.Contains("ContractType"))
            {
                ContractType = dr["ContractType"].ToString();
            }
            string ReasonCodeList = "";
            if (Data.Columns.Contains("ReasonCodeList"))
            {
                ReasonCodeList = dr["ReasonCodeList"].ToString();
            }
            string CommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                CommID = dr["CommID"].ToString();
            }
            string Name = "";
            if (Data.Columns.Contains("Name"))
            {
                Name = dr["Name"].ToString();
            }

            // Only ThreeCompanyCode, CommID (through AppGlobal.StrToInt) and Name are put on the
            // record passed to ThreeCompanyInsert or ThreeCompanyUpdate.
            DBComTables.Incident.TbIncidentThreeCompany tb = new DBComTables.Incident.TbIncidentThreeCompany();
            tb.ThreeCompanyCode = ThreeCompanyCode;
            tb.CommID = AppGlobal.StrToInt(CommID);
            tb.Name = Name;

            switch (strOpMode)
            {
                case "insert":
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ThreeCompanyInsert(ref tb);
                    break;
                case "edite":
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ThreeCompanyUpdate(ref tb);
                    break;
            }
        }
        catch (Exception ex)
        {
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }
    /// <summary>
    /// 删除三级相关单位设置
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string DeleteThreeCompanyBrowseData(DataTable Data)
    {
        string strRet = "true|删除成功";
        try
        {
            System.Data.DataRow dr = Data.Rows[0];
            string ThreeCompanyCode = "";
            if (Data.Columns.Contains("ThreeCompanyCode"))
            {
                ThreeCompanyCode = dr["ThreeCompanyCode"].ToString();
            }
            // An absent ThreeCompanyCode column passes an empty code to ThreeCompanyDelete.
            new BusinessRule.TWIncident(Bp.LoginSQLConnStr).ThreeCompanyDelete(ThreeCompanyCode);
        }
        catch (Exception ex)
        {
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }
    #endregion
    #region 常用信息部分-机团
    private string GetUsualInfoData(DataTable Data)
    {
        DataRow dr = Data.Rows[0];
        string SeaInfoType = "";
        if (Data.Columns.Contains("SeaInfoType"))
        {
            SeaInfoType = dr["SeaInfoType"].ToString();
        }
        string SeaInfoContent = "";
        if (Data.Columns.Contains("SeaInfoContent"))
        {
            SeaInfoContent = dr["SeaInfoContent"].ToString();
        }
        string strWhere = "";
        // The condition ISNULL(CommID,0)=0 limits this list to rows whose CommID is null or zero,
        // which keeps it apart from the per-CommID list in GetCommUsualInfoData.
        strWhere = " AND ISNULL(CommID,0)=0";
        if (SeaInfoType != "")
        {
            // InfoType is matched exactly, with quotes doubled, while InfoContent below is a LIKE
            // substring match through AppGlobal.ChkStr.
            strWhere = strWhere + " AND InfoType='" + SeaInfoType.Replace("'", "''") + "'";
        }
        if (SeaInfoContent != "")
        {
            strWhere = strWhere + " And InfoContent like '%" + AppGlobal.ChkStr(SeaInfoContent) + "%'";
        }
        int pageCount, recordCount;
        // Usual_CutPage is shared by both usual-info lists; only the CommID condition tells them
        // apart.
        DataTable dt = new BusinessRule.TWIncident(Bp.LoginSQLConnStr).Usual_CutPage(out pageCount, out recordCount, strWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()));
        //---------返回JSON
        return JSONHelper.DataTableToEasyUiJson(recordCount, dt);
    }
    /// <summary>
    /// 保存常用信息部分-机团
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string SaveUsualInfoData(DataTable Data)
    {
        string strRet = "true|编辑成功";
        try
        {
            DataRow dr = Data.Rows[0];
            string strOpMode = "insert";
            string UsualCode = "";
            if (Data.Columns.Contains("UsualCode"))
            {
                UsualCode = dr["UsualCode"].ToString();
            }
            if (string.IsNullOrEmpty(UsualCode))
            {
                //判断是否存在编码，决定是进行添加还是修改操作
                strOpMode = "insert";
                UsualCode = System.Guid.NewGuid().ToString();
                strRet = "true|新增成功";
            }
            else
                strOpMode = "edite";
            string InfoType = "";
            if (Data.Columns.Contains("InfoType"))
            {
                InfoType = dr["InfoType"].ToString();
            }
            string InfoSort = "";
            if (Data.Columns.Contains("InfoSort"))
            {
                InfoSort = dr["InfoSort"].ToString();
            }
            string InfoContent = "";
            if (Data.Columns.Contains("InfoContent"))
            {
                InfoContent = dr["InfoContent"].ToString();
            }

            // CommID is not set on this record, unlike in SaveCommUsualInfoData. InfoSort is
            // converted with AppGlobal.StrToInt.
            DBComTables.Incident.TbIncidentUsual tb = new DBComTables.Incident.TbIncidentUsual();
            tb.UsualCode = UsualCode;
            tb.InfoType = InfoType;
            tb.InfoSort = AppGlobal.StrToInt(InfoSort);
            tb.InfoContent = InfoContent;

            switch (strOpMode)
            {
                case "insert":
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).UsualInsert(ref tb);
                    break;
                case "edite":
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).UsualUpdate(ref tb);
                    break;
            }
        }
        catch (Exception ex)
        {
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }
    /// <summary>
    /// 删除常用信息部分-机团
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string DeleteUsualInfoData(DataTable Data)
    {
        string strRet = "true|删除成功";
        try
        {
            System.Data.DataRow dr = Data.Rows[0];
            string UsualCode = "";
            if (Data.Columns.Contains("UsualCode"))
            {
                UsualCode = dr["UsualCode"].ToString();
            }
            // The same UsualDelete call serves both usual-info variants and is keyed only by
            // UsualCode.
            new BusinessRule.TWIncident(Bp.LoginSQLConnStr).UsualDelete(UsualCode);
        }
        catch (Exception ex)
        {
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }
    #endregion

    #region 常用信息部分-项目
    private string GetCommUsualInfoData(DataTable Data)
    {
        DataRow dr = Data.Rows[0];
        string SeaInfoType = "";
        if (Data.Columns.Contains("SeaInfoType"))
        {
            SeaInfoType = dr["SeaInfoType"].ToString();
        }
        string SeaInfoContent = "";
        if (Data.Columns.Contains("SeaInfoContent"))
        {
            SeaInfoContent = dr["SeaInfoContent"].ToString();
        }
        string strWhere = "";
        // Rows are restricted to a CommID equal to Bp.LoginCommID, the same value
        // SaveCommUsualInfoData stamps on saved rows, so this list shows what that handler writes.
        strWhere = " AND CommID='" + Bp.LoginCommID + "'";
        if (SeaInfoType != "")
        {
            strWhere = strWhere + " AND InfoType='" + SeaInfoType.Replace("'", "''") + "'";
        }
        if (SeaInfoContent != "")
        {
            strWhere = strWhere + " And InfoContent like '%" + AppGlobal.ChkStr(SeaInfoContent) + "%'";
        }
        int pageCount, recordCount;
        DataTable dt = new BusinessRule.TWIncident(Bp.LoginSQLConnStr).Usual_CutPage(out pageCount, out recordCount, strWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()));
        //---------返回JSON
        return JSONHelper.DataTableToEasyUiJson(recordCount, dt);
    }
    /// <summary>
    /// 保存常用信息部分-项目
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string SaveCommUsualInfoData(DataTable Data)
    {
        string strRet = "true|编辑成功";
        try
        {
            DataRow dr = Data.Rows[0];
            string strOpMode = "insert";
            string UsualCode = "";
            if (Data.Columns.Contains("UsualCode"))
            {
                UsualCode = dr["UsualCode"].ToString();
            }
            if (string.IsNullOrEmpty(UsualCode))
            {
                //判断是否存在编码，决定是进行添加还是修改操作
                strOpMode = "insert";
                UsualCode = System.Guid.NewGuid().ToString();
                strRet = "true|新增成功";
            }
            else
                strOpMode = "edite";
            string InfoType = "";
            if (Data.Columns.Contains("InfoType"))
            {
                InfoType = dr["InfoType"].ToString();
            }
            string InfoSort = "";
            if (Data.Columns.Contains("InfoSort"))
            {
                InfoSort = dr["InfoSort"].ToString();
            }
            string InfoContent = "";
            if (Data.Columns.Contains("InfoContent"))
            {
                InfoContent = dr["InfoContent"].ToString();
            }

            DBComTables.Incident.TbIncidentUsual tb = new DBComTables.Incident.TbIncidentUsual();
            tb.UsualCode = UsualCode;
            tb.InfoType = InfoType;
            tb.InfoSort = AppGlobal.StrToInt(InfoSort);
            tb.InfoContent = InfoContent;
            // CommID is taken from Bp.LoginCommID rather than from the request, on both insert and
            // update.
            tb.CommID = Bp.LoginCommID;

            switch (strOpMode)
            {
                case "insert":
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).UsualInsert(ref tb);
                    break;
                case "edite":
                    new BusinessRule.TWIncident(Bp.LoginSQLConnStr).UsualUpdate(ref tb);
                    break;
            }
        }
        catch (Exception ex)
        {
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }
    /// <summary>
    /// 删除常用信息部分-项目
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    private string DeleteCommUsualInfoData(DataTable Data)
    {
        string strRet = "true|删除成功";
        try
        {
            System.Data.DataRow dr = Data.Rows[0];
            string UsualCode = "";
            if (Data.Columns.Contains("UsualCode"))
            {
                UsualCode = dr["UsualCode"].ToString();
            }
            new BusinessRule.TWIncident(Bp.LoginSQLConnStr).UsualDelete(UsualCode);
        }
        catch (Exception ex)
        {
            strRet = "false|" + ex.ToString();
        }
        return strRet;
    }

    #endregion 
}
}
