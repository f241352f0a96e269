/*
 * Represents one row of table 17, physical and financial progress. Its flags mark it as a task, an
 * other-expenses task, a total or one of several special rows. It stores planned, opening and
 * current-application amounts, each as a total and an eligible figure, and each with an XML string
 * twin converted by CConvert. A typed amount setter on a task row with a PARENT makes the owning
 * CWniosek recompute the total of whichever of its two lists holds the row. DajWgPozycjiSlownika
 * builds rows from dictionary template entries.
 */
using System;
using System.Xml.Serialization;
using GWOPConversion;
using OMDictionaries;

namespace GWPIGObj
{
    /// <summary>
    /// Wiersz tabeli 17 - postęp rzeczowo-finansowy.
    /// </summary>
    [Serializable]
    public class CPozycjaPostepRzeczowoFinansowy
    {
        /// <summary>
        /// The flags are not checked against each other for consistency; DajWgPozycjiSlownika sets
        /// at most one of them.
        /// </summary>
        private bool m_bFlagaZadanie = false;

        private bool m_bFlagaZadanieInne = false;

        private bool m_bFlagaRazem = false;

        private bool m_bFlagaCross = false;

        private bool m_bFlagaGrunty = false;

        private bool m_bFlagaMieszkania = false;

        private bool m_bFlagaPosrednie = false;

        private string m_strOpis = "";

        private string m_strTresc = "";

        private string m_strStan = "";

        /// <summary>
        /// The planned and opening amounts are non-nullable and start at zero, so they always
        /// serialize as a number.
        /// </summary>
        private decimal m_dWydatkiHarmonogramOgolem = Convert.ToDecimal(0);

        private decimal m_dWydatkiHarmonogramKwalifikowane = Convert.ToDecimal(0);

        private decimal m_dWydatkiPoczatekOgolem = Convert.ToDecimal(0);

        private decimal m_dWydatkiPoczatekKwalifikowane = Convert.ToDecimal(0);

        /// <summary>
        /// The current-application amounts are nullable and start as null, so until set they
        /// serialize as empty elements.
        /// </summary>
        private decimal? m_dWydatkiBiezacyWniosekOgolem = null;

        private decimal? m_dWydatkiBiezacyWniosekKwal = null;

        [XmlIgnore]
        public CWniosek PARENT;

        /// <summary>
        /// Tworzy wiersz z pozycji szablonu; WARTOSC pozycji mówi, jaki to wiersz.
        /// </summary>
        public static CPozycjaPostepRzeczowoFinansowy DajWgPozycjiSlownika(CSlownikElement element)
        {
            CPozycjaPostepRzeczowoFinansowy pozycja = new CPozycjaPostepRzeczowoFinansowy();
            // Unrecognised values, including null, match no case and leave every flag false; no
            // case sets FLAGA_ZADANIE_INNE. The element itself must not be null, since its WARTOSC
            // is read straight away.
            switch (element.WARTOSC)
            {
                case "ZADANIE": pozycja.FLAGA_ZADANIE = true; break;
                case "RAZEM": pozycja.FLAGA_RAZEM = true; break;
                case "CROSS": pozycja.FLAGA_CROSS = true; break;
                case "GRUNTY": pozycja.FLAGA_GRUNTY = true; break;
                case "MIESZKANIA": pozycja.FLAGA_MIESZKANIA = true; break;
                case "POSREDNIE": pozycja.FLAGA_POSREDNIE = true; break;
            }
            return pozycja;
        }

        /// <summary>
        /// Zeruje wszystkie kwoty wiersza.
        /// </summary>
        public void Wyzeruj()
        {
            // Direct field writes bypass the setters, so zeroing does not recompute any total. The
            // two nullable current-application amounts become 0 rather than null, so afterwards
            // they serialize as "0" instead of empty elements.
            m_dWydatkiHarmonogramOgolem = 0;
            m_dWydatkiHarmonogramKwalifikowane = 0;
            m_dWydatkiPoczatekOgolem = 0;
            m_dWydatkiPoczatekKwalifikowane = 0;
            m_dWydatkiBiezacyWniosekOgolem = 0;
            m_dWydatkiBiezacyWniosekKwal = 0;
        }

