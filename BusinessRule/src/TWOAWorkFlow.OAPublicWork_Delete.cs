/*
 * Deletes one official document, incoming document or meeting reservation by its number. Each
 * method sets the key on the RDA object's Item, runs its Delete command and then disposes DAccess.
 */
using KernelDev.DataAccess;
using RuleDataAchieve;

namespace BusinessRule
{
    /// <summary>
    /// 发文、收文、会议预约的删除（OAControl 调用，参数为记录号）
    /// </summary>
    public partial class TWOAWorkFlow
    {
        public void OAPublicWork_OfficialDocument_Delete(int InfoId)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkOfficialDocument RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkOfficialDocument();
            // Writes the key straight into RItem.Item without assigning Item first. This needs the
            // RDA constructor to have created Item, or a NullReferenceException is thrown here.
            RItem.Item.InfoId = InfoId;
            DAccess.Excute(RItem.SQLParamters(DbParamtersEnum.Delete));
            Dispose();
        }

        public void OAPublicWork_IncomingDocument_Delete(int InfoId)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkIncomingDocument RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkIncomingDocument();
            // The same InfoId parameter is stored as IncomingId here and as MeetingId below,
            // because each record kind has its own key field.
            RItem.Item.IncomingId = InfoId;
            DAccess.Excute(RItem.SQLParamters(DbParamtersEnum.Delete));
            Dispose();
        }

        public void OAPublicWork_MeetingReservation_Delete(int InfoId)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicMeetingReservation RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicMeetingReservation();
            RItem.Item.MeetingId = InfoId;
            DAccess.Excute(RItem.SQLParamters(DbParamtersEnum.Delete));
            Dispose();
        }
    }
}
