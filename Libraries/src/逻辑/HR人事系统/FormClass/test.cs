/*
 * Declares an internal class that has only an empty public constructor and no state.
 */
namespace Libraries.逻辑.HR人事系统.FormClass
{
    class test
    {
        public test()
        { }
    }
}
