using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
using System.Web;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;
using System.Transactions;
using System.Data.SqlClient;
using Dapper;
using Model;
using ELBELIA.BLL.Plan;
using ELBELIA.Model.Plan;

namespace Libraries
{
    /// <summary>
    /// Holds one business object and one model instance per plan table as fields. The model
    /// instances are created once per CsPlan and handed to the save methods rather than being
    /// created fresh, so one CsPlan object carries their last values from one call into the next.
    /// Results leave as strings: JSON, "true"/"false" flags, or pipe-separated status text.
    /// </summary>
    public class CsPlan : PubInfo
    {
        /// <summary>
        /// Receives the page count written through out arguments by the paging calls that pass this
        /// field. Methods that declare a local PageCount hide this field, and their paging output
        /// stays local.
        /// </summary>
        int PageCount;
        /// <summary>
        /// Receives the total row count from the same paging calls that write PageCount, and is
        /// hidden in the same way by methods that declare a local Counts.
        /// </summary>
        int Counts;
        /// <summary>
        /// A BasePage created together with each CsPlan; several methods read its LoginSQLConnStr
        /// as the connection for paging and counting, and its LoginUserCode as the creator stamp on
        /// inserts.
        /// </summary>
        BasePage bp = new BasePage();
        /// <summary>
        /// Dictionary business object and shared model: SaveDictionary fills M_Dictionary and
        /// passes it to B_Dictionary, while Operate calls B_Dictionary directly for deletes,
        /// single-row reads and the three dictionary binding cases.
        /// </summary>
        ELBELIA.BLL.Plan.Bll_Tb_Plan_Dictionary B_Dictionary = new ELBELIA.BLL.Plan.Bll_Tb_Plan_Dictionary();
        ELBELIA.Model.Plan.Tb_Plan_Dictionary M_Dictionary = new ELBELIA.Model.Plan.Tb_Plan_Dictionary();

        /// <summary>
        /// Template business object and shared model used by SaveTemplate and by the DelTemplate
        /// case; template reads go through view_Tb_Plan_Template instead of this object.
        /// </summary>
        ELBELIA.BLL.Plan.Bll_Tb_Plan_Template B_Template = new ELBELIA.BLL.Plan.Bll_Tb_Plan_Template();
        ELBELIA.Model.Plan.Tb_Plan_Template M_Template = new ELBELIA.Model.Plan.Tb_Plan_Template();

        /// <summary>
        /// Plan type business object and model; B_PlanType supplies the Exists check before
        /// deletes, the Delete itself, the GetList behind the tree and single-type reads, and Add
        /// or Update in SavePlanType.
        /// </summary>
        ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanType B_PlanType = new ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanType();
        ELBELIA.Model.Plan.Tb_Plan_PlanType M_PlanType = new ELBELIA.Model.Plan.Tb_Plan_PlanType();

        /// <summary>
        /// Plan type content business object and model, used by SavePlanTypeContent and by the
        /// read, delete and Exists calls in Operate.
        /// </summary>
        ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanTypeContent B_PlanTypeContent = new ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanTypeContent();
        ELBELIA.Model.Plan.Tb_Plan_PlanTypeContent M_PlanTypeContent = new ELBELIA.Model.Plan.Tb_Plan_PlanTypeContent();
       
        /// <summary>
        /// Plan header business object; the PlaningDel case uses it to delete a plan once no detail
        /// row references it.
        /// </summary>
        ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanList B_PlanList = new ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanList();
        ELBELIA.Model.Plan.Tb_Plan_PlanList M_PlanList = new ELBELIA.Model.Plan.Tb_Plan_PlanList();

        /// <summary>
        /// Plan detail business object; it serves the existence check in PlaningDel,
        /// GetDetailAllList, GetLotSizePlanDetail and the single-detail lookups used by the
        /// key-work checks.
        /// </summary>
        ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanListDetail B_PlanListDetail = new ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanListDetail();
        ELBELIA.Model.Plan.Tb_Plan_PlanListDetail M_PlanListDetail = new ELBELIA.Model.Plan.Tb_Plan_PlanListDetail();

        /// <summary>
        /// Implementation business object and shared model; SaveImplement and the UpdateAuditData
        /// case fill M_PlanImplement, and the object also serves deletes, single reads and
        /// GetEvaluationDetail.
        /// </summary>
        ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanImplement B_PlanImplement = new ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanImplement();
        ELBELIA.Model.Plan.Tb_Plan_PlanImplement M_PlanImplement = new ELBELIA.Model.Plan.Tb_Plan_PlanImplement();

        /// <summary>
        /// File record business object; AddFile replaces M_Files with a freshly built model before
        /// adding it, so this initial instance only matters until the first AddFile call.
        /// </summary>
        ELBELIA.BLL.Plan.Bll_Tb_Plan_Files B_Files = new ELBELIA.BLL.Plan.Bll_Tb_Plan_Files();
        ELBELIA.Model.Plan.Tb_Plan_Files M_Files = new ELBELIA.Model.Plan.Tb_Plan_Files();

        /// <summary>
        /// Evaluation model and business object; only the DelPlanEvaluation case uses B_Evaluation
        /// here.
        /// </summary>
        ELBELIA.Model.Plan.Tb_Plan_Evaluation M_Evaluation = new ELBELIA.Model.Plan.Tb_Plan_Evaluation();
        ELBELIA.BLL.Plan.Bll_Tb_Plan_Evaluation B_Evaluation = new ELBELIA.BLL.Plan.Bll_Tb_Plan_Evaluation();

        /// <summary>
        /// 业务处理
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">业务数据</param>
       
        public override string Operate(string OpType, DataTable Data)
        {
            // Stays "" for any OpType without a case and for the delete cases that never set it,
            // so callers receive an empty string both for unknown operations and for several
            // completed deletes.
            string result = "";
            DataSet ds =new DataSet ();

            // Only the first row of Data is used; an empty table makes this indexer throw before
            // any case runs, and extra rows are ignored.
            DataRow Row = Data.Rows[0];
            DataTable dt;
            // Case labels are compared exactly and case-sensitively, so an operation name with
            // different casing falls through and returns "".
            switch (OpType)
            {
                case "GetDictionaryList"://获取字典表信息
                   result=GetDictionaryList(Row);
                    break;
                case "DelDictionary"://删除字典
                    // Deletes by the Id value after it passes through AppGlobal.ChkStr; result is
                    // left as "".
                    B_Dictionary.Delete(AppGlobal.ChkStr(Row["Id"].ToString()));
                    break;
                case "SelDictionary"://获取字典单行数据
                    // B_Dictionary.GetList takes raw filter text, so the checked id is quoted into
                    // an Id='...' condition; a missing id yields an empty table, which is still
                    // serialized.
                    dt = B_Dictionary.GetList("Id='" + AppGlobal.ChkStr(Row["Id"].ToString()) + "'").Tables[0];
                    result = JSONHelper.FromDataTable(dt);
                    break;
                case "SaveDictionary"://保存字典信息
                    result = SaveDictionary(Row);
                    break;
                //----------------------------模板类型----------------------------------------
                case "GetTemplateList": //查询模板
                    result = GetTemplateList(Row);
                    break;
                case "DelTemplate": //删除模板
                    // Deletes the template by its PlanId after AppGlobal.ChkStr and leaves result
                    // as "".
                    B_Template.Delete(AppGlobal.ChkStr(Row["PlanId"].ToString()));
                    break;
                case "SelTemplate"://获取模板
                    // Reads one template from the view using a Dapper parameter for PlanId,
                    // skipping rows flagged as deleted; an unknown id gives an empty table that is
                    // still serialized.
                    string sql = @"select * from view_Tb_Plan_Template where ISNULL(IsDelete,0)=0 and planid=@PlanId";
                    dt = QueryTable(PubConstant.PrivateConnectionString, sql, new { PlanId = Row["PlanId"].ToString() });
                    result = JSONHelper.FromDataTable(dt);
                    break;
                case "SaveTemplate": //保存模板
                    result = SaveTemplate(Row);
                    break;
                //-----------------------------计划类型-------------------------------------
                case "GetPlanTypeTree"://加载树
                    // Returns the whole plan type tree, the same JSON that the save and delete
                    // paths return.
                    result = GetPlanTypeTree();
                    break;
                case "GetPlanTypeID": //根据类型编码获取数据
                    result = GetPlanTypeID(Row);
                    break;
                case "SavePlanType": //保存计划类型信息
                    result = SavePlanType(Row);
                    break;
                case "IsPlanTypeRepeat"://检查名称是否重复
                    result = IsPlanTypeRepeat(Row);
                    break;
                case "DelPlanType": //删除计划类型
                    // When B_PlanType.Exists reports a match for this id the method returns "true"
                    // at once and nothing is deleted. Only otherwise does DelPlanType run, and its
                    // rebuilt tree JSON becomes the result, so the caller can tell the two
                    // outcomes apart by the literal "true".
                    string planId = Row["PlanId"].ToString();
                    if (B_PlanType.Exists(planId))
                    {
                        return "true";
                    }
                    result = DelPlanType(Row);
                    break;
                //----------------------------计划内容类型-----------------------------------------
                case "GetPlanTypeContentList": //查询计划类型内容
                    result = GetPlanTypeContentList(Row);
                    break;
                case "GetPlanTypeContent":
                    // Reads one content row by PlanCID after ChkStr and returns it, or an empty
                    // table, as JSON.
                    dt = B_PlanTypeContent.GetList("PlanCID='" + AppGlobal.ChkStr(Row["PlanCID"].ToString()) + "'").Tables[0];
                    result = JSONHelper.FromDataTable(dt);
                    break;
                case "SavePlanTypeContent": //保存计划类型内容
                    result = SavePlanTypeContent(Row);
                    break;
                case "DelPlanTypeContent": //删除计划类型内容
                    // Mirrors the plan type delete: a match from B_PlanTypeContent.Exists returns
                    // "true" without deleting, otherwise the row is deleted and the result stays
                    // "".
                    string planCid = Row["PlanCID"].ToString();
                    if(B_PlanTypeContent.Exists(planCid))
                    {
                       return "true";
                    }
                    B_PlanTypeContent.Delete(planCid);
                    break;
                case "BindDictionary":
                    // Lists the non-deleted entries of the dictionary type named by DcTypeName,
                    // ordered by Sort converted to INT; a Sort value that is not numeric text
                    // makes SQL Server fail the conversion and the call throws.
                    dt = B_Dictionary.GetList(" DType='" + AppGlobal.ChkStr(Row["DcTypeName"].ToString()) + "'  AND ISNULL(IsDelete,0)=0  ORDER BY CONVERT(INT,Sort) ").Tables[0];
                    result = JSONHelper.FromDataTable(dt);
                    break;
                case "BindDictionary1":
                    // Returns each distinct DType present in Tb_Plan_Dictionary except '计划周期', the
                    // same type GetDictionaryList hides, reading through the private connection
                    // string.
                    string sql1 = @"select distinct DType from Tb_Plan_Dictionary WHERE DType<>'计划周期'";
                    dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql1.ToString()).Tables[0];
                    result = JSONHelper.FromDataTable(dt);
                    break;
                case "BindDictionaryEx":
                    // Runs the same query as BindDictionary, then inserts a new, unfilled row at
                    // position 0 so the JSON begins with an entry whose fields hold no values.
                    dt = B_Dictionary.GetList(" DType='" + AppGlobal.ChkStr(Row["DcTypeName"].ToString()) + "'  AND ISNULL(IsDelete,0)=0  ORDER BY CONVERT(INT,Sort) ").Tables[0];
                    DataRow dr = dt.NewRow();
                    dt.Rows.InsertAt(dr, 0);
                    result = JSONHelper.FromDataTable(dt);
                    break;
                    
               
                //-------------------------月度计划-----------------------------------------
                case "GetPlaningList":  //获取月度计划列表
                    result = GetPlaningList(Row);
                    break;
                case "GetPlanBatchAudit":
                    result = GetPlanBatchAudit(Row);
                    break;
                case "GetPlaningListAudit":  //获取月度计划列表
                    result = GetPlaningListAudit(Row);
                    break;
                case "PlaningDel": //删除月度计划信息
                    // A plan is deleted only when no detail row references it. Any detail rows
                    // make the result "true" and leave the plan in place, while "false" means
                    // B_PlanList.Delete has run. The Id here is quoted into the filter without
                    // ChkStr, unlike the neighbouring cases.
                    DataTable dt2 = B_PlanListDetail.GetList(" planid='" + Row["Id"].ToString() + "'").Tables[0];
                    if (dt2.Rows.Count > 0)
                    {
                        result = "true";
                    }
                    else
                    {
                        B_PlanList.Delete(Row["Id"].ToString());
                        result = "false";
                    }
                    break;
                case "GetPlanDetailByPlanID"://获取计划主体信息
                    result = GetPlanDetailByPlanID(Row);
                    break;
                case "GetLotSizePlanDetail"://获取批量引用计划主体信息
                    result = GetLotSizePlanDetail(Row);
                    break;
                case "GetLotSizePlanDetail_List"://获取批量引用计划主体信息(同时有2个角色时为一个部门，分开查，合并输出)
                    result = GetLotSizePlanDetail_List(Row);
                    break;
                case "GetPlanReference": //获取月度计划列表 （计划统计）
                    result = GetPlanReference(Row);
                    break;
                case "GetPlanReferenceImportan"://获取计划内容信息
                    result = GetPlanReferenceImportan(Row);
                    break;
                case "GetQueryPlanID": //根据计划ID获取计划信息
                    result = GetQueryPlanID(Row);
                    break;
                case "GetQueryImportanPlanID": //根据计划ID获取计划信息(重点工作执行引用）
                    result = GetQueryImportanPlanID(Row);
                    break;
                case "GetImplementPlan": //根据计划ID获取计划信息(重点工作执行引用）
                    result = GetImplementPlan(Row);
                    break;
                case "GetImplementPlanSengin": //根据计划ID获取计划信息(重点工作执行引用）
                    result = GetImplementPlanSengin(Row);
                    break;
                case "GetImplementPlanNum"://获取费用预计，效果目标，实际费用信息
                    result = GetImplementPlanNum(Row);
                    break;
                case "BudgetPlanGetPlanList": //获取月度计划列表(预算方案设置模块下挂)
                    result = BudgetPlanGetPlanList(Row);
                    break;
                case "BudgetPlanGetPlanListDetail": //获取计划内容列表(预算方案设置模块下挂)
                    result = BudgetPlanGetPlanListDetail(Row);
                    break;
                case "GetPlanImplement_BatchReference":
                    result = GetPlanImplement_BatchReference(Row);
                    break;
                case "SavePlanImplement_BatchReference":
                    result = SavePlanImplement_BatchReference(Row);
                    break;
                //--------------------计划执行 start-----------------//
                case "GetImplementList":   //获取月度计划列表
                    result = GetImplementList(Row);
                    break;
                case "GetImplementListDetail":   //获取月度计划列表子表详细
                    result = GetImplementListDetail(Row);
                    break;
                case "GetImplementListDetailById":   //获取月度计划列表子表详细
                    result = GetImplementListDetailById(Row);
                    break;
                case "GetImplementAdjustById":   //获取月度计划列表子表详细(计划调整)
                    result = GetImplementAdjustById(Row);
                    break;
                case "GetImplementList1":   //获取月度计划列表子表详细
                    result = GetImplementList1(Row);
                    break;
                case "DelImplement":   //删除执行信息
                    B_PlanImplement.Delete(AppGlobal.ChkStr(Row["ImpId"].ToString()));
                    break;
                case "SaveImplement":   //保存执行信息
                    result = SaveImplement(Row);
                    break;
                case "SelImplement":   //获取执行信息
                    dt = B_PlanImplement.GetList("ImpId='" + AppGlobal.ChkStr(Row["ImpId"].ToString()) + "'").Tables[0];
                    result = JSONHelper.FromDataTable(dt);
                    break;
                case "ValidateImplement"://保存计划执行信息时，业务数据验证
                    result = ValidateImplement(Row);
                    break;
                case "GetPlanEvaluationList"://获取考核评价列表
                    result = GetPlanEvaluationList(Row);
                    break;
               case "GetImplementListByAudit":   //获取月度计划列表
                    result = GetImplementListByAudit(Row);
                    break;
                case "UpdateAuditData":
                    // Fills the shared implementation model from the row and passes it to
                    // UpdateAuditData; the case reports "true" whenever no exception escapes and
                    // does not look at any return value.
                    AppGlobal.FillModel(Row, M_PlanImplement);
                    B_PlanImplement.UpdateAuditData(M_PlanImplement);
                    result = "true";
                    break;
                case "DelPlanEvaluation":
                    // Deletes the evaluation by EvaId after ChkStr and leaves result as "".
                    B_Evaluation.Delete(AppGlobal.ChkStr(Row["EvaId"].ToString()));
                    break;
                case "GetIsPlanImportant"://重点工作是否已经完成
                    // Looks up the implementation by ImpId, then follows its DetailId to the plan
                    // detail. Outcomes: no implementation or no detail gives "false"; a detail
                    // whose ImportantPlan is "0" gives "true"; any other ImportantPlan value
                    // leaves result as "". For example, ImportantPlan "1" returns an empty string.
                    DataTable dt1 = B_PlanImplement.GetList(" ImpId='" + AppGlobal.ChkStr(Row["ImpId"].ToString()) + "'").Tables[0];
                    if (dt1.Rows.Count > 0)
                    {
                        // Only the first implementation row is followed, and its DetailId selects
                        // the row in Tb_Plan_PlanListDetail.
                        DataTable dt3 = B_PlanListDetail.GetList(" DetailId='" + dt1.Rows[0]["DetailId"].ToString() + "'").Tables[0];//重点工作详细ID
                        
                        if (dt3.Rows.Count > 0)
                        {
                            if (dt3.Rows[0]["ImportantPlan"].ToString() == "0")
                            {
                                result = "true";
                            }
                        }
                        else
                            result = "false";
                    }
                    else
                        result = "false";
                    break;
                case "GetIsToExamine"://重点工作是否已经审核
                    // Collects every detail row whose ImportantPlanTitlenId equals this
                    // implementation's DetailId and checks each one for a closed, audited
                    // implementation. The loop only ever writes "false", so the result is "false"
                    // when at least one child lacks such a record, and "" otherwise, including
                    // when the ImpId or the child rows are not found.
                    DataTable dt4 = B_PlanImplement.GetList(" ImpId='" + AppGlobal.ChkStr(Row["ImpId"].ToString()) + "'").Tables[0];
                    if (dt4.Rows.Count > 0)
                    {
                        string sql2 = @"select * from Tb_Plan_PlanListDetail where ImportantPlanTitlenId=@DetailId";
                        DataTable dt5 = QueryTable(PubConstant.PrivateConnectionString, sql2, new { DetailId = dt4.Rows[0]["DetailId"].ToString() });
                        if (dt5.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt5.Rows.Count; i++)
                            {
                                // The join keeps only implementations with AuditingState '已审核' and
                                // IsClose '是' on non-deleted details; an empty result for a child
                                // is what marks that child as failing the check.
                                string sql3 = @"select ImpId,a.DetailId from Tb_Plan_PlanListDetail a join Tb_Plan_PlanImplement b on a.DetailId=b.DetailId where b.AuditingState='已审核' and b.IsClose='是' and ISNULL(a.IsDelete,0)=0 and a.DetailId=@DetailId";
                                DataTable dt6 = QueryTable(PubConstant.PrivateConnectionString, sql3, new { DetailId = dt5.Rows[i]["DetailId"].ToString() });
                                if (dt6.Rows.Count <= 0)
                                {
                                    result = "false";
                                }
                            }
                        }
                    }
                    break;

            //-----------------------公共listview上传文件--------
                case "GetFileList": //附件查询列表
                    // 总查询
                    string sqlParam = " AND ISNULL(IsDelete,0) = 0";
                    //子查询
                    if (Row.Table.Columns.Contains("DetailId") && !string.IsNullOrEmpty(Row["DetailId"].ToString()))
                    {
                        string DetailIds = string.Empty;
                        string[] DetailIdArr = Row["DetailId"].ToString().Trim().Split(new char[] { ',' });
                        foreach (string planId1 in DetailIdArr)
                        {
                            if (!string.IsNullOrEmpty(planId1))
                            {
                                DetailIds += ",'" + planId1 + "'";
                            }
                        }

                        if (string.IsNullOrEmpty(DetailIds))
                        {
                            DetailIds = "000";
                        }

                        // The quoted values are matched against the PlanId column of
                        // Tb_Plan_Files, not against a DetailId column.
                        sqlParam += string.Format("AND PlanId in ({0})", DetailIds.Remove(0, 1));
                    }

                    // Pages Tb_Plan_Files keyed by Id with "PhoneName,PhotoTime" as the sort text;
                    // page and rows must be present and numeric, because Convert.ToInt32 throws on
                    // DBNull or non-numeric text.
                    DataSet dsFile = BaseGetData.GetList(Bp.LoginSQLConnStr,
                                                  out PageCount,
                                                  out Counts,
                                                  sqlParam,
                                                  Convert.ToInt32(Row["page"]),
                                                  Convert.ToInt32(Row["rows"].ToString()),
                                                  "PhoneName,PhotoTime",
                                                  0,
                                                  "Tb_Plan_Files",
                                                  "Id");
                    // The paging result is turned into grid JSON for the file list.
                    result = JSONHelper.ToEasyUiGrid(dsFile);
                    break;
                case "DelFile"://删除文件
                    // Deletes the file record by FilesId as given and answers "true" whenever no
                    // exception is thrown.
                    B_Files.Delete(Row["FilesId"].ToString());
                    result = "true";
                    break;
                case "AddFile"://新建文件
                    // Replaces the shared M_Files with a model built from the row by
                    // BaseModel.ToModel, then adds it; the result stays "".
                    M_Files = BaseModel<ELBELIA.Model.Plan.Tb_Plan_Files>.ToModel(Row); 
                    B_Files.Add(M_Files);
                    break;

