/*
 * Carries a status message's text and the time it was posted.
 */
using System;

namespace Solrolix.RelatePlus.Intranet.Members
{
    public class StatusMessage
    {
        public string Message { get; set; }
        public DateTime EditDate { get; set; }
    }
}
