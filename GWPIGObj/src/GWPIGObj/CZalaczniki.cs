using System;

namespace GWPIGObj
{
    /// <summary>
    /// Załączniki do wniosku.
    /// </summary>
    [Serializable]
    public class CZalaczniki
    {
    }
}
