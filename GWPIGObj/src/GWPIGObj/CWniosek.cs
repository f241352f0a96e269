/*
 * Holds one payment application as an object tree that XmlSerializer writes under a WNIOSEK root,
 * and checks it into lists of errors and warnings. Each table is kept twice: a lazily created List
 * that the forms edit, and an array property that the serializer reads and writes, whose setter
 * replaces the list contents and points each row's PARENT back at this object. Inicjuj builds a
 * blank application with nested objects and template rows, and the Sprawdz passes read those rows,
 * so they rely on the summary and flagged rows being present. Which document list and which table
 * 17 variant are in use is decided on every access from flags on OProjekt. Totals in summary rows
 * change only when the Wylicz methods run, so readers see whatever was last computed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using GWPBaseObj;
using GWOPConversion;
using OMErrorHelper;
using OMDictionaries;
using GWOPObj;
using System.Windows.Forms;
using OMUtils;

namespace GWPIGObj
{
    /// <summary>
    /// Serialized as the WNIOSEK root element. Everything the serializer needs goes through the
    /// public properties below; the [XmlIgnore] twins are the typed views the rest of the program
    /// uses.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "WNIOSEK", IsNullable = false)]
    public class CWniosek : CWniosekBase
    {
        /// <summary>
        /// Label pattern for the "other" rows of the Prior9 progress table; String.Format with 3
        /// yields "18.3 Inne". Both PostepRzeczowoFinansowyDodajWierszInne and
        /// PostepRzeczowoFinansowy_PrzenumerujInne build labels from it, so changing it relabels
        /// new rows and renumbered rows alike.
        /// </summary>
        public static string POSTEP_RZECZ_FIN_INNE_FORMAT = "18.{0} Inne";

        /// <summary>
        /// Default for m_nWersja, read when each instance is constructed. It is a public mutable
        /// static, so assigning it changes the version given to every application created
        /// afterwards, but not to those already in memory.
        /// </summary>
        public static int WERSJA = 1;

        /// <summary>
        /// Evaluated once, when the class is first used: the current user's Personal folder with a
        /// fixed subfolder name appended. The backslash separator ties the path to Windows-style
        /// file systems.
        /// </summary>
        public static string FOLDER_SPECJALNY = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Generator Wnioskow o Platnosc";

        /// <summary>
        /// Five placeholders joined as A-B-C/D-E; with parts "WNP-X", "R", "K", "Y" and "01" it
        /// gives "WNP-X-R-K/Y-01". INSTYTUCJE_NUMER_WNIOSKU is built from it.
        /// </summary>
        public static string FORMAT_NUMER_UMOWY = "{0}-{1}-{2}/{3}-{4}";

        /// <summary>
        /// Interest income. The typed property rejects negatives, but the XML string property
        /// writes this field directly, without that check.
        /// </summary>
        private decimal m_dWartoscOdsetki = Convert.ToDecimal(0);

        /// <summary>
        /// Defaults to "" rather than null because the checks in SprawdzPrzebieg compare the text
        /// with "" to decide that the section is empty.
        /// </summary>
        private string m_strNapotkaneProblemyRealizacjaWskaznikow = "";

        /// <summary>
        /// Same "" default as above; SprawdzPrzebieg treats an empty value as a missing section 14
        /// unless the payment is final.
        /// </summary>
        private string m_strPlanowanyPrzebiegdoKolejnego = "";

        /// <summary>
        /// Starts at the static WERSJA when the object is constructed. During deserialization the
        /// WERSJA attribute, if present, overwrites it through the Wersja setter.
        /// </summary>
        private int m_nWersja = WERSJA;

        /// <summary>
        /// Path of an external document-statement file. SprawdzProjekt warns when FLAGA_ZESTAWIENIE
        /// is off and this is still empty.
        /// </summary>
        private string m_strZestawienieDokumentowPlik = "";

        #region Informacje o platnosci koncowej
        /// <summary>
        /// Nullable so that "not set" can be told apart internally, but both public properties read
        /// it with GetValueOrDefault, so null shows as false.
        /// </summary>
        private bool? m_bPlatnoscKoncowa = null;
        #endregion

        #region ==== Dane Instytucji ====

        private string m_strInstytucja = "";

        private DateTime? m_dtInstytucjeDataWplywu = null;

        private DateTime? m_dtInstytucjeDataWyplatySrodkow = null;

        private string m_strInstytucjePodpis = "";

        private string m_strInstytucjeNumerWnioskuIDWP = "";

        /// <summary>
        /// Receives whatever is assigned through the INSTYTUCJE_NUMER_WNIOSKU setter. That
        /// property's getter does not read this field; it rebuilds the number from the REG, NRK,
        /// ROK and NR parts instead.
        /// </summary>
        private string m_strInstytucjeNumerWniosku = "";

        private string m_strInstytucjeNumerWnioskuREG = "";

        private string m_strInstytucjeNumerWnioskuNRK = "";

        private string m_strInstytucjeNumerWnioskuROK = "";

        /// <summary>
        /// Last part of the application number. SprawdzInstytucje warns unless it is empty or
        /// exactly two characters that parse to a number of 1 or more, e.g. "01" to "99".
        /// </summary>
        private string m_strInstytucjeNumerWnioskuNR = "";

        /// <summary>
        /// The institution amounts below start at zero. Their typed setters either reject negative
        /// values or accept anything, and their XML string twins write the fields directly.
        /// </summary>
        private decimal m_dInstytucjaKwotaWydatkowKwalWniosek = Convert.ToDecimal(0);

        private decimal m_dInstytucjaKwotaWydatkowKwalWniosekPP = Convert.ToDecimal(0);

        private decimal m_dInstytucjaKwotaWydatkowWkladUE = Convert.ToDecimal(0);

        private decimal m_dInstytucjaKwotaWydatkowDofinansowanie = Convert.ToDecimal(0);

        /// <summary>
        /// Its typed setter also copies the value into the EFRR row of the funding-source table, so
        /// the two stay equal when edited through the forms.
        /// </summary>
        private decimal m_dInstytucjaKwotaWydatkowDofinansowanieUE = Convert.ToDecimal(0);

        private decimal m_dInstytucjePlatnoscZaliczkowa = Convert.ToDecimal(0);

        private decimal m_dInstytucjePlatnoscKoncowa = Convert.ToDecimal(0);

        private decimal m_dInstytucjeNierozliczonaZaliczka = Convert.ToDecimal(0);

        /// <summary>
        /// Receives the value read from the INSTYTUCJE_KWOTA_OGOLNA attribute. The public total is
        /// computed from the final and advance amounts instead, so this stored value is not read
        /// back anywhere in this class.
        /// </summary>
        private decimal m_dInstytucjeOgolna = Convert.ToDecimal(0);

        private string m_strInstytucjeNIP = "";

        private DateTime? m_dtInstytucjeDataZatw = null;

        /// <summary>
        /// Compared in SprawdzInstytucje with the gross total of table 11; a value of zero switches
        /// that comparison off.
        /// </summary>
        private decimal m_dInstytucje23A = Convert.ToDecimal(0);

        #endregion

        /// <summary>
        /// Typed view of the interest income. Negative input throws a plain Exception and leaves
        /// the old value in place; zero is accepted.
        /// </summary>
        [XmlIgnore]
        public decimal DOCHOD_UZYSKANY_ODSETKI
        {
            get { return m_dWartoscOdsetki; }
            set
            {
                if (value < 0)
                {
                    throw (new Exception("Wartość musi być dodatnia"));
                }

                m_dWartoscOdsetki = value;
            }
        }

        /// <summary>
        /// String form used by XmlSerializer. CConvert does the decimal/text conversion in both
        /// directions, and the setter stores the result without the non-negative check of the typed
        /// property.
        /// </summary>
        [XmlElement("DOCHOD_UZYSKANY_ODSETKI")]
        public string DOCHOD_UZYSKANY_ODSETKI_2_XML
        {
            get { return CConvert.DecimalToString(m_dWartoscOdsetki); }
            set { m_dWartoscOdsetki = CConvert.StringToDecimal(value); }
        }

        /// <summary>
        /// Backing list for the income rows; stays null until first read through DochodUzyskany.
        /// </summary>
        private List<CPozycjaDochodUzyskany> m_listDochodUzyskany;

        /// <summary>
        /// Pozycje obslugiwane w interfejsie uzytkownika.
        /// </summary>
        [XmlIgnore]
        public List<CPozycjaDochodUzyskany> DochodUzyskany
        {
            // Creates the list on first read. Because of this, callers never get null, even after
            // null was assigned through the setter; the next read simply starts a new empty list.
            get
            {
                if (m_listDochodUzyskany == null) { m_listDochodUzyskany = new List<CPozycjaDochodUzyskany>(); }
                return m_listDochodUzyskany;
            }
            set
            {
                m_listDochodUzyskany = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("DOCHOD_UZYSKANY")]
        public CPozycjaDochodUzyskany[] DochodUzyskanyPozycje2XML
        {
            // Copies the rows into a new array on every read. Editing a row object through the
            // array changes the shared row, but adding or removing array slots does not change the
            // list.
            get
            {
                CPozycjaDochodUzyskany[] tablica = new CPozycjaDochodUzyskany[this.DochodUzyskany.Count];
                this.DochodUzyskany.CopyTo(tablica);
                return tablica;

            }
            // XmlSerializer assigns the finished array once after reading all DOCHOD_UZYSKANY
            // elements. A null array leaves the current rows untouched; otherwise the list is
            // cleared and refilled, and each row gets PARENT set so it can reach this application.
            set
            {
                if (value == null) { return; }
                CPozycjaDochodUzyskany[] tablica = value;
                if (this.DochodUzyskany == null) { this.DochodUzyskany = new List<CPozycjaDochodUzyskany>(); }
                this.DochodUzyskany.Clear();
                foreach (CPozycjaDochodUzyskany item in tablica)
                {
                    item.PARENT = this;
                    this.DochodUzyskany.Add(item);
                }
            }
        }

        /// <summary>
        /// Dodaje standardowy wiersz na dole formularza.
        /// </summary>
        public void DodajDochodUzyskany()
        {
            // Passing null selects the append branch of the overload, so the new row lands after
            // all existing ones.
            DodajDochodUzyskany(null);
        }

        /// <summary>
        /// Dodaje okreslony wiersz do listy z wyborem miejsca.
        /// </summary>
        /// <param name="pozycja"></param>
        public void DodajDochodUzyskany(CPozycjaDochodUzyskany pozycja)
        {
            // A fresh empty row is always created; the argument is used only to find where to put
            // it, never copied.
            CPozycjaDochodUzyskany nowa_pozycja = new CPozycjaDochodUzyskany();

            nowa_pozycja.PARENT = this;
            if (pozycja == null)
            {
                DochodUzyskany.Add(nowa_pozycja);
            }
            else
            {
                // Insert at the anchor's index places the new row directly before the anchor. The
                // anchor must be in DochodUzyskany: otherwise IndexOf returns -1 and List.Insert
                // throws ArgumentOutOfRangeException.
                int index = DochodUzyskany.IndexOf(pozycja);
                DochodUzyskany.Insert(index, nowa_pozycja);

            }
        }

        [XmlIgnore]
        public decimal DOCHOD_UZYSKANY_SUMA
        {
           // Recomputed on every read from WARTOSC of each income row and not stored; an empty
           // list gives 0, rows of 10 and 15 give 25.
           get
            {
                decimal suma = 0;
                foreach (CPozycjaDochodUzyskany pozycja in DochodUzyskany)
                {
                    suma += pozycja.WARTOSC;
                }
                return suma;
            }
        }

        /// <summary>
        /// Attachments object. Inicjuj assigns a new empty instance; it is serialized as the
        /// ZALACZNIKI element.
        /// </summary>
        private CZalaczniki m_objZalaczniki;

        [XmlElement("ZALACZNIKI")]
        public CZalaczniki OZalaczniki
        {
            get { return m_objZalaczniki; }
            set
            {
                m_objZalaczniki = value;
            }
        }

        /// <summary>
        /// Backing list for product indicators; lazily created and serialized through the array
        /// property below, in the same way as the income rows.
        /// </summary>
        private List<CPozycjaWskaznikProduktu> m_listWskaznikiProduktu;

        /// <summary>
        /// Pozycje obslugiwane w interfejsie uzytkownika.
        /// </summary>
        [XmlIgnore]
        public List<CPozycjaWskaznikProduktu> WskaznikiProduktu
        {
            // Same lazy creation as DochodUzyskany: a read never returns null.
            get
            {
                if (m_listWskaznikiProduktu == null) { m_listWskaznikiProduktu = new List<CPozycjaWskaznikProduktu>(); }
                return m_listWskaznikiProduktu;
            }
            set
            {
                m_listWskaznikiProduktu = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("WSKAZNIKI_PRODUKTU")]
        public CPozycjaWskaznikProduktu[] WskaznikiProduktuPozycje2XML
        {
            get
            {
                // Snapshot copy for the serializer; changes to the array's length do not reach the
                // list.
                CPozycjaWskaznikProduktu[] tablica = new CPozycjaWskaznikProduktu[this.WskaznikiProduktu.Count];
                this.WskaznikiProduktu.CopyTo(tablica);
                return tablica;

            }
            // Null leaves the current rows; otherwise the list is replaced in the order of the XML
            // elements and each row gets its PARENT.
            set
            {
                if (value == null) { return; }
                CPozycjaWskaznikProduktu[] tablica = value;
                if (this.WskaznikiProduktu == null) { this.WskaznikiProduktu = new List<CPozycjaWskaznikProduktu>(); }
                this.WskaznikiProduktu.Clear();
                foreach (CPozycjaWskaznikProduktu item in tablica)
                {
                    item.PARENT = this;
                    this.WskaznikiProduktu.Add(item);
                }
            }
        }

        /// <summary>
        /// The argument is not used: a new default row is always appended at the end of the list.
        /// </summary>
        public void WskaznikiProduktuDodajWiersz(CPozycjaWskaznikProduktu pozycja)
        {
            CPozycjaWskaznikProduktu nowa_pozycja = new CPozycjaWskaznikProduktu();
            WskaznikiProduktu.Add(nowa_pozycja);
        }

        /// <summary>
        /// Backing list for result indicators; same lazy, serialize-through-array pattern as the
        /// product indicators.
        /// </summary>
        private List<CPozycjaWskaznikRezultatu> m_listWskaznikiRezultatu;

        /// <summary>
        /// Pozycje obslugiwane w interfejsie uzytkownika.
        /// </summary>
        [XmlIgnore]
        public List<CPozycjaWskaznikRezultatu> WskaznikiRezultatu
        {
            // Lazily creates the list so readers never get null.
            get
            {
                if (m_listWskaznikiRezultatu == null) { m_listWskaznikiRezultatu = new List<CPozycjaWskaznikRezultatu>(); }
                return m_listWskaznikiRezultatu;
            }
            set
            {
                m_listWskaznikiRezultatu = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("WSKAZNIKI_REZULTATU")]
        public CPozycjaWskaznikRezultatu[] WskaznikiRezultatuPozycje2XML
        {
            get
            {
                // Copy for the serializer, in list order.
                CPozycjaWskaznikRezultatu[] tablica = new CPozycjaWskaznikRezultatu[this.WskaznikiRezultatu.Count];
                this.WskaznikiRezultatu.CopyTo(tablica);
                return tablica;

            }
            set
            {
                // Rebuilds the list from the deserialized array and links each row back with
                // PARENT; a null array changes nothing.
                if (value == null) { return; }
                CPozycjaWskaznikRezultatu[] tablica = value;
                if (this.WskaznikiRezultatu == null) { this.WskaznikiRezultatu = new List<CPozycjaWskaznikRezultatu>(); }
                this.WskaznikiRezultatu.Clear();
                foreach (CPozycjaWskaznikRezultatu item in tablica)
                {
                    item.PARENT = this;
                    this.WskaznikiRezultatu.Add(item);
                }
            }
        }

        /// <summary>
        /// The argument is not used: a new default row is appended at the end.
        /// </summary>
        public void WskaznikiRezultatuDodajWiersz(CPozycjaWskaznikRezultatu pozycja)
        {
            CPozycjaWskaznikRezultatu nowa_pozycja = new CPozycjaWskaznikRezultatu();
            WskaznikiRezultatu.Add(nowa_pozycja);
        }

        /// <summary>
        /// Free-text section checked in SprawdzPrzebieg: an empty value is an error unless this is
        /// the first advance-payment application.
        /// </summary>
        [XmlElement("NAPOTKANE_PROBLEMY_REALIZACJA_WSKAZNIKOW")]
        public string NAPOTKANE_PROBLEMY_REALIZACJA_WSKAZNIKOW
        {
            get
            {
                return this.m_strNapotkaneProblemyRealizacjaWskaznikow;
            }
            set
            {
                m_strNapotkaneProblemyRealizacjaWskaznikow = value;
            }
        }

        /// <summary>
        /// Liczy ile pozycji to wskaźniki kluczowe.
        /// </summary>
        /// <returns></returns>
        public int WskaznikiProduktu_PoliczKluczowe()
        {
            // Counts rows whose NAZWA_WSKAZNIKA_SLOWNIK is not "", i.e. rows filled from the
            // dictionary; rows with only their own name are not counted. With three rows of which
            // two have a dictionary name, the result is 2, and an empty list gives 0.
            int ile = 0;
            foreach (CPozycjaWskaznikProduktu wskaznik in this.WskaznikiProduktu)
            {
                if (wskaznik.NAZWA_WSKAZNIKA_SLOWNIK != "")
                {
                    ile++;
                }
            }
            return ile;
        }

        /// <summary>
        /// Same count as WskaznikiProduktu_PoliczKluczowe but over the result indicators.
        /// </summary>
        public int WskaznikiRezultatu_PoliczKluczowe()
        {
            int ile = 0;
            foreach (CPozycjaWskaznikRezultatu wskaznik in WskaznikiRezultatu)
            {
                if (wskaznik.NAZWA_WSKAZNIKA_SLOWNIK != "")
                {
                    ile++;
                }
            }
            return ile;
        }

        /// <summary>
        /// Table 17 rows for the standard layout. The Prior9 layout is held separately below, and
        /// both lists are always serialized, whichever one the project uses.
        /// </summary>
        private List<CPozycjaPostepRzeczowoFinansowy> m_listPostepRzeczowoFinansowy;

        [XmlIgnore]
        public List<CPozycjaPostepRzeczowoFinansowy> PostepRzeczowoFinansowy
        {
            // Lazily created; InicjujPostepRzeczowoFinansowy fills it from the template dictionary
            // for new applications.
            get
            {
                if (m_listPostepRzeczowoFinansowy == null) { m_listPostepRzeczowoFinansowy = new List<CPozycjaPostepRzeczowoFinansowy>(); }
                return m_listPostepRzeczowoFinansowy;
            }
            set
            {
                m_listPostepRzeczowoFinansowy = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("POSTEP_RZECZOWO_FINANSOWY")]
        public CPozycjaPostepRzeczowoFinansowy[] PostepRzeczowoFinansowy2XML
        {
            get
            {
                // Snapshot copy for XmlSerializer, keeping row order so summary and flagged rows
                // keep their positions after a round trip.
                CPozycjaPostepRzeczowoFinansowy[] tablica = new CPozycjaPostepRzeczowoFinansowy[this.PostepRzeczowoFinansowy.Count];
                this.PostepRzeczowoFinansowy.CopyTo(tablica);
                return tablica;

            }
            set
            {
                // No null check on the list is needed here because the getter creates it; a null
                // array keeps the rows already present.
                if (value == null) { return; }
                CPozycjaPostepRzeczowoFinansowy[] tablica = value;
                this.PostepRzeczowoFinansowy.Clear();
                foreach (CPozycjaPostepRzeczowoFinansowy item in tablica)
                {
                    item.PARENT = this;
                    this.PostepRzeczowoFinansowy.Add(item);
                }
            }
        }


        /// <summary>
        /// Table 17 rows for the Prior9 layout, filled from a separate template dictionary and
        /// serialized as POSTEP_RZECZOWO_FINANSOWY_PRIOR9.
        /// </summary>
        private List<CPozycjaPostepRzeczowoFinansowy> m_listPostepRzeczowoFinansowyPrior9;

        [XmlIgnore]
        public List<CPozycjaPostepRzeczowoFinansowy> PostepRzeczowoFinansowy_Prior9
        {
            // Lazily created so the lookups and totals below can iterate it without a null check.
            get
            {
                if (m_listPostepRzeczowoFinansowyPrior9 == null) { m_listPostepRzeczowoFinansowyPrior9 = new List<CPozycjaPostepRzeczowoFinansowy>(); }
                return m_listPostepRzeczowoFinansowyPrior9;
            }
            set
            {
                m_listPostepRzeczowoFinansowyPrior9 = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("POSTEP_RZECZOWO_FINANSOWY_PRIOR9")]
        public CPozycjaPostepRzeczowoFinansowy[] PostepRzeczowoFinansowy_Prior9_2XML
        {
            get
            {
                // Copy in list order for the serializer.
                CPozycjaPostepRzeczowoFinansowy[] tablica = new CPozycjaPostepRzeczowoFinansowy[this.PostepRzeczowoFinansowy_Prior9.Count];
                this.PostepRzeczowoFinansowy_Prior9.CopyTo(tablica);
                return tablica;

            }
            set
            {
                // Replaces the Prior9 rows with the deserialized ones and sets each PARENT; null
                // leaves the list as it is.
                if (value == null) { return; }
                CPozycjaPostepRzeczowoFinansowy[] tablica = value;
                this.PostepRzeczowoFinansowy_Prior9.Clear();
                foreach (CPozycjaPostepRzeczowoFinansowy item in tablica)
                {
                    item.PARENT = this;
                    this.PostepRzeczowoFinansowy_Prior9.Add(item);
                }
            }
        }


        /// <summary>
        /// Turns each entry of the dictionary's ListaDoEdycji into a row via DajWgPozycjiSlownika,
        /// keeping the dictionary order. Rows are appended, so calling this on a list that already
        /// has rows adds a second set.
        /// </summary>
        private void InicjujPostepRzeczowoFinansowy_Prior9(CSlownik zadania_szablon_postep_finansowy)
        {
            CPozycjaPostepRzeczowoFinansowy pozycja;
            foreach (CSlownikElement element in zadania_szablon_postep_finansowy.ListaDoEdycji)
            {
                pozycja = CPozycjaPostepRzeczowoFinansowy.DajWgPozycjiSlownika(element);
                // Prior9 labels carry the dictionary's WARTOSC_2 as a prefix: WARTOSC_2 "3" and
                // NAZWA "X" give "3. X".
                pozycja.OPIS = element.WARTOSC_2 + ". " + element.NAZWA;
                
                pozycja.PARENT = this;
                PostepRzeczowoFinansowy_Prior9.Add(pozycja);
            }
        }

        /// <summary>
        /// Builds the standard table 17 from the template dictionary, one row per ListaDoEdycji
        /// entry, appended in dictionary order.
        /// </summary>
        private void InicjujPostepRzeczowoFinansowy(CSlownik zadania_szablon_postep_finansowy)
        {
            CPozycjaPostepRzeczowoFinansowy pozycja;
            foreach (CSlownikElement element in zadania_szablon_postep_finansowy.ListaDoEdycji)
            {
                pozycja = CPozycjaPostepRzeczowoFinansowy.DajWgPozycjiSlownika(element);

                // Concatenating with "" turns a null NAZWA into "" rather than leaving OPIS null.
                pozycja.OPIS = "" + element.NAZWA;
                
                //najpierw przypisujemy wiersz bo kolekcja pozycji PostepRzeczowyFinansowy musi byc zainicjalizowana
                pozycja.PARENT = this;
                PostepRzeczowoFinansowy.Add(pozycja);
            }
        }

        /// <summary>
        /// First row flagged FLAGA_RAZEM; later flagged rows are ignored and null comes back when
        /// there is none. Several callers dereference the result without a check, so the template
        /// must contain such a row.
        /// </summary>
        [XmlIgnore]
        public CPozycjaPostepRzeczowoFinansowy PostepRzeczowoFinansowyWierszRazem
        {
            get
            {
                foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy)
                {
                    if (pozycja.FLAGA_RAZEM)
                        return pozycja;
                }
                return null;
            }
        }

        /// <summary>
        /// Pobiera wiersz sumy ogolem.
        /// </summary>
        [XmlIgnore]
        public CPozycjaPostepRzeczowoFinansowy PostepRzeczowoFinansowyWierszRazemP9
        {
            // Same lookup as PostepRzeczowoFinansowyWierszRazem, over the Prior9 rows.
            get
            {
                foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy_Prior9)
                {
                    if (pozycja.FLAGA_RAZEM)
                        return pozycja;
                }
                return null;
            }
        }

        /// <summary>
        /// Counts FLAGA_ZADANIE rows in the table chosen by OProjekt.Priorytet9(); rows flagged
        /// only FLAGA_ZADANIE_INNE are not counted. SprawdzPrzebieg uses a result of 0 to report an
        /// empty table.
        /// </summary>
        private int PostepRzeczowoFinansowy_PoliczZadania()
        {
            int liczba = 0;

            if (OProjekt.Priorytet9())
            {
                foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy_Prior9)
                {
                    if (pozycja.FLAGA_ZADANIE)
                    {
                        liczba++;
                    }
                }
            }
            else
            {
                foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy)
                {
                    if (pozycja.FLAGA_ZADANIE)
                    {
                        liczba++;
                    }
                }
            }

            return liczba;
        }

        /// <summary>
        /// First row flagged FLAGA_CROSS in the standard table, or null. The cross-total accessors
        /// below read its amounts directly.
        /// </summary>
        [XmlIgnore]
        public CPozycjaPostepRzeczowoFinansowy PostepRzeczowoFinansowyWierszRazemCross
        {
            get
            {
                foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy)
                {
                    if (pozycja.FLAGA_CROSS)
                        return pozycja;
                }
                return null;
            }
        }

        /// <summary>
        /// FLAGA_CROSS row of the Prior9 table, or null.
        /// </summary>
        [XmlIgnore]
        public CPozycjaPostepRzeczowoFinansowy PostepRzeczowoFinansowyWierszRazemCrossP9
        {
            get
            {
                foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy_Prior9)
                {
                    if (pozycja.FLAGA_CROSS)
                        return pozycja;
                }
                return null;
            }
        }


        /// <summary>
        /// First FLAGA_GRUNTY row of the standard table, or null if the template has none.
        /// </summary>
        [XmlIgnore]
        public CPozycjaPostepRzeczowoFinansowy PostepRzeczowoFinansowyWierszGrunty
        {
            get
            {
                foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy)
                {
                    if (pozycja.FLAGA_GRUNTY)
                        return pozycja;
                }
                return null;
            }
        }

        /// <summary>
        /// FLAGA_GRUNTY row of the Prior9 table, or null.
        /// </summary>
        [XmlIgnore]
        public CPozycjaPostepRzeczowoFinansowy PostepRzeczowoFinansowyWierszGruntyP9
        {
            get
            {
                foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy_Prior9)
                {
                    if (pozycja.FLAGA_GRUNTY)
                        return pozycja;
                }
                return null;
            }
        }

        /// <summary>
        /// First FLAGA_MIESZKANIA row of the standard table, or null.
        /// </summary>
        [XmlIgnore]
        public CPozycjaPostepRzeczowoFinansowy PostepRzeczowoFinansowyWierszMieszkania
        {
            get
            {
                foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy)
                {
                    if (pozycja.FLAGA_MIESZKANIA)
                        return pozycja;
                }
                return null;
            }
        }

        /// <summary>
        /// FLAGA_MIESZKANIA row of the Prior9 table, or null.
        /// </summary>
        [XmlIgnore]
        public CPozycjaPostepRzeczowoFinansowy PostepRzeczowoFinansowyWierszMieszkaniaP9
        {
            get
            {
                foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy_Prior9)
                {
                    if (pozycja.FLAGA_MIESZKANIA)
                        return pozycja;
                }
                return null;
            }
        }

        /// <summary>
        /// First FLAGA_POSREDNIE row of the standard table, or null.
        /// </summary>
        [XmlIgnore]
        public CPozycjaPostepRzeczowoFinansowy PostepRzeczowoFinansowyWierszPosrednie
        {
            get
            {
                foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy)
                {
                    if (pozycja.FLAGA_POSREDNIE)
                        return pozycja;
                }
                return null;
            }
        }
        
        /// <summary>
        /// FLAGA_POSREDNIE row of the Prior9 table, or null.
        /// </summary>
        [XmlIgnore]
        public CPozycjaPostepRzeczowoFinansowy PostepRzeczowoFinansowyWierszPosrednieP9
        {
            get
            {
                foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy_Prior9)
                {
                    if (pozycja.FLAGA_POSREDNIE)
                        return pozycja;
                }
                return null;
            }
        }

        /// <summary>
        /// Wylicza razem do tabeli 17.
        /// </summary>
        internal void PostepRzeczowoFinansowyWyliczRazem()
        {
            // Needs a FLAGA_RAZEM row, since razem is used without a null check. The row is zeroed
            // first so repeated calls do not keep adding to the previous result.
            CPozycjaPostepRzeczowoFinansowy razem = this.PostepRzeczowoFinansowyWierszRazem;
            razem.Wyzeruj();
            // Only FLAGA_ZADANIE rows are added, which keeps the summary row and other flagged
            // rows out of their own total. Two task rows with 100 and 50 in
            // WYDATKI_HARMONOGRAM_OGOLEM give 150.
            foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy)
            {
                if (pozycja.FLAGA_ZADANIE)
                {
                    razem.WYDATKI_HARMONOGRAM_KWALIFIKOWANE += pozycja.WYDATKI_HARMONOGRAM_KWALIFIKOWANE;
                    razem.WYDATKI_HARMONOGRAM_OGOLEM += pozycja.WYDATKI_HARMONOGRAM_OGOLEM;
                    razem.WYDATKI_POCZATEK_OGOLEM += pozycja.WYDATKI_POCZATEK_OGOLEM;
                    razem.WYDATKI_POCZATEK_KWALIFIKOWANE += pozycja.WYDATKI_POCZATEK_KWALIFIKOWANE;
                    // The current-application amounts are nullable: a null row value is skipped.
                    // Lifted addition yields null if the running total is null, so these totals
                    // only build up if Wyzeruj leaves them non-null.
                    if (pozycja.WYDATKI_BIEZACY_WNIOSEK_OGOLEM != null)
                        razem.WYDATKI_BIEZACY_WNIOSEK_OGOLEM = razem.WYDATKI_BIEZACY_WNIOSEK_OGOLEM + pozycja.WYDATKI_BIEZACY_WNIOSEK_OGOLEM;
                    if (pozycja.WYDATKI_BIEZACY_WNIOSEK_KWAL != null)
                        razem.WYDATKI_BIEZACY_WNIOSEK_KWAL = razem.WYDATKI_BIEZACY_WNIOSEK_KWAL + pozycja.WYDATKI_BIEZACY_WNIOSEK_KWAL;
                }
            }
        }

        /// <summary>
        /// Wylicza razem do tabeli 17.
        /// </summary>
        internal void PostepRzeczowoFinansowyWyliczRazemP9()
        {
            // Prior9 counterpart; zeroes the Prior9 summary row before adding.
            CPozycjaPostepRzeczowoFinansowy razem = this.PostepRzeczowoFinansowyWierszRazemP9;
            razem.Wyzeruj();
            foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy_Prior9)
            {
                // Unlike the standard total, rows flagged FLAGA_ZADANIE_INNE are added as well, so
                // the "18.x Inne" rows count towards the Prior9 total.
                if (pozycja.FLAGA_ZADANIE || pozycja.FLAGA_ZADANIE_INNE)
                {
                    razem.WYDATKI_HARMONOGRAM_KWALIFIKOWANE += pozycja.WYDATKI_HARMONOGRAM_KWALIFIKOWANE;
                    razem.WYDATKI_HARMONOGRAM_OGOLEM += pozycja.WYDATKI_HARMONOGRAM_OGOLEM;
                    razem.WYDATKI_POCZATEK_OGOLEM += pozycja.WYDATKI_POCZATEK_OGOLEM;
                    razem.WYDATKI_POCZATEK_KWALIFIKOWANE += pozycja.WYDATKI_POCZATEK_KWALIFIKOWANE;
                    if (pozycja.WYDATKI_BIEZACY_WNIOSEK_OGOLEM != null)
                        razem.WYDATKI_BIEZACY_WNIOSEK_OGOLEM = razem.WYDATKI_BIEZACY_WNIOSEK_OGOLEM + pozycja.WYDATKI_BIEZACY_WNIOSEK_OGOLEM;
                    if (pozycja.WYDATKI_BIEZACY_WNIOSEK_KWAL != null)
                        razem.WYDATKI_BIEZACY_WNIOSEK_KWAL = razem.WYDATKI_BIEZACY_WNIOSEK_KWAL + pozycja.WYDATKI_BIEZACY_WNIOSEK_KWAL;
                }
            }
        }

        /// <summary>
        /// Dodaje standardowy wiersz na dole formularza.
        /// </summary>
        public CPozycjaPostepRzeczowoFinansowy PostepRzeczowoFinansowyDodajWiersz(CPozycjaPostepRzeczowoFinansowy pozycja)
        {
            //pobieramy liczbe zadan

            int liczba_zadan = this.PostepRzeczowoFinansowyPoliczZadania();
            // The new task is labelled after the current number of FLAGA_ZADANIE rows in the
            // standard table; with three tasks it becomes "Zadanie 4". The argument is not used.
            CPozycjaPostepRzeczowoFinansowy nowa_pozycja = new CPozycjaPostepRzeczowoFinansowy();
            nowa_pozycja.FLAGA_ZADANIE = true;
            nowa_pozycja.OPIS = "Zadanie " + (liczba_zadan + 1);
            // Inserted at index equal to the task count, i.e. right after the tasks when they
            // occupy the top of the list, which pushes the summary and other fixed rows down by
            // one.
            nowa_pozycja.PARENT = this;
            //dodajemy na preostatnia pozycje
            this.PostepRzeczowoFinansowy.Insert(liczba_zadan, nowa_pozycja);
            return nowa_pozycja;
   }

        /// <summary>
        /// Dodaje standardowy wiersz na dole formularza do sekcji innych wydatków.
        /// </summary>
        public CPozycjaPostepRzeczowoFinansowy PostepRzeczowoFinansowyDodajWierszInne(CPozycjaPostepRzeczowoFinansowy pozycja)
        {
            // Adds an "other" row to the Prior9 table; the argument is not used.
            CPozycjaPostepRzeczowoFinansowy nowa_pozycja = new CPozycjaPostepRzeczowoFinansowy();

            // Counts every Prior9 row, including summary and fixed rows, not only the "other"
            // rows.
            int liczba_zadan = this.PostepRzeczowoFinansowy_Prior9.Count;
            
            
            // Fixed row count subtracted from the list size to number the new label.
            int liczba_kratek = 40;
            // Insertion index four rows before the end, so the last four rows stay at the bottom.
            // A list of fewer than four rows gives a negative index and List.Insert throws.
            int liczba = liczba_zadan - 4;
            // With 42 rows this is 2, so the label below becomes "18.3 Inne" and the row goes in
            // at index 38.
            int ile_wierszy = liczba_zadan - liczba_kratek;
            

            // Only a provisional label; PostepRzeczowoFinansowy_PrzenumerujInne renumbers all
            // "other" rows from 1 by position.
            nowa_pozycja.OPIS =String.Format(POSTEP_RZECZ_FIN_INNE_FORMAT, ile_wierszy + 1);
            nowa_pozycja.FLAGA_ZADANIE_INNE = true;
            nowa_pozycja.PARENT = this;
            //dodajemy na preostatnia pozycje
            this.PostepRzeczowoFinansowy_Prior9.Insert(liczba, nowa_pozycja);
            return nowa_pozycja;
        }

        /// <summary>
        /// Pobiera z listy ilosc zadan bez elementu podsumowania i wstawienia.
        /// </summary>
        /// <returns></returns>
        private int PostepRzeczowoFinansowyPoliczZadania()
        {
            // Counts FLAGA_ZADANIE rows of the standard table only, whatever OProjekt.Priorytet9()
            // says; PostepRzeczowoFinansowy_PoliczZadania is the variant that follows the
            // priority.
            int liczba = 0;
            foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy)
            {
                if (pozycja.FLAGA_ZADANIE)
                {
                    liczba++;
                }
            }
            return liczba;
        }

        // pozycja 16.1

        [XmlElement("PLANOWANY_PRZEBIEG_DO_KOLEJNEGO")]
        public string PLANOWANY_PRZEBIEG_DO_KOLEJNEGO
        {
            // Text checked in SprawdzPrzebieg as section 14: empty is an error unless the payment
            // type is final.
            get
            {
                return this.m_strPlanowanyPrzebiegdoKolejnego;
            }
            set
            {
                this.m_strPlanowanyPrzebiegdoKolejnego = value;
            }
        }

        /// <summary>
        /// Zwraca liczbe WydatkiCalkowite_WydatkiBiezace dla tabeli 17.
        /// </summary>
        /// <returns></returns>
        public decimal PostepRzeczowoFinansowy_WydatkiCalkowite_WydatkiBiezace()
        {
            // Reads the stored total from the summary row of the table chosen by Priorytet9(); it
            // is only current after the matching Wylicz method has run. A missing summary row
            // throws NullReferenceException.
            if (OProjekt.Priorytet9())
            {
                CPozycjaPostepRzeczowoFinansowy pozycja = this.PostepRzeczowoFinansowyWierszRazemP9;
                return pozycja.WYDATKI_HARMONOGRAM_OGOLEM;
            }
            else
            {
                CPozycjaPostepRzeczowoFinansowy pozycja = this.PostepRzeczowoFinansowyWierszRazem;
                return pozycja.WYDATKI_HARMONOGRAM_OGOLEM;
            }
        }

        /// <summary>
        /// Zwraca liczbe WydatkiCalkowite_WydatkiBiezace_Poczatek dla tabeli 17.
        /// </summary>
        /// <returns></returns>
        public decimal PostepRzeczowoFinansowy_WydatkiCalkowite_WydatkiBiezace_Poczatek()
        {
            // Start-of-realization total from the summary row of the active table, read as stored.
            if (OProjekt.Priorytet9())
                {
                CPozycjaPostepRzeczowoFinansowy pozycja = this.PostepRzeczowoFinansowyWierszRazemP9;
                return pozycja.WYDATKI_POCZATEK_OGOLEM;
            }
            else
            {
                CPozycjaPostepRzeczowoFinansowy pozycja = this.PostepRzeczowoFinansowyWierszRazem;
                return pozycja.WYDATKI_POCZATEK_OGOLEM;
            }
        }

        /// <summary>
        /// Zwraca liczbe PostepRzeczowoFinansowyWydatkiCrossBiezace dla tabeli 17.
        /// </summary>
        /// <returns></returns>
        public decimal PostepRzeczowoFinansowy_WydatkiCross_WydatkiBiezace()
        {
            // Current-application qualifying amount from the FLAGA_CROSS row of the active table.
            // Convert.ToDecimal(object) turns a null nullable into 0.
            if (OProjekt.Priorytet9())
                {
                CPozycjaPostepRzeczowoFinansowy pozycja = this.PostepRzeczowoFinansowyWierszRazemCrossP9;
                return Convert.ToDecimal(pozycja.WYDATKI_BIEZACY_WNIOSEK_KWAL);
            }
            else
            {
                CPozycjaPostepRzeczowoFinansowy pozycja = this.PostepRzeczowoFinansowyWierszRazemCross;
                return Convert.ToDecimal(pozycja.WYDATKI_BIEZACY_WNIOSEK_KWAL);
            }
        }

        /// <summary>
        /// Zwraca liczbe PostepRzeczowoFinansowy_WydatkiCalkowite_WydatkiPoczatek dla tabeli 17.
        /// </summary>
        /// <returns></returns>
        public decimal PostepRzeczowoFinansowy_WydatkiCalkowite_WydatkiPoczatek()
        {
            // Returns the current-application qualifying amount of the summary row, not a
            // start-of-realization value; a null amount reads as 0.
            if (OProjekt.Priorytet9())
            {
                CPozycjaPostepRzeczowoFinansowy pozycja = this.PostepRzeczowoFinansowyWierszRazemP9;
                return Convert.ToDecimal(pozycja.WYDATKI_BIEZACY_WNIOSEK_KWAL);
            }
            else
            {
                CPozycjaPostepRzeczowoFinansowy pozycja = this.PostepRzeczowoFinansowyWierszRazem;
                return Convert.ToDecimal(pozycja.WYDATKI_BIEZACY_WNIOSEK_KWAL);
            }
        }

        /// <summary>
        /// Zwraca liczbe PostepRzeczowoFinansowy_WydatkiCross_WydatkiPoczatek dla tabeli 17.
        /// </summary>
        /// <returns></returns>
        public decimal PostepRzeczowoFinansowy_WydatkiCross_WydatkiPoczatek()
        {
            // Start-of-realization qualifying amount of the FLAGA_CROSS row in the active table.
            if (OProjekt.Priorytet9())
                {
                CPozycjaPostepRzeczowoFinansowy pozycja = this.PostepRzeczowoFinansowyWierszRazemCrossP9;
                return pozycja.WYDATKI_POCZATEK_KWALIFIKOWANE;
            }
            else
            {
                CPozycjaPostepRzeczowoFinansowy pozycja = this.PostepRzeczowoFinansowyWierszRazemCross;
                return pozycja.WYDATKI_POCZATEK_KWALIFIKOWANE;
            }
        }

        /// <summary>
        /// Przenumeruje zadania tak aby ostatnie byly podsumowane i nowe.
        /// </summary>
        public void PostepRzeczowoFinansowy_PrzenumerujZadania()
        {
            // Relabels only FLAGA_ZADANIE rows of the standard table, in list order, so labels
            // stay consecutive after inserts or deletions: after removing the second of three
            // tasks the remaining two become "Zadanie 1" and "Zadanie 2".
            int licznik = 1;
            foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy)
            {
                if (pozycja.FLAGA_ZADANIE)
                {
                    pozycja.OPIS = "Zadanie " + licznik.ToString();
                    licznik++;
                }
            }
        }

        /// <summary>
        /// Przenumeruje inne tak aby ostatnie byly podsumowane i nowe.
        /// </summary>
        public void PostepRzeczowoFinansowy_PrzenumerujInne()
        {
            // Relabels the FLAGA_ZADANIE_INNE rows of the Prior9 table with
            // POSTEP_RZECZ_FIN_INNE_FORMAT from 1 upward; other rows keep their labels.
            int licznik = 1;
            foreach (CPozycjaPostepRzeczowoFinansowy pozycja in this.PostepRzeczowoFinansowy_Prior9)
            {
                if (pozycja.FLAGA_ZADANIE_INNE)
                {
                    pozycja.OPIS = String.Format(POSTEP_RZECZ_FIN_INNE_FORMAT, licznik);
                    licznik++;
                }
            }
        }

       /// <summary>
       /// Beneficiary declaration. Inicjuj sets its formula texts; the checks read PRZECHOWYWANIE
       /// and FLAGA_VAT_ODLICZANIE from it without a null check.
       /// </summary>
       private COswiadczenie m_objOswiadczenie;

        [XmlElement("OSWIADCZENIE_BENEFICJENTA")]
        public COswiadczenie OOswiadczenie
        {
            get { return m_objOswiadczenie; }
            set
            {
                m_objOswiadczenie = value;
            }
        }

        /// <summary>
        /// Schedule rows. SprawdzHarmonogram expects exactly four consecutive quarters.
        /// </summary>
        private List<CPozycjaHarmonogram> m_listHarmonogram;

        /// <summary>
        /// Pozycje obslugiwane w interfejsie uzytkownika.
        /// </summary>
        [XmlIgnore]
        public List<CPozycjaHarmonogram> Harmonogram
        {
            // Lazily created, so an application loaded without HARMONOGRAM elements has an empty
            // schedule rather than null.
            get
            {
                if (m_listHarmonogram == null) { m_listHarmonogram = new List<CPozycjaHarmonogram>(); }
                return m_listHarmonogram;
            }
            set
            {
                m_listHarmonogram = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("HARMONOGRAM")]
        public CPozycjaHarmonogram[] HarmonogramPozycje2XML
        {
            get
            {
                // Copy for the serializer, in list order; the order matters because the checks
                // compare each row with the one before it.
                CPozycjaHarmonogram[] tablica = new CPozycjaHarmonogram[this.Harmonogram.Count];
                this.Harmonogram.CopyTo(tablica);
                return tablica;

            }
            set
            {
                // Replaces the rows from XML and links each back with PARENT; null keeps the
                // current rows.
                if (value == null) { return; }
                CPozycjaHarmonogram[] tablica = value;
                if (this.Harmonogram == null) { this.Harmonogram = new List<CPozycjaHarmonogram>(); }
                this.Harmonogram.Clear();
                foreach (CPozycjaHarmonogram item in tablica)
                {
                    item.PARENT = this;
                    this.Harmonogram.Add(item);
                }
            }
        }


        
//      pozycja 18
        private List<CInstytucjeZrodlaSfinansowania> m_listZrodlaFinansowania;

        /// <summary>
        /// Pozycje obslugiwane w interfejsie uzytkownika.
        /// </summary>
        [XmlIgnore]
        public List<CInstytucjeZrodlaSfinansowania> ZrodlaFinansowania
        {
            // Funding-source rows. Each row is identified by a flag, not by position, through the
            // ZrodlaFinansowaniaDajWiersz methods.
            get
            {
                if (m_listZrodlaFinansowania == null) { m_listZrodlaFinansowania = new List<CInstytucjeZrodlaSfinansowania>(); }
                return m_listZrodlaFinansowania;
            }
            set
            {
                m_listZrodlaFinansowania = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("ZRODLA_FINANSOWANIA")]
        public CInstytucjeZrodlaSfinansowania[] ZrodlaFinansowaniaPozycje2XML
        {
            get
            {
                // Copy for the serializer.
                CInstytucjeZrodlaSfinansowania[] tablica = new CInstytucjeZrodlaSfinansowania[this.ZrodlaFinansowania.Count];
                this.ZrodlaFinansowania.CopyTo(tablica);
                return tablica;

            }
            set
            {
                // Rebuilds the rows from XML with PARENT set; null keeps the current rows.
                if (value == null) { return; }
                CInstytucjeZrodlaSfinansowania[] tablica = value;
                this.ZrodlaFinansowania.Clear();
                foreach (CInstytucjeZrodlaSfinansowania item in tablica)
                {
                    item.PARENT = this;
                    this.ZrodlaFinansowania.Add(item);
                }
            }
        }

        /// <summary>
        /// Inicjuje zrodla sfinansowania w j.s.t.
        /// </summary>
        public void InicjujZrodlaSfinansowania()
        {

            // Appends ten fixed rows in a set order, each with one identifying flag plus the OPIS
            // and LP constants from CInstytucjeZrodlaSfinansowania. Calling it again appends a
            // second set, and the lookups then return the first row of each kind.
            CInstytucjeZrodlaSfinansowania pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_WSP = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_WSP;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_WSP;
            pozycja.PARENT = this;
            ZrodlaFinansowania.Add(pozycja);

            //dodatkowa pozycja odpowiadająca konkretnej nazwie środka UE
            pozycja = new CInstytucjeZrodlaSfinansowania();
            // The EFRR row is the one that the INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE_UE setter
            // writes into.
            pozycja.FLAGA_WSP_EFRR = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_WSP_EFRR;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_WSP_EFRR;
            pozycja.PARENT = this;
            ZrodlaFinansowania.Add(pozycja);

            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_KSP = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_KSP;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_KSP;
            pozycja.PARENT = this;
            ZrodlaFinansowania.Add(pozycja);

            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_KSP_BP = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_KSP_BP;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_KSP_BP;
            pozycja.PARENT = this;
            ZrodlaFinansowania.Add(pozycja);
            
            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_KSP_BJST = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_KSP_BJST;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_KSP_BJST;
            pozycja.PARENT = this;
            ZrodlaFinansowania.Add(pozycja);

            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_KSP_IKSP = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_KSP_IKSP;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_KSP_IKSP;
            pozycja.PARENT = this;
            ZrodlaFinansowania.Add(pozycja);

            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_PRYW = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_PRYW;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_PRYW;
            pozycja.PARENT = this;
            ZrodlaFinansowania.Add(pozycja);

            // The OGOLEM row is compared in SprawdzInstytucje with the sum of the WSP, KSP and
            // PRYW rows.
            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_OGOLEM = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_OGOLEM;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_OGOLEM;
            pozycja.PARENT = this;
            ZrodlaFinansowania.Add(pozycja);

            // FLAGA_OGOLEM_WTYM row; no lookup method for it is provided in this class.
            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_OGOLEM_WTYM = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_OGOLEM_WTYM;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_OGOLEM_WTYM;
            pozycja.PARENT = this;
            ZrodlaFinansowania.Add(pozycja);

            pozycja = new CInstytucjeZrodlaSfinansowania();
            pozycja.FLAGA_OGOLEM_WTYM_EBI = true;
            pozycja.OPIS = CInstytucjeZrodlaSfinansowania.OPIS_OGOLEM_WTYM_EBI;
            pozycja.LP = CInstytucjeZrodlaSfinansowania.LP_OGOLEM_WTYM_EBI;
            pozycja.PARENT = this;
            ZrodlaFinansowania.Add(pozycja);
        }

        /// <summary>
        /// Returns the first FLAGA_WSP row or null. This and the similar lookups below scan the
        /// whole list each time; SprawdzInstytucje and the amount helpers dereference their results
        /// directly.
        /// </summary>
        public CInstytucjeZrodlaSfinansowania ZrodlaFinansowaniaDajWierszWSP()
        {
            foreach (CInstytucjeZrodlaSfinansowania element in this.ZrodlaFinansowania)
            {
                if (element.FLAGA_WSP)
                    return element;
            }
            return null;
        }

        /// <summary>
        /// First FLAGA_KSP row or null.
        /// </summary>
        public CInstytucjeZrodlaSfinansowania ZrodlaFinansowaniaDajWierszKSP()
        {
            foreach (CInstytucjeZrodlaSfinansowania element in this.ZrodlaFinansowania)
            {
                if (element.FLAGA_KSP)
                    return element;
            }
            return null;
        }

        /// <summary>
        /// First FLAGA_KSP_BP row or null.
        /// </summary>
        public CInstytucjeZrodlaSfinansowania ZrodlaFinansowaniaDajWierszBP()
        {
            foreach (CInstytucjeZrodlaSfinansowania element in this.ZrodlaFinansowania)
            {
                if (element.FLAGA_KSP_BP)
                    return element;
            }
            return null;
        }

        /// <summary>
        /// First FLAGA_KSP_BJST row or null.
        /// </summary>
        public CInstytucjeZrodlaSfinansowania ZrodlaFinansowaniaDajWierszBJST()
        {
            foreach (CInstytucjeZrodlaSfinansowania element in this.ZrodlaFinansowania)
            {
                if (element.FLAGA_KSP_BJST)
                    return element;
            }
            return null;
        }

        /// <summary>
        /// First FLAGA_KSP_IKSP row or null.
        /// </summary>
        public CInstytucjeZrodlaSfinansowania ZrodlaFinansowaniaDajWierszIKS()
        {
            foreach (CInstytucjeZrodlaSfinansowania element in this.ZrodlaFinansowania)
            {
                if (element.FLAGA_KSP_IKSP)
                    return element;
            }
            return null;
        }

        /// <summary>
        /// First FLAGA_OGOLEM row or null.
        /// </summary>
        public CInstytucjeZrodlaSfinansowania ZrodlaFinansowaniaDajWierszOGOLEM()
        {
            foreach (CInstytucjeZrodlaSfinansowania element in this.ZrodlaFinansowania)
            {
                if (element.FLAGA_OGOLEM)
                    return element;
            }
            return null;
        }
        /// <summary>
        /// First FLAGA_WSP_EFRR row or null.
        /// </summary>
        public CInstytucjeZrodlaSfinansowania ZrodlaFinansowaniaDajWierszEFRR()
        {
            foreach (CInstytucjeZrodlaSfinansowania element in this.ZrodlaFinansowania)
            {
                if (element.FLAGA_WSP_EFRR)
                    return element;
            }
            return null;
        }

        /// <summary>
        /// First FLAGA_PRYW row or null.
        /// </summary>
        public CInstytucjeZrodlaSfinansowania ZrodlaFinansowaniaDajWierszPRYW()
        {
            foreach (CInstytucjeZrodlaSfinansowania element in this.ZrodlaFinansowania)
            {
                if (element.FLAGA_PRYW)
                    return element;
            }
            return null;
        }

        /// <summary>
        /// First FLAGA_OGOLEM_WTYM_EBI row or null.
        /// </summary>
        public CInstytucjeZrodlaSfinansowania ZrodlaFinansowaniaDajWierszEBI()
        {
            foreach (CInstytucjeZrodlaSfinansowania element in this.ZrodlaFinansowania)
            {
                if (element.FLAGA_OGOLEM_WTYM_EBI)
                    return element;
            }
            return null;
        }

        /// <summary>
        /// Reads the KSP row's qualifying amount; throws NullReferenceException if the funding
        /// table has no KSP row.
        /// </summary>
        public decimal InstytucjeZrodlaFinansowania_KSP_WydatkiKwalifikowane()
        {
            CInstytucjeZrodlaSfinansowania pozycja = ZrodlaFinansowaniaDajWierszKSP();
            return Convert.ToDecimal(pozycja.KWOTA_WYDATKOW_KWAL);
        }

        /// <summary>
        /// KSP row's total amount, converted with Convert.ToDecimal.
        /// </summary>
        public decimal InstytucjeZrodlaFinansowania_KSP_WydatkiOgolem()
        {
            CInstytucjeZrodlaSfinansowania pozycja = ZrodlaFinansowaniaDajWierszKSP();
            return Convert.ToDecimal(pozycja.KWOTA_WYDATKOW_OGOLEM);
        }

        /// <summary>
        /// BP row's qualifying amount.
        /// </summary>
        public decimal InstytucjeZrodlaFinansowania_BP_WydatkiKwalifikowane()
        {
            CInstytucjeZrodlaSfinansowania pozycja = ZrodlaFinansowaniaDajWierszBP();
            return Convert.ToDecimal(pozycja.KWOTA_WYDATKOW_KWAL);
        }

        /// <summary>
        /// BP row's total amount.
        /// </summary>
        public decimal InstytucjeZrodlaFinansowania_BP_WydatkiOgolem()
        {
            CInstytucjeZrodlaSfinansowania pozycja = ZrodlaFinansowaniaDajWierszBP();
            return Convert.ToDecimal(pozycja.KWOTA_WYDATKOW_OGOLEM);
        }

        /// <summary>
        /// BJST row's qualifying amount.
        /// </summary>
        public decimal InstytucjeZrodlaFinansowania_BJS_WydatkiKwalifikowane()
        {
            CInstytucjeZrodlaSfinansowania pozycja = ZrodlaFinansowaniaDajWierszBJST();
            return Convert.ToDecimal(pozycja.KWOTA_WYDATKOW_KWAL);
        }

        /// <summary>
        /// Returns the OGOLEM (total) amount of the BJST row.
        /// </summary>
        public decimal InstytucjeZrodlaFinansowania_BJS_WydatkiPoczatek()
        {
            CInstytucjeZrodlaSfinansowania pozycja = ZrodlaFinansowaniaDajWierszBJST();
            return Convert.ToDecimal(pozycja.KWOTA_WYDATKOW_OGOLEM);
        }

        /// <summary>
        /// IKSP row's qualifying amount.
        /// </summary>
        public decimal InstytucjeZrodlaFinansowania_IKS_WydatkiKwalifikowane()
        {
            CInstytucjeZrodlaSfinansowania pozycja = ZrodlaFinansowaniaDajWierszIKS();
            return Convert.ToDecimal(pozycja.KWOTA_WYDATKOW_KWAL);
        }

        /// <summary>
        /// Returns the OGOLEM (total) amount of the IKSP row.
        /// </summary>
        public decimal InstytucjeZrodlaFinansowania_IKS_WydatkiPoczatek()
        {
            CInstytucjeZrodlaSfinansowania pozycja = ZrodlaFinansowaniaDajWierszIKS();
            return Convert.ToDecimal(pozycja.KWOTA_WYDATKOW_OGOLEM);
        }

        /// <summary>
        /// Qualifying amount of the summary OGOLEM row.
        /// </summary>
        public decimal InstytucjeZrodlaFinansowania_OGOLEM_WydatkiKwalifikowane()
        {
            CInstytucjeZrodlaSfinansowania pozycja = ZrodlaFinansowaniaDajWierszOGOLEM();
            return Convert.ToDecimal(pozycja.KWOTA_WYDATKOW_KWAL);
        }

        /// <summary>
        /// Returns the OGOLEM (total) amount of the summary OGOLEM row.
        /// </summary>
        public decimal InstytucjeZrodlaFinansowania_OGOLEM_WydatkiPoczatek()
        {
            CInstytucjeZrodlaSfinansowania pozycja = ZrodlaFinansowaniaDajWierszOGOLEM();
            return Convert.ToDecimal(pozycja.KWOTA_WYDATKOW_OGOLEM);
        }

        //pozycja 19
        private CProjekt m_objProjekt;

        [XmlElement("PROJEKT")]
        public CProjekt OProjekt
        {
            // Many members, including PostepFinansowyPoPriorytecie and every check, read flags
            // from this object without a null check, so it must be set before they run.
            get { return m_objProjekt; }
            set
            {
                // XmlSerializer goes through this setter when it reads PROJEKT, so a loaded
                // project is linked back to this application. Assigning null throws
                // NullReferenceException on the next line.
                m_objProjekt = value;
                m_objProjekt.PARENT = this;
            }
        }
        /// <summary>
        /// Reprezentuje wersje wniosku tak aby moc wersjonowal i obslugiwac nowe formaty wniosku.
        /// </summary>
        [XmlAttribute("WERSJA")]
        public int Wersja
        {
            // XML attribute WERSJA, so the stored format version travels with the file.
            get { return m_nWersja; }
            set { m_nWersja = value; }
        }

        [XmlAttribute("ZESTAWIENIE_DOKUMENTOW_PLIK")]
        public string ZESTAWIENIE_DOKUMENTOW_PLIK
        {
            // Stored as an attribute; see SprawdzProjekt for when an empty value is reported.
            get { return m_strZestawienieDokumentowPlik; }
            set { m_strZestawienieDokumentowPlik = value; }
        }

        /// <summary>
        /// Inicjuje 
        /// NOTE: Nie zainicjowane zostaja - zalaczniki z definicji
        /// </summary>
        /// <param name="zadania_szablon_postep_finansowy"></param>
        /// <param name="zadania_szablon_postep_finansowy_prior9"></param>
        /// <returns></returns>
        public static CWniosek Inicjuj(
            CSlownik zadania_szablon_postep_finansowy,
            CSlownik zadania_szablon_postep_finansowy_prior9)
        {
            // Builds every nested object that the checks dereference without null checks: the
            // beneficiary with its bank and both contact persons, the declaration, the project,
            // the attachments and the institution statement.
            CWniosek wniosek = new CWniosek();
            wniosek.OBeneficjent = new CBeneficjent();
            wniosek.OBeneficjent.OBank = new CBank();
            wniosek.OBeneficjent.OOsobaPostepFinansowy = new COsoba();
            wniosek.OBeneficjent.OOsobaPrzebiegRealizacji = new COsoba();

            wniosek.OOswiadczenie = new COswiadczenie();
            // New declarations start with the fixed formula texts of COswiadczenie.
            wniosek.OOswiadczenie.FORMULA_ZGODNOSC = COswiadczenie.FORMULA_ZGODNOSC_TEKST;
            wniosek.OOswiadczenie.FORMULA_VAT_ODLICZANIE = COswiadczenie.FORMULA_VAT_ODLICZANIE_TEKST;
            wniosek.OOswiadczenie.FORMULA_VAT_ODZYSKANIE = COswiadczenie.FORMULA_VAT_ODZYSKANIE_TEKST;

            // The project is created before the tables because PostepFinansowyPoPriorytecie and
            // the Priorytet9 choices read it; the OProjekt setter already sets PARENT, so the next
            // line sets it a second time.
            wniosek.OProjekt = new CProjekt();
            wniosek.OProjekt.PARENT = wniosek;

            // Both table 17 layouts are filled from their own template dictionaries, so switching
            // priority later finds a ready table.
            wniosek.InicjujPostepRzeczowoFinansowy(zadania_szablon_postep_finansowy);
            wniosek.InicjujPostepRzeczowoFinansowy_Prior9(zadania_szablon_postep_finansowy_prior9);
            // Builds the nine document-statement lists with their task and summary rows.
            wniosek.InicjujPostepFinansowy();

            wniosek.OZalaczniki = new CZalaczniki();


            // The funding rows must exist before anything assigns
            // INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE_UE, whose setter writes into the EFRR row.
            wniosek.InicjujZrodlaSfinansowania();
            wniosek.InicjujRozliczenie();

            // Institution document statement starts as an empty instance.
            wniosek.OInstytucjaZestawienie = new CInstytucjeZestawienieDokumentow();
            
            return wniosek;
        }

        public static List<CError> Sprawdz(
            ref List<CError> ostrzezenia,
            CWniosek cWniosek,
            System.Type typeProjektForm,
            System.Type typeBeneficjentForm,
            System.Type typeFinanseForm,
            System.Type typeInstytucjaForm,
            System.Type typeHarmonogramForm
            )
        {
            // Runs all check passes in a fixed order with no early exit: errors collect in a new
            // list that is returned, and warnings are appended to the caller's list, which must
            // not be null. Each form type is stored in the CError so the UI can point back to the
            // form that holds the field.
            List<CError> errory = new List<CError>();

            // Project checks run first, so project errors lead the returned list.
            cWniosek.SprawdzProjekt(ref errory, ref ostrzezenia, typeProjektForm, typeFinanseForm);
            cWniosek.SprawdzBeneficjenta(ref errory, typeBeneficjentForm);
            cWniosek.SprawdzZestawienieDokumentow(ref errory, ref ostrzezenia, typeFinanseForm);
            // Duplicate-document detection only produces warnings.
            cWniosek.SprawdzZestawienieDokumentow_Powtarzanie(ref errory, ref ostrzezenia, typeFinanseForm);

            // The remaining passes cover progress and indicators, institution amounts and the
            // schedule, in that order.
            cWniosek.SprawdzPrzebieg(ref errory, ref ostrzezenia, typeFinanseForm);
            cWniosek.SprawdzInstytucje(ref errory, ref ostrzezenia, typeInstytucjaForm);
            cWniosek.SprawdzHarmonogram(ref errory, ref ostrzezenia, typeHarmonogramForm);

            return errory;
        }

        private void SprawdzZestawienieDokumentow_Powtarzanie(ref List<CError> lista, ref List<CError> ostrzezenia, Type typeFinanseForm)
        {
            // Only document rows of the list chosen by PostepFinansowyPoPriorytecie start a
            // comparison, and each is compared only with rows after it, so each pair is reported
            // once.
            foreach (CPozycjaPostepFinansowy pozycja in PostepFinansowyPoPriorytecie)
            {
                if (pozycja.FLAGA_DOKUMENT)
                {
                    SprawdzCzySiePowtarza(pozycja, ref ostrzezenia, typeFinanseForm);
                }
            }
        }

        private void SprawdzCzySiePowtarza(CPozycjaPostepFinansowy pozycja, ref List<CError> ostrzezenia, Type typeFinanseForm)
        {
            // Spaces are removed before comparing, so "FV 1/2" and "FV1/2" count as the same
            // number.
            string numer = pozycja.NUMER_DOKUMENTU.Replace(" ", "");
            string numer_inny;
            string blad;

            foreach (CPozycjaPostepFinansowy element_listy in PostepFinansowyPoPriorytecie)
            {
                // Compares by list position; every later row is examined, whether or not it is
                // flagged as a document.
                if (PostepFinansowyPoPriorytecie.IndexOf(element_listy) > PostepFinansowyPoPriorytecie.IndexOf(pozycja))
                {
                    numer_inny = element_listy.NUMER_DOKUMENTU.Replace(" ", "");

                    if(numer == numer_inny)
                    {
                        // A duplicate needs the same number, the same issue date and the same
                        // gross amount; any difference in one of them means no warning.
                        if (pozycja.DOKUMENT_DATA_WYSTAWIENIA == element_listy.DOKUMENT_DATA_WYSTAWIENIA)
                        {
                            if (pozycja.KWOTA_BRUTTO == element_listy.KWOTA_BRUTTO)
                            {
                                // Row numbers are 1-based list positions, e.g. rows at indexes 2
                                // and 5 are reported as "wiersze 3 i 6"; they are not the
                                // LP_FOR_FORM numbers shown elsewhere.
                                blad = String.Format("Znaleziono podobne pozycje na zestawieniu dokumentów: wiersze {0} i {1}",
                                                        this.PostepFinansowyPoPriorytecie.IndexOf(pozycja) + 1,
                                                        this.PostepFinansowyPoPriorytecie.IndexOf(element_listy) + 1);

                                // A duplicate is a warning only, so it does not block the
                                // application on its own.
                                ostrzezenia.Add(new CError("labelErr", blad, "ZESTAWIENIE DOKUMENTÓW: " + blad, typeFinanseForm));
                            }
                        }
                    }
                }
            }
        }

        private void SprawdzHarmonogram(ref List<CError> lista, ref List<CError> warnings, System.Type typeHarmonogramForm)
        {
            // Empty means no error; each check below sets the message and one Add per check
            // records it.
            string komunikat = "";

            // An empty schedule and a wrong row count are mutually exclusive messages; exactly
            // four rows pass.
            if (Harmonogram.Count == 0)
            {
                komunikat = "Nie uzupełniono harmonogramu";
            }
            else if (Harmonogram.Count != 4)
            {
                komunikat = "Błędnie uzupełniony harmonogram - należy wprowadzić cztery kolejne kwartały";
            }

            if (komunikat != "")
                lista.Add(new CError("labelErr", komunikat, "HARMONOGRAM: " + komunikat, typeHarmonogramForm));

            // Reset before the per-row loop so row messages do not carry the count message.
            komunikat = "";
            foreach (CPozycjaHarmonogram pozycja in Harmonogram)
            {
                // A row missing both fields gives one combined message, e.g. "Nie uzupełniono
                // kwartału;Nie uzupełniono roku - wiersz 2".
                if (pozycja.KWARTAL == "")
                {
                    komunikat += "Nie uzupełniono kwartału;";
                }
                if (pozycja.ROK == "")
                {
                    komunikat += "Nie uzupełniono roku";
                }

                // Only rows with a missing field add an error; the message is then cleared for the
                // next row.
                if (komunikat != "")
                {
                    komunikat = komunikat + " - wiersz " + (Harmonogram.IndexOf(pozycja) + 1).ToString();
                    lista.Add(new CError("labelErr", komunikat, "HARMONOGRAM: " + komunikat, typeHarmonogramForm));
                }
                komunikat = "";
            }

            // The date check needs at least one row and a DO date on the project; otherwise it is
            // skipped.
            if (Harmonogram.Count > 0)
            {
                if (OProjekt.PROJEKT_WNIOSEK_DATA_DO != null)
                {
                    CPozycjaHarmonogram pozycja = Harmonogram[0];
                    // Convert.ToDateTime unwraps the nullable DO date, which the condition above
                    // has shown is not null.
                    DateTime data_do = Convert.ToDateTime(OProjekt.PROJEKT_WNIOSEK_DATA_DO);
                    // Reduces the DO date to its year and quarter so it can be compared with a
                    // schedule row.
                    CPozycjaHarmonogram data_do_harmonogram = this.KwartalPoDacie(data_do);

                    // Set when the first schedule row is not later than the quarter of the DO
                    // date.
                    bool flaga = false;

                    // An empty year counts as not later, and also keeps Convert.ToInt16 below from
                    // running on "".
                    if (pozycja.ROK == "")
                    {
                        flaga = true;
                    }

                    // ROK must be numeric text here, or Convert.ToInt16 throws FormatException.
                    if ((!flaga) && (Convert.ToInt16(pozycja.ROK) < Convert.ToInt16(data_do_harmonogram.ROK)))
                    {
                        flaga = true;
                    }
                    else if (data_do_harmonogram.ROK == pozycja.ROK)
                    {
                        // Same year: quarter 2 of the DO date flags a first row for quarter 2 or
                        // earlier, while quarter 3 passes.
                        if (pozycja.KwartalPoNapisie() <= data_do_harmonogram.KWARTAL_LICZBA)
                        {
                            flaga = true;
                        }
                    }

                    // Reported as a warning, not an error.
                    if (flaga)
                    {
                        komunikat = "kwartał/rok w pierwszym wierszu harmonogramu nie jest poźniejszy niz data 'DO' wniosku o płatność";
                        warnings.Add(new CError("labelErr", komunikat, "HARMONOGRAM: " + komunikat, typeHarmonogramForm));
                    }
                }
            }

            // Each row from the second on must follow the one before it, as judged by KolejnyPo.
            foreach (CPozycjaHarmonogram pozycja_2 in Harmonogram)
            {
                // IndexOf finds the row's position; for distinct row objects this is the loop
                // position.
                int licznik = Harmonogram.IndexOf(pozycja_2);

                if (licznik > 0)
                {
                    CPozycjaHarmonogram poprzednia = Harmonogram[licznik - 1];
                    // The message numbers are 1-based: rows at indexes 1 and 2 are reported as
                    // rows 1 and 2... i.e. index 2 compared with index 1 gives "wierszach 2 i 3".
                    if (pozycja_2.KolejnyPo(poprzednia) == false)
                    {
                        komunikat = String.Format("kwartał/rok w wierszach {0} i {1} harmonogramu nie są kolejne", licznik, licznik + 1);
                        lista.Add(new CError("labelErr", komunikat, "HARMONOGRAM: " + komunikat, typeHarmonogramForm));
                    }
                }
            }
        }

        private CPozycjaHarmonogram KwartalPoDacie(DateTime data_do)
        {
            // Throwaway row used only to hold the year and quarter number for comparison; it is
            // never added to the schedule.
            CPozycjaHarmonogram poz = new CPozycjaHarmonogram();

            poz.ROK = data_do.Year.ToString();

            // The ifs run from the widest range down, so the last one that matches wins: month 8
            // sets 4, then 3, and stops there, giving quarter 3; months 1 to 3 end at 1.
            if (data_do.Month < 13) poz.KWARTAL_LICZBA = 4;
            if (data_do.Month < 10) poz.KWARTAL_LICZBA = 3;
            if (data_do.Month < 7) poz.KWARTAL_LICZBA = 2;
            if (data_do.Month < 4) poz.KWARTAL_LICZBA = 1;

            return poz;
        }

        #region Blok Instytucji

        private void SprawdzInstytucje(ref List<CError> lista, ref List<CError> ostrzezenia, System.Type typeInstytucjaForm)
        {
            // Reads the stored gross total of the summary row (the last row) of the active
            // document list; it is current only if PostepFinansowyWyliczPodsumowanie ran after the
            // last edit. A null total converts to 0.
            decimal suma = Convert.ToDecimal(PostepFinansowyDajPodsumowanie(PostepFinansowyPoPriorytecie).KWOTA_BRUTTO);
            decimal? suma2;
            string blad = "";

            // Zero in field 23a means "not entered" and skips the comparison.
            if (INSTYTUCJE_KWOTA_23A != 0 && INSTYTUCJE_KWOTA_23A != suma)
            {
                suma2 = INSTYTUCJE_KWOTA_23A;
                blad = String.Format("Całkowita kwota wydatków kwalifikowalnych objętych wnioskiem (pkt. 23a) ({0}) jest różna od sumy kwoty brutto w tabeli 11 ({1})",suma2, suma);
                ostrzezenia.Add(new CError("labelKwota23a", blad, "INSTYTUCJA: " + blad, typeInstytucjaForm));
            }

            // These rows are dereferenced below without checks, so the funding table must hold
            // WSP, KSP, OGOLEM and PRYW rows.
            CInstytucjeZrodlaSfinansowania wsp = this.ZrodlaFinansowaniaDajWierszWSP();
            CInstytucjeZrodlaSfinansowania ksp = this.ZrodlaFinansowaniaDajWierszKSP();
            CInstytucjeZrodlaSfinansowania razem = this.ZrodlaFinansowaniaDajWierszOGOLEM();
            CInstytucjeZrodlaSfinansowania prywatne = this.ZrodlaFinansowaniaDajWierszPRYW();


            // Example: co-financing 100 minus EU co-financing 85 leaves 15, which must equal the
            // KSP row's qualifying amount, or a warning is added.
            if ((INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE - INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE_UE) != ksp.KWOTA_WYDATKOW_KWAL)
            {
                suma2 = INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE - INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE_UE;
                blad = String.Format("Rożnica kwoty wydatków odpowiadających dofinansowaniu (pkt. 26) i kwoty wydatków odpowiadających dofinansowaniu UE (pkt 27) ({0}) nie jest równa kwocie wydatków kwalifikowalnych z tabeli źródeł finansowania w wierszu 'Krajowe środki publiczne' ({1})", suma2, ksp.KWOTA_WYDATKOW_KWAL);
                ostrzezenia.Add(new CError("labelErr", blad, "INSTYTUCJA: " + blad, typeInstytucjaForm));
                
            }
            // Qualifying total minus co-financing must equal the private row's qualifying amount;
            // suma is reused here for the message.
            if ((INSTYTUCJE_KWOTA_KWALI_WNIOSEK - INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE) != prywatne.KWOTA_WYDATKOW_KWAL)
            {
                suma = INSTYTUCJE_KWOTA_KWALI_WNIOSEK - INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE;
                blad = String.Format("Rożnica kwoty wydatków kwalifikowalnych objętych wnioskiem (pkt. 23b) i kwoty wydatków odpowiadających dofinansowaniu (pkt 26) ({0}) nie jest równa kwocie wydatków kwalifikowalnych z tabeli źródeł finansowania w wierszu 'Prywatne' ({1})", suma, prywatne.KWOTA_WYDATKOW_KWAL);
                ostrzezenia.Add(new CError("labelErr", blad, "INSTYTUCJA: " + blad, typeInstytucjaForm));
            }
            // Field 23a minus co-financing must equal the private row's total amount.
            if ((INSTYTUCJE_KWOTA_23A - INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE) != prywatne.KWOTA_WYDATKOW_OGOLEM)
            {
                suma = INSTYTUCJE_KWOTA_23A - INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE;
                blad = String.Format("Rożnica całkowitej kwoty wydatków kwalifikowalnych objętych wnioskiem (pkt. 23a) i kwoty wydatków odpowiadających dofinansowaniu (pkt 26) ({0}) nie jest równa kwocie wydatków ogólnych z tabeli źródeł finansowania w wierszu 'Prywatne' ({1})", suma, prywatne.KWOTA_WYDATKOW_OGOLEM);
                ostrzezenia.Add(new CError("labelErr", blad, "INSTYTUCJA: " + blad, typeInstytucjaForm));
            }

            // The total row must equal WSP + KSP + PRYW; the BP, BJST, IKSP and EFRR rows are not
            // part of this sum.
            if (razem.KWOTA_WYDATKOW_KWAL != (wsp.KWOTA_WYDATKOW_KWAL + ksp.KWOTA_WYDATKOW_KWAL + prywatne.KWOTA_WYDATKOW_KWAL))
            {
                blad = String.Format("Kwota wydatków kwalifikowalnych w wierszu 'Suma ogółem' nie zgadza się z sumą pozycji");
                ostrzezenia.Add(new CError("labelErr", blad, "INSTYTUCJA: " + blad, typeInstytucjaForm));
            }
            // Same three-row sum for the total amounts.
            if (razem.KWOTA_WYDATKOW_OGOLEM != (wsp.KWOTA_WYDATKOW_OGOLEM + ksp.KWOTA_WYDATKOW_OGOLEM + prywatne.KWOTA_WYDATKOW_OGOLEM))
            {
                blad = String.Format("Kwota wydatków ogółem w wierszu 'Suma ogółem' nie zgadza się z sumą pozycji");
                ostrzezenia.Add(new CError("labelErr", blad, "INSTYTUCJA: " + blad, typeInstytucjaForm));
            }

            // The payout, computed as final plus advance, is compared with the requested amount
            // only when it is not zero.
            if (INSTYTUCJE_KWOTA_OGOLNA > OProjekt.KWOTA_WNIOSKOWANA && INSTYTUCJE_KWOTA_OGOLNA != 0)
            {
                blad = String.Format("Kwota do wypłaty jest wyższa niż kwota wnioskowana ");
                ostrzezenia.Add(new CError("numericUpDown7", blad, "INSTYTUCJA: " + blad, typeInstytucjaForm));
            }
            //Blad danych instytucji nr 10
            if (INSTYTUCJE_KWOTA_PLATNOSC_ZALICZKOWA != 0 && OProjekt.PROJEKT_PLATNOSC != CProjekt.PLATNOSC_ZALICZKOWA)
            {
                // An advance amount other than zero with a payment type other than advance gives a
                // warning.
                blad = String.Format("Wprowadzono kwotę zaliczki mimo wybrania w zakładce 'Projekt' płatności innej niż zaliczkowa");
                ostrzezenia.Add(new CError("numericUpDown6", blad, "INSTYTUCJA: " + blad, typeInstytucjaForm));
            }
            //Blad danych instytucji nr 13
            if (INSTYTUCJE_NUMER_WNIOSKU_NR != "")
            {
                // The last part must be exactly two characters that parse as a number of 1 or
                // more: "07" passes, "7" fails on length, "00" fails the minimum and "1a" fails
                // parsing.
                short nr;
                if (!Int16.TryParse(INSTYTUCJE_NUMER_WNIOSKU_NR, out nr) || nr < 1 || INSTYTUCJE_NUMER_WNIOSKU_NR.Length != 2)
                {
                    blad = String.Format("Błędny ostatni człon numeru wniosku o płatność - powienien zawierać się między 01-99");
                    ostrzezenia.Add(new CError("maskedTextBoxNUM_NR", blad, "INSTYTUCJA: " + blad, typeInstytucjaForm));
                }
            }
        }

        #endregion

        /// <summary>
        /// Sprawdza parametry wniosku 
        /// </summary>
        /// <param name="lista"></param>
        private void SprawdzPrzebieg(ref List<CError> lista, ref List<CError> ostrzezenia, System.Type typeFinanseForm)
        {
            // Postep rzeczowo finansowy
            // jesli projekt nie jest pierwszym wnioskiem o platnosc zaliczkową
            if (!OProjekt.FLAGA_PIERWSZY_WNIOSEK)
            {
                // This block runs only when the application is not the first advance-payment one;
                // it checks table 17 row by row.
                CPozycjaPostepRzeczowoFinansowy pozycja;
                List<CPozycjaPostepRzeczowoFinansowy> lista_pozycjofinansow = null;

                if (this.OProjekt.PRIOR9_INNI)
                {
                    // PRIOR9_INNI selects the standard table and otherwise the Prior9 table,
                    // whereas the task count below follows OProjekt.Priorytet9().
                    lista_pozycjofinansow = PostepRzeczowoFinansowy;
                }
                else
                {
                    lista_pozycjofinansow = PostepRzeczowoFinansowy_Prior9;
                }

                // No FLAGA_ZADANIE row in the table chosen by Priorytet9() is an error.
                if (PostepRzeczowoFinansowy_PoliczZadania() == 0)
                {
                    string blad = "Nie wprowadzono żadnej pozycji w postepie rzeczowo-finansowym";
                    lista.Add(new CError("labelErr13", blad, "POSTĘP RZECZOWO-FINANSOWY: " + blad, typeFinanseForm));
                }

                //trzy regły walidacji dotyczące końcowej tabeli wniosku
                for (int i = 0; i < lista_pozycjofinansow.Count; i++)
                {
                    //pobieramy 'i' pozycji z tab 17
                    pozycja = lista_pozycjofinansow[i];

                    // Amount checks apply to task rows and "other" rows; the first two add errors
                    // and the third only a warning.
                    if (pozycja.FLAGA_ZADANIE || pozycja.FLAGA_ZADANIE_INNE)
                    {
                        //wydatki od poczatków nie mogą być wyższe niż wydatki kwalifikowalne
                        if (pozycja.WYDATKI_POCZATEK_OGOLEM < pozycja.WYDATKI_POCZATEK_KWALIFIKOWANE)
                        {
                            // Row numbers in these messages are 1-based positions in the chosen
                            // list.
                            string blad_1 = "Wydatki kwalifikowalne od początku realizacji nie mogą być wyższe niż wydatki ogółem - wiersz " + (lista_pozycjofinansow.IndexOf(pozycja) + 1).ToString();
                            lista.Add(new CError("labelErr13", blad_1, "POSTĘP RZECZOWO-FINANSOWY: " + blad_1, typeFinanseForm));
                        }

                        // Harmonogram total must be at least the harmonogram qualifying amount,
                        // e.g. 80 total with 100 qualifying is an error.
                        if (pozycja.WYDATKI_HARMONOGRAM_OGOLEM < pozycja.WYDATKI_HARMONOGRAM_KWALIFIKOWANE)
                        {
                            string blad_2 = "Wydatki kwalifikowalne wynikające z harmonogramu nie mogą być wyższe niż wydatki ogółem - wiersz " + (lista_pozycjofinansow.IndexOf(pozycja) + 1).ToString();
                            lista.Add(new CError("labelErr13", blad_2, "POSTĘP RZECZOWO-FINANSOWY: " + blad_2, typeFinanseForm));
                        }

                        //wydatki kwalifikowalne wynikajace z harmonogramu nie mogą być wyższe niż wydatki od poczatku realizacji
                        if (pozycja.WYDATKI_POCZATEK_KWALIFIKOWANE > pozycja.WYDATKI_HARMONOGRAM_KWALIFIKOWANE)
                        {
                            // Added when the start-of-realization qualifying amount exceeds the
                            // harmonogram qualifying amount.
                            string blad_3 = "Wydatki kwalifikowalne wynikające z harmonogramu nie mogą być wyższe niż wydatki od początku realizacji - wiersz " + (lista_pozycjofinansow.IndexOf(pozycja) + 1).ToString();
                            ostrzezenia.Add(new CError("labelErr13", blad_3, "POSTĘP RZECZOWO-FINANSOWY: " + blad_3, typeFinanseForm));
                        }

                    }
                               
                    //nazwa
                    if (pozycja.FLAGA_ZADANIE || pozycja.FLAGA_ZADANIE_INNE)
                    {
                        // Name, state and amount are required only in PRIOR9_INNI mode; otherwise
                        // these three checks add nothing.
                        if (OProjekt.PRIOR9_INNI && (pozycja.TRESC == ""))
                        {
                            string blad = "Brak nazwy zadania - wiersz " + (lista_pozycjofinansow.IndexOf(pozycja) + 1).ToString();
                            lista.Add(new CError("labelErr13", blad, "POSTĘP RZECZOWO-FINANSOWY: " + blad, typeFinanseForm));
                        }

                        //stan realizacji
                        if ((pozycja.STAN == "") && OProjekt.PRIOR9_INNI)
                        {
                            // STAN "" counts as missing.
                            string blad = "Brak stanu realizacji zadania - wiersz " + (lista_pozycjofinansow.IndexOf(pozycja) + 1).ToString();
                            lista.Add(new CError("labelErr13", blad, "POSTĘP RZECZOWO-FINANSOWY: " + blad, typeFinanseForm));
                        }

                        //wydatki             
                        if ((pozycja.WYDATKI_HARMONOGRAM_OGOLEM == 0) && OProjekt.PRIOR9_INNI)
                        {
                            // A harmonogram total of exactly zero counts as missing.
                            string blad = "Brak wydatków - wiersz " + (lista_pozycjofinansow.IndexOf(pozycja) + 1).ToString();
                            lista.Add(new CError("labelErr13", blad, "POSTĘP RZECZOWO-FINANSOWY: " + blad, typeFinanseForm));
                        }
                    }
                }
            }


            // Przebieg realizacji wskaźników
            //parametr 16.2 wniosku 
            if (this.PLANOWANY_PRZEBIEG_DO_KOLEJNEGO == "" && OProjekt.PROJEKT_PLATNOSC != CProjekt.PLATNOSC_KONCOWA)
            {
                // Section 14 is required for every payment type except final, including the first
                // application.
                lista.Add(new CError("labelErr14", "Nie wypełniono sekcji 14 ", "PRZEBIEG REALIZACJI: Nie wypełniono sekcji 14  ", typeFinanseForm));
            }
            //parametr 17.2 wniosku 
            if (this.NAPOTKANE_PROBLEMY_REALIZACJA_WSKAZNIKOW == "" && !OProjekt.FLAGA_PIERWSZY_WNIOSEK)
            {
                // Section 16 is required except for the first application.
                lista.Add(new CError("labelErr16", "Nie wypełniono sekcji 16 ", "PRZEBIEG REALIZACJI: Nie wypełniono sekcji 16  ", typeFinanseForm));
            }
            //parametr 17.1 wniosku
            if (this.WskaznikiProduktu.Count == 0 && !OProjekt.FLAGA_PIERWSZY_WNIOSEK)
            {
                // At least one product indicator is required except for the first application.
                lista.Add(new CError("labelErr15_1", "Nie wypełniono wskaźników produktu ", "PRZEBIEG REALIZACJI: Nie wypełniono wskaźników produktu ", typeFinanseForm));
            }


            // Every product row is checked, even for the first application.
            foreach (CPozycjaWskaznikProduktu pozycja in this.WskaznikiProduktu)
            {
                // Each row needs exactly one name: both empty is one error, and both filled is
                // another.
                if (pozycja.NAZWA_WSKAZNIKA == "" && pozycja.NAZWA_WSKAZNIKA_SLOWNIK == "")
                {
                    lista.Add(new CError("labelErr15_1", "Brak nazwy wskaźnika produktu", "WSKAŹNIKI PRODUKTU: Brak nazwy ", typeFinanseForm));
                }

                if (pozycja.NAZWA_WSKAZNIKA != "" && pozycja.NAZWA_WSKAZNIKA_SLOWNIK != "")
                {
                    lista.Add(new CError("labelErr15_1", "Podano wskażnik kluczowy i indywidualny w jednym wierszu", "WSKAŹNIKI REZULTATU: Podano wskażnik kluczowy i indywidualny w jednym wierszu ", typeFinanseForm));
                }

                // Unit of measure must not be "".
                if (pozycja.JEDNOSTKA_MIARY_WSKAZNIKA == "")
                {
                    lista.Add(new CError("labelErr15_1", "Brak jednostki miary wskaźnika produktu", "WSKAŹNIKI PRODUKTU: Brak jednostki ", typeFinanseForm));
                }
                // The since-start value must be at least the since-previous value, e.g. 5 since
                // start and 7 since previous is an error.
                if (pozycja.WARTOSC_OSIAGNIETA_OD_POCZATKU < pozycja.WARTOSC_OSIAGNIETA_OD_POPRZEDNIEGO)
                {
                    string blad = "Wartość osiągnięta od początku realizacji nie może być niższa od wartości od złożenia poprzedniego wniosku - wiersz " + (WskaznikiProduktu.IndexOf(pozycja) + 1).ToString();
                    lista.Add(new CError("labelErr15_1",blad, "WSKAŹNIKI PRODUKTU:" + blad, typeFinanseForm));
                }
            }

            foreach (CPozycjaWskaznikRezultatu pozycja in this.WskaznikiRezultatu)
            {
                // In PRIOR9_INNI mode each result row gets the same name and unit checks as
                // product rows.
                if (OProjekt.PRIOR9_INNI)
                {
                    if (pozycja.NAZWA_WSKAZNIKA == "" && pozycja.NAZWA_WSKAZNIKA_SLOWNIK == "")
                    {
                        lista.Add(new CError("labelErr15_2", "Brak nazwy wskaźnika rezultatu", "WSKAŹNIKI REZULTATU: Brak nazwy ", typeFinanseForm));
                    }

                    if (pozycja.NAZWA_WSKAZNIKA != "" && pozycja.NAZWA_WSKAZNIKA_SLOWNIK != "")
                    {
                        lista.Add(new CError("labelErr15_2", "Podano wskażnik kluczowy i indywidualny w jednym wierszu", "WSKAŹNIKI REZULTATU: Podano wskażnik kluczowy i indywidualny w jednym wierszu ", typeFinanseForm));
                    }

                    if (pozycja.JEDNOSTKA_MIARY_WSKAZNIKA == "")
                    {
                        lista.Add(new CError("labelErr15_2", "Brak jednostki miary wskaźnika rezultatu", "WSKAŹNIKI REZULTATU: Brak jednostki ", typeFinanseForm));
                    }
                }
                else
                {
                    // Outside that mode any result row is an error; break stops after the first,
                    // so at most one message is added however many rows there are.
                    string blad = "Dla priorytetu 9 lista wskaźników rezultatu powinna być pusta";
                    lista.Add(new CError("labelErr15_2", blad, "WSKAŹNIKI REZULTATU: " + blad, typeFinanseForm));
                    break;
                }
                
            }

            // Section 18 is missing only when the compliance flag is off and its description is
            // empty; the first application is exempt.
            if (!OProjekt.FLAGA_ZGODNOSC_POLITYKI && OProjekt.ZGODNOSC_OPIS=="" && !OProjekt.FLAGA_PIERWSZY_WNIOSEK)
            {
                lista.Add(new CError("labelErr18", "Nie wypełniono sekcji 18 ", "PRZEBIEG REALIZACJI: Nie wypełniono sekcji 18 ", typeFinanseForm));
            }
            // Promotion text is required except for the first application.
            if (OProjekt.PROMOCJA == "" && !OProjekt.FLAGA_PIERWSZY_WNIOSEK)
            {
                lista.Add(new CError("labelErr19", "Nie wypełniono sekcji 19", "PRZEBIEG REALIZACJI: Nie wypełniono sekcji 19 ", typeFinanseForm));
            }
        }

        /// <summary>
        /// Sprawdza zestawienie dokumentow
        /// </summary>
        /// <param name="lista"></param>
        private void SprawdzZestawienieDokumentow(ref List<CError> lista, ref List<CError> warnings, System.Type typeFinanseForm)
        {
            // Reused for each message built in this method.
            string blad;
            //blad danych 12.1   12.3
            if ((OProjekt.FLAGA_SPRAWOZDANIE) && (DochodUzyskany.Count > 0))
            {
                // In report mode any income row is an error.
                blad = "Wprowadzono dochód uzyskany mimo pracy w trybie 'Sprawozdanie' ";
                lista.Add(new CError("labelErr12", blad, "DOCHÓD UZYSKANY: " + blad, typeFinanseForm));
            }

            //blad danych 12.1 12.3
            if (!OProjekt.FLAGA_SPRAWOZDANIE)
            {
                // Outside report mode each income row needs a description; rows are numbered from
                // 1 by position.
                foreach (CPozycjaDochodUzyskany pozycja in DochodUzyskany)
                {
                    if (pozycja.OPIS == "")
                    {
                        blad = "Brak opisu dochodu uzyskanego - wiersz " + (DochodUzyskany.IndexOf(pozycja) + 1).ToString();
                        lista.Add(new CError("labelErr12", blad, "DOCHÓD UZYSKANY: " + blad, typeFinanseForm));
                    }
                }
            }

            #region Blok Zestawienia

            //blad danych 11.2
            if ((!OProjekt.FLAGA_SPRAWOZDANIE) && (!OProjekt.FLAGA_PIERWSZY_WNIOSEK) && (this.FLAGA_ZESTAWIENIE))
            {
                // These document checks run only outside report mode, outside the first
                // application and when the statement is kept in the table.
                foreach (CPozycjaPostepFinansowy pozycja in PostepFinansowyPoPriorytecie)
                {
                    // Each numbered check below repeats the FLAGA_DOKUMENT test, so task and
                    // summary rows are skipped by them.
                    if (pozycja.FLAGA_DOKUMENT)
                    {
                        // The "> -1" guard, repeated below, admits only non-null amounts above -1
                        // to the checks.
                        if ((pozycja.KWOTA_BRUTTO != null) && (pozycja.KWOTA_BRUTTO > -1))
                        {
                            // A gross amount of exactly zero counts as missing.
                            if (pozycja.KWOTA_BRUTTO == 0)
                            {
                                blad = "Brak kwoty - wiersz " + pozycja.LP_FOR_FORM.ToString();
                                lista.Add(new CError("labelErr", blad, "ZESTAWIENIE DOKUMENTÓW: " + blad, typeFinanseForm));
                            }
                        }

                        //blad logiczny 11.3 11.4
                        if (pozycja.FLAGA_DOKUMENT)
                        {
                            if ((pozycja.KWOTA_BRUTTO != null) && (pozycja.KWOTA_BRUTTO > -1))
                                if ((pozycja.KWOTA_NETTO != null) && (pozycja.KWOTA_NETTO > -1))
                                    if ((pozycja.KWOTA_VAT != null) && (pozycja.KWOTA_VAT > -1))
                                    {
                                        // VAT of zero while VAT is declared deductible gives a
                                        // warning, not an error.
                                        if ((pozycja.KWOTA_VAT == 0) && (OOswiadczenie.FLAGA_VAT_ODLICZANIE))
                                        {
                                            blad = "Wartość VAT wynosi 0,00 pomimo jego kwalifikowalności - wiersz " + pozycja.LP_FOR_FORM.ToString();
                                            warnings.Add(new CError("labelErr", blad, "ZESTAWIENIE DOKUMENTÓW: " + blad, typeFinanseForm));
                                        }
                                    }
                        }
                    }

                    if (pozycja.FLAGA_DOKUMENT)
                    {
                        // A missing issue date is an error.
                        if (pozycja.DOKUMENT_DATA_WYSTAWIENIA == null)
                        {
                            lista.Add(new CError("labelErr", "Brak daty wystawienia dokumentu w wierszu " + Convert.ToString(pozycja.LP_FOR_FORM), "ZESTAWIENIE DOKUMENTÓW: Brak daty wystawienia dokumentu w wierszu " + Convert.ToString(pozycja.LP_FOR_FORM), typeFinanseForm));
                        }
                        // The payment date is judged by its text form; "" means no payment date
                        // was entered.
                        if (pozycja.DATA_ZAPLATY_TEKST_2_XLS == "")
                        {
                            lista.Add(new CError("labelErr", "Brak daty zapłaty w wierszu " + Convert.ToString(pozycja.LP_FOR_FORM), "ZESTAWIENIE DOKUMENTÓW: Brak daty zapłaty w wierszu " + Convert.ToString(pozycja.LP_FOR_FORM), typeFinanseForm));
                        }

                        // Each payment entry holds either a single date or a range; an issue date
                        // later than any of them adds one warning per entry, so one row can
                        // produce several.
                        foreach (CDataPozycja data_poz in pozycja.DataZaplaty)
                        {
                            if (data_poz.DATA != null)
                            {
                                // If the issue date is null the lifted comparison is false, so no
                                // warning is added; the missing date was already reported above.
                                if (pozycja.DOKUMENT_DATA_WYSTAWIENIA > data_poz.DATA)
                                {
                                    warnings.Add(new CError("labelErr", "Daty wystawienia dokumentu poźniejsza niż data zapłaty w wierszu " + pozycja.LP_FOR_FORM, "ZESTAWIENIE DOKUMENTÓW: Daty wystawienia dokumentu poźniejsza niż data zapłaty w wierszu " + pozycja.LP_FOR_FORM, typeFinanseForm));
                                }
                            }
                            else if (pozycja.DOKUMENT_DATA_WYSTAWIENIA > data_poz.DATA_OD || pozycja.DOKUMENT_DATA_WYSTAWIENIA > data_poz.DATA_DO)
                            {
                                warnings.Add(new CError("labelErr", "Daty wystawienia dokumentu poźniejsza niż data zapłaty w wierszu " + pozycja.LP_FOR_FORM, "ZESTAWIENIE DOKUMENTÓW: Daty wystawienia dokumentu poźniejsza niż data zapłaty w wierszu " + pozycja.LP_FOR_FORM, typeFinanseForm));
                            }
                        }

                        // Document number, accounting number and goods/service name are each
                        // required.
                        if (pozycja.NUMER_DOKUMENTU == "")
                        {
                            lista.Add(new CError("labelErr", "Brak numeru dokumentu w wierszu " + Convert.ToString(pozycja.LP_FOR_FORM), "ZESTAWIENIE DOKUMENTÓW: Brak numeru dokumentu w wierszu " + Convert.ToString(pozycja.LP_FOR_FORM), typeFinanseForm));
                        }
                        if (pozycja.NUMER_INNY == "")
                        {
                            lista.Add(new CError("labelErr", "Brak numeru księgowego dokumentu w wierszu " + Convert.ToString(pozycja.LP_FOR_FORM), "ZESTAWIENIE DOKUMENTÓW: Brak numeru księgowego dokumentu w wierszu " + Convert.ToString(pozycja.LP_FOR_FORM), typeFinanseForm));
                        }

                        if (pozycja.NAZWA_TOWARU == "")
                        {
                            lista.Add(new CError("labelErr", "Brak nazwy towaru/usługi w wierszu " + Convert.ToString(pozycja.LP_FOR_FORM), "ZESTAWIENIE DOKUMENTÓW: Brak nazwy towaru/usługi w wierszu " + Convert.ToString(pozycja.LP_FOR_FORM), typeFinanseForm));
                        }

                    }

                    //blad logiczny
                    if (pozycja.FLAGA_DOKUMENT)
                    {
                        // Net above gross is an error, e.g. net 120 and gross 100.
                        if ((pozycja.KWOTA_BRUTTO != null) && (pozycja.KWOTA_BRUTTO > -1))
                            if ((pozycja.KWOTA_NETTO != null) && (pozycja.KWOTA_NETTO > -1))
                                if ((pozycja.KWOTA_BRUTTO < pozycja.KWOTA_NETTO))
                                {
                                    lista.Add(new CError("labelErr", "Błędne kwoty w wierszu (NETTO większe od BRUTTO) " + Convert.ToString(pozycja.LP_FOR_FORM), "ZESTAWIENIE DOKUMENTÓW: Błędne kwoty w wierszu " + Convert.ToString(pozycja.LP_FOR_FORM), typeFinanseForm));
                                }
                    }
                    // This check and the next are outside any FLAGA_DOKUMENT test, so they also
                    // apply to task and summary rows in the list.
                    if ((pozycja.KWOTA_VAT != null) && (pozycja.KWOTA_VAT > -1))
                    //Blad logiczny danych 11.5                                        
                        if (pozycja.KWOTA_VAT > pozycja.KWOTA_KWAL)
                        {
                            lista.Add(new CError("labelErr", "Błędne kwoty w wierszu (wydatki kwalifikowane mniejsze od VAT) " + Convert.ToString(pozycja.LP_FOR_FORM), "ZESTAWIENIE DOKUMENTÓW: Błędne kwoty w wierszu (wydatki kwalifikowane mniejsze od VAT) " + Convert.ToString(pozycja.LP_FOR_FORM), typeFinanseForm));
                        }

                    // Qualifying amount above gross is an error for any row with a gross amount
                    // above -1.
                    if ((pozycja.KWOTA_BRUTTO != null) && (pozycja.KWOTA_BRUTTO > -1))
                        if (pozycja.KWOTA_KWAL > pozycja.KWOTA_BRUTTO)
                        {
                            lista.Add(new CError("labelErr", "Błędne kwoty w wierszu (wydatki kwalifikowane większe od BRUTTO) " + Convert.ToString(pozycja.LP_FOR_FORM), "ZESTAWIENIE DOKUMENTÓW: Błędne kwoty w wierszu (wydatki kwalifikowane większe od BRUTTO) " + Convert.ToString(pozycja.LP_FOR_FORM), typeFinanseForm));
                        }

                    if (pozycja.FLAGA_DOKUMENT)
                    {
                        // VAT deductible: VAT should equal gross minus net, e.g. 123 - 100 = 23;
                        // any other value gives a warning.
                        if (OOswiadczenie.FLAGA_VAT_ODLICZANIE)
                        {
                            if ((pozycja.KWOTA_BRUTTO != null) && (pozycja.KWOTA_BRUTTO > -1))
                                if ((pozycja.KWOTA_NETTO != null) && (pozycja.KWOTA_NETTO > -1))
                                    if ((pozycja.KWOTA_VAT != null) && (pozycja.KWOTA_VAT > -1))
                                        if (pozycja.KWOTA_VAT != (pozycja.KWOTA_BRUTTO - pozycja.KWOTA_NETTO))
                                        {
                                            blad = "Jesli beneficjent ma VAT kwalifikowalny kwota VAT powinna być równa kwocie BRUTTO (kolumna 6) - NETTO (kolumna 7) - wiersz " + pozycja.LP_FOR_FORM;
                                            warnings.Add(new CError("labelErr", blad, "ZESTAWIENIE DOKUMENTÓW: " + blad, typeFinanseForm));
                                        }
                            // With deductible VAT, a qualifying amount above gross adds a warning
                            // on top of the error above.
                            if ((pozycja.KWOTA_BRUTTO != null) && (pozycja.KWOTA_BRUTTO > -1))
                                if (pozycja.KWOTA_KWAL > pozycja.KWOTA_BRUTTO)
                                {
                                    blad = "Jeśli beneficjent ma VAT kwalifikowany kwota wydatków kwalifikowanych (kolumna 8) powinna być mniejsza/równa kwocie brutto (kolumna 6) - wiersz " + pozycja.LP_FOR_FORM;
                                    warnings.Add(new CError("labelErr", blad, "ZESTAWIENIE DOKUMENTÓW: " + blad, typeFinanseForm));
                                }
                        }

                        // VAT not deductible: the qualifying amount may not exceed net, and VAT
                        // should be zero; both give warnings.
                        if (OOswiadczenie.FLAGA_VAT_ODLICZANIE == false)
                        {
                            if ((pozycja.KWOTA_NETTO != null) && (pozycja.KWOTA_NETTO > -1))
                                if (pozycja.KWOTA_KWAL > pozycja.KWOTA_NETTO)
                                {
                                    blad = "Jeśli beneficjent ma VAT niekwalifikowany kwota wydatków kwalifikowanych (kolumna 8) powinna być mniejsza/równa kwocie netto (kolumna 7) - wiersz " + Convert.ToString(pozycja.LP_FOR_FORM);
                                    warnings.Add(new CError("labelErr", blad, "ZESTAWIENIE DOKUMENTÓW: " + blad, typeFinanseForm));
                                }
                            // Any VAT other than zero is reported, as long as all three amounts
                            // pass the guards.
                            if ((pozycja.KWOTA_BRUTTO != null) && (pozycja.KWOTA_BRUTTO > -1))
                                if ((pozycja.KWOTA_NETTO != null) && (pozycja.KWOTA_NETTO > -1))
                                    if ((pozycja.KWOTA_VAT != null) && (pozycja.KWOTA_VAT > -1))
                                        if (pozycja.KWOTA_VAT != 0)
                                        {
                                            blad = "Beneficjent ma VAT niekwalifikowalny a kwota VAT jest różna od 0 - wiersz " + pozycja.LP_FOR_FORM;
                                            warnings.Add(new CError("labelErr", blad, "ZESTAWIENIE DOKUMENTÓW: " + blad, typeFinanseForm));
                                        }
                        }
                    }
                }
            }
            #region Daty w zestawieniu
            //sprawdzenie zakresu dat 11.3
            //Wyliczenie najpóźniejszej daty wystawienia i najwcześniejszej daty zapłaty
            DateTime data_doc = new DateTime(2100, 1, 1);
            // The issue-date search starts from a far-future value and the payment-date search
            // from a far-past one, so the first real date always replaces each.
            DateTime data_zap = new DateTime(1900, 1, 1);
            // -1 means no row was found. It stays -1 only while the date keeps its start value,
            // which cannot pass the comparisons below, so the index lookups there never see -1.
            int numer_doc = -1;
            int numer_zap = -1;

            //nie sprawdzamy jesli jest sprawozdanie
            if (!OProjekt.FLAGA_SPRAWOZDANIE)
            {
                // This date-range pass runs in any mode except report mode, including the first
                // application and with FLAGA_ZESTAWIENIE off.
                foreach (CPozycjaPostepFinansowy pozycja in PostepFinansowyPoPriorytecie)
                {
                    // Only document rows take part; the search keeps the earliest issue date and
                    // the latest payment date.
                    if (pozycja.FLAGA_DOKUMENT)
                    {
                        // A null issue date compares as false, so the cast below only runs on a
                        // date that is present.
                        if (pozycja.DOKUMENT_DATA_WYSTAWIENIA < data_doc)
                        {
                            data_doc = (DateTime)pozycja.DOKUMENT_DATA_WYSTAWIENIA;
                            numer_doc = this.PostepFinansowyPoPriorytecie.IndexOf(pozycja) + 1;
                        }

                        // Each payment entry counts either its single date or both ends of its
                        // range.
                        foreach (CDataPozycja data_poz in pozycja.DataZaplaty)
                        {
                            // A single date takes precedence; range ends are read only when DATA
                            // is null.
                            if (data_poz.DATA != null)
                            {
                                if (data_poz.DATA > data_zap)
                                {
                                    data_zap = (DateTime)data_poz.DATA;
                                    numer_zap = this.PostepFinansowyPoPriorytecie.IndexOf(pozycja) + 1;
                                }
                            }
                            else
                            {
                                // Lifted comparisons are false for null range ends, so a missing
                                // end is ignored.
                                if (data_poz.DATA_OD > data_zap)
                                {
                                    data_zap = (DateTime)data_poz.DATA_OD;
                                    numer_zap = this.PostepFinansowyPoPriorytecie.IndexOf(pozycja) + 1;
                                }
                                if (data_poz.DATA_DO > data_zap)
                                {
                                    data_zap = (DateTime)data_poz.DATA_DO;
                                    numer_zap = this.PostepFinansowyPoPriorytecie.IndexOf(pozycja) + 1;
                                }
                            }
                        }
                    }
                }
                // The message names the row through LP_FOR_FORM of the row found; a null OD date
                // makes the comparison false and skips the warning.
                if (data_doc < OProjekt.PROJEKT_WNIOSEK_DATA_OD)
                {
                    blad = "Najwcześniejsza data wystawienia dokumentu wcześniejsza niż data 'OD' wniosku o płatność - wiersz " + PostepFinansowyPoPriorytecie[numer_doc - 1].LP_FOR_FORM.ToString();
                    warnings.Add(new CError("labelErr", blad, "ZESTAWIENIE DOKUMENTÓW: " + blad, typeFinanseForm));
                }

                // The latest payment date after the DO date gives a warning; a null DO date skips
                // it.
                if (data_zap > OProjekt.PROJEKT_WNIOSEK_DATA_DO)
                {
                    blad = "Najpoźniejsza data zapłaty za dokument późniejsza niż data 'DO' wniosku o płatność - wiersz " + PostepFinansowyPoPriorytecie[numer_zap - 1].LP_FOR_FORM.ToString();
                    warnings.Add(new CError("labelErr", blad, "ZESTAWIENIE DOKUMENTÓW: " + blad, typeFinanseForm));
                }
            }
            #endregion 
            #endregion
        }

        /// <summary>
        /// Sprawdza beneficjenta
        /// </summary>
        /// <param name="lista"></param>
        private void SprawdzBeneficjenta(ref List<CError> lista, System.Type typeBeneficjentForm)
        {



            // All beneficiary problems go to the error list. OBeneficjent, its bank and both
            // contact persons are dereferenced without null checks, which Inicjuj guarantees for
            // new applications.
            if (OOswiadczenie.PRZECHOWYWANIE == "")
            {
                lista.Add(new CError("textBoxPrzechywowanie", "Brak miejsca przechowywania dokumentracji ", "OŚWIADCZENIE BENEFICJENTA: Brak miejsca przechowywania dokumentracji ", typeBeneficjentForm));
            }
            //emial beneficjenta
            //blad danych nr. 8    
            if (!OMUtils.Utils.CheckEmail(OBeneficjent.BENEFICJENT_EMAIL))
            {
                // The email format is judged by OMUtils.Utils.CheckEmail; the CError is filled
                // field by field instead of through the constructor.
                CError blad = new CError();
                blad.ControlName = "textBoxEmail";
                blad.ErrorDescriptionForCTRL = "błędny format adresu email";
                blad.ErrorDecription = "BENEFICJENT: Błędny adres email beneficjenta";
                blad.TypeForm = typeBeneficjentForm;
                lista.Add(blad);
            }
            //Blad danych 20.3
            if (OBeneficjent.OOsobaPostepFinansowy.OSOBA_IMIE_NAZWISKO == "")
            {

                // Both contact persons (financial progress and realization) need a name, a phone
                // and an email, checked separately for each.
                CError blad = new CError();
                blad.ControlName = "beneficjentOsobaPostepFinansowy";
                blad.ErrorDescriptionForCTRL = "Brak imienia i nazwiska";
                blad.ErrorDecription = "OSOBA ODPOWIEDZIALNA ZA POSTEP FINANSOWY : Brak imienia i nazwiska ";
                blad.TypeForm = typeBeneficjentForm;
                lista.Add(blad);
            }

            //Blad danych 20.3
            if (OBeneficjent.OOsobaPrzebiegRealizacji.OSOBA_IMIE_NAZWISKO == "")

            {
                CError blad = new CError();
                blad.ControlName = "beneficjentOsobaRealizacja";
                blad.ErrorDescriptionForCTRL = "Brak imienia i nazwiska";
                blad.ErrorDecription = "OSOBA ODPOWIEDZIALNA ZA PRZEBIEG REALIZACJI : Brak imienia i nazwiska ";
                blad.TypeForm = typeBeneficjentForm;
                lista.Add(blad);
            }


            //Blad danych 23.4
            if (OBeneficjent.OOsobaPostepFinansowy.OSOBA_TELEFON == "")
            {
                CError blad = new CError();
                blad.ControlName = "beneficjentOsobaPostepFinansowyTel";
                blad.ErrorDescriptionForCTRL = "Brak telefonu";
                blad.ErrorDecription = "OSOBA ODPOWIEDZIALNA ZA POSTEP FINANSOWY : Brak telefonu ";
                blad.TypeForm = typeBeneficjentForm;
                lista.Add(blad);
            }

            //Blad danych 23.4
            if (OBeneficjent.OOsobaPrzebiegRealizacji.OSOBA_TELEFON == "")
            {
                CError blad = new CError();
                blad.ControlName = "beneficjentOsobaRealizacjaTel";
                blad.ErrorDescriptionForCTRL = "Brak telefonu";
                blad.ErrorDecription = "OSOBA ODPOWIEDZIALNA ZA PRZEBIEG REALIZACJI : Brak telefonu ";
                blad.TypeForm = typeBeneficjentForm;
                lista.Add(blad);
            }


            //Blad danych 23.5
            if (OBeneficjent.OOsobaPostepFinansowy.OSOBA_EMAIL == "")
            {
                CError blad = new CError();
                blad.ControlName = "beneficjentOsobaPostepFinansowyEmail";
                blad.ErrorDescriptionForCTRL = "Brak e-maila";
                blad.ErrorDecription = "OSOBA ODPOWIEDZIALNA ZA POSTEP FINANSOWY : Brak e-maila ";
                blad.TypeForm = typeBeneficjentForm;
                lista.Add(blad);
            }

            //Blad danych 23.5
            if (OBeneficjent.OOsobaPrzebiegRealizacji.OSOBA_EMAIL == "")
            {
                CError blad = new CError();
                blad.ControlName = "beneficjentOsobaRealizacjaEmail";
                blad.ErrorDescriptionForCTRL = "Brak e-maila";
                blad.ErrorDecription = "OSOBA ODPOWIEDZIALNA ZA PRZEBIEG REALIZACJI : Brak e-maila ";
                blad.TypeForm = typeBeneficjentForm;
                lista.Add(blad);
            }

            //Blad danych 23.5
            if (!OMUtils.Utils.CheckEmail(OBeneficjent.OOsobaPostepFinansowy.OSOBA_EMAIL))
            {
                // Format checks on the contact emails are separate from the empty checks above, so
                // one field can yield more than one message.
                CError blad = new CError();
                blad.ControlName = "beneficjentOsobaPostepFinansowyEmail";
                blad.ErrorDescriptionForCTRL = "błędny format adresu email";
                blad.ErrorDecription = "BENEFICJENT: Błędny adres email osoby do kontaktu";
                blad.TypeForm = typeBeneficjentForm;
                lista.Add(blad);
            }

            //Blad danych 23.5
            if (!OMUtils.Utils.CheckEmail(OBeneficjent.OOsobaPrzebiegRealizacji.OSOBA_EMAIL))
            {
                CError blad = new CError();
                blad.ControlName = "beneficjentOsobaRealizacjaEmail";
                blad.ErrorDescriptionForCTRL = "błędny format adresu email";
                blad.ErrorDecription = "BENEFICJENT: Błędny adres email osoby do kontaktu";
                blad.TypeForm = typeBeneficjentForm;
                lista.Add(blad);
            }

            //Blad danych 20.8
            if (!OMUtils.Utils.CheckNRB(OBeneficjent.OBank.BANK_RACHUNEK))
            {
                // The account number is checked by OMUtils.Utils.CheckNRB, independently of the
                // blank check further down.
                CError blad = new CError();
                blad.ControlName = "editBeneficjentRachunek";
                blad.ErrorDescriptionForCTRL = "błędny numer rachunku bankowego (NRB)";
                blad.ErrorDecription = "BENEFICJENT: błędny numer rachunku bankowego (NRB)";
                blad.TypeForm = typeBeneficjentForm;
                lista.Add(blad);
            }


            //Blad danych 20.9
            if (!OMUtils.Utils.CheckTelephone(OBeneficjent.BENEFICJENT_FAKS))
            {
                // Phone and fax numbers of the beneficiary and both contacts are checked with
                // OMUtils.Utils.CheckTelephone; each failure adds its own error.
                lista.Add(new CError("textBoxBeneficjentFaks", "Błędny numer faksu", "BENEFICJENT: Błędny numer faksu", typeBeneficjentForm));
            }

            //Blad danych 20.9
            if (!OMUtils.Utils.CheckTelephone(OBeneficjent.BENEFICJENT_TELEFON))
            {
                lista.Add(new CError("textBoxBeneficjentTel", "Błędny numer telefonu", "BENEFICJENT: Błędny numer telefonu", typeBeneficjentForm));
            }

            //Blad danych 23.9
            if (!OMUtils.Utils.CheckTelephone(OBeneficjent.OOsobaPostepFinansowy.OSOBA_TELEFON))
            {
                lista.Add(new CError("beneficjentOsobaPostepFinansowyTel", "Błędny numer telefonu", "BENEFICJENT: Błędny numer telefonu", typeBeneficjentForm));
            }

            //Blad danych 23.9
            if (!OMUtils.Utils.CheckTelephone(OBeneficjent.OOsobaPostepFinansowy.OSOBA_FAKS))
            {
                lista.Add(new CError("beneficjentOsobaPostepFinansowyFaks", "Błędny numer faksu", "BENEFICJENT: Błędny numer faksu", typeBeneficjentForm));
            }

            //Blad danych 23.9
            if (!OMUtils.Utils.CheckTelephone(OBeneficjent.OOsobaPrzebiegRealizacji.OSOBA_FAKS))
            {
                lista.Add(new CError("beneficjentOsobaRealizacjaFaks", "Błędny numer faksu", "BENEFICJENT: Błędny numer faksu", typeBeneficjentForm));
            }

            //Blad danych 20.3
            if (!OMUtils.Utils.CheckTelephone(OBeneficjent.OOsobaPrzebiegRealizacji.OSOBA_TELEFON))
            {
                lista.Add(new CError("beneficjentOsobaRealizacjaTel", "Błędny numer telefonu", "BENEFICJENT: Błędny numer telefonu", typeBeneficjentForm));
            }

            //Blad danych 20.10
            if (OBeneficjent.OBank.BANK_NAZWA == "")
            {
                // An empty bank name is an error.
                CError blad = new CError();
                blad.ControlName = "editBeneficjentRachunekBank";
                blad.ErrorDescriptionForCTRL = "Brak nazwy banku";
                blad.ErrorDecription = "BENEFICJENT - BANK : Brak nazwy banku ";
                blad.TypeForm = typeBeneficjentForm;
                lista.Add(blad);
            }

            //Blad danych 20.11
            if (OBeneficjent.OBank.BANK_RACHUNEK == ""
                ||
                OBeneficjent.OBank.BANK_RACHUNEK.Replace(" ", "") == "")
            {
                // The account counts as missing when it is "" or only spaces and the alternative
                // account field is also empty.
                if (OBeneficjent.OBank.BANK_RACHUNEK_INNY == "")
                {
                    CError blad = new CError();
                    blad.ControlName = "label12";
                    blad.ErrorDescriptionForCTRL = "Brak numeru rachunku";
                    blad.ErrorDecription = "BENEFICJENT - BANK : Brak numeru rachunku ";
                    blad.TypeForm = typeBeneficjentForm;
                    lista.Add(blad);
                }
            }
        }


        /// <summary>
        /// Sprawdza parametry projektu
        /// </summary>
        /// <param name="lista"></param>

        private void SprawdzProjekt(ref List<CError> lista, ref List<CError> ostrzezenia, System.Type typeProjektForm, System.Type typeFinanseForm)
        {

            //Blad danych 6.1
            if (OProjekt.PROJEKT_WNIOSEK_DATA_OD == null || OProjekt.PROJEKT_WNIOSEK_DATA_DO == null)
            {
                // Missing OD or DO dates are an error unless this is the first advance-payment
                // application.
                if (!OProjekt.FLAGA_PIERWSZY_WNIOSEK)
                {
                    string blad = "brak daty w zakładce 'Wniosek za okres'- pole jest wymagane jeśli nie jest to wniosek o pierwszą płatność zaliczkową";


                    CError localBlad = new CError();
                    localBlad.ControlName = "nullableDateTimePickerDO";
                    localBlad.ErrorDescriptionForCTRL = blad;
                    localBlad.ErrorDecription = "PROJEKT: " + blad;
                    localBlad.TypeForm = typeProjektForm;
                    lista.Add(localBlad);
                }
            }
            //Blad danych 6.1
            if (OProjekt.PROJEKT_WNIOSEK_DATA_OD > OProjekt.PROJEKT_WNIOSEK_DATA_DO)
            {
                // OD after DO is an error; the lifted comparison is false when either date is
                // null, so missing dates are reported only above.
                CError blad = new CError();
                blad.ControlName = "nullableDateTimePickerDO";
                blad.ErrorDescriptionForCTRL = "data OD poźniejsza niż data DO";
                blad.ErrorDecription = "PROJEKT: błędne daty w zakładce 'Wniosek za okres' ";
                blad.TypeForm = typeProjektForm;
                lista.Add(blad);
            }
            //Blad danych 1.1 numeru umowy
            if (!SprawdzNumer(OProjekt.PROJEKT_NUMER_UMOWY))
            {
                // SprawdzNumer accepts only 30-character values with no underscore.
                lista.Add(new CError("maskedTextBoxNUM_NR", "Błędny numer umowy ", "PROJEKT: Błędny numer umowy ", typeProjektForm));
            }

            //Blad danych 1.2 numeru projektu
            if (!SprawdzNumerProj(OProjekt.PROJEKT_NUMER))
            {
                // SprawdzNumerProj accepts only 27-character values with no underscore.
                lista.Add(new CError("maskedTextBox2", "Błędny numer projektu ", "PROJEKT: Błędny numer projektu ", typeProjektForm));
            }

            //Blad danych 2
            if (OProjekt.PROJEKT_PRIORYTET == "")
            {
                // Priority, action and payment type are each required; the subaction is required
                // only if the chosen action has subactions.
                lista.Add(new CError("comboBoxPrior", "Nie wybrano priorytetu", "PROJEKT: Nie wybrano priorytetu", typeProjektForm));
            }

            //Blad danych 3
            if (OProjekt.PROJEKT_DZIALANIE == "")
            {
                lista.Add(new CError("comboBoxDzialanie", "Nie wybrano działania", "PROJEKT: Nie wybrano działania", typeProjektForm));
            }

            //Blad danych 3
            if (OProjekt.PROJEKT_PODDZIALANIE == "" && OProjekt.PROJEKT_PODDZIALANIE_CHILD_COUNT > 0)
            {
                lista.Add(new CError("comboBoxPoddzialanie", "Nie wybrano poddziałania", "PROJEKT: Nie wybrano poddziałania", typeProjektForm));
            }

            //Blad danych 4
            if (OProjekt.PROJEKT_PLATNOSC == "")
            {
                lista.Add(new CError("comboBoxPlat", "Nie wybrano płatności", "PROJEKT: Nie wybrano płatności", typeProjektForm));
            }


            //Blad danych 5
            if (OProjekt.PROJEKT_NAZWA == "")
            {
                // An empty project name is an error.
                lista.Add(new CError("textBoxNazwaProjektu", "Brak nazwy projektu", "PROJEKT: Brak nazwy projektu", typeProjektForm));
            }


            //Blad danych 9
            decimal kwota = OProjekt.KWOTA_KWALI;

            //Blad danych 9
            if (!OProjekt.FLAGA_PIERWSZY_WNIOSEK || kwota != 0)
            {
                // Checked unless this is a first application with a zero amount; the stored
                // qualifying total of the active table 11 must match field 9 exactly.
                decimal sumaz17 = Convert.ToDecimal(PostepFinansowyDajPodsumowanie(PostepFinansowyPoPriorytecie).KWOTA_KWAL);
                if (kwota != sumaz17)
                {
                    lista.Add(new CError("numericUpDownKwota", "Kwota wydatków kwalifikowalnych objętych wnioskiem nie jest zgodna z odpowienią kwotą w tabeli 11", "PROJEKT: Kwota wydatków kwalifikowalnych objętych wnioskiem nie jest zgodna z odpowienią kwotą w tabeli 11", typeProjektForm));
                }

                //Blad danych 9
                if (!OProjekt.FLAGA_SPRAWOZDANIE && kwota == 0)
                {
                    // Outside report mode a zero field 9 is also an error.
                    lista.Add(new CError("numericUpDownKwota", "Kwota wydatków kwalifikowalnych objętych wnioskiem jest zerowa", "PROJEKT: Kwota wydatków kwalifikowalnych objętych wnioskiem jest zerowa", typeProjektForm));
                }

            }
            //Blad danych 10
            if (!OProjekt.FLAGA_PIERWSZY_WNIOSEK)
            {
                // A requested amount above field 9 is only a warning, and not checked for the
                // first application.
                decimal wnioskowana = OProjekt.KWOTA_WNIOSKOWANA;
                if (wnioskowana > kwota)
                {
                    string blad = "Kwota wnioskowana jest większa niż kwota w polu 9 - sprawdź, czy kwota jest prawidłowa";
                    ostrzezenia.Add(new CError("numericUpDownKwotaWnioskowana", blad, "PROJEKT: " + blad, typeProjektForm));
                }
            }

            // The first-application flag requires the advance payment type.
            if (OProjekt.FLAGA_PIERWSZY_WNIOSEK && OProjekt.PROJEKT_PLATNOSC != CProjekt.PLATNOSC_ZALICZKOWA)
            {
                lista.Add(new CError("checkBoxPierwszy", "Ustawiono flagę pierwszego wniosku o płatność zaliczkową a wybrano rodzaj płatnosci inny niż zaliczkowa", "PROJEKT: Ustawiono flagę pierwszego wniosku o płatność zaliczkową a wybrano rodzaj płatnosci inny niż zaliczkowa", typeProjektForm));
            }
            // For the first application the requested amount must not be zero.
            if (OProjekt.FLAGA_PIERWSZY_WNIOSEK)
            {
                decimal wnioskowana_kwota = OProjekt.KWOTA_WNIOSKOWANA;
                if (wnioskowana_kwota == 0)
                {
                    string blad = "Nie wypełniono pola 'Wnioskowana kwota' (pole 10) - dla pierwszej płatnosci zaliczkowej musi byc uzupełnione";
                    lista.Add(new CError("numericUpDownKwotaWnioskowana", blad, "PROJEKT: " + blad, typeProjektForm));
                }
            }

            // Documents in table 11 are not allowed in report mode or for the first application;
            // each case gives its own error.
            if (OProjekt.FLAGA_SPRAWOZDANIE && ZestawienieDokumentow_Dokumenty_Policz() > 0)
            {
                string blad = "Wprowadzono dokumenty do zestawiania mimo uzupełniania wniosku w trybie 'sprawozdanie'";
                lista.Add(new CError("radioButtonSPR", blad, "ZESTAWIENIE DOKUMENTÓW: " + blad, typeProjektForm));
            }

            if (OProjekt.FLAGA_PIERWSZY_WNIOSEK && ZestawienieDokumentow_Dokumenty_Policz() > 0)
            {
                string blad = "Wprowadzono dokumenty do zestawiania mimo uzupełniania wniosku w trybie pierwszego wniosku o płatność zaliczkową";
                lista.Add(new CError("checkBoxPierwszy", blad, "ZESTAWIENIE DOKUMENTÓW: " + blad, typeProjektForm));

            }

            // In normal mode the statement is either kept in the table (then at least one document
            // row is required) or in an external file.
            if ((!OProjekt.FLAGA_PIERWSZY_WNIOSEK) && (!OProjekt.FLAGA_SPRAWOZDANIE))
            {

                if (ZestawienieDokumentow_Dokumenty_Policz() == 0 && this.FLAGA_ZESTAWIENIE)
                {
                    string blad = "Nie uzupełniono tabeli 11";
                    lista.Add(new CError("labelErr", blad, "ZESTAWIENIE DOKUMENTÓW: " + blad, typeFinanseForm));
                }

                // With the table flag off and no file path, only a warning is added.
                if ((FLAGA_ZESTAWIENIE == false) && (ZESTAWIENIE_DOKUMENTOW_PLIK == ""))
                {
                    string blad = "Nie wskazano pliku z zestawieniem dokumentów mimo zaznaczenia flagi 'Zestawienie dokumentów'";
                    ostrzezenia.Add(new CError("checkBox1", blad, "ZESTAWIENIE DOKUMENTÓW: " + blad, typeFinanseForm));
                }
            }
        }

        #region Sprawdzanie danych ogolnych

        /// <summary>
        /// Length and underscore tests only; for example, a 30-character value with no underscore
        /// passes whatever its characters.
        /// </summary>
        private static bool SprawdzNumer(string p)
        {
            if (p.Length != 30) return false;
            if (p.Contains("_")) return false;
            return true;
        }

        /// <summary>
        /// Same test as SprawdzNumer with a length of 27.
        /// </summary>
        private static bool SprawdzNumerProj(string p)
        {
            if (p.Length != 27) return false;
            if (p.Contains("_")) return false;
            return true;
        }
        #endregion

        internal string DajLpdlaDokumentu(CPozycjaPostepFinansowy cPozycjaPostepFinansowy)
        {
            // Gives the 1-based number of a document among document rows only: a document preceded
            // by three documents gets "4", wherever the task rows sit.
            int licznik = 1;
            foreach (CPozycjaPostepFinansowy element in PostepFinansowyPoPriorytecie)
            {
                // The counter goes up only after passing a document, so the match returns the
                // number before this row is counted.
                if (element == cPozycjaPostepFinansowy) return licznik.ToString();
                if (element.FLAGA_DOKUMENT) licznik++;
            }
            // A row that is not in the active list gets the number after the last document.
            return licznik.ToString();
        }

        /// <summary>
        /// Settlement rows, identified by flags; InicjujRozliczenie fills them for new
        /// applications.
        /// </summary>
        private List<CInstytucjeRozliczenie> m_listRozliczenieKwotyWkladu;

        /// <summary>
        /// Pozycje obslugiwane w interfejsie uzytkownika.
        /// </summary>
        [XmlIgnore]
        public List<CInstytucjeRozliczenie> RozliczenieKwotyWkladu
        {
            // Lazily created so readers never get null.
            get
            {
                if (m_listRozliczenieKwotyWkladu == null) { m_listRozliczenieKwotyWkladu = new List<CInstytucjeRozliczenie>(); }
                return m_listRozliczenieKwotyWkladu;
            }
            set
            {
                m_listRozliczenieKwotyWkladu = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("ROZLICZENIE")]
        public CInstytucjeRozliczenie[] RozliczenieKwotyWkladuPozycje2XML
        {
            get
            {
                // Copy for the serializer.
                CInstytucjeRozliczenie[] tablica = new CInstytucjeRozliczenie[this.RozliczenieKwotyWkladu.Count];
                this.RozliczenieKwotyWkladu.CopyTo(tablica);
                return tablica;

            }
            set
            {
                // Replaces the rows from XML and links each with PARENT; null keeps the current
                // rows.
                if (value == null) { return; }
                CInstytucjeRozliczenie[] tablica = value;
                this.RozliczenieKwotyWkladu.Clear();
                foreach (CInstytucjeRozliczenie item in tablica)
                {
                    item.PARENT = this;
                    this.RozliczenieKwotyWkladu.Add(item);
                }
            }
        }

        /// <summary>
        /// Inicjuje pozycje rozliczenia kwoty wkladu.
        /// </summary>
        private void InicjujRozliczenie()
        {

            // Appends three fixed rows flagged FLAGA_1, FLAGA_2 and FLAGA_4, with OPIS and LP from
            // CInstytucjeRozliczenie constants.
            CInstytucjeRozliczenie pozycja = new CInstytucjeRozliczenie();
            pozycja.FLAGA_1 = true;
            pozycja.OPIS = CInstytucjeRozliczenie.OPIS_1;
            pozycja.LP = CInstytucjeRozliczenie.LP_1;
            pozycja.PARENT = this;
            RozliczenieKwotyWkladu.Add(pozycja);

            pozycja = new CInstytucjeRozliczenie();
            pozycja.FLAGA_2 = true;
            pozycja.OPIS = CInstytucjeRozliczenie.OPIS_2;
            pozycja.LP = CInstytucjeRozliczenie.LP_2;
            pozycja.PARENT = this;
            RozliczenieKwotyWkladu.Add(pozycja);

            pozycja = new CInstytucjeRozliczenie();
            pozycja.FLAGA_4 = true;
            pozycja.OPIS = CInstytucjeRozliczenie.OPIS_4;
            pozycja.LP = CInstytucjeRozliczenie.LP_4;
            pozycja.PARENT = this;
            RozliczenieKwotyWkladu.Add(pozycja);
        }

        [XmlIgnore]
        public bool PLATNOSC_KONCOWA
        {
            // Both this and the XML twin share m_bPlatnoscKoncowa; an unset value reads and
            // serializes as false.
            get { return m_bPlatnoscKoncowa.GetValueOrDefault(); }
            set { this.m_bPlatnoscKoncowa = value; }
        }

        [XmlAttribute("PLATNOSC_KONCOWA")]
        public bool PLATNOSC_KONCOWA_2_XML
        {
            get { return m_bPlatnoscKoncowa.GetValueOrDefault(); }
            set { this.m_bPlatnoscKoncowa = value; }
        }

        [XmlIgnore]
        public string INSTYTUCJE_INSTYTUCJA
        {
            // Typed and XML properties share m_strInstytucja, so either one changes both.
            get { return m_strInstytucja; }
            set { this.m_strInstytucja = value; }
        }

        [XmlAttribute("INSTYTUCJE_INSTYTUCJA")]
        public string INSTYTUCJE_INSTYTUCJA_2_XML
        {
            get { return m_strInstytucja; }
            set { this.m_strInstytucja = value; }
        }

        [XmlIgnore]
        public DateTime? INSTYTUCJE_DATA_WPLYWU
        {
            get { return m_dtInstytucjeDataWplywu; }
            set { this.m_dtInstytucjeDataWplywu = value; }
        }

        [XmlAttribute("INSTYTUCJE_DATA_WPLYWU")]
        public string INSTYTUCJE_DATA_WPLYWU_2_XML
        {
            // CConvert turns the nullable date into the attribute text and back.
            get { return CConvert.NullableDateToString(m_dtInstytucjeDataWplywu); }
            set { m_dtInstytucjeDataWplywu = CConvert.StringToNullableDate(value); }
        }

        [XmlIgnore]
        public DateTime? INSTYTUCJE_DATA_WYPLATY_SRODKOW
        {
            get { return m_dtInstytucjeDataWyplatySrodkow; }
            set { m_dtInstytucjeDataWyplatySrodkow = value; }
        }

        [XmlAttribute("INSTYTUCJE_DATA_WYPLATY_SRODKOW")]
        public string INSTYTUCJE_DATA_WYPLATY_SRODKOW_2_XML
        {
            // Same nullable-date conversion for the payout date.
            get { return CConvert.NullableDateToString(m_dtInstytucjeDataWyplatySrodkow); }
            set { m_dtInstytucjeDataWyplatySrodkow = CConvert.StringToNullableDate(value); }
        }


        [XmlAttribute("INSTYTUCJE_PODPIS")]
        public string INSTYTUCJE_PODPIS
        {
            // Stored directly as an XML attribute.
            get { return m_strInstytucjePodpis; }
            set { m_strInstytucjePodpis = value; }
        }

        [XmlIgnore]
        public string INSTYTUCJE_NUMER_WNIOSKU_IDWP
        {
            get 
            {
                // Derived, not stored: the project's contract number with every "UDA-" replaced by
                // "WNP-", so "UDA-X" becomes "WNP-X". A null project or number throws
                // NullReferenceException.
                return this.OProjekt.PROJEKT_NUMER_UMOWY_IDWP.Replace("UDA-", "WNP-");
            }
        }

        [XmlAttribute("INSTYTUCJE_NUMER_WNIOSKU")]
        public string INSTYTUCJE_NUMER_WNIOSKU
        {
            get
            {
                // Rebuilt on every read from the derived prefix and the four stored parts, e.g.
                // parts "R", "K", "Y", "01" give "WNP-X-R-K/Y-01".
                string numer = String.Format(FORMAT_NUMER_UMOWY,
                    INSTYTUCJE_NUMER_WNIOSKU_IDWP,
                    this.m_strInstytucjeNumerWnioskuREG,
                    this.m_strInstytucjeNumerWnioskuNRK,
                    this.m_strInstytucjeNumerWnioskuROK,
                    this.m_strInstytucjeNumerWnioskuNR);
                return numer;
            }
            // Stores into m_strInstytucjeNumerWniosku, which the getter does not read, so loading
            // this attribute leaves the returned number unchanged.
            set { m_strInstytucjeNumerWniosku = value; }
        }

        [XmlAttribute("INSTYTUCJE_NUMER_WNIOSKU_REG")]
        public string INSTYTUCJE_NUMER_WNIOSKU_REG
        {
            // Each number part is an XML attribute of its own and is read back by the getter
            // above.
            get { return m_strInstytucjeNumerWnioskuREG; }
            set { m_strInstytucjeNumerWnioskuREG = value; }
        }

        [XmlAttribute("INSTYTUCJE_NUMER_WNIOSKU_NRK")]
        public string INSTYTUCJE_NUMER_WNIOSKU_NRK
        {
            get { return m_strInstytucjeNumerWnioskuNRK; }
            set { m_strInstytucjeNumerWnioskuNRK = value; }
        }
        [XmlAttribute("INSTYTUCJE_NUMER_WNIOSKU_ROK")]
        public string INSTYTUCJE_NUMER_WNIOSKU_ROK
        {
            get { return m_strInstytucjeNumerWnioskuROK; }
            set { m_strInstytucjeNumerWnioskuROK = value; }
        }

        [XmlAttribute("INSTYTUCJE_NUMER_WNIOSKU_NR")]
        public string INSTYTUCJE_NUMER_WNIOSKU_NR
        {
            get { return m_strInstytucjeNumerWnioskuNR; }
            set { m_strInstytucjeNumerWnioskuNR = value; }
        }

        [XmlIgnore]
        public decimal INSTYTUCJE_KWOTA_KWALI_WNIOSEK
        {
            get { return m_dInstytucjaKwotaWydatkowKwalWniosek; }
            set
            {
                // Negative values throw a plain Exception and leave the old value; the XML twin
                // writes the field without this check.
                if (value < 0)
                {
                    throw (new Exception("Wartość musi być dodatnia"));
                }

                m_dInstytucjaKwotaWydatkowKwalWniosek = value;
            }
        }

        [XmlAttribute("INSTYTUCJE_KWOTA_KWALI_WNIOSEK")]
        public string INSTYTUCJE_KWOTA_KWALI_WNIOSEK_2_XML
        {
            // CConvert handles the decimal text in both directions.
            get { return CConvert.DecimalToString(m_dInstytucjaKwotaWydatkowKwalWniosek); }
            set { m_dInstytucjaKwotaWydatkowKwalWniosek = CConvert.StringToDecimal(value); }
        }

        [XmlIgnore]
        public decimal INSTYTUCJE_KWOTA_KWALI_WNIOSEK_PP
        {
            get { return m_dInstytucjaKwotaWydatkowKwalWniosekPP; }
            set
            {
                // Same non-negative rule as the other typed amounts.
                if (value < 0)
                {
                    throw (new Exception("Wartość musi być dodatnia"));
                }

                m_dInstytucjaKwotaWydatkowKwalWniosekPP = value;
            }
        }

        [XmlAttribute("INSTYTUCJE_KWOTA_KWALI_WNIOSEK_PP")]
        public string INSTYTUCJE_KWOTA_KWALI_WNIOSEK_PP_2_XML
        {
            get { return CConvert.DecimalToString(m_dInstytucjaKwotaWydatkowKwalWniosekPP); }
            set { m_dInstytucjaKwotaWydatkowKwalWniosekPP = CConvert.StringToDecimal(value); }
        }


        [XmlIgnore]
        public decimal INSTYTUCJE_KWOTA_WYDATKOW_UE
        {
            get { return m_dInstytucjaKwotaWydatkowWkladUE; }
            set
            {
                // Rejects negatives; zero is allowed.
                if (value < 0)
                {
                    throw (new Exception("Wartość musi być dodatnia"));
                }

                m_dInstytucjaKwotaWydatkowWkladUE = value;
            }
        }

        [XmlAttribute("INSTYTUCJE_KWOTA_WYDATKOW_UE")]
        public string INSTYTUCJE_KWOTA_WYDATKOW_UE_2_XML
        {
            get { return CConvert.DecimalToString(m_dInstytucjaKwotaWydatkowWkladUE); }
            set { m_dInstytucjaKwotaWydatkowWkladUE = CConvert.StringToDecimal(value); }
        }

        [XmlIgnore]
        public decimal INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE
        {
            get { return m_dInstytucjaKwotaWydatkowDofinansowanie; }
            set
            {
                // Rejects negatives. This amount is used in three SprawdzInstytucje comparisons
                // against funding rows.
                if (value < 0)
                {
                    throw (new Exception("Wartość musi być dodatnia"));
                }

                m_dInstytucjaKwotaWydatkowDofinansowanie = value;
            }
        }

        [XmlAttribute("INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE")]
        public string INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE_2_XML
        {
            get { return CConvert.DecimalToString(m_dInstytucjaKwotaWydatkowDofinansowanie); }
            set { m_dInstytucjaKwotaWydatkowDofinansowanie = CConvert.StringToDecimal(value); }
        }

        [XmlIgnore]
        public decimal INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE_UE
        {
            get { return m_dInstytucjaKwotaWydatkowDofinansowanieUE; }
            set
            {
                // Rejects negatives before storing or mirroring anything.
                if (value < 0)
                {
                    throw (new Exception("Wartość musi być dodatnia"));
                }

                m_dInstytucjaKwotaWydatkowDofinansowanieUE = value;
                // Mirrors the value into the EFRR funding row, both amounts: setting 850 gives
                // that row 850 qualifying and 850 total. The funding rows must exist, or the
                // lookup returns null and this throws.
                CInstytucjeZrodlaSfinansowania pozycja = ZrodlaFinansowaniaDajWierszEFRR();
                pozycja.KWOTA_WYDATKOW_KWAL = value;
                pozycja.KWOTA_WYDATKOW_OGOLEM = value;
            }
        }

        [XmlAttribute("INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE_UE")]
        public string INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE_UE_2_XML
        {
            get { return CConvert.DecimalToString(m_dInstytucjaKwotaWydatkowDofinansowanieUE); }
            // Loading from XML writes only the field, so the EFRR row keeps the value it was
            // loaded with.
            set { m_dInstytucjaKwotaWydatkowDofinansowanieUE = CConvert.StringToDecimal(value); }
        }

        [XmlIgnore]
        public decimal INSTYTUCJE_KWOTA_PLATNOSC_ZALICZKOWA
        {
            // Advance, final and unsettled amounts take any value, negatives included.
            get { return m_dInstytucjePlatnoscZaliczkowa; }
            set { m_dInstytucjePlatnoscZaliczkowa = value; }
        }

        [XmlAttribute("INSTYTUCJE_KWOTA_PLATNOSC_ZALICZKOWA")]
        public string INSTYTUCJE_KWOTA_PLATNOSC_ZALICZKOWA_2_XML
        {
            get { return CConvert.DecimalToString(m_dInstytucjePlatnoscZaliczkowa); }
            set { m_dInstytucjePlatnoscZaliczkowa = CConvert.StringToDecimal(value); }
        }

        [XmlIgnore]
        public decimal INSTYTUCJE_KWOTA_PLATNOSC_KONCOWA
        {
            get { return m_dInstytucjePlatnoscKoncowa; }
            set { m_dInstytucjePlatnoscKoncowa = value; }
        }

        [XmlAttribute("INSTYTUCJE_KWOTA_PLATNOSC_KONCOWA")]
        public string INSTYTUCJE_KWOTA_PLATNOSC_KONCOWA_2_XML
        {
            get { return CConvert.DecimalToString(m_dInstytucjePlatnoscKoncowa); }
            set { m_dInstytucjePlatnoscKoncowa = CConvert.StringToDecimal(value); }
        }

        [XmlIgnore]
        public decimal INSTYTUCJE_KWOTA_NIEROZLICZONA_ZALICZKA
        {
            get { return m_dInstytucjeNierozliczonaZaliczka; }
            set { m_dInstytucjeNierozliczonaZaliczka = value; }
        }

        [XmlAttribute("INSTYTUCJE_KWOTA_NIEROZLICZONA_ZALICZKA")]
        public string INSTYTUCJE_KWOTA_NIEROZLICZONA_ZALICZKA_2_XML
        {
            get { return CConvert.DecimalToString(m_dInstytucjeNierozliczonaZaliczka); }
            set { m_dInstytucjeNierozliczonaZaliczka = CConvert.StringToDecimal(value); }
        }

        [XmlIgnore]
        public decimal INSTYTUCJE_KWOTA_OGOLNA
        {
            // Computed on each read: final 300 plus advance 200 gives 500; the unsettled advance
            // is not included.
            get { return m_dInstytucjePlatnoscKoncowa + m_dInstytucjePlatnoscZaliczkowa; }
        }

        [XmlAttribute("INSTYTUCJE_KWOTA_OGOLNA")]
        public string INSTYTUCJE_KWOTA_OGOLNA_2_XML
        {
            get { return CConvert.DecimalToString(INSTYTUCJE_KWOTA_OGOLNA); }
            // Writing stores into m_dInstytucjeOgolna, which the getter above ignores; the
            // attribute is always written from the computed sum.
            set { m_dInstytucjeOgolna = CConvert.StringToDecimal(value); }
        }

        /// <summary>
        /// A public field would otherwise be serialized as its own element; XmlIgnore leaves the
        /// INSTYTUCJE_ZESTAWIENIE property as the only XML form.
        /// </summary>
        [XmlIgnore]
        public CInstytucjeZestawienieDokumentow m_objInstytucjeZestawienie;

        [XmlElement("INSTYTUCJE_ZESTAWIENIE")]
        public CInstytucjeZestawienieDokumentow OInstytucjaZestawienie
        {
            get { return m_objInstytucjeZestawienie; }
            set { m_objInstytucjeZestawienie = value; }
        }

        [XmlAttribute("INSTYTUCJE_NIP")]
        public string INSTYTUCJE_NIP
        {
            get { return m_strInstytucjeNIP; }
            set { m_strInstytucjeNIP = value; }
        }

        [XmlIgnore]
        public DateTime? INSTYTUCJE_DATA_ZATW
        {
            get { return m_dtInstytucjeDataZatw; }
            set { m_dtInstytucjeDataZatw = value; }
        }

        [XmlAttribute("INSTYTUCJE_DATA_ZATW")]
        public string INSTYTUCJE_DATA_ZATW_2_XML
        {
            get { return CConvert.NullableDateToString(m_dtInstytucjeDataZatw); }
            set { m_dtInstytucjeDataZatw = CConvert.StringToNullableDate(value); }
        }

        [XmlIgnore]
        public decimal INSTYTUCJE_KWOTA_23A
        {
            get { return m_dInstytucje23A; }
            set { m_dInstytucje23A = value; }
        }

        [XmlAttribute("INSTYTUCJE_KWOTA_23A")]
        public string INSTYTUCJE_KWOTA_23A_2_XML
        {
            get { return CConvert.DecimalToString(m_dInstytucje23A); }
            set { m_dInstytucje23A = CConvert.StringToDecimal(value); }
        }

        /// <summary>
        /// Defaults to true, so new applications, and files without FLAGA_ZESTAWIENIE, keep the
        /// document statement in table 11.
        /// </summary>
        private bool m_bFlagaZestawienieDokumentow = true;

        #region mapowanie flagy zestawienia dokumentów
        [XmlElement("FLAGA_ZESTAWIENIE")]
        public bool FLAGA_ZESTAWIENIE
        {
            // When true, SprawdzZestawienieDokumentow and SprawdzProjekt check the table; when
            // false they expect ZESTAWIENIE_DOKUMENTOW_PLIK instead.
            get { return m_bFlagaZestawienieDokumentow; }
            set { m_bFlagaZestawienieDokumentow = value; }
        }

        [XmlIgnore]
        public bool NOT_FLAGA_ZESTAWIENIE
        {
            // Inverted view of the same field: setting this true clears FLAGA_ZESTAWIENIE.
            get { return !m_bFlagaZestawienieDokumentow; }
            set { m_bFlagaZestawienieDokumentow = !value; }
        }
        #endregion

        /// <summary>
        /// Generic document list, used when no action flag on OProjekt matches; the per-action
        /// lists below follow the same pattern.
        /// </summary>
        private List<CPozycjaPostepFinansowy> m_listPostepFinansowy;

        /// <summary>
        /// Pozycje obslugiwane w interfejsie uzytkownika.
        /// </summary>
        [XmlIgnore]
        public List<CPozycjaPostepFinansowy> PostepFinansowy
        {
            get
            {
                // Lazily created; InicjujPostepFinansowy adds its summary row.
                if (m_listPostepFinansowy == null) { m_listPostepFinansowy = new List<CPozycjaPostepFinansowy>(); }
                return m_listPostepFinansowy;
            }
            set
            {
                m_listPostepFinansowy = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("POSTEP_FINANSOWY")]
        public CPozycjaPostepFinansowy[] PostepFinansowyPozycje2XML
        {
            get
            {
                // Copy for the serializer; the last element is the summary row the totals rely on.
                CPozycjaPostepFinansowy[] tablica = new CPozycjaPostepFinansowy[this.PostepFinansowy.Count];
                this.PostepFinansowy.CopyTo(tablica);
                return tablica;

            }
            set
            {
                // Replaces the rows from XML in file order, so the summary row stays last if it
                // was last when saved.
                if (value == null) { return; }
                CPozycjaPostepFinansowy[] tablica = value;
                this.PostepFinansowy.Clear();
                foreach (CPozycjaPostepFinansowy item in tablica)
                {
                    item.PARENT = this;
                    this.PostepFinansowy.Add(item);
                }
            }
        }

        /// <summary>
        /// One list per action; every one is serialized, while only the one chosen by
        /// PostepFinansowyPoPriorytecie is checked and counted.
        /// </summary>
        private List<CPozycjaPostepFinansowy> m_listPostepFinansowy_4_1;

        /// <summary>
        /// Pozycje obslugiwane w interfejsie uzytkownika.
        /// </summary>
        [XmlIgnore]
        public List<CPozycjaPostepFinansowy> PostepFinansowy41
        {
            get
            {
                // Lazily created, as for the generic list.
                if (m_listPostepFinansowy_4_1 == null) { m_listPostepFinansowy_4_1 = new List<CPozycjaPostepFinansowy>(); }
                return m_listPostepFinansowy_4_1;
            }
            set
            {
                m_listPostepFinansowy_4_1 = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("POSTEP_FINANSOWY_41")]
        public CPozycjaPostepFinansowy[] PostepFinansowy41Pozycje2XML
        {
            get
            {
                CPozycjaPostepFinansowy[] tablica = new CPozycjaPostepFinansowy[this.PostepFinansowy41.Count];
                this.PostepFinansowy41.CopyTo(tablica);
                return tablica;

            }
            set
            {
                // Null keeps the current rows; otherwise the list is rebuilt and each row is
                // linked with PARENT.
                if (value == null) { return; }
                CPozycjaPostepFinansowy[] tablica = value;
                this.PostepFinansowy41.Clear();
                foreach (CPozycjaPostepFinansowy item in tablica)
                {
                    item.PARENT = this;
                    this.PostepFinansowy41.Add(item);
                }
            }
        }

        private List<CPozycjaPostepFinansowy> m_listPostepFinansowy_4_2;

        /// <summary>
        /// Pozycje obslugiwane w interfejsie uzytkownika.
        /// </summary>
        [XmlIgnore]
        public List<CPozycjaPostepFinansowy> PostepFinansowy42
        {
            get
            {
                // Lazily created list for action 42.
                if (m_listPostepFinansowy_4_2 == null) { m_listPostepFinansowy_4_2 = new List<CPozycjaPostepFinansowy>(); }
                return m_listPostepFinansowy_4_2;
            }
            set
            {
                m_listPostepFinansowy_4_2 = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("POSTEP_FINANSOWY_42")]
        public CPozycjaPostepFinansowy[] PostepFinansowy42Pozycje2XML
        {
            get
            {
                CPozycjaPostepFinansowy[] tablica = new CPozycjaPostepFinansowy[this.PostepFinansowy42.Count];
                this.PostepFinansowy42.CopyTo(tablica);
                return tablica;

            }
            set
            {
                // Rebuilds from XML with PARENT links.
                if (value == null) { return; }
                CPozycjaPostepFinansowy[] tablica = value;
                this.PostepFinansowy42.Clear();
                foreach (CPozycjaPostepFinansowy item in tablica)
                {
                    item.PARENT = this;
                    this.PostepFinansowy42.Add(item);
                }
            }
        }

        private List<CPozycjaPostepFinansowy> m_listPostepFinansowy_4_4;

        /// <summary>
        /// Pozycje obslugiwane w interfejsie uzytkownika.
        /// </summary>
        [XmlIgnore]
        public List<CPozycjaPostepFinansowy> PostepFinansowy44
        {
            get
            {
                // Lazily created list for action 44.
                if (m_listPostepFinansowy_4_4 == null) { m_listPostepFinansowy_4_4 = new List<CPozycjaPostepFinansowy>(); }
                return m_listPostepFinansowy_4_4;
            }
            set
            {
                m_listPostepFinansowy_4_4 = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("POSTEP_FINANSOWY_44")]
        public CPozycjaPostepFinansowy[] PostepFinansowy44Pozycje2XML
        {
            get
            {
                CPozycjaPostepFinansowy[] tablica = new CPozycjaPostepFinansowy[this.PostepFinansowy44.Count];
                this.PostepFinansowy44.CopyTo(tablica);
                return tablica;

            }
            set
            {
                // Rebuilds from XML with PARENT links.
                if (value == null) { return; }
                CPozycjaPostepFinansowy[] tablica = value;
                this.PostepFinansowy44.Clear();
                foreach (CPozycjaPostepFinansowy item in tablica)
                {
                    item.PARENT = this;
                    this.PostepFinansowy44.Add(item);
                }
            }
        }

        private List<CPozycjaPostepFinansowy> m_listPostepFinansowy_4_5;

        /// <summary>
        /// Pozycje obslugiwane w interfejsie uzytkownika.
        /// </summary>
        [XmlIgnore]
        public List<CPozycjaPostepFinansowy> PostepFinansowy45
        {
            get
            {
                // Lazily created list for action 45.
                if (m_listPostepFinansowy_4_5 == null) { m_listPostepFinansowy_4_5 = new List<CPozycjaPostepFinansowy>(); }
                return m_listPostepFinansowy_4_5;
            }
            set
            {
                m_listPostepFinansowy_4_5 = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("POSTEP_FINANSOWY_45")]
        public CPozycjaPostepFinansowy[] PostepFinansowy45Pozycje2XML
        {
            get
            {
                CPozycjaPostepFinansowy[] tablica = new CPozycjaPostepFinansowy[this.PostepFinansowy45.Count];
                this.PostepFinansowy45.CopyTo(tablica);
                return tablica;

            }
            set
            {
                // Rebuilds from XML with PARENT links.
                if (value == null) { return; }
                CPozycjaPostepFinansowy[] tablica = value;
                this.PostepFinansowy45.Clear();
                foreach (CPozycjaPostepFinansowy item in tablica)
                {
                    item.PARENT = this;
                    this.PostepFinansowy45.Add(item);
                }
            }
        }

        private List<CPozycjaPostepFinansowy> m_listPostepFinansowy_5_1;

        /// <summary>
        /// Pozycje obslugiwane w interfejsie uzytkownika.
        /// </summary>
        [XmlIgnore]
        public List<CPozycjaPostepFinansowy> PostepFinansowy51
        {
            get
            {
                // Lazily created list for action 51.
                if (m_listPostepFinansowy_5_1 == null) { m_listPostepFinansowy_5_1 = new List<CPozycjaPostepFinansowy>(); }
                return m_listPostepFinansowy_5_1;
            }
            set
            {
                m_listPostepFinansowy_5_1 = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("POSTEP_FINANSOWY_51")]
        public CPozycjaPostepFinansowy[] PostepFinansowy51Pozycje2XML
        {
            get
            {
                CPozycjaPostepFinansowy[] tablica = new CPozycjaPostepFinansowy[this.PostepFinansowy51.Count];
                this.PostepFinansowy51.CopyTo(tablica);
                return tablica;

            }
            set
            {
                // Rebuilds from XML with PARENT links.
                if (value == null) { return; }
                CPozycjaPostepFinansowy[] tablica = value;
                this.PostepFinansowy51.Clear();
                foreach (CPozycjaPostepFinansowy item in tablica)
                {
                    item.PARENT = this;
                    this.PostepFinansowy51.Add(item);
                }
            }
        }

        private List<CPozycjaPostepFinansowy> m_listPostepFinansowy_6_1;

        /// <summary>
        /// Pozycje obslugiwane w interfejsie uzytkownika.
        /// </summary>
        [XmlIgnore]
        public List<CPozycjaPostepFinansowy> PostepFinansowy61
        {
            get
            {
                // Lazily created list for action 61.
                if (m_listPostepFinansowy_6_1 == null) { m_listPostepFinansowy_6_1 = new List<CPozycjaPostepFinansowy>(); }
                return m_listPostepFinansowy_6_1;
            }
            set
            {
                m_listPostepFinansowy_6_1 = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("POSTEP_FINANSOWY_61")]
        public CPozycjaPostepFinansowy[] PostepFinansowy61Pozycje2XML
        {
            get
            {
                CPozycjaPostepFinansowy[] tablica = new CPozycjaPostepFinansowy[this.PostepFinansowy61.Count];
                this.PostepFinansowy61.CopyTo(tablica);
                return tablica;

            }
            set
            {
                // Rebuilds from XML with PARENT links.
                if (value == null) { return; }
                CPozycjaPostepFinansowy[] tablica = value;
                this.PostepFinansowy61.Clear();
                foreach (CPozycjaPostepFinansowy item in tablica)
                {
                    item.PARENT = this;
                    this.PostepFinansowy61.Add(item);
                }
            }
        }

        private List<CPozycjaPostepFinansowy> m_listPostepFinansowy_8_2;

        /// <summary>
        /// Pozycje obslugiwane w interfejsie uzytkownika.
        /// </summary>
        [XmlIgnore]
        public List<CPozycjaPostepFinansowy> PostepFinansowy82
        {
            get
            {
                // Lazily created list for action 82.
                if (m_listPostepFinansowy_8_2 == null) { m_listPostepFinansowy_8_2 = new List<CPozycjaPostepFinansowy>(); }
                return m_listPostepFinansowy_8_2;
            }
            set
            {
                m_listPostepFinansowy_8_2 = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("POSTEP_FINANSOWY_82")]
        public CPozycjaPostepFinansowy[] PostepFinansowy82Pozycje2XML
        {
            get
            {
                CPozycjaPostepFinansowy[] tablica = new CPozycjaPostepFinansowy[this.PostepFinansowy82.Count];
                this.PostepFinansowy82.CopyTo(tablica);
                return tablica;

            }
            set
            {
                // Rebuilds from XML with PARENT links.
                if (value == null) { return; }
                CPozycjaPostepFinansowy[] tablica = value;
                this.PostepFinansowy82.Clear();
                foreach (CPozycjaPostepFinansowy item in tablica)
                {
                    item.PARENT = this;
                    this.PostepFinansowy82.Add(item);
                }
            }
        }

        private List<CPozycjaPostepFinansowy> m_listPostepFinansowy_8_4;

        /// <summary>
        /// Pozycje obslugiwane w interfejsie uzytkownika.
        /// </summary>
        [XmlIgnore]
        public List<CPozycjaPostepFinansowy> PostepFinansowy84
        {
            get
            {
                // Lazily created list for action 84.
                if (m_listPostepFinansowy_8_4 == null) { m_listPostepFinansowy_8_4 = new List<CPozycjaPostepFinansowy>(); }
                return m_listPostepFinansowy_8_4;
            }
            set
            {
                m_listPostepFinansowy_8_4 = value;
            }
        }

        /// <summary>
        /// Pozycje do zserializowania w xmlu.
        /// </summary>
        [XmlElement("POSTEP_FINANSOWY_84")]
        public CPozycjaPostepFinansowy[] PostepFinansowy84Pozycje2XML
        {
            get
            {
                CPozycjaPostepFinansowy[] tablica = new CPozycjaPostepFinansowy[this.PostepFinansowy84.Count];
                this.PostepFinansowy84.CopyTo(tablica);
                return tablica;

            }
            set
            {
                // Rebuilds from XML with PARENT links.
                if (value == null) { return; }
                CPozycjaPostepFinansowy[] tablica = value;
                this.PostepFinansowy84.Clear();
                foreach (CPozycjaPostepFinansowy item in tablica)
                {
                    item.PARENT = this;
                    this.PostepFinansowy84.Add(item);
                }
            }
        }

        [XmlIgnore]
        public List<CPozycjaPostepFinansowy> PostepFinansowyPoPriorytecie
        {
            get
            {
                // Checked in this order, and the first true flag wins, so a project with two
                // action flags set gets the earlier list. OProjekt must not be null.
                if (OProjekt.Dzialanie41) return PostepFinansowy41;
                if (OProjekt.Dzialanie42) return PostepFinansowy42;
                if (OProjekt.Dzialanie44) return PostepFinansowy44;
                if (OProjekt.Dzialanie45) return PostepFinansowy45;
                if (OProjekt.Dzialanie51) return PostepFinansowy51;
                if (OProjekt.Dzialanie61) return PostepFinansowy61;
                if (OProjekt.Dzialanie82) return PostepFinansowy82;
                if (OProjekt.Dzialanie84) return PostepFinansowy84;
                // No action flag set falls back to the generic list.
                return PostepFinansowy;
            }
        }

        /// <summary>
        /// Inicjuje 
        /// </summary>
        private void InicjujPostepFinansowy()
        {
            //zadania na poczatku
            CPozycjaPostepFinansowy zadanie1 = new CPozycjaPostepFinansowy();
            // Six task rows are each created once and the same object is added to several lists,
            // so while in memory an edit to a task row in one list shows in every list holding it.
            // XmlSerializer does not keep object identity, so after a save and load each list
            // holds its own copies.
            zadanie1.FLAGA_ZADANIE = true;
            zadanie1.NUMER_DOKUMENTU = "INWESTYCJE";
            //najpierw ustawiamy rodzica aby wiersz wstawil jak ma se wstawic w tabeli.
            zadanie1.PARENT = this;

            CPozycjaPostepFinansowy zadanie2 = new CPozycjaPostepFinansowy();
            zadanie2.FLAGA_ZADANIE = true;
            zadanie2.NUMER_DOKUMENTU = "DORADZTWO";
            //najpierw ustawiamy rodzica aby wiersz wstawil jak ma se wstawic w tabeli.
            zadanie2.PARENT = this;

            CPozycjaPostepFinansowy zadanie3 = new CPozycjaPostepFinansowy();
            zadanie3.FLAGA_ZADANIE = true;
            zadanie3.NUMER_DOKUMENTU = "SZKOLENIA";
            //najpierw ustawiamy rodzica aby wiersz wstawil jak ma se wstawic w tabeli.
            zadanie3.PARENT = this;


            CPozycjaPostepFinansowy zadanie4 = new CPozycjaPostepFinansowy();
            zadanie4.FLAGA_ZADANIE = true;
            zadanie4.NUMER_DOKUMENTU = "DE MINIMIS";
            //najpierw ustawiamy rodzica aby wiersz wstawil jak ma se wstawic w tabeli.
            zadanie4.PARENT = this;

            CPozycjaPostepFinansowy zadanie5 = new CPozycjaPostepFinansowy();
            zadanie5.FLAGA_ZADANIE = true;
            zadanie5.NUMER_DOKUMENTU = "PROMOCJA";
            //najpierw ustawiamy rodzica aby wiersz wstawil jak ma se wstawic w tabeli.
            zadanie5.PARENT = this;

            CPozycjaPostepFinansowy zadanie6 = new CPozycjaPostepFinansowy();
            zadanie6.FLAGA_ZADANIE = true;
            zadanie6.NUMER_DOKUMENTU = "INNE WYDATKI";
            //najpierw ustawiamy rodzica aby wiersz wstawil jak ma se wstawic w tabeli.
            zadanie6.PARENT = this;




            //inicjujem tabelki pochodne
            //1-2
            PostepFinansowy.Add(PostepFinansowyDajNowePodsumowanie());
            // The generic list starts with only a summary row; each per-action list gets its own
            // task selection and order, followed by a fresh summary row of its own.
            PostepFinansowy41.Add(zadanie1);
            PostepFinansowy41.Add(zadanie2);
            PostepFinansowy41.Add(PostepFinansowyDajNowePodsumowanie());

            //1-3
            PostepFinansowy42.Add(zadanie1);
            // Order differs between lists: action 42 has tasks 1, 2, 3, while 44 and 45 put task 3
            // before task 2.
            PostepFinansowy42.Add(zadanie2);
            PostepFinansowy42.Add(zadanie3);
            PostepFinansowy42.Add(PostepFinansowyDajNowePodsumowanie());

            //1-4
            PostepFinansowy44.Add(zadanie1);
            PostepFinansowy44.Add(zadanie3);
            PostepFinansowy44.Add(zadanie2);
            PostepFinansowy44.Add(PostepFinansowyDajNowePodsumowanie());

            //1-5
            PostepFinansowy45.Add(zadanie1);
            PostepFinansowy45.Add(zadanie3);
            PostepFinansowy45.Add(zadanie2);
            PostepFinansowy45.Add(PostepFinansowyDajNowePodsumowanie());

            //1-6
            PostepFinansowy51.Add(zadanie4);
            PostepFinansowy51.Add(zadanie2);
            PostepFinansowy51.Add(zadanie3);
            PostepFinansowy51.Add(PostepFinansowyDajNowePodsumowanie());

            //1-7
            PostepFinansowy61.Add(zadanie2);
            PostepFinansowy61.Add(zadanie6);
            PostepFinansowy61.Add(PostepFinansowyDajNowePodsumowanie());

            //1-8
            PostepFinansowy82.Add(zadanie1);
            PostepFinansowy82.Add(zadanie5);
            PostepFinansowy82.Add(zadanie3);
            PostepFinansowy82.Add(zadanie2);
            PostepFinansowy82.Add(PostepFinansowyDajNowePodsumowanie());

            //1-9
            PostepFinansowy84.Add(zadanie1);
            PostepFinansowy84.Add(zadanie3);
            PostepFinansowy84.Add(PostepFinansowyDajNowePodsumowanie());
        }

        /// <summary>
        /// Tworzy nową pozycje sumujaca stan.
        /// </summary>
        /// <returns></returns>
        private CPozycjaPostepFinansowy PostepFinansowyDajNowePodsumowanie()
        {
            //nazwa w tabeli ogolnej
            CPozycjaPostepFinansowy nowa_pozycja = new CPozycjaPostepFinansowy();
            // Each call creates a separate summary row; PostepFinansowyDajPodsumowanie finds it by
            // being last in its list, so document rows must be inserted before it.
            nowa_pozycja.NUMER_DOKUMENTU = "RAZEM";
            nowa_pozycja.FLAGA_PODSUMOWANIE = true;
            nowa_pozycja.PARENT = this;
            return nowa_pozycja;
        }

        /// <summary>
        /// Wylicza podsumowanie do tabeli 11.
        /// </summary>
        internal void PostepFinansowyWyliczPodsumowanie()
        {
            // Recomputes all nine lists, not only the active one, so switching action shows
            // current totals.
            PostepFinansowyWyliczPodsumowanie(this.PostepFinansowy);
            PostepFinansowyWyliczPodsumowanie(this.PostepFinansowy41);
            PostepFinansowyWyliczPodsumowanie(this.PostepFinansowy42);
            PostepFinansowyWyliczPodsumowanie(this.PostepFinansowy44);
            PostepFinansowyWyliczPodsumowanie(this.PostepFinansowy45);
            PostepFinansowyWyliczPodsumowanie(this.PostepFinansowy51);
            PostepFinansowyWyliczPodsumowanie(this.PostepFinansowy61);
            PostepFinansowyWyliczPodsumowanie(this.PostepFinansowy82);
            PostepFinansowyWyliczPodsumowanie(this.PostepFinansowy84);
        }

        /// <summary>
        /// Wylicza razem widoczne do tabeli 11.
        /// </summary>
        private void PostepFinansowyWyliczPodsumowanie(List<CPozycjaPostepFinansowy> lista)
        {
            // Assumes the last row is the summary row and zeroes it before adding, so repeated
            // calls give the same result.
            CPozycjaPostepFinansowy razem = this.PostepFinansowyDajPodsumowanie(lista);
            razem.Wyzeruj();
            foreach (CPozycjaPostepFinansowy pozycja in lista)
            {
                // Only document rows are added, keeping task rows and the summary row out of the
                // total.
                if (pozycja.FLAGA_DOKUMENT)
                {
                    // Amounts are nullable: one null on a document row makes that total null
                    // through lifted addition, and readers using Convert.ToDecimal then see 0.
                    razem.KWOTA_BRUTTO = razem.KWOTA_BRUTTO + pozycja.KWOTA_BRUTTO;
                    razem.KWOTA_KWAL = razem.KWOTA_KWAL + pozycja.KWOTA_KWAL;
                    razem.KWOTA_NETTO = razem.KWOTA_NETTO + pozycja.KWOTA_NETTO;
                    razem.KWOTA_VAT = razem.KWOTA_VAT + pozycja.KWOTA_VAT;
                }
            }
        }

        private CPozycjaPostepFinansowy PostepFinansowyDajPodsumowanie(List<CPozycjaPostepFinansowy> lista)
        {
            // The summary row is the last element; an empty list gives index -1 and List throws
            // ArgumentOutOfRangeException.
            return lista[lista.Count - 1];
        }

        /// <summary>
        /// Tworzy nowy wiersz z zainicjowaną informacją dla dokumentu księgowego.
        /// </summary>
        /// <returns></returns>
        public CPozycjaPostepFinansowy PostepFinansowyUtworzNowyWiersz()
        {
            // The row is linked to this application but not added to any list; the caller decides
            // where to insert it.
            CPozycjaPostepFinansowy pozycja = CPozycjaPostepFinansowy.DajNowyDokument();
            pozycja.PARENT = this;
            return pozycja;
        }

        public void PrzenumerujDokumenty()
        {
            // Numbers document rows 1, 2, 3… in the active list; task and summary rows are skipped
            // and keep their LP_DLA_XML.
            int licznik = 1;
            foreach (CPozycjaPostepFinansowy pozycja in this.PostepFinansowyPoPriorytecie)
            {
                if (pozycja.FLAGA_DOKUMENT)
                {
                    pozycja.LP_DLA_XML = licznik.ToString();
                    licznik++;
                }
            }
        }

        public int ZestawienieDokumentow_Dokumenty_Policz()
        {
            // Counts document rows of the active list only; an empty list gives 0.
            int licznik = 0;
            foreach (CPozycjaPostepFinansowy pozycja in this.PostepFinansowyPoPriorytecie)
            {
                if (pozycja.FLAGA_DOKUMENT)
                {
                    licznik++;
                }
            }
            return licznik;
        }

        /// <summary>
        /// Sprawdza czy istnieja "fizyczne" dokumenty w zestawiniu dokumentow.
        /// </summary>
        /// <returns></returns>
        public bool SprawdzCzyIsniejaPozycjeZestawieniaDokumentow()
        {
            // Returns true without looking at any list.
            return true;
        }

        /// <summary>
        /// Wymazuje dokumenty w zestawieniu dokumentow.
        /// </summary>
        public void UsunDokumentyZZestawienia()
        {
            // Rows are collected first and removed afterwards because removing from a List during
            // its foreach throws InvalidOperationException.
            ArrayList lista = new ArrayList();
            foreach (CPozycjaPostepFinansowy pozycja in this.PostepFinansowyPoPriorytecie)
            {
                if (pozycja.FLAGA_DOKUMENT)
                {
                    // Amounts are zeroed before removal, which also affects any other list holding
                    // the same row object.
                    pozycja.KWOTA_KWAL = 0;
                    pozycja.KWOTA_VAT = 0;
                    pozycja.KWOTA_BRUTTO = 0;
                    pozycja.KWOTA_NETTO = 0;
                    lista.Add(pozycja);
                }
            }
            // Only document rows of the active list are removed; task and summary rows stay.
            foreach (CPozycjaPostepFinansowy pozycja in lista)
            {
                this.PostepFinansowyPoPriorytecie.Remove(pozycja);
            }
        }

        /// <summary>
        /// Zwraca na podstawie nazwy zadania wiersz w zestawieniu dokumnetow.
        /// </summary>
        public CPozycjaPostepFinansowy DajWierszZadanieZestawienieDokumentow(string nazwa_zadania)
        {
            // Finds a task row of the active list by its label, e.g. "DORADZTWO"; the match is
            // exact and case-sensitive, and null comes back if the active list lacks that task.
            foreach (CPozycjaPostepFinansowy pozycja in this.PostepFinansowyPoPriorytecie)
            {
                if (pozycja.FLAGA_ZADANIE && pozycja.NUMER_DOKUMENTU == nazwa_zadania)
                {
                    return pozycja;
                }
            }
            return null;
        }

        private CBeneficjent m_objBeneficjent;

        ///<summary>Globalne informacje dotyczące beneficjenta.</summary>
        [XmlElement("BENEFICJENT")]
        public CBeneficjent OBeneficjent
        {
            // SprawdzBeneficjenta dereferences this and its nested bank and contact objects
            // without null checks; Inicjuj creates all of them.
            get { return m_objBeneficjent; }
            set
            {
                m_objBeneficjent = value;
            }
        }
    }
}
