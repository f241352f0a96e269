/*
 * Builds one sample application object in memory, runs its checks, and round-trips it through an
 * XML file named on the command line. Main fills two row templates with Dodaj and passes them to
 * CWniosek.Inicjuj. It then sets the project, beneficiary and institution fields and adds two cost
 * documents through DodajDokument. It prints the last row of the financial-progress list and then
 * the errors and warnings from CWniosek.Sprawdz. Finally it serializes the object, reads it back
 * with the same XmlSerializer and prints the document count, the application number and the help
 * index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using GWOPObj;
using GWPIGObj;
using OMDictionaries;
using OMErrorHelper;
using OMHelp;

namespace Example
{
    /// <summary>
    /// Przykład: wywołania bibliotek w kolejności, w jakiej robią to formularze programu.
    /// </summary>
    internal class Program
    {
        /// <summary>
        /// Appends one template row, with the number in WARTOSC_2, the label in NAZWA and the row
        /// kind in WARTOSC.
        /// </summary>
        private static void Dodaj(CSlownik szablon, string numer, string nazwa, string rodzaj)
        {
            szablon.ListaDoEdycji.Add(new CSlownikElement { WARTOSC_2 = numer, NAZWA = nazwa, WARTOSC = rodzaj });
        }

        private static CPozycjaPostepFinansowy DodajDokument(CWniosek wniosek, string numer, DateTime data, decimal brutto, decimal netto)
        {
            List<CPozycjaPostepFinansowy> tabela = wniosek.PostepFinansowyPoPriorytecie;
            CPozycjaPostepFinansowy dokument = wniosek.PostepFinansowyUtworzNowyWiersz();
            // Inserting at Count - 1 keeps the current last row at the end, and Main later reads
            // that row as the total. The list must already hold at least one row, or Insert throws
            // ArgumentOutOfRangeException.
            tabela.Insert(tabela.Count - 1, dokument);
            dokument.NUMER_DOKUMENTU = numer;
            dokument.NUMER_INNY = "K/" + numer;
            dokument.NAZWA_TOWARU = "Aparatura badawcza";
            dokument.DOKUMENT_DATA_WYSTAWIENIA = data;
            // The single payment date is set seven days after the issue date.
            dokument.DataZaplaty.Add(new CDataPozycja { DATA = data.AddDays(7) });
            dokument.KWOTA_BRUTTO = brutto;
            dokument.KWOTA_NETTO = netto;
            // VAT is derived here rather than passed in: a gross of 2440 and a net of 1000 less
            // than that, 2000, give 440.
            dokument.KWOTA_VAT = brutto - netto;
            // The qualified amount is set equal to the net amount.
            dokument.KWOTA_KWAL = netto;
            return dokument;
        }

        private static int Main(string[] args)
        {
            // Exactly one argument, the output XML path, is required; any other count prints usage
            // to stderr and exits with code 1.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Użycie: Example.exe plik.xml");
                return 1;
            }

            CSlownik szablon = new CSlownik();
            Dodaj(szablon, "1", "Zadanie 1", "ZADANIE");
            Dodaj(szablon, "2", "Razem", "RAZEM");
            Dodaj(szablon, "3", "w tym cross-financing", "CROSS");
            CSlownik szablon_prior9 = new CSlownik();
            Dodaj(szablon_prior9, "18.1", "Wynagrodzenia", "ZADANIE");
            Dodaj(szablon_prior9, "18.2", "Razem", "RAZEM");
            // Both templates go to Inicjuj, with szablon first and szablon_prior9 second.
            CWniosek wniosek = CWniosek.Inicjuj(szablon, szablon_prior9);
            wniosek.PLATNOSC_KONCOWA = false;

            CProjekt projekt = wniosek.OProjekt;
            projekt.PROJEKT_PRIORYTET = "4";
            projekt.PROJEKT_DZIALANIE = "4.1";
            projekt.PROJEKT_NUMER_UMOWY = "UDA-POIG.04.01.00-14-001/08-00";
            projekt.PROJEKT_NUMER = "WND-POIG.04.01.00-14-001/08";
            projekt.PROJEKT_NAZWA = "Laboratorium badań materiałowych";
            projekt.PROJEKT_PLATNOSC = "pośrednia";
            projekt.PROJEKT_WNIOSEK_DATA_OD = new DateTime(2009, 1, 1);
            projekt.PROJEKT_WNIOSEK_DATA_DO = new DateTime(2009, 3, 31);
            projekt.KWOTA_KWALI = 3000;
            projekt.KWOTA_WNIOSKOWANA = 2000;

            CBeneficjent beneficjent = wniosek.OBeneficjent;
            beneficjent.BENEFICJENT_EMAIL = "biuro@laboratorium.pl";
            beneficjent.BENEFICJENT_TELEFON = "+48 22 555 01 01";
            beneficjent.OBank.BANK_NAZWA = "Bank";
            beneficjent.OBank.BANK_RACHUNEK = "61 1090 1014 0000 0712 1981 2874";

            wniosek.INSTYTUCJE_NUMER_WNIOSKU_REG = "14";
            wniosek.INSTYTUCJE_NUMER_WNIOSKU_NRK = "001";
            wniosek.INSTYTUCJE_NUMER_WNIOSKU_ROK = "09";
            wniosek.INSTYTUCJE_NUMER_WNIOSKU_NR = "01";

            DodajDokument(wniosek, "FV 12/2009", new DateTime(2009, 1, 15), 2440, 2000);
            DodajDokument(wniosek, "FV 31/2009", new DateTime(2009, 2, 20), 1220, 1000);
            List<CPozycjaPostepFinansowy> tabela = wniosek.PostepFinansowyPoPriorytecie;
            // After both inserts, this last row is printed under the Tabela 11 heading with its
            // gross, net, VAT and qualified amounts.
            CPozycjaPostepFinansowy razem = tabela[tabela.Count - 1];
            Console.WriteLine("Tabela 11, {0}: brutto {1}, netto {2}, VAT {3}, kwalifikowalne {4}",
                razem.NUMER_DOKUMENTU, razem.KWOTA_BRUTTO, razem.KWOTA_NETTO, razem.KWOTA_VAT, razem.KWOTA_KWAL);

            //formularze programu nie są częścią przykładu
            List<CError> ostrzezenia = new List<CError>();
            // Errors come back as the return value, while warnings are collected into the list
            // passed by ref; the five trailing arguments are all null.
            List<CError> bledy = CWniosek.Sprawdz(ref ostrzezenia, wniosek, null, null, null, null, null);
            foreach (CError blad in bledy)
            {
                Console.WriteLine("Błąd: " + blad.ErrorDecription);
            }
            foreach (CError ostrzezenie in ostrzezenia)
            {
                Console.WriteLine("Ostrzeżenie: " + ostrzezenie.ErrorDecription);
            }

            XmlSerializer serializer = new XmlSerializer(typeof(CWniosek));
            // The writer's using block must end before the file is read, so the serialized content
            // is flushed and the file is closed. StreamWriter replaces any existing file at this
            // path.
            using (StreamWriter plik = new StreamWriter(args[0]))
            {
                serializer.Serialize(plik, wniosek);
            }
            CWniosek odczytany;
            using (StreamReader plik = new StreamReader(args[0]))
            {
                // Reading back with the same serializer checks that the object survives the XML
                // round trip; the printed count and number come from the reread copy.
                odczytany = (CWniosek)serializer.Deserialize(plik);
            }
            Console.WriteLine("Odczytano z {0}: dokumentów {1}, numer wniosku {2}",
                args[0], odczytany.ZestawienieDokumentow_Dokumenty_Policz(), odczytany.INSTYTUCJE_NUMER_WNIOSKU);

            Console.WriteLine("Pomoc: " + CHelp.DajIndeks());
            return 0;
        }
    }
}
