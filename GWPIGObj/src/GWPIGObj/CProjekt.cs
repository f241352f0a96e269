/*
 * Holds the project header of a payment application: contract and project numbers, priority and
 * measure codes, payment type, the period covered, two amounts and several flags. Dates and
 * amounts are kept as nullable DateTime and decimal fields marked XmlIgnore. They reach XML only
 * through string *_2_XML twins that convert through CConvert. The contract-number prefix and the
 * priority and measure tests are computed from the stored strings on each read, so they follow any
 * field change at once and are not serialized.
 */
using System;
using System.Xml.Serialization;
using GWOPConversion;

namespace GWPIGObj
{
    /// <summary>
    /// Dane projektu, którego dotyczy wniosek o płatność.
    /// </summary>
    [Serializable]
    public class CProjekt
    {
        /// <summary>
        /// Payment-type value compared with PROJEKT_PLATNOSC. The tests set it to trigger the
        /// advance-payment rules, while other types, such as "pośrednia" in the test data, are
        /// plain strings.
        /// </summary>
        public static string PLATNOSC_ZALICZKOWA = "zaliczkowa";

        public static string PLATNOSC_KONCOWA = "końcowa";

        private string m_strNumerUmowy = "";

        private string m_strNumer = "";

        private string m_strNazwa = "";

        private string m_strPriorytet = "";

        private string m_strDzialanie = "";

        private string m_strPoddzialanie = "";

        private int m_nPoddzialanieChildCount = 0;

        private string m_strPlatnosc = "";

        /// <summary>
        /// Period start and end, where null means not entered. The tests expect Sprawdz to report
        /// wrong dates when the start is moved after the end.
        /// </summary>
        private DateTime? m_dtWniosekDataOd = null;

        private DateTime? m_dtWniosekDataDo = null;

        /// <summary>
        /// Field 9 amount. The tests expect Sprawdz to check it against the document table and to
        /// warn when KWOTA_WNIOSKOWANA exceeds it, for example 1500 against 1476.50.
        /// </summary>
        private decimal m_dKwotaKwali = Convert.ToDecimal(0);

        private decimal m_dKwotaWnioskowana = Convert.ToDecimal(0);

        /// <summary>
        /// The tests expect an error if documents are listed while this flag is set together with
        /// PLATNOSC_ZALICZKOWA.
        /// </summary>
        private bool m_bFlagaPierwszyWniosek = false;

        private bool m_bFlagaSprawozdanie = false;

        private bool m_bFlagaZgodnoscPolityki = false;

        private string m_strZgodnoscOpis = "";

        private string m_strPromocja = "";

        [XmlIgnore]
        public CWniosek PARENT;

        /// <summary>
        /// Numer umowy, np. UDA-POIG.04.01.00-14-001/08-00.
        /// </summary>
        [XmlElement("PROJEKT_NUMER_UMOWY")]
        public string PROJEKT_NUMER_UMOWY
        {
            get { return m_strNumerUmowy; }
            set { m_strNumerUmowy = value; }
        }

        /// <summary>
        /// Początek numeru umowy do drugiego myślnika, np. UDA-POIG.04.01.00.
        /// </summary>
        [XmlIgnore]
        public string PROJEKT_NUMER_UMOWY_IDWP
        {
            get
            {
                // Finds the second hyphen: the inner IndexOf gives the first hyphen, and the outer
                // search starts one character after it. For "UDA-POIG.04.01.00-14-001/08-00" the
                // hyphens are at 3 and 17, giving "UDA-POIG.04.01.00". With no hyphen, the inner
                // call returns -1, so the outer search starts at 0 and also finds none.
                int koniec = m_strNumerUmowy.IndexOf('-', m_strNumerUmowy.IndexOf('-') + 1);
                // With fewer than two hyphens, for example "UDA-POIG", the whole number is
                // returned unchanged.
                if (koniec < 0) { return m_strNumerUmowy; }
                return m_strNumerUmowy.Substring(0, koniec);
            }
        }

