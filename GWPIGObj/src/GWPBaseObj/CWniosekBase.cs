using System;

namespace GWPBaseObj
{
    /// <summary>
    /// Klasa bazowa wniosku o płatność.
    /// </summary>
    [Serializable]
    public class CWniosekBase
    {
    }
}
