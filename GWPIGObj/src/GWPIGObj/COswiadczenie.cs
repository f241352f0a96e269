/*
 * Holds the beneficiary's declaration: three declaration texts stored as strings, a VAT flag and
 * the place where project documents are kept, each serialized to its own XML element. The static
 * FORMULA_*_TEKST strings carry the standard wording of the three declarations. This class never
 * copies them into the instance fields, which start empty.
 */
using System;
using System.Xml.Serialization;

namespace GWPIGObj
{
    /// <summary>
    /// Oświadczenie beneficjenta.
    /// </summary>
    [Serializable]
    public class COswiadczenie
    {
        /// <summary>
        /// Public static and not readonly, so an assignment anywhere changes the wording for every
        /// later reader.
        /// </summary>
        public static string FORMULA_ZGODNOSC_TEKST = "Oświadczam, że informacje zawarte w niniejszym wniosku są zgodne z prawdą, a wydatki w nim ujęte zostały poniesione zgodnie z umową o dofinansowanie projektu.";

        public static string FORMULA_VAT_ODLICZANIE_TEKST = "Oświadczam, że nie mam prawnej możliwości odliczenia podatku VAT zawartego w wydatkach objętych wnioskiem.";

        public static string FORMULA_VAT_ODZYSKANIE_TEKST = "Zobowiązuję się zwrócić zrefundowaną część podatku VAT, jeżeli uzyskam możliwość jego odzyskania.";

        private string m_strFormulaZgodnosc = "";

        private string m_strFormulaVatOdliczanie = "";

        private string m_strFormulaVatOdzyskanie = "";

        /// <summary>
        /// Defaults to false; XmlSerializer writes it as "true" or "false" in the
        /// FLAGA_VAT_ODLICZANIE element.
        /// </summary>
        private bool m_bFlagaVatOdliczanie = false;

        /// <summary>
        /// Starts empty and is written as an empty element until a place is entered.
        /// </summary>
        private string m_strPrzechowywanie = "";

        [XmlElement("FORMULA_ZGODNOSC")]
        public string FORMULA_ZGODNOSC
        {
            get { return m_strFormulaZgodnosc; }
            set { m_strFormulaZgodnosc = value; }
        }

        [XmlElement("FORMULA_VAT_ODLICZANIE")]
        public string FORMULA_VAT_ODLICZANIE
        {
            get { return m_strFormulaVatOdliczanie; }
            set { m_strFormulaVatOdliczanie = value; }
        }

        [XmlElement("FORMULA_VAT_ODZYSKANIE")]
        public string FORMULA_VAT_ODZYSKANIE
        {
            get { return m_strFormulaVatOdzyskanie; }
            set { m_strFormulaVatOdzyskanie = value; }
        }

        /// <summary>
        /// VAT jest wydatkiem kwalifikowalnym beneficjenta.
        /// </summary>
        [XmlElement("FLAGA_VAT_ODLICZANIE")]
        public bool FLAGA_VAT_ODLICZANIE
        {
            get { return m_bFlagaVatOdliczanie; }
            set { m_bFlagaVatOdliczanie = value; }
        }

        /// <summary>
        /// Miejsce przechowywania dokumentacji projektu.
        /// </summary>
        [XmlElement("PRZECHOWYWANIE")]
        public string PRZECHOWYWANIE
        {
            get { return m_strPrzechowywanie; }
            set { m_strPrzechowywanie = value; }
        }
    }
}
