/*
 * Wraps a private list of Scenario objects so callers can enumerate, add, remove and index them,
 * while the class also carries whatever BaseElement provides.
 */
using System.Collections;
using System.Collections.Generic;

namespace TelleVia
{
    public class Scenarios : BaseElement, IEnumerable<Scenario>
    {
        private List<Scenario> scenarios = new List<Scenario>();

        public IEnumerator<Scenario> GetEnumerator() => scenarios.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Add(Scenario scenario) => scenarios.Add(scenario);
        public void Remove(Scenario scenario) => scenarios.Remove(scenario);
        public Scenario this[int index] => scenarios[index];
    }
}
