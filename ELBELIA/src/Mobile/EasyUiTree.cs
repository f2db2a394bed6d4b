// ELBELIA: the tree builder of the mobile pages; the callers only create it
namespace ELBELIA.Mobile.Class
{
    public class EasyUiTree
    {
    }
}
