/*
 * Represents one row of the institution's table of funding sources: a number, a description, one
 * flag per row kind and two amounts. The static LP_/OPIS_ pairs give the row numbering, with
 * sub-rows numbered under their parent (1.1 under 1, 2.1 to 2.3 under 2, 5.1 under 5), and each
 * pair has a matching FLAGA_ property. Amounts are stored as decimals and written to XML as
 * invariant-culture text through CConvert.
 */
using System;
using System.Xml.Serialization;
using GWOPConversion;

namespace GWPIGObj
{
    /// <summary>
    /// Wiersz tabeli źródeł sfinansowania wydatków (część instytucji).
    /// </summary>
    [Serializable]
    public class CInstytucjeZrodlaSfinansowania
    {
        /// <summary>
        /// Public static and not readonly, so any assignment to one of these changes the number or
        /// text for every later use across the program.
        /// </summary>
        public static string LP_WSP = "1";
        public static string OPIS_WSP = "Wspólnotowe środki publiczne";

        public static string LP_WSP_EFRR = "1.1";
        public static string OPIS_WSP_EFRR = "Europejski Fundusz Rozwoju Regionalnego";

        public static string LP_KSP = "2";
        public static string OPIS_KSP = "Krajowe środki publiczne";

        public static string LP_KSP_BP = "2.1";
        public static string OPIS_KSP_BP = "budżet państwa";

        public static string LP_KSP_BJST = "2.2";
        public static string OPIS_KSP_BJST = "budżet jednostek samorządu terytorialnego";

        public static string LP_KSP_IKSP = "2.3";
        public static string OPIS_KSP_IKSP = "inne krajowe środki publiczne";

        public static string LP_PRYW = "3";
        public static string OPIS_PRYW = "Prywatne";

        public static string LP_OGOLEM = "4";
        public static string OPIS_OGOLEM = "Suma ogółem";

        public static string LP_OGOLEM_WTYM = "5";
        public static string OPIS_OGOLEM_WTYM = "w tym:";

        public static string LP_OGOLEM_WTYM_EBI = "5.1";
        public static string OPIS_OGOLEM_WTYM_EBI = "środki Europejskiego Banku Inwestycyjnego";

        /// <summary>
        /// One flag per row kind, each named like the LP_/OPIS_ pair it belongs to. This class does
        /// not enforce that only one of them is set.
        /// </summary>
        private bool m_bFlagaWsp = false;

        private bool m_bFlagaWspEfrr = false;

        private bool m_bFlagaKsp = false;

        private bool m_bFlagaKspBp = false;

        private bool m_bFlagaKspBjst = false;

        private bool m_bFlagaKspIksp = false;

        private bool m_bFlagaPryw = false;

        private bool m_bFlagaOgolem = false;

        private bool m_bFlagaOgolemWtym = false;

        private bool m_bFlagaOgolemWtymEbi = false;

        private string m_strOpis = "";

        private string m_strLp = "";

        /// <summary>
        /// Both amounts are non-nullable and start at zero, so a row always writes a number, never
        /// an empty element.
        /// </summary>
        private decimal m_dKwotaWydatkowKwal = Convert.ToDecimal(0);

        private decimal m_dKwotaWydatkowOgolem = Convert.ToDecimal(0);

        /// <summary>
        /// Owner back-reference. XmlIgnore excludes it from the XML, so it is null on a freshly
        /// deserialized row until set.
        /// </summary>
        [XmlIgnore]
        public CWniosek PARENT;

        [XmlElement("FLAGA_WSP")]
        public bool FLAGA_WSP
        {
            get { return m_bFlagaWsp; }
            set { m_bFlagaWsp = value; }
        }

        [XmlElement("FLAGA_WSP_EFRR")]
        public bool FLAGA_WSP_EFRR
        {
            get { return m_bFlagaWspEfrr; }
            set { m_bFlagaWspEfrr = value; }
        }

