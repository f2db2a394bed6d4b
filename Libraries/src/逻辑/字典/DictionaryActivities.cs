/*
 * Declares an internal class that has only an empty public constructor and no state.
 */
namespace Libraries.逻辑.字典
{
    class DictionaryActivities
    {
        public DictionaryActivities()
        { }
    }
}
