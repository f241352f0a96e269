/*
 * Builds test data for the Sprawdz checks: table-17 templates made from a list of row kinds, a
 * fresh application initialised from two such templates, and a complete application for measure
 * 4.1. KompletnyWniosek fills the project, declaration, beneficiary, documents, tasks, indicators,
 * schedule and institution amounts so that the amounts agree. For example, document gross 1230.50
 * + 246 equals the 1476.50 used in field 9, point 23a and the funding total. Sprawdz calls
 * CWniosek.Sprawdz with the form types and turns both result lists into description strings for
 * comparison.
 */
using System;
using System.Collections.Generic;
using GWOPObj;
using GWPIGObj;
using OMDictionaries;
using OMErrorHelper;

namespace Tests
{
    /// <summary>
    /// Szablony tabeli 17 i kompletny, spójny wniosek dla działania 4.1.
    /// </summary>
    internal static class Dane
    {
        /// <summary>
        /// Makes one row per given kind, in order, numbered from 18.1 upward. Szablon("ZADANIE",
        /// "RAZEM") gives 18.1 ZADANIE and 18.2 RAZEM, and no kinds gives an empty dictionary.
        /// </summary>
        internal static CSlownik Szablon(params string[] rodzaje)
        {
            CSlownik slownik = new CSlownik();
            for (int i = 0; i < rodzaje.Length; i++)
            {
                slownik.ListaDoEdycji.Add(new CSlownikElement { WARTOSC_2 = "18." + (i + 1), NAZWA = "Pozycja " + (i + 1), WARTOSC = rodzaje[i] });
            }
            return slownik;
        }

        internal static CWniosek NowyWniosek()
        {
            // The two templates differ only by the MIESZKANIA row, which is present in the first.
            return CWniosek.Inicjuj(
                Szablon("ZADANIE", "ZADANIE", "RAZEM", "CROSS", "GRUNTY", "MIESZKANIA", "POSREDNIE"),
                Szablon("ZADANIE", "ZADANIE", "RAZEM", "CROSS", "GRUNTY", "POSREDNIE"));
        }

        internal static CPozycjaPostepFinansowy DodajDokument(CWniosek wniosek, string numer, DateTime wystawiony, decimal brutto, decimal netto)
        {
            // Uses the document table chosen for the project's priority. For the 4.1 data, the
            // tests reach the two added documents as PostepFinansowy41[2] and [3].
            List<CPozycjaPostepFinansowy> tabela = wniosek.PostepFinansowyPoPriorytecie;
            CPozycjaPostepFinansowy dokument = wniosek.PostepFinansowyUtworzNowyWiersz();
            // Inserting at Count - 1 keeps the table's existing last row at the end, so each new
            // document goes just before it.
            tabela.Insert(tabela.Count - 1, dokument);
            dokument.NUMER_DOKUMENTU = numer;
            dokument.NUMER_INNY = "K/" + numer;
            dokument.NAZWA_TOWARU = "Sprzęt";
            dokument.DOKUMENT_DATA_WYSTAWIENIA = wystawiony;
            dokument.KWOTA_BRUTTO = brutto;
            dokument.KWOTA_NETTO = netto;
            // VAT is derived as gross minus net, and the whole gross counts as eligible. The first
            // document gets 1230.50 - 1000.40 = 230.10 VAT.
            dokument.KWOTA_VAT = brutto - netto;
            dokument.KWOTA_KWAL = brutto;
            return dokument;
        }

        /// <summary>
        /// Gives a task amount pairs in which eligible does not exceed total: 4000 against the
        /// schedule total, 1500 against 2000, and 800 against 1000. SprawdzTests breaks the
        /// from-start pair by raising 1500 to 2500.
        /// </summary>
        internal static void UstawZadanie(CPozycjaPostepRzeczowoFinansowy zadanie, decimal harmonogram_ogolem)
        {
            zadanie.TRESC = "Zakup sprzętu";
            zadanie.STAN = "w realizacji";
            zadanie.WYDATKI_HARMONOGRAM_OGOLEM = harmonogram_ogolem;
            zadanie.WYDATKI_HARMONOGRAM_KWALIFIKOWANE = 4000;
            zadanie.WYDATKI_POCZATEK_OGOLEM = 2000;
            zadanie.WYDATKI_POCZATEK_KWALIFIKOWANE = 1500;
            zadanie.WYDATKI_BIEZACY_WNIOSEK_OGOLEM = 1000;
            zadanie.WYDATKI_BIEZACY_WNIOSEK_KWAL = 800;
        }

