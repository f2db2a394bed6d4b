// ELBELIA Model: incident classes as the callers compare them with an incident's DrClass
// (DrClass 1: dispatched through assignment, 2: 口派, as the push handlers read it)
namespace ELBELIA.Model.EnumType
{
    public enum 清责事件分类
    {
        分派管理 = 1
    }
}
