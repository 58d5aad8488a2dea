/*
 * Decides whether two objects match on one named public property, or on a named property of that
 * property's value, read by reflection at each check.
 */
namespace ObveDex.Data.EfCore.Merge
{
    [Obsolete]
    public class MergeFilter<T>
    {
        public string PropertyName { get; set; }

        public string ChildPropertyName { get; set; }

        public bool Check(T first, T second)
        {
            // Two null objects count as a match, exactly one null as a mismatch, so the reflection
            // below never runs on a null object.
            if(first == null && second == null)
            {
                return true;
            }
            if(first == null || second == null)
            {
                return false;
            }
            object firstProp;
            object secondProp;
            if (string.IsNullOrEmpty(ChildPropertyName))
            {
                firstProp = first?.GetType().GetProperty(PropertyName).GetValue(first);
                secondProp = second?.GetType().GetProperty(PropertyName).GetValue(second);
            }
            else
            {
                object firstChild = first?.GetType().GetProperty(PropertyName).GetValue(first);
                object secondChild = second?.GetType().GetProperty(PropertyName).GetValue(second);
                // A null first-level value yields a null child value, handled by the null checks
                // below.
                firstProp = firstChild?.GetType().GetProperty(ChildPropertyName).GetValue(firstChild);
                secondProp = secondChild?.GetType().GetProperty(ChildPropertyName).GetValue(secondChild);
            }

            if(firstProp == null && secondProp == null)
            {
                return true;
            }
            if(firstProp == null || secondProp == null)
            {
                return false;
            }

            // Values are boxed objects, so this compares with Equals, not reference identity: two
            // boxed ints holding 5 match.
            return EqualityComparer<object>.Default.Equals(firstProp, secondProp);
        }

        public MergeFilter(string propName)
        {
            PropertyName = propName;

        }

        public MergeFilter(string propName, string childPropName)
        {
            PropertyName = propName;
            ChildPropertyName = childPropName;
        }


    }
}
