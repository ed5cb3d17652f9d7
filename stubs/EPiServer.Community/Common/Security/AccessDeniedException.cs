// Stand-in for the host platform: thrown when the current user lacks a right.
using System;

namespace EPiServer.Common.Security
{
    public class AccessDeniedException : Exception
    {
        public AccessDeniedException()
            : base("Access denied.")
        {
        }

        public AccessDeniedException(string message)
            : base(message)
        {
        }
    }
}
