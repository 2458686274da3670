/*
 * Timers wraps a private list of Timer entries behind enumeration, Add, Remove and an index; each
 * Timer holds just two flags.
 */
using System.Collections;
using System.Collections.Generic;

namespace TelleVia
{
    public class Timers : BaseElement, IEnumerable<Timer>
    {
        private List<Timer> _Timers = new List<Timer>();

        public IEnumerator<Timer> GetEnumerator() => _Timers.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Add(Timer timer) => _Timers.Add(timer);

        public void Remove(Timer timer) => _Timers.Remove(timer);

        public Timer this[int index] => _Timers[index];
    }

    /// <summary>
    /// Activated and Enabled are set separately; nothing here ties one to the other.
    /// </summary>
    public class Timer
    {
        // Activated = Abilitata  /  Enabled = Regolata
        public bool Activated { get; set; }
        public bool Enabled { get; set; }
    }
}