                    //----------------计划执行 end----------------//
                    //--------------计划查询--------------------------//
                case "GetQueryList": //计划查询
                    result = GetQueryList(Row);
                    break;
                    //----------------人员工作安排表--------------------------//
                case "GetWorkPlanChargeList": //人员工作安排表
                    result = GetWorkPlanChargeList(Row);
                    break;
                    //--------------计划统计start--------------------------//
                case "GetPlanStatisticsData"://计划统计查询
                    result = GetPlanStatisticsData(Row);
                    break;
                case "GetPlanStatisticDetail": //计划统计详细
                    result = GetPlanStatisticDetail(Row);
                    break;
                    //--------------计划统计end--------------------------//
                    //--------------关键工作统计start--------------------------//
                case "GetKeyPlanStatisticsData"://关键工作统计查询
                    result = GetKeyPlanStatistics(Row);
                    break;
                    //--------------关键工作统计end--------------------------//
                  


                    //--------------计划调整---------------------------//
                case "SavePlanAdjustment":// 保存计划调整
                    result = SavePlanAdjustment(Row);
                    break;
                case "DelPlanAdjustment"://删除计划调整
                    result = DelPlanAdjustment(Row);
                    break;
                case "GetPlanAdjustmentList"://计划调整查询
                    result = GetPlanAdjustmentList(Row);
                    break;
                case "GetPlanAdjustmentListByDetailID"://计划调整查询(根据计划内容明细）
                    result = GetPlanAdjustmentListByDetailID(Row);
                    break;
                case "PlanIsAudit"://计划调整查询
                    result = PlanIsAudit(Row);
                    break;
                case "GetAdjustmentDetailList":
                    result = GetAdjustmentDetailList(Row);
                    break;

                case "CheckAdjustmentType":
                    result = CheckAdjustmentType(Row);
                    break;
                case "GetChargeCost":
                    result = GetChargeCost(Row);
                    break;
                case "GetPlanBudgetAdjustType":
                    result = GetPlanBudgetAdjustType(Row);
                    break;
                case "VerificationBudgetAdjustType":
                    result = VerificationBudgetAdjustType(Row);
                    break;
                case "PlanTitlenVerification":
                    result = PlanTitlenVerification(Row);
                    break;
                case "CostAndBudgetValidate":
                    result = CostAndBudgetValidate(Row);
                    break;

