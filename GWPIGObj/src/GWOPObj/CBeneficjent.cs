/*
 * Holds a beneficiary's contact details, bank account and two responsible persons as one
 * XML-serializable node. Each property maps to its own XML element through XmlSerializer, with
 * CBank and COsoba nested as child elements.
 */
using System;
using System.Xml.Serialization;

namespace GWOPObj
{
    /// <summary>
    /// Dane beneficjenta: kontakt, rachunek i osoby odpowiedzialne.
    /// </summary>
    [Serializable]
    public class CBeneficjent
    {
        /// <summary>
        /// Text fields start as empty strings, so they serialize as empty elements instead of being
        /// left out.
        /// </summary>
        private string m_strEmail = "";

        private string m_strTelefon = "";

        private string m_strFaks = "";

        /// <summary>
        /// Starts null, like both person fields, so a new object has no BANK element until one is
        /// assigned. Readers must check for null before using its members.
        /// </summary>
        private CBank m_objBank;

        private COsoba m_objOsobaPostepFinansowy;

        private COsoba m_objOsobaPrzebiegRealizacji;

        [XmlElement("BENEFICJENT_EMAIL")]
        public string BENEFICJENT_EMAIL
        {
            get { return m_strEmail; }
            set { m_strEmail = value; }
        }

        [XmlElement("BENEFICJENT_TELEFON")]
        public string BENEFICJENT_TELEFON
        {
            get { return m_strTelefon; }
            set { m_strTelefon = value; }
        }

        [XmlElement("BENEFICJENT_FAKS")]
        public string BENEFICJENT_FAKS
        {
            get { return m_strFaks; }
            set { m_strFaks = value; }
        }

        [XmlElement("BANK")]
        public CBank OBank
        {
            get { return m_objBank; }
            set { m_objBank = value; }
        }

        /// <summary>
        /// Osoba odpowiedzialna za postęp finansowy.
        /// </summary>
        [XmlElement("OSOBA_POSTEP_FINANSOWY")]
        public COsoba OOsobaPostepFinansowy
        {
            get { return m_objOsobaPostepFinansowy; }
            set { m_objOsobaPostepFinansowy = value; }
        }

        /// <summary>
        /// Osoba odpowiedzialna za przebieg realizacji.
        /// </summary>
        [XmlElement("OSOBA_PRZEBIEG_REALIZACJI")]
        public COsoba OOsobaPrzebiegRealizacji
        {
            get { return m_objOsobaPrzebiegRealizacji; }
            set { m_objOsobaPrzebiegRealizacji = value; }
        }
    }
}
