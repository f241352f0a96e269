/*
 * Resolves help files in a Help folder next to the executing assembly's file, rebuilding that
 * folder path on each call. The DajIndeks overloads search the folder for a match, while
 * DajSciezke only joins names.
 */
using System.IO;
using System.Reflection;

namespace OMHelp
{
   public class CHelp
   {

      public static string DajIndeks()
      //id mojego folderu z plikami Help.
      {
         const string directory = "Help";
         string fileName = "index.htm";

         DirectoryInfo folder = new DirectoryInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), directory));
         FileInfo[] f = folder.GetFiles(fileName);
         return f[0].FullName;
      }

      public static string DajIndeks(string file_name)
      {
         string directory = "Help";

         DirectoryInfo folder = new DirectoryInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), directory));
         // The name works as a search pattern, so wildcards such as "*.htm" can match several
         // files, and only the first is returned.
         FileInfo[] f = folder.GetFiles(file_name);
         // No match returns null rather than a path.
         if (f.Length == 0)
            return null;
         return f[0].FullName;

      }
      public static string DajSciezke(string file_name)
      {
         string directory = "Help";

         DirectoryInfo folder = new DirectoryInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), directory));
         // Combines the path without checking that the file exists.
         return Path.Combine(folder.ToString(), file_name);

      }
   }
}
