/*
 * Appends lines to one log file, creating its folder on first use.
 */
using System;
using System.IO;

namespace Framework.OSAbstract
{
    internal class CFile
    {
        private string mFilePath;

        public CFile(string path, string filename)
        {
            Directory.CreateDirectory(path);
            mFilePath = Path.Combine(path, filename);
        }

        public void WriteFile(string info)
        {
            File.AppendAllText(mFilePath, info + Environment.NewLine);
        }
    }
}
