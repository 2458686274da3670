/*
 * Declares an attribute with two flags and no behaviour of its own.
 */
namespace PrilaZa
{
    internal class PreserveAttribute : System.Attribute
    {
        public bool AllMembers;

        /// <summary>
        /// AlertExpandedCell applies this attribute with Conditional set to true.
        /// </summary>
        public bool Conditional { get; set; }

        public PreserveAttribute()
        {
        }
    }
}
