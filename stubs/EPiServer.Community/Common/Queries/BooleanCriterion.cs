// Stand-in for the host platform: a condition on a boolean field.
namespace EPiServer.Common.Queries
{
    public class BooleanCriterion : CriterionBase
    {
        private bool? _value;

        public bool Value
        {
            get { return _value ?? false; }
            set { _value = value; }
        }

        internal override bool HasCondition
        {
            get { return _value.HasValue; }
        }

        internal override bool Test(object value)
        {
            bool parsed;
            return value != null && bool.TryParse(value.ToString(), out parsed) && parsed == _value.Value;
        }
    }
}
