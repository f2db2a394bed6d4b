/*
 * Dispatches a string operation code from a page request to quality-control data operations and
 * returns a string result: JSON from JSONHelper, a validation message, "true", "1", a count, a
 * name, or an empty string. Operate reads only the first row of the incoming table and passes its
 * columns either to B_ business objects directly or to helper methods. Most list and check queries
 * build SQL filter text by concatenation, wrapping each submitted value in EscapeSqlLiteral or
 * AppGlobal.ChkStr. Writes follow one pattern: an M_ model object is filled from the row or
 * fetched by Id, changed, then passed to Add or Update. Removal is either a hard Delete or a soft
 * delete that sets IsDelete to 1, which the ISNULL(IsDelete,0)=0 filters then hide.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Model.Qm;
using ELBELIA.BLL.Qm;

namespace Libraries
{
    /// <summary>
    /// 质控
    /// </summary>
    public partial class CsQuality : PubInfo
    {
        /// <summary>
        /// An OpType that matches no case falls out of the switch and returns the empty string.
        /// Cases that only write data also return the empty string, so callers cannot tell success
        /// from an unknown code by the result alone.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            // Result stays empty unless a case assigns it. The "true" or message cases rely on
            // this default to mean "nothing found" or "no error".
            string Result = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Every case reads this first row, so Data must hold at least one row. An empty table
            // makes Rows[0] throw before the switch runs.
            DataRow Row = Data.Rows[0];
            switch (OpType)
            {
                #region 质控-字典
                case "GetDictionaryList": //字典列表查询
                    Result = GetDictionaryList(Row);
                    break;
                case "DelDictionary": //删除字典
                    // This is a hard delete of the dictionary row. It differs from the soft
                    // deletes used for standard links, point links, tasks and attachments further
                    // down.
                    B_Dictionary.Delete(AppGlobal.ChkStr(Row["Id"].ToString()));
                    break;
                case "SelDictionary": //查询字典
                    // A missing Id yields an empty table, which is still serialized and returned
                    // as JSON.
                    DataTable DictionaryData = B_Dictionary.GetList(" Id='" + AppGlobal.ChkStr(Row["Id"].ToString()) + "'").Tables[0];
                    Result = JSONHelper.FromDataTable(DictionaryData);
                    break;
                case "SaveDictionary": //增加或保存
                    // The model is filled before the duplicate query so that its Name and DType,
                    // not raw row columns, drive the check.
                    AppGlobal.FillModel(Row, M_Dictionary);
                    // This finds any dictionary entry with the same Name and DType. The query has
                    // no IsDelete filter, so soft-deleted entries also count as duplicates. Single
                    // quotes in the values are doubled before concatenation.
                    DataTable dt= B_Dictionary.GetList("Name='"+EscapeSqlLiteral(M_Dictionary.Name)+"' and DType='"+EscapeSqlLiteral(M_Dictionary.DType)+"'").Tables[0];//字典名称是否可以相同
                    // Only the exact text "insert" creates a record. Any other OpType value,
                    // including an empty one, takes the update path.
                    if (Row["OpType"].ToString() == "insert")
                    {
                        // On insert, any existing entry with the same name and type blocks the
                        // Add. The message text is returned instead of the empty success result.
                        if (dt.Rows.Count > 0)
                        { Result = "同类型的字典名称不能重复！"; }
                        else {
                            // The new record gets a fresh Guid string as its key. Any Id that
                            // FillModel copied from the row is overwritten.
                            M_Dictionary.Id = System.Guid.NewGuid().ToString();
                            B_Dictionary.Add(M_Dictionary);
                        }
                    }
                    else
                    {
                        if (dt.Rows.Count > 0)
                        {
                            // On update, only the first matching row is compared. Suppose entry A
                            // already has name X and type T. Saving A with name X finds A itself,
                            // so the Ids match and Update runs. Saving entry B renamed to X finds
                            // A, so the Ids differ and the duplicate message is returned.
                            if (dt.Rows[0]["Id"].ToString() != M_Dictionary.Id)
                                Result = "同类型的字典名称不能重复！";
                            else
                                B_Dictionary.Update(M_Dictionary);
                        }
                        else {
                            B_Dictionary.Update(M_Dictionary);
                        }
                    }
                    break;
                //绑定下拉（<!-- UREasyUIModule -->页面需要）
                case "BindDictionary":
                    // Fills a dropdown with active entries of the type posted as DcTypeName. Sort
                    // is converted to int in SQL, so "10" orders after "9" rather than after "1".
                    DataTable bindData = B_Dictionary.GetList("DType='" + AppGlobal.ChkStr(Row["DcTypeName"].ToString()) 
                                                            + "' AND ISNULL(IsDelete,0)=0 ORDER BY CONVERT(INT,Sort) ").Tables[0];
                    Result = JSONHelper.FromDataTable(bindData);
                    break;
                #endregion
                #region 质控-统一设置
                case "GetObjectList": //列表查询
                    Result = GetObjectList(Row);
                    break;
                case "DelObject": //删除
                    // Hard delete of the object row by Id. Its standard links in B_ObjectDetail
                    // are not touched here.
                    B_Object.Delete(AppGlobal.ChkStr(Row["Id"].ToString()));
                    break;
                case "SaveObject": //增加或保存
                    // Unlike SaveDictionary, this save runs no duplicate-name check before Add or
                    // Update.
                    AppGlobal.FillModel(Row, M_Object);
                    if (Row["OpType"].ToString() == "insert")
                    {
                        M_Object.Id = System.Guid.NewGuid().ToString();
                        B_Object.Add(M_Object);
                    }
                    else
                    {
                        B_Object.Update(M_Object);
                    }
                    break;
                case "SelObject": //查询
                    DataTable ObjectData = B_Object.GetList("Id='" + AppGlobal.ChkStr(Row["Id"].ToString()) + "'").Tables[0];
                    Result = JSONHelper.FromDataTable(ObjectData);
                    break;
                case "GetObjectStandardList": //列表查询
                    Result = GetObjectStandardList(Row);
                    break;
                case "GetObjectStandardListCount": //标准 统计数量
                    // Counts the object's active links to standards and returns the number as
                    // text. No links gives "0".
                    DataTable dtStandardCount = B_ObjectDetail.GetList("ObjId = '" + EscapeSqlLiteral(Row["ObjectId"].ToString()) + "' AND ISNULL(IsDelete,0)=0").Tables[0];
                    Result = dtStandardCount.Rows.Count.ToString();
                    break;
                case "GetObjectStandardCount": //检查标准是否存在
                    // Returns "true" when the object has at least one active standard link.
                    // Otherwise Result stays empty.
                    DataTable ds5 = B_ObjectDetail.GetList("ObjId = '" + EscapeSqlLiteral(Row["ObjectId"].ToString()) + "' AND ISNULL(IsDelete,0)=0").Tables[0];
                    if (ds5.Rows.Count > 0)
                    {
                        Result = "true";
                    }
                    break;
                case "GetObjectStandardBatchCount": //查询对象是否关联标准批量
                    // The Columns.Contains test matters because indexing a missing column throws.
                    // In this case the Ids are separated by '|'.
                    if (Data.Columns.Contains("ObjectId") && Row["ObjectId"].ToString() != "")
                    {
                        string[] ObjectIds = Row["ObjectId"].ToString().Split('|');
                        for (int i = 0; i < ObjectIds.Length; i++)
                        {
                            if (ObjectIds[i] != "")
                            {
                                DataTable ds10 = B_ObjectDetail.GetList("ObjId = '" + EscapeSqlLiteral(ObjectIds[i]) + "' AND ISNULL(IsDelete,0)=0").Tables[0];
                                // Stops at the first object that has an active standard link and
                                // returns that object's ObjName. For "A|B|C" where only B is
                                // linked, the result is B's name. The break leaves only the for
                                // loop, and Result stays empty when no object is linked.
                                if (ds10.Rows.Count > 0)
                                {
                                    M_Object = B_Object.GetModel(ObjectIds[i]);
                                    Result = M_Object.ObjName;
                                    break;
                                }
                            }
                        }
                    }
                    break;
                case "DelObjectBatch": //批量删除
                    if (Data.Columns.Contains("ObjectId") && Row["ObjectId"].ToString() != "")
                    {
                        // Batch delete splits on commas, not on the '|' used by the link check
                        // above. Empty pieces, as in "a,,b" or a trailing comma, are skipped.
                        string[] Objectid4 = Row["ObjectId"].ToString().Split(',');
                        for (int i = 0; i < Objectid4.Length; i++)
                        {
                            if (Objectid4[i] != "")
                            {
                                B_Object.Delete(AppGlobal.ChkStr(Objectid4[i]));
                            }
                        }
                    }
                    break;
                case "GetObjectStandardListDialog": //列表查询 编辑界面表格展示
                    Result = GetObjectStandardListDialog(Row);
                    break;
                case "AddObjectStandard": //增加
                    // Standards arrive '|'-separated in varReturn and objects arrive
                    // comma-separated in ObjectId. A link row is added for every object and
                    // standard pair. For ObjectId "o1,o2" and varReturn "s1|s2|undefined", four
                    // rows are added. Only the literal "undefined" is skipped, not empty pieces.
                    string[] standard = Row["varReturn"].ToString().Split('|');
                    string[] ObjectId = Row["ObjectId"].ToString().Split(',');
                    for (int j = 0; j < ObjectId.Length; j++)
                    {
                        for (int i = 0; i < standard.Length; i++)
                        {
                            if (standard[i] != "undefined")
                            {
                                // The same M_ObjectDetail instance is reused for every pair, so a
                                // new Guid is assigned before each Add to give each row its own
                                // key.
                                M_ObjectDetail.Id = System.Guid.NewGuid().ToString();
                                M_ObjectDetail.ObjId = ObjectId[j];
                                M_ObjectDetail.StandardId = standard[i];
                                M_ObjectDetail.IsDelete = 0;
                                B_ObjectDetail.Add(M_ObjectDetail);
                            }
                        }
                    }
                    break;
                case "DelObjectStandard": //单条删除
                    string standardId = Row["StandardId"].ToString();
                    // The pieces are link-record Ids, each fetched with GetModel. Setting IsDelete
                    // to 1 keeps the row in the table but hides it from the ISNULL(IsDelete,0)=0
                    // filters used by the count and check cases.
                    string[] standardVal = (Row["StandardId"].ToString()).Split('|');
                    for (int i = 0; i < standardVal.Length; i++)
                    {
                        if (standardVal[i] != "")
                        {
                            M_ObjectDetail = B_ObjectDetail.GetModel(standardVal[i]);
                            M_ObjectDetail.IsDelete = 1;
                            B_ObjectDetail.Update(M_ObjectDetail);
                        }
                    }
                    break;
                #endregion
                #region 质控-检查点
                case  "GetPointList": //列表查询
                    Result = GetPointList(Row);
                    break;
                // Hard delete of the check point row by Id.
                case"DelPoint": //删除
                    B_Point.Delete(AppGlobal.ChkStr(Row["Id"].ToString()));
                    break;
                case "SavePoint": //增加或保存
                    AppGlobal.FillModel(Row, M_Point);
                    if (Row["OpType"].ToString() == "insert")
                    {
                        // An inserted point takes its key from the posted QrId rather than a new
                        // Guid. IsDelete is reset to 0 on both insert and update.
                        M_Point.Id = Row["QrId"].ToString();
                        M_Point.IsDelete = 0;
                        B_Point.Add(M_Point);
                    }
                    else
                    {
                        M_Point.IsDelete = 0;
                        B_Point.Update(M_Point);
                    }
                    break;
                case "SelPoint": //查询
                    DataTable PointData = B_Point.GetList("Id='" + AppGlobal.ChkStr(Row["Id"].ToString()) + "'").Tables[0];
                    Result = JSONHelper.FromDataTable(PointData);
                    break;
                case "GetPointObjectList": //列表查询
                    Result = GetPointObjectList(Row);
                    break;
                case "GetPointObjectCount": //检查点是否已关联对象
                    // Returns "true" when the point has at least one active object link. Otherwise
                    // Result stays empty.
                    DataTable dtPointObject = B_PointObject.GetList("PointId = '" + EscapeSqlLiteral(Row["PointId"].ToString()) + "' AND ISNULL(IsDelete,0)=0").Tables[0];
                    if (dtPointObject.Rows.Count > 0)
                    {
                        Result = "true";
                    }
                    break;
                case "GetPointObjectBatchCount": //查询检查点是否已关联对象批量
                    if (Data.Columns.Contains("PointId") && Row["PointId"].ToString() != "")
                    {
                        // Same scan as the object check above: '|'-separated point Ids, and the
                        // PointName of the first point with an active object link is returned.
                        string[] PointIds = Row["PointId"].ToString().Split('|');
                        for (int i = 0; i < PointIds.Length; i++)
                        {
                            if (PointIds[i] != "")
                            {
                                DataTable ds10 = B_PointObject.GetList("PointId = '" + EscapeSqlLiteral(PointIds[i]) + "' AND ISNULL(IsDelete,0)=0").Tables[0];
                                if (ds10.Rows.Count > 0)
                                {
                                    M_Point = B_Point.GetModel(PointIds[i]);
                                    Result = M_Point.PointName;
                                    break;
                                }
                            }
                        }
                    }
                    break;
                case "DelPointBatch": //批量删除
                    if (Data.Columns.Contains("PointId") && Row["PointId"].ToString() != "")
                    {
                        // Point batch delete also splits on commas and skips empty pieces.
                        string[] Pointid4 = Row["PointId"].ToString().Split(',');
                        for (int i = 0; i < Pointid4.Length; i++)
                        {
                            if (Pointid4[i] != "")
                            {
                                B_Point.Delete(AppGlobal.ChkStr(Pointid4[i]));
                            }
                        }
                    }
                    break;
                case "GetPointWhetherThere": //查询打开的检查点是否存在 
                    Result = GetPointWhetherThere(Row);
                    break;
                case "AddPointObject": //增加对象
                    // Object Ids arrive '|'-separated in varReturn and point Ids comma-separated
                    // in PointId. Every pair is added without any filtering of entries. For
                    // "p1,p2" and "o1|o2|o3", six link rows are written.
                    string[] objectIds = Row["varReturn"].ToString().Split('|');
                    string[] pointIds = Row["PointId"].ToString().Split(',');
                    for (int j = 0; j < pointIds.Length; j++)
                    {
                        for (int i = 0; i < objectIds.Length; i++)
                        {
                            M_PointObject.Id = System.Guid.NewGuid().ToString();
                            M_PointObject.PointId = pointIds[j];
                            M_PointObject.ObjId = objectIds[i];
                            M_PointObject.IsDelete = 0;
                            B_PointObject.Add(M_PointObject);
                        }
                    }
                    break;
                case "DelPointObject": //单条删除对象
                    // The pieces are point-object link Ids. Each link is soft-deleted by setting
                    // IsDelete to 1.
                    string[] PointObjectId = Row["ObjectId"].ToString().Split('|');
                    for (int i = 0; i < PointObjectId.Length; i++)
                    {
                        if (PointObjectId[i] != "")
                        {
                            M_PointObject = B_PointObject.GetModel(PointObjectId[i]);
                            M_PointObject.IsDelete = 1;
                            B_PointObject.Update(M_PointObject);
                        }
                    }
                    break;
                case "GetPointObjectAddress": //查询所属社区或小区下拉对象
                    // Looks up the community whose CommID equals the posted InPopedom value.
                    DataTable dt1 = B_Community.GetList("CommID = '" + EscapeSqlLiteral(Row["InPopedom"].ToString()) + "'").Tables[0];
                    Result = JSONHelper.FromDataTable(dt1);
                    break;
                #endregion
                #region  质控 - 问题
                case"GetProblemList": //列表查询
                    Result = GetProblemList(Row);
                    break;
                case "DelProblem": //删除问题
                    B_Problem.Delete(AppGlobal.ChkStr(Row["Id"].ToString()));
                    break;
                case "SaveProblem": //增加或保存
                    AppGlobal.FillModel(Row, M_Problem);
                    if (Row["OpType"].ToString() == "insert")
                    {
                        // A new problem gets a Guid key. Any other OpType updates using the Id
                        // filled from the row.
                        M_Problem.Id = Guid.NewGuid().ToString();
                        B_Problem.Add(M_Problem);
                    }
                    else
                    {
                        B_Problem.Update(M_Problem);
                    }
                    break;
                case "SelProblem":
                    Result = SelProblem(Row);
                    break;
                #endregion
                #region 检查频次设置
                case "SaveTaskParameterSetting": //检查频次设置保存到表（Tb_Qm_TaskParameterSetting）
                    // The settings table is treated as a single record. If any row exists, the
                    // first row's Id is reused and that row is updated; otherwise a new row is
                    // added. An empty or non-numeric IsPointByPointScanning or FullMarks makes
                    // Convert.ToInt32 throw before anything is written.
                    DataTable dt7 = B_TaskParameterSetting.GetAllList().Tables[0];
                    if (dt7.Rows.Count > 0)
                    {
                        M_TaskParameterSetting.Id = dt7.Rows[0]["Id"].ToString();
                        M_TaskParameterSetting.IsPointByPointScanning = Convert.ToInt32(Row["IsPointByPointScanning"].ToString());
                        M_TaskParameterSetting.FullMarks = Convert.ToInt32(Row["FullMarks"].ToString());
                        M_TaskParameterSetting.SettingMode = Row["SettingMode"].ToString();
                        B_TaskParameterSetting.Update(M_TaskParameterSetting);
                        Result = "true";
                    }
                    else
                    {
                        M_TaskParameterSetting.Id = System.Guid.NewGuid().ToString();
                        M_TaskParameterSetting.IsPointByPointScanning = Convert.ToInt32(Row["IsPointByPointScanning"].ToString());
                        M_TaskParameterSetting.FullMarks = Convert.ToInt32(Row["FullMarks"].ToString());
                        M_TaskParameterSetting.SettingMode = Row["SettingMode"].ToString();
                        B_TaskParameterSetting.Add(M_TaskParameterSetting);
                        Result = "true";
                    }
                    break;
                case "SelTaskParameterSetting": //检查频次查询
                    DataTable dtSel = B_TaskParameterSetting.GetAllList().Tables[0];
                    Result = JSONHelper.FromDataTable(dtSel);
                    break;
                #endregion
                #region 质控 - 巡更线
                case "GetHcbzInfoList": //列表查询
                    Result = GetHcbzInfoList(Row);
                    break;
                case "SaveXMLX": //巡更线
                    AppGlobal.FillModel(Row, M_ItemType);
                    // An empty XMLXID means insert. Otherwise the trimmed XMLXID replaces whatever
                    // Id FillModel set. Both paths return "1".
                    if (Row["XMLXID"].ToString() == "")
                    {
                        M_ItemType.Id = System.Guid.NewGuid().ToString();
                        B_ItemType.Add(M_ItemType);
                    }
                    else
                    {
                        M_ItemType.Id = Row["XMLXID"].ToString().Trim();
                        B_ItemType.Update(M_ItemType);
                    }
                    Result = "1";
                    break;
                case "getXmlxIdByCommID": //根据CommID获取社区，可获取巡更线下拉项
                    // Returns the active patrol lines for the posted community.
                    DataTable dt20 = B_ItemType.GetList("CommID='" + AppGlobal.ChkStr(Row["CommID"].ToString()) + "' AND  ISNULL(IsDelete,0)=0 ").Tables[0];
                    Result = JSONHelper.FromDataTable(dt20);
                    break;
                case "getTaskFiles": //根据社区，查询获取 下拉菜单
                    // Matches the taskid column against the value posted as CommID, and keeps only
                    // active rows.
                    DataTable dtTaskFiles = new ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskFiles().GetList(" taskid ='" + AppGlobal.ChkStr(Row["CommID"].ToString()) + "' AND  ISNULL(IsDelete,0)=0 ").Tables[0];
                    Result = JSONHelper.FromDataTable(dtTaskFiles);
                    break;
                #endregion
                #region 取得部门
                case "GetDepartmentTree":
                    // Unlike most cases, these helpers receive the whole table rather than only
                    // the first row.
                    Result = GetDepartmentTree(Data);
                    break;
                #endregion
                case "GetRoleList":
                    Result = GetRoleList(Data);
                    break;
                case "GetRwjbList":
                    Result = GetRwjbList(Data);
                    break;
                case "SaveTaskLevel":
                    Result = SaveTaskLevel(Row);
                    break;
                case "SelTaskLevel":
                    Result = SelTaskLevel(Row);
                    break;
                case "DelTaskLevel":
                    B_TaskLevel.Delete(AppGlobal.ChkStr(Row["Id"].ToString()));
                    break;
                case "BindImportHcbzTemplate":
                    Result = BindImportHcbzTemplate(Row);
                    break;
                case "SaveHCBZImport":
                    Result = SaveHCBZImport(Row);
                    break;
                case "GetHcbzList":
                    Result = GetHcbzList(Row);
                    break;
                case "GetHcbzListRule":
                    Result = GetHcbzListRule(Row);
                    break;
                case "GetHcbzDetailList":
                    Result = GetHcbzDetailList(Row);
                    break;
                case "SaveStandard":
                    Result = SaveStandard(Row);
                    break;
                case "SaveStandardDetail":
                    Result = SaveStandardDetail(Row);
                    break;
                case "SaveStandardRule":
                    Result = SaveStandardRule(Row);
                    break;
                case "SelStandard":
                    Result = SelStandard(Row);
                    break;
                case "DelStandard":
                    // Each of these deletes creates a fresh business-object instance instead of
                    // using a B_ member.
                    new Bll_Tb_Qm_Standard().Delete(AppGlobal.ChkStr(Row["Id"].ToString()));
                    break;
                case "DelStandardDetail":
                    new Bll_Tb_Qm_StandardDetail().Delete(AppGlobal.ChkStr(Row["Id"].ToString()));
                    break;
                case "BindTaskLevel":
                    Result = BindTaskLevel(Row);
                    break;
                case "SelStandardDetail":
                    Result = SelStandardDetail(Row);
                    break;
                case "updateIsUse":
                    Result = updateIsUse(Row);
                    break;
                // 巡更执行班次上传
                case "BindImportHcbzszTemplate":
                    Result = BindImportHcbzszTemplate(Row);
                    break;
                case "StartImportHcbzszData1":
                   
                    break;
                case "SaveHcbzszImport":
                    Result = SaveHcbzszImport(Row);
                    break;
                case "MaxReducePoint":
                    Result = MaxReducePoint(Row);
                    break;
                //巡更整改与提交界面
                case "GetThisUserCode":
                    // The user code comes from a newly created BasePage instance's LoginUserCode.
                    Result = new BasePage().LoginUserCode;
                    break;
                case "GetHczgysList":
                    Result = GetHczgysList(Row);
                    break;
                case "GetHczgdjList":
                    Result = GetHczgdjList(Row);
                    break;
                case "ProblemTypeBind":
                    Result = ProblemTypeBind(Row);
                    break;
                case "PointIdsBind":
                    Result = PointIdsBind(Row);
                    break;
                case "SaveHczgdj":
                    Result = SaveHczgdj(Row);
                    break;
                case "SaveHczgys":
                    Result = SaveHczgys(Row);
                    break;
                case "SelHczgys":
                    Result = SelHczgys(Row);
                    break;
                case "SelHczgdj":
                    Result = SelHczgdj(Row);
                    break;
                case "getPoints":
                    Result = getPoints(Row);
                    break;
                case "getHcjlList":
                    Result = getHcjlList(Row);
                    break;
                case "DelHcjl":
                    Result = DelHcjl(Row);
                    break;
                case "hczgdjCheckResult":
                    Result = hczgdjCheckResult(Row);
                    break;
                #region 任务

                case "BuildTask": //生成检查任务
                    Result = BuildTask(Row);
                    break;
                case "GetTaskProduce": //检查任务查询
                    Result = GetTaskProduce(Row);
                    break;
                case "BuildTaskSD": //生成检查任务 （根据条件）
                    Result = BuildTaskByCondition(Row);
                    break;
                case "GetTaskList": //查询巡检任务
                    Result = GetTaskList(Row);
                    break;
                case "GetTaskListSc": //查询巡检任务
                    Result = GetTaskListSc(Row);
                    break;
                case "DelTask": //删除检查任务
                    // A single task is soft-deleted through IsDelete = 1. The batch case below
                    // calls Delete on each Id instead.
                    M_Task = B_Task.GetModel(Row["TaskId"].ToString());
                    M_Task.IsDelete = 1;
                    B_Task.Update(M_Task);
                    break;
                case "DelTaskBatch": //删除检查任务批量
                    if (Data.Columns.Contains("Id") && Row["Id"].ToString() != "")
                    {
                        // Task Ids are comma-separated, and empty pieces are skipped.
                        string[] Ids = Row["Id"].ToString().Split(',');
                        for (int i = 0; i < Ids.Length; i++)
                        {
                            if (Ids[i] != "")
                            {
                                B_Task.Delete(AppGlobal.ChkStr(Ids[i]));
                            }
                        }
                    }
                    break;
                case "OkTask": //任务完成
                    // Marks the task completed by setting TaskStatus to a fixed status string.
                    M_Task = B_Task.GetModel(Row["Id"].ToString());
                    M_Task.TaskStatus = "已完成";
                    B_Task.Update(M_Task);
                    break;
                case "CloseTask": //关闭检查任务
                    // Each comma-separated task is fetched and gets the logged-in user name as
                    // closer, the server's local time as CloseTime, the trimmed reason, and the
                    // closed status. Each task is updated by its own call.
                    string TaskIds = Row["TaskIds"].ToString();
                    if (!string.IsNullOrEmpty(TaskIds))
                    {
                        string[] strId = TaskIds.Split(',');
                        foreach (string s in strId)
                        {
                            if (!string.IsNullOrEmpty(s)) 
                            {
                                M_Task = B_Task.GetModel(s);
                                M_Task.ClosePId = Bp.LoginUserName;
                                M_Task.CloseTime = DateTime.Now;
                                M_Task.CloseReason = Row["CloseReason"].ToString().Trim();
                                M_Task.TaskStatus = "已关闭";
                                B_Task.Update(M_Task);
                            }
                        }
                    }
                    break;
                //批量修改制定人，执行人，审核人
                case "UpdateTask":
                    // Each field is overwritten only when its posted value is non-empty, so
                    // posting only CheckRoleId changes just that field on every listed task. All
                    // four columns are read unconditionally, so the row must contain each of them.
                    string TaskIdss = Row["TaskIds"].ToString();
                    if (!string.IsNullOrEmpty(TaskIdss))
                    {
                        string[] strId = TaskIdss.Split(',');
                        foreach (string s in strId)
                        {
                            if (!string.IsNullOrEmpty(s))
                            {
                                M_Task = B_Task.GetModel(s);
                                if (!string.IsNullOrEmpty(Row["TaskRoleId"].ToString())) { M_Task.TaskRoleId = Row["TaskRoleId"].ToString(); }
                                if (!string.IsNullOrEmpty(Row["CheckRoleId"].ToString())) { M_Task.CheckRoleId = Row["CheckRoleId"].ToString(); }
                                if (!string.IsNullOrEmpty(Row["BeginDate"].ToString())) { M_Task.BeginDate = AppGlobal.StrToDate(Row["BeginDate"].ToString()); }
                                if (!string.IsNullOrEmpty(Row["endDate"].ToString())) { M_Task.endDate = AppGlobal.StrToDate(Row["endDate"].ToString()); }
                                B_Task.Update(M_Task);
                            }
                        }
                    }
                    break;
                case "GetTaskListById": //根据 id 查询任务表
                    Result = GetTaskListById(Row);
                    break;
                case "GetTaskPointList":
                    Result = GetTaskPointList(Row);
                    break;
                case "GetTaskStranObjPointList":
                    Result = GetTaskStranObjPointList(Row);
                    break;
                case "GetTaskStranObjPointList1":
                    Result = GetTaskStranObjPointList1(Row);
                    break;
                #endregion
                #region 质控执行自检
                case "GetTaskDoneList": //检查记录查询
                    Result = GetTaskDoneList(Row);
                    break;
                case "GetTaskDoneCheckList": //自检明细
                    Result = GetTaskDoneCheckList(Row);
                    break;
                case "GetTaskDoneCheckList1": //自检明细
                    Result = GetTaskDoneCheckList1(Row);
                    break;
                case "SaveTaskDoneCheck": //保存执行明细自检
                    // Record Ids are '|'-separated. BiaoShi "0" sets the pass text and clears
                    // CheckResult1. BiaoShi "1" sets the fail text and stores CheckResult. Any
                    // other value changes the reviewer and time on the model but calls no Update,
                    // yet Result still becomes "true" for each non-empty Id.
                    string[] GoalIds = Row["Id"].ToString().Split('|');
                    for (int i = 0; i < GoalIds.Length; i++)
                    {
                        if (GoalIds[i] != "")
                        {
                            M_TaskAbarbeitung = B_TaskAbarbeitung.GetModel(GoalIds[i]);
                            M_TaskAbarbeitung.AbarCheckPId = Row["AbarCheckPId"].ToString();
                            // The review time is converted from the posted value by
                            // Convert.ToDateTime, which parses text with the current culture.
                            M_TaskAbarbeitung.AbarCheckTime = Convert.ToDateTime(Row["AbarCheckTime"]);
                            if (Row["BiaoShi"].ToString() == "0")
                            {
                                M_TaskAbarbeitung.AbarCheck = "审核合格";
                                M_TaskAbarbeitung.CheckResult1 = "";
                                B_TaskAbarbeitung.Update(M_TaskAbarbeitung);
                            }
                            if (Row["BiaoShi"].ToString() == "1")
                            {
                                M_TaskAbarbeitung.AbarCheck = "审核不合格";
                                M_TaskAbarbeitung.CheckResult1 = Row["CheckResult"].ToString();
                                B_TaskAbarbeitung.Update(M_TaskAbarbeitung);
                            }
                            Result = "true";
                        }
                    }
                    break;
                case "SaveTaskDoneCheckSingle": //审核结果单条保存
                    // Single-record form of the review above, using different column names:
                    // HidAbarCheckPCode, HidAbarCheckTime, Check and dd. Result is "true" whatever
                    // Check holds.
                    M_TaskAbarbeitung = B_TaskAbarbeitung.GetModel(Row["Id"].ToString());
                    M_TaskAbarbeitung.AbarCheckPId = Row["HidAbarCheckPCode"].ToString();
                    M_TaskAbarbeitung.AbarCheckTime =Convert.ToDateTime(Row["HidAbarCheckTime"]);
                    if (Row["Check"].ToString() == "0")
                    {
                        M_TaskAbarbeitung.AbarCheck = "审核合格";
                        M_TaskAbarbeitung.CheckResult1 = "";
                        B_TaskAbarbeitung.Update(M_TaskAbarbeitung);
                    }
                    if (Row["Check"].ToString() == "1")
                    {
                        M_TaskAbarbeitung.AbarCheck = "审核不合格";
                        M_TaskAbarbeitung.CheckResult1 = Row["dd"].ToString();
                        B_TaskAbarbeitung.Update(M_TaskAbarbeitung);
                    }
                    Result = "true";
                    break;
                case "GetTaskDoneCheckList2": //自检明细-历史
                    Result = GetTaskDoneCheckList2(Row);
                    break;
                
                #endregion
                #region 执行记录
                case "DelTaskDone": //删除检查记录
                    // Hard delete of the execution record by Id.
                    B_TaskDone.Delete(AppGlobal.ChkStr(Row["Id"].ToString()));
                    break;
                case "SaveTaskDone": //增加或保存 执行记录
                    // On insert, the record gets a new Guid and the last character of PointIds is
                    // dropped, so "p1,p2," becomes "p1,p2". An empty PointIds makes Substring
                    // throw. After Add, the parent task is set to the in-progress status. The
                    // update path leaves task status unchanged.
                    AppGlobal.FillModel(Row, M_TaskDone);
                    if (Row["OpType"].ToString() == "insert")
                    {
                        M_TaskDone.Id = System.Guid.NewGuid().ToString(); 
                        M_TaskDone.PointIds = M_TaskDone.PointIds.Substring(0, M_TaskDone.PointIds.Length - 1);
                        B_TaskDone.Add(M_TaskDone);
                        //改变任务状态
                        M_Task = B_Task.GetModel(Row["TaskId"].ToString());
                        M_Task.TaskStatus = "执行中";
                        B_Task.Update(M_Task);
                    }
                    else
                    {
                        B_TaskDone.Update(M_TaskDone);
                    }
                    break;
                case "SelTaskDone": //执行记录查询
                    Result = SelTaskDone(Row);
                    break;
                #endregion
                #region 质控统计
                case "Gethcxxtj"://质控统计 严重不足统计
                    Result = Gethcxxtj(Row);
                    break;
                case "Gethcrwtj"://质控统计 任务完成情况统计
                    Result = Gethcrwtj(Row);
                    break;
                case "Gethczgtj": //质控统计 整改完成情况统计
                    Result = Gethczgtj(Row);
                    break;
                case "ProblemDistributionStatistics": //质控统计 问题分布统计
                    Result = ProblemDistributionStatistics(Row);
                    break;
                case "hccfStatistics": //质控统计 处罚统计
                    Result = hccfStatistics(Row);
                    break;
                
                case "SaveHcXX": //保存质控统计-任务执行结果信息
                    Result = SaveHcXX(Row);
                    break;
                #endregion
                #region 附件管理
                case "GetProblem": //下拉框查询
                    // Returns all active problems for a dropdown, with no other filter.
                    DataTable dtGetProblem = new Bll_Tb_Qm_Problem().GetList(" ISNULL(IsDelete,0)=0").Tables[0];
                    Result = JSONHelper.FromDataTable(dtGetProblem);
                    break;
                case "DelTaskFile": //删除附件
                    // The attachment is soft-deleted through IsDelete = 1, not removed.
                    M_TaskFiles = B_TaskFiles.GetModel(Row["Id"].ToString());
                    M_TaskFiles.IsDelete = 1;
                    B_TaskFiles.Update(M_TaskFiles);
                    break;
                #endregion
                #region 巡更 统计


                case "hcbzStatistics": //巡更统计
                    Result = hcbzStatistics(Row);
                    break;

                #endregion
                #region 巡更 执行统计
                case "hcpfStatistics": //完成情况统计（饼状图）
                    // The "hcpfStatistics" operation code is served by the hcpwStatistics method.
                    Result = hcpwStatistics(Row);
                    break;
                case "hcpwStatisticsColum":
                    Result = hcpwStatisticsColum(Row);
                    break;

                #endregion
                #region 角色列表 
                case "getRoleList":
                    Result = getRoleList(Data);
                    break;
                #endregion
            }
            return Result;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, for example
        /// O'Neil becomes O''Neil. A null value becomes an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// First calls a stored procedure with the wildcard-converted RoleName. Only when that
        /// returns no rows does it build a filter and page through view_Sys_Role_Filter. The chosen
        /// table is returned as EasyUI grid JSON.
        /// </summary>
        private string getRoleList(DataTable Data)
        {
            DataRow drForm = Data.Rows[0];
            string RoleName = "";
            if (drForm.Table.Columns.Contains("RoleName") && drForm["RoleName"].ToString() != "")
            {
                RoleName = AppGlobal.ToWildcard(drForm["RoleName"].ToString());
            }
            // Sets the static DbHelperSQL connection string from the logged-in session. The
            // procedure call itself runs through a DbHelperSQLP built on
            // PubConstant.PrivateConnectionString.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // The RoleName parameter is declared as VarChar of size 36. It is empty when no
            // RoleName column or value is posted.
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@RoleName", SqlDbType.VarChar, 36) };

            parameters[0].Value = RoleName ;

            ELBELIA.DBUtility.DbHelperSQLP dbHelperSqlp = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataTable dt = dbHelperSqlp.RunProcedure("Proc_Tb_Sys_Role_EQ_Filter", parameters, "RetDataSet").Tables[0];
            if (dt.Rows.Count < 1)
            {
                int PageCount;
                int Counts;
                string StrCon = "";
                //按照科室筛选过滤行政组和自定义角色
                string depCode = drForm["DepCode"].ToString();
                // DepCode rules, compared case-insensitively: "all" adds no department filter.
                // "empty" keeps roles whose SortDepCode is null or blank. Any other code, such as
                // D01, matches by prefix when an IsLevel column is present (D01, D0101 and so on),
                // and exactly otherwise.
                if (depCode.ToLower() != "all")
                {
                    if (depCode.ToLower() != "empty") //如果部门是Empty则不进行筛选
                    {
                        //Data中是否有IsLevel字段
                        if (Data.Columns.Contains("IsLevel"))
                        {
                            //按照科室層級筛选
                            StrCon += " and SortDepCode like '" + EscapeSqlLiteral(depCode) + "%' ";
                        }
                        else {
                            //按照科室筛选
                            StrCon += " and SortDepCode = '" + EscapeSqlLiteral(depCode) + "' ";
                        }
                    }
                    else {
                        StrCon += " and isnull(SortDepCode,'') = ''";
                    }
                }
                // Role names are matched with LIKE around the text returned by
                // AppGlobal.ToWildcard.
                if (drForm.Table.Columns.Contains("RoleName") && drForm["RoleName"].ToString() != "")
                {
                    StrCon += " and RoleName like '%" + AppGlobal.ToWildcard(drForm["RoleName"].ToString()) + "%' ";
                }
                // Page number and page size come from the posted page and rows columns. Results
                // are ordered by DepCode with sort flag 0, and RoleCode is passed as the key
                // field. DepCode, page and rows are read only on this fallback path.
                dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCon.ToString(), Convert.ToInt32(drForm["page"]), Convert.ToInt32(drForm["rows"].ToString()),
                   "DepCode", 0, "view_Sys_Role_Filter", "RoleCode").Tables[0];
            }
            return JSONHelper.DataTableToEasyUiJson(dt);
        }

        /// <summary>
        /// 字典列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetDictionaryList(DataRow Row)
        {
            int PageCount;
            int Counts;
            // The filter starts with AND because the paged query text is "WHERE 1=1" followed by
            // this condition. It always hides soft-deleted entries and the one DType named here.
            string strQuery = " AND ISNULL(IsDelete,0)=0 AND DType!='核查频率' ";
            if (Row.Table.Columns.Contains("DType") && !string.IsNullOrEmpty(Row["DType"].ToString()))
            {
                // A DType filter is added only when the column exists and is non-empty. A Name
                // filter below does the same and matches anywhere in the name.
                strQuery += "And DType='" + EscapeSqlLiteral(Row["DType"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(Row["Name"].ToString()))
            {
                strQuery += "and Name LIKE '%" + EscapeSqlLiteral(Row["Name"].ToString()) + "%'";
            }
            // Rows are ordered by DType descending, then by Sort converted to int. The grid JSON
            // is built from the returned DataSet.
            DataSet ds = GetDictionaryList(out PageCount, out Counts, strQuery, Convert.ToInt32(Row["page"]),
               Convert.ToInt32(Row["rows"].ToString()), " DType desc, convert(int,sort) ", 0);
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }

        /// <summary>
        /// 字典列表
        /// </summary>
        /// <param name="PageCount">输出总页数</param>
        /// <param name="StrCondition">要查询条件</param>
        /// <param name="PageIndex">当前第几页，</param>
        /// <param name="PageSize">每页多少条记录</param>
        /// <param name="SortField">排序字段</param>
        /// <returns></returns>
        public DataSet GetDictionaryList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Sets the static DbHelperSQL connection string to the logged-in session's database.
            // The procedure then runs through a DbHelperSQLP built on
            // PubConstant.PrivateConnectionString.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = new SqlParameter[]
                { 
                    new SqlParameter("@FldName", SqlDbType.VarChar,255),
                    new SqlParameter("@PageSize", SqlDbType.Int),
                    new SqlParameter("@PageIndex", SqlDbType.Int),
                    new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
                    new SqlParameter("@Sort", SqlDbType.Int),
                    new SqlParameter("@StrCondition", SqlDbType.VarChar,8000),  
                    new SqlParameter("@Id", SqlDbType.VarChar,50),
                  
                    new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                    new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                    
                };
            // Parameters are set by array index, so their order must match the declaration above.
            // Index 5 receives the full SELECT text, and index 6 names Id as the key column.
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            parameters[5].Value = "SELECT * FROM Tb_Qm_Dictionary WHERE 1=1 " + StrCondition;
            parameters[6].Value = "Id";

            ELBELIA.DBUtility.DbHelperSQLP dbHelperSqlp = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataSet ds = dbHelperSqlp.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            // The page count and total row count come from the two output parameters. They are
            // read only after RunProcedure has executed.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }
        /// <summary>
        /// 接受逗号连接的实体标识 返回字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string GetSubString(string str)
        {
            // Turns comma-separated Ids into quoted, comma-joined literals. For example, "a,,b'c"
            // becomes 'a','b''c'. A null or empty input, or one with only empty pieces, returns an
            // empty string.
            string result="";
            if (!String.IsNullOrEmpty(str))
            {
                string[] sArray = str.Split(',');
                foreach (string i in sArray)
                {
                    if (!String.IsNullOrEmpty(i))
                        result += ",'" + EscapeSqlLiteral(i) + "'";
                }
                if (result.Length > 0)
                {
                    // Each item was added with a leading comma, so the first character is cut off
                    // to remove the extra comma before the first item.
                    result = result.Substring(1, result.Length - 1);
                }
            }
            return result;
            
        }

        

    }
}
