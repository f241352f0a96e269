/*
 * Holds one row of the result-indicator table: the same three string fields as a product-indicator
 * row, but with no achieved values. Each field is serialized as an element of the same name, and
 * the link back to CWniosek is left out of XML.
 */
using System;
using System.Xml.Serialization;

namespace GWPIGObj
{
    /// <summary>
    /// Wiersz wskaźnika rezultatu.
    /// </summary>
    [Serializable]
    public class CPozycjaWskaznikRezultatu
    {
        private string m_strNazwaWskaznika = "";

        private string m_strNazwaWskaznikaSlownik = "";

        private string m_strJednostkaMiary = "";

        /// <summary>
        /// Excluded from XML, so XmlSerializer leaves it null on load and code has to assign it.
        /// </summary>
        [XmlIgnore]
        public CWniosek PARENT;

        /// <summary>
        /// Nazwa wskaźnika indywidualnego.
        /// </summary>
        [XmlElement("NAZWA_WSKAZNIKA")]
        public string NAZWA_WSKAZNIKA
        {
            get { return m_strNazwaWskaznika; }
            set { m_strNazwaWskaznika = value; }
        }

        /// <summary>
        /// Nazwa wskaźnika kluczowego wybranego ze słownika.
        /// </summary>
        [XmlElement("NAZWA_WSKAZNIKA_SLOWNIK")]
        public string NAZWA_WSKAZNIKA_SLOWNIK
        {
            get { return m_strNazwaWskaznikaSlownik; }
            set { m_strNazwaWskaznikaSlownik = value; }
        }

        [XmlElement("JEDNOSTKA_MIARY_WSKAZNIKA")]
        public string JEDNOSTKA_MIARY_WSKAZNIKA
        {
            get { return m_strJednostkaMiary; }
            set { m_strJednostkaMiary = value; }
        }
    }
}
