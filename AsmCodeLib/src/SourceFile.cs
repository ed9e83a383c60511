/*
 * Records a source file's name and the ID of its project; the file ID stays 0 until set, and only
 * the file name and file ID can change after construction.
 */
namespace AsmCodeLib
{
    public class SourceFile
    {
        string mFileName;
        int mFileID = 0;
        int mProjectID;

        public SourceFile(string Name, int ProjectID)
        {
            mFileName = Name;
            mProjectID = ProjectID;
        }

        public int FileID
        {
            get { return mFileID; }
            set { mFileID = value; }
        }
        public string FileName
        {
            get { return mFileName; }
            set { mFileName = value; }
        }
        public int ProjectID
        {
            get { return mProjectID; }
        }
    }
}
