/*
 * Corporate incident types are inserted, updated, deleted and filtered here, and a type can be
 * bound to a post. Each method wraps the item in its matching RDA class, asks that class for the
 * parameters of the chosen operation, and runs them through DAccess. Insert is the only method
 * that works out values before saving: it reads an ID and a tree code from the database and writes
 * them into the item first.
 */
using System;
using System.Data;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 新增企业类型
        /// 顺便返回CorpTypeID和Typecode
        /// </summary>
        public void HSPR_CorpIncidentType_Insert(ref DBComTables.TELTEVIA.TbHSPRCorpIncidentType Item)
        {
            // The returned value is stored as the new CorpTypeID unchanged; nothing is added to it
            // here.
            long MaxCorpTypeID = this.HSPR_CorpIncidentType_GetMaxNum("");
            // At this point Item.TypeCode still holds the code the caller passed in, and that code
            // is used as the tree node whose children are searched; it is overwritten two lines
            // below.
            string NewTypeCode = HSPR_CorpIncidentType_GetTreeNodeMaxChildNum(Item.TypeCode);
            // The largest child code found and the incoming code go to BulidTreeNumNext with 4 as
            // its third argument, and its result becomes the code to save.
            NewTypeCode = BulidTreeNumNext(NewTypeCode, Item.TypeCode, 4);

            // Both values are written into Item before Item is handed to RData, so the insert
            // parameters carry them; through ref the caller reads back the new ID and code, as the
            // summary promises.
            Item.CorpTypeID = MaxCorpTypeID;
            Item.TypeCode = NewTypeCode;

            RDAHSPRCorpIncidentType RData = new RDAHSPRCorpIncidentType();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Insert);
            // The insert runs through DataTable, and the returned table is not read.
            DataTable Dt = DAccess.DataTable(ProcPara);
            // Every method in this file calls Dispose right after its database call.
            Dispose();
        }

        /// <summary>
        /// 更新企业类型
        /// </summary>
        public void HSPR_CorpIncidentType_Update(ref DBComTables.TELTEVIA.TbHSPRCorpIncidentType Item)
        {
            RDAHSPRCorpIncidentType RData = new RDAHSPRCorpIncidentType();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Update);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
        }

        /// <summary>
        /// 删除企业类型
        /// </summary>
        public void HSPR_CorpIncidentType_Delete(long CorpTypeID)
        {
            RDAHSPRCorpIncidentType RData = new RDAHSPRCorpIncidentType();
            // Only the key is set, on the Item that the new RDA object already holds, and the
            // delete parameters are built from it.
            RData.Item.CorpTypeID = CorpTypeID;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Delete);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
        }

        /// <summary>
        /// 查询企业类型
        /// </summary>
        public DataTable HSPR_CorpIncidentType_Filter(ref DBComTables.TELTEVIA.TbHSPRCorpIncidentType Item)
        {
            RDAHSPRCorpIncidentType RData = new RDAHSPRCorpIncidentType();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(ProcPara);
            // Dt is taken before Dispose runs and is returned afterwards.
            Dispose();
            return Dt;
        }

        #region 企业投诉类型绑定角色

        /// <summary>
        /// 增加企业类型对应Role
        /// </summary>
        public void HSPR_IncidentTypeAssignedPost_Insert(ref DBComTables.TELTEVIA.TbHSPRIncidentTypeAssignedPost Item)
        {
            // A new Guid is assigned on every call, replacing any key the caller set; ref lets the
            // caller read it back after the insert.
            Item.CorpTypeAssignPostID = Guid.NewGuid();
            RDAHSPRIncidentTypeAssignedPost RData = new RDAHSPRIncidentTypeAssignedPost();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
        }

        #endregion 企业投诉类型绑定角色
    }
}
