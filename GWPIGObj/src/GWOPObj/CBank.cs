using System;
using System.Xml.Serialization;

namespace GWOPObj
{
    /// <summary>
    /// Rachunek bankowy beneficjenta.
    /// </summary>
    [Serializable]
    public class CBank
    {
        private string m_strNazwa = "";

        private string m_strRachunek = "";

        private string m_strRachunekInny = "";

        [XmlElement("BANK_NAZWA")]
        public string BANK_NAZWA
        {
            get { return m_strNazwa; }
            set { m_strNazwa = value; }
        }

        /// <summary>
        /// Numer rachunku w formacie NRB.
        /// </summary>
        [XmlElement("BANK_RACHUNEK")]
        public string BANK_RACHUNEK
        {
            get { return m_strRachunek; }
            set { m_strRachunek = value; }
        }

        /// <summary>
        /// Rachunek podany w innym formacie niż NRB.
        /// </summary>
        [XmlElement("BANK_RACHUNEK_INNY")]
        public string BANK_RACHUNEK_INNY
        {
            get { return m_strRachunekInny; }
            set { m_strRachunekInny = value; }
        }
    }
}