        [XmlElement("PROJEKT_NUMER")]
        public string PROJEKT_NUMER
        {
            get { return m_strNumer; }
            set { m_strNumer = value; }
        }

        [XmlElement("PROJEKT_NAZWA")]
        public string PROJEKT_NAZWA
        {
            get { return m_strNazwa; }
            set { m_strNazwa = value; }
        }

        /// <summary>
        /// Numer priorytetu, np. 4 lub 9.
        /// </summary>
        [XmlElement("PROJEKT_PRIORYTET")]
        public string PROJEKT_PRIORYTET
        {
            get { return m_strPriorytet; }
            set { m_strPriorytet = value; }
        }

        /// <summary>
        /// Numer działania, np. 4.1.
        /// </summary>
        [XmlElement("PROJEKT_DZIALANIE")]
        public string PROJEKT_DZIALANIE
        {
            get { return m_strDzialanie; }
            set { m_strDzialanie = value; }
        }

        [XmlElement("PROJEKT_PODDZIALANIE")]
        public string PROJEKT_PODDZIALANIE
        {
            get { return m_strPoddzialanie; }
            set { m_strPoddzialanie = value; }
        }

        /// <summary>
        /// Liczba poddziałań wybranego działania.
        /// </summary>
        [XmlElement("PROJEKT_PODDZIALANIE_CHILD_COUNT")]
        public int PROJEKT_PODDZIALANIE_CHILD_COUNT
        {
            get { return m_nPoddzialanieChildCount; }
            set { m_nPoddzialanieChildCount = value; }
        }

        /// <summary>
        /// Rodzaj płatności, np. PLATNOSC_ZALICZKOWA.
        /// </summary>
        [XmlElement("PROJEKT_PLATNOSC")]
        public string PROJEKT_PLATNOSC
        {
            get { return m_strPlatnosc; }
            set { m_strPlatnosc = value; }
        }

        [XmlIgnore]
        public DateTime? PROJEKT_WNIOSEK_DATA_OD
        {
            get { return m_dtWniosekDataOd; }
            set { m_dtWniosekDataOd = value; }
        }

        /// <summary>
        /// The serializer uses only this string. Its setter runs when the element is read and
        /// replaces the typed nullable date.
        /// </summary>
        [XmlElement("PROJEKT_WNIOSEK_DATA_OD")]
        public string PROJEKT_WNIOSEK_DATA_OD_2_XML
        {
            get { return CConvert.NullableDateToString(m_dtWniosekDataOd); }
            set { m_dtWniosekDataOd = CConvert.StringToNullableDate(value); }
        }

        [XmlIgnore]
        public DateTime? PROJEKT_WNIOSEK_DATA_DO
        {
            get { return m_dtWniosekDataDo; }
            set { m_dtWniosekDataDo = value; }
        }

        /// <summary>
        /// String twin of the period end, working like the start twin above.
        /// </summary>
        [XmlElement("PROJEKT_WNIOSEK_DATA_DO")]
        public string PROJEKT_WNIOSEK_DATA_DO_2_XML
        {
            get { return CConvert.NullableDateToString(m_dtWniosekDataDo); }
            set { m_dtWniosekDataDo = CConvert.StringToNullableDate(value); }
        }

        /// <summary>
        /// Kwota wydatków kwalifikowalnych objętych wnioskiem (pole 9).
        /// </summary>
        [XmlIgnore]
        public decimal KWOTA_KWALI
        {
            get { return m_dKwotaKwali; }
            set { m_dKwotaKwali = value; }
        }

        /// <summary>
        /// String twin of field 9. Reading XML overwrites the decimal through
        /// CConvert.StringToDecimal.
        /// </summary>
        [XmlElement("KWOTA_KWALI")]
        public string KWOTA_KWALI_2_XML
        {
            get { return CConvert.DecimalToString(m_dKwotaKwali); }
            set { m_dKwotaKwali = CConvert.StringToDecimal(value); }
        }