                    //--------------计划调整end------------------------//
            }
            // Each case either returned early or set result, so this single return covers all
            // other paths, including an empty string for unmatched names.
            return result;
        }
        
        #region 字典类型

        /// <summary>
        /// 查询字典信息
        /// </summary>
        /// <returns></returns>
        public string GetDictionaryList(DataRow Row)
        {
            // These locals hide the PageCount and Counts fields, so the paging outputs of this
            // call never reach the fields.
            int PageCount, Counts;
            // Paging filters here begin with AND; the private GetList further down shows such text
            // being appended after WHERE 1=1. This base always hides deleted rows and the '计划周期'
            // type.
            string strWhere = " AND ISNULL(IsDelete,0)=0 AND DType<>'计划周期'";

            if (Row.Table.Columns.Contains("DType") && !string.IsNullOrEmpty(Row["DType"].ToString()))
            {
                // DType is an exact match on the text supplied.
                strWhere = strWhere + " And DType='" + Row["DType"].ToString() + "'";
            }

            if (Row.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(Row["Name"].ToString()))
            {
                // Name is matched as a substring with LIKE '%...%'.
                strWhere = strWhere + "and Name LIKE '%" + Row["Name"].ToString() + "%'";
            }
            // Pages Tb_Plan_Dictionary keyed by Id, sorted on Sort converted to int; the numeric
            // argument before the table name is passed through as the sort flag.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             strWhere,
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             " convert(int,sort) ",
                                             0,
                                             "Tb_Plan_Dictionary",
                                             "Id");

            // The paged DataSet is turned into grid JSON, which is the method's only output.
            string sb = JSONHelper.ToEasyUiGrid(ds);

            return sb;
        }


        /// <summary>
        ///保存字典信息
        /// </summary>
        /// <returns></returns>
        public string SaveDictionary(DataRow Row)
        {
            // FillModel runs before the branch on the shared M_Dictionary; insert then overwrites
            // Id with a new GUID, and any OpType other than "insert" is treated as an update of
            // the filled model.
            AppGlobal.FillModel(Row, M_Dictionary);
            if (Row["OpType"].ToString() == "insert")
            {
                M_Dictionary.Id = Guid.NewGuid().ToString();
                B_Dictionary.Add(M_Dictionary);
            }
            else
            {
                B_Dictionary.Update(M_Dictionary);
            }
            // Returns "1" on both branches; a failure reaches the caller only as an exception.
            return "1";
        }
        #endregion

        #region 模板类型
        /// <summary>
        /// 显示模板
        /// </summary>
        /// <returns></returns>
        public string GetTemplateList(DataRow Row)
        {
            // Local paging outputs hide the fields of the same names.
            int PageCount, Counts;
            // Only non-deleted templates are listed; PlanType and PlanName add optional filters.
            string strWhere = " AND ISNULL(IsDelete,0)=0 ";

            if (Row.Table.Columns.Contains("PlanType") && !string.IsNullOrEmpty(Row["PlanType"].ToString()))
            {
                // PlanType is an exact match on the text supplied.
                strWhere = strWhere + " And PlanType='" + Row["PlanType"].ToString() + "'";
            }

            if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
            {
                // PlanName is matched as a substring with LIKE '%...%'.
                strWhere = strWhere + "and PlanName LIKE '%" + Row["PlanName"].ToString() + "%'";
            }
            // Pages view_Tb_Plan_Template keyed by PlanId, ordered by AddDate converted to
            // datetime.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             strWhere,
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             " convert(datetime,AddDate) ",
                                             0,
                                             "view_Tb_Plan_Template",
                                             "PlanId");

            // The paged DataSet becomes grid JSON for the template list.
            string sb = JSONHelper.ToEasyUiGrid(ds);

            return sb;
        }

        /// <summary>
        ///保存模板
        /// </summary>
        /// <returns></returns>
        public string SaveTemplate(DataRow Row)
        {
            // FillModel runs first on the shared template model; insert then stamps a new PlanId,
            // the creator and the current time.
            AppGlobal.FillModel(Row, M_Template);
            // Any OpType other than "insert" takes the update branch.
            if (Row["OpType"].ToString() == "insert")
            {
                M_Template.PlanId = Guid.NewGuid().ToString();
                M_Template.AddPId = bp.LoginUserCode;
                M_Template.AddDate = DateTime.Now;
                // A non-empty RoleCode loses its final character before saving, so "R01,R02," is
                // stored as "R01,R02"; an empty or null RoleCode is left alone.
                if (!string.IsNullOrEmpty(M_Template.RoleCode))
                {
                    string s = M_Template.RoleCode;
                    s = s.Substring(0, s.Length - 1);
                    M_Template.RoleCode = s;
                }
                B_Template.Add(M_Template);
            }
            else
            {
                // Updates keep the creator and AddDate the row supplied and do not trim RoleCode.
                B_Template.Update(M_Template);
            }
            // Returns "1" on both branches.
            return "1";
        }
        #endregion

        #region 计划类型

        /// <summary>
        ///保存信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SavePlanType(DataRow Row)
        {
            // FillModel first; the branch below decides how PlanId and ParentId are set.
            AppGlobal.FillModel(Row, M_PlanType);
            // The presence of an IsRoot column, not its value, picks the branch.
            if (Row.Table.Columns.Contains("IsRoot"))
            {
                // Root path: an insert gets a fresh PlanId and keeps whatever ParentId FillModel
                // left on the model.
                if (Row["OpType"].ToString() == "insert")
                {
                    M_PlanType.PlanId = Guid.NewGuid().ToString();
                    B_PlanType.Add(M_PlanType);
                }
                else
                {
                    B_PlanType.Update(M_PlanType);
                }
            }
            else
            {
                // Child path: on insert the PlanId the row carried is taken as the parent. A row
                // with PlanId 'P1' therefore produces a node with ParentId 'P1' and a new GUID as
                // its own PlanId.
                if (Row["OpType"].ToString() == "insert")
                {
                    M_PlanType.ParentId = M_PlanType.PlanId;
                    M_PlanType.PlanId = Guid.NewGuid().ToString();

                    B_PlanType.Add(M_PlanType);
                }
                else
                {
                    // Updates on either path save the filled model with its PlanId unchanged.
                    B_PlanType.Update(M_PlanType);
                }
            }
            // Returns the whole rebuilt tree so the caller can redraw it after any save.
            return GetPlanTypeTree();
        }
        /// <summary>
        /// 检查名称是否重复
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string IsPlanTypeRepeat(DataRow Row)
        {
            // sql holds one of the two count queries chosen by OpType below.
            string sql = "";
            // rows receives the parsed COUNT(1) value.
            int rows = 0;

            // Insert counts every non-deleted type with this name; any other OpType counts only
            // other PlanIds, so keeping a type's own name on update is not a clash.
            if (Row["OpType"].ToString() == "insert")
            {
                sql = "SELECT COUNT(1) FROM Tb_Plan_PlanType WHERE ISNULL(IsDelete,0)=0 AND TypeName=@TypeName";

                // COUNT(1) always yields exactly one row, so Rows[0][0] exists and parses as an
                // int.
                rows = int.Parse(QueryTable(bp.LoginSQLConnStr, sql, new { TypeName = Row["TypeName"].ToString() }).Rows[0][0].ToString());
                if (rows > 0)
                {
                    return "名称重复，请重新输入！";
                }
            }
            else
            {
                // The update query excludes the row's own PlanId from the count.
                sql = "SELECT COUNT(1) FROM Tb_Plan_PlanType WHERE ISNULL(IsDelete,0)=0 AND TypeName=@TypeName AND PlanId<>@PlanId";
            
                rows = int.Parse(QueryTable(bp.LoginSQLConnStr, sql, new { TypeName = Row["TypeName"].ToString(), PlanId = Row["PlanId"].ToString() }).Rows[0][0].ToString());
                if (rows > 0)
                {
                    return "名称重复，请重新输入！";
                }
            }
            // An empty string means the name is free; callers test for a non-empty message.
            return "";
        }

        /// <summary>
        /// 删除计划类型信息，并重新返回树结构
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelPlanType(DataRow Row)
        {
            // Deletes by the trimmed PlanId and answers with the rebuilt tree.
            B_PlanType.Delete(Row["PlanId"].ToString().Trim());
            return GetPlanTypeTree();
        }

        /// <summary>
        /// 根据类型编码获取数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlanTypeID(DataRow Row)
        {
            string json = "";
            // An empty PlanId returns "" without querying.
            if (Row["PlanId"].ToString() != "")
            {
                // Reads the single type whose PlanId equals the trimmed value and returns it as
                // JSON.
                DataTable dt = B_PlanType.GetList("PlanId='" + Row["PlanId"].ToString().Trim() + "'").Tables[0];
                json = JSONHelper.FromDataTable(dt);
            }
            return json;
        }
        /// <summary>
        /// 生成树
        /// </summary>
        /// <returns></returns>
        public string GetPlanTypeTree()
        {
            // Loads non-deleted types ordered by Sort ascending for the tree builder.
            DataTable dt2 = B_PlanType.GetList("ISNULL(IsDelete,0)=0 Order by Sort ASC").Tables[0];
            EasyUiTree Eut = new EasyUiTree();

            // EasyUiTree receives PlanId as node id, TypeName as text and ParentId as parent, with
            // "" as the root argument and "PlanId,ParentId" as the extra columns.
            string result = Eut.GetTreeJsonByTable(dt2, "PlanId", "TypeName", "ParentId", "", "PlanId,ParentId");
            return result;
        }
        #endregion

        #region 计划类型内容

        /// <summary>
        /// 计划类型内容查询
        /// </summary>
        /// <returns></returns>
        public string GetPlanTypeContentList(DataRow Row)
        {
            // Local paging outputs hide the fields of the same names.
            int PageCount, Counts;
            // Deleted content rows are always hidden; PlanId narrows to one plan type.
            string strWhere = " AND ISNULL(IsDelete,0)=0 ";

            if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
            {
                strWhere = strWhere + " And PlanId='" + Row["PlanId"].ToString() + "'";
            }
            // Pages tb_plan_plantypeContent keyed by PlanCID, ordered by Sort converted to int.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             strWhere,
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             " convert(int,Sort) ",
                                             0,
                                             "tb_plan_plantypeContent",
                                             "PlanCID");

            // The paged DataSet becomes grid JSON for the content list.
            string sb = JSONHelper.ToEasyUiGrid(ds);

            return sb;
        }

        /// <summary>
        ///计划类型内容保存方法
        /// </summary>
        /// <returns></returns>
        public string SavePlanTypeContent(DataRow Row)
        {
            // Fills the shared content model, then inserts with a new PlanCID or updates by the
            // existing one.
            AppGlobal.FillModel(Row, M_PlanTypeContent);
            if (Row["OpType"].ToString() == "insert")
            {
                M_PlanTypeContent.PlanCID = Guid.NewGuid().ToString();
                B_PlanTypeContent.Add(M_PlanTypeContent);
            }
            else
            {
                B_PlanTypeContent.Update(M_PlanTypeContent);
            }
            // Returns "true" on both branches.
            return "true";
        }

        #endregion

        #region 月度计划的增删改查

        /// <summary>
        /// 执行选择表数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetImplementList(DataRow Row)
        {
            // Local paging outputs hide the fields of the same names.
            int PageCount, Counts;
            // Only non-deleted plans that are both open ('否') and audited ('已审核') are offered for
            // implementation.
            string strWhere = " AND ISNULL(IsDelete,0)=0 and IsClose='否' and AuditingState='已审核'";

            if (Row.Table.Columns.Contains("PlanCycle") && !string.IsNullOrEmpty(Row["PlanCycle"].ToString()))
            {
                // PlanCycle is an exact match on the text supplied.
                strWhere = strWhere + " And PlanCycle='" + Row["PlanCycle"].ToString() + "'";
            }

            if (Row.Table.Columns.Contains("PlanNo") && !string.IsNullOrEmpty(Row["PlanNo"].ToString()))
            {
                // PlanNo is matched as a substring.
                strWhere = strWhere + "and PlanNo like '%" + Row["PlanNo"].ToString() + "%'";
            }

            if (Row.Table.Columns.Contains("ActualStartTime") && !string.IsNullOrEmpty(Row["ActualStartTime"].ToString()))
            {
                // The start bound is parsed with Convert.ToDateTime and re-rendered with
                // DateTime.ToString in the current culture, while the end bound below is quoted as
                // given; both are compared as text against the column converted with style 23,
                // which renders yyyy-mm-dd.
                strWhere = strWhere + "and  CONVERT(varchar(100), PlanStartTime, 23)  >= '" + Convert.ToDateTime(Row["ActualStartTime"]).ToString() + "'";
            }

            if (Row.Table.Columns.Contains("ActualEndTime") && !string.IsNullOrEmpty(Row["ActualEndTime"].ToString()))
            {
                // The end bound is compared as given against the style-23 text of PlanEndTime.
                strWhere = strWhere + "and  CONVERT(varchar(100), PlanEndTime, 23)  <= '" + Row["ActualEndTime"].ToString() + "'";
            }

            if (Row.Table.Columns.Contains("SerBlameP") && !string.IsNullOrEmpty(Row["SerBlameP"].ToString()))
            {
                // SerBlameP is an exact match on username.
                strWhere = strWhere + "and username = '" + Row["SerBlameP"].ToString() + "'";
            }

            if (Row.Table.Columns.Contains("BlameDepCodeId") && !string.IsNullOrEmpty(Row["BlameDepCodeId"].ToString()))
            {
                // BlameDepCodeId arrives with double-quoted items, which are turned into single
                // quotes for the IN list; "A","B" becomes 'A','B'.
                string deps = Row["BlameDepCodeId"].ToString().Replace("\"", "'");
                strWhere = strWhere + "and Code in (" + deps + ")";
            }

            if (Row.Table.Columns.Contains("NotEvaluationNum") && !string.IsNullOrEmpty(Row["NotEvaluationNum"].ToString()))
            {
                // NotEvaluationNum is compared as a quoted value, so rows must have more
                // unevaluated items than the given number.
                strWhere = strWhere + "and NotEvaluationNum > '" + Row["NotEvaluationNum"].ToString() + "'";
            }

            if (Row.Table.Columns.Contains("PlanTheme") && !string.IsNullOrEmpty(Row["PlanTheme"].ToString()))
            {
                // PlanTheme is matched as a substring.
                strWhere += "and PlanTheme like '%" + Row["PlanTheme"].ToString() + "%'";
            }

            // Keeps plans whose DepCode is mapped to the login roles in Tb_Sys_DepartmentRolePlan;
            // Bp.LoginRoles is placed inside IN (...) as is, so it must already be a quoted,
            // comma-separated list.
            strWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePlan WHERE RoleCode IN (" + Bp.LoginRoles + "))  )";

            // Pages View_Tb_Plan_PlanList keyed by PlanId, ordered by AddTime with sort flag 1.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             strWhere,
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             " AddTime ",
                                             1,
                                             "View_Tb_Plan_PlanList",
                                             "PlanId");

            // The paged DataSet becomes grid JSON.
            string sb = JSONHelper.ToEasyUiGrid(ds);

            return sb;
        }

        /// <summary>
        /// 执行明细表数据(根据计划ID取计划明细内容)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetImplementListDetail(DataRow Row)
        {
            // Local paging outputs hide the fields of the same names.
            int PageCount, Counts;
            // Without a PlanId this lists every non-deleted detail in the view, page by page.
            string strWhere = " AND ISNULL(IsDelete,0)=0 ";

            if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
            {
                // PlanId limits the list to one plan's detail rows.
                strWhere = strWhere + " And PlanId='" + Row["PlanId"].ToString() + "'";
            }


            // Pages View_Tb_Plan_PlanListDetail keyed by DetailId, ordered by Sort converted to
            // int.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             strWhere,
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             " convert(int,Sort) ",
                                             0,
                                             "View_Tb_Plan_PlanListDetail",
                                             "DetailId");

            // The paged DataSet becomes grid JSON.
            string sb = JSONHelper.ToEasyUiGrid(ds);

            return sb;
        }

        /// <summary>
        /// 执行明细表数据(根据DetailId取计划明细内容)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetImplementListDetailById(DataRow Row)
        {
            // Local paging outputs hide the fields of the same names.
            int PageCount, Counts;
            // Without a DetailId the whole non-deleted detail view is paged.
            string strWhere = " and ISNULL(IsDelete,0)=0";

            if (Row.Table.Columns.Contains("DetailId") && Row["DetailId"].ToString() != "")
            {
                // DetailId narrows the grid to a single detail row.
                strWhere = strWhere + " AND DetailId = '" + Row["DetailId"].ToString() + "'";
            }


            // Same view, key and ordering as GetImplementListDetail, so the two grids share a
            // layout.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             strWhere,
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             " convert(int,Sort) ",
                                             0,
                                             "View_Tb_Plan_PlanListDetail",
                                             "DetailId");

            // The paged DataSet becomes grid JSON.
            string sb = JSONHelper.ToEasyUiGrid(ds);

            return sb;
        }

         /// <summary>
        /// 执行明细表数据(根据DetailId取计划明细内容)计划调整
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetImplementAdjustById(DataRow Row)
        {
            // Local paging outputs hide the fields of the same names.
            int PageCount, Counts;
            // Deleted change records are always hidden.
            string strWhere = " and ISNULL(IsDelete,0)=0";

            if (Row.Table.Columns.Contains("DetailId") && Row["DetailId"].ToString() != "")
            {
                // DetailId is the only filter here guarded by a Contains check.
                strWhere = strWhere + " AND DetailId = '" + Row["DetailId"].ToString() + "'";
            }

            // From here the row must carry PlanNO, PlanCycleName, BlameDepCodeName, BlamePIdName,
            // ChangeType, AuditingState, BeginAddTime and EndAddTime columns, because they are
            // read without a Contains check and a missing column makes the indexer throw; empty
            // values simply add no filter.
            if (!string.IsNullOrEmpty(Row["PlanNO"].ToString()))
            {
                strWhere = strWhere + " AND PlanNO like '%" + Row["PlanNO"].ToString()+"%'";
            }

            if (!string.IsNullOrEmpty(Row["PlanCycleName"].ToString()))
            {
                strWhere = strWhere + " AND PlanCycleName like '%" + Row["PlanCycleName"].ToString() + "%'";
            }


            if (!string.IsNullOrEmpty(Row["BlameDepCodeName"].ToString()))
            {
                strWhere = strWhere + " AND BlameDepCodeName like '%" + Row["BlameDepCodeName"].ToString() + "%'";
            }

            if (!string.IsNullOrEmpty(Row["BlamePIdName"].ToString()))
            {
                strWhere = strWhere + " AND BlamePIdName like '%" + Row["BlamePIdName"].ToString() + "%'";
            }

            if (!string.IsNullOrEmpty(Row["ChangeType"].ToString()))
            {
                // ChangeType and AuditingState are trimmed and matched exactly.
                strWhere = strWhere + " AND ChangeType = '" + Row["ChangeType"].ToString().Trim() + "'";
            }

            if (!string.IsNullOrEmpty(Row["AuditingState"].ToString()))
            {
                strWhere = strWhere + " AND AuditingState = '" + Row["AuditingState"].ToString().Trim() + "'";
            }

             if (!string.IsNullOrEmpty(Row["BeginAddTime"].ToString()))
            {
                // AddTime bounds are applied as trimmed text against the column itself, not
                // against a style-23 conversion as in several other methods.
                strWhere = strWhere + " AND AddTime >= '" + Row["BeginAddTime"].ToString().Trim() + "'";
            }
             if (!string.IsNullOrEmpty(Row["EndAddTime"].ToString()))
            {
                strWhere = strWhere + " AND AddTime <= '" + Row["EndAddTime"].ToString().Trim() + "'";
            }

            // Pages View_Tb_Plan_Change_File keyed by ChangeId, ordered by AddTime converted to
            // datetime.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             strWhere,
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             " convert(datetime,AddTime) ",
                                             0,
                                             "View_Tb_Plan_Change_File",
                                             "ChangeId");

            // The paged DataSet becomes grid JSON.
            string sb = JSONHelper.ToEasyUiGrid(ds);

            return sb;
        }
        /// <summary>
        /// 执行列表数据(根据DetailId取计划执行结果)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetImplementList1(DataRow Row)
        {
            // Local paging outputs hide the fields of the same names.
            int PageCount, Counts;
            // Deleted implementation records are always hidden.
            string strWhere = " and ISNULL(IsDelete,0)=0";

            if (Row.Table.Columns.Contains("DetailId") && Row["DetailId"].ToString() != "")
            {
                // DetailId narrows the list to the implementation records of one plan detail.
                strWhere = strWhere + " AND DetailId = '" + Row["DetailId"].ToString() + "'";
            }


            // Pages View_Tb_Plan_PlanImplement keyed by DetailId, ordered by ActualStartTime
            // converted to datetime.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             strWhere,
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             " convert(datetime,ActualStartTime) ",
                                             0,
                                             "View_Tb_Plan_PlanImplement",
                                             "DetailId");

            // The paged DataSet becomes grid JSON.
            string sb = JSONHelper.ToEasyUiGrid(ds);

            return sb;
        }

        /// <summary>
        /// 保存执行选择表数据
        /// </summary>
        /// <param name="Row"></param>
        public string SaveImplement(DataRow Row)
        {
            // FillModel runs first; on insert the fields set next override whatever the row held
            // for them.
            AppGlobal.FillModel(Row, M_PlanImplement);
            // New records get a GUID, the login user as creator, AuditingState '未启动', IsClose '否'
            // and the current time.
            if (Row["OpType"].ToString() == "insert")
            {
                M_PlanImplement.ImpId = Guid.NewGuid().ToString();
                M_PlanImplement.AddPId = bp.LoginUserCode;//创建人
                M_PlanImplement.AuditingState = "未启动";
                M_PlanImplement.IsClose = "否";
                M_PlanImplement.AddTime = DateTime.Now;
                B_PlanImplement.Add(M_PlanImplement);
                // DbHelperSQL.ConnectionString is set to the login connection here, but the
                // procedure below runs through a DbHelperSQLP built on
                // PubConstant.PrivateConnectionString.
                DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                SqlParameter[] parameters ={
                        new SqlParameter("@DetailId", SqlDbType.VarChar, 100),
                        new SqlParameter("@PlanId", SqlDbType.VarChar, 100)
             };
                parameters[0].Value = M_PlanImplement.DetailId; //更新当前执行计划是否为提交状态,已提交表示已经执行计划
                parameters[1].Value = M_PlanImplement.PlanId; //更新月度计划是否已经执行

                // After the insert, Proc_Plan_UpdateImplementNum receives the new record's
                // DetailId and PlanId, and the returned data set is not examined. Updates skip
                // this call, so only inserts trigger it.
                var dsParams = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Plan_UpdateImplementNum",
                                                                                                       parameters,
                                                                                                       "RetDataSet");
            }
            else
            {

                // Updates save the filled model as is, keeping its existing audit and close values
                // unless the row changed them.
                B_PlanImplement.Update(M_PlanImplement);
            }
            // Returns "1" on both paths.
            return "1";
        }

        /// <summary>
        /// 考核评价选择执行列表数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetImplementListByAudit(DataRow Row)
        {
            // Local paging outputs hide the fields of the same names.
            int PageCount, Counts;
            // The three blocks below are independent ifs, and strWhere keeps growing across them,
            // so a later block sees the earlier conditions and overwrites result.
            string strWhere = " and ISNULL(IsDelete,0)=0";
            string result = "";
            // With EvaId 'E1' and ImpId 'I1', this block first yields the grid for E1, then the
            // ImpId block replaces it with evaluation detail filtered by both EvaId and ImpId.
            if (Row.Table.Columns.Contains("EvaId") && Row["EvaId"].ToString() != "")
            {
                strWhere = strWhere + " AND EvaId = '" + Row["EvaId"].ToString() + "'";

                // Fetches up to 9999 rows as a single page so the grid shows the whole evaluation
                // at once.
                DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr,
                                                out PageCount,
                                                out Counts,
                                                strWhere,
                                                1,
                                                9999,
                                                " convert(datetime,ActualStartTime) ",
                                                0,
                                                "View_Tb_Plan_PlanImplement",
                                                "ImpId");
                result = JSONHelper.ToEasyUiGrid(ds);
            }
            // Runs only when EvaId is empty, yet the EvaId column must still exist, because it is
            // read directly once PlanId is non-empty.
            if (Row.Table.Columns.Contains("PlanId") && Row["PlanId"].ToString() != "" && Row["EvaId"].ToString()=="")
            {
                strWhere = strWhere + " AND PlanId = '" + Row["PlanId"].ToString() + "'";
                // Keeps implementations with no state or a state other than '审核中' and '已审核', so
                // records already in or past audit cannot be picked.
                strWhere = strWhere + " and (ISNULL(AuditingState,'')='' or (AuditingState != '审核中' AND AuditingState != '已审核'))";

                DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr,
                                                out PageCount,
                                                out Counts,
                                                strWhere,
                                                1,
                                                9999,
                                                " convert(datetime,ActualStartTime) ",
                                                0,
                                                "View_Tb_Plan_PlanImplement",
                                                "ImpId");
                result = JSONHelper.ToEasyUiGrid(ds);
            }

            // GetEvaluationDetail receives the accumulated filter text, and its first table is
            // returned as plain JSON rather than grid JSON.
            if (Row.Table.Columns.Contains("ImpId") && Row["ImpId"].ToString() != "")
            {
                strWhere = strWhere + " AND ImpId = '" + Row["ImpId"].ToString() + "'";
                DataTable obj = B_PlanImplement.GetEvaluationDetail(strWhere).Tables[0];
                result = JSONHelper.FromDataTable(obj);
            }
            // Returns "" when none of EvaId, PlanId or ImpId is usable.
            return result;
        }

        /// <summary>
        /// 查询算化条件
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetQueryList(DataRow Row)
        {
            // Local paging outputs hide the fields of the same names.
            int PageCount, Counts;
            // The base filter hides deleted rows; each optional column adds one condition.
            string wWhere = " AND ISNULL(IsDelete,0)=0 ";
            // Pairs each field with the "stringIn" mode handed to BaseFun.ConvertSearchSql, whose
            // text is appended to the base filter.
            string[,] SplitList ={
                                       { "PlanCycle", "stringIn" }, //计划周期
                                       { "PlanSource", "stringIn" } //计划来源
                                   };
            wWhere += BaseFun.ConvertSearchSql(Row, SplitList);

            if (Row.Table.Columns.Contains("PlanNo") && !string.IsNullOrEmpty(Row["PlanNo"].ToString()))
            {
                wWhere = wWhere + "and PlanNo like '%" + Row["PlanNo"].ToString() + "%'";
            }
            if (Row.Table.Columns.Contains("BlameDepCodeList") && !string.IsNullOrEmpty(Row["BlameDepCodeList"].ToString()))
            {
                // The whole value is wrapped in one pair of quotes, so "a,b" matches only the code
                // a,b itself; several codes need input such as a','b.
                wWhere = wWhere + " And SortDepCode in ('" + Row["BlameDepCodeList"].ToString() + "')";
            }
            if (Row.Table.Columns.Contains("UserCode") && !string.IsNullOrEmpty(Row["UserCode"].ToString()))
            {
                // UserCode goes into IN (...) unquoted, so the caller must send an already quoted
                // list.
                wWhere = wWhere + " And UserCode in (" + Row["UserCode"].ToString()+ ")";
            }
            if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
            {
                wWhere = wWhere + " And PlanName like '%" + Row["PlanName"].ToString() + "%'";
            }
            if (Row.Table.Columns.Contains("PlanTheme") && !string.IsNullOrEmpty(Row["PlanTheme"].ToString()))
            {
                wWhere = wWhere + " And PlanTheme like '%" + Row["PlanTheme"].ToString() + "%'";
            }
            if (Row.Table.Columns.Contains("PlanTypeID") && !string.IsNullOrEmpty(Row["PlanTypeID"].ToString()))
            {
                // PlanTypeID is wrapped in a single pair of quotes, just as BlameDepCodeList
                // above.
                wWhere = wWhere + " And PlanType in ('" + Row["PlanTypeID"].ToString() + "')";
            }
            if (Row.Table.Columns.Contains("AssistMan") && !string.IsNullOrEmpty(Row["AssistMan"].ToString()))
            {
                // AssistMan is an exact match.
                wWhere = wWhere + " And AssistMan='" + Row["AssistMan"].ToString() + "'";
            }
            if (Row.Table.Columns.Contains("PlanStartTime") && !string.IsNullOrEmpty(Row["PlanStartTime"].ToString()))
            {
                // Each date bound compares the style-23 text (yyyy-mm-dd) of its column with the
                // value as given, so inputs need that same shape to compare correctly.
                wWhere = wWhere + "and  CONVERT(varchar(100), PlanStartTime, 23) >= '" + Row["PlanStartTime"].ToString() + "'";
            }
            if (Row.Table.Columns.Contains("PlanStartTime1") && !string.IsNullOrEmpty(Row["PlanStartTime1"].ToString()))
            {
                wWhere = wWhere + "and  CONVERT(varchar(100), PlanStartTime, 23) <= '" + Row["PlanStartTime1"].ToString() + "'";
            }
            if (Row.Table.Columns.Contains("PlanEndTime") && !string.IsNullOrEmpty(Row["PlanEndTime"].ToString()))
            {
                wWhere = wWhere + "and  CONVERT(varchar(100), PlanEndTime, 23) >= '" + Row["PlanEndTime"].ToString() + "'";
            }
            if (Row.Table.Columns.Contains("PlanEndTime2") && !string.IsNullOrEmpty(Row["PlanEndTime2"].ToString()))
            {
                wWhere = wWhere + "and CONVERT(varchar(100), PlanEndTime, 23) <= '" + Row["PlanEndTime2"].ToString() + "'";
            }
            if (Row.Table.Columns.Contains("ActualStartTime") && !string.IsNullOrEmpty(Row["ActualStartTime"].ToString()))
            {
                wWhere = wWhere + "and CONVERT(varchar(100), ActualStartTime, 23) >= '" + Row["ActualStartTime"].ToString() + "'";
            }
            if (Row.Table.Columns.Contains("ActualStartTime1") && !string.IsNullOrEmpty(Row["ActualStartTime1"].ToString()))
            {
                wWhere = wWhere + "and CONVERT(varchar(100), ActualStartTime, 23) <= '" + Row["ActualStartTime1"].ToString() + "'";
            }
            if (Row.Table.Columns.Contains("ActualEndTime") && !string.IsNullOrEmpty(Row["ActualEndTime"].ToString()))
            {
                wWhere = wWhere + "and CONVERT(varchar(100), ActualEndTime, 23) >= '" + Row["ActualEndTime"].ToString() + "'";
            }
            if (Row.Table.Columns.Contains("ActualEndTime2") && !string.IsNullOrEmpty(Row["ActualEndTime2"].ToString()))
            {
                wWhere = wWhere + "and CONVERT(varchar(100), ActualEndTime, 23) <= '" + Row["ActualEndTime2"].ToString() + "'";
            }
            // IsClose is matched exactly; there is no '全部' exception here, unlike GetPlaningList.
            if (Row.Table.Columns.Contains("IsClose") && !string.IsNullOrEmpty(Row["IsClose"].ToString()))
            {
                wWhere = wWhere + "and IsClose = '" + Row["IsClose"].ToString() + "'";
            }
            // RadioValue "1", "2" and "3" filter Name to '月度计划', '季度计划' and '年度计划'; "0", an empty
            // value or any other value adds no filter.
            if (Row.Table.Columns.Contains("RadioValue") && !string.IsNullOrEmpty(Row["RadioValue"].ToString()) && Row["RadioValue"].ToString() != "0")
            {
                if (Row["RadioValue"].ToString() == "1")
                {
                    wWhere += " and Name = '月度计划' ";
                }
                else if (Row["RadioValue"].ToString() == "2")
                {
                    wWhere += " and Name = '季度计划' ";
                }
                else if (Row["RadioValue"].ToString() == "3")
                {
                    wWhere += " and Name = '年度计划' ";
                }
            }
            // Applies the same role-based department filter as the other plan lists.
            wWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePlan WHERE RoleCode IN (" + Bp.LoginRoles + "))  )";
            // Pages View_Tb_Plan_QueryList keyed by PlanId, ordered by PlanNO and then
            // PlanStartTime.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             wWhere,
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             " PlanNO,convert(datetime,PlanStartTime) ",
                                             1,
                                             "View_Tb_Plan_QueryList",
                                             "PlanId");

            // The paged DataSet becomes grid JSON.
            string sb = JSONHelper.ToEasyUiGrid(ds);

            return sb;
        }
        
        /// <summary>
        /// 人员工作安排查找条件
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetWorkPlanChargeList(DataRow Row)
        {
         // ThisYear, DepCode, page, rows and ThisMonth are all required columns; page and rows
         // must parse as ints before the procedure is called.
         SqlParameter[] parameters ={
                        new SqlParameter("@PlanYear",Row["ThisYear"].ToString()),//计划年份
                        new SqlParameter("@DepCode",Row["DepCode"].ToString()),//部门
                        new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),
                        new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString())),
                        new SqlParameter("@PlanMonth",Row["ThisMonth"].ToString())//计划月份
             };
            // Runs Proc_Plan_GetWorkPlanChargeList on bp.LoginSQLConnStr, which handles paging
            // itself, and returns its data set as grid JSON.
            var ds = new DbHelperSQLP(bp.LoginSQLConnStr).RunProcedure("Proc_Plan_GetWorkPlanChargeList",
                                                                                                       parameters,
                                                                                                       "RetDataSet");
            string sb = JSONHelper.ToEasyUiGrid(ds);
            return sb;
        }

        /// <summary>
        /// 月度计划
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlaningList(DataRow Row)
        {
            // Filter text accumulates here; every fragment starts with a space and AND.
            StringBuilder wWhere = new StringBuilder();
            // SelectType '计划调整' adds name filters and forces audited, open plans, because only
            // those can be adjusted.
            if (Row.Table.Columns.Contains("SelectType") && Row["SelectType"].ToString().Equals("计划调整"))
            {
                if (Row.Table.Columns.Contains("BlamePIdName") && !string.IsNullOrEmpty(Row["BlamePIdName"].ToString()))
                {
                    wWhere.Append(" AND BlamePIdName like '%" + Row["BlamePIdName"].ToString() + "%'");
                }
                if (Row.Table.Columns.Contains("PlanCycleName") && !string.IsNullOrEmpty(Row["PlanCycleName"].ToString()))
                {
                    wWhere.Append(" AND PlanCycleName like '%" + Row["PlanCycleName"].ToString() + "%'");
                }
                wWhere.Append(" and AuditingState='已审核' and IsClose='否' ");
            }
            // PlanNO is matched as a substring.
            if (Row.Table.Columns.Contains("PlanNO") && !string.IsNullOrEmpty(Row["PlanNO"].ToString()))
            {
                wWhere.Append(" and PlanNO like '%" + Row["PlanNO"].ToString() + "%'");
            }

            if (Row.Table.Columns.Contains("PlanCycle") && !string.IsNullOrEmpty(Row["PlanCycle"].ToString()))
            {
                // PlanCycle is an exact match.
                wWhere.Append(" and PlanCycle='" + Row["PlanCycle"].ToString() + "'");
            }
          
            if (Row.Table.Columns.Contains("BlameDepCodeList") && !string.IsNullOrEmpty(Row["BlameDepCodeList"].ToString()))
            {
                // Quotes each code: "01,02" becomes '01','02' after the trailing comma is cut. The
                // value is non-empty here, so tempstr is never empty and the cut always applies.
                string[] tBlameDep = Row["BlameDepCodeList"].ToString().Trim().Split(new char[] { ',' });
                string tempstr = "";
                for (int i = 0; i < tBlameDep.Length; i++)
                {
                    tempstr = tempstr + "'" + tBlameDep[i] + "',";
                }
                if (tempstr != "")
                {
                    tempstr = tempstr.Substring(0, tempstr.Length - 1);
                }
                wWhere.Append(" and BlameDepCode in (" + tempstr + ")");
            }

            if (Row.Table.Columns.Contains("SerBlameP") && !string.IsNullOrEmpty(Row["SerBlameP"].ToString()))
            {
                // SerBlameP is an exact match on BlamePName.
                wWhere.Append(" and BlamePName='" + Row["SerBlameP"].ToString() + "'");
            }
            if (Row.Table.Columns.Contains("PlanStartTime_Begin") && !string.IsNullOrEmpty(Row["PlanStartTime_Begin"].ToString()))
            {
                // Each date bound passes through ChkStr and is compared with the style-23 text of
                // the column.
                wWhere.Append(" And  CONVERT(varchar(100), PlanStartTime, 23)  >= '" + AppGlobal.ChkStr(Row["PlanStartTime_Begin"].ToString()) + "' ");
            }
            if (Row.Table.Columns.Contains("PlanStartTime_End") && !string.IsNullOrEmpty(Row["PlanStartTime_End"].ToString()))
            {
                wWhere.Append(" And CONVERT(varchar(100), PlanStartTime, 23) <= '" + AppGlobal.ChkStr(Row["PlanStartTime_End"].ToString()) + "' ");
            }
            if (Row.Table.Columns.Contains("PlanEndTime_Begin") && !string.IsNullOrEmpty(Row["PlanEndTime_Begin"].ToString()))
            {
                wWhere.Append(" And CONVERT(varchar(100), PlanEndTime, 23) >= '" + AppGlobal.ChkStr(Row["PlanEndTime_Begin"].ToString()) + "' ");
            }
            if (Row.Table.Columns.Contains("PlanEndTime_End") && !string.IsNullOrEmpty(Row["PlanEndTime_End"].ToString()))
            {
                wWhere.Append(" And CONVERT(varchar(100), PlanEndTime, 23) <= '" + AppGlobal.ChkStr(Row["PlanEndTime_End"].ToString()) + "' ");
            }

            if (Row.Table.Columns.Contains("AddTime_Begin") && !string.IsNullOrEmpty(Row["AddTime_Begin"].ToString()))
            {
                wWhere.Append(" And CONVERT(varchar(100), AddTime, 23) >= '" + AppGlobal.ChkStr(Row["AddTime_Begin"].ToString()) + "' ");
            }
            if (Row.Table.Columns.Contains("AddTime_End") && !string.IsNullOrEmpty(Row["AddTime_End"].ToString()))
            {
                wWhere.Append(" And CONVERT(varchar(100), AddTime, 23) <= '" + AppGlobal.ChkStr(Row["AddTime_End"].ToString()) + "' ");
            }

            // An AuditingState of '全部' means no state filter.
            if (Row.Table.Columns.Contains("AuditingState") && !string.IsNullOrEmpty(Row["AuditingState"].ToString()) && Row["AuditingState"].ToString() != "全部")
            {
                wWhere.Append(" and AuditingState='" + Row["AuditingState"].ToString() + "'");
            }
            // An IsClose of '全部' means no close filter.
            if (Row.Table.Columns.Contains("IsClose") && !string.IsNullOrEmpty(Row["IsClose"].ToString()) && Row["IsClose"].ToString() != "全部")
            {
                wWhere.Append(" and IsClose='" + Row["IsClose"].ToString() + "'");
            }
            if (Row.Table.Columns.Contains("PlanTheme") && !string.IsNullOrEmpty(Row["PlanTheme"].ToString()))
            {
                wWhere.Append(" and PlanTheme like '%" + Row["PlanTheme"].ToString() + "%'");
            }
            // Department filter from the login roles, as in the other plan lists.
            wWhere.Append(" AND DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePlan WHERE RoleCode IN (" + Bp.LoginRoles + "))  ");


            string TableName = "view_Plan_PlaningList_Filter";
            // Pages view_Plan_PlaningList_Filter keyed by PlanId, ordered by AddTime with sort
            // flag 1.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr,
                                              out PageCount,
                                              out Counts,
                                              wWhere.ToString(),
                                              Convert.ToInt32(Row["page"]),
                                              Convert.ToInt32(Row["rows"].ToString()),
                                              "AddTime",
                                              1,
                                              TableName,
                                              "PlanId");

            // The paged DataSet becomes grid JSON.
            string sb = JSONHelper.ToEasyUiGrid(ds);
            return sb;
        }

        /// <summary>
        /// 根据计划编号查找审核进度
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetPlanBatchAudit(DataRow dr)
        {
            try
            {
                // Returns the distinct approval rows for one ApplicationCode, including rows
                // flagged as deleted, since IsDelete is selected but not filtered.
                string TempSql = @"select distinct IID,Memo,Title,AuditingState,IsDelete from Tb_Plan_PlanJhbzspApplication
                                where ApplicationCode = @ApplicationCode";

                // Uses whatever BusinessRule.DbHelperSQL.ConnectionString holds at call time;
                // GetList and CostAndBudgetValidate assign it to the login connection string.
                DataTable dtResult = QueryTable(BusinessRule.DbHelperSQL.ConnectionString, TempSql, new { ApplicationCode = dr["ApplicationCode"].ToString() });

                // The approval rows go out as plain JSON.
                string result = JSONHelper.FromDataTable(dtResult);
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据计划明细ID获取计划明细信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlanDetailByDetailID(DataRow Row)
        {
            // Builds a bare condition without a leading AND, because B_PlanListDetail.GetList
            // takes the condition itself.
            StringBuilder sb = new StringBuilder();
            if (Row.Table.Columns.Contains("DetailId") && !string.IsNullOrEmpty(Row["DetailId"].ToString()))
            {
                sb.Append(" DetailId = '" + Row["DetailId"].ToString() + "'");
            }
            // With no DetailId the condition is an empty string and is passed to GetList
            // unchanged.
            DataSet ds = B_PlanListDetail.GetList(sb.ToString());
            // The result is returned as grid JSON.
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// 根据计划ID获取计划明细信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlanDetailByPlanID(DataRow Row)
        {
            // Builds a bare condition for GetDetailAllList; an absent PlanId leaves it empty.
            StringBuilder sb = new StringBuilder();
            if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
            {
                sb.Append(" PlanId = '" + Row["PlanId"].ToString() + "'");
            }
            DataSet ds =  B_PlanListDetail.GetDetailAllList(sb.ToString());
            // Only the first table of the returned set is serialized.
            string result = JSONHelper.FromDataTable(ds.Tables[0]);
            return result;
        }

        /// <summary>
        /// 批量计划新建选择明细表数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetLotSizePlanDetail(DataRow Row)
        {
             // Filter text for GetLotSizePlanDetail; fragments start with AND.
             StringBuilder sb = new StringBuilder();
            if (Row.Table.Columns.Contains("PlanCycleID") && !string.IsNullOrEmpty(Row["PlanCycleID"].ToString()))
            {
                // PlanCycleID is an exact match.
                sb.Append(" and PlanCycleID = '" + Row["PlanCycleID"].ToString() + "'");
            }
      
            if (Row.Table.Columns.Contains("BlameDepCode") && !string.IsNullOrEmpty(Row["BlameDepCode"].ToString()))
            {
                // Each comma-separated code becomes a LIKE test on RoleCode joined with OR, so
                // "R1,R2" yields and ( RoleCode like '%R1%'  or  RoleCode like '%R2%'). Split
                // always returns at least one element, so the group is never empty.
                string[] Code = Row["BlameDepCode"].ToString().Split(',');
                if (Code.Length > 0)
                {
                    sb.Append(" and (");
                    int p = 0;
                    foreach (string roid in Code)
                    {
                        p++;
                        sb.Append(" RoleCode like '%" + roid + "%'");
                        if (Code.Length != p)
                        {
                            sb.Append("  or ");
                        }

                    }
                    sb.Append(")");
                }
            }
        
            // B_PlanListDetail.GetLotSizePlanDetail receives the filter text and its first table
            // is returned as JSON.
            DataSet ds = B_PlanListDetail.GetLotSizePlanDetail(sb.ToString());
            string result =JSONHelper.FromDataTable(ds.Tables[0]);
            return result;
        }

        /// <summary>
        /// 批量计划新建选择明细表数据(同时有2个角色时为一个部门，分开查，合并输出)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetLotSizePlanDetail_List(DataRow Row)
        {
            // The login roles are sent with their single quotes removed, so "'R1','R2'" reaches
            // the procedure as R1,R2.
            SqlParameter[] parameters ={
                        new SqlParameter("@PlanCycleID", Row["PlanCycleID"].ToString()),
                              new SqlParameter("@RoleCode",Bp.LoginRoles.Replace("'", "").ToString())
                             };
            // Proc_Plan_GetLotSizePlanDetail runs through BusinessRule.DbHelperSQL, whose
            // connection string is whatever was last assigned.
            var ds = BusinessRule.DbHelperSQL.RunProcedure("Proc_Plan_GetLotSizePlanDetail", parameters, "RetDataSet");
            // Only the first table of the result is serialized.
            string result = JSONHelper.FromDataTable(ds.Tables[0]);
            return result;
        }

        /// <summary>
        /// 获取月度计划内容列表(计划统计界面中)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlanReference(DataRow Row)
        {
            // Filter text for View_Tb_Plan_PlanListDetail, built from optional search fields.
            StringBuilder wWhere = new StringBuilder();
             if (Row.Table.Columns.Contains("BlameDepCodeId") && !string.IsNullOrEmpty(Row["BlameDepCodeId"].ToString()))
            {
                // BlameDepCodeId is wrapped in one pair of quotes and matched against BlamePId.
                wWhere.Append(" and BlamePId in ('" + Row["BlameDepCodeId"].ToString() + "')");
            }
            if (Row.Table.Columns.Contains("PlanCode") && !string.IsNullOrEmpty(Row["PlanCode"].ToString()))
            {
                // PlanCode is matched as a substring of PlanNO.
                wWhere.Append(" and PlanNO like '%" + Row["PlanCode"].ToString() + "%'");
            }
            
            if (Row.Table.Columns.Contains("PlanStartTime_Begin") && !string.IsNullOrEmpty(Row["PlanStartTime_Begin"].ToString()))
            {
                // Date bounds pass through ChkStr and StrToDate, and the converted value's
                // ToString is quoted and compared with the column directly.
                wWhere.Append(" And PlanStartTime >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanStartTime_Begin"].ToString())).ToString() + "' ");
            }
            if (Row.Table.Columns.Contains("PlanStartTime_End") && !string.IsNullOrEmpty(Row["PlanStartTime_End"].ToString()))
            {
                wWhere.Append(" And PlanStartTime <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanStartTime_End"].ToString())).ToString() + "' ");
            }
            if (Row.Table.Columns.Contains("PlanEndTime_Begin") && !string.IsNullOrEmpty(Row["PlanEndTime_Begin"].ToString()))
            {
                wWhere.Append(" And PlanEndTime >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanEndTime_Begin"].ToString())).ToString() + "' ");
            }
            if (Row.Table.Columns.Contains("PlanEndTime_End") && !string.IsNullOrEmpty(Row["PlanEndTime_End"].ToString()))
            {
                wWhere.Append(" And PlanEndTime <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanEndTime_End"].ToString())).ToString() + "' ");
            }
            // IsCloseOrAuditing "1" keeps only open details.
            if (Row.Table.Columns.Contains("IsCloseOrAuditing") && Row["IsCloseOrAuditing"].ToString().Equals("1"))
            {
                wWhere.Append(" And IsClose = '否' ");
            }

            //计划执行新建选择过来的数据处理
            if (Row.Table.Columns.Contains("Id") && Row["Id"].ToString() != ""&&Row.Table.Columns.Contains("IsCloseOrAuditing") && Row["IsCloseOrAuditing"].ToString().Equals("2"))
            {
                wWhere.Clear();
                wWhere.Append(" And PlanId = '" + Row["Id"].ToString() + "' ");
                if (Row.Table.Columns.Contains("PlanYear") && !string.IsNullOrEmpty(Row["PlanYear"].ToString()))
                {
                    wWhere.Append(" And PlanYear = '" + Row["PlanYear"].ToString() + "' ");
                }
                if (Row.Table.Columns.Contains("PlanMonth") && !string.IsNullOrEmpty(Row["PlanMonth"].ToString()))
                {
                    wWhere.Append(" And PlanMonth = '" + Row["PlanMonth"].ToString() + "' ");
                }
                if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
                {
                    wWhere.Append(" And PlanName like '%" + Row["PlanName"].ToString() + "%' ");
                }
                if (Row.Table.Columns.Contains("PlanIsComplete") && !string.IsNullOrEmpty(Row["PlanIsComplete"].ToString()))
                {
                    wWhere.Append(" And IsComplete = '" + Row["PlanIsComplete"].ToString() + "' ");
                }
                if (Row.Table.Columns.Contains("PlanIsClose") && !string.IsNullOrEmpty(Row["PlanIsClose"].ToString()))
                {
                    wWhere.Append(" And IsClose = '" + Row["PlanIsClose"].ToString() + "' ");
                }

                wWhere.Append(" and AuditingState='已审核'    ");
            }



            // The role-based department filter is appended on both paths.
            wWhere.Append(" AND DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePlan WHERE RoleCode IN (" + Bp.LoginRoles + "))  ");

            string TableName = "View_Tb_Plan_PlanListDetail";
            // Pages the detail view keyed by PlanId, ordered by AddTime with sort flag 1.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             wWhere.ToString(),
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             "AddTime",
                                             1,
                                             TableName,
                                             "PlanId");

            // The paged DataSet becomes grid JSON.
            string sb = JSONHelper.ToEasyUiGrid(ds);
            return sb;
        }

        /// <summary>
        /// 获取月度计划内容列表(打开月度重要计划列表)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlanReferenceImportan(DataRow Row)
        {
            // Filter text for the key-work picker.
            StringBuilder wWhere = new StringBuilder();
            // Keeps rows whose ImportantPlan is 0 or null, that are not deleted and are open; a
            // null IsClose counts as '否'.
            wWhere.Append("AND ISNULL(ImportantPlan,0)=0 AND ISNULL(IsDelete,0)=0 AND ISNULL(IsClose,'否')='否'");
            if (Row.Table.Columns.Contains("PlanYear") && !string.IsNullOrEmpty(Row["PlanYear"].ToString()))
            {
                // Optional exact match on PlanYear.
                wWhere.Append(" and PlanYear = '" + Row["PlanYear"].ToString() + "'");
            }
            if (Row.Table.Columns.Contains("BlameDepCodeId") && !string.IsNullOrEmpty(Row["BlameDepCodeId"].ToString()))
            {
                // BlameDepCodeId is wrapped in one pair of quotes and matched against BlamePId.
                wWhere.Append(" and BlamePId in ('" + Row["BlameDepCodeId"].ToString() + "')");
            }
            if (Row.Table.Columns.Contains("PlanCode") && !string.IsNullOrEmpty(Row["PlanCode"].ToString()))
            {
                wWhere.Append(" and PlanNO like '%" + Row["PlanCode"].ToString() + "%'");
            }
            if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
            {
                wWhere.Append(" and PlanName like '%" + Row["PlanName"].ToString() + "%'");
            }
            if (Row.Table.Columns.Contains("PlanMonth") && !string.IsNullOrEmpty(Row["PlanMonth"].ToString()))
            {
                // Optional exact match on PlanMonth.
                wWhere.Append(" and PlanMonth = '" + Row["PlanMonth"].ToString() + "'");
            }
            if (Row.Table.Columns.Contains("PlanStartTime_Begin") && !string.IsNullOrEmpty(Row["PlanStartTime_Begin"].ToString()))
            {
                // Date bounds pass through ChkStr and StrToDate before quoting.
                wWhere.Append(" And PlanStartTime >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanStartTime_Begin"].ToString())).ToString() + "' ");
            }
            if (Row.Table.Columns.Contains("PlanStartTime_End") && !string.IsNullOrEmpty(Row["PlanStartTime_End"].ToString()))
            {
                wWhere.Append(" And PlanStartTime <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanStartTime_End"].ToString())).ToString() + "' ");
            }
            if (Row.Table.Columns.Contains("PlanEndTime_Begin") && !string.IsNullOrEmpty(Row["PlanEndTime_Begin"].ToString()))
            {
                wWhere.Append(" And PlanEndTime >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanEndTime_Begin"].ToString())).ToString() + "' ");
            }
            if (Row.Table.Columns.Contains("PlanEndTime_End") && !string.IsNullOrEmpty(Row["PlanEndTime_End"].ToString()))
            {
                wWhere.Append(" And PlanEndTime <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanEndTime_End"].ToString())).ToString() + "' ");
            }
            // Only audited details in departments mapped to the login roles are offered.
            wWhere.Append(" and AuditingState='已审核'  AND DepCode IN (SELECT DepCode FROM Tb_Sys_DepartmentRolePlan WHERE RoleCode IN (" + Bp.LoginRoles + "))  ");
            string TableName = "View_Tb_Plan_PlanListDetail";
            // Pages the detail view keyed by PlanId, ordered by AddTime with sort flag 1.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr,
                                              out PageCount,
                                              out Counts,
                                              wWhere.ToString(),
                                              Convert.ToInt32(Row["page"]),
                                              Convert.ToInt32(Row["rows"].ToString()),
                                              "AddTime",
                                              1,
                                              TableName,
                                              "PlanId");

            // The paged DataSet becomes grid JSON.
            string sb = JSONHelper.ToEasyUiGrid(ds);
            return sb;
        }

        /// <summary>
        /// 查询算化条件(根据集合 ，获取计划信息)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetQueryPlanID(DataRow Row)
        {
            // This builder is not used by the queries below, which take Dapper parameters instead.
            StringBuilder wWhere = new StringBuilder();
            string IdList = "";
            // IdList is a comma-separated list of detail ids.
            if (Row.Table.Columns.Contains("IdList") && !string.IsNullOrEmpty(Row["IdList"].ToString()))
            {
                IdList = Row["IdList"].ToString();
            }
            // A missing or empty IdList still splits into one empty string, so the query then
            // matches only rows whose Detailid is empty.
            string[] IdStr=IdList.Split(',');//截取逗号取一个数组
            string sql = string.Empty;
            DataTable dt=null ;
            // Any IsCloseOrAuditing value other than "2", or no such column, reads the plan detail
            // view.
            if(!Row.Table.Columns.Contains("IsCloseOrAuditing")||(!Row["IsCloseOrAuditing"].ToString().Equals("2")))
            {
                // Dapper expands "in @Ids" with the array into one parameter per element.
                sql = "select * from View_Tb_Plan_PlanListDetail where Detailid in @Ids";
                dt = QueryTable(BusinessRule.DbHelperSQL.ConnectionString, sql, new { Ids = IdStr });
                if (dt.Rows.Count > 0)
                {
                    DataTable dt1 = new DataTable();
                    // Each returned row gets a new GUID in its first column, so the view's own key
                    // values are not sent back in that column.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string detailId = Guid.NewGuid().ToString();
                        dt.Rows[i][0] = detailId;
                    }
                }
            }
            else
            {
                // IsCloseOrAuditing "2" reads View_Tb_Plan_PlanAdjChoosetDetail and keeps the ids
                // as stored.
                sql = "select * from View_Tb_Plan_PlanAdjChoosetDetail where Detailid in @Ids";
                dt = QueryTable(BusinessRule.DbHelperSQL.ConnectionString, sql, new { Ids = IdStr });
            }
          
            
            // The table is serialized as plain JSON; dt is never null here, since one of the two
            // branches always runs.
            string ss = JSONHelper.FromDataTable(dt);
            return ss;
        }
       
        /// <summary>
        /// 查询算化条件(根据集合 ，获取计划信息)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetQueryImportanPlanID(DataRow Row)
        {
            // This builder is not used by the query below.
            StringBuilder wWhere = new StringBuilder();
            string IdList = "";
            if (Row.Table.Columns.Contains("IdList") && !string.IsNullOrEmpty(Row["IdList"].ToString()))
            {
                IdList = Row["IdList"].ToString();
            }
            // An empty IdList splits into one empty id, as in GetQueryPlanID.
            string[] IdStr = IdList.Split(',');//截取逗号取一个数组
            // Projects each selected detail as a new key-work child: newid() supplies a fresh
            // DetailId, ImportantPlan is fixed at 1, PlanCoding joins PlanNO and PlanMonth with
            // '-', and the source DetailId and PlanName become ImportantPlanTitlenId and
            // ImportantPlanTitlen. RelationPlan is the fixed text '0/1'.
            string sql = "SELECT newid() as DetailId,Sort,PlanType,PlanNO + '-' + PlanMonth AS PlanCoding,TypeName AS PlanTypeName,"
                + "PlanName,PlanStartTime,PlanEndTime,PlanContent,PlanExplain,Target,PlanCost,PlanNode,"
                + "CheckType,CheckWay,CheckBasis,Point,GetCost,PlanRemark,AssistMan,PlanSource,PlanYear,PlanMonth,1 ImportantPlan,"
                + "PlanName ImportantPlanTitlen,DetailId ImportantPlanTitlenId,IsConnectBudget,ConnectBudgetWay,ConnectBudgetProject,"
                + "'0/1' as RelationPlan FROM View_Tb_Plan_PlanListDetail where Detailid in @Ids";
            // Runs on BusinessRule.DbHelperSQL.ConnectionString with the ids expanded by Dapper.
            DataTable dt = QueryTable(BusinessRule.DbHelperSQL.ConnectionString, sql, new { Ids = IdStr });
            
            // The projected rows are returned as plain JSON.
            string ss = JSONHelper.FromDataTable(dt);
            return ss;
        }

        /// <summary>
        /// 预算方案设置计划列表获取
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string BudgetPlanGetPlanList(DataRow Row)
        {
            // Filter text for the plan list offered by the budget programme settings.
            StringBuilder wWhere = new StringBuilder();
            if (Row.Table.Columns.Contains("PlanNO") && !string.IsNullOrEmpty(Row["PlanNO"].ToString()))
            {
                // PlanNO, BlamePIdName and PlanCycleName are substring filters.
                wWhere.Append(" and PlanNO like '%" + Row["PlanNO"].ToString() + "%'");
            }
            if (Row.Table.Columns.Contains("BlamePIdName") && !string.IsNullOrEmpty(Row["BlamePIdName"].ToString()))
            {
                wWhere.Append(" AND BlamePIdName like '%" + Row["BlamePIdName"].ToString() + "%'");
            }
            if (Row.Table.Columns.Contains("PlanCycleName") && !string.IsNullOrEmpty(Row["PlanCycleName"].ToString()))
            {
                wWhere.Append(" AND PlanCycleName like '%" + Row["PlanCycleName"].ToString() + "%'");
            }
            if (Row.Table.Columns.Contains("BlameDepCodeList") && !string.IsNullOrEmpty(Row["BlameDepCodeList"].ToString()))
            {
                // Quotes each code, as in GetPlaningList: "01,02" becomes '01','02'.
                string[] tBlameDep = Row["BlameDepCodeList"].ToString().Trim().Split(new char[] { ',' });
                string tempstr = "";
                for (int i = 0; i < tBlameDep.Length; i++)
                {
                    tempstr = tempstr + "'" + tBlameDep[i] + "',";
                }
                if (tempstr != "")
                {
                    tempstr = tempstr.Substring(0, tempstr.Length - 1);
                }
                wWhere.Append(" and BlameDepCode in (" + tempstr + ")");
            }

            // Only audited, open plans qualify; a null state or close flag counts as empty text,
            // so such rows are excluded.
            wWhere.Append(" AND  isnull(AuditingState,'')='已审核' AND isnull(IsClose,'')='否' ");
            wWhere.Append(" AND DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePlan WHERE RoleCode IN (" + Bp.LoginRoles + "))  ");
            
            // BudgetCompanyCode is a required column, read without a Contains check, and restricts
            // plans to departments linked to that cost unit.
            wWhere.AppendFormat(" AND BlameDepCode IN(select DepCode from View_Tb_CM_CostUnitToDep_Filter where CostId='{0}')", Row["BudgetCompanyCode"].ToString());
            string TableName = "view_Plan_PlaningList_Filter";
            // Pages view_Plan_PlaningList_Filter keyed by PlanId, ordered by AddTime.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             wWhere.ToString(),
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             "AddTime",
                                             1,
                                             TableName,
                                             "PlanId");
            // The paged DataSet becomes grid JSON.
            string sb = JSONHelper.ToEasyUiGrid(ds);
            return sb;
        }

        /// <summary>
        /// 预算方案设置计划内容列表获取
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string BudgetPlanGetPlanListDetail(DataRow Row)
        {   
            // Filter text for the details of the chosen plans.
            StringBuilder wWhere = new StringBuilder();
            if (Row.Table.Columns.Contains("PlanIdList") && !string.IsNullOrEmpty(Row["PlanIdList"].ToString()))
            {
                // PlanIdList arrives with double-quoted items, which are turned into single
                // quotes: "A","B" becomes 'A','B'.
                wWhere.Append(" and PlanId in (" + Row["PlanIdList"].ToString().Replace('"', '\'') + ")");
            }
            else
            {
                // Without PlanIdList the condition 1<0 matches nothing, so the grid comes back
                // empty instead of listing every plan.
                wWhere.Append(" and 1<0 ");
            }
            // Keeps audited details that name a ConnectBudgetProject found in Tb_CM_CostSubject
            // with SubjectType 1.
            wWhere.Append(" and AuditingState='已审核' AND ConnectBudgetProject is not null and len(ConnectBudgetProject)>0 and\r\n                            (select Count(*) from Tb_CM_CostSubject cs where cs.CsId=ConnectBudgetProject and cs.SubjectType = 1)>0  ");
            string TableName = "View_Tb_Plan_PlanListDetail";
            // Pages the detail view keyed by PlanId, ordered by AddTime.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             wWhere.ToString(),
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             "AddTime",
                                             1,
                                             TableName,
                                             "PlanId");
            // The paged DataSet becomes grid JSON.
            string sb = JSONHelper.ToEasyUiGrid(ds);
            return sb;
        }

        /// <summary>
        /// 查找审核状态内容
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlaningListAudit(DataRow Row)
        {
            // Filter text built from the PlanIDList column.
            StringBuilder wWhere = new StringBuilder();
            // PlanIDList is a required column, read without a Contains check.
            string planIDList = Row["PlanIDList"].ToString();
            string planIdSql = string.Empty;
            // Each item is quoted and prefixed with a comma, so "a,b" becomes ",'a','b'", and
            // Remove(0,1) below yields 'a','b'. An empty value splits into one empty item and
            // becomes ''.
            foreach (string s in planIDList.Split(','))
            {
                planIdSql = planIdSql + ",'" + s + "'";
            }
            if (string.IsNullOrEmpty(planIdSql))
            {
                planIdSql = "-";
            }
            // Drops the leading comma and wraps the list in IN (...).
            wWhere.AppendFormat(" and PlanId in ({0})", planIdSql.Remove(0, 1));
            string TableName = "view_Plan_PlaningList_Filter";
            // Pages view_Plan_PlaningList_Filter keyed by PlanId; no role filter is applied here,
            // since the ids already name the plans.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             wWhere.ToString(),
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             "AddTime",
                                             1,
                                             TableName,
                                             "PlanId");

            // The paged DataSet becomes grid JSON.
            string sb = JSONHelper.ToEasyUiGrid(ds);
            return sb;
        }
   #endregion

         #region 计划执行
         /// <summary>
         /// 月度重点工作执行--新建月度计划列表
         /// </summary>
         /// <param name="Row"></param>
         /// <returns></returns>
         public string GetImplementPlan(DataRow Row)
         {
             // Filter text for the monthly key-work detail list.
             StringBuilder wWhere = new StringBuilder();
             if (Row.Table.Columns.Contains("DetailId") && !string.IsNullOrEmpty(Row["DetailId"].ToString()))
             {
                 // DetailId and ImportantPlanTitlenId are exact matches.
                 wWhere.Append(" and DetailId = '" + Row["DetailId"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("ImportantPlanTitlenId") && !string.IsNullOrEmpty(Row["ImportantPlanTitlenId"].ToString()))
             {
                 wWhere.Append(" and ImportantPlanTitlenId = '" + Row["ImportantPlanTitlenId"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("BlameDepCodeId") && !string.IsNullOrEmpty(Row["BlameDepCodeId"].ToString()))
             {
                 // BlameDepCodeId is wrapped in one pair of quotes and matched against BlamePId.
                 wWhere.Append(" and BlamePId in ('" + Row["BlameDepCodeId"].ToString() + "')");
             }
             if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
             {
                 // PlanName is a substring filter; PlanCycle and PlanTypeID are exact matches.
                 wWhere.Append(" and PlanName like '%" + Row["PlanName"].ToString() + "%'");
             }
             if (Row.Table.Columns.Contains("PlanCycle") && !string.IsNullOrEmpty(Row["PlanCycle"].ToString()))
             {
                 wWhere.Append(" And PlanCycle = '" + Row["PlanCycle"].ToString() + "' ");
             }
             if (Row.Table.Columns.Contains("PlanTypeID") && !string.IsNullOrEmpty(Row["PlanTypeID"].ToString()))
             {
                 wWhere.Append(" And PlanType = '" + Row["PlanTypeID"].ToString() + "'");
             }
	 
             // Hides deleted details and limits to departments mapped to the login roles.
             wWhere.Append(" and isnull(IsDelete,0)=0 AND DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePlan WHERE RoleCode IN (" + Bp.LoginRoles + "))  ");
             string TableName = "View_Tb_Plan_PlanListDetail";
             // Pages the detail view keyed by PlanId, ordered by AddTime.
             DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr,
                                              out PageCount,
                                              out Counts,
                                              wWhere.ToString(),
                                              Convert.ToInt32(Row["page"]),
                                              Convert.ToInt32(Row["rows"].ToString()),
                                              "AddTime",
                                              1,
                                              TableName,
                                              "PlanId");

             // The paged DataSet becomes grid JSON.
             string sb = JSONHelper.ToEasyUiGrid(ds);
             return sb;
         }

         /// <summary>
         /// 月度重点工作执行--新建
         /// </summary>
         /// <param name="Row"></param>
         /// <returns></returns>
         public string GetImplementPlanSengin(DataRow Row)
         {
             // The ImportantPlanTitlenId passed in is looked up as a DetailId, fetching the parent
             // key-work row itself.
             StringBuilder wWhere = new StringBuilder();
             if (Row.Table.Columns.Contains("ImportantPlanTitlenId") && !string.IsNullOrEmpty(Row["ImportantPlanTitlenId"].ToString()))
             {
                 wWhere.Append(" and DetailId = '" + Row["ImportantPlanTitlenId"].ToString() + "'");
             }

             // Without ImportantPlanTitlenId there is no filter, and the first row of the whole
             // view is used.
             string TableName = "View_Tb_Plan_PlanListDetail";
             // Reads up to 1000 rows as one page but only the first row is examined.
             DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr,
                                              out PageCount,
                                              out Counts,
                                              wWhere.ToString(),
                                              1,
                                              1000,
                                              "AddTime",
                                              1,
                                              TableName,
                                              "PlanId").Tables[0];
             string result = "";
             // A database NULL arrives as DBNull, whose ToString is empty, so the result is ""
             // both when no row is found and when PlanCost is null.
             if (dt.Rows.Count > 0)
             {
                 if (dt.Rows[0]["PlanCost"]!=null)
                 {
                     result = dt.Rows[0]["PlanCost"].ToString();
                 }
               
             }
             // Returns PlanCost as text, for example "1500.00", or "".
             return result;
         }

         /// <summary>
         /// 月度重点工作执行--新建月度计划列表(费用预计，效果目标，实际费用数据)
         /// </summary>
         /// <param name="Row"></param>
         /// <returns></returns>
         public string GetImplementPlanNum(DataRow Row)
         {
             // This builder is not used by the query below.
             StringBuilder wWhere = new StringBuilder();
             // Sums PlanCost, Point and GetCost over the children of one key work; isnull turns
             // the sums of an empty set into 0, so a key work with no children returns one row of
             // zeros.
             string sql = "select isnull(sum(PlanCost),0) as SumPlanCost,isnull(sum(Point),0) SumPoint,isnull(sum(GetCost),0) as SumGetCost " 
                          +" from Tb_Plan_PlanListDetail where ImportantPlanTitlenId=@ImportantPlanTitlenId";
            // ImportantPlanTitlenId is a required column; the value is sent as a Dapper parameter.
            DataTable dt = QueryTable(PubConstant.PrivateConnectionString, sql, new { ImportantPlanTitlenId = Row["ImportantPlanTitlenId"].ToString() });
             // The single totals row is returned as JSON.
             string result = JSONHelper.FromDataTable(dt);
             return result;
         }
         #endregion

         #region 计划调整
         /// <summary>
         /// 保存计划调整
         /// </summary>
         /// <param name="Row"></param>
         /// <returns></returns>
         public string SavePlanAdjustment(DataRow Row)
         {
             try
             {
                 // AddResult holds the edited detail rows as JSON; parsing happens inside the try,
                 // so malformed JSON is reported as a "false|" message.
                 DataTable table = JSONHelper.JsonToDataTable(Row["AddResult"].ToString());

                 // A null or empty table stops the save before anything is written and returns the
                 // "false|" message.
                 if (table == null || table.Rows.Count <= 0)
                 {
                     return "false|保存失败!(请填写计划后再进行送审)";
                 }

                 // planIDs is read here, but the header and detail below read PlanIds from the row
                 // directly.
                 string planIDs = Row["PlanIds"].ToString();
                 string strAdjustmentIDs = string.Empty;

                 Bll_Tb_Plan_Adjustment blls = new Bll_Tb_Plan_Adjustment() ;
                 Tb_Plan_Adjustment mdl = new Tb_Plan_Adjustment();
                 // The adjustment id comes from the caller on both insert and update; this method
                 // never generates one.
                 strAdjustmentIDs = Row["AdjustmentID"].ToString();
                 mdl.PlanID = Row["PlanIds"].ToString();
                 mdl.PlanNO = Row["PlanNOs"].ToString();
                 mdl.PlanCycle = Row["PlanCycle"].ToString();
                 mdl.PlanYear = Row["PlanYears"].ToString();
                 mdl.PlanMonth = Row["PlanMonths"].ToString();
                 mdl.BlamePId = Row["BlamePId"].ToString();
                 mdl.BlameDepCode = Row["BlameDepCode"].ToString();
                 mdl.Memo = Row["Memo"].ToString();
                 mdl.PlanTheme = Row["PlanTheme"].ToString();

                 // The three cost fields are parsed only when non-empty, so an empty value leaves
                 // the model's default; non-numeric text throws and is caught as a "false|" reply.
                 if (!string.IsNullOrEmpty(Row["PlanCostInitial"].ToString()))
                 {
                     mdl.PlanCostInitial = decimal.Parse(Row["PlanCostInitial"].ToString());
                 }
                 if (!string.IsNullOrEmpty(Row["EarlyStageCostAdjust"].ToString()))
                 {
                     mdl.EarlyStageCostAdjust = decimal.Parse(Row["EarlyStageCostAdjust"].ToString());
                 }
                 if (!string.IsNullOrEmpty(Row["ThisCostAdjust"].ToString()))
                 {
                     mdl.ThisCostAdjust = decimal.Parse(Row["ThisCostAdjust"].ToString());
                 }

                 // BudgetAdjustType is stored as given.
                 mdl.BudgetAdjustType = Row["BudgetAdjustType"].ToString();

                 // UpdateTime and LastOperatorUser are stamped on every save.
                 mdl.UpdateTime = DateTime.Now;
                 mdl.LastOperatorUser = Bp.LoginUserCode;

                 // Insert starts the header in state '未启动' with IsDelete 0 and the caller's
                 // AdjustmentID.
                 if (Row["OpType"].ToString().Equals("insert"))
                 {
                     mdl.InputTime = DateTime.Now;
                     mdl.AuditingState = "未启动";
                     mdl.IsDelete = 0;
                     mdl.AdjustmentID = strAdjustmentIDs;
                     blls.Add(mdl);
                 }
                 else
                 {
                     // An update with an empty AdjustmentID is refused before any write.
                     if (string.IsNullOrEmpty(Row["AdjustmentID"].ToString()))
                     {
                         return "false|保存失败!(未找到当前修改单号数据)";
                     }
                     mdl.AdjustmentID = strAdjustmentIDs;
                     blls.Update(mdl);
                     // Updating deletes every existing detail row for this adjustment, and the
                     // loop below re-adds all rows from AddResult, so the stored detail always
                     // matches the last submission.
                     ExecuteCommand(PubConstant.PrivateConnectionString, @" DELETE Tb_Plan_AdjustmentDetail WHERE AdjustmentID = @AdjustmentID ", new { AdjustmentID = strAdjustmentIDs });

                 }

                 // Each AddResult row becomes a new detail record tied to the header by
                 // AdjustmentID.
                 Bll_Tb_Plan_AdjustmentDetail blld = new Bll_Tb_Plan_AdjustmentDetail();
                 Tb_Plan_AdjustmentDetail mdld = null;

                 foreach (DataRow dr in table.Rows)
                 {
                     mdld = new Tb_Plan_AdjustmentDetail();
                     // Detail rows get fresh ids each time, so resubmitting never reuses old
                     // detail ids.
                     mdld.AdjustmentDetailID = Guid.NewGuid().ToString();
                     mdld.AdjustmentID = strAdjustmentIDs;
                     // DetailId from the grid is stored as PlanDetailID, the plan detail being
                     // adjusted.
                     mdld.PlanDetailID = dr["DetailId"].ToString();
                     mdld.PlanYear = dr["PlanYear"].ToString();
                     mdld.PlanMonth = dr["PlanMonth"].ToString();
                     // Sort must parse as an int; an empty or non-numeric Sort throws, and the
                     // catch turns it into a "false|" reply after any earlier rows were already
                     // added.
                     mdld.Sort = int.Parse(dr["Sort"].ToString());
                     mdld.PlanType = dr["PlanType"].ToString();
                     mdld.PlanTypeName = dr["PlanTypeName"].ToString();
                     // Every detail uses the header's PlanIds value, not a plan id from its own
                     // grid row.
                     mdld.PlanID = Row["PlanIds"].ToString();
                     mdld.PlanName = dr["PlanName"].ToString();
              

                     // IsComplete, IsClose and the time and cost columns below are required in
                     // AddResult, because they are read without a Contains check.
                     mdld.IsComplete = dr["IsComplete"].ToString();
                     mdld.IsClose = dr["IsClose"].ToString();


                     // Each time is parsed only when non-empty; empty text leaves the model's
                     // default.
                     if (dr["PlanStartTime"].ToString() != "")
                     {
                         mdld.PlanStartTime = DateTime.Parse(dr["PlanStartTime"].ToString());
                     }
                     if (dr["ThisPlanStartTime"].ToString() != "")
                     {
                         mdld.ThisPlanStartTime = DateTime.Parse(dr["ThisPlanStartTime"].ToString());
                     }

                     if (dr["PlanEndTime"].ToString() != "")
                     {
                         mdld.PlanEndTime = DateTime.Parse(dr["PlanEndTime"].ToString());
                     }
                     if (dr["ThisPlanEndTime"].ToString() != "")
                     {

                         mdld.ThisPlanEndTime = DateTime.Parse(dr["ThisPlanEndTime"].ToString());
                     }


                     mdld.Target = dr["Target"].ToString();

                     // Costs are parsed only when non-empty; non-numeric text throws and ends the
                     // save with a "false|" reply.
                     if (dr["PlanCost"].ToString() != "")
                     {
                         mdld.PlanCost = decimal.Parse(dr["PlanCost"].ToString());
                     }
                     if (dr["PlanAdjustValue"].ToString() != "")
                     {
                         mdld.PlanAdjustValue = decimal.Parse(dr["PlanAdjustValue"].ToString());
                     }

                     // ChangeType, ChangeReson and the two This* text columns are also required in
                     // AddResult.
                     mdld.ChangeType = dr["ChangeType"].ToString();
                     mdld.ChangeReson = dr["ChangeReson"].ToString();
                     mdld.ThisChangePlanContent = dr["ThisChangePlanContent"].ToString();
                     mdld.ThisChangePlanExplain = dr["ThisChangePlanExplain"].ToString();
                     // The remaining This* fields are optional columns; a missing column stores
                     // "".
                     mdld.ThisIsConnectBudget = isColumns_Contains(dr, "ThisIsConnectBudget")?dr["ThisIsConnectBudget"].ToString():"";
                     mdld.ThisConnectBudgetWay = isColumns_Contains(dr, "ThisConnectBudgetWay") ? dr["ThisConnectBudgetWay"].ToString() : "";
                     mdld.ThisConnectBudgetProject = isColumns_Contains(dr, "ThisConnectBudgetProject") ? dr["ThisConnectBudgetProject"].ToString() : "";
                  
                     mdld.ThisChangeTarget = isColumns_Contains(dr, "ThisChangeTarget") ? dr["ThisChangeTarget"].ToString() : "";
                 
                     // ThisChangePlanCost and GetCost are parsed only when the column exists and
                     // is non-empty.
                     if (isColumns_Contains(dr,"ThisChangePlanCost") && dr["ThisChangePlanCost"].ToString() != "")
                     {
                         mdld.ThisChangePlanCost = decimal.Parse(dr["ThisChangePlanCost"].ToString());
                     }

                        mdld.ThisChangePlanNode = isColumns_Contains(dr, "ThisChangePlanNode") ? dr["ThisChangePlanNode"].ToString() : "";

                     if (isColumns_Contains(dr, "GetCost") && dr["GetCost"].ToString() != "")
                     {
                         mdld.GetCost = decimal.Parse(dr["GetCost"].ToString());
                     }

                     // PlanAssigned, ImportantPlan and RelationPlan default to "" when their
                     // columns are absent.
                     mdld.PlanAssigned = isColumns_Contains(dr, "PlanAssigned") ? dr["PlanAssigned"].ToString() : "";
                     mdld.ImportantPlan = isColumns_Contains(dr, "ImportantPlan") ? dr["ImportantPlan"].ToString() : "";
                     mdld.RelationPlan = isColumns_Contains(dr, "RelationPlan") ? dr["RelationPlan"].ToString() : "";
                     mdld.InputTime = DateTime.Now;
                     blld.Add(mdld);
                 }

                 // On success the reply carries the adjustment id as its third pipe-separated
                 // part, for example true|保存成功!|ADJ1.
                 return "true|保存成功!|" + strAdjustmentIDs;
             }
             catch (Exception ex)
             {
                 // Any failure, including parse errors, becomes "false|" plus the message; writes
                 // that ran before the failure remain in place.
                 return "false|" + ex.Message;
             }
         }
         /// <summary>
         /// 删除计划调整
         /// </summary>
         /// <param name="Row"></param>
         /// <returns></returns>
         public string DelPlanAdjustment(DataRow Row)
         {
             try
             {
                 // An empty AdjustmentIDList is refused with a reply whose first part is "flase",
                 // so callers that test for "false" will not match it.
                 if (string.IsNullOrEmpty(Row["AdjustmentIDList"].ToString()))
                 {
                     return "flase|保存失败!(未找到当前修改单号数据)";
                 }
                 string strAdjustmentID = Row["AdjustmentIDList"].ToString();
                 // Each comma-separated id is soft-deleted by setting isdelete to 1; empty items
                 // are skipped, so "A,,B," updates A and B only.
                 string[] strAdj = strAdjustmentID.Split(',');
                 foreach (string st in strAdj)
                 {
                     if (!string.IsNullOrEmpty(st))
                     {
                         ExecuteCommand(PubConstant.PrivateConnectionString, @" update Tb_Plan_Adjustment set isdelete=1 WHERE AdjustmentID = @AdjustmentID ", new { AdjustmentID = st });
                     }
                 }
                 // Returns the success reply once the loop completes; an exception propagates to
                 // the caller.
                 return "true|保存成功!";
             }
             catch {

                 throw;
             }

         }

         /// <summary>
         /// 查询计划调整
         /// </summary>
         /// <param name="Row"></param>
         /// <returns></returns>
         public string GetPlanAdjustmentList(DataRow Row)
         {
             // Filter text for the adjustment list.
             StringBuilder wWhere = new StringBuilder();
             // Deleted adjustments are always hidden.
             wWhere.Append(" AND ISNULL(ISDELETE,0)=0 ");
             // PlanNO, BlameDepCodeId, BlamePIdName, ChangeType, AuditingState, BeginAddTime and
             // EndAddTime are required columns, because they are read without a Contains check;
             // the other filters are optional columns.
             if (!string.IsNullOrEmpty(Row["PlanNO"].ToString()))
             {
                 wWhere.Append(" AND PlanNO like '%"+Row["PlanNO"].ToString()+"%'");
             }
             if (Row.Table.Columns.Contains("PlanCycle") && !string.IsNullOrEmpty(Row["PlanCycle"].ToString()))
             {
                 wWhere.Append(" AND PlanCycle = '" + Row["PlanCycle"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("PlanTypeID") && !string.IsNullOrEmpty(Row["PlanTypeID"].ToString()))
             {
                 // PlanTypeID is wrapped in one pair of quotes.
                 wWhere.Append(" AND PlanType in ('" + Row["PlanTypeID"].ToString() + "')");
             }
             if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
             {
                 wWhere.Append(" AND PlanName like '%" + Row["PlanName"].ToString() + "%'");
             }
             if (Row.Table.Columns.Contains("AddPIdName") && !string.IsNullOrEmpty(Row["AddPIdName"].ToString()))
             {
                 wWhere.Append(" AND AddPIdName like '%" + Row["AddPIdName"].ToString() + "%'");
             }
             if (!string.IsNullOrEmpty(Row["BlameDepCodeId"].ToString()))
             {
                 // BlameDepCodeId goes into IN (...) unquoted, so the caller sends an already
                 // quoted list.
                 wWhere.Append(" AND BlameDepCode in (" + Row["BlameDepCodeId"].ToString() + ")");
             }
             if (!string.IsNullOrEmpty(Row["BlamePIdName"].ToString()))
             {
                 wWhere.Append(" AND BlamePIdName like '%" + Row["BlamePIdName"].ToString() + "%'");
             }
             if (!string.IsNullOrEmpty(Row["ChangeType"].ToString()))
             {
                 wWhere.Append(" AND ChangeType = '" + Row["ChangeType"].ToString().Trim() + "'");
             }
             if (!string.IsNullOrEmpty(Row["AuditingState"].ToString()))
             {
                 wWhere.Append(" AND AuditingState = '" + Row["AuditingState"].ToString().Trim() + "'");
             }
             if (!string.IsNullOrEmpty(Row["BeginAddTime"].ToString()))
             {
                 // Entry-date bounds compare the style-23 text of InputTime with the trimmed
                 // value.
                 wWhere.Append(" AND  CONVERT(varchar(100), InputTime, 23)  >= '" + Row["BeginAddTime"].ToString().Trim() + "'");
             }
             if (!string.IsNullOrEmpty(Row["EndAddTime"].ToString()))
             {
                 wWhere.Append(" AND  CONVERT(varchar(100), InputTime, 23)  <= '" + Row["EndAddTime"].ToString().Trim() + "'");
             }
             
             // An IsClose of '全部' means no close filter.
             if (Row.Table.Columns.Contains("IsClose") && !string.IsNullOrEmpty(Row["IsClose"].ToString()) && Row["IsClose"].ToString() != "全部")
             {
                 wWhere.Append(" and IsClose='" + Row["IsClose"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("PlanTheme") && !string.IsNullOrEmpty(Row["PlanTheme"].ToString()))
             {
                 wWhere.Append(" and PlanTheme like '%" + Row["PlanTheme"].ToString() + "%'");
             }
             // Keeps adjustments in departments mapped to the login roles and also those with no
             // BlameDepCode at all.
             wWhere.Append(" AND (BlameDepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePlan WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(BlameDepCode,'')='') ");

             // Uses the private GetList wrapper rather than BaseGetData, paging
             // View_Tb_Plan_Adjustment_File keyed by AdjustmentID and ordered by InputTime.
             DataSet ds = GetList(out PageCount,
                                             out Counts,
                                             wWhere.ToString(),
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             " InputTime ",
                                             1,
                                             "View_Tb_Plan_Adjustment_File",
                                             "AdjustmentID");

             // The paged DataSet becomes grid JSON.
             string sb = JSONHelper.ToEasyUiGrid(ds);

             return sb;
         }
         /// <summary>
         /// 查询计划调整(根据计划内容明细）
         /// </summary>
         /// <param name="Row"></param>
         /// <returns></returns>
         public string GetPlanAdjustmentListByDetailID(DataRow Row)
         {
             // Repeats GetPlanAdjustmentList's filters, with the same required columns, plus one
             // optional DetailId condition.
             StringBuilder wWhere = new StringBuilder();
             // Deleted adjustments are always hidden.
             wWhere.Append(" AND ISNULL(ISDELETE,0)=0 ");
             if (!string.IsNullOrEmpty(Row["PlanNO"].ToString()))
             {
                 wWhere.Append(" AND PlanNO like '%" + Row["PlanNO"].ToString() + "%'");
             }
             if (Row.Table.Columns.Contains("PlanCycle") && !string.IsNullOrEmpty(Row["PlanCycle"].ToString()))
             {
                 wWhere.Append(" AND PlanCycle = '" + Row["PlanCycle"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("PlanTypeID") && !string.IsNullOrEmpty(Row["PlanTypeID"].ToString()))
             {
                 wWhere.Append(" AND PlanType in ('" + Row["PlanTypeID"].ToString() + "')");
             }
             if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
             {
                 wWhere.Append(" AND PlanName like '%" + Row["PlanName"].ToString() + "%'");
             }
             if (Row.Table.Columns.Contains("AddPIdName") && !string.IsNullOrEmpty(Row["AddPIdName"].ToString()))
             {
                 wWhere.Append(" AND AddPIdName like '%" + Row["AddPIdName"].ToString() + "%'");
             }
             if (!string.IsNullOrEmpty(Row["BlameDepCodeId"].ToString()))
             {
                 // BlameDepCodeId goes into IN (...) unquoted, so the caller sends an already
                 // quoted list.
                 wWhere.Append(" AND BlameDepCode in (" + Row["BlameDepCodeId"].ToString() + ")");
             }
             if (!string.IsNullOrEmpty(Row["BlamePIdName"].ToString()))
             {
                 wWhere.Append(" AND BlamePIdName like '%" + Row["BlamePIdName"].ToString() + "%'");
             }
             if (!string.IsNullOrEmpty(Row["ChangeType"].ToString()))
             {
                 wWhere.Append(" AND ChangeType = '" + Row["ChangeType"].ToString().Trim() + "'");
             }
             if (!string.IsNullOrEmpty(Row["AuditingState"].ToString()))
             {
                 wWhere.Append(" AND AuditingState = '" + Row["AuditingState"].ToString().Trim() + "'");
             }
             if (!string.IsNullOrEmpty(Row["BeginAddTime"].ToString()))
             {
                 wWhere.Append(" AND  CONVERT(varchar(100), InputTime, 23)  >= '" + Row["BeginAddTime"].ToString().Trim() + "'");
             }
             if (!string.IsNullOrEmpty(Row["EndAddTime"].ToString()))
             {
                 wWhere.Append(" AND  CONVERT(varchar(100), InputTime, 23)  <= '" + Row["EndAddTime"].ToString().Trim() + "'");
             }

             if (Row.Table.Columns.Contains("IsClose") && !string.IsNullOrEmpty(Row["IsClose"].ToString()) && Row["IsClose"].ToString() != "全部")
             {
                 wWhere.Append(" and IsClose='" + Row["IsClose"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("PlanTheme") && !string.IsNullOrEmpty(Row["PlanTheme"].ToString()))
             {
                 wWhere.Append(" and PlanTheme like '%" + Row["PlanTheme"].ToString() + "%'");
             }
             // Keeps adjustments whose plan has an adjustment detail for this plan detail; the
             // match is on PlanID, so other adjustments of the same plan appear too.
             if (Row.Table.Columns.Contains("DetailId") && !string.IsNullOrEmpty(Row["DetailId"].ToString()))
             {
                 wWhere.Append(" and PlanID in(select PlanID from dbo.Tb_Plan_AdjustmentDetail where PlanDetailID='" + Row["DetailId"].ToString() + "')");
             }
              // Same department rule as the main list, including rows with an empty BlameDepCode.
              wWhere.Append(" AND (BlameDepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePlan WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(BlameDepCode,'')='') ");

             // Pages through the private GetList over the same view, key and ordering as the main
             // list.
             DataSet ds = GetList(out PageCount,
                                             out Counts,
                                             wWhere.ToString(),
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             " InputTime ",
                                             1,
                                             "View_Tb_Plan_Adjustment_File",
                                             "AdjustmentID");

             // The paged DataSet becomes grid JSON.
             string sb = JSONHelper.ToEasyUiGrid(ds);

             return sb;
         }
         /// <summary>
         /// 查看计划是否有正在送审的计划调整单
         /// </summary>
         /// <param name="dr"></param>
         /// <returns></returns>
         public string PlanIsAudit(DataRow dr)
         {
             // PlanId is a required column of the row.
             string PlanId = dr["PlanId"].ToString();

             // Counts non-deleted adjustments of this plan that are still in '审核中'.
             string sql = @"   SELECT count(1) as AdjustmentCount FROM View_Tb_Plan_Adjustment_File
                                                           WHERE PLANID = @PlanId AND ISNULL(IsDelete, 0) = 0 and AuditingState = '审核中' ";

             DataTable dt = QueryTable(PubConstant.PrivateConnectionString, sql, new { PlanId = PlanId });
              // The count query always returns one row, so the Select yields that row when the
              // count is positive and nothing when it is zero.
              DataRow[] drc = dt.Select(" AdjustmentCount>0 ");
              // "false" means an adjustment for this plan is already in audit, and "true" means
              // none is.
              if (drc.Length>0)
            {
                return "false";
            }
            else
                return "true";
         }
         

         /// <summary>
         /// 验证字段是否存在
         /// </summary>
         /// <param name="dr"></param>
         /// <param name="ColumnsName"></param>
         /// <returns></returns>
         public bool isColumns_Contains(DataRow dr,string ColumnsName)
         {
             // Only checks that the column exists; callers still test the value for empty text
             // separately.
             if (dr.Table.Columns.Contains(ColumnsName))
             {
                 return true;
             }
             else
             {
                 return false;
             }
         }

         /// <summary>
         /// 获取分页数据
         /// </summary>
         /// <param name="PageCount"></param>
         /// <param name="Counts"></param>
         /// <param name="StrCondition"></param>
         /// <param name="PageIndex"></param>
         /// <param name="PageSize"></param>
         /// <param name="SortField"></param>
         /// <param name="Sort"></param>
         /// <param name="View"></param>
         /// <param name="KeyId"></param>
         /// <returns></returns>
         private DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string View, string KeyId)
         {
             // Assigns the login connection to BusinessRule.DbHelperSQL, which later BusinessRule
             // calls reuse, while the paging procedure itself runs on
             // PubConstant.PrivateConnectionString.
             BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
             // Parameter order matters: the values and the two outputs are addressed by index 0 to
             // 8 below.
             SqlParameter[] parameters ={
                        new SqlParameter("@FldName", SqlDbType.VarChar,255),
                        new SqlParameter("@PageSize", SqlDbType.Int),
                        new SqlParameter("@PageIndex", SqlDbType.Int),
                        new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
                        new SqlParameter("@Sort", SqlDbType.Int),
                        new SqlParameter("@StrCondition", SqlDbType.VarChar,8000),
                        new SqlParameter("@Id",SqlDbType.VarChar,50),
                        new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,String.Empty,DataRowVersion.Default,null),
                        new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,String.Empty,DataRowVersion.Default,null)
             };
             // "*" asks the procedure for every column.
             parameters[0].Value = "*";
             parameters[1].Value = PageSize;
             parameters[2].Value = PageIndex;
             parameters[3].Value = SortField;
             parameters[4].Value = Sort;
             // Wraps the filter text into a complete query: View "V" with " AND A=1" gives SELECT
             // * FROM V WHERE 1=1  AND A=1, which is why the filter strings here start with AND.
             // The parameter is declared as varchar(8000).
             parameters[5].Value = "SELECT * FROM " + View + " WHERE 1=1 " + StrCondition;
             // KeyId names the key column the procedure pages by.
             parameters[6].Value = KeyId;
             // Proc_System_TurnPage returns the requested page as the data set and fills the two
             // output parameters.
             var ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage",
                                                                                                     parameters,
                                                                                                     "RetDataSet");
             // The outputs are read only after the procedure has run and are copied into the out
             // arguments.
             PageCount = Convert.ToInt32(parameters[7].Value);
             Counts = Convert.ToInt32(parameters[8].Value);
             // The page of rows is returned; the caller turns it into grid JSON.
             return ds;
         }

         /// <summary>
         /// Runs a Dapper query on a new connection and loads all rows into a DataTable; Dapper
         /// opens the closed connection itself, and the using blocks dispose the reader and the
         /// connection. A query with no rows yields an empty table with the result's columns.
         /// </summary>
         private DataTable QueryTable(string connectionString, string sql, object param)
         {
             using (IDbConnection conn = new SqlConnection(connectionString))
             {
                 DataTable dt = new DataTable();
                 // param is an anonymous object whose property names match the @ names in sql;
                 // arrays expand for IN @name.
                 using (IDataReader reader = conn.ExecuteReader(sql, param))
                 {
                     dt.Load(reader);
                 }
                 return dt;
             }
         }

         /// <summary>
         /// Executes a Dapper command on a new connection and returns the affected row count.
         /// </summary>
         private int ExecuteCommand(string connectionString, string sql, object param)
         {
             using (IDbConnection conn = new SqlConnection(connectionString))
             {
                 return conn.Execute(sql, param);
             }
         }

        /// <summary>
         /// 根据调整单号获取计划调整详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
         public string GetAdjustmentDetailByPlanID(DataRow Row)
        {
            // Builds a bare condition for the detail business object's GetList.
            StringBuilder wWhere = new StringBuilder();
            // Without an AdjustmentID the condition stays empty and is passed to GetList
            // unchanged.
            if (Row.Table.Columns.Contains("AdjustmentID") && !string.IsNullOrEmpty(Row["AdjustmentID"].ToString()))
            {
                wWhere.Append(" AdjustmentID = '" + Row["AdjustmentID"].ToString() + "'");
            }
            Bll_Tb_Plan_AdjustmentDetail B_Tb_Plan_AdjustmentDetail = new Bll_Tb_Plan_AdjustmentDetail();
            // A second instance of the detail business object runs the query; only the first table
            // is serialized.
            DataSet ds = new Bll_Tb_Plan_AdjustmentDetail().GetList(wWhere.ToString());
            string result = JSONHelper.FromDataTable(ds.Tables[0]);
            return result;
        }

        /// <summary>
        /// 根据调整单号获取变更内容
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetAdjustmentDetailList(DataRow Row)
        {
            StringBuilder wWhere = new StringBuilder();

            // Returns "" when AdjustmentID is missing or empty, before any query.
            if (!Row.Table.Columns.Contains("AdjustmentID") || string.IsNullOrEmpty(Row["AdjustmentID"].ToString()))
            {
                return "";
            }
            Bll_Tb_Plan_AdjustmentDetail B_Tb_Plan_AdjustmentDetail = new Bll_Tb_Plan_AdjustmentDetail();
            // Reads the adjustment details with their chosen plan detail values through the view,
            // parameterised by AdjustmentID.
            DataTable dtDetail = QueryTable(PubConstant.PrivateConnectionString,
               "\tselect * from [View_Tb_Plan_AdjustmentDetailChooseDetail] where AdjustmentID = @AdjustmentID", new { AdjustmentID = Row["AdjustmentID"].ToString() });
            // The rows go out as plain JSON.
            string result = JSONHelper.FromDataTable(dtDetail);
            return result;
        }

        /// <summary>
        /// 检查月度计划调整类型数据是否选择有误
        /// </summary>
        /// <returns></returns>   
        public string CheckAdjustmentType(DataRow Row)
        {
            // Starts with an empty table, so a missing or empty selected column ends with "".
            DataTable dt = new DataTable();
            string erroMsg = string.Empty;

            if (Row.Table.Columns.Contains("selected") && Row["selected"].ToString() != "")
            {
                // selected holds the chosen rows as JSON, each needing PlanYears, PlanMonths,
                // ThisConnectBudgetProject and BlameDepCode.
                dt = JSONHelper.JsonToDataTable(Row["selected"].ToString());
            }

            if (dt.Rows.Count > 0)
            {
                // All rows are checked over one connection on the login connection string.
                using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                {
                    var parameter = default(DynamicParameters);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        parameter = new DynamicParameters();
                        parameter.Add("@PlanYears", dt.Rows[i]["PlanYears"]);
                        parameter.Add("@PlanMonths", dt.Rows[i]["PlanMonths"]);
                        parameter.Add("@ThisConnectBudgetProject", dt.Rows[i]["ThisConnectBudgetProject"]);
                        parameter.Add("@BlameDepCode", dt.Rows[i]["BlameDepCode"]);
                        // Calls Proc_Tb_Plan_CheckAdjustmentType once per row with a 120-second
                        // timeout; nothing here catches exceptions, so an error raised by the
                        // procedure reaches the caller as an exception.
                        conn.Execute("Proc_Tb_Plan_CheckAdjustmentType", parameter, null, 120, CommandType.StoredProcedure);
                    }
                    // Returns "" once every row has been checked without an exception.
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 审核计划调整
        /// </summary>
        /// <param name="AdjustmentID"></param>
        /// <returns></returns>
        public string AuditPlanAdjustment(string AdjustmentID)
        {
            try
            {

                //查出计划描述 和 计划调整详细
                DataTable dtmain = QueryTable(PubConstant.PrivateConnectionString,
                                           "\tselect * from [Tb_Plan_Adjustment] where AdjustmentID = @AdjustmentID \r\n                    and isnull(IsDelete,0)=0 ", new { AdjustmentID = AdjustmentID });

                // The details come from the same view GetAdjustmentDetailList reads.
                DataTable dt = QueryTable(PubConstant.PrivateConnectionString,
                                            "\tselect * from [View_Tb_Plan_AdjustmentDetailChooseDetail] where AdjustmentID = @AdjustmentID", new { AdjustmentID = AdjustmentID });

                // A missing header or an adjustment with no detail rows returns a "false|" reply
                // before any change.
                if ((dtmain == null || dtmain.Rows.Count <= 0) || (dt == null || dt.Rows.Count <= 0))
                {
                    return "false|保存失败!(未检测到该数据信息,请核查!)";
                }

                //计划调整至工作计划主体表中
                DataRow[] dr = dt.Select("ChangeType<>'新增' ");
                DataRow[] drAddPlan = dt.Select("ChangeType='新增' ");

                // The header's PlanID is the plan whose totals are recomputed at the end.
                string PlanID = dtmain.Rows[0]["PlanID"].ToString();
                decimal decCost = 0.00M;

                StringBuilder UpdateSQL = new StringBuilder();
                string updateField = string.Empty;
                // The validation returns in this loop happen before any write, so a rejected
                // adjustment leaves the data unchanged. These messages carry no "false|" prefix.
                foreach (DataRow dr1 in dr)
                {
                    updateField = string.Empty;

                    string PlanName = dr1["PlanName"].ToString();
                    string planNo = dr1["PlanNO"].ToString();

                    if (string.IsNullOrEmpty(dr1["ChangeType"].ToString()))
                    {
                        return "计划[" + PlanName + "(" + planNo + ")],请选择计划调整类型!";
                    }
                    if (string.IsNullOrEmpty(dr1["ChangeReson"].ToString()))
                    {
                        return "计划[" + PlanName + "(" + planNo + ")],请填写调整原因!";
                    }

                    if (string.IsNullOrEmpty(dr1["ThisPlanStartTime"].ToString()))
                    {
                        return "计划[" + PlanName + "(" + planNo + ")],请填写调整计划开始时间!";
                    }
                    // Values are quoted with single quotes doubled and joined into one SET list
                    // per detail row.
                    updateField += string.Format("PlanStartTime='{0}'", dr1["ThisPlanStartTime"].ToString().Replace("'", "''"));

                    if (string.IsNullOrEmpty(dr1["ThisPlanEndTime"].ToString()))
                    {
                        return "计划[" + PlanName + "(" + planNo + ")],请填写调整计划结束时间!";
                    }
                    updateField += string.Format(",PlanEndTime='{0}'", dr1["ThisPlanEndTime"].ToString().Replace("'", "''"));
                    // PlanMonth is taken from the new end time as two digits, so an end time in
                    // March sets PlanMonth to 03; an unparsable end time throws and is caught as a
                    // "false|" reply.
                    updateField += string.Format(",PlanMonth='{0}'", DateTime.Parse(dr1["ThisPlanEndTime"].ToString()).ToString("MM"));

                    if (string.IsNullOrEmpty(dr1["ThisChangePlanContent"].ToString()))
                    {
                        return "计划[" + PlanName + "(" + planNo + ")],请填写调整计划内容!";
                    }
                    updateField += string.Format(",PlanContent='{0}'", dr1["ThisChangePlanContent"].ToString().Replace("'", "''"));

                    // Explanation, node and the budget link fields are copied only when non-empty,
                    // so an empty value leaves the current column alone.
                    if (!string.IsNullOrEmpty(dr1["ThisChangePlanExplain"].ToString()))
                    {
                        updateField += string.Format(",PlanExplain='{0}'", dr1["ThisChangePlanExplain"].ToString().Replace("'", "''"));
                    }


                    if (string.IsNullOrEmpty(dr1["ThisChangeTarget"].ToString()))
                    {
                        return "计划[" + PlanName + "(" + planNo + ")],请填写调整计划目标!";
                    }
                    updateField += string.Format(",Target='{0}'", dr1["ThisChangeTarget"].ToString().Replace("'", "''"));
                    
                    if (string.IsNullOrEmpty(dr1["ThisChangePlanCost"].ToString()))
                    {
                        return "计划[" + PlanName + "(" + planNo + ")],请填写调整计划费用（元）!";
                    }

                    // Cost must be numeric text here; Convert.ToDecimal throws on anything else
                    // and the catch reports it.
                    decCost += Convert.ToDecimal(dr1["ThisChangePlanCost"].ToString());
                    updateField += string.Format(",PlanCost='{0}'", dr1["ThisChangePlanCost"].ToString().Replace("'", "''"));
               
              
                    if (!string.IsNullOrEmpty(dr1["ThisChangePlanNode"].ToString()))
                    {
                        updateField += string.Format(",PlanNode='{0}'", dr1["ThisChangePlanNode"].ToString().Replace("'", "''"));
                    }
                    //--------------
                    if (!string.IsNullOrEmpty(dr1["ThisIsConnectBudget"].ToString()))
                    {
                        updateField += string.Format(",IsConnectBudget='{0}'", dr1["ThisIsConnectBudget"].ToString().Replace("'", "''"));
                    }
                    //----------
                    if (!string.IsNullOrEmpty(dr1["ThisConnectBudgetWay"].ToString()))
                    {
                        updateField += string.Format(",ConnectBudgetWay='{0}'", dr1["ThisConnectBudgetWay"].ToString().Replace("'", "''"));
                    }
                    //-----------
                    if (!string.IsNullOrEmpty(dr1["ThisConnectBudgetProject"].ToString()))
                    {
                        updateField += string.Format(",ConnectBudgetProject='{0}'", dr1["ThisConnectBudgetProject"].ToString().Replace("'", "''"));
                    }
             

                    // Appends one UPDATE per changed detail, keyed by PlanDetailID, and all of
                    // them run later as one batch.
                    UpdateSQL.AppendFormat("update Tb_Plan_PlanListDetail set {0} where DetailId = '{1}';", updateField, dr1["PlanDetailID"].ToString().Replace("'", "''"));
                }


                // This local instance hides the field of the same name.
                Bll_Tb_Plan_PlanListDetail B_PlanListDetail = new Bll_Tb_Plan_PlanListDetail();

                StringBuilder NewSQL = new StringBuilder();


                // Each '新增' row is written at once through Add, so these inserts land before the
                // batched UPDATE runs.
                foreach (DataRow dr2 in drAddPlan)
                {

                    updateField = string.Empty;
				    updateField = "";
                    Tb_Plan_PlanListDetail mdl = new Tb_Plan_PlanListDetail();
                    mdl.PlanId = dr2["PlanId"].ToString();
                    // New detail rows get a fresh DetailId; Sort, the two times and the numeric
                    // fields must parse, since empty Sort or times throw.
                    mdl.DetailId = Guid.NewGuid().ToString();
                    mdl.Sort = int.Parse(dr2["Sort"].ToString());
                    mdl.PlanType = dr2["PlanType"].ToString();
                    mdl.PlanName = dr2["PlanName"].ToString();
                    mdl.PlanStartTime = DateTime.Parse(dr2["PlanStartTime"].ToString());
                    mdl.PlanEndTime = DateTime.Parse(dr2["PlanEndTime"].ToString());
                    mdl.PlanContent = dr2["PlanContent"].ToString();
                    mdl.PlanExplain = dr2["PlanExplain"].ToString();
                    mdl.Target = dr2["Target"].ToString();
                    // Empty cost, GetCost, Point and Rate become 0.00, while empty ImportantPlan
                    // and ThisIsConnectBudget become 1.
                    mdl.PlanCost = dr2["PlanCost"].ToString() == "" ? 0.00M : decimal.Parse(dr2["PlanCost"].ToString());
                    mdl.PlanNode = dr2["PlanNode"].ToString();
                    mdl.GetCost = dr2["GetCost"].ToString() == "" ? 0.00M : decimal.Parse(dr2["GetCost"].ToString());
                    mdl.Point = dr2["Point"].ToString() == "" ? 0.00M : decimal.Parse(dr2["Point"].ToString());
                    mdl.PlanRemark = dr2["PlanRemark"].ToString();
                    mdl.AssistMan = dr2["AssistMan"].ToString();
                    mdl.PlanSource = dr2["PlanSource"].ToString();
                    mdl.ImportantPlan = dr2["ImportantPlan"].ToString() == "" ? 1 : Convert.ToInt32(dr2["ImportantPlan"]);
                    mdl.ImportantPlanTitlen = dr2["ImportantPlanTitlen"].ToString();
                    mdl.ImportantPlanTitlenId = dr2["ImportantPlanTitlenId"].ToString();
                    mdl.AddPId = Bp.LoginUserCode;
                    mdl.AddTime = DateTime.Now;
                    mdl.PlanYear = dr2["PlanYear"].ToString();
                    mdl.PlanMonth = dr2["PlanMonth"].ToString();
                    mdl.IsConnectBudget = dr2["ThisIsConnectBudget"].ToString() == "" ? 1 : Convert.ToInt32(dr2["ThisIsConnectBudget"]);
                    mdl.ConnectBudgetWay = dr2["ThisConnectBudgetWay"].ToString();
                    mdl.ConnectBudgetProject = dr2["ThisConnectBudgetProject"].ToString();
                    mdl.Rate = dr2["Rate"].ToString() == "" ? 0.00M : decimal.Parse(dr2["Rate"].ToString()); ;
                    mdl.PayDepCode = dr2["PayDepCode"].ToString(); ;
                    // PlanCoding is copied only when the view supplies that column.
                    if (dr2.Table.Columns.Contains("PlanCoding"))
                    {
                        mdl.PlanCoding = dr2["PlanCoding"].ToString();
                    }
                    // New rows start not deleted, open ('否'), and assigned to the login user's
                    // name.
                    mdl.IsDelete = 0;
                    mdl.IsClose = "否";
                    mdl.PlanAssigned = Bp.LoginUserName;
                    B_PlanListDetail.Add(mdl);
                
                }


                int updateValue = 0;
                // Runs every collected UPDATE in one ExecuteSql call when there is at least one.
                if (!string.IsNullOrEmpty(UpdateSQL.ToString()))
                {
                    updateValue = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(UpdateSQL.ToString());
                }
                if (!string.IsNullOrEmpty(NewSQL.ToString()))
                {
                    updateValue = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(NewSQL.ToString());
                }
                //更新明细数和费用合计
                StringBuilder UpdatePlanSQL = new StringBuilder();
                // Recomputes the plan header's PlanCost as the sum of its detail costs and PlanNum
                // as its detail count, so the header follows both the edited and the newly added
                // rows.
                UpdatePlanSQL.Append(@"update Tb_Plan_PlanList set
                                             PlanCost = (select sum(PlanCost) from Tb_Plan_PlanListDetail where PlanId=Tb_Plan_PlanList.PlanId),
                                             PlanNum = (select count(DetailId) from Tb_Plan_PlanListDetail where PlanId=Tb_Plan_PlanList.PlanId)
                                             where PlanId = @PlanID  ");
                updateValue = ExecuteCommand(PubConstant.PrivateConnectionString, UpdatePlanSQL.ToString(), new { PlanID = PlanID });

                StringBuilder updateMainSQL = new StringBuilder();
                // Marks the adjustment '已审核' as the last step, after all plan changes have run.
                updateMainSQL.Append(" Update Tb_Plan_Adjustment set AuditingState = '已审核'  where AdjustmentID = @AdjustmentID");

                updateValue = ExecuteCommand(PubConstant.PrivateConnectionString, updateMainSQL.ToString(), new { AdjustmentID = AdjustmentID });

                return "true|保存成功!";
            }
            catch (Exception ex)
            {
                // Any exception becomes "false|" plus its message; steps that already ran are not
                // undone here.
                return "false|" + ex.Message;
            }
        }

        /// <summary>
        ///送审
        /// </summary>
        /// <param name="AdjustmentID"></param>
        /// <param name="AuditingState"></param>
        /// <returns></returns>
        public string SubmittedForReview(string AdjustmentID,string AuditingState)
        {
            try
            {
                StringBuilder updateMainSQL = new StringBuilder();
                // Sets the adjustment's AuditingState to the value passed in, whatever it is.
                updateMainSQL.Append(" Update Tb_Plan_Adjustment set AuditingState = @AuditingState  where AdjustmentID = @AdjustmentID");

                int updateValue = ExecuteCommand(PubConstant.PrivateConnectionString, updateMainSQL.ToString(), new { AdjustmentID = AdjustmentID, AuditingState = AuditingState });

                // Returns the success reply even when no row matched the id, since the affected
                // count is not checked.
                return "true|保存成功!";
            }
            catch (Exception ex)
            {
                return "false|" + ex.Message;
            }
        }

        /// <summary>
        /// Returns "ThisCostAdjust|EarlyStageCostAdjust|error" for a plan. ThisCostAdjust is the
        /// plan's total detail cost minus the adjustment values already audited; for example
        /// 1000.00 and 200.00 give "800.00|200.00|".
        /// </summary>
        public string GetChargeCost(DataRow dr)
        {
            try
            {
                string PlanID =dr["PlanID"].ToString();
                StringBuilder TempSql = new StringBuilder();
                // Sums PlanCost over the plan's details; with no details SUM returns NULL and the
                // value read is "".
                TempSql.Append(@" select sum(isnull(t.PlanCost,0.00)) as PlanCostInitial from dbo.Tb_Plan_PlanListDetail t
                                                where t.PlanId = @PlanID; ");

                string PlanCostInitial = QueryTable(PubConstant.PrivateConnectionString, TempSql.ToString(), new { PlanID = PlanID }).Rows[0]["PlanCostInitial"].ToString();
			
                TempSql.Clear();
                // Sums PlanAdjustValue over detail rows of audited adjustments for the plan; the
                // left join lets a header without details add nothing.
                TempSql.Append(@" 		select sum(isnull( t.PlanAdjustValue,0.00)) as EarlyStageCostAdjust from  Tb_Plan_Adjustment as a
											left outer join Tb_Plan_AdjustmentDetail as t on a.AdjustmentID = t.AdjustmentID 
											where a.PlanId=@PlanID
                                                and ISNULL(a.AuditingState,'')='已审核'  ");


                string EarlyStageCostAdjust = QueryTable(PubConstant.PrivateConnectionString, TempSql.ToString(), new { PlanID = PlanID }).Rows[0]["EarlyStageCostAdjust"].ToString();

                decimal ThisCostAdjust = 0.00M;
                // No audited adjustments gives an empty sum, which is replaced by "0" so the
                // subtraction can run.
                if (string.IsNullOrEmpty(EarlyStageCostAdjust))
                {
                    EarlyStageCostAdjust = "0";
                }
                string exmsg = string.Empty;
                // An empty PlanCostInitial makes Convert.ToDecimal throw; this inner catch sets
                // ThisCostAdjust to 0 and puts the message in the third part instead of failing
                // the call.
                try
                {
                    ThisCostAdjust = Convert.ToDecimal(PlanCostInitial) - Convert.ToDecimal(EarlyStageCostAdjust);
                }
                catch (Exception ex)
                {
                    ThisCostAdjust = 0.00M;
                    exmsg = ex.Message;
                }


                   return ThisCostAdjust.ToString() + "|" + EarlyStageCostAdjust+ "|" + exmsg;
                     
                
            }
            catch (Exception ex)
            {
                // Failures of the queries themselves return a "false|" reply.
                return "false|" + ex.Message;
            }
        }

        /// <summary>
        /// Returns the WorkFlowId values whose CostCategory equals BudgetAdjustType, quoted and
        /// comma-separated such as 'W1','W2', or "" when there are none.
        /// </summary>
        public string GetPlanBudgetAdjustType(DataRow dr)
        {
            try
            {
                string BudgetAdjustType=dr["BudgetAdjustType"].ToString();

                StringBuilder TempSql = new StringBuilder();
                TempSql.Append(@"      select WorkFlowId from View_TB_CM_CostWorkFlow_File
	                                                 where TypeCode = '0802' and CostCategory = @BudgetAdjustType  ; ");

                string resultstr = "";

                DataTable dt = QueryTable(PubConstant.PrivateConnectionString, TempSql.ToString(), new { BudgetAdjustType = BudgetAdjustType });
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr1 in dt.Rows)
                    {
                        // Each id is prefixed with a comma and quoted; Remove(0,1) then drops the
                        // first comma.
                        resultstr += string.Format(",'{0}'", dr1["WorkFlowId"].ToString());
                    }
                    resultstr = resultstr.Remove(0, 1);
                }

                return resultstr;
            }
            catch (Exception ex)
            {
                return "false|" + ex.Message;
            }
        }

        /// <summary>
        /// Passes five required row values to Proc_Tb_Plan_VerificationBudgetAdjustType with a
        /// 120-second timeout; "" means the call completed, and an exception becomes "false|" plus
        /// its message.
        /// </summary>
        public string VerificationBudgetAdjustType(DataRow dr)
        {
            try
            {
                string VerificationBudgetProject = dr["VerificationBudgetProject"].ToString();
                string VerificationPlanYearMonth = dr["VerificationPlanYearMonth"].ToString();
                string PlanCycleID = dr["PlanCycleID"].ToString();
                string PlanYears = dr["PlanYears"].ToString();
                string BlameDepCode = dr["BlameDepCode"].ToString();
                using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                {
                    var parameter = default(DynamicParameters);
                    parameter = new DynamicParameters();
                    parameter.Add("@VerificationBudgetProject", VerificationBudgetProject);
                    parameter.Add("@VerificationPlanYearMonth", VerificationPlanYearMonth);
                    parameter.Add("@PlanCycleID", PlanCycleID);
                    parameter.Add("@PlanYears", PlanYears);
                    parameter.Add("@BlameDepCode", BlameDepCode);
                    conn.Execute("Proc_Tb_Plan_VerificationBudgetAdjustType", parameter, null, 120, CommandType.StoredProcedure);
                }

                return "";
            }
            catch (Exception ex)
            {
                return "false|" + ex.Message;
            }
        }

         /// <summary>
         /// 重点工作核算
         /// </summary>
         /// <param name="dr"></param>
         /// <returns></returns>
        protected string PlanTitlenVerification(DataRow dr)
        {

            // DetailidList loses its first character, is split on commas, and each part is trimmed
            // of spaces and '|' characters, so ",|a|,|b|" becomes a and b. An empty value makes
            // Remove throw.
            string[] DetailidList = dr["DetailidList"].ToString().Remove(0, 1).Split(',').Select(s => s.Trim().Trim('|')).ToArray();

            // For each listed detail returns its own GetCost, Point, PlanCost and name, plus the
            // sums of PlanCost, Point and GetCost over the rows whose ImportantPlanTitlenId points
            // at it; the left join and isnull give zeros when it has no children.
            DataTable dt = QueryTable(PubConstant.PrivateConnectionString, @"
                                        SELECT pd.GetCost,pd.Point,pd.PlanCost,pd.PlanName,pd.DetailId, isnull(dd.TitlenPlanCost,0) as TitlenPlanCost, 
                                            isnull(dd.TitlenPlanCost,0) as TitlenPlanCost, isnull(dd.ImportantGetCost,0) as ImportantGetCost,ISNULL(ImportantPoint, 0) as ImportantPoint
                                            FROM dbo.Tb_Plan_PlanListDetail pd
                                            LEFT JOIN (SELECT ImportantPlanTitlenId, sum (ISNULL(t.PlanCost,0)) as TitlenPlanCost
                                            ,sum (ISNULL(t.Point,0)) as ImportantPoint,sum (ISNULL(t.GetCost,0)) as ImportantGetCost
                                             FROM dbo.Tb_Plan_PlanListDetail t
                                           WHERE t.ImportantPlanTitlenId  in @Ids
                                             GROUP BY ImportantPlanTitlenId) dd
                                           ON pd.DetailId = dd.ImportantPlanTitlenId
										   where pd.DetailId in @Ids", new { Ids = DetailidList });
            // The rows are returned as plain JSON.
            string result = JSONHelper.FromDataTable(dt);
            return result;
        }

        /// <summary>
        /// 月度计划各维度
        /// 1首先一级次获取费用与计划费用对比，同级别的数据合并,
        /// 2如果没有预算方案，不提示验证，如果预算方案没有分解的一级次项目，这一块的预算默认为0且不提示验证
        /// </summary>
        /// <returns></returns>
        public string CostAndBudgetValidate(DataRow Row)
        {

            try
            {
                // Assigns the login connection to BusinessRule.DbHelperSQL; the validation
                // procedure itself runs on the private connection.
                BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
                 SqlParameter[] parameters ={
                        new SqlParameter("@BudgetProgramIDList",SqlDbType.VarChar,3999),    
                        new SqlParameter("@PlanID", SqlDbType.VarChar, 100)
                    };
                // BudgetProgramIDList and PlanId are required columns.
                parameters[0].Value = Row["BudgetProgramIDList"].ToString();
                parameters[1].Value = Row["PlanId"].ToString();
                var dsParams = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_plan_CostAndBudgetValidate",
                                                                                                        parameters,
                                                                                                        "RetDataSet").Tables[0];
                // An empty procedure result skips all checks and returns "true" at the end.
                if (dsParams.Rows.Count > 0 )
                {
                    // A first cell of '不需要验证' returns "true" without parsing DataObj.
                    if (dsParams.Rows[0][0].ToString()=="不需要验证")
                    {
                        return "true";
                    }
                    // DataObj is the adjustment grid as JSON; PlanAdjustValue becomes a decimal
                    // column in the parsed table.
                    DataTable table = JsonToDataTable_PlanEx(Row["DataObj"].ToString());

                    if (table.Rows.Count>0)
                    {
                        // Each procedure row is one budget programme with its SurplusMoney; rows
                        // sharing a TopParentBudgetProgram are checked together.
                        for (int i = 0; i < dsParams.Rows.Count; i++)
                        {
                            double strPlanCost = 0;

                            // Finds every programme under the same top-level parent as this row.
                            DataRow[] dr = dsParams.Select("TopParentBudgetProgram='" + dsParams.Rows[i]["TopParentBudgetProgram"].ToString() + "'");
                            if (dr.Length > 1)
                            {
                                string strCodeNo = "";
                                string strPlanName = "";
                                for (int i1 = 0; i1 < dr.Length; i1++)
                                {
                                    // Quotes each programme code in the group for an IN list, and
                                    // the trailing comma is cut below.
                                    strCodeNo = strCodeNo + "'" + dr[i1]["BudgetProgram"].ToString() + "',";
                                }
                                //去掉最后一字符
                                if (strCodeNo.Length > 0)
                                {
                                    strCodeNo = strCodeNo.Substring(0, strCodeNo.Length - 1);
                                }

                                // Adds the adjustment values of all grid rows tied to any
                                // programme of the group. With SurplusMoney 500 and adjustments of
                                // -300 and -400 the sum is -700, and 500 - 700 < 0 triggers the
                                // message. When no grid row matches, Compute returns DBNull, whose
                                // empty text fails double.Parse, and the catch answers "true".
                                strPlanCost = double.Parse(table.Compute("Sum(PlanAdjustValue)", "ThisConnectBudgetProject in (" + strCodeNo + ")").ToString());
                                if (double.Parse(dsParams.Rows[i]["SurplusMoney"].ToString())  + strPlanCost < 0)
                                {

                                    DataRow[] dr2 = table.Select("ThisConnectBudgetProject in (" + strCodeNo + ")");
                                    for (int i2 = 0; i2 < dr2.Length; i2++)
                                    {
                                        // Lists every offending plan name in 【】 brackets in the
                                        // reply.
                                        strPlanName = strPlanName + "【" + dr2[i2]["PlanName"].ToString() + "】";
                                    }

                                    // Returns at the first group that goes below zero; later
                                    // groups are not checked.
                                    return strPlanName + "在同一管控级别下，调整费用之和超过预算费用，请确认并修改；";
                                }

                            }
                            else
                            {
                                // A programme alone in its group is checked against the grid rows
                                // tied to its own code only.
                                strPlanCost = double.Parse(table.Compute("Sum(PlanAdjustValue)", "ThisConnectBudgetProject='" + dsParams.Rows[i]["BudgetProgram"].ToString() + "'").ToString());
                                if (double.Parse(dsParams.Rows[i]["SurplusMoney"].ToString()) + strPlanCost < 0)
                                {
                                    string strPlanName = "";
                                    DataRow[] dr2 = table.Select("ThisConnectBudgetProject ='" + dsParams.Rows[i]["BudgetProgram"].ToString() + "'");
                                    for (int i2 = 0; i2 < dr2.Length; i2++)
                                    {
                                        strPlanName = strPlanName + "【" + dr2[i2]["PlanName"].ToString() + "】";
                                    }

                                    // Returns at the first programme that goes below zero.
                                    return strPlanName + "调整费用超过预算费用，请确认并修改；";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //新的预算验证存储过程出现错误应略过预算验证
                return "true";
            }
            // "true" means no group or programme went below zero, or no check applied.
            return "true";
        }

        /// <summary>
        /// json转化为Datatable
        /// 解析json字符串
        /// 生成一个DataTable结果集
        /// </summary>
        /// <param name="strJson"></param>
        /// <returns></returns>
        private DataTable JsonToDataTable_PlanEx(string strJson)
        {
            //取出表名 
            try
            {
                strJson = strJson.Replace(",\"", "◆\"").Replace("\":", "\"\u0002").ToString();
                System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex("(?<={)[^:]+(?=:\\[)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // The table name is whatever follows an opening brace up to a ':[' sequence; with
                // no such text the name is empty.
                string strName = rg.Match(strJson).Value;
                DataTable tb = null;

                //去除表名 
                if (strJson.Substring(0, 1) == "[")
                {
                    strJson = strJson.Substring(1, strJson.Length - 2);
                }
                //获取数据 
                rg = new System.Text.RegularExpressions.Regex("(?<={)[^}]+(?=})");
                // Each match of text between { and } is one object, which becomes one row.
                System.Text.RegularExpressions.MatchCollection mc = rg.Matches(strJson);
                for (int i = 0; i < mc.Count; i++)
                {
                    string strRow = mc[i].Value;
                    // Splitting on ◆ yields the cells of the object in their order.
                    string[] strRows = strRow.Split('◆');


                    //创建表 
                    if (tb == null)
                    {


                        tb = new DataTable();
                        tb.TableName = strName;
                        foreach (string str in strRows)
                        {
                            DataColumn dc = new DataColumn();
                            string[] strCell = str.Split('\u0002');


                            // Surrounding quotes are removed from key names, so "PlanName" becomes
                            // the column PlanName.
                            if (strCell[0].Substring(0, 1) == "\"")
                            {
                                int a = strCell[0].Length;
                                dc.ColumnName = strCell[0].Substring(1, a - 2);
                            }
                            else
                            {
                                dc.ColumnName = strCell[0];
                            }

                            // Only PlanAdjustValue is typed, as decimal, so that Compute can sum
                            // it; every other column keeps the default string type.
                            if (dc.ColumnName == "PlanAdjustValue")
                            {
                                dc.DataType = typeof(decimal);
                            }



                            tb.Columns.Add(dc);
                        }
                        tb.AcceptChanges();
                    }


                    //增加内容 
                    DataRow dr = tb.NewRow();
                    for (int r = 0; r < strRows.Length; r++)
                    {
                        dr[r] = strRows[r].Split('\u0002')[1].Trim().Replace("，", ",").Replace("：", ":").Replace("\"", "");
                    }
                    tb.Rows.Add(dr);
                    tb.AcceptChanges();
                }

                // Returns null when the input holds no object, since tb is created only for the
                // first row.
                return tb;
            }
            catch (Exception ex)
            {
                // Rethrows with only the original message, dropping the inner exception's type and
                // stack.
                throw new Exception(ex.Message);
            }
        }


         #endregion

         #region 考核评价
         /// <summary>
         /// 查找考核评价数据
         /// </summary>
         /// <param name="Row"></param>
         /// <returns></returns>
         public string GetPlanEvaluationList(DataRow Row)
         {
             // Filter text for the evaluation list.
             StringBuilder wWhere = new StringBuilder();
             // Deleted evaluations are always hidden.
             wWhere.Append(" and ISNULL(IsDelete,0)=0 ");
             if (Row.Table.Columns.Contains("PlanNO") && !string.IsNullOrEmpty(Row["PlanNO"].ToString()))
             {
                 // PlanNO is a substring filter; PlanCycle is an exact match.
                 wWhere.Append(" and PlanNO like '%" + Row["PlanNO"].ToString() + "%'");
             }
             if (Row.Table.Columns.Contains("PlanCycle") && !string.IsNullOrEmpty(Row["PlanCycle"].ToString()))
             {
                 wWhere.Append(" and PlanCycle='" + Row["PlanCycle"].ToString() + "'");
             }

             if (Row.Table.Columns.Contains("BlameDepCodeList") && !string.IsNullOrEmpty(Row["BlameDepCodeList"].ToString()))
             {
                 // BlameDepCodeList goes into IN (...) unquoted, so the caller sends an already
                 // quoted list.
                 wWhere.Append(" and BlameDepCode in (" + Row["BlameDepCodeList"].ToString() + ")");
             }
             if (Row.Table.Columns.Contains("SerBlameP") && !string.IsNullOrEmpty(Row["SerBlameP"].ToString()))
             {
                 // SerBlameP is an exact match on BlamePName.
                 wWhere.Append(" and BlamePName='" + Row["SerBlameP"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("PlanStartTime_Begin") && !string.IsNullOrEmpty(Row["PlanStartTime_Begin"].ToString()))
             {
                 // Each bound passes through ChkStr and StrToDate, and its ToString is compared
                 // with the style-23 text of the column.
                 wWhere.Append(" And  CONVERT(varchar(100), PlanStartTime, 23)  >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanStartTime_Begin"].ToString())).ToString() + "' ");
             }
             if (Row.Table.Columns.Contains("PlanStartTime_End") && !string.IsNullOrEmpty(Row["PlanStartTime_End"].ToString()))
             {
                 wWhere.Append(" And  CONVERT(varchar(100), PlanStartTime, 23)  <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanStartTime_End"].ToString())).ToString() + "' ");
             }
             if (Row.Table.Columns.Contains("PlanEndTime_Begin") && !string.IsNullOrEmpty(Row["PlanEndTime_Begin"].ToString()))
             {
                 wWhere.Append(" And  CONVERT(varchar(100), PlanEndTime, 23)  >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanEndTime_Begin"].ToString())).ToString() + "' ");
             }
             if (Row.Table.Columns.Contains("PlanEndTime_End") && !string.IsNullOrEmpty(Row["PlanEndTime_End"].ToString()))
             {
                 wWhere.Append(" And CONVERT(varchar(100), PlanEndTime, 23) <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanEndTime_End"].ToString())).ToString() + "' ");
             }
             if (Row.Table.Columns.Contains("AddTime_Begin") && !string.IsNullOrEmpty(Row["AddTime_Begin"].ToString()))
             {
                 wWhere.Append(" And CONVERT(varchar(100), AddTime, 23) >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["AddTime_Begin"].ToString())).ToString() + "' ");
             }
             if (Row.Table.Columns.Contains("AddTime_End") && !string.IsNullOrEmpty(Row["AddTime_End"].ToString()))
             {
                 wWhere.Append(" And CONVERT(varchar(100), AddTime, 23) <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["AddTime_End"].ToString())).ToString() + "' ");
             }
             // An AuditingState of '全部' means no state filter.
             if (Row.Table.Columns.Contains("AuditingState") && !string.IsNullOrEmpty(Row["AuditingState"].ToString()) && Row["AuditingState"].ToString() != "全部")
             {
                 wWhere.Append(" and AuditingState='" + Row["AuditingState"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("PlanTheme") && !string.IsNullOrEmpty(Row["PlanTheme"].ToString()))
             {
                 wWhere.Append(" and PlanTheme like '%" + Row["PlanTheme"].ToString() + "%'");
             }
            // Department filter from the login roles.
            wWhere.Append(" AND DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePlan WHERE RoleCode IN (" + Bp.LoginRoles + "))  ");

             string TableName = "view_Plan_EvaluationList_Filter";
             // Pages view_Plan_EvaluationList_Filter keyed by EvaId, ordered by AddTime.
             DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             wWhere.ToString(),
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             "AddTime",
                                             1,
                                             TableName,
                                             "EvaId");

             // The paged DataSet becomes grid JSON.
             string sb = JSONHelper.ToEasyUiGrid(ds);
             return sb;
         }

         /// <summary>
         /// 验证一月度计划执行
         /// </summary>
         /// <param name="Row"></param>
         /// <returns></returns>
         public string ValidateImplement(DataRow Row)
         {
             // The procedure's output message is the whole result.
             string result = "";
             // The fifth parameter is the output that carries the message back.
             SqlParameter[] parameters ={
                        new SqlParameter("@PlanDetailID",SqlDbType.VarChar,100),
                        new SqlParameter("@ActualCost",SqlDbType.Decimal,18),
                        new SqlParameter("@IsCompleteImportantPlan",SqlDbType.VarChar,10),                        
                        new SqlParameter("@IsCloseImportantPlan",SqlDbType.VarChar,10),
                        new SqlParameter("@ReturnMessage", SqlDbType.VarChar,2000,ParameterDirection.Output,false,0,0,String.Empty,DataRowVersion.Default,null)
                    };
             // DetailId, ActualCost and both key-work flags are required columns.
             parameters[0].Value = Row["DetailId"].ToString();
             // An empty ActualCost is sent as "0".
             parameters[1].Value = Row["ActualCost"].ToString()==""?"0":Row["ActualCost"].ToString();
             parameters[2].Value = Row["IsCompleteImportantPlan"].ToString();
             parameters[3].Value = Row["IsCloseImportantPlan"].ToString();
             // The returned data set is not used; only the output parameter matters.
             var DsValidate1 = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Plan_PlanImplementValidate",
                                                                                                    parameters,
                                                                                                    "RetDataSet");
             // The output is read after the call; a NULL arrives as DBNull and becomes "", which
             // callers can treat as no message.
             result = parameters[4].Value.ToString();
             
             return result;
         }
         #endregion

         #region 计划统计
         /// <summary>
         /// 计划统计查询
         /// </summary>
         /// <param name="Row"></param>
         /// <returns></returns>
         public string GetPlanStatisticsData(DataRow Row)
         {
             // Builds a department statistics tree from Proc_Plan_PlanStatistic.
             EasyUiTree EasyTree = new EasyUiTree();
             string strTree = "";
             // Inner conditions for the subquery below; the aliases a, b and c they use exist only
             // inside that subquery.
             StringBuilder wWhere = new StringBuilder();
             string strWhere = "";
             if (Row.Table.Columns.Contains("PlanCycleID") && !string.IsNullOrEmpty(Row["PlanCycleID"].ToString()))
             {
                 // A PlanCycleID of '全部' means all cycles.
                 if (Row["PlanCycleID"].ToString() != "全部")
                 {
                     wWhere.Append(" and PlanCycle = '" + Row["PlanCycleID"].ToString() + "'");
                 }
             }
             if (Row.Table.Columns.Contains("BlameDepCodeList") && !string.IsNullOrEmpty(Row["BlameDepCodeList"].ToString()))
             {
                 // BlameDepCodeList is inserted unquoted as the first argument of CHARINDEX, so it
                 // must already be a quoted SQL string.
                 wWhere.Append(" and CHARINDEX(" + Row["BlameDepCodeList"].ToString() + ",DepCode,0)>0 ");
             }
             if (Row.Table.Columns.Contains("PlanTypeCodeList") && !string.IsNullOrEmpty(Row["PlanTypeCodeList"].ToString()))
             {
                 // PlanTypeCodeList selects plans that have at least one detail of that type.
                 wWhere.Append(" and a.PlanId in (select planid from Tb_Plan_PlanListdetail where PlanType='" + Row["PlanTypeCodeList"].ToString() + "')");
             }
             if (Row.Table.Columns.Contains("PlanStartTime_Begin") && !string.IsNullOrEmpty(Row["PlanStartTime_Begin"].ToString()))
             {
                 // Date bounds compare the style-23 text of each column with the value as given.
                 wWhere.Append(" and  CONVERT(varchar(100), PlanStartTime, 23)   >= '" + Row["PlanStartTime_Begin"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("PlanStartTime_End") && !string.IsNullOrEmpty(Row["PlanStartTime_End"].ToString()))
             {
                 wWhere.Append(" and   CONVERT(varchar(100), PlanStartTime, 23) <= '" + Row["PlanStartTime_End"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("PlanEndTime_Begin") && !string.IsNullOrEmpty(Row["PlanEndTime_Begin"].ToString()))
             {
                 wWhere.Append(" and  CONVERT(varchar(100), PlanEndTime, 23) >= '" + Row["PlanEndTime_Begin"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("PlanEndTime_End") && !string.IsNullOrEmpty(Row["PlanEndTime_End"].ToString()))
             {
                 wWhere.Append(" and CONVERT(varchar(100), PlanEndTime, 23) <= '" + Row["PlanEndTime_End"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("AddTime_Begin") && !string.IsNullOrEmpty(Row["AddTime_Begin"].ToString()))
             {
                 wWhere.Append(" and CONVERT(varchar(100), AddTime, 23)  >= '" + Row["AddTime_Begin"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("AddTime_End") && !string.IsNullOrEmpty(Row["AddTime_End"].ToString()))
             {
                 wWhere.Append(" and  CONVERT(varchar(100), AddTime, 23)  <= '" + Row["AddTime_End"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("IsClose") && !string.IsNullOrEmpty(Row["IsClose"].ToString()))
             {
                 // An IsClose of '全部' means no close filter.
                 if (Row["IsClose"].ToString() != "全部")
                 {
                     wWhere.Append(" and a.IsClose = '" + Row["IsClose"].ToString() + "'");
                 }
             }
             if (Row.Table.Columns.Contains("Personliable") && !string.IsNullOrEmpty(Row["Personliable"].ToString()))
             {
                 // Personliable is a substring match on UserName.
                 wWhere.Append(" and UserName like '%" + Row["Personliable"].ToString() + "%'");
             }

            if (Row.Table.Columns.Contains("PlanSource") && !string.IsNullOrEmpty(Row["PlanSource"].ToString()))
            {
                // A PlanSource of '全部' means all sources; otherwise plans with a detail from that
                // source are kept.
                if (Row["PlanSource"].ToString() != "全部")
                {
                    wWhere.Append(" and a.PlanId in (select planid from Tb_Plan_PlanListdetail where PlanSource='" + Row["PlanSource"].ToString() + "')");
                }
            }
            // Wraps the inner conditions in a subquery over plans, details and users, so the
            // procedure receives only departments that have matching plans.
            strWhere = " and BlameDepCode in(select BlameDepCode from Tb_Plan_PlanList a left join Tb_Plan_PlanListDetail b on a.PlanId=b.PlanId left join Tb_Sys_User c on a.BlamePId=c.UserCode where ISNULL(a.IsDelete,0)=0 " + wWhere + ")";
            // Adds the department filter from the login roles.
            strWhere += " AND DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePlan WHERE RoleCode IN (" + Bp.LoginRoles + "))  ";
            SqlParameter[] parameters ={
                                    new SqlParameter("@SqlWhere",SqlDbType.VarChar,5000)
                               };
             // The whole filter travels as one varchar(5000) parameter.
             parameters[0].Value = strWhere.ToString();
             var ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Plan_PlanStatistic",
                                                                                                    parameters,
                                                                                                    "RetDataSet").Tables[0];
             // Builds the tree JSON from the procedure's first table with id, text and SortDepCode
             // as key, label and parent, "0001" as the root argument and "open" as the state.
             strTree = EasyTree.GetStateTreeJsonByTable_ExTemp(ds, "id", "text", "SortDepCode", "0001", "id,text,SortDepCode,PlanCompleteRate,PlanNum,PlanCloseNum,PlanNotCloseNum,PlanCost,ActualCost,PlanPoint,ActualPoint,GetCost,ActualGetCost,depcode", "open");

             return strTree;
         }

         /// <summary>
         /// 计划统计详细
         /// </summary>
         /// <param name="Row"></param>
         /// <returns></returns>
         public string GetPlanStatisticDetail(DataRow Row)
         {
             // Filter text for the statistics drill-down grid.
             StringBuilder wWhere = new StringBuilder();
             string OpType = "";
             // Deleted details are always hidden.
             wWhere.Append(" and ISNULL(IsDelete,0)=0 ");
             if (Row.Table.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))
             {
                 // DepCode is the clicked department, matched exactly against BlameDepCode.
                 wWhere.Append(" and BlameDepCode = '" + Row["DepCode"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("OpType") && !string.IsNullOrEmpty(Row["OpType"].ToString()))
             {
                 // This OpType is a column of the row, separate from the operation name Operate
                 // switched on.
                 OpType = Row["OpType"].ToString();

                 if (!string.IsNullOrEmpty(OpType))
                 {
                     // OpType "1" keeps audited details, "2" keeps those in any other state, and
                     // other values add no state filter.
                     if (OpType == "1") //执行完成
                     {
                         wWhere.Append(" and AuditingState='已审核'");
                     }
                     if (OpType == "2")
                     {
                         //未启动或者审核中
                         wWhere.Append(" and AuditingState<>'已审核' ");

                     }
                 }
             }
             if (Row.Table.Columns.Contains("PlanNO") && !string.IsNullOrEmpty(Row["PlanNO"].ToString()))
             {
                 wWhere.Append(" and PlanNO like '%" + Row["PlanNO"].ToString() + "%'");
             }
             if (Row.Table.Columns.Contains("PlanCycle") && !string.IsNullOrEmpty(Row["PlanCycle"].ToString()))
             {
                 wWhere.Append(" and PlanCycle='" + Row["PlanCycle"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("BlameDepCodeList") && !string.IsNullOrEmpty(Row["BlameDepCodeList"].ToString()))
             {
                 // BlameDepCodeList goes into IN (...) unquoted, so the caller sends an already
                 // quoted list.
                 wWhere.Append(" and BlameDepCode in (" + Row["BlameDepCodeList"].ToString() + ")");
             }

             if (Row.Table.Columns.Contains("SerBlameP") && !string.IsNullOrEmpty(Row["SerBlameP"].ToString()))
             {
                 // SerBlameP passes through CutSqlStr and is matched as a prefix of BlameName.
                 wWhere.Append(" and BlameName like '" + AppGlobal.CutSqlStr(Row["SerBlameP"].ToString()) + "%'");
             }
             if (Row.Table.Columns.Contains("PlanStartTime_Begin") && !string.IsNullOrEmpty(Row["PlanStartTime_Begin"].ToString()))
             {
                 // Date bounds pass through ChkStr and StrToDate, and the converted value's
                 // ToString is compared with the column directly.
                 wWhere.Append(" And PlanStartTime >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanStartTime_Begin"].ToString())).ToString() + "' ");
             }
             if (Row.Table.Columns.Contains("PlanStartTime_End") && !string.IsNullOrEmpty(Row["PlanStartTime_End"].ToString()))
             {
                 wWhere.Append(" And PlanStartTime <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanStartTime_End"].ToString())).ToString() + "' ");
             }
             if (Row.Table.Columns.Contains("PlanEndTime_Begin") && !string.IsNullOrEmpty(Row["PlanEndTime_Begin"].ToString()))
             {
                 wWhere.Append(" And PlanEndTime >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanEndTime_Begin"].ToString())).ToString() + "' ");
             }
             if (Row.Table.Columns.Contains("PlanEndTime_End") && !string.IsNullOrEmpty(Row["PlanEndTime_End"].ToString()))
             {
                 wWhere.Append(" And PlanEndTime <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["PlanEndTime_End"].ToString())).ToString() + "' ");
             }

             if (Row.Table.Columns.Contains("AddTime_Begin") && !string.IsNullOrEmpty(Row["AddTime_Begin"].ToString()))
             {
                 wWhere.Append(" And AddTime >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["AddTime_Begin"].ToString())).ToString() + "' ");
             }
             if (Row.Table.Columns.Contains("AddTime_End") && !string.IsNullOrEmpty(Row["AddTime_End"].ToString()))
             {
                 wWhere.Append(" And AddTime <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["AddTime_End"].ToString())).ToString() + "' ");
             }

             // An AuditingState of '全部' means no state filter.
             if (Row.Table.Columns.Contains("AuditingState") && !string.IsNullOrEmpty(Row["AuditingState"].ToString()) && Row["AuditingState"].ToString() != "全部")
             {
                 wWhere.Append(" and AuditingState='" + Row["AuditingState"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("CheckType") && !string.IsNullOrEmpty(Row["CheckType"].ToString()))
             {
                 // CheckType is an exact match.
                 wWhere.Append(" and CheckType='" + Row["CheckType"].ToString() + "'");
             }

             string TableName = "View_Tb_Plan_PlanListDetail";
             // Pages the detail view keyed by DetailId, ordered by AddTime.
             DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             wWhere.ToString(),
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             "AddTime",
                                             1,
                                             TableName,
                                             "DetailId");

             // The paged DataSet becomes grid JSON.
             string sb = JSONHelper.ToEasyUiGrid(ds);
             return sb;
         }

         /// <summary>
         /// 关键工作统计查询
         /// </summary>
         /// <param name="Row"></param>
         /// <returns></returns>
         public string GetKeyPlanStatistics(DataRow Row)
         {
             // Grid JSON built from the procedure's result.
             string strResult = "";
             StringBuilder wWhere = new StringBuilder();
             string strWhere = "";
             if (Row.Table.Columns.Contains("PlanCycleID") && !string.IsNullOrEmpty(Row["PlanCycleID"].ToString()))
             {
                 // A PlanCycleID of '全部' means all cycles.
                 if (Row["PlanCycleID"].ToString() != "全部")
                 {
                     wWhere.Append(" and PlanCycle = '" + Row["PlanCycleID"].ToString() + "'");
                 }
             }
             if (Row.Table.Columns.Contains("BlameDepCodeList") && !string.IsNullOrEmpty(Row["BlameDepCodeList"].ToString()))
             {
                 // BlameDepCodeList is inserted unquoted into CHARINDEX, as in
                 // GetPlanStatisticsData.
                 wWhere.Append(" and CHARINDEX(" + Row["BlameDepCodeList"].ToString() + ",DepCode,0)>0 ");
             }
             if (Row.Table.Columns.Contains("PlanTypeCodeList") && !string.IsNullOrEmpty(Row["PlanTypeCodeList"].ToString()))
             {
                 // Here PlanTypeCodeList is compared with PlanType directly, not through a detail
                 // subquery.
                 wWhere.Append(" and PlanType='" + Row["PlanTypeCodeList"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("PlanStartTime_Begin") && !string.IsNullOrEmpty(Row["PlanStartTime_Begin"].ToString()))
             {
                 wWhere.Append(" and  CONVERT(varchar(100), PlanStartTime, 23)   >= '" + Row["PlanStartTime_Begin"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("PlanStartTime_End") && !string.IsNullOrEmpty(Row["PlanStartTime_End"].ToString()))
             {
                 wWhere.Append(" and   CONVERT(varchar(100), PlanStartTime, 23) <= '" + Row["PlanStartTime_End"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("PlanEndTime_Begin") && !string.IsNullOrEmpty(Row["PlanEndTime_Begin"].ToString()))
             {
                 wWhere.Append(" and  CONVERT(varchar(100), PlanEndTime, 23) >= '" + Row["PlanEndTime_Begin"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("PlanEndTime_End") && !string.IsNullOrEmpty(Row["PlanEndTime_End"].ToString()))
             {
                 wWhere.Append(" and CONVERT(varchar(100), PlanEndTime, 23) <= '" + Row["PlanEndTime_End"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("AddTime_Begin") && !string.IsNullOrEmpty(Row["AddTime_Begin"].ToString()))
             {
                 wWhere.Append(" and CONVERT(varchar(100), AddTime, 23)  >= '" + Row["AddTime_Begin"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("AddTime_End") && !string.IsNullOrEmpty(Row["AddTime_End"].ToString()))
             {
                 wWhere.Append(" and  CONVERT(varchar(100), AddTime, 23)  <= '" + Row["AddTime_End"].ToString() + "'");
             }
             if (Row.Table.Columns.Contains("IsClose") && !string.IsNullOrEmpty(Row["IsClose"].ToString()))
             {
                 if (Row["IsClose"].ToString() != "全部")
                 {
                     wWhere.Append(" and IsClose = '" + Row["IsClose"].ToString() + "'");
                 }
             }
             if (Row.Table.Columns.Contains("Personliable") && !string.IsNullOrEmpty(Row["Personliable"].ToString()))
             {
                 wWhere.Append(" and UserName like '%" + Row["Personliable"].ToString() + "%'");
             }
             if (Row.Table.Columns.Contains("PlanSourceName") && !string.IsNullOrEmpty(Row["PlanSourceName"].ToString()))
             {
                 // A PlanSourceName of '全部' means all sources.
                 if (Row["PlanSourceName"].ToString() != "全部")
                 {
                     wWhere.Append(" and PlanSource='" + Row["PlanSourceName"].ToString() + "'");
                 }
             }
             // The conditions are passed as they are, without a wrapping subquery, so they refer
             // to the procedure's own columns.
             strWhere = wWhere.ToString();
             // Adds the department filter from the login roles.
             strWhere += " AND DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePlan WHERE RoleCode IN (" + Bp.LoginRoles + "))  ";
             // The paging procedure takes page size and index and returns page count and total
             // through two outputs.
             SqlParameter[] parameters ={
                        new SqlParameter("@SqlWhere",SqlDbType.VarChar,5000),
                        new SqlParameter("@PageSize",SqlDbType.Int), 
                        new SqlParameter("@PageIndex",SqlDbType.Int), 
                        new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,String.Empty,DataRowVersion.Default,null), 
                        new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,String.Empty,DataRowVersion.Default,null)
                               };
             parameters[0].Value = strWhere.ToString();
             // rows goes to @PageSize and page to @PageIndex; both must parse as ints.
             parameters[1].Value = Convert.ToInt32(Row["rows"].ToString());
             parameters[2].Value = Convert.ToInt32(Row["page"]);
             // Proc_Plan_KayPlanStatistics filters, pages and aggregates on the server side.
             var ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Plan_KayPlanStatistics",
                                                                                                    parameters,
                                                                                                    "RetDataSet");
             // The outputs are copied into the PageCount and Counts fields after the call.
             PageCount = Convert.ToInt32(parameters[3].Value);
             Counts = Convert.ToInt32(parameters[4].Value);
             strResult = JSONHelper.ToEasyUiGrid(ds);

             return strResult;
         }
       #endregion
         #region 批量引用
        /// <summary>
        ///月度计划执行主界面中 批量引用 中根据计划编号（PlanId）查
        ///本单位分发下来的还未执行的月度计划中 明细
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlanImplement_BatchReference(DataRow Row)
        {
            // View of plan details available for batch reference.
            string TablenName = "View_Plan_BatchReferenceList";
            // Filter text built from optional columns.
            string sql="";
            if (Row.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(Row["Name"].ToString()))
             {
                 // Name, PlanName and TypeName are substring filters.
                 sql = sql + " and Name like '%" + Row["Name"].ToString() + "%'";
             }
             if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
             {
                 sql = sql + " and PlanName like '%" + Row["PlanName"].ToString() + "%'";
             }
             if (Row.Table.Columns.Contains("TypeName") && !string.IsNullOrEmpty(Row["TypeName"].ToString()))
             {
                 sql = sql + " and TypeName like '%" + Row["TypeName"].ToString() + "%'";
             }
             if (Row.Table.Columns.Contains("ActualStartTime1") && !string.IsNullOrEmpty(Row["ActualStartTime1"].ToString()))
             {
                 // Actual time bounds are compared with the columns directly as given text.
                 sql = sql + " and ActualStartTime >= '" + Row["ActualStartTime1"].ToString() + "'";
             }
             if (Row.Table.Columns.Contains("ActualStartTime2") && !string.IsNullOrEmpty(Row["ActualStartTime2"].ToString()))
             {
                 sql = sql + " and ActualStartTime <= '" + Row["ActualStartTime2"].ToString() + "'";
             }
             if (Row.Table.Columns.Contains("ActualEndTime1") && !string.IsNullOrEmpty(Row["ActualEndTime1"].ToString()))
             {
                 sql = sql + " and ActualEndTime >= '" + Row["ActualEndTime1"].ToString() + "'";
             }
             if (Row.Table.Columns.Contains("ActualEndTime2") && !string.IsNullOrEmpty(Row["ActualEndTime2"].ToString()))
             {
                 sql = sql + " and ActualEndTime <= '" + Row["ActualEndTime2"].ToString() + "'";
             }
            // Limits to departments whose SortDepCode is returned by Fun_Plan_GetNextSortDepCode
            // for the plan; PlanId is a required column.
            sql = sql + "  and SortDepCode in (SELECT  CONVERT(VARCHAR(100),a.value)  AS SortDepCode FROM dbo.Fun_Plan_GetNextSortDepCode('" + Row["PlanId"].ToString() + "') AS a)";
            // Pages the view keyed by DetailId, ordered by SortDepCode ascending and then
            // ActualStartTime.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr,
                                             out PageCount,
                                             out Counts,
                                             sql.ToString(),
                                             Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()),
                                             "SortDepCode ASC,ActualStartTime",
                                             1,
                                             TablenName,
                                             "DetailId");

            // The paged DataSet becomes grid JSON.
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;

        }

        /// <summary>
        /// 批量保存计划执行信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SavePlanImplement_BatchReference(DataRow Row)
        {
            // Receives the procedure's out count, which is not used afterwards.
            int iTotal;
            // @ImpIds is declared without a size, so the whole id list is passed as sent.
            SqlParameter[] parameters ={
                new SqlParameter("@ImpIds",SqlDbType.VarChar),
                new SqlParameter("@PlanId",SqlDbType.VarChar,100),
                new SqlParameter("@DetailId",SqlDbType.VarChar,100),
            };
           // ImpIds, PlanId and DetailId are required columns.
           parameters[0].Value = Row["ImpIds"].ToString();
           parameters[1].Value = Row["PlanId"].ToString();
           parameters[2].Value = Row["DetailId"].ToString();
            // Runs Pro_Plan_SavePlanImplement_BatchReference on the login connection.
            new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).RunProcedure("Pro_Plan_SavePlanImplement_BatchReference",
                                                                                                       parameters,
                                                                                                       out iTotal);
            // The success text is returned whenever the procedure call does not throw.
            string result = "保存成功!";
            return result;
        }
         #endregion

    }

   

}
