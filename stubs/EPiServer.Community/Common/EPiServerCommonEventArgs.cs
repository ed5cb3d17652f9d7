// Stand-in for the host platform: arguments and delegate of the handlers' entity events.
using System;

namespace EPiServer.Common
{
    public delegate void EPiServerCommonEventHandler(string sender, EPiServerCommonEventArgs e);

    public class EPiServerCommonEventArgs : EventArgs
    {
        public EPiServerCommonEventArgs(string sender, string eventName, object obj)
        {
            Object = obj;
        }

        public object Object { get; private set; }
    }
}
