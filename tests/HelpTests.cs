/*
 * Checks that CHelp resolves help paths into a Help folder beside the library's assembly. The
 * default index and an explicit "index.htm" must give the same path.
 */
using System.IO;
using OMHelp;
using Xunit;

namespace Tests
{
    public class HelpTests
    {
        [Fact]
        public void CHelp_ZnajdujePlikiPomocyObokBiblioteki()
        {
            string folder = Path.Combine(Path.GetDirectoryName(typeof(CHelp).Assembly.Location), "Help");
            string indeks = Path.Combine(folder, "index.htm");

            Assert.Equal(indeks, CHelp.DajIndeks());
            Assert.Equal(indeks, CHelp.DajIndeks("index.htm"));
            Assert.Equal(Path.Combine(folder, "a.htm"), CHelp.DajSciezke("a.htm"));
        }
    }
}
