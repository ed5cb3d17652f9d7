// Stand-in for the host platform: transaction brackets around a unit of work.
using System;

namespace EPiServer.Common.Data
{
    /// <summary>
    /// The stores are in memory and write at once, so a transaction only marks the unit of work
    /// (and must be ended once); Rollback cannot undo what was written.
    /// </summary>
    public class DatabaseHandler
    {
        private static readonly DatabaseHandler _instance = new DatabaseHandler();
        private int _depth;

        public static DatabaseHandler Instance
        {
            get { return _instance; }
        }

        public void BeginTransaction()
        {
            _depth++;
        }

        public void Commit()
        {
            EndTransaction();
        }

        public void Rollback()
        {
            EndTransaction();
        }

        private void EndTransaction()
        {
            if (_depth == 0)
            {
                throw new InvalidOperationException("No transaction has begun.");
            }
            _depth--;
        }
    }
}
