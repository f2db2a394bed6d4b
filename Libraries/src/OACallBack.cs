/*
 * Abstract callback set keyed by an Id string; CheckPass defaults to "true", and Start,
 * CheckNoPass, Complete and Reject must be overridden.
 */
namespace Libraries
{
    public abstract class OACallBack
    {
        public abstract string Start(string Id);
        public virtual string CheckPass(string Id) { return "true"; }
        public abstract string CheckNoPass(string Id);
        public abstract string Complete(string Id);
        public abstract string Reject(string Id);
    }
}
