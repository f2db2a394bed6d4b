// ELBELIA Model: audit states of the renting contracts, written as their names into AuditStatus
namespace ELBELIA.Model.Renting
{
    public enum ContractAuditStatus
    {
        审核中,
        已审核,
        审核不通过,
        已驳回
    }
}
