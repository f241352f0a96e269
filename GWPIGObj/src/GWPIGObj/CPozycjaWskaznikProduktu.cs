/*
 * Holds one row of the product-indicator table: two name fields, a unit, and two achieved values,
 * plus a link back to the owning CWniosek that XML skips. Each decimal value is exposed twice. The
 * typed property is for code and is XmlIgnore. A string *_2_XML twin is what XmlSerializer reads
 * and writes under the element name, and it converts through CConvert in both directions. Both
 * twins share one backing field, so setting either one changes the other.
 */
using System;
using System.Xml.Serialization;
using GWOPConversion;

namespace GWPIGObj
{
    /// <summary>
    /// Wiersz wskaźnika produktu.
    /// </summary>
    [Serializable]
    public class CPozycjaWskaznikProduktu
    {
        /// <summary>
        /// Starts as an empty string rather than null. XmlSerializer calls the setter only when the
        /// element is present, so a missing element leaves "".
        /// </summary>
        private string m_strNazwaWskaznika = "";

        private string m_strNazwaWskaznikaSlownik = "";

        private string m_strJednostkaMiary = "";

        /// <summary>
        /// Starts at zero. The XML twin below reads and writes this same field.
        /// </summary>
        private decimal m_dWartoscOdPoczatku = Convert.ToDecimal(0);

        /// <summary>
        /// The tests expect Sprawdz to report an error when this value exceeds the from-start
        /// value, for example 4 against 3.
        /// </summary>
        private decimal m_dWartoscOdPoprzedniego = Convert.ToDecimal(0);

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

        /// <summary>
        /// Wartość osiągnięta od początku realizacji projektu.
        /// </summary>
        [XmlIgnore]
        public decimal WARTOSC_OSIAGNIETA_OD_POCZATKU
        {
            get { return m_dWartoscOdPoczatku; }
            set { m_dWartoscOdPoczatku = value; }
        }

        /// <summary>
        /// This is the only form the serializer sees for this value. Its setter parses the element
        /// text back into the shared decimal field.
        /// </summary>
        [XmlElement("WARTOSC_OSIAGNIETA_OD_POCZATKU")]
        public string WARTOSC_OSIAGNIETA_OD_POCZATKU_2_XML
        {
            get { return CConvert.DecimalToString(m_dWartoscOdPoczatku); }
            set { m_dWartoscOdPoczatku = CConvert.StringToDecimal(value); }
        }

        /// <summary>
        /// Wartość osiągnięta od złożenia poprzedniego wniosku.
        /// </summary>
        [XmlIgnore]
        public decimal WARTOSC_OSIAGNIETA_OD_POPRZEDNIEGO
        {
            get { return m_dWartoscOdPoprzedniego; }
            set { m_dWartoscOdPoprzedniego = value; }
        }

        /// <summary>
        /// String twin of the from-previous value, working the same way as the from-start twin
        /// above.
        /// </summary>
        [XmlElement("WARTOSC_OSIAGNIETA_OD_POPRZEDNIEGO")]
        public string WARTOSC_OSIAGNIETA_OD_POPRZEDNIEGO_2_XML
        {
            get { return CConvert.DecimalToString(m_dWartoscOdPoprzedniego); }
            set { m_dWartoscOdPoprzedniego = CConvert.StringToDecimal(value); }
        }
    }
}