        /// <summary>
        /// Wnioskowana kwota (pole 10).
        /// </summary>
        [XmlIgnore]
        public decimal KWOTA_WNIOSKOWANA
        {
            get { return m_dKwotaWnioskowana; }
            set { m_dKwotaWnioskowana = value; }
        }

        [XmlElement("KWOTA_WNIOSKOWANA")]
        public string KWOTA_WNIOSKOWANA_2_XML
        {
            get { return CConvert.DecimalToString(m_dKwotaWnioskowana); }
            set { m_dKwotaWnioskowana = CConvert.StringToDecimal(value); }
        }

        /// <summary>
        /// Wniosek o pierwszą płatność zaliczkową.
        /// </summary>
        [XmlElement("FLAGA_PIERWSZY_WNIOSEK")]
        public bool FLAGA_PIERWSZY_WNIOSEK
        {
            get { return m_bFlagaPierwszyWniosek; }
            set { m_bFlagaPierwszyWniosek = value; }
        }

        /// <summary>
        /// Wniosek pełni tylko funkcję sprawozdawczą.
        /// </summary>
        [XmlElement("FLAGA_SPRAWOZDANIE")]
        public bool FLAGA_SPRAWOZDANIE
        {
            get { return m_bFlagaSprawozdanie; }
            set { m_bFlagaSprawozdanie = value; }
        }

        [XmlElement("FLAGA_ZGODNOSC_POLITYKI")]
        public bool FLAGA_ZGODNOSC_POLITYKI
        {
            get { return m_bFlagaZgodnoscPolityki; }
            set { m_bFlagaZgodnoscPolityki = value; }
        }

        [XmlElement("ZGODNOSC_OPIS")]
        public string ZGODNOSC_OPIS
        {
            get { return m_strZgodnoscOpis; }
            set { m_strZgodnoscOpis = value; }
        }

        [XmlElement("PROMOCJA")]
        public string PROMOCJA
        {
            get { return m_strPromocja; }
            set { m_strPromocja = value; }
        }

        /// <summary>
        /// Exact comparison of the stored priority text with "9", with no trimming, so " 9" or "09"
        /// count as other priorities. The tests expect priority 9 to require an empty
        /// result-indicator list.
        /// </summary>
        public bool Priorytet9()
        {
            return m_strPriorytet == "9";
        }

        /// <summary>
        /// Projekt z priorytetu innego niż 9.
        /// </summary>
        [XmlIgnore]
        public bool PRIOR9_INNI
        {
            // Negation of Priorytet9, so an empty priority also counts as "other than 9".
            get { return !Priorytet9(); }
        }

        /// <summary>
        /// Each measure test is an exact comparison with one code, such as "4.1". A value written
        /// as "4.01" or with spaces matches none of them, and at most one test can be true at a
        /// time.
        /// </summary>
        [XmlIgnore]
        public bool Dzialanie41 { get { return m_strDzialanie == "4.1"; } }

        [XmlIgnore]
        public bool Dzialanie42 { get { return m_strDzialanie == "4.2"; } }

        [XmlIgnore]
        public bool Dzialanie44 { get { return m_strDzialanie == "4.4"; } }

        [XmlIgnore]
        public bool Dzialanie45 { get { return m_strDzialanie == "4.5"; } }

        [XmlIgnore]
        public bool Dzialanie51 { get { return m_strDzialanie == "5.1"; } }

        [XmlIgnore]
        public bool Dzialanie61 { get { return m_strDzialanie == "6.1"; } }

        [XmlIgnore]
        public bool Dzialanie82 { get { return m_strDzialanie == "8.2"; } }

        [XmlIgnore]
        public bool Dzialanie84 { get { return m_strDzialanie == "8.4"; } }
    }
}
