/*
 * Represents one row of table 11, which the three flags mark as a task heading, an accounting
 * document or a summary. Amounts and the issue date are nullable, each with an XML string twin
 * converted by CConvert, so an unset amount is written as an empty element, not as 0. Setting an
 * amount through a typed setter on a document row that has a PARENT makes the owning CWniosek
 * recompute the table's totals, and a document's form number is also taken from the parent.
 * Payment dates are kept as a list of CDataPozycja entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using GWOPConversion;
using GWOPObj;

namespace GWPIGObj
{
    /// <summary>
    /// Wiersz tabeli 11 - zestawienie dokumentów: zadanie, dokument księgowy albo podsumowanie.
    /// </summary>
    [Serializable]
    public class CPozycjaPostepFinansowy
    {
        private bool m_bFlagaZadanie = false;

        private bool m_bFlagaDokument = false;

        private bool m_bFlagaPodsumowanie = false;

        private string m_strNumerDokumentu = "";

        private string m_strNumerInny = "";

        private string m_strNazwaTowaru = "";

        private string m_strLpDlaXml = "";

        private DateTime? m_dtDokumentDataWystawienia = null;

        private decimal? m_dKwotaBrutto = null;

        private decimal? m_dKwotaNetto = null;

        private decimal? m_dKwotaVat = null;

        private decimal? m_dKwotaKwal = null;

        private List<CDataPozycja> m_listDataZaplaty;

        [XmlIgnore]
        public CWniosek PARENT;

        /// <summary>
        /// Tworzy wiersz dokumentu księgowego z zerowymi kwotami.
        /// </summary>
        public static CPozycjaPostepFinansowy DajNowyDokument()
        {
            // The new row has no PARENT, so neither setting the flag nor zeroing can trigger a
            // recalculation here.
            CPozycjaPostepFinansowy pozycja = new CPozycjaPostepFinansowy();
            pozycja.FLAGA_DOKUMENT = true;
            pozycja.Wyzeruj();
            return pozycja;
        }

        /// <summary>
        /// Zeruje kwoty wiersza.
        /// </summary>
        public void Wyzeruj()
        {
            // Fields are assigned directly, bypassing the setters, so zeroing an attached document
            // row does not recompute the totals by itself.
            m_dKwotaBrutto = 0;
            m_dKwotaNetto = 0;
            m_dKwotaVat = 0;
            m_dKwotaKwal = 0;
        }

        /// <summary>
        /// Po zmianie kwoty dokumentu przelicza wiersze RAZEM tabeli 11.
        /// </summary>
        private void WyliczPodsumowanie()
        {
            // Only document rows with an owner trigger recalculation. Task and summary rows never
            // do, so writing amounts into a summary row cannot start another recalculation.
            if (PARENT != null && m_bFlagaDokument) { PARENT.PostepFinansowyWyliczPodsumowanie(); }
        }

        [XmlElement("FLAGA_ZADANIE")]
        public bool FLAGA_ZADANIE
        {
            get { return m_bFlagaZadanie; }
            set { m_bFlagaZadanie = value; }
        }

        [XmlElement("FLAGA_DOKUMENT")]
        public bool FLAGA_DOKUMENT
        {
            get { return m_bFlagaDokument; }
            set { m_bFlagaDokument = value; }
        }

        [XmlElement("FLAGA_PODSUMOWANIE")]
        public bool FLAGA_PODSUMOWANIE
        {
            get { return m_bFlagaPodsumowanie; }
            set { m_bFlagaPodsumowanie = value; }
        }

        /// <summary>
        /// Numer dokumentu, a w wierszu zadania lub podsumowania jego nazwa.
        /// </summary>
        [XmlElement("NUMER_DOKUMENTU")]
        public string NUMER_DOKUMENTU
        {
            get { return m_strNumerDokumentu; }
            set { m_strNumerDokumentu = value; }
        }

        /// <summary>
        /// Numer księgowy dokumentu.
        /// </summary>
        [XmlElement("NUMER_INNY")]
        public string NUMER_INNY
        {
            get { return m_strNumerInny; }
            set { m_strNumerInny = value; }
        }

        [XmlElement("NAZWA_TOWARU")]
        public string NAZWA_TOWARU
        {
            get { return m_strNazwaTowaru; }
            set { m_strNazwaTowaru = value; }
        }

        /// <summary>
        /// Numer dokumentu nadany przy przenumerowaniu.
        /// </summary>
        [XmlElement("LP")]
        public string LP_DLA_XML
        {
            get { return m_strLpDlaXml; }
            set { m_strLpDlaXml = value; }
        }

        /// <summary>
        /// Numer dokumentu wśród dokumentów tabeli, pokazywany w formularzu.
        /// </summary>
        [XmlIgnore]
        public string LP_FOR_FORM
        {
            get
            {
                // Task rows, summary rows and rows not attached to an application get an empty
                // number; for documents, the number comes from the parent's DajLpdlaDokumentu.
                if (PARENT == null || !m_bFlagaDokument) { return ""; }
                return PARENT.DajLpdlaDokumentu(this);
            }
        }

        [XmlIgnore]
        public DateTime? DOKUMENT_DATA_WYSTAWIENIA
        {
            get { return m_dtDokumentDataWystawienia; }
            set { m_dtDokumentDataWystawienia = value; }
        }

        [XmlElement("DOKUMENT_DATA_WYSTAWIENIA")]
        public string DOKUMENT_DATA_WYSTAWIENIA_2_XML
        {
            get { return CConvert.NullableDateToString(m_dtDokumentDataWystawienia); }
            set { m_dtDokumentDataWystawienia = CConvert.StringToNullableDate(value); }
        }

        [XmlIgnore]
        public decimal? KWOTA_BRUTTO
        {
            get { return m_dKwotaBrutto; }
            // Each typed amount setter recalculates after storing the value, so the totals already
            // see it. Setting several amounts one after another recalculates once per assignment.
            set { m_dKwotaBrutto = value; WyliczPodsumowanie(); }
        }

        [XmlElement("KWOTA_BRUTTO")]
        public string KWOTA_BRUTTO_2_XML
        {
            get { return CConvert.NullableDecimalToString(m_dKwotaBrutto); }
            // The XML setter writes the field without calling WyliczPodsumowanie, so loading a
            // document does not recompute totals. Empty text loads as null, not 0.
            set { m_dKwotaBrutto = CConvert.StringToNullableDecimal(value); }
        }

        [XmlIgnore]
        public decimal? KWOTA_NETTO
        {
            get { return m_dKwotaNetto; }
            set { m_dKwotaNetto = value; WyliczPodsumowanie(); }
        }

        [XmlElement("KWOTA_NETTO")]
        public string KWOTA_NETTO_2_XML
        {
            get { return CConvert.NullableDecimalToString(m_dKwotaNetto); }
            set { m_dKwotaNetto = CConvert.StringToNullableDecimal(value); }
        }

        [XmlIgnore]
        public decimal? KWOTA_VAT
        {
            get { return m_dKwotaVat; }
            set { m_dKwotaVat = value; WyliczPodsumowanie(); }
        }

        [XmlElement("KWOTA_VAT")]
        public string KWOTA_VAT_2_XML
        {
            get { return CConvert.NullableDecimalToString(m_dKwotaVat); }
            set { m_dKwotaVat = CConvert.StringToNullableDecimal(value); }
        }

        /// <summary>
        /// Wydatki kwalifikowalne.
        /// </summary>
        [XmlIgnore]
        public decimal? KWOTA_KWAL
        {
            get { return m_dKwotaKwal; }
            set { m_dKwotaKwal = value; WyliczPodsumowanie(); }
        }

        [XmlElement("KWOTA_KWAL")]
        public string KWOTA_KWAL_2_XML
        {
            get { return CConvert.NullableDecimalToString(m_dKwotaKwal); }
            set { m_dKwotaKwal = CConvert.StringToNullableDecimal(value); }
        }

        /// <summary>
        /// Daty zapłaty dokumentu.
        /// </summary>
        [XmlIgnore]
        public List<CDataPozycja> DataZaplaty
        {
            get
            {
                // The list is created on first read, so callers never see null. Assigning null
                // through the setter is allowed, and the next read creates a fresh empty list.
                if (m_listDataZaplaty == null) { m_listDataZaplaty = new List<CDataPozycja>(); }
                return m_listDataZaplaty;
            }
            set
            {
                m_listDataZaplaty = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("DATA_ZAPLATY")]
        public CDataPozycja[] DataZaplaty2XML
        {
            // ToArray returns a copy, so changing the returned array does not change the stored
            // list.
            get { return this.DataZaplaty.ToArray(); }
            set
            {
                // A null array leaves the current dates untouched. Otherwise the same list object
                // is kept, emptied and refilled.
                if (value == null) { return; }
                this.DataZaplaty.Clear();
                this.DataZaplaty.AddRange(value);
            }
        }

        /// <summary>
        /// Daty zapłaty jako jeden tekst; pusty, gdy dat nie podano.
        /// </summary>
        [XmlIgnore]
        public string DATA_ZAPLATY_TEKST_2_XLS
        {
            get
            {
                List<string> daty = new List<string>();
                foreach (CDataPozycja data in this.DataZaplaty)
                {
                    // A single date wins over a range: when DATA is set, DATA_OD and DATA_DO are
                    // ignored for this entry.
                    if (data.DATA != null)
                    {
                        daty.Add(CConvert.NullableDateToString(data.DATA));
                    }
                    else
                    {
                        // A range is written as "from - to". A missing end leaves that side empty,
                        // so an entry with no dates at all becomes " - ".
                        daty.Add(CConvert.NullableDateToString(data.DATA_OD) + " - " + CConvert.NullableDateToString(data.DATA_DO));
                    }
                }
                // Entries are joined with ", ". For example, one single date followed by one range
                // gives "D, F - T", each date written as yyyy-MM-dd. No entries give an empty
                // string.
                return String.Join(", ", daty.ToArray());
            }
        }
    }
}
