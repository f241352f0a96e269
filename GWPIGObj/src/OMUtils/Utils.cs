using System;
using System.Text.RegularExpressions;

namespace OMUtils
{
    /// <summary>
    /// Sprawdzanie formatu danych kontaktowych i rachunku.
    /// Pusta wartość jest poprawna: jej brak zgłasza wywołujący.
    /// </summary>
    public class Utils
    {
        public static bool CheckEmail(string email)
        {
            if (String.IsNullOrEmpty(email) || email.Trim() == "") { return true; }
            return Regex.IsMatch(email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        public static bool CheckTelephone(string telefon)
        {
            if (String.IsNullOrEmpty(telefon) || telefon.Trim() == "") { return true; }
            return Regex.IsMatch(telefon, @"^[0-9+\-() ]+$");
        }

        /// <summary>
        /// Numer rachunku bankowego (NRB): 26 cyfr, z których dwie pierwsze są cyframi kontrolnymi
        /// liczonymi jak dla IBAN z kodem kraju PL.
        /// </summary>
        public static bool CheckNRB(string nrb)
        {
            if (String.IsNullOrEmpty(nrb) || nrb.Trim() == "") { return true; }
            // Only spaces are removed. Dashes or any other separators make the 26-digit check
            // below fail.
            string cyfry = nrb.Replace(" ", "");
            if (!Regex.IsMatch(cyfry, @"^[0-9]{26}$")) { return false; }

            //PL to 25 21, cyfry kontrolne przenoszone na koniec
            string liczba = cyfry.Substring(2) + "2521" + cyfry.Substring(0, 2);
            int reszta = 0;
            foreach (char cyfra in liczba)
            {
                // Reducing after every digit keeps reszta below 97, so the 30-digit number never
                // overflows an int. At most the sum is 96*10+9 = 969.
                reszta = (reszta * 10 + (cyfra - '0')) % 97;
            }
            return reszta == 1;
        }
    }
}