        /// <summary>
        /// Wniosek, w którym Sprawdz nie znajduje błędów ani ostrzeżeń.
        /// </summary>
        internal static CWniosek KompletnyWniosek()
        {
            CWniosek wniosek = NowyWniosek();
            wniosek.PLATNOSC_KONCOWA = false;

            CProjekt projekt = wniosek.OProjekt;
            projekt.PROJEKT_NUMER_UMOWY = "UDA-POIG.04.01.00-14-001/08-00";
            projekt.PROJEKT_NUMER = "WND-POIG.04.01.00-14-001/08";
            projekt.PROJEKT_NAZWA = "Centrum badawcze";
            projekt.PROJEKT_PRIORYTET = "4";
            projekt.PROJEKT_DZIALANIE = "4.1";
            // "pośrednia" is neither PLATNOSC_ZALICZKOWA nor PLATNOSC_KONCOWA. The advance-amount
            // warning tested in SprawdzTests relies on this.
            projekt.PROJEKT_PLATNOSC = "pośrednia";
            projekt.PROJEKT_WNIOSEK_DATA_OD = new DateTime(2009, 1, 1);
            projekt.PROJEKT_WNIOSEK_DATA_DO = new DateTime(2009, 3, 31);
            // Field 9 equals the sum of the two documents' eligible amounts, 1230.50 + 246 =
            // 1476.50. The requested 1000 stays below it, so there is no warning.
            projekt.KWOTA_KWALI = 1476.50m;
            projekt.KWOTA_WNIOSKOWANA = 1000;
            projekt.FLAGA_ZGODNOSC_POLITYKI = true;
            projekt.PROMOCJA = "Tablica informacyjna";

            wniosek.OOswiadczenie.PRZECHOWYWANIE = "Siedziba beneficjenta";
            wniosek.OOswiadczenie.FLAGA_VAT_ODLICZANIE = true;

            CBeneficjent beneficjent = wniosek.OBeneficjent;
            beneficjent.BENEFICJENT_EMAIL = "biuro@firma.pl";
            beneficjent.BENEFICJENT_TELEFON = "+48 (22) 555-01-01";
            beneficjent.OBank.BANK_NAZWA = "Bank";
            // This number is accepted by the NRB check. The tests break it by changing the first
            // digit or the last character.
            beneficjent.OBank.BANK_RACHUNEK = "61 1090 1014 0000 0712 1981 2874";
            // Both contact persons get the same complete data so neither one triggers a
            // missing-field error.
            foreach (COsoba osoba in new COsoba[] { beneficjent.OOsobaPostepFinansowy, beneficjent.OOsobaPrzebiegRealizacji })
            {
                osoba.OSOBA_IMIE_NAZWISKO = "Jan Kowalski";
                osoba.OSOBA_TELEFON = "22 555 01 02";
                osoba.OSOBA_EMAIL = "jan@firma.pl";
            }

            CPozycjaPostepFinansowy dokument = DodajDokument(wniosek, "FV 1/2009", new DateTime(2009, 1, 10), 1230.50m, 1000.40m);
            // The single payment date falls after the issue date and inside the application
            // period. The second document instead uses a from–to range.
            dokument.DataZaplaty.Add(new CDataPozycja { DATA = new DateTime(2009, 1, 20) });
            dokument = DodajDokument(wniosek, "FV 2/2009", new DateTime(2009, 2, 1), 246, 200);
            dokument.DataZaplaty.Add(new CDataPozycja { DATA_OD = new DateTime(2009, 2, 1), DATA_DO = new DateTime(2009, 2, 15) });

            // Fills the first two progress rows with the same amounts.
            UstawZadanie(wniosek.PostepRzeczowoFinansowy[0], 5000);
            UstawZadanie(wniosek.PostepRzeczowoFinansowy[1], 5000);
            wniosek.PLANOWANY_PRZEBIEG_DO_KOLEJNEGO = "Dalsze zakupy";
            wniosek.NAPOTKANE_PROBLEMY_REALIZACJA_WSKAZNIKOW = "Brak";

            // Adds a row, then fills it through index 0. The from-start value 3 is not below the
            // from-previous value 1, as the indicator rule requires.
            wniosek.WskaznikiProduktuDodajWiersz(null);
            wniosek.WskaznikiProduktu[0].NAZWA_WSKAZNIKA_SLOWNIK = "Liczba laboratoriów";
            wniosek.WskaznikiProduktu[0].JEDNOSTKA_MIARY_WSKAZNIKA = "szt.";
            wniosek.WskaznikiProduktu[0].WARTOSC_OSIAGNIETA_OD_POCZATKU = 3;
            wniosek.WskaznikiProduktu[0].WARTOSC_OSIAGNIETA_OD_POPRZEDNIEGO = 1;
            wniosek.WskaznikiRezultatuDodajWiersz(null);
            wniosek.WskaznikiRezultatu[0].NAZWA_WSKAZNIKA = "Nowe etaty";
            wniosek.WskaznikiRezultatu[0].JEDNOSTKA_MIARY_WSKAZNIKA = "etat";

            // Four consecutive quarters starting in the quarter after the period end, with the
            // year advancing after quarter IV. The schedule checks require this.
            wniosek.Harmonogram.Add(new CPozycjaHarmonogram { KWARTAL = "II", ROK = "2009" });
            wniosek.Harmonogram.Add(new CPozycjaHarmonogram { KWARTAL = "III", ROK = "2009" });
            wniosek.Harmonogram.Add(new CPozycjaHarmonogram { KWARTAL = "IV", ROK = "2009" });
            wniosek.Harmonogram.Add(new CPozycjaHarmonogram { KWARTAL = "I", ROK = "2010" });

            // Institution amounts repeat the 1476.50 total. The funding rows below split it as 850
            // + 150 + 476.50 = 1476.50, which is what the OGOLEM row holds.
            wniosek.INSTYTUCJE_KWOTA_23A = 1476.50m;
            wniosek.INSTYTUCJE_KWOTA_KWALI_WNIOSEK = 1476.50m;
            wniosek.INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE = 1000;
            wniosek.INSTYTUCJE_KWOTA_WYDATKOW_DOFINANSOWANIE_UE = 850;
            UstawZrodlo(wniosek.ZrodlaFinansowaniaDajWierszWSP(), 850);
            UstawZrodlo(wniosek.ZrodlaFinansowaniaDajWierszKSP(), 150);
            UstawZrodlo(wniosek.ZrodlaFinansowaniaDajWierszPRYW(), 476.50m);
            UstawZrodlo(wniosek.ZrodlaFinansowaniaDajWierszOGOLEM(), 1476.50m);
            // The final amount equals the requested 1000, and no advance is entered.
            wniosek.INSTYTUCJE_KWOTA_PLATNOSC_KONCOWA = 1000;
            wniosek.INSTYTUCJE_NUMER_WNIOSKU_REG = "14";
            wniosek.INSTYTUCJE_NUMER_WNIOSKU_NRK = "001";
            wniosek.INSTYTUCJE_NUMER_WNIOSKU_ROK = "09";
            // Two-digit last part of the number. The tests expect a warning for "1" and for "1_".
            wniosek.INSTYTUCJE_NUMER_WNIOSKU_NR = "01";
            return wniosek;
        }