        [XmlElement("FLAGA_KSP")]
        public bool FLAGA_KSP
        {
            get { return m_bFlagaKsp; }
            set { m_bFlagaKsp = value; }
        }

        [XmlElement("FLAGA_KSP_BP")]
        public bool FLAGA_KSP_BP
        {
            get { return m_bFlagaKspBp; }
            set { m_bFlagaKspBp = value; }
        }

        [XmlElement("FLAGA_KSP_BJST")]
        public bool FLAGA_KSP_BJST
        {
            get { return m_bFlagaKspBjst; }
            set { m_bFlagaKspBjst = value; }
        }

        [XmlElement("FLAGA_KSP_IKSP")]
        public bool FLAGA_KSP_IKSP
        {
            get { return m_bFlagaKspIksp; }
            set { m_bFlagaKspIksp = value; }
        }

        [XmlElement("FLAGA_PRYW")]
        public bool FLAGA_PRYW
        {
            get { return m_bFlagaPryw; }
            set { m_bFlagaPryw = value; }
        }

        [XmlElement("FLAGA_OGOLEM")]
        public bool FLAGA_OGOLEM
        {
            get { return m_bFlagaOgolem; }
            set { m_bFlagaOgolem = value; }
        }

        [XmlElement("FLAGA_OGOLEM_WTYM")]
        public bool FLAGA_OGOLEM_WTYM
        {
            get { return m_bFlagaOgolemWtym; }
            set { m_bFlagaOgolemWtym = value; }
        }

        [XmlElement("FLAGA_OGOLEM_WTYM_EBI")]
        public bool FLAGA_OGOLEM_WTYM_EBI
        {
            get { return m_bFlagaOgolemWtymEbi; }
            set { m_bFlagaOgolemWtymEbi = value; }
        }

        [XmlElement("OPIS")]
        public string OPIS
        {
            get { return m_strOpis; }
            set { m_strOpis = value; }
        }

        [XmlElement("LP")]
        public string LP
        {
            get { return m_strLp; }
            set { m_strLp = value; }
        }

        /// <summary>
        /// The typed property the program uses; XmlSerializer skips it and reads and writes the
        /// string twin below instead.
        /// </summary>
        [XmlIgnore]
        public decimal KWOTA_WYDATKOW_KWAL
        {
            get { return m_dKwotaWydatkowKwal; }
            set { m_dKwotaWydatkowKwal = value; }
        }

        /// <summary>
        /// Written with the invariant culture, so 1234.50 becomes "1234.50" whatever the machine's
        /// regional settings. On reading, empty or missing text gives 0, and "1,234.5" parses as
        /// 1234.5 because NumberStyles.Number allows the comma group separator. Any other text
        /// makes Decimal.Parse throw.
        /// </summary>
        [XmlElement("KWOTA_WYDATKOW_KWAL")]
        public string KWOTA_WYDATKOW_KWAL_2_XML
        {
            get { return CConvert.DecimalToString(m_dKwotaWydatkowKwal); }
            set { m_dKwotaWydatkowKwal = CConvert.StringToDecimal(value); }
        }

        [XmlIgnore]
        public decimal KWOTA_WYDATKOW_OGOLEM
        {
            get { return m_dKwotaWydatkowOgolem; }
            set { m_dKwotaWydatkowOgolem = value; }
        }

        [XmlElement("KWOTA_WYDATKOW_OGOLEM")]
        public string KWOTA_WYDATKOW_OGOLEM_2_XML
        {
            // Uses the same conversion as KWOTA_WYDATKOW_KWAL_2_XML: an empty element loads as 0,
            // so after loading it cannot be told apart from an explicit "0".
            get { return CConvert.DecimalToString(m_dKwotaWydatkowOgolem); }
            set { m_dKwotaWydatkowOgolem = CConvert.StringToDecimal(value); }
        }
    }
}
