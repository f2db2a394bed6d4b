// ELBELIA Model: incident classes, the values of an incident's DrClass
// (1: dispatched through assignment, 2: 口派)
namespace ELBELIA.Model.EnumType
{
    public enum 清责事件分类
    {
        分派管理 = 1
    }
}