        /// <summary>
        /// Po zmianie kwoty zadania przelicza wiersz razem listy, w której leży zadanie.
        /// </summary>
        private void WyliczRazem()
        {
            // Only task rows, plain or other, with an owner trigger a recalculation. Total and
            // special rows never do, so writing into a total row cannot start a further
            // recalculation.
            if (PARENT == null || !(m_bFlagaZadanie || m_bFlagaZadanieInne)) { return; }
            // Contains compares by reference, because this class does not override Equals, so the
            // row is found only if this very object is in the list. A row held in both lists
            // recomputes both totals.
            if (PARENT.PostepRzeczowoFinansowy.Contains(this)) { PARENT.PostepRzeczowoFinansowyWyliczRazem(); }
            if (PARENT.PostepRzeczowoFinansowy_Prior9.Contains(this)) { PARENT.PostepRzeczowoFinansowyWyliczRazemP9(); }
        }

        [XmlElement("FLAGA_ZADANIE")]
        public bool FLAGA_ZADANIE
        {
            get { return m_bFlagaZadanie; }
            set { m_bFlagaZadanie = value; }
        }

        /// <summary>
        /// Wiersz sekcji innych wydatków (18.x Inne).
        /// </summary>
        [XmlElement("FLAGA_ZADANIE_INNE")]
        public bool FLAGA_ZADANIE_INNE
        {
            get { return m_bFlagaZadanieInne; }
            set { m_bFlagaZadanieInne = value; }
        }

        [XmlElement("FLAGA_RAZEM")]
        public bool FLAGA_RAZEM
        {
            get { return m_bFlagaRazem; }
            set { m_bFlagaRazem = value; }
        }

        [XmlElement("FLAGA_CROSS")]
        public bool FLAGA_CROSS
        {
            get { return m_bFlagaCross; }
            set { m_bFlagaCross = value; }
        }

        [XmlElement("FLAGA_GRUNTY")]
        public bool FLAGA_GRUNTY
        {
            get { return m_bFlagaGrunty; }
            set { m_bFlagaGrunty = value; }
        }

        [XmlElement("FLAGA_MIESZKANIA")]
        public bool FLAGA_MIESZKANIA
        {
            get { return m_bFlagaMieszkania; }
            set { m_bFlagaMieszkania = value; }
        }

        [XmlElement("FLAGA_POSREDNIE")]
        public bool FLAGA_POSREDNIE
        {
            get { return m_bFlagaPosrednie; }
            set { m_bFlagaPosrednie = value; }
        }

        [XmlElement("OPIS")]
        public string OPIS
        {
            get { return m_strOpis; }
            set { m_strOpis = value; }
        }

        /// <summary>
        /// Nazwa zadania.
        /// </summary>
        [XmlElement("TRESC")]
        public string TRESC
        {
            get { return m_strTresc; }
            set { m_strTresc = value; }
        }

        /// <summary>
        /// Stan realizacji zadania.
        /// </summary>
        [XmlElement("STAN")]
        public string STAN
        {
            get { return m_strStan; }
            set { m_strStan = value; }
        }

        [XmlIgnore]
        public decimal WYDATKI_HARMONOGRAM_OGOLEM
        {
            get { return m_dWydatkiHarmonogramOgolem; }
            // Every typed amount setter stores the value before recalculating, so the total
            // already sees the new value. Setting all six amounts means six recalculations.
            set { m_dWydatkiHarmonogramOgolem = value; WyliczRazem(); }
        }

