/*
 * Declares an internal class that has only an empty public constructor and no state.
 */
using Model;

namespace Libraries.逻辑.收费管理.公司收费设置.产权税费
{
    class HousePropertyResideType_房屋产权类别设置
    {
        public HousePropertyResideType_房屋产权类别设置()
        { }
    }
}
