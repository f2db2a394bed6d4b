/*
 * Handles the contract-management requests of one screen family: contract types, field sets, audit
 * settings, signing units, contracts and their points, fees, contract changes, point check-in and
 * rent-out, and two kinds of commission records. Operate takes the first row of the incoming table
 * and passes it to one private handler chosen by opType, then returns that handler's string
 * unchanged. List handlers build a WHERE fragment from row columns, page it through
 * BaseGetData.GetList and return grid JSON. Write handlers issue SQL or call stored procedures and
 * report through a serialized ExecResult. The only shared instance state is the PageCount and
 * Counts pair, which every GetList call overwrites.
 */
using System;
using System.Linq;
using System.Web;
using ELBELIA.Model;
using System.Text;
using System.Data;
using Newtonsoft.Json;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using ELBELIA.Model.DivfManage;
using Newtonsoft.Json.Linq;
using ELBELIA.Model.House;
using Model.SystemBase;

namespace Libraries
{
    /// <summary>
    /// Operate is the only public member and every handler is private, so all traffic arrives
    /// through the opType switch. Handlers read their inputs from the passed row and from the Bp
    /// login values, and they read nothing back from earlier calls.
    /// </summary>
    public class DiversifiedManage : PubInfo
    {
        /// <summary>
        /// Receives the page count as an out argument on each BaseGetData.GetList call. Every list
        /// handler overwrites it, and no handler here reads it back, so the value left over from
        /// one request has no effect on the next.
        /// </summary>
        int PageCount = 0;
        /// <summary>
        /// Receives the total row count from each BaseGetData.GetList call, the same way PageCount
        /// does. Like PageCount, it is only ever written here.
        /// </summary>
        int Counts = 0;
        /// <summary>
        /// 服务器操作
        /// </summary>
        /// <param name="opType">操作类型</param>
        /// <param name="data">传递数据的 DataTable结构 DataRow[0] </param>
        /// <returns></returns>
        public override string Operate(string opType, DataTable data)
        {
            // Starts empty and stays empty when opType matches no case. An unknown operation
            // therefore returns an empty string rather than an ExecResult error object.
            string json = string.Empty;
            DataRow dr = null;
            // Only the first row is used, and any further rows are ignored. This indexing sits
            // outside every try block, so a table with no rows throws IndexOutOfRangeException
            // straight to the caller of Operate.
            dr = data.Rows[0];

            // Matching is exact and case-sensitive on the opType text. Every case passes the same
            // row, so the row must carry whatever columns the chosen handler reads by name. A
            // missing column throws ArgumentException inside the handler, and most handlers turn
            // that into an ExecResult with the exception text.
            switch (opType)
            {
                case "GetContractTypeTree":       //获取合同类型tree
                    json = GetContractTypeTree(dr);
                    break;
                case "GetLisContractFieldSet":       //获取合同字段设置集
                    json = GetLisContractFieldSet(dr);
                    break;
                case "SaveContractFieldSet":       //保存合同字段设置集
                    json = SaveContractFieldSet(dr);
                    break;
                case "GetModelContractFieldSet":       //获取合同字段设置集
                    json = GetModelContractFieldSet(dr);
                    break;
                case "GetListContractFieldSetDetail":       //获取合同字段设置集明细
                    json = GetListContractFieldSetDetail(dr);
                    break;
                case "DelContractFieldSet":       //删除合同字段设置集
                    json = DelContractFieldSet(dr);
                    break;
                case "GetLisContractAdutiSet":       //获取合同审核设置
                    json = GetLisContractAdutiSet(dr);
                    break;
                case "SaveContractAdutiSet":       //保存合同审核设置
                    json = SaveContractAdutiSet(dr);
                    break;
                case "GetModelContractAdutiSet":       //获取合同审核设置
                    json = GetModelContractAdutiSet(dr);
                    break;
                case "DelContractAdutiSet":       //删除合同审核设置
                    json = DelContractAdutiSet(dr);
                    break;
                case "GetListSignUnit":       //合同签约单位设置
                    json = GetListSignUnit(dr);
                    break;
                case "SaveSignUnit":       //保存合同签约单位设置
                    json = SaveSignUnit(dr);
                    break;
                case "GetModelSignUnit":       //获取合同签约单位设置
                    json = GetModelSignUnit(dr);
                    break;
                case "DelSignUnit":       //删除合同签约单位设置
                    json = DelSignUnit(dr);
                    break;
                case "GetContractList":       //获取合同列表
                    json = GetContractList(dr);
                    break;
                case "DelContract":       //删除合同列表
                    json = DelContract(dr);
                    break;
                case "UpdateContractSignAndRegister":       //修改合同列表合同登记时间和合同签订时间
                    json = UpdateContractSignAndRegister(dr);
                    break;
                case "GetContractTypeFieldSetDetail":       //获取合同类型字段明细设置
                    json = GetContractTypeFieldSetDetail(dr);
                    break;
                // Despite the case name, this handler also returns data: it recalculates due dates
                // through a procedure and then sends back the contract's billing-setting rows.
                case "UpdateContractSettingDueDate":       //获取计费信息到期时间
                    json = UpdateContractSettingDueDate(dr);
                    break;
                case "GetContractMerchantsList":       //获取招商活动列表
                    json = GetContractMerchantsList(dr);
                    break;
                case "GetContractCustomerList":       //获取商户信息列表
                    json = GetContractCustomerList(dr);
                    break;
                case "ContractValidateMerchants":       //校验招商活动
                    json = ContractValidateMerchants(dr);
                    break;
                case "ContractGetCustomerRoomSigns":       //获取商户签约铺位
                    json = ContractGetCustomerRoomSigns(dr);
                    break;
                // Expects a PointData column holding a JSON array of points, with ContractPointID,
                // ContractPointNumber, PointBeginTime and PointEndTime on each element.
                case "ValidateContractPoint":       //验证租赁开始时间、租赁结束时间是否重复
                    json = ValidateContractPoint(dr);
                    break;
                case "ValidateContractFeesIsCreate":       //合同送审校验
                    json = ValidateContractFeesIsCreate(dr);
                    break;
                case "ValidateContractSign":       //保存合同时候，验证合同编号是否重复
                    json = ValidateContractSign(dr);
                    break;
                case "ContractFeesCalc":       //计算费用
                    json = ContractFeesCalc(dr);
                    break;
                case "ContractFeesList":       //费用列表
                    json = ContractFeesList(dr);
                    break;
                case "OtherFeesSearch":       //其他费用查询
                    json = OtherFeesSearch(dr);
                    break;
                case "ContractDeleteOneFees":       //删除单个费用
                    json = ContractDeleteOneFees(dr);
                    break;
                case "ContractDeleteFees":       //删除费用
                    json = ContractDeleteFees(dr);
                    break;
                case "ContractValidateCustomer":   // 是否存在当前合同商户
                    json = ContractValidateCustomer(dr);
                    break;
                case "ContractSettingCopy":   // 合同计费方式复制
                    json = ContractSettingCopy(dr);
                    break;
                case "ContractValidateHasFile":   // 验证合同是否传附件
                    json = ContractValidateHasFile(dr);
                    break;
                case "ContractSelPoint_GetSelected":   // 已添加对话框获取已选的点位
                    json = ContractSelPoint_GetSelected(dr);
                    break;
                case "ContractValidateContractFeesIsEqualContractTotalPrice":   // 验证合同总价 与 费用总金额是否一致
                    json = ContractValidateContractFeesIsEqualContractTotalPrice(dr);
                    break;
                case "ContractSetting_ContractSelPoint_GetNotSelected":   // 已添加对话框获取未选的点位
                    json = ContractSetting_ContractSelPoint_GetNotSelected(dr);
                    break;
                case "ValidateContractBatchSettingCorpCostItem":   // 根据条件批量修改合同对应费用类型
                    json = ValidateContractBatchSettingCorpCostItem(dr);
                    break;
                case "ContractSetting_GetContractPoint":   // 已添加对话框获取合同相关的点位
                    json = ContractSetting_GetContractPoint(dr);
                    break;
                case "ContractFeesList_History":       //历史费用列表
                    json = ContractFeesList_History(dr);
                    break;
                case "GetContractChangeList":       //获取合同变更列表
                    json = GetContractChangeList(dr);
                    break;
                // Only checks whether a change may be started. The change itself is saved
                // elsewhere, and its fees are handled through the ContractChange* cases below.
                case "ContractChangeValidate":       //合同变更建单校验
                    json = ContractChangeValidate(dr);
                    break;
                case "ContractChangeUpdateCustID":       //变更时候修改商户
                    json = ContractChangeUpdateCustID(dr);
                    break;
                case "DelContractChange":       // 删除
                    json = DelContractChange(dr);
                    break;
                case "ContractChangeFeesList":       //费用列表
                    json = ContractChangeFeesList(dr);
                    break;
                case "ContractChangeFeesCalc":       //计算费用
                    json = ContractChangeFeesCalc(dr);
                    break;
                case "ContractChangeDeleteOneFees":       //删除单个费用
                    json = ContractChangeDeleteOneFees(dr);
                    break;
                case "ContractChangeDeleteFees":       //删除费用
                    json = ContractChangeDeleteFees(dr);
                    break;
                case "ContractSplitAfterFees":       //拆分费用
                    json = ContractSplitAfterFees(dr);
                    break;
                case "ContractDeleteAfterFees":       //删除变更之后费用
                    json = ContractDeleteAfterFees(dr);
                    break;
                case "GetContractHandleList":       //获取合同操作列表
                    json = GetContractHandleList(dr);
                    break;
                // Check-in and rent-out both take a comma list of point IDs and delegate all rules
                // to procedures that report problems through an output message.
                case "ContractPointCheckIn":       //点位进场
                    json = ContractPointCheckIn(dr);
                    break;
                case "ContractPointRentOut":       //退租
                    json = ContractPointRentOut(dr);
                    break;
                case "GetContractImplementList":       //获取合同提成(实施类)列表
                    json = GetContractImplementList(dr);
                    break;
                case "ContractImplementValidate":       //合同提成(实施类)列表建单相关校验
                    json = ContractImplementValidate(dr);
                    break;
                case "GetContractImplementDetailList":       //获取合同提成(实施类)明细列表
                    json = GetContractImplementDetailList(dr);
                    break;
                case "DelContractImplement":       // 删除合同提成(实施类)
                    json = DelContractImplement(dr);
                    break;
                case "GetContractImplementDetailList_Search":       //获取合同提成(实施类)明细查询列表
                    json = GetContractImplementDetailList_Search(dr);
                    break;
                case "GetContractRoyaltyList":       //获取合同提成(提成类)列表
                    json = GetContractRoyaltyList(dr);
                    break;
                case "ContractRoyaltyValidate":       //合同提成(提成类)列表建单相关校验
                    json = ContractRoyaltyValidate(dr);
                    break;
                case "GetContractRoyaltyDetailList":       //获取合同提成(提成类)明细列表
                    json = GetContractRoyaltyDetailList(dr);
                    break;
                case "DelContractRoyalty":       // 删除合同提成(提成类)
                    json = DelContractRoyalty(dr);
                    break;
                case "ContractRoyaltyCalcReceivableGuaranteeAmount":       //根据计算，计算合同提成的应收保证金
                    json = ContractRoyaltyCalcReceivableGuaranteeAmount(dr);
                    break;
                case "ContractRoyaltyCalcReceivableRoyaltyAmount":       //根据计算，计算合同提成的应收提成
                    json = ContractRoyaltyCalcReceivableRoyaltyAmount(dr);
                    break;
                case "GetContractRoyaltyDetailList_Search":       //获取合同提成(提成类)明细查询列表
                    json = GetContractRoyaltyDetailList_Search(dr);
                    break;
                case "GetContractSearchList":       //获取多经合同查询列表
                    json = GetContractSearchList(dr);
                    break;
                case "GetContractChangeSearchList":       //获取多经合同变更查询列表
                    json = GetContractChangeSearchList(dr);
                    break;
                case "GetContractPointSearchList":       //获取多经合同点位进退场查询列表
                    json = GetContractPointSearchList(dr);
                    break;
                case "GetContractImplementSearchList":       //获取多经合同（实施类提成）查询列表
                    json = GetContractImplementSearchList(dr);
                    break;
                case "GetContractRoyaltySearchList":       //获取多经合同（提成类）查询列表
                    json = GetContractRoyaltySearchList(dr);
                    break;
                case "GetContractFeesSearchList":       //获取多经合同费用查询列表
                    json = GetContractFeesSearchList(dr);
                    break;
                
                case "GetContractWarningSearchList":       //获取多经合同报警查询列表
                    json = GetContractWarningSearchList(dr);
                    break;
                case "GetContractWarningSearchList_Implement":       //获取多经合同报警查询(实施类)列表
                    json = GetContractWarningSearchList_Implement(dr);
                    break;
                case "GetContractWarningSearchList_Royalty":       //多经合同报警查询(提成类)列表
                    json = GetContractWarningSearchList_Royalty(dr);
                    break;
                case "ContractUserList":       //获取人员
                    json = ContractUserList(dr);
                    break;
                case "ContractCommList":       //合同项目筛选列表
                    json = ContractCommList(dr);
                    break;
                case "ContractSelPoint":       //合同点位获取
                    json = ContractSelPoint(dr);
                    break;
                case "GetContractWorkFlow":       //获取合同工作流
                    json = GetContractWorkFlow(dr);
                    break;
                case "GetContractSettingList_Dialog":       //获取合同计费方式信息
                    json = GetContractSettingList_Dialog(dr);
                    break;
                case "GetCustomerDetailInformation":       //获取客户详细信息
                    json = GetCustomerDetailInformation(dr);
                    break;
                case "GetCustomerOtherContract":       //获取客户其他合同信息
                    json = GetCustomerOtherContract(dr);
                    break;
                case "DepMenuList":       //获取部门菜单
                    json = DepMenuList(dr);
                    break;
                // This case and GetDepartmentTree ignore the row entirely. The row is still read
                // above, so even these calls need a table with at least one row.
                case "GetCorpCostItem":       // 公司费用科目
                    json = GetCorpCostItem();
                    break;
                case "GetDepartmentTree":       //获取部门树
                    json = GetDepartmentTree();
                    break;
                case "ContractFeesList_ImplementAndRoyalty":       //费用列表(合并：实施类、提成类)
                    json = ContractFeesList_ImplementAndRoyalty(dr);
                    break;
            }
            // Whatever the handler produced is returned as is. Depending on the handler and the
            // outcome, that can be grid JSON, tree JSON, a serialized ExecResult, a raw exception
            // message or an empty string.
            return json;
        }
        /// <summary>
        /// 获取合同类型tree
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetContractTypeTree(System.Data.DataRow Row)
        {
            try
            {
                // The statement is assembled in two parts. The second part supplies the
                // soft-delete filter and the ordering.
                StringBuilder sb = new StringBuilder();
                sb.Append("select CtId,Sort,ParentId,TypeName,Remark,IsDelete ");
                // ISNULL(IsDelete,0)=0 counts a NULL IsDelete as not deleted. Sorting on Sort
                // ascending fixes the order in which siblings are read into the tree.
                sb.Append(" FROM Tb_CM_ContractType  WHERE ISNULL(IsDelete,0)=0 Order by Sort ASC");
                // Runs on the Bp.LoginSQLConnStr database, and only the first result table is
                // used.
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sb.ToString()).Tables[0];
                EasyUiTree easyUiTree = new EasyUiTree();
                // Builds the tree with CtId as node id, TypeName as text and ParentId as the
                // parent link. CtId and ParentId are also copied onto each node as extra
                // attributes. The tree JSON is returned bare, without an ExecResult around it.
                string otherAttrName = easyUiTree.GetTreeJsonByTable(dt, "CtId", "TypeName", "ParentId", "", "CtId,ParentId");

                return otherAttrName;
            }
            catch (System.Exception err)
            {
                // On failure the caller gets an object with msg "程序异常!" and the exception text in
                // data, instead of a tree array. The client has to tell these two shapes apart.
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();

                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 获取合同字段设置集列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetLisContractFieldSet(System.Data.DataRow dr)
        {
            try
            {
                // GetSqlParamSplicing turns the ContractTypeName column of the row into a LIKE
                // condition. The result is used as the leading part of the WHERE fragment.
                string SqlInfo = Help.GetSqlParamSplicing(dr, new string[,] {     	
                    {"ContractTypeName","like"}
                });
                // Soft-deleted field sets are always excluded, whatever filter the client sent.
                SqlInfo += "  AND ISNULL(IsDelete,0)=0 ";
                // The page and rows columns must be numeric; otherwise Convert.ToInt32 throws and
                // the catch below reports it. Results are read from the view named here, keyed by
                // ID and ordered by Sort, with 0 as the mode argument.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, SqlInfo, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "Sort", 0, "View_Tb_DivfManage_ContractFieldSetFilter", "ID");
                // The DataSet returned by GetList is turned into EasyUI grid JSON.
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 保存合同字段设置集
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string SaveContractFieldSet(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sqlText = string.Empty;
            try
            {
                // DetailResult carries the detail lines as a JSON array, and each object becomes
                // one row of dt. The same table is later sent whole as the @DetailTable parameter.
                DataTable dt = JSONHelper.JsonToDataTable(dr["DetailResult"].ToString());
                DataView dv = new DataView(dt);
                // Duplicate check: the distinct FieldSort values are counted and compared with the
                // row count. For example, three lines numbered 1, 2 and 2 give two distinct values
                // against three rows, so the save stops here and nothing is written.
                if (dv.Count != dv.ToTable(true, "FieldSort").Rows.Count)
                {
                    result.msg = "字段序号存在重复，请检查！";
                    return JsonConvert.SerializeObject(result);
                }
                // Same distinct-count test on FieldName. Both checks run before any database call,
                // so a rejected set leaves the stored data untouched.
                if (dv.Count != dv.ToTable(true, "FieldName").Rows.Count)
                {
                    result.msg = "字段名称存在重复，请检查！";
                    return JsonConvert.SerializeObject(result);
                }
                string ContractTypeIDs = dr["ContractTypeIDs"].ToString();
               
                //主表相关部分

                SqlParameter[] parameters = {
                                       new SqlParameter("@DetailTable", dt),
                                       new SqlParameter("@ID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@Remark", SqlDbType.VarChar, 3999),
                                       new SqlParameter("@ContractTypeIDs", SqlDbType.VarChar),
                                       new SqlParameter("@OpType", SqlDbType.VarChar, 50),   //操作类型（insert或者update）
                                       new SqlParameter("@UserCode", SqlDbType.VarChar, 50)    //登录人员编号          
                            };
                // Values are assigned by array index, so these positions must stay in step with
                // the order of the parameter array above.
                parameters[1].Value = dr["ID"].ToString();
                parameters[2].Value = dr["Remark"].ToString();
                parameters[3].Value = dr["ContractTypeIDs"].ToString();
                // The row's OpType decides inside the procedure whether the master row is inserted
                // or updated. This method does not branch on it.
                parameters[4].Value = dr["OpType"].ToString();          //操作类型（insert或者update）
                // The acting user always comes from Bp.LoginUserCode, never from the request row.
                parameters[5].Value = Bp.LoginUserCode;              //登录人员编号   
                DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // Master and detail lines are saved by a single procedure call, and any result set
                // it returns is not read.
                db.RunProcedure("Proc_Tb_DivfManage_ContractFieldSetSave", parameters, "ds");
                // Success means only that the procedure ran without throwing. Any refusal the
                // procedure makes without raising an error still reports true here.
                result.result = true;
            }
            catch (System.Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 获取合同字段设置集
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetModelContractFieldSet(System.Data.DataRow dr)
        {
            try
            {
                // Builds an equality filter on the row's ID column.
                string SqlInfo = Help.GetSqlParamSplicing(dr, new string[,] {     	
                    {"ID","="}
                });
                // TOP 1 limits the answer to at most one field set, and soft-deleted sets are
                // excluded.
                string sql = "SELECT TOP 1 * FROM  View_Tb_DivfManage_ContractFieldSetFilter WHERE ISNULL(IsDelete,0)=0 " + SqlInfo;
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                // Newtonsoft serializes a DataTable as an array of row objects. A found set
                // therefore comes back as a one-element array, and a missing or deleted ID comes
                // back as [].
                return JsonConvert.SerializeObject(dt);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 获取合同字段设置集明细
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetListContractFieldSetDetail(System.Data.DataRow dr)
        {
            try
            {
                // Detail lines are selected by their parent FieldSetID.
                string SqlInfo = Help.GetSqlParamSplicing(dr, new string[,] {     	
                    {"FieldSetID","="}
                });
                // Ordering by FieldSort returns the lines in the sequence that
                // SaveContractFieldSet kept free of duplicates.
                string sql = " SELECT ID,FieldSetID,FieldSort,FieldName,FieldType,FieldIsRequired,FieldRemark FROM Tb_DivfManage_ContractFieldSetDetail WHERE ISNULL(IsDelete,0)=0 " + SqlInfo + " ORDER BY FieldSort";
                DataTable ds = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                // The whole result goes out as EasyUI JSON without paging, so every line of the
                // set is returned.
                return JSONHelper.DataTableToEasyUiJson(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 删除合同字段设置集
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string DelContractFieldSet(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sqlText = "";
            try
            {
                // idList is a comma-separated list of field-set IDs.
                string idList = dr["idList"].ToString();

                // Both statements use the same @idList, which dbo.funSplitTabel splits on commas.
                // The master rows and every detail line under those masters are soft-deleted
                // together, stamped with the login user and GETDATE().
                sqlText = " UPDATE Tb_DivfManage_ContractFieldSet SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID IN(SELECT ColName FROM dbo.funSplitTabel(@idList, ',')); UPDATE Tb_DivfManage_ContractFieldSetDetail SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE FieldSetID IN(SELECT ColName FROM dbo.funSplitTabel(@idList, ','));";

                // Reports success when the returned affected count is above zero. A list that
                // matches nothing reports false.
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlText, new SqlParameter("@idList", idList)) > 0;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获取合同审核设置列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetLisContractAdutiSet(System.Data.DataRow dr)
        {
            try
            {
                // The two name columns are matched with LIKE. ChangeType, RentOutType and
                // AuditType must match exactly.
                string SqlInfo = Help.GetSqlParamSplicing(dr, new string[,] {     	
                    {"ContractTypeName","like"},
                      {"WorkFlowName","like"},
                    {"ChangeType","="},
                    {"RentOutType","="},
                    {"AuditType","="}
                });
                // Deleted audit settings are never listed.
                SqlInfo += "  AND ISNULL(IsDelete,0)=0 ";
                // Reads the table directly rather than a view, ordered by AddTime with mode 0 and
                // keyed by ID.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, SqlInfo, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "AddTime", 0, "Tb_DivfManage_ContractAuditSet", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 保存合同审核设置
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string SaveContractAdutiSet(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sqlText = string.Empty;
            try
            {
                // FillModel copies the row's columns onto a new model. Which fields that sets
                // depends on which columns the client sent.
                Tb_DivfManage_ContractAuditSet model = new Tb_DivfManage_ContractAuditSet();
                // From here on, everything the method writes comes from this model.
                AppGlobal.FillModel(dr, model);

                // Only the exact text "insert" creates a row. Any other OpType value, including an
                // empty one, takes the update branch.
                if (dr["OpType"].ToString() == "insert")
                {
                    model.AddUserId = Bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    // The new key is a Guid in its default hyphenated form. SaveSignUnit uses the
                    // 32-character "N" form instead, so keys in the two tables differ in shape.
                    model.ID = Guid.NewGuid().ToString();
                    model.IsDelete = 0;
                    // The insert stamps the creator and the time and sets IsDelete to 0, so the
                    // new row shows up in the lists at once.
                    sqlText = SqlBuilderHelper.GetInsertSql(model, "");
                }
                else
                {
                    // The update stamps only the updater and the time. The row's ID selects which
                    // record is changed.
                    model.UpdateUserId = Bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // ID is passed as the key. The fourth argument names AuditType and the
                    // creation and deletion stamps, which are the columns the insert branch sets
                    // itself.
                    sqlText = SqlBuilderHelper.GetUpdateSql(model, "", "ID", "AuditType,IsDelete,AddUserId,AddTime,DelUserId,DelTime", "");
                }
                // Succeeds when the generated statement affects at least one row. An update whose
                // ID matches nothing reports false.
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlText) > 0;
            }
            catch (System.Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 获取合同审核设置
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetModelContractAdutiSet(System.Data.DataRow dr)
        {
            try
            {
                string SqlInfo = Help.GetSqlParamSplicing(dr, new string[,] {     	
                    {"ID","="}
                });
                // Same single-row lookup as GetModelContractFieldSet, but read straight from the
                // audit-setting table.
                string sql = "SELECT TOP 1 * FROM  Tb_DivfManage_ContractAuditSet WHERE ISNULL(IsDelete,0)=0 " + SqlInfo;
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                return JsonConvert.SerializeObject(dt);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 删除合同审核设置
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string DelContractAdutiSet(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sqlText = "";
            try
            {
                string idList = dr["idList"].ToString();

                // Soft-deletes every listed audit setting in one statement. Rows that are already
                // deleted are matched again and simply re-stamped.
                sqlText = " UPDATE Tb_DivfManage_ContractAuditSet SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID IN(SELECT ColName FROM dbo.funSplitTabel(@idList, ','));";

                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlText, new SqlParameter("@idList", idList)) > 0;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获取合同签约单位设置列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetListSignUnit(System.Data.DataRow dr)
        {
            try
            {
                // This handler uses QuerySplitSql rather than GetSqlParamSplicing: UnitType is an
                // equality filter and UnitName a LIKE filter.
                string SqlInfo = Help.QuerySplitSql(dr, new string[,] {     	
                    {"UnitType","="},
                    {"UnitName","like"}
                });
                // Signing units are scoped to Bp.LoginOrganCode, so each organisation sees only
                // its own units.
                SqlInfo += "  AND ISNULL(IsDelete,0)=0 AND OrganCode='" + Bp.LoginOrganCode + "' ";
                // Ordered by UnitType then UnitName, mode 0, keyed by ID.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, SqlInfo, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "UnitType,UnitName", 0, "Tb_DivfManage_ContractSignUnitSet", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 保存合同签约单位设置
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string SaveSignUnit(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sqlText = string.Empty;
            try
            {
                Tb_DivfManage_ContractSignUnitSet model = new Tb_DivfManage_ContractSignUnitSet();
                // The same FillModel pattern as SaveContractAdutiSet: the row's columns become
                // model values.
                AppGlobal.FillModel(dr, model);

                // Exactly "insert" creates a row, and anything else updates one.
                if (dr["OpType"].ToString() == "insert")
                {
                    // Guid "N" format gives 32 hex digits with no hyphens.
                    model.ID = Guid.NewGuid().ToString("N");
                    model.AddUserId = Bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    // A new unit takes the login organisation code. That code is what
                    // GetListSignUnit later filters on, so the unit appears only for that
                    // organisation.
                    model.OrganCode = Bp.LoginOrganCode;
                    sqlText = SqlBuilderHelper.GetInsertSql(model, "");
                }
                else
                {
                    // On update, the creator stamps and the row's OrganCode are not set here.
                    model.UpdateUserId = Bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // ID is the key. OrganCode and the creation and deletion stamps are named in
                    // the fourth argument, leaving the unit in the organisation that created it.
                    sqlText = SqlBuilderHelper.GetUpdateSql(model, "", "ID", "OrganCode,AddUserId,AddTime,DelUserId,DelTime,IsDelete", "");
                }

                // True when at least one row was inserted or updated.
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlText) > 0;
            }
            catch (System.Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }


        /// <summary>
        /// 获取合同签约单位设置
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetModelSignUnit(System.Data.DataRow dr)
        {
            try
            {
                // Equality filter on ID, built with QuerySplitSql.
                string SqlInfo = Help.QuerySplitSql(dr, new string[,] {     	
                    {"ID","="}
                });
                // This query has no TOP 1, so it returns every non-deleted row that matches the
                // filter as an array.
                string sql = "SELECT * FROM  Tb_DivfManage_ContractSignUnitSet WHERE ISNULL(IsDelete,0)=0 " + SqlInfo;
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                return JsonConvert.SerializeObject(dt);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 删除合同签约单位设置
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string DelSignUnit(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sqlText = "";
            try
            {
                // Comma-separated list of signing-unit IDs.
                string idList = dr["idList"].ToString();

                // The IsDelete=0 guard means IDs that are already deleted are not touched again.
                // Deleting the same single ID twice therefore reports true the first time and
                // false the second.
                sqlText = " UPDATE Tb_DivfManage_ContractSignUnitSet SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ID IN (SELECT ColName FROM dbo.funSplitTabel(@idList, ','))";

                // The list is bound as one parameter and split inside SQL by dbo.funSplitTabel.
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlText, new SqlParameter("@idList", idList)) > 0;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }


        /// <summary>
        /// 获取合同列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractList(System.Data.DataRow dr)
        {
            try
            {
                // Contracts are always limited to the login CommID and to rows that are not
                // deleted. The filters below only narrow that set further.
                string sql = " AND ISNULL(IsDelete,0)=0 AND CommID='" + Bp.LoginCommID + "'";
                // Five text columns become LIKE conditions when the client supplies them.
                sql += Help.QuerySplitSql(dr, new string[,] {  
                    {"BuyerCustName","like"},
                    {"RoomSigns","like"},
                    {"ContractSign","like"},
                    {"ContractName","like"},
                    {"IsRentOut","like"},
                });
                // Each date filter is added only when its column exists and is non-empty. Style 23
                // in CONVERT reduces the stored value to yyyy-mm-dd text, and that text is
                // compared with the normalised input as a string.
                if (dr.Table.Columns.Contains("ContractBeginTimeBegin") && !string.IsNullOrEmpty(dr["ContractBeginTimeBegin"].ToString()))
                {
                    // Because the stored value is cut to its date, a lower bound of day D includes
                    // contracts that begin at any time on day D.
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractBeginTimeEnd") && !string.IsNullOrEmpty(dr["ContractBeginTimeEnd"].ToString()))
                {
                    // For the same reason, an upper bound of day D still includes a contract that
                    // begins late on day D, because its time of day is dropped before comparing.
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeBegin") && !string.IsNullOrEmpty(dr["ContractEndTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeEnd") && !string.IsNullOrEmpty(dr["ContractEndTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeEnd"].ToString())) + "'";
                }
                // The department filter matches exactly, and ISNULL turns a NULL department into
                // '' so such rows drop out.
                if (dr.Table.Columns.Contains("DutyDepCode")&& !string.IsNullOrEmpty(dr["DutyDepCode"].ToString()))
                {
                    sql += " AND ISNULL(DutyDepCode,'')='" + AppGlobal.ChkStr(dr["DutyDepCode"].ToString()) + "'";
                }
                if (dr.Table.Columns.Contains("DutyUserCode") && !string.IsNullOrEmpty(dr["DutyUserCode"].ToString()))
                {
                    sql += " AND ISNULL(DutyUserCode,'')='" +dr["DutyUserCode"].ToString()+"'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeBegin") && !string.IsNullOrEmpty(dr["ContractSignTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeEnd") && !string.IsNullOrEmpty(dr["ContractSignTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractChangeType") && !string.IsNullOrEmpty(dr["ContractChangeType"].ToString()))
                {
                    sql += " AND ISNULL(ContractChangeType,'')='" + dr["ContractChangeType"].ToString() + "'";
                }

                // The work-start bounds follow the same yyyy-mm-dd string comparison as the
                // contract dates above.
                if (dr.Table.Columns.Contains("WorkStartDateBegin") && !string.IsNullOrEmpty(dr["WorkStartDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateEnd") && !string.IsNullOrEmpty(dr["WorkStartDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateEnd"].ToString())) + "'";
                }
                // AuditStatus must match exactly, with a NULL status read as ''.
                if (dr.Table.Columns.Contains("AuditStatus") && !string.IsNullOrEmpty(dr["AuditStatus"].ToString()))
                {
                    sql += " AND ISNULL(AuditStatus,'')='" +  dr["AuditStatus"].ToString()+"'";
                }

                // Newest-first sorting by CommID and AddTime, with mode 1, read from the contract
                // filter view.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_DivfManage_ContractFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 删除合同列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string DelContract(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sqlText = "";
            try
            {
                // Read as a single value, whatever the column name suggests.
                string idList = dr["idList"].ToString();

                // Every statement compares its key column with @idList as one value, so the batch
                // acts on the one contract whose ID equals that value. The contract, its points,
                // file annexes, change records and change points are soft-deleted. Its settings,
                // fee details, change fee details and change settings are hard-deleted.
                sqlText = " UPDATE Tb_DivfManage_Contract SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ID in (@idList); UPDATE Tb_DivfManage_ContractPoint SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ContractID =@idList; DELETE Tb_DivfManage_ContractSetting WHERE ContractID =@idList; DELETE Tb_DivfManage_ContractFeesDetail WHERE ContractID =@idList; UPDATE Tb_DivfManage_FileAnnex SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND AttachedID =@idList; UPDATE Tb_DivfManage_ContractChange SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ContractID =@idList; DELETE Tb_DivfManage_ContractChangeFeesDetail WHERE ContractID =@idList; UPDATE Tb_DivfManage_ContractChangePoint SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ContractID =@idList; DELETE Tb_DivfManage_ContractChangeSetting WHERE ContractID =@idList;";

                // Succeeds when the batch reports more than zero affected rows. One matching
                // statement is enough for true.
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlText, new SqlParameter("@idList", idList)) > 0;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 修改合同列表合同登记时间和合同签订时间
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string UpdateContractSignAndRegister(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sqlText = "";
            try
            {
                // The model gets whatever columns the row holds. The row must include ID, because
                // that is the key used below.
                Tb_DivfManage_Contract model = new Tb_DivfManage_Contract();
                AppGlobal.FillModel(dr, model);
                // ID is the key. The last argument names the two dates and the update stamps, and
                // the stamps come from the row rather than from Bp.LoginUserCode.
                sqlText = SqlBuilderHelper.GetUpdateSql(model, "", "ID", "", "ContractSignTime,ContractRegisterTime,UpdateUserId,UpdateTime");
                // True when the contract row was updated.
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlText) > 0;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }


        /// <summary>
        ///  验证租赁开始时间、租赁结束时间是否重复
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ValidateContractPoint(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                // The contract being saved. Its own points are excluded from the conflict search,
                // so saving the contract again never clashes with itself.
                string ContractID = dr["ContractID"].ToString();
               
                string PointDataJson = dr["PointData"].ToString();
                // An exact "[]" means there are no points, and the contract passes. A non-empty
                // array that turns into zero rows skips the loop and leaves result.result unset.
                if (PointDataJson == "[]")
                {
                    result.result = true;
                    return JsonConvert.SerializeObject(result);
                }
                // One row per point the user has chosen.
                DataTable dt_PointData = JSONHelper.JsonToDataTable(PointDataJson);
                // Points are checked one at a time, in array order, and the first conflict ends
                // the check.
                foreach (DataRow pointDr in dt_PointData.Rows)
                {
                    // Only points of other contracts that are audited or under review ('已审核',
                    // '审核中') count. A clash is found when either the new begin date or the new end
                    // date falls inside an existing range, inclusive at both ends, compared as
                    // yyyy-mm-dd text. Example: existing days 1 to 30 and new days 30 to 60 clash,
                    // because 30 lies on the boundary.
                    string sql = @"SELECT t.* FROM dbo.Tb_DivfManage_ContractPoint t 
                                                    LEFT JOIN dbo.Tb_DivfManage_Contract c ON t.ContractID = c.ID
                                                    WHERE ISNULL(t.IsDelete, 0) = 0
                                                          AND ISNULL(c.IsDelete, 0) = 0
                                                          AND ISNULL(c.AuditStatus, '') IN
                                                                ('已审核', '审核中')
                                                          AND t.ContractPointID = @ContractPointID
                                                          AND t.ContractID <> @ContractID
                                                          AND(@PointBeginTime BETWEEN CONVERT(VARCHAR(100),
                                                                                                t.PointBeginTime,
                                                                                                23)
                                                                                   AND CONVERT(VARCHAR(100),
                                                                                                t.PointEndTime,
                                                                                                23)
                                                               OR @PointEndTime BETWEEN CONVERT(VARCHAR(100),
                                                                                                t.PointBeginTime,
                                                                                                23)
                                                                                   AND CONVERT(VARCHAR(100),
                                                                                                t.PointEndTime,
                                                                                                23))";
                    // The dates are bound as strings and compared against style-23 text, so they
                    // must arrive in yyyy-mm-dd form for the string comparison to order correctly.
                    DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql, new SqlParameter("@ContractPointID", pointDr["ContractPointID"].ToString()), new SqlParameter("@ContractID", ContractID),
                        new SqlParameter("@PointBeginTime", pointDr["PointBeginTime"].ToString()), new SqlParameter("@PointEndTime", pointDr["PointEndTime"].ToString())).Tables[0];
                    // A single matching row is enough to reject this point.
                    if (dt.Rows.Count > 0)
                    {
                         result.msg = "点位【"+pointDr["ContractPointNumber"].ToString() +"】的租赁开始时间、结束时间和已存在的合同存在冲突，请确认";
                         result.result = false;
                        // Stops at the first conflict. Its point number is in msg and result is
                        // false, and later points are not checked.
                        break;
                    }
                    // Set again after each point that passes, so it stays true only if the loop
                    // finishes without a break.
                    result.result = true;
                }              
            }
            catch (System.Exception err)
            {

                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }


        /// <summary>
        /// 合同送审校验：验证是否已生成合同费用
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ValidateContractFeesIsCreate(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = dr["ContractID"].ToString();
                // Only the existence of fee-detail rows for the contract is tested. Their amounts
                // are not looked at.
                string sql =@"SELECT * FROM dbo.Tb_DivfManage_ContractFeesDetail t where t.ContractID=@ContractID";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql, new SqlParameter("@ContractID", ContractID)).Tables[0];
                // No fee rows at all blocks sending the contract for review. The message asks the
                // user to calculate fees first.
                if (dt.Rows.Count == 0)
                {
                    result.msg = "存在总额固定的计费方式,请先计算费用后再送审！";
                    return JsonConvert.SerializeObject(result);
                }
                // Any fee row at all lets the contract through.
                result.result = true;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
       
        /// <summary>
        ///获取计费信息到期时间
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string UpdateContractSettingDueDate(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = dr["ContractID"].ToString();
                // The contract whose billing settings get their due dates recalculated.
                SqlParameter[] parameters = {
                                       new SqlParameter("@ContractID", SqlDbType.VarChar, 50)
                                       };
                parameters[0].Value = ContractID;
                // The recalculation runs against PubConstant.PrivateConnectionString, while the
                // select below uses Bp.LoginSQLConnStr.
                DbHelperSQLP db = new DbHelperSQLP(PubConstant.PrivateConnectionString);

                // Runs before the select, so the rows read afterwards are those the procedure has
                // just updated.
                db.RunProcedure("Proc_Tb_DivfManage_ContractSettingUpdateDueDate", parameters, "RetDataSet");

                // Returns the contract's setting rows ordered by RoomID, with their dates, prices
                // and ratios.
                string sql = "SELECT ID,ContractID,ContID,CommID,CommName,CustID,CustName,RoomID,RoomSign,PointID,PointNumber,BeginDate,EndDate,DueDate,CostID,CostName,ChargeCalculation,CalculationMethod,ContPeriod,ContPrice,ChargeNumber,GuaranteeAmount,BusinessRoyaltyRatio,ContractDelinAmountStandard,ContractDelinBeginDay,ContractDelinBeginMonth FROM View_Tb_DivfManage_ContractSettingFilter WHERE ContractID=@ContractID ORDER BY RoomID";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql, new SqlParameter("@ContractID", ContractID)).Tables[0];
                // The rows go back inside ExecResult.data as JSON text, not as a grid object.
                result.data = JSONHelper.FromDataTable(dt);
                result.result = true;
            }
            catch (System.Exception err)
            {

                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 获取合同类型字段明细设置
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetContractTypeFieldSetDetail(System.Data.DataRow Row)
        {
            try
            {
                string where = "";
                // With no ContractType column, or an empty value, the filter becomes 1=0, so the
                // query runs but returns no rows.
                if (Row.Table.Columns.Contains("ContractType")&&Row["ContractType"].ToString()!="")
                {
                    where = @" AND ContractTypeID=@ContractType";
                }
                else
                {
                    where = @" AND 1=0";
                }

                // Details come back in FieldSort order, with deleted lines excluded.
                string sqlInfo = "SELECT * FROM dbo.View_Tb_DivfManage_ContractFieldSetDetailFilter WHERE ISNULL(IsDelete,0)=0 " + where + " Order By FieldSort";

                // @ContractType is always bound, even on the 1=0 branch where the SQL does not use
                // it.
                DataTable ds = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlInfo, new SqlParameter("@ContractType", Row.Table.Columns.Contains("ContractType") ? Row["ContractType"].ToString() : "")).Tables[0];
                // Serialized as a plain array, which is [] when no type is given.
                return JsonConvert.SerializeObject(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 获取招商活动列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractMerchantsList(System.Data.DataRow dr)
        {
            try
            {
                string SqlInfo = Help.QuerySplitSql(dr, new string[,] {     	
                    {"MerchantsUnit","like"},
                    {"MerchantsName","like"} 
                });
                // Only merchant campaigns that are not deleted, audited ('已审核') and marked '否' in
                // IsBlackList are offered.
                SqlInfo += "  AND ISNULL(IsDelete,0)=0 AND ISNULL(AuditState,'')='已审核' AND  ISNULL(IsBlackList,'') = '否' ";

                // Ordered by Sort, mode 0, from the merchants view.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, SqlInfo, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "Sort", 0, "View_Tb_DivfManage_Merchants", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 校验招商活动
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractValidateMerchants(System.Data.DataRow dr)
        {
            try
            {
                // The row's ID column is the campaign ID passed to the procedure.
                string MerchantsID = dr["ID"].ToString();
                string CommID = dr["CommID"].ToString();

                SqlParameter[] parameters = {
                                       new SqlParameter("@MerchantsID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@CommID", SqlDbType.VarChar, 50)
                                       };
                parameters[0].Value = MerchantsID;
                parameters[1].Value = CommID;
                DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // The procedure decides whether the campaign is valid for this CommID. Its first
                // result table is returned as it is.
                DataTable dt = db.RunProcedure("Proc_Tb_DivfManage_ContractValidateMerchants", parameters, "dt").Tables[0];
                // Returns plain JSON rows. Callers read the verdict from whatever columns the
                // procedure provides.
                return JSONHelper.FromDataTable(dt);
            }
            catch (System.Exception err)
            {
                // On error only the bare message text is returned, with no JSON wrapper, so
                // callers see a different shape from the normal result.
                return err.Message.ToString();
            }
        }

        /// <summary>
        /// 获取客户签约铺位
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractGetCustomerRoomSigns(System.Data.DataRow dr)
        {
            try
            {

                string sqlInfo = "";
                // Without a CustID value nothing is queried.
                if (dr.Table.Columns.Contains("CustID")&&dr["CustID"].ToString()!="")
                {
                    // The condition text itself becomes the @SQLEx parameter. Leading with AND
                    // suggests the procedure appends it to a WHERE clause.
                    sqlInfo += "  AND CustID='" + AppGlobal.ChkStr(dr["CustID"].ToString()) + "' AND ISNULL(IsDelete,0)=0 ";

                    SqlParameter[] parameters = {
                                       new SqlParameter("@SQLEx", SqlDbType.VarChar)
                                       };
                    parameters[0].Value = sqlInfo;
                    DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                    // Residence records of the customer come back from the procedure's first
                    // table.
                    DataTable dt = db.RunProcedure("Proc_HSPR_CustomerLive_AllFilter", parameters, "dt").Tables[0];
                    return JSONHelper.FromDataTable(dt);

                }
                // An empty string, not empty JSON, is returned when there is no customer.
                return "";
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }


        /// <summary>
        ///  验证合同编号是否重复
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ValidateContractSign(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = dr["ContractID"].ToString();
                string ContractSign = dr["ContractSign"].ToString();
                string CommID = dr["CommID"].ToString();
                string CommName = dr["CommName"].ToString();
                // A contract number must be unique within one CommID among non-deleted contracts.
                // Excluding the contract's own ID lets an edit keep its number.
                string sql = @"SELECT * FROM dbo.Tb_DivfManage_Contract WHERE ISNULL(IsDelete,0)=0 AND ID<>@ContractID AND CommID=@CommID AND ContractSign=@ContractSign ";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql, new SqlParameter("@ContractID", ContractID), new SqlParameter("@CommID", CommID), new SqlParameter("@ContractSign", ContractSign)).Tables[0];
                // Any other contract holding the same number in the project is a clash.
                if (dt.Rows.Count > 0)
                {
                    result.msg = "合同编号【" + ContractSign + "】项目【" + CommName + "】中已存在，请确认！";                 
                }
                else
                {
                    result.result = true;
                }
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }


        /// <summary>
        /// 计算合同费用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ContractFeesCalc(System.Data.DataRow Row)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContID = Row["ContID"].ToString();
                string ContractID = Row["ContractID"].ToString();

                // Requires a saved, non-deleted contract whose ID and ContID both match. A
                // contract that has not been saved cannot have fees calculated.
                string sqlTotle = "SELECT * FROM dbo.Tb_DivfManage_Contract t WHERE ISNULL(t.IsDelete,0)=0 AND ID=@ContractID AND ContID=@ContID";

                DataTable dtTotle = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlTotle, new SqlParameter("@ContractID", ContractID), new SqlParameter("@ContID", ContID)).Tables[0];
                // No matching contract: msg is set and the calculation procedure is not called.
                if (dtTotle.Rows.Count < 1)
                {
                    result.msg = "没有有效合同，请先保存合同!";
                }
                else
                {

                    SqlParameter[] parameter = {
                                       new SqlParameter("@ContractID", SqlDbType.VarChar, 50)
                                       };
                    parameter[0].Value = ContractID;
                    // The calculation runs on PubConstant.PrivateConnectionString.
                    DbHelperSQLP db = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                    // The procedure writes the fee details itself. Nothing it returns is read
                    // here.
                    db.RunProcedure("Proc_Tb_DivfManage_Contract_Calc", parameter, "RetDataSet");
                    result.result = true;
                    result.msg = "合同计算费用成功";
                }
            }
            catch (System.Exception err)
            {
                // Calculation errors use their own message, "计算失败!", instead of the usual "程序异常!".
                result.msg = "计算失败!";
                result.data = err.ToString();

            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 费用列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ContractFeesList(System.Data.DataRow Row)
        {
            try
            {
                string ContID = Row["ContID"].ToString();
                string CommID=Row["CommID"].ToString();
                string IsMerge = Row["IsMerge"].ToString();
               
                // A contract without a ContID gets an empty string, not an empty grid.
                if (ContID == "")
                {
                    return "";
                }

                SqlParameter[] parameter = {
                                       new SqlParameter("@ContID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@IsMerge", SqlDbType.Int)

                };
                parameter[0].Value = ContID;
                // IsMerge arrives as text for an Int parameter. It must hold an integer, or the
                // command fails when run and the catch reports it.
                parameter[1].Value = IsMerge;
                DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // The procedure returns the contract's fees, merged or not according to IsMerge.
                DataTable dt = db.RunProcedure("Proc_Tb_DivfManage_ContractFeesMerge", parameter, "dt").Tables[0];

                // Every row is returned, with no paging.
                return JSONHelper.DataTableToEasyUiJson(dt);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 费用查询
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string OtherFeesSearch(System.Data.DataRow Row)
        {
            try
            {
                string CommID = Row["CommID"].ToString();
                // Only uncharged fees (IsCharge = 0) of the given project are searched.
                string where = " AND CommID ='" + AppGlobal.ChkStr(CommID) + "' AND IsCharge = 0 ";
                // Without a customer the filter becomes 1=0, so an empty grid comes back instead
                // of every fee in the project.
                if (Row.Table.Columns.Contains("CustID")&& !string.IsNullOrEmpty(Row["CustID"].ToString()))
                {
                    where += " AND CustID= '" + AppGlobal.ChkStr(Row["CustID"].ToString()) + "' ";
                }
                else
                {
                    where += " AND 1=0 ";
                }
                // Excludes fees that belong to this contract's ContID, so only the customer's
                // other fees are shown.
                if (Row.Table.Columns.Contains("ContID") && !string.IsNullOrEmpty(Row["ContID"].ToString()))
                {
                    where += " AND ISNULL(ContID,'') <> '" + Row["ContID"].ToString() + "' ";
                }
                // Paged through GetList on the fee search view, keyed by FeesID, ordered by
                // CustID, RoomID and CostID.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "CustID,RoomID,CostID", 0, "view_HSPR_Fees_SearchFilter", "FeesID");
                return JSONHelper.ToEasyUiGrid(ds);

            }
            catch (System.Exception err)
            {
                // Errors return bare message text, not an ExecResult.
                return err.Message.ToString();
            }
        }

        /// <summary>
        /// 删除一个费用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ContractDeleteOneFees(System.Data.DataRow Row)
        {
            ExecResult result = new ExecResult();
            string sqlText = "";
            try
            {
                string CommID = Row["CommID"].ToString();
                string ContID = Row["ContID"].ToString();
                string ID = Row["ID"].ToString();
                // Matching on both ContID and ID means an ID from another contract deletes
                // nothing.
                sqlText = " DELETE Tb_DivfManage_ContractFeesDetail WHERE  ContID=@ContID AND ID =@ID";

                // This is a hard delete. True when a row was removed.
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlText, new SqlParameter("@ContID", ContID), new SqlParameter("@ID", ID)) > 0;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 删除费用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ContractDeleteFees(System.Data.DataRow Row)
        {
            ExecResult result = new ExecResult();
            string sqlText = "";
            try
            {
                string CommID = Row["CommID"].ToString();
                string ContID = Row["ContID"].ToString();


                // Removes every fee detail of the contract in one statement, for example before
                // the fees are calculated again.
                sqlText = " DELETE Tb_DivfManage_ContractFeesDetail WHERE ContID =@ContID";

                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlText, new SqlParameter("@ContID", ContID)) > 0;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        ///  是否存在当前合同商户
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractValidateCustomer(DataRow dr)
        {
            try
            {
                // The customer ID arrives in the row's ID column.
                string CustID = dr["ID"].ToString();
                string CommID = dr["CommID"].ToString();

                SqlParameter[] parameters = {
                                       new SqlParameter("@CustomerID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@CommID", SqlDbType.VarChar, 50)
                                       };
                parameters[0].Value = CustID;
                parameters[1].Value = CommID;
                DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // The procedure decides whether the customer already has a contract in the
                // project. Its first table is returned as JSON.
                DataTable dt = db.RunProcedure("Proc_Tb_DivfManage_ContractValidateCustomer", parameters, "dt").Tables[0];
                return JSONHelper.FromDataTable(dt);
            }
            catch (System.Exception err)
            {
                return err.Message.ToString();
            }
        }


        /// <summary>
        /// 验证合同是否传附件
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractValidateHasFile(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = dr["ContractID"].ToString();
               
                // Attachments are linked through AttachedID equal to the contract ID, and deleted
                // attachments do not count.
                string sql = @"SELECT * FROM dbo.Tb_DivfManage_FileAnnex t where t.AttachedID=@ContractID AND ISNULL(t.IsDelete,0)=0 ";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql, new SqlParameter("@ContractID", ContractID)).Tables[0];
                // With no live attachment, sending for review is refused.
                if (dt.Rows.Count == 0)
                {
                    result.msg = "合同附件必传，请上传合同附件后再送审！";
                    return JsonConvert.SerializeObject(result);
                }
                result.result = true;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }


        /// <summary>
        /// 合同计费方式复制
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractSettingCopy(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = dr["ContractID"].ToString();
                string CommID = dr["CommID"].ToString();
                string CustID = dr["CustID"].ToString();
                // CommIDs is an unbounded varchar, so it can carry a list of target projects.
                string CommIDs = dr["CommIDs"].ToString();
                SqlParameter[] parameters = {
                                       new SqlParameter("@ContractID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@CommID", SqlDbType.VarChar, 50),
                                        new SqlParameter("@CustID", SqlDbType.VarChar, 50),
                                         new SqlParameter("@CommIDs", SqlDbType.VarChar)
                                       };
                parameters[0].Value = ContractID;
                parameters[1].Value = CommID;
                parameters[2].Value = CustID;
                parameters[3].Value = CommIDs;
                DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // The copying is done inside the procedure. The method only reads what the
                // procedure reports back.
                DataTable dt = db.RunProcedure("Proc_Tb_DivfManage_ContractSettingCopy", parameters, "dt").Tables[0];
                // An empty result leaves result.result unset and data empty.
                if (dt.Rows.Count > 0)
                {
                    // Returns the AllNewCustIDList text from the first row only.
                    result.data = dt.Rows[0]["AllNewCustIDList"].ToString();
                    result.result = true;
                }
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }


        /// <summary>
        /// 验证合同总额 + 合同保证金 = 费用之和
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractValidateContractFeesIsEqualContractTotalPrice(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = dr["ContractID"].ToString();
                // The caller passes the expected total, contract amount plus deposit, already
                // added together. No addition happens here.
                string ContractTotalPrice = dr["ContractTotalPrice"].ToString();
                // Sums DueAmount over the contract's non-deleted fee details, with NULL amounts
                // counted as 0.00.
                string sql = @"SELECT SUM(ISNULL(DueAmount,0.00)) as DueAmount FROM dbo.Tb_DivfManage_ContractFeesDetail t where t.ContractID=@ContractID AND ISNULL(t.IsDelete,0)=0 ";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql, new SqlParameter("@ContractID", ContractID)).Tables[0];
                if (dt.Rows.Count == 0)
                {
                    result.msg = "未生成合同费用，请确认！";
                    return JsonConvert.SerializeObject(result);
                }
                //判断合同总额+合同保证金 = 费用总额
                if (Convert.ToDecimal(ContractTotalPrice)!= Convert.ToDecimal(dt.Rows[0][0].ToString()))
                {
                    // Reached when the two decimals differ. Decimal equality ignores trailing
                    // zeros, so 10000 and 10000.00 count as equal, while 10000.00 against 9999.99
                    // lands here.
                    result.msg = "合同总额+合同保证金≠合同费用明细金额之和，请确认！";
                    return JsonConvert.SerializeObject(result);                   
                }
                
                result.result = true;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }


        /// <summary>
        /// 已添加对话框获取已选的点位
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractSelPoint_GetSelected(System.Data.DataRow dr)
        {
            try
            {
                // The WHERE fragment is assembled from the comma list of points already chosen.
                string where = "";
                // With no chosen IDs the fragment becomes 1=0, so the dialog's selected list comes
                // back empty rather than full.
                if (dr.Table.Columns.Contains("PointIDs") && dr["PointIDs"].ToString() != "")
                {
                    where += " AND ID IN (SELECT ColName FROM dbo.funSplitTabel ('" + AppGlobal.ChkStr(dr["PointIDs"].ToString()) + "', ','))";
                }
                else
                {
                    where += " AND 1=0";
                }

                where += " AND ISNULL(IsDelete,0)=0 AND ISNULL(IsDisable,'')='否' ";
                // Page 1 with 999999 rows effectively returns every selected point in one page.
                // Disabled and deleted points are left out.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, where, 1, 999999, "Sort", 0, "View_Tb_DivfManage_Point", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 已添加对话框获取未选的点位
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractSetting_ContractSelPoint_GetNotSelected(System.Data.DataRow dr)
        {
            try
            {
                // The dialog's filter fields become conditions. The num>= and num<= entries act as
                // lower and upper bounds on area and on each size.
                string SqlInfo = Help.GetSqlParamSplicing(dr, new string[,] {     	
                    {"Number","like"},
                        { "Name","like" },
                        { "Type","=" },
                        { "CategoryID","=" },                                                 
                        { "CommName","like" },
                        {"Sort","="},
                        { "RegionID","=" },
                        { "Position","like" },
                        {"StoreyLayer","like"},
                        {"StartArea","num>="},
                        { "EndArea","num<=" },
                        {"StartSizeLength","num>="},
                        { "EndSizeLength","num<=" },
                        {"StartSizeWidth","num>="},
                        { "EndSizeWidth","num<=" },
                        {"StartSizeHeight","num>="},
                        { "EndSizeHeight","num<=" },
                        { "IsInstall","=" },
                        { "TradePlanID","=" },
                        {"CalculateCostUnit","="},
                        { "Price","num="},
                        {"PriceUnit","="}
                });

                // HidCommID limits candidates to a comma list of projects.
                if (dr.Table.Columns.Contains("HidCommID") && dr["HidCommID"].ToString() != "")
                {
                    SqlInfo += string.Format(" AND CommID IN (SELECT ColName FROM dbo.funSplitTabel ('{0}', ','))", AppGlobal.ChkStr(dr["HidCommID"].ToString()));
                }

                // AllPointIDs is the pool the dialog may draw from. Without it the result is
                // empty.
                if (dr.Table.Columns.Contains("AllPointIDs") && dr["AllPointIDs"].ToString() != "")
                {
                    SqlInfo += string.Format(" AND ID IN (SELECT ColName FROM dbo.funSplitTabel ('{0}', ','))", AppGlobal.ChkStr(dr["AllPointIDs"].ToString()));
                }
                else
                {
                    SqlInfo += " AND 1=0 ";
                }

                // Removes the already chosen IDs from that pool. With AllPointIDs "P1,P2,P3" and
                // PointIDs "P2", only P1 and P3 are returned.
                if (dr.Table.Columns.Contains("PointIDs") && dr["PointIDs"].ToString() != "")
                {
                    SqlInfo += string.Format(" AND ID NOT IN (SELECT ColName FROM dbo.funSplitTabel ('{0}', ','))", AppGlobal.ChkStr(dr["PointIDs"].ToString()));
                }
                
                // Deleted points and points whose IsDisable is not '否' never appear.
                SqlInfo += " AND ISNULL(IsDelete,0)=0 AND ISNULL(IsDisable,'')='否' ";

                // Every candidate is returned in one page, ordered by Sort.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, SqlInfo, 1, 999999, "Sort", 0, "View_Tb_DivfManage_Point", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        ///  根据条件批量修改合同对应费用类型
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ValidateContractBatchSettingCorpCostItem(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string CommID = dr["CommID"].ToString();
                string CorpCostID = dr["CorpCostID"].ToString();
                string CorpCostName = dr["CorpCostName"].ToString();
                string CustID = dr["CustID"].ToString();
                string ContractCommID = dr["ContractCommID"].ToString();

                // CommID is unbounded, while ContractCommID is limited to 100 characters.
                SqlParameter[] parameters = {
                                       new SqlParameter("@CommID", SqlDbType.VarChar),
                                       new SqlParameter("@CorpCostID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@CorpCostName", SqlDbType.VarChar, 500),
                                       new SqlParameter("@CustID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@ContractCommID", SqlDbType.VarChar, 100)
                                       };
                parameters[0].Value = CommID;
                parameters[1].Value = CorpCostID;
                parameters[2].Value = CorpCostName;
                parameters[3].Value = CustID;
                parameters[4].Value = ContractCommID;
                DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // The procedure checks the batch change of cost item and reports either an error
                // column or the affected data.
                DataTable dt = db.RunProcedure("Proc_Tb_DivfManage_ValidateBatchCorpCostItem", parameters, "dt").Tables[0];
                // An empty result leaves result.result unset with no message.
                if (dt.Rows.Count > 0)
                {
                    // The presence of an ErrorMessage column, whatever its value, marks the call
                    // as refused. The first row's text becomes the message.
                    if (dt.Columns.Contains("ErrorMessage"))
                    {
                        result.msg = dt.Rows[0]["ErrorMessage"].ToString();
                        return JsonConvert.SerializeObject(result);
                    }
                    else
                    {
                        // Without that column, the rows are returned as JSON in data.
                        result.result = true;
                        result.data = JSONHelper.FromDataTable(dt);
                    }
                }
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 已添加对话框获取合同相关的点位
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractSetting_GetContractPoint(System.Data.DataRow dr)
        {
            try
            {
                string SqlInfo = Help.GetSqlParamSplicing(dr, new string[,] {     	
                    {"Number","like"},
                        { "Name","like" },
                        { "Type","=" },
                        { "CategoryID","=" },                                                 
                        { "CommName","like" },
                        {"Sort","="},
                        { "RegionID","=" },
                        { "Position","like" },
                        {"StoreyLayer","like"},
                        {"StartArea","num>="},
                        { "EndArea","num<=" },
                        {"StartSizeLength","num>="},
                        { "EndSizeLength","num<=" },
                        {"StartSizeWidth","num>="},
                        { "EndSizeWidth","num<=" },
                        {"StartSizeHeight","num>="},
                        { "EndSizeHeight","num<=" },
                        { "IsInstall","=" },
                        { "TradePlanID","=" },
                        {"CalculateCostUnit","="},
                        { "Price","num="},
                        {"PriceUnit","="}
                });

                // Same optional project restriction as the not-selected dialog.
                if (dr.Table.Columns.Contains("HidCommID") && dr["HidCommID"].ToString() != "")
                {
                    SqlInfo += string.Format(" AND CommID IN (SELECT ColName FROM dbo.funSplitTabel ('{0}', ','))", AppGlobal.ChkStr(dr["HidCommID"].ToString()));
                }

                // Unlike the not-selected dialog, this returns exactly the listed points.
                if (dr.Table.Columns.Contains("PointIDs") && dr["PointIDs"].ToString() != "")
                {
                    SqlInfo += string.Format(" AND ID  IN (SELECT ColName FROM dbo.funSplitTabel ('{0}', ','))", AppGlobal.ChkStr(dr["PointIDs"].ToString()));
                }
                else
                {
                    // Without PointIDs, the empty result makes the contract show no points.
                    SqlInfo += " AND 1=0 ";
                }

                SqlInfo += " AND ISNULL(IsDelete,0)=0 AND ISNULL(IsDisable,'')='否' ";

                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, SqlInfo, 1, 999999, "Sort", 0, "View_Tb_DivfManage_Point", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 历史费用列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ContractFeesList_History(System.Data.DataRow Row)
        {
            try
            {
                string HistoryID = Row["HistoryID"].ToString();
                string IsMerge = Row["IsMerge"].ToString();
                // Without a HistoryID an empty string is returned, mirroring ContractFeesList.
                if (HistoryID == "")
                {
                    return "";
                }
                SqlParameter[] parameter = {
                                       new SqlParameter("@HistoryID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@IsMerge", SqlDbType.Int)
                };
                parameter[0].Value = HistoryID;
                parameter[1].Value = IsMerge;
                DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // Fees of the given history snapshot, merged according to IsMerge.
                DataTable dt = db.RunProcedure("Proc_Tb_DivfManage_ContractFeesMerge_History", parameter, "dt").Tables[0];
                return JSONHelper.DataTableToEasyUiJson(dt);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        
        /// <summary>
        /// 获取合同变更列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractChangeList(System.Data.DataRow dr)
        {
            try
            {
                // No login CommID scope is applied here. The project comes only from the row's
                // CommID filter.
                string sql =" AND ISNULL(IsDelete,0)=0";
                sql += Help.QuerySplitSql(dr, new string[,] {                   
                    {"CommID","="},     
                    {"ContractID","="},
                });
                // The contract's change records, newest first by CommID and AddTime with mode 1.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_DivfManage_ContractChangeFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 合同变更建单校验
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractChangeValidate(System.Data.DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = dr["ContractID"].ToString();

                
                // Any change that is neither audited ('已审核') nor rejected ('审核不通过') counts as in
                // progress, and a NULL status is read as ''.
                string sql = "SELECT * FROM Tb_DivfManage_ContractChange WHERE ISNULL(IsDelete,0)=0 AND ContractID=@ContractID AND ISNULL(AuditStatus,'') not in('已审核','审核不通过') ";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql, new SqlParameter("@ContractID", ContractID)).Tables[0];

                // An existing in-progress change blocks a new one, so each contract has at most
                // one pending change. DelContractChange relies on this when it clears change data
                // for the whole contract.
                if (dt.Rows.Count > 0)
                {
                    result.msg = "只允许同时存在一条正在变更的数据";
                    return JsonConvert.SerializeObject(result);
                }

                 // A contract that has been ended ('终止') or rented out ('是') cannot be changed.
                 sql = "SELECT * FROM Tb_DivfManage_Contract WHERE ISNULL(IsDelete,0)=0 AND ID=@ContractID AND (ISNULL(ContractChangeType,'')='终止' OR ISNULL(IsRentOut,'')='是' )";
                DataTable dtTermination = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql, new SqlParameter("@ContractID", ContractID)).Tables[0];

                // Either of those states refuses the change.
                if (dtTermination.Rows.Count > 0)
                {
                    result.msg = "合同已终止/已退租，不允许操作";
                    return JsonConvert.SerializeObject(result);
                }

                result.result = true;
               
            }
            catch (System.Exception err)
            {
                // Errors put only the exception message into msg, leaving data empty.
                result.msg = err.Message.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 合同变更修改商户
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractChangeUpdateCustID(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = dr["ContractID"].ToString();
                string NewCustID = dr["NewCustID"].ToString();
                string OldCustID = dr["OldCustID"].ToString();
                SqlParameter[] parameters = {
                                       new SqlParameter("@ContractID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@NewCustID", SqlDbType.VarChar, 50),
                                        new SqlParameter("@OldCustID", SqlDbType.VarChar, 50)                                      
                                       };
                parameters[0].Value = ContractID;
                parameters[1].Value = NewCustID;
                parameters[2].Value = OldCustID;
                // The customer swap runs on PubConstant.PrivateConnectionString and receives both
                // the old and the new customer.
                DbHelperSQLP db = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                // Whatever the procedure returns is sent back as JSON in data.
                DataTable dt = db.RunProcedure("Proc_Tb_DivfManage_ContractChangeUpdateCustID", parameters, "RetDataSet").Tables[0];
                result.data = JSONHelper.FromDataTable(dt);
                result.result = true;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 删除合同变更
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string DelContractChange(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sqlText = "";
            try
            {
                string idList = dr["idList"].ToString();
                string ContractID = dr["ContractID"].ToString();
                // Only the change row with ID equal to @idList is soft-deleted. Change fee
                // details, change points and change settings are hard-deleted for the whole
                // ContractID, which is safe only while a single pending change exists per
                // contract.
                sqlText = " UPDATE Tb_DivfManage_ContractChange SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ID =@idList; DELETE Tb_DivfManage_ContractChangeFeesDetail WHERE ContractID =@ContractID; DELETE Tb_DivfManage_ContractChangePoint  WHERE ISNULL(IsDelete,0)=0 AND ContractID =@ContractID; DELETE Tb_DivfManage_ContractChangeSetting WHERE  ContractID =@ContractID;";

                // True when any statement in the batch reported affected rows.
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlText, new SqlParameter("@idList", idList), new SqlParameter("@ContractID", ContractID)) > 0;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 费用列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ContractChangeFeesList(System.Data.DataRow Row)
        {
            try
            {
                string ContID = Row["ContID"].ToString();
                string CommID = Row["CommID"].ToString();
                string IsMerge = Row["IsMerge"].ToString();
                string AuditStatus = Row["AuditStatus"].ToString();
                
                // No ContID gives an empty string.
                if (ContID == "")
                {
                    return "";
                }

                SqlParameter[] parameter = {
                                       new SqlParameter("@ContID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@IsMerge", SqlDbType.Int),
                                       new SqlParameter("@AuditStatus", SqlDbType.VarChar, 50)
                                       };
                parameter[0].Value = ContID;
                parameter[1].Value = IsMerge;
                parameter[2].Value = AuditStatus;
                DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // AuditStatus is passed through so the procedure can choose which fee rows to
                // merge for this state of the change.
                DataTable dt = db.RunProcedure("Proc_Tb_DivfManage_ContractFeesMerge_Change", parameter, "dt").Tables[0];
                return JSONHelper.DataTableToEasyUiJson(dt);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 计算合同变更费用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ContractChangeFeesCalc(System.Data.DataRow Row)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContID = Row["ContID"].ToString();
                string ContractID = Row["ContractID"].ToString();
                string ID = Row["ID"].ToString();
                // The change record must exist and not be deleted before its fees can be
                // calculated.
                string sqlTotle = "SELECT * FROM Tb_DivfManage_ContractChange t WHERE ISNULL(t.IsDelete,0)=0 AND ID=@ID";

                DataTable dtTotle = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlTotle, new SqlParameter("@ID", ID)).Tables[0];
                // No change record: the calculation is not run.
                if (dtTotle.Rows.Count < 1)
                {
                    result.msg = "没有有效合同变更，请先保存合同变更!";
                }
                else
                {

                    // ContID is bound as BigInt here but as VarChar in ContractFeesList, so its
                    // text must parse as a 64-bit integer.
                    SqlParameter[] parameter = {
                                       new SqlParameter("@ID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@ContractID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@ContID", SqlDbType.BigInt)
                                       
                                       };
                    parameter[0].Value = ID;
                    parameter[1].Value = ContractID;
                    parameter[2].Value = ContID;
                    // The calculation runs on PubConstant.PrivateConnectionString.
                    DbHelperSQLP db = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                    db.RunProcedure("Proc_Tb_DivfManage_ContractChange_Calc", parameter, "RetDataSet");

                    result.result = true;
                    result.msg = "合同变更计算费用成功";
                }
            }
            catch (System.Exception err)
            {
                result.msg = "计算失败!";
                result.data = err.ToString();

            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 合同变更删除一个费用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ContractChangeDeleteOneFees(System.Data.DataRow Row)
        {
            ExecResult result = new ExecResult();
            string sqlText = "";
            try
            {
                string CommID = Row["CommID"].ToString();
                string ContID = Row["ContID"].ToString();
                string ID = Row["ID"].ToString();
                // Two statements in one batch. The first removes the fee from the contract's fee
                // details. The second removes the matching change fee, whose FeesID is converted
                // to text so it can be compared with the string ID.
                sqlText = " DELETE Tb_DivfManage_ContractFeesDetail WHERE ContID=@ContID AND ID =@ID DELETE Tb_DivfManage_ContractChangeFeesDetail WHERE ContID=@ContID AND CONVERT(varchar(100),FeesID) =@ID";

                // True when either delete removed a row.
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlText, new SqlParameter("@ContID", ContID), new SqlParameter("@ID", ID)) > 0;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }


        /// <summary>
        /// 合同变更删除费用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ContractChangeDeleteFees(System.Data.DataRow Row)
        {
            ExecResult result = new ExecResult();
            string sqlText = "";
            try
            {
                string CommID = Row["CommID"].ToString();
                string ContID = Row["ContID"].ToString();
                // The list is read from the IdList column.
                string IDList = Row["IdList"].ToString();
                // Same pair of deletes as ContractChangeDeleteOneFees, applied to every ID in the
                // comma list.
                sqlText = " DELETE Tb_DivfManage_ContractFeesDetail WHERE ContID=@ContID AND ID IN (SELECT ColName FROM dbo.funSplitTabel(@IDList, ',')) DELETE Tb_DivfManage_ContractChangeFeesDetail WHERE ContID=@ContID AND CONVERT(varchar(100),FeesID) IN (SELECT ColName FROM dbo.funSplitTabel(@IDList, ','))";

                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlText, new SqlParameter("@ContID", ContID), new SqlParameter("@IDList", IDList)) > 0;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 合同变更拆分费用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ContractSplitAfterFees(System.Data.DataRow Row)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = Row["ContractID"].ToString();
                string ContID = Row["ContID"].ToString();
                string CommID = Row["CommID"].ToString();

                SqlParameter[] parameter = {
                                       new SqlParameter("@ContractID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@ContID", SqlDbType.BigInt),
                                       new SqlParameter("@UserCode", SqlDbType.VarChar, 50)  
                                       };
                parameter[0].Value = ContractID;
                parameter[1].Value = ContID;
                // The login user is recorded by the split procedure.
                parameter[2].Value = Bp.LoginUserCode;
                // Unlike the calculation and delete procedures, the split runs on
                // Bp.LoginSQLConnStr.
                DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // The fees are split inside the procedure. Success is reported once it returns
                // without throwing.
                db.RunProcedure("Proc_Tb_DivfManage_Contract_FeesSplit", parameter, "RetDataSet");
                result.result = true;

            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 合同变更删除拆分之后的费用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ContractDeleteAfterFees(System.Data.DataRow Row)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = Row["ContractID"].ToString();
                string ContID = Row["ContID"].ToString();

                SqlParameter[] parameter = {
                                       new SqlParameter("@ContractID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@ContID", SqlDbType.BigInt),
                                       new SqlParameter("@UserCode", SqlDbType.VarChar, 50)  
                                       };
                parameter[0].Value = ContractID;
                parameter[1].Value = ContID;
                parameter[2].Value = Bp.LoginUserCode;
                // The counterpart of the split. It runs on PubConstant.PrivateConnectionString
                // with the same three inputs.
                DbHelperSQLP db = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                db.RunProcedure("Proc_Tb_DivfManage_Contract_FeesDel", parameter, "RetDataSet");
                result.result = true;

            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获取合同操作列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractHandleList(System.Data.DataRow dr)
        {
            try
            {
                // Operations are limited to the login CommID and to points that are not deleted.
                string sql = " AND ISNULL(IsDelete,0)=0 AND CommID='" + Bp.LoginCommID + "'";
                // Text filters on contract, point and handling-user columns.
                sql += Help.QuerySplitSql(dr, new string[,] {  
                    {"BuyerCustName","like"},
                    {"RoomSigns","like"},
                    {"ContractSign","like"},
                    {"ContractName","like"},
                    {"ContractPointNumber","like"},
                    {"ContractPointName","like"},
                    {"InUserName","like"},
                    {"OutUserName","like"},
                });
                
                // Point, rent-free, in and out dates all use the same inclusive yyyy-mm-dd
                // comparison as GetContractList.
                if (dr.Table.Columns.Contains("PointBeginTimeBegin") && !string.IsNullOrEmpty(dr["PointBeginTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),PointBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["PointBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("PointBeginTimeEnd") && !string.IsNullOrEmpty(dr["PointBeginTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),PointBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["PointBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("PointEndTimeBegin") && !string.IsNullOrEmpty(dr["PointEndTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),PointEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["PointEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("PointEndTimeEnd") && !string.IsNullOrEmpty(dr["PointEndTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),PointEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["PointEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("RentFreeEndTimeBegin") && !string.IsNullOrEmpty(dr["RentFreeEndTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),RentFreeEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["RentFreeEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("RentFreeEndTimeEnd") && !string.IsNullOrEmpty(dr["RentFreeEndTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),RentFreeEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["RentFreeEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("InTimeBegin") && !string.IsNullOrEmpty(dr["InTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),InTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["InTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("InTimeEnd") && !string.IsNullOrEmpty(dr["InTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),InTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["InTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("OutTimeBegin") && !string.IsNullOrEmpty(dr["OutTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),OutTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["OutTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("OutTimeEnd") && !string.IsNullOrEmpty(dr["OutTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),OutTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["OutTimeEnd"].ToString())) + "'";
                }

                //操作状态(已退场，已进场，待进场，待退场)
                string State = dr["State"].ToString();
                // order and mode stay empty and 0 for a State value not listed below, and then no
                // state condition is added either.
                string order = "";
                int mode = 0;
                // State sorts points by InTime, OutTime and PointEndTime. Example: a point with an
                // InTime, no OutTime and a PointEndTime already passed is "WaitExist".
                switch (State)
                {
                    // Not yet entered: both InTime and OutTime are missing, and the points come
                    // out by PointBeginTime.
                    case "Wait":           //待进场
                        order = " PointBeginTime";
                        sql += " AND ISNULL(InTime,'')='' AND ISNULL(OutTime,'')=''";
                        break;
                    // Entered and still within term: InTime is set, OutTime is missing and
                    // PointEndTime is later than now.
                    case "Complete":         //已进场
                        order = " BuyerCustID ASC,RoomID";
                        sql += " AND ISNULL(InTime,'')<> '' AND ISNULL(OutTime,'')='' AND PointEndTime>GETDATE() ";
                        break;
                    // Entered, with the term over (PointEndTime at or before now) but no OutTime
                    // yet. These are ordered by PointEndTime.
                    case "WaitExist":      //待退场
                        order = " PointEndTime";
                        sql += " AND ISNULL(InTime,'')<> '' AND ISNULL(OutTime,'')='' AND PointEndTime<=GETDATE() ";
                        break;
                    // Both times are present. This is the one state that passes mode 1 along with
                    // the OutTime ordering.
                    case "CompleteExist":         //已退场
                        order = " OutTime";
                        mode = 1;
                        sql += " AND ISNULL(InTime,'')<> '' AND ISNULL(OutTime,'')<>'' ";
                        break;
                }
                
                // This list reads through the connection from Bp.GetBurstConnection for the login
                // CommID, not through Bp.LoginSQLConnStr.
                string ConnectionString=Bp.GetBurstConnection(Bp.LoginCommID, "CHARGE", "Main");
                // order and mode come from the State switch above.
                DataSet ds = BaseGetData.GetList(ConnectionString, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), order, mode, "View_Tb_DivfManage_ContractHandleFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 点位进场
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractPointCheckIn(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractPoindIDs = dr["ContractPoindIDs"].ToString();
                string InTime = dr["InTime"].ToString();
                // @ErrorMessage is an output parameter of 500 characters that the procedure fills
                // when it refuses the check-in.
                SqlParameter[] parameters = {
                                       new SqlParameter("@ContractPoindIDs", SqlDbType.VarChar),
                                       new SqlParameter("@InTime", SqlDbType.DateTime),
                                       new SqlParameter("@UserCode", SqlDbType.VarChar, 50),   
                                       new SqlParameter("@ErrorMessage", SqlDbType.VarChar, 500, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)                                        
                                       };
                parameters[0].Value = ContractPoindIDs;
                parameters[1].Value = InTime;
                parameters[2].Value = Bp.LoginUserCode;
                DbHelperSQLP db = new DbHelperSQLP(PubConstant.PrivateConnectionString);

                // The procedure does both the validation and the check-in. The result set is not
                // read.
                db.RunProcedure("Proc_Tb_DivfManage_ContractPointCheckIn_FirstValidate", parameters, "RetDataSet");
                // Read after the call, by index 3. A NULL output converts to '' and counts as
                // success.
                string errMsg = parameters[3].Value.ToString();
                // Any non-empty text refuses the check-in and is shown to the user as it is.
                if (errMsg != "")
                {
                    result.msg = errMsg;
                }
                else
                {
                    result.result = true;
                  
                }
            }
            catch (System.Exception err)
            {

                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        ///点位退场
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractPointRentOut(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractPoindIDs = dr["ContractPoindIDs"].ToString();
                string OutTime = dr["OutTime"].ToString();
                string OutReason = dr["OutReason"].ToString();
                // Same output-message pattern as check-in, with the reason added as a
                // 3999-character input.
                SqlParameter[] parameters = {
                                       new SqlParameter("@ContractPoindIDs", SqlDbType.VarChar),
                                       new SqlParameter("@OutTime", SqlDbType.DateTime),
                                       new SqlParameter("@UserCode", SqlDbType.VarChar, 50),   
                                       new SqlParameter("@OutReason", SqlDbType.VarChar, 3999),  
                                       new SqlParameter("@ErrorMessage", SqlDbType.VarChar, 500, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)                                        
                                       };
                parameters[0].Value = ContractPoindIDs;
                parameters[1].Value = OutTime;
                parameters[2].Value = Bp.LoginUserCode;
                parameters[3].Value = OutReason;
                DbHelperSQLP db = new DbHelperSQLP(PubConstant.PrivateConnectionString);

                // Validates and records the rent-out for the comma list of contract points.
                db.RunProcedure("Proc_Tb_DivfManage_ContractPointRentOut_FirstValidate", parameters, "RetDataSet");
                // The output message sits at index 4 here, because OutReason comes before it in
                // the array.
                string errMsg = parameters[4].Value.ToString();
                if (errMsg != "")
                {
                    result.msg = errMsg;
                }
                else
                {
                    result.result = true;

                }
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获取合同提成(实施类)列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractImplementList(System.Data.DataRow dr)
        {
            try
            {
                // Only audited, non-deleted contracts can receive implementation commissions.
                string sql = " AND ISNULL(IsDelete,0)=0 AND ISNULL(AuditStatus,'')='已审核' ";
                sql += Help.QuerySplitSql(dr, new string[,] {  
                    {"BuyerCustName","like"},
                    {"RoomSigns","like"},
                    {"ContractSign","like"},
                    {"ContractName","like"},
                    {"IsRentOut","like"},
                });
                if (dr.Table.Columns.Contains("ContractBeginTimeBegin") && !string.IsNullOrEmpty(dr["ContractBeginTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractBeginTimeEnd") && !string.IsNullOrEmpty(dr["ContractBeginTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeBegin") && !string.IsNullOrEmpty(dr["ContractEndTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeEnd") && !string.IsNullOrEmpty(dr["ContractEndTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("DutyDepCode") && !string.IsNullOrEmpty(dr["DutyDepCode"].ToString()))
                {
                    sql += " AND ISNULL(DutyDepCode,'')='" + AppGlobal.ChkStr(dr["DutyDepCode"].ToString()) + "'";
                }
                if (dr.Table.Columns.Contains("DutyUserCode") && !string.IsNullOrEmpty(dr["DutyUserCode"].ToString()))
                {
                    sql += " AND ISNULL(DutyUserCode,'')='" + dr["DutyUserCode"].ToString() + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeBegin") && !string.IsNullOrEmpty(dr["ContractSignTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeEnd") && !string.IsNullOrEmpty(dr["ContractSignTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractChangeType") && !string.IsNullOrEmpty(dr["ContractChangeType"].ToString()))
                {
                    sql += " AND ISNULL(ContractChangeType,'')='" + dr["ContractChangeType"].ToString() + "'";
                }

                if (dr.Table.Columns.Contains("WorkStartDateBegin") && !string.IsNullOrEmpty(dr["WorkStartDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateEnd") && !string.IsNullOrEmpty(dr["WorkStartDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateEnd"].ToString())) + "'";
                }
                // Also requires at least one billing setting in the login project with
                // ChargeCalculation '2'. The royalty list uses '3' in the same place.
                sql += " And  ID in(select ContractID from dbo.Tb_DivfManage_ContractSetting where  CommID='" + Bp.LoginCommID + "' and ChargeCalculation='2')";

                // Same view and ordering as GetContractList.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_DivfManage_ContractFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 合同提成(实施类)列表建单相关校验
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractImplementValidate(System.Data.DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = dr["ContractID"].ToString();


                // The same terminated or rented-out test as ContractChangeValidate. There is no
                // pending-record check here, unlike the royalty variant.
                string sql = "SELECT * FROM Tb_DivfManage_Contract WHERE ISNULL(IsDelete,0)=0 AND ID=@ContractID AND (ISNULL(ContractChangeType,'')='终止' or ISNULL(IsRentOut,'')='是') ";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql, new SqlParameter("@ContractID", ContractID)).Tables[0];

                if (dt.Rows.Count > 0)
                {
                    result.msg = "合同已终止/退租，不允许操作";
                }
                else
                {

                    result.result = true;
                }

            }
            catch (System.Exception err)
            {
                // Errors return only the exception message in msg.
                result.msg = err.Message.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获取合同提成(实施类)明细列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractImplementDetailList(System.Data.DataRow dr)
        {
            try
            {
                // Commission lines of one contract, with deleted lines excluded.
                string sql = " AND ISNULL(IsDelete,0)=0 AND ContractID='" + dr["ContractID"].ToString() + "' ";
                string CommID = dr["CommID"].ToString();

                // When the viewer's project differs from the contract's, only lines of the
                // viewer's project are shown. When they match, lines of every project under the
                // contract are shown.
                if (CommID != Bp.LoginCommID)
                {
                    sql += " AND CommID = '"+Bp.LoginCommID+"' ";
                }
       
                // Read from the implementation commission view, newest first.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_DivfManage_ContractImplementFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 删除合同提成(实施类)
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string DelContractImplement(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sqlText = "";
            try
            {
                string idList = dr["idList"].ToString();


                // Soft-deletes the one commission line whose ID equals @idList.
                sqlText = " UPDATE Tb_DivfManage_ContractImplement SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ID =@idList;";

                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlText, new SqlParameter("@idList", idList)) > 0;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 获取合同提成(实施类)明细列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractImplementDetailList_Search(System.Data.DataRow dr)
        {
            try
            {
                // The search variant has no project restriction and shows every line of the
                // contract.
                string sql = " AND ISNULL(IsDelete,0)=0 AND ContractID='" + dr["ContractID"].ToString() + "' ";
             
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_DivfManage_ContractImplementFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 获取合同提成(提成类)列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractRoyaltyList(System.Data.DataRow dr)
        {
            try
            {
                // Same base filter as the implementation list.
                string sql = " AND ISNULL(IsDelete,0)=0 AND ISNULL(AuditStatus,'')='已审核' ";
                sql += Help.QuerySplitSql(dr, new string[,] {  
                    {"BuyerCustName","like"},
                    {"RoomSigns","like"},
                    {"ContractSign","like"},
                    {"ContractName","like"},
                    {"IsRentOut","like"},
                });
                if (dr.Table.Columns.Contains("ContractBeginTimeBegin") && !string.IsNullOrEmpty(dr["ContractBeginTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractBeginTimeEnd") && !string.IsNullOrEmpty(dr["ContractBeginTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeBegin") && !string.IsNullOrEmpty(dr["ContractEndTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeEnd") && !string.IsNullOrEmpty(dr["ContractEndTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("DutyDepCode") && !string.IsNullOrEmpty(dr["DutyDepCode"].ToString()))
                {
                    sql += " AND ISNULL(DutyDepCode,'')='" + AppGlobal.ChkStr(dr["DutyDepCode"].ToString()) + "'";
                }
                if (dr.Table.Columns.Contains("DutyUserCode") && !string.IsNullOrEmpty(dr["DutyUserCode"].ToString()))
                {
                    sql += " AND ISNULL(DutyUserCode,'')='" + dr["DutyUserCode"].ToString() + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeBegin") && !string.IsNullOrEmpty(dr["ContractSignTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeEnd") && !string.IsNullOrEmpty(dr["ContractSignTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractChangeType") && !string.IsNullOrEmpty(dr["ContractChangeType"].ToString()))
                {
                    sql += " AND ISNULL(ContractChangeType,'')='" + dr["ContractChangeType"].ToString() + "'";
                }

                if (dr.Table.Columns.Contains("WorkStartDateBegin") && !string.IsNullOrEmpty(dr["WorkStartDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateEnd") && !string.IsNullOrEmpty(dr["WorkStartDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateEnd"].ToString())) + "'";
                }

                // Requires a billing setting with ChargeCalculation '3' in the login project.
                sql += " And  ID in(select ContractID from dbo.Tb_DivfManage_ContractSetting where  CommID='" + Bp.LoginCommID + "' and ChargeCalculation='3')";

                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_DivfManage_ContractFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 合同提成(提成类)列表建单相关校验
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractRoyaltyValidate(System.Data.DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = dr["ContractID"].ToString();


                // A terminated or rented-out contract refuses a new royalty record.
                string sql = "SELECT * FROM Tb_DivfManage_Contract WHERE ISNULL(IsDelete,0)=0 AND ID=@ContractID AND (ISNULL(ContractChangeType,'')='终止' or ISNULL(IsRentOut,'')='是') ";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql, new SqlParameter("@ContractID", ContractID)).Tables[0];
               
                

                if (dt.Rows.Count > 0)
                {
                    result.msg = "合同已终止/退租，不允许操作";
                    return JsonConvert.SerializeObject(result);
                }

                 // Any royalty record that is neither audited nor rejected counts as in progress.
                 sql = "SELECT * FROM Tb_DivfManage_ContractRoyalty WHERE ISNULL(IsDelete,0)=0 AND ContractID=@ContractID AND ISNULL(AuditStatus,'') not in('已审核','审核不通过') ";
                DataTable dt1 = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql, new SqlParameter("@ContractID", ContractID)).Tables[0];

                // Only one pending royalty record is allowed per contract.
                if (dt1.Rows.Count > 0)
                {
                    result.msg = "只允许同时存在一条正在做合同提成的数据";
                    return JsonConvert.SerializeObject(result);
                }


                result.result = true;

            }
            catch (System.Exception err)
            {
                result.msg = err.Message.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }


        /// <summary>
        /// 获取合同提成(提成类)明细列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractRoyaltyDetailList(System.Data.DataRow dr)
        {
            try
            {
                string sql = " AND ISNULL(IsDelete,0)=0 AND ContractID='" + dr["ContractID"].ToString() + "' ";
                string CommID = dr["CommID"].ToString();

                // Same cross-project rule as GetContractImplementDetailList, applied to royalty
                // lines.
                if (CommID != Bp.LoginCommID)
                {
                    sql += " AND CommID = '" + Bp.LoginCommID + "' ";
                }

                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_DivfManage_ContractRoyaltyFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        
        /// <summary>
        /// 删除合同提成(提成类)
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string DelContractRoyalty(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sqlText = "";
            try
            {
                string idList = dr["idList"].ToString();


                // Soft-deletes the single royalty line whose ID equals @idList.
                sqlText = " UPDATE Tb_DivfManage_ContractRoyalty SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ID =@idList;";

                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlText, new SqlParameter("@idList", idList)) > 0;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 根据计算，计算合同提成的应收保证金
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractRoyaltyCalcReceivableGuaranteeAmount(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                // The period dates, the deposit and the period length go to a procedure that does
                // the month arithmetic.
                SqlParameter[] parameters = {
                                       new SqlParameter("@BeginDate", SqlDbType.Date),
                                       new SqlParameter("@EndDate", SqlDbType.Date),
                                       new SqlParameter("@GuaranteeAmount", SqlDbType.Decimal),
                                       new SqlParameter("@ContPeriod", SqlDbType.Int)
                                       };
                // The values are bound as strings to Date, Decimal and Int parameters. Text that
                // cannot convert makes the call fail and ends in the catch.
                parameters[0].Value = dr["BeginDate"].ToString();
                parameters[1].Value = dr["EndDate"].ToString();
                parameters[2].Value = dr["GuaranteeAmount"].ToString();
                parameters[3].Value = dr["ContPeriod"].ToString();
                DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // The receivable deposit is read from the first cell of the first table.
                DataTable dt = db.RunProcedure("Proc_Tb_DivfManage_ContractRoyaltyCalcMonthDifference", parameters, "ds").Tables[0];
                // An empty result falls back to "0.00".
                if (dt.Rows.Count > 0)
                {
                    result.data =dt.Rows[0][0].ToString();
                }
                else
                {
                    // A string, not a number, so both paths send data as text.
                    result.data = "0.00";
                }
                result.result = true;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 合同提成应收金额
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractRoyaltyCalcReceivableRoyaltyAmount(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                // Estimated income and the royalty ratio go to a procedure along with the contract
                // and the current record.
                SqlParameter[] parameters = {
                                       new SqlParameter("@EstimatedIncome", SqlDbType.Decimal),
                                       new SqlParameter("@BusinessRoyaltyRatio", SqlDbType.Decimal),
                                       new SqlParameter("@ContractID", SqlDbType.VarChar,50),
                                       new SqlParameter("@CurrentID", SqlDbType.VarChar,50)
                                       };
                parameters[0].Value = dr["EstimatedIncome"].ToString();
                parameters[1].Value = dr["BusinessRoyaltyRatio"].ToString();
                parameters[2].Value = dr["ContractID"].ToString();
                // The current record's own ID is passed so the procedure can tell it apart from
                // other records of the contract.
                parameters[3].Value = dr["ID"].ToString();
                DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // As with the deposit, the first cell is the amount, and "0.00" is used when there
                // are no rows.
                DataTable dt = db.RunProcedure("Proc_Tb_DivfManage_ContractRoyaltyCalcReceivableRoyaltyAmount", parameters, "ds").Tables[0];
                 if (dt.Rows.Count > 0)
                {
                    result.data =dt.Rows[0][0].ToString();
                }
                else
                {
                    result.data = "0.00";
                }
                result.result = true;
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获取合同提成(提成类)明细列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractRoyaltyDetailList_Search(System.Data.DataRow dr)
        {
            try
            {
                // All royalty lines of the contract, with no project restriction.
                string sql = " AND ISNULL(IsDelete,0)=0 AND ContractID='" + dr["ContractID"].ToString() + "' ";

                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_DivfManage_ContractRoyaltyFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }


        /// <summary>
        /// 费用列表(提成类提成)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ContractFeesList_Royalty(System.Data.DataRow Row)
        {
            try
            {
                // Takes the same inputs as ContractFeesList_History.
                string HistoryID = Row["HistoryID"].ToString();
                string IsMerge = Row["IsMerge"].ToString();
                if (HistoryID == "")
                {
                    return "";
                }
                SqlParameter[] parameter = {
                                       new SqlParameter("@HistoryID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@IsMerge", SqlDbType.Int)
                };
                parameter[0].Value = HistoryID;
                parameter[1].Value = IsMerge;
                DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // Calls the same history procedure with the same parameters, so its output matches
                // ContractFeesList_History.
                DataTable dt = db.RunProcedure("Proc_Tb_DivfManage_ContractFeesMerge_History", parameter, "dt").Tables[0];
                return JSONHelper.DataTableToEasyUiJson(dt);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 获取多经合同查询列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractSearchList(System.Data.DataRow dr)
        {
            try
            {
                // This cross-project search has no login CommID scope. Projects come from the
                // row's CommID list.
                string sql = " AND ISNULL(IsDelete,0)=0 ";
                sql += Help.QuerySplitSql(dr, new string[,] {  
                    {"BuyerCustName","like"},
                    {"RoomSigns","like"},
                    {"ContractSign","like"},
                    {"ContractName","like"},
                    {"IsRentOut","like"},
                    {"ContractType","="}
                });
                // CommID may be a comma list of projects, which dbo.funSplitTabel splits.
                if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
                {
                    sql += " And CommID IN (SELECT ColName FROM dbo.funSplitTabel ('" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "', ','))";
                }
                else
                {
                    // With no project selected the search returns nothing rather than everything.
                    sql += " AND 1=0 ";
                }

                if (dr.Table.Columns.Contains("ContractBeginTimeBegin") && !string.IsNullOrEmpty(dr["ContractBeginTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractBeginTimeEnd") && !string.IsNullOrEmpty(dr["ContractBeginTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeBegin") && !string.IsNullOrEmpty(dr["ContractEndTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeEnd") && !string.IsNullOrEmpty(dr["ContractEndTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("DutyDepCode") && !string.IsNullOrEmpty(dr["DutyDepCode"].ToString()))
                {
                    sql += " AND ISNULL(DutyDepCode,'')='" + AppGlobal.ChkStr(dr["DutyDepCode"].ToString()) + "'";
                }
                if (dr.Table.Columns.Contains("DutyUserCode") && !string.IsNullOrEmpty(dr["DutyUserCode"].ToString()))
                {
                    sql += " AND ISNULL(DutyUserCode,'')='" + dr["DutyUserCode"].ToString() + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeBegin") && !string.IsNullOrEmpty(dr["ContractSignTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeEnd") && !string.IsNullOrEmpty(dr["ContractSignTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractChangeType") && !string.IsNullOrEmpty(dr["ContractChangeType"].ToString()))
                {
                    sql += " AND ISNULL(ContractChangeType,'')='" + dr["ContractChangeType"].ToString() + "'";
                }

                if (dr.Table.Columns.Contains("WorkStartDateBegin") && !string.IsNullOrEmpty(dr["WorkStartDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateEnd") && !string.IsNullOrEmpty(dr["WorkStartDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("AuditStatus") && !string.IsNullOrEmpty(dr["AuditStatus"].ToString()))
                {
                    sql += " AND ISNULL(AuditStatus,'')='" + dr["AuditStatus"].ToString() + "'";
                }

                // Same view, ordering and mode as GetContractList.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_DivfManage_ContractFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 获取多经合同变更查询列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractChangeSearchList(System.Data.DataRow dr)
        {
            try
            {
                // Change search over a list of projects, with deleted records excluded.
                string sql = " AND ISNULL(IsDelete,0)=0 ";
                sql += Help.QuerySplitSql(dr, new string[,] {  
                    {"BuyerCustName","like"},
                    {"RoomSigns","like"},
                    {"ContractSign","like"},
                    {"ContractName","like"},
                    {"ContractType","="}
                });
                // The same project-list rule, where no projects means no rows.
                if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
                {
                    sql += " And CommID IN (SELECT ColName FROM dbo.funSplitTabel ('" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "', ','))";
                }
                else
                {
                    sql += " AND 1=0 ";
                }

                if (dr.Table.Columns.Contains("ContractBeginTimeBegin") && !string.IsNullOrEmpty(dr["ContractBeginTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractBeginTimeEnd") && !string.IsNullOrEmpty(dr["ContractBeginTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeBegin") && !string.IsNullOrEmpty(dr["ContractEndTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeEnd") && !string.IsNullOrEmpty(dr["ContractEndTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeEnd"].ToString())) + "'";
                }

                if (dr.Table.Columns.Contains("ContractSignTimeBegin") && !string.IsNullOrEmpty(dr["ContractSignTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeEnd") && !string.IsNullOrEmpty(dr["ContractSignTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractChangeType") && !string.IsNullOrEmpty(dr["ContractChangeType"].ToString()))
                {
                    sql += " AND ISNULL(ContractChangeType,'')='" + dr["ContractChangeType"].ToString() + "'";
                }

                if (dr.Table.Columns.Contains("WorkStartDateBegin") && !string.IsNullOrEmpty(dr["WorkStartDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateEnd") && !string.IsNullOrEmpty(dr["WorkStartDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("AuditStatus") && !string.IsNullOrEmpty(dr["AuditStatus"].ToString()))
                {
                    sql += " AND ISNULL(AuditStatus,'')='" + dr["AuditStatus"].ToString() + "'";
                }

                // Read from the change search view.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_DivfManage_ContractChangeSearchFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 获取多经合同点位进退场查询列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractPointSearchList(System.Data.DataRow dr)
        {
            try
            {
                // Searches point check-in and rent-out across selected projects, without the State
                // switch of GetContractHandleList.
                string sql = " AND ISNULL(IsDelete,0)=0 ";
                sql += Help.QuerySplitSql(dr, new string[,] {  
                    {"BuyerCustName","like"},
                    {"RoomSigns","like"},
                    {"ContractSign","like"},
                    {"ContractName","like"},
                    {"ContractPointNumber","like"},
                    {"ContractPointName","like"},
                    {"InUserName","like"},
                    {"OutUserName","like"},
                    {"ContractType","="}
                });
                if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
                {
                    sql += " And CommID IN (SELECT ColName FROM dbo.funSplitTabel ('" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "', ','))";
                }
                else
                {
                    sql += " AND 1=0 ";
                }
                if (dr.Table.Columns.Contains("PointBeginTimeBegin") && !string.IsNullOrEmpty(dr["PointBeginTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),PointBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["PointBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("PointBeginTimeEnd") && !string.IsNullOrEmpty(dr["PointBeginTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),PointBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["PointBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("PointEndTimeBegin") && !string.IsNullOrEmpty(dr["PointEndTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),PointEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["PointEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("PointEndTimeEnd") && !string.IsNullOrEmpty(dr["PointEndTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),PointEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["PointEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("RentFreeEndTimeBegin") && !string.IsNullOrEmpty(dr["RentFreeEndTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),RentFreeEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["RentFreeEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("RentFreeEndTimeEnd") && !string.IsNullOrEmpty(dr["RentFreeEndTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),RentFreeEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["RentFreeEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("InTimeBegin") && !string.IsNullOrEmpty(dr["InTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),InTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["InTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("InTimeEnd") && !string.IsNullOrEmpty(dr["InTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),InTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["InTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("OutTimeBegin") && !string.IsNullOrEmpty(dr["OutTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),OutTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["OutTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("OutTimeEnd") && !string.IsNullOrEmpty(dr["OutTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),OutTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["OutTimeEnd"].ToString())) + "'";
                }
                // Points are grouped by customer and room, then ordered by their term.
                string order = "BuyerCustID,RoomID,PointBeginTime,PointEndTime";
               
                // Mode 0, from the point search view.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), order, 0, "View_Tb_DivfManage_ContractPointSearchFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 获取多经合同（实施类提成）查询列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractImplementSearchList(System.Data.DataRow dr)
        {
            try
            {
                // Searches implementation commission lines across projects.
                string sql = " AND ISNULL(IsDelete,0)=0  ";
                sql += Help.QuerySplitSql(dr, new string[,] {  
                    {"ContractSign","like"},
                    {"CustName","like"},
                    {"RoomSign","like"},
                    {"PointNumber","like"},
                    {"CostName","like"},
                    {"ContractType","="}
                });
                if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
                {
                    sql += " And CommID IN (SELECT ColName FROM dbo.funSplitTabel ('" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "', ','))";
                }
                else
                {
                    sql += " AND 1=0 ";
                }
                // Begin, end and due dates of commission lines use inclusive yyyy-mm-dd
                // comparisons.
                if (dr.Table.Columns.Contains("BeginDateBegin") && !string.IsNullOrEmpty(dr["BeginDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),BeginDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["BeginDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("BeginDateEnd") && !string.IsNullOrEmpty(dr["BeginDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),BeginDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["BeginDateEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("EndDateBegin") && !string.IsNullOrEmpty(dr["EndDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),EndDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["EndDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("EndDateEnd") && !string.IsNullOrEmpty(dr["EndDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),EndDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["EndDateEnd"].ToString())) + "'";
                }
                // DueDate bounds let the search pick lines falling due within a range of days.
                if (dr.Table.Columns.Contains("DueDateBegin") && !string.IsNullOrEmpty(dr["DueDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),DueDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["DueDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("DueDateEnd") && !string.IsNullOrEmpty(dr["DueDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),DueDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["DueDateEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("AuditStatus") && !string.IsNullOrEmpty(dr["AuditStatus"].ToString()))
                {
                    sql += " AND ISNULL(AuditStatus,'')='" + dr["AuditStatus"].ToString() + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateBegin") && !string.IsNullOrEmpty(dr["WorkStartDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateEnd") && !string.IsNullOrEmpty(dr["WorkStartDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateEnd"].ToString())) + "'";
                }
                // Newest first by project and creation time.
                string order = "CommID,AddTime";

                // Read from the same implementation view as GetContractImplementDetailList.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), order, 1, "View_Tb_DivfManage_ContractImplementFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 获取多经合同（提成类）查询列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractRoyaltySearchList(System.Data.DataRow dr)
        {
            try
            {
                // The same filter set as GetContractImplementSearchList, applied to royalty lines.
                string sql = " AND ISNULL(IsDelete,0)=0  ";
                sql += Help.QuerySplitSql(dr, new string[,] {  
                    {"ContractSign","like"},
                    {"CustName","like"},
                    {"RoomSign","like"},
                    {"PointNumber","like"},
                    {"CostName","like"},
                    {"ContractType","="}
                });
                if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
                {
                    sql += " And CommID IN (SELECT ColName FROM dbo.funSplitTabel ('" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "', ','))";
                }
                else
                {
                    sql += " AND 1=0 ";
                }

                if (dr.Table.Columns.Contains("BeginDateBegin") && !string.IsNullOrEmpty(dr["BeginDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),BeginDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["BeginDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("BeginDateEnd") && !string.IsNullOrEmpty(dr["BeginDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),BeginDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["BeginDateEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("EndDateBegin") && !string.IsNullOrEmpty(dr["EndDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),EndDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["EndDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("EndDateEnd") && !string.IsNullOrEmpty(dr["EndDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),EndDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["EndDateEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("DueDateBegin") && !string.IsNullOrEmpty(dr["DueDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),DueDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["DueDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("DueDateEnd") && !string.IsNullOrEmpty(dr["DueDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),DueDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["DueDateEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("AuditStatus") && !string.IsNullOrEmpty(dr["AuditStatus"].ToString()))
                {
                    sql += " AND ISNULL(AuditStatus,'')='" + dr["AuditStatus"].ToString() + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateBegin") && !string.IsNullOrEmpty(dr["WorkStartDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateEnd") && !string.IsNullOrEmpty(dr["WorkStartDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateEnd"].ToString())) + "'";
                }
                string order = "CommID,AddTime";

                // Read from the royalty view.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), order, 1, "View_Tb_DivfManage_ContractRoyaltyFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 获取多经合同费用查询列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractFeesSearchList(System.Data.DataRow dr)
        {
            try
            {
                // Starts with no soft-delete condition. The fee view is queried with whatever the
                // filters add.
                string sql = "  ";
                sql += Help.QuerySplitSql(dr, new string[,] {  
                    {"CustName","like"},
                    {"RoomSign","like"},
                    {"ContractSign","like"},
                    {"ContractName","like"},
                    {"IsRentOut","like"},
                    {"ContractType","="}
                });
                // An empty CommID or the value "0" stops the search before any query.
                if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()) && dr["CommID"].ToString() != "0")
                {
                    sql += " And CommID IN (SELECT ColName FROM dbo.funSplitTabel ('" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "', ','))";
                }
                else
                {
                    // A fixed empty grid with total 0 is returned so the client can still render
                    // it.
                    return "{\"total\":0,\"rows\":[]}";
                }

                if (dr.Table.Columns.Contains("ContractBeginTimeBegin") && !string.IsNullOrEmpty(dr["ContractBeginTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractBeginTimeEnd") && !string.IsNullOrEmpty(dr["ContractBeginTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeBegin") && !string.IsNullOrEmpty(dr["ContractEndTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeEnd") && !string.IsNullOrEmpty(dr["ContractEndTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeBegin") && !string.IsNullOrEmpty(dr["ContractSignTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeEnd") && !string.IsNullOrEmpty(dr["ContractSignTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractChangeType") && !string.IsNullOrEmpty(dr["ContractChangeType"].ToString()))
                {
                    sql += " AND ISNULL(ContractChangeType,'')='" + dr["ContractChangeType"].ToString() + "'";
                }

                if (dr.Table.Columns.Contains("WorkStartDateBegin") && !string.IsNullOrEmpty(dr["WorkStartDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateEnd") && !string.IsNullOrEmpty(dr["WorkStartDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateEnd"].ToString())) + "'";
                }
               
                // The connection comes from Bp.GetBurstConnection using the row's CommID value,
                // the whole list if several projects were chosen.
                string ConnectionString = Bp.GetBurstConnection(dr["CommID"].ToString(), "CHARGE", "Main");
                string order = "CommID,RoomName,CustName,CostName";

                // Keyed by FeesID and ordered by project, room, customer and cost.
                DataSet ds = BaseGetData.GetList(ConnectionString, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), order, 1, "View_Tb_DivfManage_ContractFeesSearchFilter", "FeesID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 获取多经合同报警查询列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractWarningSearchList(System.Data.DataRow dr)
        {
            try
            {
                // Only live, audited, not terminated contracts whose expiry reminder time has been
                // set and reached count as warnings.
                string sql = " AND ISNULL(IsDelete,0)=0 AND ISNULL(AuditStatus,'')='已审核' AND ISNULL(ContractChangeType,'')<>'终止' AND ContractRemindOfExpiraTimetion IS NOT NULL AND ContractRemindOfExpiraTimetion<=getdate() ";
                sql += Help.QuerySplitSql(dr, new string[,] {     	
                    {"BuyerCustName","like"},
                    {"RoomSigns","like"},
                    {"ContractSign","like"},
                    {"ContractName","like"}
                });
                // The same project-list rule: no projects gives no rows.
                if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
                {
                    sql += " And CommID IN (SELECT ColName FROM dbo.funSplitTabel ('" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "', ','))";
                }
                else
                {
                    sql += " AND 1=0 ";
                }
                if (dr.Table.Columns.Contains("ContractBeginTimeBegin") && !string.IsNullOrEmpty(dr["ContractBeginTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractBeginTimeEnd") && !string.IsNullOrEmpty(dr["ContractBeginTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeBegin") && !string.IsNullOrEmpty(dr["ContractEndTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeEnd") && !string.IsNullOrEmpty(dr["ContractEndTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("DutyDepCode") && !string.IsNullOrEmpty(dr["DutyDepCode"].ToString()))
                {
                    sql += " AND ISNULL(DutyDepCode,'')='" + AppGlobal.ChkStr(dr["DutyDepCode"].ToString()) + "'";
                }
                if (dr.Table.Columns.Contains("DutyUserCode") && !string.IsNullOrEmpty(dr["DutyUserCode"].ToString()))
                {
                    sql += " AND ISNULL(DutyUserCode,'')='" + dr["DutyUserCode"].ToString() + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeBegin") && !string.IsNullOrEmpty(dr["ContractSignTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeEnd") && !string.IsNullOrEmpty(dr["ContractSignTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractChangeType") && !string.IsNullOrEmpty(dr["ContractChangeType"].ToString()))
                {
                    sql += " AND ISNULL(ContractChangeType,'')='" + dr["ContractChangeType"].ToString() + "'";
                }

                if (dr.Table.Columns.Contains("WorkStartDateBegin") && !string.IsNullOrEmpty(dr["WorkStartDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateEnd") && !string.IsNullOrEmpty(dr["WorkStartDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateEnd"].ToString())) + "'";
                }

                // Paged through the contract view like the other contract lists.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_DivfManage_ContractFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 获取多经合同报警查询(实施类)列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractWarningSearchList_Implement(System.Data.DataRow dr)
        {
            try
            {
                // The base conditions for implementation warnings. No expiry-reminder condition is
                // added here.
                string sql = " AND ISNULL(IsDelete,0)=0 AND ISNULL(AuditStatus,'')='已审核' AND ISNULL(ContractChangeType,'')<>'终止' ";
                sql += Help.QuerySplitSql(dr, new string[,] {    	
                    {"BuyerCustName","like"},
                    {"RoomSigns","like"},
                    {"ContractSign","like"},
                    {"ContractName","like"}
                });
     

                // The date and department filters are built exactly as in
                // GetContractWarningSearchList, but no project list is added to the fragment.
                if (dr.Table.Columns.Contains("ContractBeginTimeBegin") && !string.IsNullOrEmpty(dr["ContractBeginTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractBeginTimeEnd") && !string.IsNullOrEmpty(dr["ContractBeginTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeBegin") && !string.IsNullOrEmpty(dr["ContractEndTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeEnd") && !string.IsNullOrEmpty(dr["ContractEndTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("DutyDepCode") && !string.IsNullOrEmpty(dr["DutyDepCode"].ToString()))
                {
                    sql += " AND ISNULL(DutyDepCode,'')='" + AppGlobal.ChkStr(dr["DutyDepCode"].ToString()) + "'";
                }
                if (dr.Table.Columns.Contains("DutyUserCode") && !string.IsNullOrEmpty(dr["DutyUserCode"].ToString()))
                {
                    sql += " AND ISNULL(DutyUserCode,'')='" + dr["DutyUserCode"].ToString() + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeBegin") && !string.IsNullOrEmpty(dr["ContractSignTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeEnd") && !string.IsNullOrEmpty(dr["ContractSignTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractChangeType") && !string.IsNullOrEmpty(dr["ContractChangeType"].ToString()))
                {
                    sql += " AND ISNULL(ContractChangeType,'')='" + dr["ContractChangeType"].ToString() + "'";
                }

                if (dr.Table.Columns.Contains("WorkStartDateBegin") && !string.IsNullOrEmpty(dr["WorkStartDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateEnd") && !string.IsNullOrEmpty(dr["WorkStartDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateEnd"].ToString())) + "'";
                }


                // The fragment is not run here. It is handed to the procedure as @SqlWHERE,
                // together with the project list.
                SqlParameter[] parameter = {
                                       new SqlParameter("@CommIDList", SqlDbType.VarChar),
                                       new SqlParameter("@SqlWHERE", SqlDbType.VarChar)
                                       };
                // The raw CommID text, possibly a comma list, is passed as @CommIDList.
                parameter[0].Value = dr["CommID"].ToString();
                // Carries every condition built above. The procedure decides how they combine with
                // the project list.
                parameter[1].Value = sql;
                DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // The procedure returns the warning rows.
                DataSet ds = db.RunProcedure("Proc_Tb_DivfManage_GetContractWarning_Implement", parameter, "ds");
                // Only the first table is sent back, unpaged.
                if (ds.Tables.Count > 0)
                {
                    return JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
                }
                else
                {
                    // A procedure that returns no tables gives an empty string.
                    return "";
                }
               
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 获取多经合同报警查询(提成类)列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractWarningSearchList_Royalty(System.Data.DataRow dr)
        {
            try
            {
                // Same construction as the implementation warning list.
                string sql = " AND ISNULL(IsDelete,0)=0 AND ISNULL(AuditStatus,'')='已审核' AND ISNULL(ContractChangeType,'')<>'终止' ";
                sql += Help.QuerySplitSql(dr, new string[,] {    	
                    {"BuyerCustName","like"},
                    {"RoomSigns","like"},
                    {"ContractSign","like"},
                    {"ContractName","like"}
                });


                if (dr.Table.Columns.Contains("ContractBeginTimeBegin") && !string.IsNullOrEmpty(dr["ContractBeginTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractBeginTimeEnd") && !string.IsNullOrEmpty(dr["ContractBeginTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeBegin") && !string.IsNullOrEmpty(dr["ContractEndTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeEnd") && !string.IsNullOrEmpty(dr["ContractEndTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("DutyDepCode") && !string.IsNullOrEmpty(dr["DutyDepCode"].ToString()))
                {
                    sql += " AND ISNULL(DutyDepCode,'')='" + AppGlobal.ChkStr(dr["DutyDepCode"].ToString()) + "'";
                }
                if (dr.Table.Columns.Contains("DutyUserCode") && !string.IsNullOrEmpty(dr["DutyUserCode"].ToString()))
                {
                    sql += " AND ISNULL(DutyUserCode,'')='" + dr["DutyUserCode"].ToString() + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeBegin") && !string.IsNullOrEmpty(dr["ContractSignTimeBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeEnd") && !string.IsNullOrEmpty(dr["ContractSignTimeEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),ContractSignTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractChangeType") && !string.IsNullOrEmpty(dr["ContractChangeType"].ToString()))
                {
                    sql += " AND ISNULL(ContractChangeType,'')='" + dr["ContractChangeType"].ToString() + "'";
                }

                if (dr.Table.Columns.Contains("WorkStartDateBegin") && !string.IsNullOrEmpty(dr["WorkStartDateBegin"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateEnd") && !string.IsNullOrEmpty(dr["WorkStartDateEnd"].ToString()))
                {
                    sql += " And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateEnd"].ToString())) + "'";
                }


                SqlParameter[] parameter = {
                                       new SqlParameter("@CommIDList", SqlDbType.VarChar),
                                       new SqlParameter("@SqlWHERE", SqlDbType.VarChar)
                                       };
                parameter[0].Value = dr["CommID"].ToString();
                parameter[1].Value = sql;
                DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // Differs from the implementation version only in the procedure called.
                DataSet ds = db.RunProcedure("Proc_Tb_DivfManage_GetContractWarning_Royalty", parameter, "ds");
                if (ds.Tables.Count > 0)
                {
                    return JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
                }
                else
                {
                    return "";
                }

            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 获取人员
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ContractUserList(System.Data.DataRow Row)
        {
            try
            {
                // The user name and department name filters are LIKE conditions.
                string sql = Help.GetSqlParamSplicing(Row, new string[,] {                   
                    {"UserName","like"},     
                    {"DepName","like"},
                });
                sql += "  AND ISNULL(IsDelete,0)=0 ";
                // Users picked from the user view, ordered by UserCode.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "UserCode", 0, "view_Sys_User_Filter", "UserCode");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 合同项目筛选列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ContractCommList(System.Data.DataRow dr)
        {
            try
            {
                string sql = Help.GetSqlParamSplicing(dr, new string[,] {     
                    {"CommName","like"}
                });
                // A prefix match: a login organ code "01" admits organs "01" and "0102", but not
                // "02".
                sql += " AND OrganCode like '"+Bp.LoginOrganCode+"%' ";
                // Projects are ordered by organ code and then CommID.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "OrganCode,CommID", 0, "View_Tb_DivfManage_ContractGetCommList", "CommID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// Lists the points the contract can still pick from, paged, with the already chosen
        /// PointIDs left out. Here CommID is a single equality filter instead of a comma list.
        /// </summary>
        private string ContractSelPoint(System.Data.DataRow dr)
        {
            try
            {
                // The filter set matches the dialog handlers, except for CommID.
                string SqlInfo = Help.GetSqlParamSplicing(dr, new string[,] {     	
                    {"Number","like"},
                        { "Name","like" },
                        { "Type","=" },
                        { "CategoryID","=" },
                        { "CommID","=" },
                        {"Sort","="},
                        { "RegionID","=" },
                        { "Position","like" },
                        {"StoreyLayer","like"},
                        {"StartArea","num>="},
                        { "EndArea","num<=" },
                        {"StartSizeLength","num>="},
                        { "EndSizeLength","num<=" },
                        {"StartSizeWidth","num>="},
                        { "EndSizeWidth","num<=" },
                        {"StartSizeHeight","num>="},
                        { "EndSizeHeight","num<=" },
                        { "IsInstall","=" },
                        { "TradePlanID","=" },
                        {"CalculateCostUnit","="},
                        { "Price","num="},
                        {"PriceUnit","="}
                });

                // Excludes points already on the contract. With no PointIDs every matching point
                // is offered.
                if (dr.Table.Columns.Contains("PointIDs") && dr["PointIDs"].ToString() != "")
                {
                    SqlInfo += " AND ID NOT IN (SELECT ColName FROM dbo.funSplitTabel ('" + AppGlobal.ChkStr(dr["PointIDs"].ToString()) + "', ','))";
                }

                SqlInfo += " AND ISNULL(IsDelete,0)=0 AND ISNULL(IsDisable,'')='否' ";

                // Paged by the row's page and rows, unlike the dialog handlers that fetch
                // everything.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, SqlInfo, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "Sort", 0, "View_Tb_DivfManage_Point", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 获取工作流
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractWorkFlow(System.Data.DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                // Conditions are added only for the columns present in the row.
                string where = "";
                // A setting matches when its ContractType text contains the requested type, so one
                // setting can cover several types.
                if (dr.Table.Columns.Contains("ContractType"))
                {
                    where += " AND CHARINDEX(@ContractType,ContractType )>0 ";

                }
                // ChangeType and RentOutType narrow the match only when values are given.
                if (dr.Table.Columns.Contains("ContractChangeType")&&dr["ContractChangeType"].ToString()!="")
                {
                    where += " AND ISNULL(ChangeType,'') = '" + dr["ContractChangeType"].ToString() + "' ";

                }
                if (dr.Table.Columns.Contains("RentOutType") && dr["RentOutType"].ToString() != "")
                {
                    where += " AND ISNULL(RentOutType,'') = '" + dr["RentOutType"].ToString() + "' ";

                }
                // AuditType is compared whenever the column exists, even when its value is empty.
                if (dr.Table.Columns.Contains("AuditType"))
                {
                    where += " AND AuditType = '" + dr["AuditType"].ToString() + "'";
                }
                // GROUP BY removes duplicate WorkFlowId values when several settings point to the
                // same flow.
                string sql = "SELECT WorkFlowId FROM Tb_DivfManage_ContractAuditSet WHERE 1=1 " + where+ " group by WorkFlowId";
                // @ContractType is always bound, even when no condition uses it.
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql, new SqlParameter("@ContractType", dr.Table.Columns.Contains("ContractType") ? dr["ContractType"].ToString() : "")).Tables[0];
                string flowIDs = "";
                // Builds a comma-joined list. Two rows, F1 and F2, give "F1,F2," before trimming.
                foreach (DataRow item in dt.Rows)
                {
                    flowIDs += item["WorkFlowId"]?.ToString() + ",";
                }
                // At least one flow found means success.
                if (flowIDs.Length>0)
                {
                    // The trailing comma is removed before the list is returned in data.
                    result.data = flowIDs.TrimEnd(',');
                    result.result = true;
                }
                else
                {
                    // No matching audit setting: the user is asked to configure one.
                    result.msg = "请设置对应审核流程";
                }
                return JsonConvert.SerializeObject(result);
            }
            catch (System.Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 获取合同设置计费方式列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetContractSettingList_Dialog(System.Data.DataRow Row)
        {
            try
            {
                // ContractID, CommID and ChargeCalculation must match exactly, while customer and
                // room are matched with LIKE.
                string SqlInfo = Help.GetSqlParamSplicing(Row, new string[,] {  
                    {"ContractID","="},
                    {"CommID","="},
                    {"ChargeCalculation","="},
                        {"CustName","like"},
                      {"RoomSign","like"}
                });

                // The contract's billing settings, paged and ordered by RoomID.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, SqlInfo, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "RoomID", 0, "View_Tb_DivfManage_ContractSettingFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }


        /// <summary>
        /// 获取客户详细信息
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetCustomerDetailInformation(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string CustID = dr["CustID"].ToString();
                string CommID = dr["CommID"].ToString();
                // One customer's residence rows in one project.
                string sql = @" SELECT * FROM view_HSPR_Customer_LiveFilter t WHERE CommID=@CommID AND CustID=@CustID ";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql, new SqlParameter("@CommID", CommID), new SqlParameter("@CustID", CustID)).Tables[0];
               
                // Reports success even when no row is found. Data is then an empty JSON array.
                result.result = true;
                result.data = JSONHelper.FromDataTable(dt);
            }
            catch (System.Exception err)
            {

                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 获取客户其他合同信息
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetCustomerOtherContract(DataRow dr)
        {
            try
            {
                string CustID = dr["CustID"].ToString();
                string CommID = dr["CommID"].ToString();
                string ContractID = dr["ContractID"].ToString();
                //判断客户是否为空，如果是空的话就返回空结果
                string where = "";
                // No customer means no rows, so the user does not get every contract in the
                // project.
                if (CustID == "")
                {
                    where = " AND 1=0 ";
                }
                else
                {
                    where = " AND CommID='" + AppGlobal.ChkStr(CommID) + "' AND ISNULL(BuyerCustID,'')='" + AppGlobal.ChkStr(CustID) + "' AND ID <>'" + AppGlobal.ChkStr(ContractID) + "' AND ISNULL(IsDelete,0)=0 ";
                }

                // Lists the customer's other live contracts in the same project, excluding the
                // current contract.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, where, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_DivfManage_ContractFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }


        /// <summary>
        /// 获取部门菜单
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DepMenuList(System.Data.DataRow Row)
        {
            // This sets a static connection string on DbHelperSQL. The value is shared beyond this
            // call and remains after it returns.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

            // There is no try block in this method, so any error here propagates out of Operate.
            SqlParameter[] parameter = {
                                       new SqlParameter("@UserCode", SqlDbType.VarChar, 3999),
                                       new SqlParameter("@OrganCode", SqlDbType.VarChar, 3999)
                                       };
            parameter[0].Value = Bp.LoginUserCode;
            // An empty organ code is passed, so the procedure works from the login user alone.
            parameter[1].Value = "";
            DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
            // Returns the projects visible to the user's project roles.
            DataTable dt = db.RunProcedure("Proc_Tb_DivfManage_GetCommByCommRole", parameter, "dt").Tables[0];
         
            EasyUiTree easyTree = new EasyUiTree();
            string otherAttrName = "OrganCode,CommID,ParentCode,IsUse";

            // Builds the tree with OrganCode as id, OrganName as text and ParentCode as parent.
            // OrganCode, CommID, ParentCode and IsUse are copied onto each node.
            String MenuList = easyTree.GetTreeJsonByTable(dt, "OrganCode", "OrganName", "ParentCode", "", otherAttrName);
            return MenuList;
        }

        /// <summary>
        /// 获取合同商户列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetContractCustomerList(System.Data.DataRow dr)
        {
            try
            {
                // Customer filters: name, room and phone by LIKE, project by equality.
                string SqlInfo = Help.QuerySplitSql(dr, new string[,] {     	
                        {"CustName","like"},
                        {"RoomSigns","like"},
                        {"MobilePhone","like"},
                        {"CommID","="} 
                    });
                // The residence view is queried in both modes.
                string ViewName = "view_HSPR_Customer_LiveFilter";
                SqlInfo += " AND  ISNULL(IsDelete,0)=0 ";
                int Mode = 0;
                // LiveType selects both a column and a mode. A value of 3 gives the condition
                // "LiveType3=3" and mode 1, and a value of 1 gives "LiveType1=1" with mode 0.
                if (dr.Table.Columns.Contains("LiveType") && dr["LiveType"].ToString() != "")
                {
                    // Only the text "3" switches the mode to 1.
                    if (dr["LiveType"].ToString() == "3")
                    {
                        Mode = 1;
                    }
                    // A non-numeric LiveType makes Convert.ToInt32 throw, which the catch reports.
                    SqlInfo += " AND LiveType"+ Convert.ToInt32(dr["LiveType"])+"="+ Convert.ToInt32(dr["LiveType"])+" ";
                }
              


                // Keyed and ordered by CustID.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, SqlInfo, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CustID", Mode, ViewName, "CustID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 获取公司费用科目
        /// </summary>
        /// <returns></returns>
        private string GetCorpCostItem()
        {
            try
            {
                // Every non-deleted company cost item, returned without paging.
                string sql = "SELECT *  FROM view_HSPR_CorpCostItem_Filter WHERE isnull(IsDelete,0) = 0";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                EasyUiTree easyTree = new EasyUiTree();
                string otherAttrName = "CorpCostID,CostCode,CostName,PrentCostCode";

                // Builds a tree with CostCode as id and PrentCostCode, as the column is named, as
                // parent.
                String guestTree = easyTree.GetTreeJsonByTable(dt, "CostCode", "CostName", "PrentCostCode", "", otherAttrName);
                return guestTree;
            }
            catch (System.Exception err)
            {
                
                // Returns bare message text on error.
                return err.Message.ToString();
            }
        }

        /// <summary>
        /// Returns the non-deleted departments as tree JSON. On error it returns the bare exception
        /// message.
        /// </summary>
        private string GetDepartmentTree()
        {
            try
            {
                // Sorting by LEN(SortDepCode) puts shorter codes ahead of longer ones, and Sort
                // then SortDepCode order them within each length. A code that extends its parent's
                // code therefore comes after the parent.
                string sql = "SELECT *  FROM View_Tb_Sys_Department_Filter WHERE ISNULL(IsDelete,0)=0 ORDER BY LEN(SortDepCode),Sort,SortDepCode";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                EasyUiTree easyTree = new EasyUiTree();
                string otherAttrName = "DepCode,SortDepCode";

                // SortDepCode is the node id and ParentDepCode the parent link.
                String guestTree = easyTree.GetTreeJsonByTable(dt, "SortDepCode", "DepName", "ParentDepCode", "", otherAttrName);
                return guestTree;
            }
            catch (System.Exception err)
            {

                return err.Message.ToString();
            }
        }


        /// <summary>
        /// 费用列表(实施类提成与提成类提成)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ContractFeesList_ImplementAndRoyalty(System.Data.DataRow Row)
        {
            try
            {
                string ContID = Row["ContID"].ToString();
                string CommID = Row["CommID"].ToString();
                string IsMerge = Row["IsMerge"].ToString();

                // No ContID gives an empty string.
                if (ContID == "")
                {
                    return "";
                }

                // Both the contract's project and the login project go to the procedure, so it can
                // tell commission fees of other projects apart.
                SqlParameter[] parameter = {
                                       new SqlParameter("@ContID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@ContractCommID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@CurrentCommID", SqlDbType.VarChar, 50),
                                       new SqlParameter("@IsMerge", SqlDbType.Int)
                                       };
                parameter[0].Value = ContID;
                parameter[1].Value = CommID;
                // The login CommID comes from Bp.LoginCommID, not from the row.
                parameter[2].Value = Bp.LoginCommID;
                parameter[3].Value = IsMerge;
                DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // Returns implementation and royalty fees in one list, merged according to
                // IsMerge.
                DataTable dt = db.RunProcedure("Proc_Tb_DivfManage_ContractFeesMerge_ImplementAndRoyalty", parameter, "dt").Tables[0];

                return JSONHelper.DataTableToEasyUiJson(dt);
            }
            catch (System.Exception err)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
    }
}
