/*
 * Keeps Terminal objects in a private list reached only through enumeration, Add, Remove and an
 * index; Remove drops the first matching instance by reference, since Terminal does not override
 * equality.
 */
using System.Collections;
using System.Collections.Generic;

namespace TelleVia
{
    public class Terminals : BaseElement, IEnumerable<Terminal>
    {
        private List<Terminal> _Terminali = new List<Terminal>();

        public IEnumerator<Terminal> GetEnumerator() => _Terminali.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Add(Terminal terminal) => _Terminali.Add(terminal);

        public void Remove(Terminal terminal) => _Terminali.Remove(terminal);

        public Terminal this[int index] => _Terminali[index];
    }
}
