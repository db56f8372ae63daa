// Stand-in for the ShukariCommunicationFramework library: see SCFPacket.cs.
using System.IO;
using System.IO.Compression;

namespace ShukariCommunicationFramework
{
    public static class SCFZipManager
    {
        /// <summary>
        /// The folder's files, sub-folders included, as a zip archive with paths relative to it.
        /// </summary>
        public static byte[] folderToByte(string folder)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (MemoryStream memory = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(memory, ZipArchiveMode.Create))
                {
                    foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                    {
                        string name = file.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/');
                        using (Stream entry = zip.CreateEntry(name).Open())
                        using (FileStream input = File.OpenRead(file))
                        {
                            input.CopyTo(entry);
                        }
                    }
                }
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Unzips data made by folderToByte into the folder, creating it; files already there are
        /// replaced when overwrite is true, otherwise an IOException is thrown.
        /// </summary>
        public static void byteToFolder(byte[] data, string folder, bool overwrite)
        {
            using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string target = Path.Combine(folder, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (Stream input = entry.Open())
                    using (FileStream output = new FileStream(target, overwrite ? FileMode.Create : FileMode.CreateNew))
                    {
                        input.CopyTo(output);
                    }
                }
            }
        }
    }
}
