using System;
using System.Collections.Generic;

namespace OMDictionaries
{
    /// <summary>
    /// Słownik pozycji, np. szablon zadań tabeli 17.
    /// </summary>
    [Serializable]
    public class CSlownik
    {
        /// <summary>
        /// Starts empty rather than null, so callers can Add at once. The setter may still replace
        /// it with null.
        /// </summary>
        private List<CSlownikElement> m_listDoEdycji = new List<CSlownikElement>();

        /// <summary>
        /// Pozycje słownika w kolejności wyświetlania.
        /// </summary>
        public List<CSlownikElement> ListaDoEdycji
        {
            get { return m_listDoEdycji; }
            set { m_listDoEdycji = value; }
        }
    }
}
