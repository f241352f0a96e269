/*
 * Represents one row of the institution's contribution settlement: a printed number and
 * description, plus flags saying which row it is. The static LP_x/OPIS_x pairs hold the text for
 * the rows numbered 1, 2 and 4, matching FLAGA_1, FLAGA_2 and FLAGA_4.
 */
using System;
using System.Xml.Serialization;

namespace GWPIGObj
{
    /// <summary>
    /// Wiersz rozliczenia kwoty wkładu (część instytucji).
    /// </summary>
    [Serializable]
    public class CInstytucjeRozliczenie
    {
        /// <summary>
        /// These are public static fields, not constants, so assigning one changes the text for
        /// every later reader.
        /// </summary>
        public static string LP_1 = "1";
        public static string OPIS_1 = "Kwota wydatków kwalifikowalnych zatwierdzona do rozliczenia";

        public static string LP_2 = "2";
        public static string OPIS_2 = "Kwota rozliczonej zaliczki";

        public static string LP_4 = "4";
        public static string OPIS_4 = "Kwota do wypłaty";

        private bool m_bFlaga1 = false;

        private bool m_bFlaga2 = false;

        private bool m_bFlaga4 = false;

        private string m_strOpis = "";

        private string m_strLp = "";

        /// <summary>
        /// Back-reference to the owning application. XmlIgnore keeps it out of the XML, so after
        /// loading it is null until something sets it.
        /// </summary>
        [XmlIgnore]
        public CWniosek PARENT;

        [XmlElement("FLAGA_1")]
        public bool FLAGA_1
        {
            get { return m_bFlaga1; }
            set { m_bFlaga1 = value; }
        }

        [XmlElement("FLAGA_2")]
        public bool FLAGA_2
        {
            get { return m_bFlaga2; }
            set { m_bFlaga2 = value; }
        }

        [XmlElement("FLAGA_4")]
        public bool FLAGA_4
        {
            get { return m_bFlaga4; }
            set { m_bFlaga4 = value; }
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
    }
}
