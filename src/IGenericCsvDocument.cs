/*
 * Collects CSV fields and line breaks, then writes them with a chosen separator, optional
 * double-quote padding and an overwrite choice.
 */
namespace IOLibs
{
    public interface IGenericCsvDocument
    {
        void AddField(string fieldToAddToFile);
        void AddNewLine();
        void WriteDataToFile(string filename, char separatorCharacter = ',',
            bool useDoubleQuotaPadding = true, 
            bool overwriteExistingFile = true);
    }
}
