using System;

namespace GWPIGObj
{
    /// <summary>
    /// Zestawienie dokumentów w części wypełnianej przez instytucję.
    /// </summary>
    [Serializable]
    public class CInstytucjeZestawienieDokumentow
    {
    }
}
