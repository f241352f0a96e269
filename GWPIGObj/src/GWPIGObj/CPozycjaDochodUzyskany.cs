/*
 * Represents one row of income earned in the project: a description and an amount. The amount is
 * kept as a decimal and written to XML as invariant-culture text.
 */
using System;
using System.Xml.Serialization;
using GWOPConversion;

namespace GWPIGObj
{
    /// <summary>
    /// Wiersz dochodu uzyskanego w projekcie.
    /// </summary>
    [Serializable]
    public class CPozycjaDochodUzyskany
    {
        private string m_strOpis = "";

        private decimal m_dWartosc = Convert.ToDecimal(0);

        [XmlIgnore]
        public CWniosek PARENT;

        [XmlElement("OPIS")]
        public string OPIS
        {
            get { return m_strOpis; }
            set { m_strOpis = value; }
        }

        [XmlIgnore]
        public decimal WARTOSC
        {
            get { return m_dWartosc; }
            set { m_dWartosc = value; }
        }

        /// <summary>
        /// Empty or missing text loads as 0; text that cannot be parsed makes Decimal.Parse throw.
        /// </summary>
        [XmlElement("WARTOSC")]
        public string WARTOSC_2_XML
        {
            get { return CConvert.DecimalToString(m_dWartosc); }
            set { m_dWartosc = CConvert.StringToDecimal(value); }
        }
    }
}
