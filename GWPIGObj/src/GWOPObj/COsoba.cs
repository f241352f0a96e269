/*
 * Holds one contact person's name, phone, fax and e-mail as plain strings, each mapped by
 * XmlSerializer to its own element; CBeneficjent nests two of these.
 */
using System;
using System.Xml.Serialization;

namespace GWOPObj
{
    /// <summary>
    /// Osoba do kontaktu po stronie beneficjenta.
    /// </summary>
    [Serializable]
    public class COsoba
    {
        /// <summary>
        /// All four fields start as empty strings, so a fresh object serializes them as empty
        /// elements instead of leaving them out.
        /// </summary>
        private string m_strImieNazwisko = "";

        private string m_strTelefon = "";

        private string m_strFaks = "";

        private string m_strEmail = "";

        [XmlElement("OSOBA_IMIE_NAZWISKO")]
        public string OSOBA_IMIE_NAZWISKO
        {
            get { return m_strImieNazwisko; }
            set { m_strImieNazwisko = value; }
        }

        [XmlElement("OSOBA_TELEFON")]
        public string OSOBA_TELEFON
        {
            get { return m_strTelefon; }
            set { m_strTelefon = value; }
        }

        [XmlElement("OSOBA_FAKS")]
        public string OSOBA_FAKS
        {
            get { return m_strFaks; }
            set { m_strFaks = value; }
        }

        [XmlElement("OSOBA_EMAIL")]
        public string OSOBA_EMAIL
        {
            get { return m_strEmail; }
            set { m_strEmail = value; }
        }
    }
}
