/*
 * Room adjunct rows pass through an RDAHSPRRoomAdjunct helper that turns a TbHSPRRoomAdjunct into
 * an insert, update, delete or filter command, which DAccess then runs. Each method calls
 * this.Dispose after its call. A row is deleted either by its AdjunctCode or through a DeleteMain
 * command keyed by RoomID.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.House;
using DBComTables.House;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 操作------物业资料附属表
        /// <summary>
        /// 功能函数:插入,2007-05-16
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_RoomAdjunct_Base_Insert(TbHSPRRoomAdjunct Item)
        {
            // Item arrives by value here but by ref in Update and Filter. No ID lookup comes
            // first, so whatever key values the caller set go straight into the insert.
            RDAHSPRRoomAdjunct DataAchi = new RDAHSPRRoomAdjunct();
            DataAchi.Item = Item;
            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 功能函数:更新,2007-05-16
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_RoomAdjunct_Base_Update(ref TbHSPRRoomAdjunct Item)
        {
            RDAHSPRRoomAdjunct DataAchi = new RDAHSPRRoomAdjunct();
            DataAchi.Item = Item;
            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 功能函数:删除,2007-05-16
        /// </summary>
        public void HSPR_RoomAdjunct_Base_Delete(string AdjunctCode)
        {
            RDAHSPRRoomAdjunct DataAchi = new RDAHSPRRoomAdjunct();
            // The single-row delete is keyed by AdjunctCode, a string, set on the Item a new
            // helper already holds.
            DataAchi.Item.AdjunctCode = AdjunctCode;
            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 功能函数:根据物业编码删除物业附属资料,2007-05-28
        /// </summary>
        public void HSPR_RoomAdjunct_Base_DeleteMain(long RoomID)
        {
            RDAHSPRRoomAdjunct DataAchi = new RDAHSPRRoomAdjunct();
            // Only RoomID is set, and the DeleteMain command is chosen instead of Delete, so this
            // delete is keyed by the room rather than by AdjunctCode.
            DataAchi.Item.RoomID = RoomID;
            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }

        /// <summary>
        /// 功能函数:查询,2007-05-25
        /// </summary>
        public DataTable HSPR_RoomAdjunct_Base_Filter(ref TbHSPRRoomAdjunct Item)
        {
            // The filter uses whatever conditions the caller filled into Item.
            RDAHSPRRoomAdjunct DataAchi = new RDAHSPRRoomAdjunct();
            DataAchi.Item = Item;
            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(SQLPara);
            this.Dispose();
            return DT;
        }
        #endregion
    }
}
