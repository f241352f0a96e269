using System;

namespace OMDictionaries
{
    /// <summary>
    /// Pozycja słownika.
    /// </summary>
    [Serializable]
    public class CSlownikElement
    {
        /// <summary>
        /// All three fields start as empty strings, so an item with unset properties reads as ""
        /// rather than null.
        /// </summary>
        private string m_strNazwa = "";

        private string m_strWartosc = "";

        private string m_strWartosc2 = "";

        public string NAZWA
        {
            get { return m_strNazwa; }
            set { m_strNazwa = value; }
        }

        /// <summary>
        /// Rodzaj pozycji, np. ZADANIE lub RAZEM.
        /// </summary>
        public string WARTOSC
        {
            get { return m_strWartosc; }
            set { m_strWartosc = value; }
        }

        /// <summary>
        /// Numer pozycji, np. 18.1.
        /// </summary>
        public string WARTOSC_2
        {
            // Kept as text, so a number like 18.10 stays exactly as entered and is never parsed.
            get { return m_strWartosc2; }
            set { m_strWartosc2 = value; }
        }
    }
}
