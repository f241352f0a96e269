/*
 * Tests CWniosek.Sprawdz rules by building a fresh complete application, applying one change
 * through a lambda, and looking for the expected message. MaBlad only needs the message among the
 * errors. MaOstrzezenie also requires the change to leave no errors, so a warning case fails if
 * the edit breaks any other rule. Messages are compared as exact strings, including trailing
 * spaces and spelling, so a message change in Sprawdz must be mirrored here.
 */
using System;
using System.Collections.Generic;
using GWPIGObj;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Reguły Sprawdz: każda zmiana kompletnego wniosku daje swój błąd lub ostrzeżenie.
    /// </summary>
    public class SprawdzTests
    {
        /// <summary>
        /// A new complete application is built on every call, so one case's change cannot affect
        /// another.
        /// </summary>
        private static List<string> Bledy(Action<CWniosek> zmiana, out List<string> ostrzezenia)
        {
            CWniosek wniosek = Dane.KompletnyWniosek();
            zmiana(wniosek);
            return Dane.Sprawdz(wniosek, out ostrzezenia);
        }

        private static void MaBlad(string blad, Action<CWniosek> zmiana)
        {
            List<string> ostrzezenia;
            Assert.Contains(blad, Bledy(zmiana, out ostrzezenia));
        }

        private static void MaOstrzezenie(string ostrzezenie, Action<CWniosek> zmiana)
        {
            List<string> ostrzezenia;
            // Checking for no errors first shows the warning comes from a change that keeps the
            // application otherwise valid.
            Assert.Empty(Bledy(zmiana, out ostrzezenia));
            Assert.Contains(ostrzezenie, ostrzezenia);
        }

        [Fact]
        public void Projekt()
        {
            MaBlad("PROJEKT: błędne daty w zakładce 'Wniosek za okres' ", w => w.OProjekt.PROJEKT_WNIOSEK_DATA_OD = new DateTime(2009, 4, 1));
            // The trailing '_' is not a digit, so the contract-number format fails.
            MaBlad("PROJEKT: Błędny numer umowy ", w => w.OProjekt.PROJEKT_NUMER_UMOWY = "UDA-POIG.04.01.00-14-001/08-0_");
            // One document's eligible amount of 1000 makes the table total differ from field 9's
            // 1476.50.
            MaBlad("PROJEKT: Kwota wydatków kwalifikowalnych objętych wnioskiem nie jest zgodna z odpowienią kwotą w tabeli 11",
                w => w.PostepFinansowy41[2].KWOTA_KWAL = 1000);
            MaBlad("ZESTAWIENIE DOKUMENTÓW: Wprowadzono dokumenty do zestawiania mimo uzupełniania wniosku w trybie pierwszego wniosku o płatność zaliczkową",
                w => { w.OProjekt.FLAGA_PIERWSZY_WNIOSEK = true; w.OProjekt.PROJEKT_PLATNOSC = CProjekt.PLATNOSC_ZALICZKOWA; });
            // 1500 exceeds field 9's 1476.50, which gives only a warning.
            MaOstrzezenie("PROJEKT: Kwota wnioskowana jest większa niż kwota w polu 9 - sprawdź, czy kwota jest prawidłowa",
                w => w.OProjekt.KWOTA_WNIOSKOWANA = 1500);
        }

        [Fact]
        public void Beneficjent_RachunekEmailTelefon()
        {
            // Changing the first check digit from 61 to 62 fails the mod-97 check. The next case
            // fails the 26-digit format because of the letter.
            MaBlad("BENEFICJENT: błędny numer rachunku bankowego (NRB)", w => w.OBeneficjent.OBank.BANK_RACHUNEK = "62 1090 1014 0000 0712 1981 2874");
            MaBlad("BENEFICJENT: błędny numer rachunku bankowego (NRB)", w => w.OBeneficjent.OBank.BANK_RACHUNEK = "61 1090 1014 0000 0712 1981 287A");
            MaBlad("BENEFICJENT: Błędny adres email beneficjenta", w => w.OBeneficjent.BENEFICJENT_EMAIL = "biuro.firma.pl");
            MaBlad("BENEFICJENT: Błędny numer telefonu", w => w.OBeneficjent.BENEFICJENT_TELEFON = "22 555 tel");
            // An empty e-mail for this person is an error, even though CheckEmail treats empty as
            // valid. The message text keeps the space before the colon and the trailing space.
            MaBlad("OSOBA ODPOWIEDZIALNA ZA PRZEBIEG REALIZACJI : Brak e-maila ", w => w.OBeneficjent.OOsobaPrzebiegRealizacji.OSOBA_EMAIL = "");

            List<string> ostrzezenia;
            // The test expects no errors when the main account is only a space and another account
            // is filled. A space-only NRB counts as empty.
            Assert.Empty(Bledy(w => { w.OBeneficjent.OBank.BANK_RACHUNEK = " "; w.OBeneficjent.OBank.BANK_RACHUNEK_INNY = "DE89 3704 0044 0532 0130 00"; }, out ostrzezenia));
        }

        [Fact]
        public void ZestawienieDokumentow_KwotyIDaty()
        {
            // Net 1300 exceeds gross 1230.50. Messages count documents from 1, so index 2 is
            // reported as "wiersz 1".
            MaBlad("ZESTAWIENIE DOKUMENTÓW: Błędne kwoty w wierszu 1", w => w.PostepFinansowy41[2].KWOTA_NETTO = 1300);
            MaBlad("ZESTAWIENIE DOKUMENTÓW: Brak daty zapłaty w wierszu 2", w => w.PostepFinansowy41[3].DataZaplaty.Clear());
            MaOstrzezenie("ZESTAWIENIE DOKUMENTÓW: Najpoźniejsza data zapłaty za dokument późniejsza niż data 'DO' wniosku o płatność - wiersz 2",
                w => w.PostepFinansowy41[3].DataZaplaty[0].DATA_DO = new DateTime(2009, 4, 2));
            MaOstrzezenie("ZESTAWIENIE DOKUMENTÓW: Daty wystawienia dokumentu poźniejsza niż data zapłaty w wierszu 1",
                w => w.PostepFinansowy41[2].DOKUMENT_DATA_WYSTAWIENIA = new DateTime(2009, 1, 21));
            MaOstrzezenie("ZESTAWIENIE DOKUMENTÓW: Beneficjent ma VAT niekwalifikowalny a kwota VAT jest różna od 0 - wiersz 2",
                w => w.OOswiadczenie.FLAGA_VAT_ODLICZANIE = false);
            // A number differing only by a space, with the same issue date and gross, is still
            // reported as similar. This message uses table rows 3 and 4 rather than document
            // numbers.
            MaOstrzezenie("ZESTAWIENIE DOKUMENTÓW: Znaleziono podobne pozycje na zestawieniu dokumentów: wiersze 3 i 4",
                w =>
                {
                    CPozycjaPostepFinansowy drugi = w.PostepFinansowy41[3];
                    drugi.NUMER_DOKUMENTU = "FV 1/ 2009";
                    drugi.DOKUMENT_DATA_WYSTAWIENIA = new DateTime(2009, 1, 10);
                    drugi.KWOTA_BRUTTO = 1230.50m;
                });
        }

        [Fact]
        public void Przebieg_ZadaniaIWskazniki()
        {
            // 2500 eligible against 2000 total from the start breaks the rule for the second task.
            MaBlad("POSTĘP RZECZOWO-FINANSOWY: Wydatki kwalifikowalne od początku realizacji nie mogą być wyższe niż wydatki ogółem - wiersz 2",
                w => w.PostepRzeczowoFinansowy[1].WYDATKI_POCZATEK_KWALIFIKOWANE = 2500);
            // A from-previous value of 4 exceeds the from-start value of 3.
            MaBlad("WSKAŹNIKI PRODUKTU:Wartość osiągnięta od początku realizacji nie może być niższa od wartości od złożenia poprzedniego wniosku - wiersz 1",
                w => w.WskaznikiProduktu[0].WARTOSC_OSIAGNIETA_OD_POPRZEDNIEGO = 4);

            List<string> ostrzezenia;
            // Priority 9 with one result indicator must yield this single error and nothing else.
            List<string> bledy = Bledy(w => w.OProjekt.PROJEKT_PRIORYTET = "9", out ostrzezenia);
            Assert.Equal(new[] { "WSKAŹNIKI REZULTATU: Dla priorytetu 9 lista wskaźników rezultatu powinna być pusta" }, bledy);
        }

        [Fact]
        public void Instytucja_KwotyINumer()
        {
            // The private and total funding rows are raised along with 23a, so the only remaining
            // mismatch is with the documents' 1476.50, which is a warning.
            MaOstrzezenie("INSTYTUCJA: Całkowita kwota wydatków kwalifikowalnych objętych wnioskiem (pkt. 23a) (1500) jest różna od sumy kwoty brutto w tabeli 11 (1476.50)",
                w => { w.INSTYTUCJE_KWOTA_23A = 1500; w.ZrodlaFinansowaniaDajWierszPRYW().KWOTA_WYDATKOW_OGOLEM = 500; w.ZrodlaFinansowaniaDajWierszOGOLEM().KWOTA_WYDATKOW_OGOLEM = 1500; });
            // A total of 1000 against the row sum 850 + 150 + 476.50 = 1476.50.
            MaOstrzezenie("INSTYTUCJA: Kwota wydatków kwalifikowalnych w wierszu 'Suma ogółem' nie zgadza się z sumą pozycji",
                w => w.ZrodlaFinansowaniaDajWierszOGOLEM().KWOTA_WYDATKOW_KWAL = 1000);
            // Splitting 100 advance and 900 final keeps the total at 1000. The warning comes from
            // the payment type not being advance.
            MaOstrzezenie("INSTYTUCJA: Wprowadzono kwotę zaliczki mimo wybrania w zakładce 'Projekt' płatności innej niż zaliczkowa",
                w => { w.INSTYTUCJE_KWOTA_PLATNOSC_ZALICZKOWA = 100; w.INSTYTUCJE_KWOTA_PLATNOSC_KONCOWA = 900; });
            MaOstrzezenie("INSTYTUCJA: Błędny ostatni człon numeru wniosku o płatność - powienien zawierać się między 01-99",
                w => w.INSTYTUCJE_NUMER_WNIOSKU_NR = "1");
            MaOstrzezenie("INSTYTUCJA: Błędny ostatni człon numeru wniosku o płatność - powienien zawierać się między 01-99",
                w => w.INSTYTUCJE_NUMER_WNIOSKU_NR = "1_");
        }

        [Fact]
        public void Harmonogram_KolejneKwartaly()
        {
            MaBlad("HARMONOGRAM: kwartał/rok w wierszach 2 i 3 harmonogramu nie są kolejne", w => w.Harmonogram[2].KWARTAL = "I");
            // Year 2009 after IV 2009 breaks the sequence between rows 3 and 4.
            MaBlad("HARMONOGRAM: kwartał/rok w wierszach 3 i 4 harmonogramu nie są kolejne", w => w.Harmonogram[3].ROK = "2009");
            // Three rows is an error, because four are required.
            MaBlad("HARMONOGRAM: Błędnie uzupełniony harmonogram - należy wprowadzić cztery kolejne kwartały", w => w.Harmonogram.RemoveAt(3));
            MaBlad("HARMONOGRAM: Nie uzupełniono kwartału; - wiersz 4", w => w.Harmonogram[3].KWARTAL = "");

            List<string> ostrzezenia;
            // An end date inside the first schedule quarter gives only a warning, and the returned
            // errors are not checked.
            Bledy(w => w.OProjekt.PROJEKT_WNIOSEK_DATA_DO = new DateTime(2009, 4, 1), out ostrzezenia);
            Assert.Contains("HARMONOGRAM: kwartał/rok w pierwszym wierszu harmonogramu nie jest poźniejszy niz data 'DO' wniosku o płatność", ostrzezenia);
        }
    }
}
