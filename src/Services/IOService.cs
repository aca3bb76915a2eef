/*
 * Reads and writes whole text files through File; reading rejects a null or empty name with
 * ArgumentException before the file is touched.
 */
using System;
using System.IO;

namespace Ixdalin.ReaderConfigTool.Services;

public class IOService : IIOService
{
    public string ReadFileAsTextFile(string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            throw new ArgumentException();
        }

        return File.ReadAllText(fileName);
    }

    public void SaveToFile(string content, string fileName)
    {
        File.WriteAllText(fileName, content);
    }
}