        /// <summary>
        /// Sets both the eligible and the total amount of a funding row to the same value.
        /// </summary>
        private static void UstawZrodlo(CInstytucjeZrodlaSfinansowania zrodlo, decimal kwota)
        {
            zrodlo.KWOTA_WYDATKOW_KWAL = kwota;
            zrodlo.KWOTA_WYDATKOW_OGOLEM = kwota;
        }

        /// <summary>
        /// Uruchamia Sprawdz tak jak formularz i zwraca opisy błędów oraz ostrzeżeń.
        /// </summary>
        internal static List<string> Sprawdz(CWniosek wniosek, out List<string> ostrzezenia)
        {
            // Sprawdz fills warnings through the ref list and returns the errors. The five form
            // types are passed so each CError can name a form.
            List<CError> lista_ostrzezen = new List<CError>();
            List<CError> bledy = CWniosek.Sprawdz(ref lista_ostrzezen, wniosek,
                typeof(CProjekt), typeof(CBeneficjent), typeof(CPozycjaPostepFinansowy), typeof(CInstytucjeRozliczenie), typeof(CPozycjaHarmonogram));
            // Only ErrorDecription, the text shown on the error list, is kept. The tests therefore
            // compare exact list messages.
            ostrzezenia = lista_ostrzezen.ConvertAll(blad => blad.ErrorDecription);
            return bledy.ConvertAll(blad => blad.ErrorDecription);
        }
    }
}
