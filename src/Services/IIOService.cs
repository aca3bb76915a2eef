/*
 * Declares reading a named file as text and writing text to a named file.
 */
namespace Ixdalin.ReaderConfigTool.Services;

public interface IIOService
{
    string ReadFileAsTextFile(string fileName);

    void SaveToFile(string content, string fileName);
}
