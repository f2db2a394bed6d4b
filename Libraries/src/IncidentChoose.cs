/*
 * Serves tree-shaped JSON for incident types, building areas and buildings, and saves incident
 * codes per community, with Operate choosing the handler by the OpType string. Each handler reads
 * optional columns from the first row of Data and falls back to the login community from Bp when
 * CommID is absent. Rows come from BusinessRule.VelneRo calls or from stored procedures run
 * through DbHelperSQLP. The flat rows, linked by parent code, are turned into nested
 * id/text/state/attributes/children JSON, mostly by EasyUiTree. One handler instead uses this
 * class's own two recursive builders, which share the StringBuilder fields results and sbs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using System.Transactions;
using Model;
using Common;
using Newtonsoft.Json;
using BOCOMSDK;
using System.Security.Cryptography;
using DapperExtensions;
using UnionPayService;

namespace Libraries
{
    /// <summary>
    /// Overrides Operate from PubInfo; every handler takes its connection string, and usually its
    /// default community, from Bp.
    /// </summary>
    class IncidentChoose : PubInfo
    {
        /// <summary>
        /// 业务执行入口
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {

            string ReturnVal = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Rows[0] is read before dispatch, so an empty Data table throws here for every
            // OpType, including unknown ones.
            DataRow drData = Data.Rows[0];

            StringBuilder sb = new StringBuilder();

            // Matching is exact and case-sensitive; an OpType that matches no case leaves
            // ReturnVal empty, so the caller gets "".
            switch (OpType)
            {
                case "GetIncidentTypeList":
                    ReturnVal = GetIncidentTypeList(Data);//服务项目
                    break;
                case "GetIncidentTypeList1":
                    ReturnVal = GetIncidentTypeList1(Data);//服务项目1
                    break;
                case "GetIncidentTypeListAsyn":
                    ReturnVal = GetIncidentTypeListAsyn(Data);//服务项目异步
                    break;
                case "GetCustNameList":
                    ReturnVal = GetCustNameList(Data);//区域楼宇
                    break;
                case "GetRoomSignList":
                    ReturnVal = GetRoomSignList(Data);//楼宇树
                    break;
                case "GetIncidentTypeListBigClass":
                    ReturnVal = GetIncidentTypeListBigClass(Data);//服务项目
                    break;
                case "GetIncidentTypeListFineClass":
                    ReturnVal = GetIncidentTypeListFineClass(Data);//服务项目
                    break;
                case "GetCorpIncidentTypeListBigClass":
                    ReturnVal = GetCorpIncidentTypeListBigClass(Data);//公司事件类型 大类
                    break;
                case "SaveIncidentCommCode":
                    ReturnVal = SaveIncidentCommCode(Data);//添加事件类型
                    break;
                case "GetIncidentTypeListBigClassAsynchronous":
                    ReturnVal = GetIncidentTypeListBigClassAsynchronous(Data);//服务项目
                    break;
            }
            return ReturnVal;

        }

        #region 事件项目树

        #region 事件项目树--异步--返回0

        /// <summary>
        /// With a search term this returns a full filtered tree; without one it returns only the
        /// level under Pid, for a client that expands the tree node by node.
        /// </summary>
        private string GetIncidentTypeListAsyn(DataTable Data)
        {
            DataRow drData = Data.Rows[0];

            string CostName = "";
            string hClassID = "";//录入事件时，自己选择的的事件类型不能选择
            string IsEdit = string.Empty;
            string CommID = string.Empty;
            string PID = string.Empty;

            if (Data.Columns.Contains("CostName"))
            {
                CostName = drData["CostName"].ToString();
            }

            if (Data.Columns.Contains("hClassID"))
            {
                hClassID = drData["hClassID"].ToString();
            }

            // Pid is used only by the branch without a search term, as the parent code whose
            // children are fetched.
            if (Data.Columns.Contains("Pid"))
            {
                PID = drData["Pid"].ToString();
            }

            //是否是编辑-事件项目树
            if (Data.Columns.Contains("IsEdit"))
            {
                IsEdit = drData["IsEdit"].ToString();
            }

            // Only the presence of the column is checked here, unlike the other handlers, so a
            // blank CommID value is passed on as is instead of falling back to the login
            // community.
            if (Data.Columns.Contains("CommID"))
            {
                CommID = drData["CommID"].ToString();
            }
            else
            {
                CommID = Bp.LoginCommID;
            }

            EasyUiTree tree = new EasyUiTree();
            DataTable dt;


            string treeJson = string.Empty;

            // Any non-empty IsEdit gives 1, whatever its text: "0" and "false" both give 1; only a
            // missing or empty value gives 0.
            int isEdit = 0;
            if (!string.IsNullOrEmpty(IsEdit))
                isEdit = 1;

            if (!string.IsNullOrEmpty(CostName))//有搜索条件
            {
                // isAll works the same way: any non-empty value selects the company-wide node
                // list, which takes no community, hClassID or search term.
                if (Data.Columns.Contains("isAll") && !string.IsNullOrEmpty(drData["isAll"].ToString()))
                {
                    dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpIncidentType_GetAllNodes();

                    // This branch puts CorpTypeID, not TypeID, into each node's attributes.
                    treeJson = tree.GetTreeJsonByTable(dt, "TypeCode", "TypeName", "PrentTypeCode", "", "TypeCode,CorpTypeID,IsTreeRoot,RatedWorkHour,KPIRatio,FullTypeName");
                }
                else
                {
                    if (!string.IsNullOrEmpty(IsEdit))
                        isEdit = 1;

                    dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpIncidentType_GetAllNodes(AppGlobal.StrToInt(CommID), AppGlobal.StrToInt(hClassID), CostName, isEdit);
                    treeJson = tree.GetTreeJsonByTable(dt, "TypeCode", "TypeName", "PrentTypeCode", "", "TypeCode,TypeID,IsTreeRoot,RatedWorkHour,KPIRatio,FullTypeName");
                }
            }
            else
            {
                //大类
                dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpIncidentType_GetAllNodesAsyn(AppGlobal.StrToInt(CommID), AppGlobal.StrToInt(hClassID), CostName, isEdit, PID);

                // CostName is always empty on this branch, so the procedure is steered by
                // community, hClassID, the edit flag and PID.
                treeJson = tree.GetTreeJsonByTable_Asynchronous1(dt, "TypeCode", "TypeName", "PrentTypeCode", "", "TypeCode,TypeID,IsTreeRoot,RatedWorkHour,KPIRatio,FullTypeName");
            }

            return treeJson;


        }

        #endregion

        #region 事件项目树--返回所有数据

        /// <summary>
        /// Returns the whole tree at once, unlike the asynchronous variant; IsClosed goes to the
        /// tree builder and is "0" when the column is absent.
        /// </summary>
        private string GetIncidentTypeList(DataTable Data)
        {
            DataRow drData = Data.Rows[0];

            string CostName = "";
            string hClassID = "";//录入事件时，自己选择的的事件类型不能选择
            string IsEdit = string.Empty;
            string CommID = string.Empty;
            string IsClosed = "0";

            if (Data.Columns.Contains("CostName"))
            {
                CostName = drData["CostName"].ToString();
            }

            if (Data.Columns.Contains("hClassID"))
            {
                hClassID = drData["hClassID"].ToString();
            }

            //是否是编辑-事件项目树
            if (Data.Columns.Contains("IsEdit"))
            {
                IsEdit = drData["IsEdit"].ToString();
            }

            if (Data.Columns.Contains("IsClosed"))
            {
                IsClosed = drData["IsClosed"].ToString();
            }

            // CommID falls back to the login community when the column is missing or holds only
            // whitespace.
            if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(drData["CommID"].ToString()))
            {
                CommID = drData["CommID"].ToString();
            }
            else
            {
                CommID = Bp.LoginCommID;
            }

            EasyUiTree tree = new EasyUiTree();
            DataTable dt;

            string treeJson = string.Empty;
            if (Data.Columns.Contains("isAll") && !string.IsNullOrEmpty(drData["isAll"].ToString()))
            {
                dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpIncidentType_GetAllNodes();
                // The isAll branch ignores CostName and community, and carries CorpTypeID in the
                // node attributes.
                treeJson = tree.GetIncidentTypeTreeJsonByTable_Closed(dt, "TypeCode", "TypeName", "PrentTypeCode", "", "TypeCode,CorpTypeID,IsTreeRoot,RatedWorkHour,KPIRatio,FullTypeName,IsBigClass", IsClosed);
            }
            else
            {

                int isEdit = 0;
                if (!string.IsNullOrEmpty(IsEdit))
                    isEdit = 1;

                // Filtered by community, the class from hClassID, the search term and the edit
                // flag; the attribute list carries TypeID where the isAll branch carries
                // CorpTypeID.
                dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpIncidentType_GetAllNodes(AppGlobal.StrToInt(CommID), AppGlobal.StrToInt(hClassID), CostName, isEdit);//公司事件类型全部节点
                treeJson = tree.GetIncidentTypeTreeJsonByTable_Closed(dt, "TypeCode", "TypeName", "PrentTypeCode", "", "TypeCode,TypeID,IsTreeRoot,RatedWorkHour,KPIRatio,FullTypeName,IsBigClass", IsClosed);
            }
            return treeJson;
        }

        #endregion
        #region 事件项目树--返回未关闭的数据

        /// <summary>
        /// Takes the same inputs as GetIncidentTypeList except IsClosed, and builds its tree with
        /// GetTreeJsonByTable, which takes no closed flag.
        /// </summary>
        private string GetIncidentTypeList1(DataTable Data)
        {
            DataRow drData = Data.Rows[0];

            string CostName = "";
            string hClassID = "";//录入事件时，自己选择的的事件类型不能选择
            string IsEdit = string.Empty;
            string CommID = string.Empty;

            if (Data.Columns.Contains("CostName"))
            {
                CostName = drData["CostName"].ToString();
            }

            if (Data.Columns.Contains("hClassID"))
            {
                hClassID = drData["hClassID"].ToString();
            }

            //是否是编辑-事件项目树
            if (Data.Columns.Contains("IsEdit"))
            {
                IsEdit = drData["IsEdit"].ToString();
            }

            if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(drData["CommID"].ToString()))
            {
                CommID = drData["CommID"].ToString();
            }
            else
            {
                CommID = Bp.LoginCommID;
            }

            EasyUiTree tree = new EasyUiTree();
            DataTable dt;

            string treeJson = string.Empty;
            if (Data.Columns.Contains("isAll") && !string.IsNullOrEmpty(drData["isAll"].ToString()))
            {
                // Unlike the other isAll branches, this one does pass the search term, to
                // GetAllNodes1.
                dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpIncidentType_GetAllNodes1(CostName);
                treeJson = tree.GetTreeJsonByTable(dt, "TypeCode", "TypeName", "PrentTypeCode", "", "TypeCode,CorpTypeID,IsTreeRoot,RatedWorkHour,KPIRatio,FullTypeName,IsBigClass");
            }
            else
            {

                int isEdit = 0;
                if (!string.IsNullOrEmpty(IsEdit))
                    isEdit = 1;

                dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpIncidentType_GetAllNodes(AppGlobal.StrToInt(CommID), AppGlobal.StrToInt(hClassID), CostName, isEdit);//公司事件类型全部节点
                // IsBigClass appears only in the isAll branch's attribute list, not in this one.
                treeJson = tree.GetTreeJsonByTable(dt, "TypeCode", "TypeName", "PrentTypeCode", "", "TypeCode,TypeID,IsTreeRoot,RatedWorkHour,KPIRatio,FullTypeName");
            }
            return treeJson;
        }

        #endregion

        #endregion

        #region 区域楼宇树

        /// <summary>
        /// Builds a tree of nodes keyed by BuildTreeCode and linked by PrentBuildTreeCode for one
        /// community, using CustDlg_List.aspx as a filter argument.
        /// </summary>
        private string GetCustNameList(DataTable Data)
        {
            string ucommID = "";
            string ClassID = "";//原来的分类类型

            int CommID = AppGlobal.StrToInt(ucommID);
            // When the parsed community ID is 0, the community from the login session is used
            // instead.
            if (CommID == 0)

            {
                CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            }

            string _page_file = "CustDlg_List.aspx";
            // The page file name and the parsed class ID go to the filter procedure together with
            // the community.
            DataTable dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CustomerLive_TreeFilter(CommID, _page_file, AppGlobal.StrToInt(ClassID));
            EasyUiTree tree = new EasyUiTree();
            // The tree starts at the empty parent code and carries only BuildTreeCode as a node
            // attribute.
            string treeJson = tree.GetTreeJsonByTable(dt, "BuildTreeCode", "BuildTreeName", "PrentBuildTreeCode", "", "BuildTreeCode");

            return treeJson;

        }

        #endregion

        #region 楼宇树

        /// <summary>
        /// Uses the same community fallback as GetCustNameList, but its filter procedure takes a
        /// customer ID in place of the page file name.
        /// </summary>
        private string GetRoomSignList(DataTable Data)
        {
            string ucommID = "";
            string ClassID = "";

            int CommID = AppGlobal.StrToInt(ucommID);
            if (CommID == 0)

            {
                CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            }

            int SelInCustID = AppGlobal.StrToInt(ClassID);

            EasyUiTree tree = new EasyUiTree();
            DataTable dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Building_TreeFilter(CommID, SelInCustID);

            // Same node, text and parent columns as the area tree, so both trees share one JSON
            // shape.
            string treeJson = tree.GetTreeJsonByTable(dt, "BuildTreeCode", "BuildTreeName", "PrentBuildTreeCode", "", "BuildTreeCode");

            return treeJson;
        }

        #endregion

        #region 事件项目树--大类--同树结构

        /// <summary>
        /// 事件项目树   大类-所有节点
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetIncidentTypeListBigClass(DataTable Data)
        {
            // Reads the filters from the first row and runs the stored procedure directly instead
            // of through VelneRo.
            DataRow drData = Data.Rows[0];

            string CostName = "";
            string hClassID = "";//录入事件时，自己选择的的事件类型不能选择
            string IsEdit = string.Empty;
            string CommID = string.Empty;

            if (Data.Columns.Contains("CostName"))
            {
                CostName = drData["CostName"].ToString();
            }

            // hClassID is taken only when non-empty; otherwise it stays "" and reaches @ClassID
            // through StrToInt.
            if (Data.Columns.Contains("hClassID") && !string.IsNullOrEmpty(drData["hClassID"].ToString()))
            {
                hClassID = drData["hClassID"].ToString();
            }

            //是否是编辑-事件项目树
            if (Data.Columns.Contains("IsEdit"))
            {
                IsEdit = drData["IsEdit"].ToString();
            }

            // A CommID of "0" also falls back to the login community, as a missing or blank one
            // does.
            if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(drData["CommID"].ToString()) && drData["CommID"].ToString() != "0")
            {
                CommID = drData["CommID"].ToString();
            }
            else
            {
                CommID = Bp.LoginCommID;
            }

            string Duty = "";

            if (Data.Columns.Contains("Duty"))
            {
                Duty = drData["Duty"].ToString();
            }

            string IncidentPlace = "";

            if (Data.Columns.Contains("IncidentPlace"))
            {
                // The code or the label is accepted: "1" or 户内 gives 户内, "2" or 公区 gives 公区; any
                // other value, or a missing column, leaves it empty.
                if (drData["IncidentPlace"].ToString() == "1" || drData["IncidentPlace"].ToString() == "户内")
                {
                    IncidentPlace = "户内";
                }

                if (drData["IncidentPlace"].ToString() == "2" || drData["IncidentPlace"].ToString() == "公区")
                {
                    IncidentPlace = "公区";
                }
            }

            EasyUiTree tree = new EasyUiTree();
            DataTable dt;

            string treeJson = string.Empty;

            int isEdit = 0;
            if (!string.IsNullOrEmpty(IsEdit))
                isEdit = 1;

            // DbHelperSQL.ConnectionString is static, so this value is seen by every later use of
            // DbHelperSQL in the process, not only by this request.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = new SqlParameter[] {
            new SqlParameter("@CommID",SqlDbType.Int),
            new SqlParameter("@ClassID",SqlDbType.Int, 0),
            new SqlParameter("@CostName",SqlDbType.VarChar,50),
            new SqlParameter("@IsEnabled",SqlDbType.VarChar,50),
            new SqlParameter("@Duty",SqlDbType.VarChar,50),
            new SqlParameter("@IncidentPlace",SqlDbType.VarChar,50)
            };
            // CommID is a string bound to an Int parameter, so a non-numeric value fails when the
            // command runs.
            parameters[0].Value = CommID;
            parameters[1].Value = AppGlobal.StrToInt(hClassID);
            parameters[2].Value = CostName;
            // The edit flag is sent as @IsEnabled: 1 for any non-empty IsEdit, otherwise 0.
            parameters[3].Value = isEdit;
            parameters[4].Value = Duty;
            parameters[5].Value = IncidentPlace;
            // The helper that runs the procedure is built from
            // PubConstant.PrivateConnectionString, not from the static value set above.
            ELBELIA.DBUtility.DbHelperSQLP HRSql = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            string strSql = "Proc_HSPR_IncidentType_GetAllNodes_NewComm_Big";
            // Only the first result set returned by the procedure is used.
            dt = HRSql.RunProcedure(strSql, parameters, "TT").Tables[0];

            // The tree starts at the empty parent code, and the attributes also carry the
            // complaint and limit columns the procedure returns.
            treeJson = tree.GetTreeJsonByTable(dt, "TypeCode", "TypeName", "PrentTypeCode", "", "TypeCode,TypeID,IsTreeRoot,RatedWorkHour,KPIRatio,FullTypeName,CorpTypeID,TypeName,IsTouSu,DealLimit,DealLimit2,DispLimit");

            return treeJson;
        }

        /// <summary>
        /// Returns the subtree below one type code, from the _Fine procedure, with the closed-state
        /// handling of GetIncidentTypeTreeJsonByTable_Closed.
        /// </summary>
        private string GetIncidentTypeListFineClass(DataTable Data)
        {
            DataRow drData = Data.Rows[0];

            string CostName = "";
            string TypeCode = "";
            string CommID = string.Empty;

            if (Data.Columns.Contains("CostName"))
            {
                CostName = drData["CostName"].ToString();
            }

            if (Data.Columns.Contains("TypeCode"))
            {
                TypeCode = drData["TypeCode"].ToString();
            }

            string IncidentPlace = "";

            if (Data.Columns.Contains("IncidentPlace"))
            {
                // Unlike the big-class handlers, IncidentPlace is passed through unchanged, so the
                // procedure receives "1", 户内 or whatever else the caller sent.
                IncidentPlace = drData["IncidentPlace"].ToString();
            }

            string IsClosed = "0";
            if (Data.Columns.Contains("IsClosed"))
            {
                IsClosed = drData["IsClosed"].ToString();
            }

            if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(drData["CommID"].ToString()) && drData["CommID"].ToString() != "0")
            {
                CommID = drData["CommID"].ToString();
            }
            else
            {
                CommID = Bp.LoginCommID;
            }


            EasyUiTree tree = new EasyUiTree();
            DataTable dt;

            string treeJson = string.Empty;

            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = new SqlParameter[] {
            new SqlParameter("@CommID",SqlDbType.Int),
            new SqlParameter("@TypeCode",SqlDbType.VarChar, 50),
            new SqlParameter("@CostName",SqlDbType.VarChar,50),
            new SqlParameter("@IsEnabled",SqlDbType.Int, 0),
            new SqlParameter("@IncidentPlace",SqlDbType.VarChar,50)
            };
            parameters[0].Value = CommID;
            parameters[1].Value = TypeCode;
            parameters[2].Value = CostName;
            // @IsEnabled is fixed at 0 here, because this handler has no IsEdit input.
            parameters[3].Value = 0;
            parameters[4].Value = IncidentPlace;
            ELBELIA.DBUtility.DbHelperSQLP HRSql = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            string strSql = "Proc_HSPR_IncidentType_GetAllNodes_NewComm_Fine";
            dt = HRSql.RunProcedure(strSql, parameters, "TT").Tables[0];

            // TypeCode is also the builder's root parent ID, so the JSON starts with the children
            // of that code; IsClosed is "0" unless the request sets it.
            treeJson = tree.GetIncidentTypeTreeJsonByTable_Closed(dt, "TypeCode", "TypeName", "PrentTypeCode", TypeCode, "TypeCode,TypeID,IsTreeRoot,RatedWorkHour,KPIRatio,DealLimit,DealLimit2,FullTypeName,CorpTypeID,TypeName,IsBigClass", IsClosed);

            return treeJson;
        }

        #endregion

        #region 公司事件类型 大类

        /// <summary>
        /// Lists company-wide big-class nodes filtered only by CostName; no community or edit flag
        /// applies.
        /// </summary>
        private string GetCorpIncidentTypeListBigClass(DataTable Data)
        {
            DataRow drData = Data.Rows[0];

            EasyUiTree tree = new EasyUiTree();
            DataTable dt;

            string treeJson = string.Empty;

            string CostName = "";

            if (Data.Columns.Contains("CostName"))
            {
                CostName = drData["CostName"].ToString();
            }

            dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpIncidentTypeBigClass_GetAllNodes(CostName);//公司事件类型全部节点
            treeJson = tree.GetTreeJsonByTable(dt, "TypeCode", "TypeName", "PrentTypeCode", "", "TypeCode,CorpTypeID,IsTreeRoot,RatedWorkHour,KPIRatio,FullTypeName,IsBigClass");

            return treeJson;
        }
        #endregion

        #region 保存事件商编码

        /// <summary>
        /// Registers an incident code for a community: it returns "double" when the code already
        /// exists, "false" when any exception is thrown, and otherwise a JSON object that echoes
        /// OrganCode and CommID.
        /// </summary>
        private string SaveIncidentCommCode(DataTable Data)
        {
            try
            {
                DataRow drData = Data.Rows[0];

                string OrganCode = "";

                if (Data.Columns.Contains("OrganCode"))
                {
                    OrganCode = drData["OrganCode"].ToString();
                }

                string CommID = "";

                if (Data.Columns.Contains("CommID"))
                {
                    CommID = drData["CommID"].ToString();
                }

                string IncidentCode = "";

                if (Data.Columns.Contains("IncidentCode"))
                {
                    IncidentCode = drData["IncidentCode"].ToString();
                }



                // Single quotes are doubled so the code stays inside its SQL literal; for
                // IncidentCode A'1 and CommID 12, the clause reads and IncidentCode='A''1'
                // followed by and CommID=12.
                string sqlWhere = " and IncidentCode='" + IncidentCode.Replace("'", "''") + "' ";

                // With no CommID the duplicate check is not limited to one community, so a code
                // already held by any community counts as taken.
                if (CommID != "")
                {
                    // CommID is appended as the number StrToLong returns, not as the raw text.
                    sqlWhere += " and CommID=" + AppGlobal.StrToLong(CommID) + "";
                }

                DataTable dt1 = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentCommCode_Filter(sqlWhere);

                // The insert runs only when the filter finds no row; the check and the insert are
                // two separate calls.
                if (dt1.Rows.Count > 0)
                {
                    return "double";
                }

                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentCommCode_Insert(IncidentCode, AppGlobal.StrToLong(CommID));

                // OrganCode is read only to be returned here; it is not stored.
                return "{\"OrganCode\":\"" + OrganCode + "\",\"CommID\":\"" + CommID + "\"}";
            }
            catch
            {

                return "false";
            }
        }

        #endregion

        #region --接收工单时的工单类型树--辅助分类--K模块--业务调度模块

        #region 事件项目树--辅助分类BigClass（疏通、清洗、维修、施工等）

        /// <summary>
        /// Builds the type tree for one auxiliary big class: a search term gives a full nested
        /// tree, and no term gives a single level under PrentTypeCode.
        /// </summary>
        private string GetIncidentTypeListBigClassAsynchronous(DataTable Data)
        {
            DataRow drData = Data.Rows[0];

            string CostName = ""; //要搜索的节点名称
            string hClassID = "";//录入事件时，自己选择的的事件类型不能选择
            string IsEdit = string.Empty;
            string CommID = string.Empty;

            if (Data.Columns.Contains("CostName"))
            {
                CostName = drData["CostName"].ToString();
            }

            if (Data.Columns.Contains("hClassID") && !string.IsNullOrEmpty(drData["hClassID"].ToString()))
            {
                hClassID = drData["hClassID"].ToString();
            }

            //是否是编辑-事件项目树
            if (Data.Columns.Contains("IsEdit"))
            {
                IsEdit = drData["IsEdit"].ToString();
            }

            if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(drData["CommID"].ToString()) && drData["CommID"].ToString() != "0")
            {
                CommID = drData["CommID"].ToString();
            }
            else
            {
                CommID = Bp.LoginCommID;
            }


            string PrentTypeCode = string.Empty;
            // PrentTypeCode chooses the level the procedure returns; it stays empty when the
            // column is missing or blank.
            if (Data.Columns.Contains("PrentTypeCode") && !string.IsNullOrEmpty(drData["PrentTypeCode"].ToString()))
            {
                PrentTypeCode = drData["PrentTypeCode"].ToString();
            }

            string Duty = "";

            if (Data.Columns.Contains("Duty"))
            {
                Duty = drData["Duty"].ToString();
            }

            string IncidentPlace = "";

            if (Data.Columns.Contains("IncidentPlace"))
            {
                if (drData["IncidentPlace"].ToString() == "1" || drData["IncidentPlace"].ToString() == "户内")
                {
                    IncidentPlace = "户内";
                }

                if (drData["IncidentPlace"].ToString() == "2" || drData["IncidentPlace"].ToString() == "公区")
                {
                    IncidentPlace = "公区";
                }
            }

            // IsBigClass is read without a column check, so the request must carry that column or
            // the indexer throws before any query runs; only 2, 4, 5 and 6 or their labels map,
            // and "3" or any other value leaves 0.
            int IsBigClass = 0; //大类类型：1自动 2维修 3 竣工 4清洗 5 疏通

            //家政不存在1自动和3竣工，后面继续按大类查找service层，增加综合维修
            if (drData["IsBigClass"].ToString() == "2" || drData["IsBigClass"].ToString() == "维修")
            {
                IsBigClass = 2;
            }

            if (drData["IsBigClass"].ToString() == "4" || drData["IsBigClass"].ToString() == "清洗")
            {
                IsBigClass = 4;
            }

            if (drData["IsBigClass"].ToString() == "5" || drData["IsBigClass"].ToString() == "疏通")
            {
                IsBigClass = 5;
            }

            if (drData["IsBigClass"].ToString() == "6" || drData["IsBigClass"].ToString() == "综合")
            {
                IsBigClass = 6;
            }


            EasyUiTree tree = new EasyUiTree();
            DataSet ds;

            string treeJson = string.Empty;

            int isEdit = 0;
            if (!string.IsNullOrEmpty(IsEdit))
                isEdit = 1;

            // Same process-wide static connection-string assignment as in
            // GetIncidentTypeListBigClass.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = new SqlParameter[] {
            new SqlParameter("@CommID",SqlDbType.Int),
            new SqlParameter("@ClassID",SqlDbType.Int, 0),
            new SqlParameter("@CostName",SqlDbType.VarChar,50),
            new SqlParameter("@IsEnabled",SqlDbType.VarChar,50),
            new SqlParameter("@Duty",SqlDbType.VarChar,50),
            new SqlParameter("@IncidentPlace",SqlDbType.VarChar,50),
            new SqlParameter("@IsBigClass",SqlDbType.Int, 0),
            new SqlParameter("@PrentTypeCode",SqlDbType.VarChar,50),
            };
            parameters[0].Value = CommID;
            parameters[1].Value = AppGlobal.StrToInt(hClassID);
            parameters[2].Value = CostName;
            parameters[3].Value = isEdit;
            parameters[4].Value = Duty;
            parameters[5].Value = IncidentPlace;
            // @IsBigClass is 0 when the value matched none of the four classes.
            parameters[6].Value = IsBigClass;
            parameters[7].Value = PrentTypeCode;
            ELBELIA.DBUtility.DbHelperSQLP HRSql = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            string strSql = "Proc_HSPR_IncidentType_GetAllNodes_NewComm_Big_Asynchronous";
            ds = HRSql.RunProcedure(strSql, parameters, "TT");

            DataTable dt = ds.Tables[0];

            // An empty result gives an empty string rather than an empty JSON array, so callers
            // must handle both forms.
            if (dt.Rows.Count == 0)
            {
                return "";
            }

            string result = string.Empty;

            //有搜索
            if (!string.IsNullOrEmpty(CostName))
            {
                // The search branch uses this class's builder, which nests every child found in
                // the table and marks a node closed only when TypeCodeCount is above 0 and none of
                // its children were returned.
                result = GetTreeJsonByTable(dt, "TypeCode", "TypeName", "PrentTypeCode", "", "TypeCode,TypeID,IsTreeRoot,RatedWorkHour,KPIRatio,FullTypeName,CorpTypeID,TypeName,IsTouSu,DealLimit,DealLimit2,DispLimit");
            
            //无搜索
            }
            else
            {
                // Rows under a non-empty PrentTypeCode fail the builder's root filter on "", so
                // its fallback lists every returned row at the top level, closed wherever
                // TypeCodeCount is above 0.
                result = GetTreeJsonByTable_Asynchronous(dt, "TypeCode", "TypeName", "PrentTypeCode", "", "TypeCode,TypeID,IsTreeRoot,RatedWorkHour,KPIRatio,FullTypeName,CorpTypeID,TypeName,IsTouSu,DealLimit,DealLimit2,DispLimit");
            }

            return result;
        }

        #region 异步的查询方法

        /// <summary>
        /// Output buffer shared by both builders across recursion: each level appends to it, and
        /// the outermost call returns its whole content.
        /// </summary>
        StringBuilder results = new StringBuilder();
        /// <summary>
        /// Holds text not yet moved to results; each builder call first flushes it, which is how a
        /// parent's open node and its children key come just before the child array.
        /// </summary>
        StringBuilder sbs = new StringBuilder();

        /// <summary>
        /// 将dataRow[]转换成treeJson
        /// </summary>
        /// <param name="idCol">节点ID列名</param>
        /// <param name="txtCol">节点文本列名</param>
        /// <param name="rela">节点关联列名</param>
        /// <param name="pId">父节点ID</param>
        /// <param name="Attribute">节点属性列名，逗号分隔</param>
        public string GetTreeJsonByTable_Asynchronous(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute)
        {
            // Flushes what the parent left pending, so this level's array follows it directly in
            // results.
            results.Append(sbs.ToString());
            sbs.Clear();

            if (tabel.Rows.Count > 0)
            {
                //如果子节点为空，转为叶子节点
                sbs.Append("[");

                // ISNULL makes a null parent code count as empty, so a pId of "" matches the rows
                // that have no parent.
                string odataRelalOr0 = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                //先查询父节点为指定值
                DataRow[] datarows = tabel.Select(odataRelalOr0);

                //若为空则查询所有
                if (datarows.Length == 0)
                {
                    // If no row has pId as its parent, every row in the table becomes a node at
                    // this level.
                    datarows = tabel.Select();
                }

                //但不为空都为指定Json串
                if (datarows.Length > 0)
                {

                    foreach (DataRow drow in datarows)
                    {
                        string ls_attr = "";
                        string[] dl1s = Attribute.Split(',');
                        for (int i = 0; i < dl1s.Length; i++)
                        {
                            ls_attr = ls_attr + ",\"" + dl1s[i].ToString() + "\":\"" + drow[dl1s[i].ToString()].ToString() + "\"";
                        }

                        // Drops the leading comma the loop builds; with Attribute
                        // "TypeCode,TypeName", a row gives "TypeCode":"A1","TypeName":"Pipes".
                        if (ls_attr != "") ls_attr = ls_attr.Substring(1);

                        // TypeCodeCount must be a column of the table; a value above 0 makes the
                        // node closed, any other number open, and a null value makes
                        // Convert.ToInt32 throw.
                        if (Convert.ToInt32(drow["TypeCodeCount"]) > 0)
                        {
                            sbs.Append("{\"id\":\"" + drow[idCol]?.ToString() + "\",\"text\":\"" + drow[txtCol]?.ToString() + "\",\"state\":\"closed\",\"attributes\":{" + ls_attr + "}");
                        }
                        else
                        {
                            sbs.Append("{\"id\":\"" + drow[idCol]?.ToString() + "\",\"text\":\"" + drow[txtCol]?.ToString() + "\",\"state\":\"open\",\"attributes\":{" + ls_attr + "}");
                        }

                        // Children are found by exact parent code, and the node's closing brace is
                        // held back so the recursive call can write the children array inside it.
                        if (tabel.Select(string.Format("{0}='{1}'", rela, drow[idCol])).Length > 0)
                        {
                            sbs.Append(",\"children\":");
                            // The return value is ignored; the children reach the output through
                            // results.
                            GetTreeJsonByTable_Asynchronous(tabel, idCol, txtCol, rela, drow[idCol], Attribute);
                            results.Append(sbs.ToString());
                            sbs.Clear();
                        }
                        results.Append(sbs.ToString());
                        sbs.Clear();
                        // The closing brace and separator wait in sbs and are flushed with the
                        // next node, or trimmed after the loop.
                        sbs.Append("},");
                    }
                    // Removes the comma of the last "},"; traced through, row A with no parent and
                    // row B under A give [{A...,"children":[{B...}]}].
                    sbs = sbs.Remove(sbs.Length - 1, 1);
                }

                sbs.Append("]");
                results.Append(sbs.ToString());
                sbs.Clear();
            }
            // Every level returns the same accumulated text; only the outermost caller uses it.
            return results.ToString();
        }

        /// <summary>
        /// 将dataRow[]转换成treeJson
        /// </summary>
        /// <param name="idCol">节点ID列名</param>
        /// <param name="txtCol">节点文本列名</param>
        /// <param name="rela">节点关联列名</param>
        /// <param name="pId">父节点ID</param>
        /// <param name="Attribute">节点属性列名，逗号分隔</param>
        public string GetTreeJsonByTable(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute)
        {
            // Same flush-then-recurse scheme as GetTreeJsonByTable_Asynchronous; only the rule for
            // the closed state differs.
            results.Append(sbs.ToString());
            sbs.Clear();

            if (tabel.Rows.Count > 0)
            {
                //如果子节点为空，转为叶子节点
                sbs.Append("[");

                string odataRelalOr0 = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                //先查询父节点为指定值
                DataRow[] datarows = tabel.Select(odataRelalOr0);

                //若为空则查询所有
                if (datarows.Length == 0)
                {
                    // As in the asynchronous builder, a level with no rows under pId lists the
                    // whole table.
                    datarows = tabel.Select();
                }

                //但不为空都为指定Json串
                if (datarows.Length > 0)
                {

                    foreach (DataRow drow in datarows)
                    {
                        string ls_attr = "";
                        string[] dl1s = Attribute.Split(',');
                        for (int i = 0; i < dl1s.Length; i++)
                        {
                            ls_attr = ls_attr + ",\"" + dl1s[i].ToString() + "\":\"" + drow[dl1s[i].ToString()].ToString() + "\"";
                        }

                        // Removes the leading comma so the attributes form a valid list of
                        // key-value pairs.
                        if (ls_attr != "") ls_attr = ls_attr.Substring(1);

                        //只有叶子节点才状态才可以点击，所以第二次判断应该放在这里
                        if (Convert.ToInt32(drow["TypeCodeCount"]) > 0 && tabel.Select(string.Format(" {0} = '{1}' ", rela, drow[idCol].ToString())).Length == 0)
                        {
                            // Closed only when TypeCodeCount is above 0 and the table holds none
                            // of this node's children; a node whose children were returned is open
                            // and gets them inline.
                            sbs.Append("{\"id\":\"" + drow[idCol]?.ToString() + "\",\"text\":\"" + drow[txtCol]?.ToString() + "\",\"state\":\"closed\",\"attributes\":{" + ls_attr + "}");
                        }
                        else
                        {
                            sbs.Append("{\"id\":\"" + drow[idCol]?.ToString() + "\",\"text\":\"" + drow[txtCol]?.ToString() + "\",\"state\":\"open\",\"attributes\":{" + ls_attr + "}");
                        }

                        if (tabel.Select(string.Format("{0}='{1}'", rela, drow[idCol])).Length > 0)
                        {
                            sbs.Append(",\"children\":");
                            // The children are written into results through the shared buffers;
                            // the returned string is not used here.
                            GetTreeJsonByTable(tabel, idCol, txtCol, rela, drow[idCol], Attribute);
                            results.Append(sbs.ToString());
                            sbs.Clear();
                        }
                        results.Append(sbs.ToString());
                        sbs.Clear();
                        sbs.Append("},");
                    }
                    // Removes the comma after the last node's closing brace before the array is
                    // closed.
                    sbs = sbs.Remove(sbs.Length - 1, 1);
                }

                sbs.Append("]");
                results.Append(sbs.ToString());
                sbs.Clear();
            }
            // The outermost call returns the complete JSON accumulated in results.
            return results.ToString();
        }
        #endregion
        #endregion

        #endregion

    }
}
