using System;
using System.Xml.Serialization;

namespace GWPIGObj
{
    /// <summary>
    /// Wiersz harmonogramu składania wniosków: kwartał i rok.
    /// </summary>
    [Serializable]
    public class CPozycjaHarmonogram
    {
        /// <summary>
        /// Index + 1 is the quarter number: "I" is 1 and "IV" is 4. Matching is exact and
        /// case-sensitive.
        /// </summary>
        private static string[] KWARTALY = { "I", "II", "III", "IV" };

        private string m_strKwartal = "";

        private string m_strRok = "";

        [XmlIgnore]
        public CWniosek PARENT;

        /// <summary>
        /// Kwartał zapisany cyframi rzymskimi: I, II, III lub IV.
        /// </summary>
        [XmlElement("KWARTAL")]
        public string KWARTAL
        {
            get { return m_strKwartal; }
            set { m_strKwartal = value; }
        }

        [XmlElement("ROK")]
        public string ROK
        {
            get { return m_strRok; }
            set { m_strRok = value; }
        }

        /// <summary>
        /// Kwartał jako liczba od 1 do 4.
        /// </summary>
        [XmlIgnore]
        public int KWARTAL_LICZBA
        {
            get { return KwartalPoNapisie(); }
            // value must be 1 to 4; anything else throws IndexOutOfRangeException.
            set { m_strKwartal = KWARTALY[value - 1]; }
        }

        /// <summary>
        /// Zwraca numer kwartału (1-4) albo 0, gdy kwartał nie jest podany.
        /// </summary>
        public int KwartalPoNapisie()
        {
            // IndexOf gives -1 for any text not in the table, e.g. "" or "4", so the result is 0.
            return Array.IndexOf(KWARTALY, m_strKwartal) + 1;
        }

        /// <summary>
        /// Sprawdza, czy wiersz jest kwartałem następującym bezpośrednio po poprzednim.
        /// </summary>
        public bool KolejnyPo(CPozycjaHarmonogram poprzednia)
        {
            int rok, rok_poprzedni;
            if (!Int32.TryParse(m_strRok, out rok) || !Int32.TryParse(poprzednia.ROK, out rok_poprzedni))
            {
                return false;
            }
            if (KwartalPoNapisie() == 0 || poprzednia.KwartalPoNapisie() == 0)
            {
                return false;
            }
            return rok * 4 + KwartalPoNapisie() == rok_poprzedni * 4 + poprzednia.KwartalPoNapisie() + 1;
        }
    }
}
