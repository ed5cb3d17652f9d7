// Stand-in for the host platform: query parts joined with AND or OR.
using System.Collections.ObjectModel;
using System.Linq;

namespace EPiServer.Search.Queries.Lucene
{
    public enum LuceneOperator
    {
        AND,
        OR
    }

    public class GroupQuery : IQueryExpression
    {
        private readonly Collection<IQueryExpression> _queryExpressions = new Collection<IQueryExpression>();
        private readonly LuceneOperator _innerOperator;

        public GroupQuery(LuceneOperator innerOperator)
        {
            _innerOperator = innerOperator;
        }

        public Collection<IQueryExpression> QueryExpressions
        {
            get { return _queryExpressions; }
        }

        public bool IsMatch(IndexRequestItem item)
        {
            // The platform's GroupQuery builds a Lucene query string; this stub matches items in
            // memory instead.
            return _innerOperator == LuceneOperator.AND
                ? _queryExpressions.All(q => q.IsMatch(item))
                : _queryExpressions.Any(q => q.IsMatch(item));
        }
    }
}
