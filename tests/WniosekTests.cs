/*
 * xUnit tests for the CWniosek application object, each starting from its own instance built by
 * Dane.NowyWniosek or Dane.KompletnyWniosek, so no test depends on another. They pin the default
 * shape of the sub-objects and tables, an XML round trip under two cultures, validation messages,
 * income rows and their sum, key-indicator counts, progress-table totals including the priority 9
 * variant, document numbering and removal, and the funding-source and institution amounts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using GWPIGObj;
using Xunit;

namespace Tests
{
    public class WniosekTests
    {
        [Fact]
        public void Inicjuj_TworzyWszystkieCzesciWniosku()
        {
            CWniosek wniosek = Dane.NowyWniosek();

            // The assertions read nested members with no null checks, so a missing sub-object
            // shows up as a NullReferenceException rather than as a failed assertion.
            Assert.NotNull(wniosek.OBeneficjent.OBank);
            Assert.NotNull(wniosek.OBeneficjent.OOsobaPostepFinansowy);
            Assert.NotNull(wniosek.OBeneficjent.OOsobaPrzebiegRealizacji);
            Assert.NotNull(wniosek.OZalaczniki);
            Assert.NotNull(wniosek.OInstytucjaZestawienie);
            Assert.Same(wniosek, wniosek.OProjekt.PARENT);
            Assert.Equal(COswiadczenie.FORMULA_ZGODNOSC_TEKST, wniosek.OOswiadczenie.FORMULA_ZGODNOSC);

            // Assert.Same checks identity, so the total and intermediate row properties must
            // return the very objects held in the list at indexes 2 and 6, not copies.
            Assert.Equal(7, wniosek.PostepRzeczowoFinansowy.Count);
            Assert.Equal("Pozycja 1", wniosek.PostepRzeczowoFinansowy[0].OPIS);
            Assert.True(wniosek.PostepRzeczowoFinansowy[0].FLAGA_ZADANIE);
            Assert.Same(wniosek.PostepRzeczowoFinansowy[2], wniosek.PostepRzeczowoFinansowyWierszRazem);
            Assert.Same(wniosek.PostepRzeczowoFinansowy[6], wniosek.PostepRzeczowoFinansowyWierszPosrednie);
            // The priority 9 table is built separately with 6 rows and descriptions prefixed
            // "18.1."; its housing row stays null in a new application.
            Assert.Equal(6, wniosek.PostepRzeczowoFinansowy_Prior9.Count);
            Assert.Equal("18.1. Pozycja 1", wniosek.PostepRzeczowoFinansowy_Prior9[0].OPIS);
            Assert.Same(wniosek.PostepRzeczowoFinansowy_Prior9[3], wniosek.PostepRzeczowoFinansowyWierszRazemCrossP9);
            Assert.Null(wniosek.PostepRzeczowoFinansowyWierszMieszkaniaP9);

            // ConvertAll maps each row to NUMER_DOKUMENTU, so this pins both the count and the
            // order of the three starting rows of table 41.
            Assert.Equal(new[] { "INWESTYCJE", "DORADZTWO", "RAZEM" }, wniosek.PostepFinansowy41.ConvertAll(p => p.NUMER_DOKUMENTU));
            Assert.True(wniosek.PostepFinansowy84[2].FLAGA_PODSUMOWANIE);
            Assert.Single(wniosek.PostepFinansowy);
            Assert.Equal(10, wniosek.ZrodlaFinansowania.Count);
            Assert.Equal(CInstytucjeZrodlaSfinansowania.OPIS_PRYW, wniosek.ZrodlaFinansowaniaDajWierszPRYW().OPIS);
            Assert.Equal(3, wniosek.RozliczenieKwotyWkladu.Count);
            Assert.Equal(CInstytucjeRozliczenie.LP_4, wniosek.RozliczenieKwotyWkladu[2].LP);
        }

        [Fact]
        public void ZapisIOdczyt_XmlNiezaleznieOdUstawienRegionalnych()
        {
            CWniosek wniosek = Dane.KompletnyWniosek();
            // An appended income row and a null nullable amount make the round trip cover a list
            // row added after construction and a null decimal.
            wniosek.DodajDochodUzyskany();
            wniosek.DochodUzyskany[0].WARTOSC = 12.25m;
            wniosek.PostepRzeczowoFinansowy[1].WYDATKI_BIEZACY_WNIOSEK_KWAL = null;
            XmlSerializer serializer = new XmlSerializer(typeof(CWniosek));
            // The thread culture is saved because it is changed twice below; the finally block
            // restores it even if serialization throws, so later code on this thread is not left
            // with pl-PL or en-US.
            CultureInfo kultura = Thread.CurrentThread.CurrentCulture;
            string xml;
            CWniosek odczytany;
            try
            {
                // pl-PL writes decimals with a comma, and en-US reads them with a period, so any
                // culture-dependent formatting would break either the text check or the parsed
                // values.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
                StringWriter pisarz = new StringWriter();
                serializer.Serialize(pisarz, wniosek);
                xml = pisarz.ToString();
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                odczytany = (CWniosek)serializer.Deserialize(new StringReader(xml));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = kultura;
            }

            Assert.Contains("<WNIOSEK", xml);
            // The exact text needs a period separator in the XML, so the output must not depend on
            // the pl-PL culture that was current while writing.
            Assert.Contains("<KWOTA_BRUTTO>1230.50</KWOTA_BRUTTO>", xml);
            // The deserialized project must point back to the new root object, so PARENT links are
            // expected to be set on the read copy rather than left null.
            Assert.Same(odczytany, odczytany.OProjekt.PARENT);
            Assert.Equal(new DateTime(2009, 3, 31), odczytany.OProjekt.PROJEKT_WNIOSEK_DATA_DO);
            Assert.Equal("4.1", odczytany.OProjekt.PROJEKT_DZIALANIE);
            Assert.True(odczytany.OOswiadczenie.FLAGA_VAT_ODLICZANIE);
            Assert.Equal("61 1090 1014 0000 0712 1981 2874", odczytany.OBeneficjent.OBank.BANK_RACHUNEK);
            Assert.Equal("jan@firma.pl", odczytany.OBeneficjent.OOsobaPrzebiegRealizacji.OSOBA_EMAIL);
            // The sum is derived from the single income row of 12.25, so the read value shows the
            // list came back intact.
            Assert.Equal(12.25m, odczytany.DOCHOD_UZYSKANY_SUMA);

            List<CPozycjaPostepFinansowy> tabela = odczytany.PostepFinansowy41;
            Assert.Equal(5, tabela.Count);
            Assert.Equal(1230.50m, tabela[2].KWOTA_BRUTTO);
            Assert.Equal(1476.50m, tabela[4].KWOTA_KWAL);
            // The date text joins the start and end dates as yyyy-MM-dd with " - " between them.
            Assert.Equal("2009-02-01 - 2009-02-15", tabela[3].DATA_ZAPLATY_TEKST_2_XLS);
            Assert.Equal("2", tabela[3].LP_FOR_FORM);
            Assert.Same(odczytany, tabela[3].PARENT);

            CPozycjaPostepRzeczowoFinansowy zadanie = odczytany.PostepRzeczowoFinansowy[1];
            Assert.Same(odczytany, zadanie.PARENT);
            Assert.Equal(5000m, zadanie.WYDATKI_HARMONOGRAM_OGOLEM);
            // The null set before writing must come back as null, not as zero.
            Assert.Null(zadanie.WYDATKI_BIEZACY_WNIOSEK_KWAL);
            Assert.True(odczytany.PostepRzeczowoFinansowy_Prior9[2].FLAGA_RAZEM);
            Assert.Equal(850m, odczytany.ZrodlaFinansowaniaDajWierszEFRR().KWOTA_WYDATKOW_KWAL);
            // The institution's EU co-financing amount is expected to equal the EFRR row's
            // eligible amount, 850 in both.
            Assert.Equal(850m, odczytany.INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE_UE);
            Assert.Equal("Nowe etaty", odczytany.WskaznikiRezultatu[0].NAZWA_WSKAZNIKA);
            Assert.Equal("I", odczytany.Harmonogram[3].KWARTAL);
            Assert.Equal(3, odczytany.RozliczenieKwotyWkladu.Count);
            Assert.Equal("WNP-POIG.04.01.00-14-001/09-01", odczytany.INSTYTUCJE_NUMER_WNIOSKU);

            // Serializing an untouched application has no assertion; any exception from default or
            // null members fails the test.
            serializer.Serialize(new StringWriter(), Dane.NowyWniosek());
        }

        [Fact]
        public void Sprawdz_KompletnyWniosekBezUwag_NowyZBledami()
        {
            List<string> ostrzezenia;
            // Sprawdz returns the errors and hands back the warnings through the out parameter; a
            // complete application must give neither.
            Assert.Empty(Dane.Sprawdz(Dane.KompletnyWniosek(), out ostrzezenia));
            Assert.Empty(ostrzezenia);

            List<string> bledy = Dane.Sprawdz(Dane.NowyWniosek(), out ostrzezenia);
            // The messages are matched exactly, including the trailing space in the bank message,
            // so any change to that wording breaks these checks.
            Assert.Contains("PROJEKT: Nie wybrano priorytetu", bledy);
            Assert.Contains("BENEFICJENT - BANK : Brak numeru rachunku ", bledy);
            Assert.Contains("POSTĘP RZECZOWO-FINANSOWY: Brak nazwy zadania - wiersz 1", bledy);
            Assert.Contains("HARMONOGRAM: Nie uzupełniono harmonogramu", bledy);
        }

        [Fact]
        public void DochodUzyskany_DodajeWierszeISumuje()
        {
            CWniosek wniosek = Dane.NowyWniosek();
            wniosek.DodajDochodUzyskany();
            wniosek.DochodUzyskany[0].WARTOSC = 100.10m;
            // Passing an existing row adds a second one; the row that ends at index 1 keeps 100.10
            // after index 0 is changed, so they are separate objects and the sum is 0.90 + 100.10
            // = 101.
            wniosek.DodajDochodUzyskany(wniosek.DochodUzyskany[0]);
            wniosek.DochodUzyskany[0].WARTOSC = 0.90m;

            Assert.Equal(2, wniosek.DochodUzyskany.Count);
            Assert.Equal(100.10m, wniosek.DochodUzyskany[1].WARTOSC);
            Assert.Same(wniosek, wniosek.DochodUzyskany[0].PARENT);
            Assert.Equal(101m, wniosek.DOCHOD_UZYSKANY_SUMA);
        }

        [Fact]
        public void Wskazniki_LiczyKluczowe()
        {
            CWniosek wniosek = Dane.NowyWniosek();
            wniosek.WskaznikiProduktuDodajWiersz(null);
            wniosek.WskaznikiProduktuDodajWiersz(null);
            // Only the second product row gets a dictionary name; of the two rows, exactly one is
            // expected to count as key, and the lone empty result row gives 0.
            wniosek.WskaznikiProduktu[1].NAZWA_WSKAZNIKA_SLOWNIK = "Liczba laboratoriów";
            wniosek.WskaznikiRezultatuDodajWiersz(null);

            Assert.Equal(2, wniosek.WskaznikiProduktu.Count);
            Assert.Equal(1, wniosek.WskaznikiProduktu_PoliczKluczowe());
            Assert.Equal(0, wniosek.WskaznikiRezultatu_PoliczKluczowe());
        }

        [Fact]
        public void PostepRzeczowoFinansowy_RazemIWydatki()
        {
            CWniosek wniosek = Dane.NowyWniosek();
            // Adding with null places the new task at index 2, ahead of the total row, which was
            // at index 2 in a new application.
            CPozycjaPostepRzeczowoFinansowy nowe = wniosek.PostepRzeczowoFinansowyDodajWiersz(null);
            Assert.Same(nowe, wniosek.PostepRzeczowoFinansowy[2]);
            Assert.Equal("Zadanie 3", nowe.OPIS);
            Dane.UstawZadanie(nowe, 5000);
            Dane.UstawZadanie(wniosek.PostepRzeczowoFinansowy[0], 3000);
            wniosek.PostepRzeczowoFinansowyWierszRazemCross.WYDATKI_BIEZACY_WNIOSEK_KWAL = 70;
            wniosek.PostepRzeczowoFinansowyWierszRazemCross.WYDATKI_POCZATEK_KWALIFIKOWANE = 90;
            // Renumbering rewrites the task descriptions, so the first task becomes "Zadanie 1".
            wniosek.PostepRzeczowoFinansowy_PrzenumerujZadania();

            CPozycjaPostepRzeczowoFinansowy razem = wniosek.PostepRzeczowoFinansowyWierszRazem;
            Assert.Equal("Zadanie 1", wniosek.PostepRzeczowoFinansowy[0].OPIS);
            // 8000 is the sum of the two task amounts, 5000 + 3000.
            Assert.Equal(8000m, razem.WYDATKI_HARMONOGRAM_OGOLEM);
            Assert.Equal(3000m, razem.WYDATKI_POCZATEK_KWALIFIKOWANE);
            Assert.Equal(1600m, razem.WYDATKI_BIEZACY_WNIOSEK_KWAL);
            Assert.Equal(8000m, wniosek.PostepRzeczowoFinansowy_WydatkiCalkowite_WydatkiBiezace());
            Assert.Equal(4000m, wniosek.PostepRzeczowoFinansowy_WydatkiCalkowite_WydatkiBiezace_Poczatek());
            Assert.Equal(1600m, wniosek.PostepRzeczowoFinansowy_WydatkiCalkowite_WydatkiPoczatek());
            // The cross methods read the cross row's 70 and 90 unchanged; the task rows do not
            // change them.
            Assert.Equal(70m, wniosek.PostepRzeczowoFinansowy_WydatkiCross_WydatkiBiezace());
            Assert.Equal(90m, wniosek.PostepRzeczowoFinansowy_WydatkiCross_WydatkiPoczatek());

            // With priority "9" the total-expense methods read the priority 9 table, so the same
            // call now gives 1000 + 250 = 1250, while the ordinary total row still holds 8000.
            wniosek.OProjekt.PROJEKT_PRIORYTET = "9";
            CPozycjaPostepRzeczowoFinansowy inne = wniosek.PostepRzeczowoFinansowyDodajWierszInne(null);
            Assert.Same(inne, wniosek.PostepRzeczowoFinansowy_Prior9[2]);
            wniosek.PostepRzeczowoFinansowy_PrzenumerujInne();
            // The renumbered "Inne" description is "18.1 Inne", with no period after the number,
            // unlike "18.1. Pozycja 1".
            Assert.Equal("18.1 Inne", inne.OPIS);
            Dane.UstawZadanie(wniosek.PostepRzeczowoFinansowy_Prior9[0], 1000);
            inne.WYDATKI_HARMONOGRAM_OGOLEM = 250;

            Assert.Equal(1250m, wniosek.PostepRzeczowoFinansowyWierszRazemP9.WYDATKI_HARMONOGRAM_OGOLEM);
            Assert.Equal(1250m, wniosek.PostepRzeczowoFinansowy_WydatkiCalkowite_WydatkiBiezace());
            Assert.Equal(800m, wniosek.PostepRzeczowoFinansowy_WydatkiCalkowite_WydatkiPoczatek());
            Assert.Equal(8000m, razem.WYDATKI_HARMONOGRAM_OGOLEM);
        }

        [Fact]
        public void ZestawienieDokumentow_RazemNumeracjaIUsuwanie()
        {
            CWniosek wniosek = Dane.NowyWniosek();
            // Measure "8.2" goes with the 82 document table read below.
            wniosek.OProjekt.PROJEKT_DZIALANIE = "8.2";
            CPozycjaPostepFinansowy pierwszy = Dane.DodajDokument(wniosek, "FV 1", new DateTime(2009, 1, 10), 123, 100);
            CPozycjaPostepFinansowy drugi = Dane.DodajDokument(wniosek, "FV 2", new DateTime(2009, 1, 11), 61.50m, 50);
            drugi.KWOTA_KWAL = 50;

            List<CPozycjaPostepFinansowy> tabela = wniosek.PostepFinansowy82;
            Assert.Equal(7, tabela.Count);
            CPozycjaPostepFinansowy razem = tabela[6];
            // Brutto totals 123 + 61.50 = 184.50 and netto 100 + 50 = 150, so VAT is 23 + 11.50 =
            // 34.50; eligible 173 is 123 from the first document plus the 50 set on the second.
            Assert.Equal(184.50m, razem.KWOTA_BRUTTO);
            Assert.Equal(150m, razem.KWOTA_NETTO);
            Assert.Equal(34.50m, razem.KWOTA_VAT);
            Assert.Equal(173m, razem.KWOTA_KWAL);
            Assert.Equal("1", pierwszy.LP_FOR_FORM);
            Assert.Equal("2", drugi.LP_FOR_FORM);
            Assert.Equal(2, wniosek.ZestawienieDokumentow_Dokumenty_Policz());
            // The PROMOCJA task row at index 1 carries no amount, so the documents were not summed
            // into it.
            Assert.Equal(0, tabela[1].KWOTA_BRUTTO.GetValueOrDefault());

            wniosek.PrzenumerujDokumenty();
            // LP_DLA_XML is checked only after PrzenumerujDokumenty, while LP_FOR_FORM was already
            // set above.
            Assert.Equal("2", drugi.LP_DLA_XML);
            Assert.Same(tabela[1], wniosek.DajWierszZadanieZestawienieDokumentow("PROMOCJA"));
            // Asking for a task name with no row gives null rather than throwing.
            Assert.Null(wniosek.DajWierszZadanieZestawienieDokumentow("DE MINIMIS"));

            wniosek.UsunDokumentyZZestawienia();
            Assert.Equal(0, wniosek.ZestawienieDokumentow_Dokumenty_Policz());
            // The list fetched before removal now has 5 rows, so the property hands out the live
            // list, and the total row held from earlier is reset to zero.
            Assert.Equal(5, tabela.Count);
            Assert.Equal(0m, razem.KWOTA_BRUTTO);
            Assert.Equal(0m, razem.KWOTA_NETTO);
            // Removing documents also leaves table 41 with no document rows.
            Assert.Empty(wniosek.PostepFinansowy41.FindAll(p => p.FLAGA_DOKUMENT));
        }

        [Fact]
        public void ZrodlaFinansowaniaIInstytucja()
        {
            CWniosek wniosek = Dane.KompletnyWniosek();

            Assert.Equal(850m, wniosek.ZrodlaFinansowaniaDajWierszEFRR().KWOTA_WYDATKOW_OGOLEM);
            Assert.True(wniosek.ZrodlaFinansowaniaDajWierszEBI().FLAGA_OGOLEM_WTYM_EBI);
            wniosek.ZrodlaFinansowaniaDajWierszBP().KWOTA_WYDATKOW_KWAL = 100;
            wniosek.ZrodlaFinansowaniaDajWierszBJST().KWOTA_WYDATKOW_OGOLEM = 30;
            wniosek.ZrodlaFinansowaniaDajWierszIKS().KWOTA_WYDATKOW_KWAL = 20;
            // Each getter is expected to read back the value just written to its source row.
            Assert.Equal(100m, wniosek.InstytucjeZrodlaFinansowania_BP_WydatkiKwalifikowane());
            Assert.Equal(30m, wniosek.InstytucjeZrodlaFinansowania_BJS_WydatkiPoczatek());
            Assert.Equal(20m, wniosek.InstytucjeZrodlaFinansowania_IKS_WydatkiKwalifikowane());
            Assert.Equal(150m, wniosek.InstytucjeZrodlaFinansowania_KSP_WydatkiOgolem());
            Assert.Equal(1476.50m, wniosek.InstytucjeZrodlaFinansowania_OGOLEM_WydatkiKwalifikowane());

            Assert.Equal("WNP-POIG.04.01.00-14-001/09-01", wniosek.INSTYTUCJE_NUMER_WNIOSKU);
            wniosek.INSTYTUCJE_KWOTA_PLATNOSC_ZALICZKOWA = 200;
            Assert.Equal(1200m, wniosek.INSTYTUCJE_KWOTA_OGOLNA);
            // Assert.Throws matches the exact type, so a negative co-financing amount must raise a
            // plain System.Exception, and the next check shows the EFRR row keeps 850.
            Assert.Throws<Exception>(() => wniosek.INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE_UE = -1);
            Assert.Equal(850m, wniosek.ZrodlaFinansowaniaDajWierszEFRR().KWOTA_WYDATKOW_KWAL);
        }
    }
}