        [XmlElement("WYDATKI_HARMONOGRAM_OGOLEM")]
        public string WYDATKI_HARMONOGRAM_OGOLEM_2_XML
        {
            get { return CConvert.DecimalToString(m_dWydatkiHarmonogramOgolem); }
            // The XML setter writes the field directly without WyliczRazem, so loading rows from
            // XML leaves the totals as they were stored. Empty text loads as 0.
            set { m_dWydatkiHarmonogramOgolem = CConvert.StringToDecimal(value); }
        }

        [XmlIgnore]
        public decimal WYDATKI_HARMONOGRAM_KWALIFIKOWANE
        {
            get { return m_dWydatkiHarmonogramKwalifikowane; }
            set { m_dWydatkiHarmonogramKwalifikowane = value; WyliczRazem(); }
        }

        [XmlElement("WYDATKI_HARMONOGRAM_KWALIFIKOWANE")]
        public string WYDATKI_HARMONOGRAM_KWALIFIKOWANE_2_XML
        {
            get { return CConvert.DecimalToString(m_dWydatkiHarmonogramKwalifikowane); }
            set { m_dWydatkiHarmonogramKwalifikowane = CConvert.StringToDecimal(value); }
        }

        [XmlIgnore]
        public decimal WYDATKI_POCZATEK_OGOLEM
        {
            get { return m_dWydatkiPoczatekOgolem; }
            set { m_dWydatkiPoczatekOgolem = value; WyliczRazem(); }
        }

        [XmlElement("WYDATKI_POCZATEK_OGOLEM")]
        public string WYDATKI_POCZATEK_OGOLEM_2_XML
        {
            get { return CConvert.DecimalToString(m_dWydatkiPoczatekOgolem); }
            set { m_dWydatkiPoczatekOgolem = CConvert.StringToDecimal(value); }
        }

        [XmlIgnore]
        public decimal WYDATKI_POCZATEK_KWALIFIKOWANE
        {
            get { return m_dWydatkiPoczatekKwalifikowane; }
            set { m_dWydatkiPoczatekKwalifikowane = value; WyliczRazem(); }
        }

        [XmlElement("WYDATKI_POCZATEK_KWALIFIKOWANE")]
        public string WYDATKI_POCZATEK_KWALIFIKOWANE_2_XML
        {
            get { return CConvert.DecimalToString(m_dWydatkiPoczatekKwalifikowane); }
            set { m_dWydatkiPoczatekKwalifikowane = CConvert.StringToDecimal(value); }
        }

        [XmlIgnore]
        public decimal? WYDATKI_BIEZACY_WNIOSEK_OGOLEM
        {
            // Null is a valid value here, meaning no amount was given for the current application;
            // setting null still triggers the recalculation.
            get { return m_dWydatkiBiezacyWniosekOgolem; }
            set { m_dWydatkiBiezacyWniosekOgolem = value; WyliczRazem(); }
        }

        [XmlElement("WYDATKI_BIEZACY_WNIOSEK_OGOLEM")]
        public string WYDATKI_BIEZACY_WNIOSEK_OGOLEM_2_XML
        {
            get { return CConvert.NullableDecimalToString(m_dWydatkiBiezacyWniosekOgolem); }
            // Empty text loads as null rather than 0, so a blank stays distinct from an explicit
            // "0" after a round trip. Text in any other format makes Decimal.Parse throw.
            set { m_dWydatkiBiezacyWniosekOgolem = CConvert.StringToNullableDecimal(value); }
        }

        [XmlIgnore]
        public decimal? WYDATKI_BIEZACY_WNIOSEK_KWAL
        {
            get { return m_dWydatkiBiezacyWniosekKwal; }
            set { m_dWydatkiBiezacyWniosekKwal = value; WyliczRazem(); }
        }

        [XmlElement("WYDATKI_BIEZACY_WNIOSEK_KWAL")]
        public string WYDATKI_BIEZACY_WNIOSEK_KWAL_2_XML
        {
            get { return CConvert.NullableDecimalToString(m_dWydatkiBiezacyWniosekKwal); }
            set { m_dWydatkiBiezacyWniosekKwal = CConvert.StringToNullableDecimal(value); }
        }
    }
}
