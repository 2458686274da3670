/*
 * Holds zone numbers in a list created empty by the constructor.
 */
using System.Collections.Generic;

namespace TelleVia
{
    public class WalkTest : BaseElement
    {
        public List<int> listZones { get; set; }

        public WalkTest()
        {
            listZones = new List<int>();
        }
    }
}
