// Stand-in for the host platform: a condition on an integer field (equal to Value, or in Includes).
namespace EPiServer.Common.Queries
{
    public class IntegerCriterion : CriterionBase
    {
        private int? _value;

        public int Value
        {
            get { return _value ?? 0; }
            set { _value = value; }
        }

        public IntegerInCriterion Includes { get; set; }

        internal override bool HasCondition
        {
            get { return _value.HasValue || Includes != null; }
        }

        internal override bool Test(object value)
        {
            if (!(value is int))
            {
                return false;
            }
            int number = (int)value;
            return (!_value.HasValue || number == _value.Value) && (Includes == null || Includes.Values.Contains(number));
        }
    }
}
