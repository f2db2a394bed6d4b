/*
 * Named integer codes, 2 to 4, for the FunType function categories.
 */
namespace GlobalNS
{
    /// <summary>
    /// 功能类别(OperatTitle.FunType)：(2)帐务；(3)预算；(4)财务接口
    /// </summary>
    public static class EFunctionType
    {
        public const int 帐务 = 2;
        public const int 预算 = 3;
        public const int 财务接口 = 4;
    }
}
