using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Config
{
    public static class ZipHelper
    {
        /// <summary>
        /// Unpacks zipFile into dir; false when it can't be read.
        /// </summary>
        public static bool UnZip(string zipFile, string dir)
        {
            try
            {
                using (ZipInputStream zs = new ZipInputStream(File.OpenRead(zipFile)))
                {
                    ZipEntry entry;
                    while ((entry = zs.GetNextEntry()) != null)
                    {
                        string path = Path.Combine(dir, entry.Name);
                        if (entry.IsDirectory)
                        {
                            Directory.CreateDirectory(path);
                            continue;
                        }
                        // Parent folders are created here too, since a file entry can arrive
                        // without its own directory entry.
                        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                        using (FileStream fs = File.Create(path))
                        {
                            // Copies only the current entry's data.
                            zs.CopyTo(fs);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure returns false; files already written stay on disk.
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return false;
            }
        }
    }
}
