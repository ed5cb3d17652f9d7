// Stand-in for the host platform: evaluates criteria against entities by field name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EPiServer.Common.Queries
{
    internal static class CriteriaEvaluator
    {
        internal class Field
        {
            public string Name;
            public bool IsAttribute;
            public CriterionBase Criterion;
        }

        /// <summary>The criteria set on owner: its criterion-valued properties and its attribute criteria.</summary>
        public static List<Field> GetFields(object owner, IDictionary<string, CriterionBase> attributeCriteria)
        {
            List<Field> fields = owner.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => typeof(CriterionBase).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0)
                .Select(p => new Field { Name = p.Name, Criterion = (CriterionBase)p.GetValue(owner) })
                .Where(f => f.Criterion != null)
                .ToList();
            fields.AddRange(attributeCriteria.Where(a => a.Value != null).Select(a => new Field { Name = a.Key, IsAttribute = true, Criterion = a.Value }));
            return fields;
        }

        public static object ReadField(object entity, Field field)
        {
            object value;
            if (field.IsAttribute)
            {
                FrameworkEntityBase attributed = entity as FrameworkEntityBase;
                value = attributed == null ? null : attributed.GetAttributeObject(field.Name);
            }
            else
            {
                PropertyInfo property = entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(p => p.Name == field.Name && p.GetIndexParameters().Length == 0);
                value = property == null ? null : property.GetValue(entity);
            }
            EntityReference reference = value as EntityReference;
            return reference != null ? reference.GetEntity() : value;
        }

        /// <summary>
        /// Criteria outside the groups must all match; each group folds its criteria with their
        /// operators, left to right.
        /// </summary>
        public static bool IsMatch(object owner, IDictionary<string, CriterionBase> attributeCriteria, IEnumerable<CriteriaGroup> groups, object entity)
        {
            List<Field> fields = GetFields(owner, attributeCriteria);
            List<CriteriaGroup> groupList = (groups ?? Enumerable.Empty<CriteriaGroup>()).ToList();
            HashSet<CriterionBase> grouped = new HashSet<CriterionBase>(groupList.SelectMany(g => g.Criteria.Select(c => c.Value)));
            foreach (Field field in fields.Where(f => !grouped.Contains(f.Criterion)))
            {
                if (!field.Criterion.IsMatch(ReadField(entity, field)))
                {
                    return false;
                }
            }
            foreach (CriteriaGroup group in groupList)
            {
                bool? result = null;
                foreach (KeyValuePair<LogicalOperator, CriterionBase> item in group.Criteria)
                {
                    Field field = fields.FirstOrDefault(f => ReferenceEquals(f.Criterion, item.Value));
                    bool match = field == null || item.Value.IsMatch(ReadField(entity, field));
                    result = result == null ? match : item.Key == LogicalOperator.Or ? result.Value || match : result.Value && match;
                }
                if (result == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Orders by the fields the sort orders name (by criterion instance), in turn.</summary>
        public static IEnumerable<T> Sort<T>(IEnumerable<T> entities, object owner, IDictionary<string, CriterionBase> attributeCriteria, IEnumerable<CriterionSortOrder> orders)
        {
            List<Field> fields = GetFields(owner, attributeCriteria);
            IOrderedEnumerable<T> sorted = null;
            foreach (CriterionSortOrder order in orders.Where(o => o != null))
            {
                Field field = fields.FirstOrDefault(f => ReferenceEquals(f.Criterion, order.Criterion));
                if (field == null)
                {
                    continue;
                }
                Func<T, object> key = e => ReadField(e, field);
                bool descending = order.Direction == Sorting.SortingDirection.Descending;
                sorted = sorted == null
                    ? (descending ? entities.OrderByDescending(key, ValueComparer.Instance) : entities.OrderBy(key, ValueComparer.Instance))
                    : (descending ? sorted.ThenByDescending(key, ValueComparer.Instance) : sorted.ThenBy(key, ValueComparer.Instance));
            }
            return sorted ?? entities;
        }
    }

    /// <summary>Nulls first, strings without case, other values by their own order.</summary>
    internal class ValueComparer : IComparer<object>
    {
        public static readonly ValueComparer Instance = new ValueComparer();

        public int Compare(object x, object y)
        {
            if (x == null || y == null)
            {
                return x == null ? (y == null ? 0 : -1) : 1;
            }
            if (x is string || y is string)
            {
                return StringComparer.CurrentCultureIgnoreCase.Compare(x.ToString(), y.ToString());
            }
            return System.Collections.Comparer.Default.Compare(x, y);
        }
    }
}
