// Stand-in for the host platform: a query over the community's users.
namespace EPiServer.Common.Queries
{
    public class UserQuery : FrameworkEntityQueryBase
    {
        public StringCriterion Alias { get; set; }

        public GroupCollectionCriterion Groups { get; set; }

        /// <summary>A criterion on the user attribute of that name.</summary>
        public CriterionBase this[string attributeName]
        {
            get
            {
                CriterionBase criterion;
                return AttributeCriteria.TryGetValue(attributeName, out criterion) ? criterion : null;
            }
            set { AttributeCriteria[attributeName] = value; }
        }
    }
}
