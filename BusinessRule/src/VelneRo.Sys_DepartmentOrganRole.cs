/*
 * Wraps the stored procedures and RDA helper classes that read and write departments,
 * organizations, roles, role permissions, power-node assignments and role links, returning query
 * results as DataTable objects. Most methods follow one pattern: build a DbParamters with
 * CommandText, CommandType.StoredProcedure, a comma-separated ProcParamters name list and matching
 * Add calls. They then run it through DAccess.DataTable or DAccess.Excute, and most public methods
 * call this.Dispose before returning. Organization inserts and department moves first query the
 * largest existing child code under a parent and derive the next code from it. BulidTreeNumNext or
 * BuildTreeNumNextNew does that derivation. The write runs only after this lookup. Insert, update,
 * delete and filter for organs, roles and role permissions go through the RDASys* classes, using
 * the matching DbParamtersEnum command.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Sys;
using System.Data.SqlClient;
using RuleDataAchieve;
using RuleDataAchieve.Sys;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 部门

        #region 自定义函数

        /// <summary>
        /// 根据SQL过滤部门数据
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Sys_Department_FilterPlanDepCode(string SQLEx)
        {
            // Sends the caller's filter text as the single @SQLEx argument, declared with size
            // 1000, and returns whatever rows the procedure produces. The ProcParamters list names
            // the argument with its @ prefix, while Add uses the bare name.
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_Department_FilterPlanDepCode";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@SQLEx";
            PMT.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(PMT);
            // The DataTable has already been obtained from DAccess before this.Dispose runs, and
            // the same fetch, dispose and return order is used by most public methods below.
            this.Dispose();
            return dt;
        }


        #endregion

        #region 基本功能

        /// <summary>
        /// 获取部门树节点编号
        /// </summary>
        /// <param name="DepCode"></param>
        /// <returns></returns>
        private string Sys_Department_GetTreeNodeMaxChildNum(string DepCode)
        {
            // Starts as an empty string, so a parent with no children (no rows returned) yields
            // "", which the callers treat as "no existing child".
            string MaxChildNum = "";
            // The RDA helper is given only the parent DepCode and asked for the
            // GetTreeNodeMaxChildNum command; the SQL text comes from the RuleDataAchieve.Sys
            // layer.
            RDASysDepartment RDA_EXEC = new RDASysDepartment();
            RDA_EXEC.Item.DepCode = DepCode;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.GetTreeNodeMaxChildNum);
            DataTable dt = DAccess.DataTable(PMT);
            if (dt.Rows.Count > 0)
            {
                // Only the first column of the first row is read; a DBNull value there becomes ""
                // through ToString.
                MaxChildNum = dt.Rows[0][0].ToString();
            }
            // This private lookup does not call this.Dispose, and Sys_Department_DepMove goes on
            // to run another command on DAccess right after using its result.
            dt.Dispose();

            return MaxChildNum;
        }


        /// <summary>
        /// 根据SQL过滤部门数据
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Sys_Department_FilterCount(string SQLEx)
        {
            // Same single-argument pattern as the filter above, pointed at the department count
            // procedure; the caller's SQLEx text is passed through unchanged.
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_Department_FilterCount";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@SQLEx";
            PMT.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 部门树数量
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Sys_Department_FilterCountTree(string SQLEx)
        {
            // Tree-count variant of the call above, again with one @SQLEx argument of size 1000.
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_Department_FilterCountTree";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@SQLEx";
            PMT.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 部门树岗位人员数量
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Person_Department_Post_FilterCount(string SQLEx)
        {
            // Calls the allocation-count procedure with the caller's @SQLEx text and returns its
            // rows.
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_Pm_AllocationCount_FilterCount";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@SQLEx";
            PMT.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 获取子层级最大长度
        /// </summary>
        /// <returns></returns>
        public DataTable Sys_Department_FilterLevel()
        {
            // No parameters are added and ProcParamters is left unset, so the procedure is called
            // without arguments.
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_Department_FilterLevel";
            PMT.CommandType = CommandType.StoredProcedure;
            DataTable dt = DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }
         /// <summary>
        /// 获取子层级key
        /// </summary>
        /// <returns></returns>
        public DataTable Sys_Department_FilterLevelSortDepCode()
        {
            // Like the level query above, this runs with no arguments and returns the procedure's
            // rows as they come.
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_Department_FilterLevelSortDepCode";
            PMT.CommandType = CommandType.StoredProcedure;
            DataTable dt = DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 部门调动
        /// </summary>
        /// <param name="DepCode"></param>
        public void Sys_Department_DepMove(string OldDepCode, string NewDepCode, string NewDepName)
        {
            // Looks up the largest existing child code under the target parent NewDepCode before
            // anything is written; the new code is derived from it, so this query must come first.
            string strMaxChildNum = Sys_Department_GetTreeNodeMaxChildNum(NewDepCode);

            //构建部门编码
            NewDepCode = this.BulidTreeNumNext(strMaxChildNum, NewDepCode);
            // By this point NewDepCode has been reassigned from the target parent code to the
            // generated child code, so the procedure receives the moved department's new code, not
            // the parent. Only BulidTreeNumNext is used here; the two-character overflow branch
            // used when inserting organs is not applied.
            DbParamters DbPMT = new DbParamters();
            DbPMT.CommandText = "Proc_Sys_Department_DepMove";
            DbPMT.CommandType = CommandType.StoredProcedure;
            DbPMT.ProcParamters = "@OldDepCode,@NewDepCode,@NewDepName";
            // Both codes are declared with size 20 and the new name with size 50.
            DbPMT.Add("OldDepCode", OldDepCode, 20);
            DbPMT.Add("NewDepCode", NewDepCode, 20);
            DbPMT.Add("NewDepName", NewDepName, 50);
            DAccess.Excute(DbPMT);
            this.Dispose();

        }

        /// <summary>
        /// 检测删除
        /// </summary>
        /// <param name="DepCode"></param>
        /// <returns></returns>
        public DataTable Sys_Department_CheckDel(string DepCode)
        {
            // Passes the department code to the check procedure and returns its rows unchanged;
            // deciding what a returned row means is left to the caller.
            DbParamters DbPMT = new DbParamters();
            DbPMT.CommandText = "Proc_Sys_Department_CheckDel";
            DbPMT.CommandType = CommandType.StoredProcedure;
            DbPMT.ProcParamters = "@DepCode";
            DbPMT.Add("DepCode", DepCode, 20);
            DataTable dt = DAccess.DataTable(DbPMT);
            this.Dispose();
            return dt;
        }


        #endregion
        #region
        /// <summary>
        /// Advances a tree code by stepping its last two characters through the 52-letter sequence
        /// A–Z followed by a–z, keeping every earlier character as it is. strNum must be at least
        /// two characters long, or Substring throws. It handles the step past the numeric suffix 99
        /// and carries from the last position into the one before it.
        /// </summary>
        public string BuildTreeNumNextNew(string strNum)
        {
            //{a~z,A~Z}
            string mABC = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

            int mABCLenth = mABC.Length;

            // Second-to-last character; the last one is read into nextNum2 just below.
            string nextNum = strNum.Substring(strNum.Length - 2, 1);

            //设置树节点的位置 

            string nextNum2 = strNum.Substring(strNum.Length - 1, 1);
            string GetstrNum = "";

            //判断两位序号是否为99
            if (nextNum == "9" && nextNum2 == "9")
            {
                // The numeric suffix "99" moves on to the first letter pair, so "0199" becomes
                // "01AA".
                nextNum = mABC.Substring(0, 1);
                nextNum2 = mABC.Substring(0, 1);

                return strNum.Substring(0, strNum.Length - 2).ToString() + nextNum + nextNum2;
            }

            // Index of the last character in the letter sequence; for "01AC" it is 2, which
            // becomes 3 and gives "01AD".
            int nextPos = mABC.IndexOf(nextNum2);
            if (nextPos != -1)
            {
                nextPos = nextPos + 1;
                if (nextPos <= mABCLenth - 1)
                {
                    nextNum2 = mABC.Substring(nextPos, 1);
                }
                else
                {
                    // The last character was 'z' (index 51, so 52 is past the end). It wraps to
                    // "A" and the character before it is advanced instead: "01Az" becomes "01BA",
                    // and "01Zz" becomes "01aA" because 'Z' at index 25 is followed by 'a' at 26.
                    nextNum2 = "A";
                    // When the second-to-last character is not a letter, IndexOf gives -1 and the
                    // +1 turns it into 0, so it becomes "A"; for example "10z" becomes "1AA".
                    nextPos = mABC.IndexOf(nextNum);
                    nextPos = nextPos + 1;

                    if (nextPos <= mABCLenth)
                    {
                        nextNum = mABC.Substring(nextPos, 1);
                    }
                }
            }
            // Rejoins the untouched prefix (all but the last two characters) with the two new
            // characters, so the result has the same length as strNum.
            GetstrNum = strNum.Substring(0, strNum.Length - 2).ToString() + nextNum + nextNum2;


            return GetstrNum;
        }

        /// <summary>
        /// Converts text to an int. It returns 0 when the input is "", when Convert.ToInt32 throws
        /// on non-numeric or out-of-range text, and for null, which Convert.ToInt32 maps to 0.
        /// Example: "07" gives 7 and "AB" gives 0, so a letter suffix and "00" give the same
        /// result.
        /// </summary>
        public static int StrToInt(string str)
        {
            int i = 0;

            try
            {
                if (str != "")
                {

                    i = Convert.ToInt32(str);
                }
            }
            catch { }

            return i;
        }
        #endregion 
       
        #endregion

        #region 组织

        #region 自定义函数

        /// <summary>
        /// 平台新增组织基本功能，添加时自动构建编号
        /// </summary>
        /// <param name="Item">要保存的组织</param>
        /// <param name="strOrganCode">输出返回组织编码</param>
        public void Sys_Organ_Base_Insert(ref TbSysOrgan Item, out string strOrganCode)
        {
            // On entry Item.OrganCode holds the parent's code, and it is used here to find the
            // largest existing child code beneath that parent.
            string strMaxChildNum = Sys_Organ_GetTreeNodeMaxChildNum(Item.OrganCode);
            //构建组织编码
            if (strMaxChildNum == "" || strMaxChildNum == null)
            {
                // With no existing child, the lookup returns "" and the decision is left to
                // BulidTreeNumNext, given the empty maximum and the parent code.
                strOrganCode = this.BulidTreeNumNext(strMaxChildNum, Item.OrganCode);
            }
            else
            {
                string twoNum = "";
                // The last two characters of the current maximum decide the branch, so
                // strMaxChildNum must have at least two characters here.
                twoNum = strMaxChildNum.Substring(strMaxChildNum.Length - 2, 2);
                int twoNum2 = StrToInt(twoNum);
                strOrganCode = "";
                // Suffixes 01 to 98 stay on the numeric path through BulidTreeNumNext. Anything
                // StrToInt maps outside that range goes through BuildTreeNumNextNew: "99", "00",
                // or a letter pair such as "AC", which gives 0. Examples: maximum "0103" gives 3
                // and takes the numeric path; "0199" gives 99 and becomes "01AA"; "01AC" gives 0
                // and becomes "01AD".
                if (twoNum2 > 0 && twoNum2 < 99)
                {
                    strOrganCode = this.BulidTreeNumNext(strMaxChildNum, Item.OrganCode);
                }
                else
                {
                    strOrganCode = this.BuildTreeNumNextNew(strMaxChildNum);
                }
            }
            // Writes the generated code back into the caller's object before the insert. Because
            // Item is passed by ref, after the call Item.OrganCode holds the new child code
            // instead of the parent code, matching strOrganCode.
            Item.OrganCode = strOrganCode;
            // The insert command is built by RDASysOrgan from the whole Item, so every other field
            // the caller set is sent along with the new code.
            RDASysOrgan RDA_EXEC = new RDASysOrgan();
            RDA_EXEC.Item = Item;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.Insert);
            this.DAccess.Excute(PMT);
            this.Dispose();
        }

        /// <summary>
        /// Same code generation and insert as the overload above, but the generated code is also
        /// returned through OrganCode, so strOrganCode, OrganCode and Item.OrganCode all end up
        /// equal.
        /// </summary>
        public void Sys_Organ_Base_Insert(ref TbSysOrgan Item, out string strOrganCode, out string OrganCode)
        {
            string strMaxChildNum = Sys_Organ_GetTreeNodeMaxChildNum(Item.OrganCode);
            //构建组织编码
            if (strMaxChildNum == "" || strMaxChildNum == null)
            {
                strOrganCode = this.BulidTreeNumNext(strMaxChildNum, Item.OrganCode);
            }
            else
            {
                string twoNum = "";
                twoNum = strMaxChildNum.Substring(strMaxChildNum.Length - 2, 2);
                int twoNum2 = StrToInt(twoNum);
                strOrganCode = "";
                if (twoNum2 > 0 && twoNum2 < 99)
                {
                    strOrganCode = this.BulidTreeNumNext(strMaxChildNum, Item.OrganCode);
                }
                else
                {
                    strOrganCode = this.BuildTreeNumNextNew(strMaxChildNum);
                }
            }
            Item.OrganCode = strOrganCode;
            OrganCode = strOrganCode;
            RDASysOrgan RDA_EXEC = new RDASysOrgan();
            RDA_EXEC.Item = Item;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.Insert);
            this.DAccess.Excute(PMT);
            this.Dispose();
        }

        #endregion

        #region 基本功能

        /// <summary>
        /// 平台更新组织基本功能
        /// </summary>
        /// <param name="Item">要保存的组织</param>
        public void Sys_Organ_Base_Update(ref TbSysOrgan Item)
        {
            // Hands the whole Item to RDASysOrgan for the Update command; unlike insert, no code
            // is generated here, so Item.OrganCode is sent as the caller set it.
            RDASysOrgan RDA_EXEC = new RDASysOrgan();
            RDA_EXEC.Item = Item;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.Update);
            this.DAccess.Excute(PMT);
            this.Dispose();
        }



        /// <summary>
        /// 平台删除组织基本功能
        /// </summary>
        /// <param name="OrganCode">待删除的组织</param>
        public void Sys_Organ_Base_Delete(string OrganCode)
        {
            // Only OrganCode is assigned on the RDA item before the Delete command is built.
            RDASysOrgan RDA_EXEC = new RDASysOrgan();
            RDA_EXEC.Item.OrganCode = OrganCode;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.Delete);
            this.DAccess.Excute(PMT);
            this.Dispose();
        }

        /// <summary>
        /// 平台过滤组织基本功能
        /// </summary>
        /// <param name="Item">要过滤的组织</param>
        public DataTable Sys_Organ_Base_Filter(ref TbSysOrgan Item)
        {
            // The filter values come from Item as the caller filled it; the result rows are
            // returned after this.Dispose.
            RDASysOrgan RDA_EXEC = new RDASysOrgan();
            RDA_EXEC.Item = Item;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = this.DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 获取组织树节点编号
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <returns></returns>
        private string Sys_Organ_GetTreeNodeMaxChildNum(string OrganCode)
        {
            // Same lookup as the department version: first cell of the first row, or "" when there
            // are no rows. It also skips this.Dispose, and Sys_Organ_Base_Insert runs its insert
            // on DAccess right after.
            string MaxChildNum = "";
            RDASysOrgan RDA_EXEC = new RDASysOrgan();
            RDA_EXEC.Item.OrganCode = OrganCode;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.GetTreeNodeMaxChildNum);
            DataTable dt = this.DAccess.DataTable(PMT);
            if (dt.Rows.Count > 0)
            {
                MaxChildNum = dt.Rows[0][0].ToString();
            }
            dt.Dispose();

            return MaxChildNum;
        }
        //执行无参数的业务查询

        /// <summary>
        /// 获取组织树节点
        /// </summary>
        /// <returns></returns>
        public DataTable Sys_Organ_GetNodes()
        {
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_Organ_GetNodes";
            PMT.CommandType = CommandType.StoredProcedure;
            // ProcParamters is set to an empty list because no arguments are added.
            PMT.ProcParamters = "";
            DataTable dt = this.DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 获取组织树节点
        /// </summary>
        /// <param name="UserCode">用户权限</param>
        /// <returns></returns>
        public DataTable Sys_Organ_GetAllNodes(string UserCode, string OrganCorp)
        {
            // Both UserCode and OrganCorp are passed with size 20, so the node list is requested
            // per user and per OrganCorp value.
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_Organ_GetAllNodes";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@UserCode,@OrganCorp";
            PMT.Add("UserCode", UserCode, 20);
            PMT.Add("OrganCorp", OrganCorp, 20);
            DataTable dt = this.DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Extends the call above with index, BuildSNum, CommID and FloorSum, each added with a
        /// size argument of 20; index is an int value but is added the same way as the strings.
        /// </summary>
        public DataTable Sys_Organ_GetAllNodes_New(string UserCode, string OrganCorp, int index, string BuildSNum, string CommID, string FloorSum)
        {
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_Organ_GetAllNodes_New";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@UserCode,@OrganCorp,@index,@BuildSNum,@CommID,@FloorSum";
            PMT.Add("UserCode", UserCode, 20);
            PMT.Add("OrganCorp", OrganCorp, 20);
            PMT.Add("index", index, 20);
            PMT.Add("BuildSNum", BuildSNum, 20);
            PMT.Add("CommID", CommID, 20);
            PMT.Add("FloorSum", FloorSum, 20);
            DataTable dt = this.DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 获取组织树节点
        /// </summary>
        /// <param name="UserCode">用户权限</param>
        /// <returns></returns>
        public DataTable Sys_Organ_GetEntryNodes(string UserCode)
        {
            // Single-argument form of the entry-node query; the overload below calls the same
            // procedure with an extra @OrganCode.
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_Organ_GetEntryNodes";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@UserCode";
            PMT.Add("UserCode", UserCode, 20);
            DataTable dt = this.DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }

        public DataTable Sys_Organ_GetEntryNodes(string UserCode, string OrganCode)
        {
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_Organ_GetEntryNodes";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@UserCode,@OrganCode";
            PMT.Add("UserCode", UserCode, 20);
            PMT.Add("OrganCode", OrganCode, 20);
            DataTable dt = this.DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Returns true when the check procedure yields no rows for this OrganCode and false as
        /// soon as it yields at least one; the table is disposed before the result is returned.
        /// </summary>
        public bool Sys_Organ_CheckUse(string OrganCode)
        {
            bool bln = true;
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_Organ_CheckUse";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@OrganCode";
            PMT.Add("OrganCode", OrganCode, 20);
            DataTable dt = this.DAccess.DataTable(PMT);
            if (dt.Rows.Count > 0)
            {
                bln = false;
            }
            dt.Dispose();
            this.Dispose();
            return bln;
        }
        /// <summary>
        /// Same rule as Sys_Organ_CheckUse against the CheckComp procedure: any returned row gives
        /// false, no rows gives true.
        /// </summary>
        public bool Sys_Organ_CheckComp(string OrganCode)
        {
            bool bln = true;
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_Organ_CheckComp";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@OrganCode";
            PMT.Add("OrganCode", OrganCode, 20);
            DataTable dt = this.DAccess.DataTable(PMT);
            if (dt.Rows.Count > 0)
            {
                bln = false;
            }
            dt.Dispose();
            this.Dispose();
            return bln;
        }

        #endregion

        #endregion

        #region 角色

        #region 基本功能

        /// <summary>
        /// 平台新增角色基本功能，添加时自动构建编号
        /// </summary>
        /// <param name="Item">要保存的角色</param>
        public void Sys_Role_Base_Insert(ref TbSysRole Item)
        {
            // The incoming Item.RoleCode is not a parent code here: it is passed as SQL extension
            // text to Sys_Role_GetMaxNum. The value returned, or "" when no row comes back,
            // replaces RoleCode before the insert, and the caller sees it through the ref
            // parameter.
            string strMaxChildNum = Sys_Role_GetMaxNum(Item.RoleCode);
            Item.RoleCode = strMaxChildNum;

            RDASysRole RDA_EXEC = new RDASysRole();
            RDA_EXEC.Item = Item;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.Insert);
            this.DAccess.Excute(PMT);
            this.Dispose();
        }
        /// <summary>
        /// 平台更新角色基本功能
        /// </summary>
        /// <param name="Item">要保存的角色</param>
        public void Sys_Role_Base_Update(ref TbSysRole Item)
        {
            // Update through RDASysRole with the caller's Item as given; no new code is generated.
            RDASysRole RDA_EXEC = new RDASysRole();
            RDA_EXEC.Item = Item;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.Update);
            this.DAccess.Excute(PMT);
            this.Dispose();
        }
        /// <summary>
        /// 平台删除角色基本功能
        /// </summary>
        /// <param name="RoleCode">待删除的角色</param>
        public void Sys_Role_Base_Delete(string RoleCode)
        {
            // Only RoleCode is assigned on the RDA item before the Delete command is built.
            RDASysRole RDA_EXEC = new RDASysRole();
            RDA_EXEC.Item.RoleCode = RoleCode;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.Delete);
            this.DAccess.Excute(PMT);
            this.Dispose();
        }
        /// <summary>
        /// 平台过滤角色基本功能
        /// </summary>
        /// <param name="Item">要过滤的角色</param>
        public DataTable Sys_Role_Base_Filter(ref TbSysRole Item)
        {
            // Filter through RDASysRole using whatever fields the caller set on Item; rows are
            // returned after this.Dispose.
            RDASysRole RDA_EXEC = new RDASysRole();
            RDA_EXEC.Item = Item;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = this.DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 角色分页
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable Sys_Role_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Fixed paging settings: rows come from view_Sys_Role_Filter with all columns, sorted
            // and paged on RoleCode. Order flag 0 and row count 0 are passed on to
            // GetProcCutPages.
            DataTable dt = null;
            string strViewName = "view_Sys_Role_Filter";
            string strFieldList = "*";
            string strSortKey = "RoleCode";
            int intIsOrder = 0;
            string strSQLEx = "";
            string strPageKeyField = "RoleCode";
            int intRowCount = 0;

            // The caller's SQLEx is appended after a single space, so an empty SQLEx becomes " ".
            strSQLEx = " ";
            strSQLEx += SQLEx;
            // GetProcCutPages receives Counts first and pageCount second; both out values are set
            // only by that call.
            dt = GetProcCutPages(out Counts, out pageCount,
            strViewName, strFieldList, PageSize, PageNo, strSortKey, intIsOrder,
            strSQLEx, strPageKeyField, intRowCount);
            return dt;
        }
        /// <summary>
        /// 获取角色树节点编号
        /// </summary>
        /// <param name="RoleCode"></param>
        /// <returns></returns>
        private string Sys_Role_GetTreeNodeMaxChildNum(string RoleCode)
        {
            // Same first-cell lookup as the department and organ versions, keyed by RoleCode.
            string MaxChildNum = "";
            RDASysRole RDA_EXEC = new RDASysRole();
            RDA_EXEC.Item.RoleCode = RoleCode;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.GetTreeNodeMaxChildNum);
            DataTable dt = this.DAccess.DataTable(PMT);
            if (dt.Rows.Count > 0)
            {
                MaxChildNum = dt.Rows[0][0].ToString();
            }
            dt.Dispose();

            return MaxChildNum;
        }
        /// <summary>
        /// 构建角色三位编码
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        private string Sys_Role_GetMaxNum(string strSQL)
        {
            // Unlike the tree lookups, the argument goes into Item.SQLEx rather than a code field
            // and the GetMaxNum command is used. The first cell of the first row is returned, or
            // "" when there are none.
            string MaxChildNum = "";
            RDASysRole RDA_EXEC = new RDASysRole();
            RDA_EXEC.Item.SQLEx = strSQL;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = this.DAccess.DataTable(PMT);
            if (dt.Rows.Count > 0)
            {
                MaxChildNum = dt.Rows[0][0].ToString();
            }
            dt.Dispose();
            return MaxChildNum;
        }

        /// <summary>
        /// 根据SQL过滤角色数据
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Sys_Role_FilterCount(string SQLEx)
        {
            // Role count query with one @SQLEx argument of size 1000, following the department
            // count pattern.
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_Role_FilterCount";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@SQLEx";
            PMT.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }


        #endregion

        #endregion

        #region 角色功能

        #region 基本功能

        /// <summary>
        /// 平台新增角色功能基本功能
        /// </summary>
        /// <param name="Item">要保存的角色</param>
        public void Sys_RolePope_Base_Insert(ref TbSysRolePope Item)
        {
            // Inserts the role-function row exactly as supplied; no code is generated for this
            // entity.
            RDASysRolePope RDA_EXEC = new RDASysRolePope();
            RDA_EXEC.Item = Item;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.Insert);
            this.DAccess.Excute(PMT);
            this.Dispose();
        }
        /// <summary>
        /// 平台更新角色功能基本功能
        /// </summary>
        /// <param name="Item">要保存的角色</param>
        public void Sys_RolePope_Base_Update(ref TbSysRolePope Item)
        {
            // Update through RDASysRolePope with the caller's Item unchanged.
            RDASysRolePope RDA_EXEC = new RDASysRolePope();
            RDA_EXEC.Item = Item;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.Update);
            this.DAccess.Excute(PMT);
            this.Dispose();
        }
        /// <summary>
        /// 平台删除角色功能基本功能
        /// </summary>
        /// <param name="RoleCode">待删除的角色</param>
        public void Sys_RolePope_Base_Delete(string RoleCode, string PNodeCode)
        {
            // The delete is keyed on two values together, the role and the function node, both set
            // on the RDA item.
            RDASysRolePope RDA_EXEC = new RDASysRolePope();
            RDA_EXEC.Item.RoleCode = RoleCode;
            RDA_EXEC.Item.PNodeCode = PNodeCode;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.Delete);
            this.DAccess.Excute(PMT);
            this.Dispose();
        }
        /// <summary>
        /// 平台过滤角色功能基本功能
        /// </summary>
        /// <param name="Item">要过滤的角色功能</param>
        public DataTable Sys_RolePope_Base_Filter(ref TbSysRolePope Item)
        {
            // Filter through RDASysRolePope using the fields set on Item.
            RDASysRolePope RDA_EXEC = new RDASysRolePope();
            RDA_EXEC.Item = Item;
            DbParamters PMT = RDA_EXEC.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = this.DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }

        #endregion

        #region 业务获取

        /// <summary>
        /// 获取角色所有权限
        /// </summary>
        /// <param name="RoleCode">代码</param>
        /// <returns></returns>
        public DataTable Sys_RolePope_GetAllNodesPope(string RoleCode)
        {
            // Returns the procedure's rows for one role code, declared with size 20.
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_RolePope_GetAllNodesPope";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@RoleCode";
            PMT.Add("RoleCode", RoleCode, 20);
            DataTable dt = this.DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 获取角色权限的下属功能
        /// </summary>
        /// <param name="RoleCode">代码</param>
        /// <returns></returns>
        public DataTable RolePopeGetAllFunctions(string RoleCode, string PNodeCode)
        {
            // Narrows the lookup to one role and one parent node, PNodeCode.
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_RolePope_GetAllFunctions";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@RoleCode,@PNodeCode";
            PMT.Add("RoleCode", RoleCode, 20);
            PMT.Add("PNodeCode", PNodeCode, 20);
            DataTable dt = this.DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }

        #endregion

        #region 业务修改

        /// <summary>
        /// 删除角色权限
        /// </summary>
        public void Sys_RolePope_Ex_DeletePopes(string RoleCode)
        {
            // Removes a role's permissions through the DeletePopes procedure;
            // Sys_RolePope_Ex_InsertPopes takes the same single @RoleCode argument.
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_RolePope_DeletePopes";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@RoleCode";
            PMT.Add("RoleCode", RoleCode, 20);
            this.DAccess.Excute(PMT);
            this.Dispose();
        }

        /// <summary>
        /// 批量赋权：包含添加角色时赋角色权限的业务
        /// </summary>
        public void Sys_RolePope_Ex_InsertPopes(string RoleCode)
        {
            // Runs the bulk-grant procedure for one role code of size 20 and returns nothing.
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_RolePope_InsertPopes";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@RoleCode";
            PMT.Add("RoleCode", RoleCode, 20);
            this.DAccess.Excute(PMT);

        }
        #endregion

        #endregion

        public void Sys_PowerNodeRole_InitData(string UserCode)
        {
            DbParamters DbPMT = new DbParamters();
            DbPMT.CommandText = "Proc_Sys_PowerNodeRole_InitData";
            DbPMT.CommandType = CommandType.StoredProcedure;
            DbPMT.ProcParamters = "@UserCode";
            DbPMT.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(DbPMT);
            this.Dispose();
        }
        /// <summary>
        /// SNum is added with SqlDbType.Int instead of a size, the only typed parameter in this
        /// code.
        /// </summary>
        public void Sys_PowerNodeRole_InsUpdate(string UserCode, string RoleCode, int SNum)
        {
            DbParamters DbPMT = new DbParamters();
            DbPMT.CommandText = "Proc_Sys_PowerNodeRole_InsUpdate";
            DbPMT.CommandType = CommandType.StoredProcedure;
            DbPMT.ProcParamters = "@UserCode,@RoleCode,@SNum";
            DbPMT.Add("UserCode", UserCode, 20);
            DbPMT.Add("RoleCode", RoleCode, 20);
            DbPMT.Add("SNum", SNum, SqlDbType.Int);
            this.DAccess.Excute(DbPMT);
            this.Dispose();
        }
        public DataTable Sys_PowerNodeRole_Filter(string mSQLEx)
        {
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_PowerNodeRole_Filter";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@SQLEx";
            PMT.Add("SQLEx", mSQLEx, 1000);

            DataTable dt = this.DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Department power-node initialization for one user, following the same single-argument
        /// pattern as the role version.
        /// </summary>
        public void Sys_PowerNodeDep_InitData(string UserCode)
        {
            DbParamters DbPMT = new DbParamters();
            DbPMT.CommandText = "Proc_Sys_PowerNodeDep_InitData";
            DbPMT.CommandType = CommandType.StoredProcedure;
            DbPMT.ProcParamters = "@UserCode";
            DbPMT.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(DbPMT);
            this.Dispose();
        }

        /// <summary>
        /// Records one PNodeCode for one user through the department InsUpdate procedure.
        /// </summary>
        public void Sys_PowerNodeDep_InsUpdate(string UserCode, string PNodeCode)
        {
            DbParamters DbPMT = new DbParamters();
            DbPMT.CommandText = "Proc_Sys_PowerNodeDep_InsUpdate";
            DbPMT.CommandType = CommandType.StoredProcedure;
            DbPMT.ProcParamters = "@UserCode,@PNodeCode";
            DbPMT.Add("UserCode", UserCode, 20);
            DbPMT.Add("PNodeCode", PNodeCode, 20);
            this.DAccess.Excute(DbPMT);
            this.Dispose();
        }
        public DataTable Sys_PowerNodeDep_Filter(string mSQLEx)
        {
            DbParamters PMT = new DbParamters();
            PMT.CommandText = "Proc_Sys_PowerNodeDep_Filter";
            PMT.CommandType = CommandType.StoredProcedure;
            PMT.ProcParamters = "@SQLEx";
            PMT.Add("SQLEx", mSQLEx, 1000);

            DataTable dt = this.DAccess.DataTable(PMT);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Initialization for the SRole power nodes, keyed only by UserCode.
        /// </summary>
        public void Sys_PowerNodeSRole_InitData(string UserCode)
        {
            DbParamters DbPMT = new DbParamters();
            DbPMT.CommandText = "Proc_Sys_PowerNodeSRole_InitData";
            DbPMT.CommandType = CommandType.StoredProcedure;
            DbPMT.ProcParamters = "@UserCode";
            DbPMT.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(DbPMT);
            this.Dispose();
        }


        /// <summary>
        /// From here on, the department-role and role-link wrappers pass every argument with size
        /// 3999 and return the DAccess result directly, including the delete and add calls.
        /// </summary>
        public DataTable Sys_DepartmentRole_Del(string RoleCode)
        {
            DbParamters DbParamters = new DbParamters();
            DbParamters.CommandText = "Proc_Sys_DepartmentRole_Del";
            DbParamters.CommandType = CommandType.StoredProcedure;
            DbParamters.ProcParamters = "@RoleCode";
            DbParamters.Add("RoleCode", RoleCode, 3999);
            return this.DAccess.DataTable(DbParamters);
        }

        public DataTable Sys_DepartmentRole_Add(string DepCode, string RoleCode)
        {
            DbParamters DbParamters = new DbParamters();
            DbParamters.CommandText = "Proc_Sys_DepartmentRole_Add";
            DbParamters.CommandType = CommandType.StoredProcedure;
            DbParamters.ProcParamters = "@DepCode,@RoleCode";
            DbParamters.Add("DepCode", DepCode, 3999);
            DbParamters.Add("RoleCode", RoleCode, 3999);
            return this.DAccess.DataTable(DbParamters);
        }

        public DataTable Sys_DepartmentRoleList_GetData(string RoleCode)
        {
            DbParamters DbParamters = new DbParamters();
            DbParamters.CommandText = "Proc_Sys_DepartmentRoleList_GetData";
            DbParamters.CommandType = CommandType.StoredProcedure;
            DbParamters.ProcParamters = "@RoleCode";
            DbParamters.Add("RoleCode", RoleCode, 3999);
            return this.DAccess.DataTable(DbParamters);
        }

        /// <summary>
        /// Looks up by department name rather than by a code.
        /// </summary>
        public DataTable Sys_DepartmentRolePope_GetData(string DepName)
        {
            DbParamters DbParamters = new DbParamters();
            DbParamters.CommandText = "Proc_Sys_DepartmentRolePope_GetData";
            DbParamters.CommandType = CommandType.StoredProcedure;
            DbParamters.ProcParamters = "@DepName";
            DbParamters.Add("DepName", DepName, 3999);
            return this.DAccess.DataTable(DbParamters);
        }

        public DataTable Sys_RoleRolePope_Del(string RoleCode)
        {
            DbParamters DbParamters = new DbParamters();
            DbParamters.CommandText = "Proc_Sys_RoleRolePope_Del";
            DbParamters.CommandType = CommandType.StoredProcedure;
            DbParamters.ProcParamters = "@RoleCode";
            DbParamters.Add("RoleCode", RoleCode, 3999);
            return this.DAccess.DataTable(DbParamters);
        }

        /// <summary>
        /// Looks up by role name rather than by a code.
        /// </summary>
        public DataTable Sys_RoleRolePope_GetData(string RoleName)
        {
            DbParamters DbParamters = new DbParamters();
            DbParamters.CommandText = "Proc_Sys_RoleRolePope_GetData";
            DbParamters.CommandType = CommandType.StoredProcedure;
            DbParamters.ProcParamters = "@RoleName";
            DbParamters.Add("RoleName", RoleName, 3999);
            return this.DAccess.DataTable(DbParamters);
        }

        public DataTable Sys_RoleRolePope_GetRoleRolePopeList(string RoleCode)
        {
            DbParamters DbParamters = new DbParamters();
            DbParamters.CommandText = "Proc_Sys_RoleRolePope_GetRoleRolePopeList";
            DbParamters.CommandType = CommandType.StoredProcedure;
            DbParamters.ProcParamters = "@RoleCode";
            DbParamters.Add("RoleCode", RoleCode, 3999);
            return this.DAccess.DataTable(DbParamters);
        }

        public DataTable Sys_RoleRole_Add(string FunCode, string RoleCode)
        {
            DbParamters DbParamters = new DbParamters();
            DbParamters.CommandText = "Proc_Sys_RoleRole_Add";
            DbParamters.CommandType = CommandType.StoredProcedure;
            DbParamters.ProcParamters = "@CRoleCode,@RoleCode";
            DbParamters.Add("CRoleCode", FunCode, 3999);
            DbParamters.Add("RoleCode", RoleCode, 3999);
            return this.DAccess.DataTable(DbParamters);
        }

        /// <summary>
        /// Calls the Tb_-prefixed delete procedure for level permissions, keyed by one role code.
        /// </summary>
        public DataTable Sys_RoleLevelPope_Del(string RoleCode)
        {
            DbParamters DbParamters = new DbParamters();
            DbParamters.CommandText = "Proc_Tb_Sys_RoleLevelPope_Delete";
            DbParamters.CommandType = CommandType.StoredProcedure;
            DbParamters.ProcParamters = "@RoleCode";
            DbParamters.Add("RoleCode", RoleCode, 3999);
            return this.DAccess.DataTable(DbParamters);
        }

        /// <summary>
        /// Level-permission list looked up by role name through the Tb_-prefixed list procedure.
        /// </summary>
        public DataTable Sys_RoleLevelPope_GetData(string RoleName)
        {
            DbParamters DbParamters = new DbParamters();
            DbParamters.CommandText = "Proc_Tb_Sys_RoleLevelPope_GetList";
            DbParamters.CommandType = CommandType.StoredProcedure;
            DbParamters.ProcParamters = "@RoleName";
            DbParamters.Add("RoleName", RoleName, 3999);
            return this.DAccess.DataTable(DbParamters);
        }

        /// <summary>
        /// Level-permission list for one role code, returned as the procedure produces it.
        /// </summary>
        public DataTable Sys_RoleLevelPope_GetRoleLevelPopeList(string RoleCode)
        {
            DbParamters DbParamters = new DbParamters();
            DbParamters.CommandText = "Proc_Sys_RoleLevelPope_GetRoleLevelPopeList";
            DbParamters.CommandType = CommandType.StoredProcedure;
            DbParamters.ProcParamters = "@RoleCode";
            DbParamters.Add("RoleCode", RoleCode, 3999);
            return this.DAccess.DataTable(DbParamters);
        }
    }
}
