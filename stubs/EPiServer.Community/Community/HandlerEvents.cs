// Stand-in for the host platform: raises a handler's entity event.
using EPiServer.Common;

namespace EPiServer.Community
{
    internal static class HandlerEvents
    {
        /// <summary>Calls the subscribers synchronously; sender is the handler's name.</summary>
        public static void Raise(EPiServerCommonEventHandler handler, object sender, string eventName, object entity)
        {
            if (handler != null)
            {
                string name = sender.GetType().Name;
                handler(name, new EPiServerCommonEventArgs(name, eventName, entity));
            }
        }
    }
}
