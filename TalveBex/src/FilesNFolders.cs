using System;
using System.IO;

namespace TalveBex
{
    /// <summary>
    /// The FilesNFolders class contains method that are used to manupulate file or folders, 
    /// example are, copying or deleting files or folders, etc.
    /// </summary>
    public class FilesNFolders
    {
        #region Methods

        /// <summary>
        /// Used to copy a directory, perform copy of files or with Sub-directory included.
        /// </summary>
        /// <param name="SourcePath"></param>
        /// <param name="DestinationPath"></param>
        /// <param name="inclSubDirectories"></param>
        /// <returns>Returns 1 on success and -1 on failure of operation.</returns>
        public static int CopyDirectoryNFiles(string SourcePath, string DestinationPath, bool inclSubDirectories)
        {
            // Returns 1 or -1. An exception partway through stops the loop and leaves the files
            // already copied in place.
            try
            {
                string[] pathArray = System.IO.Directory.GetFiles(SourcePath, "*.*", inclSubDirectories == true ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly);
                foreach (string p in pathArray)
                {
                    // The result keeps its leading separator. Source "C:\Data\Reports" with
                    // destination "D:\Backup" copies into "D:\Backup\Reports\...". A source with
                    // no separator makes Substring throw, giving -1.
                    string lastFolderName = SourcePath.Substring(SourcePath.LastIndexOf(Path.DirectorySeparatorChar));
                    string fileNewPath = p.Replace(SourcePath, DestinationPath + lastFolderName);
                    string fileDirPath = fileNewPath.Substring(0, fileNewPath.LastIndexOf(Path.DirectorySeparatorChar));
                    if (!System.IO.Directory.Exists(fileDirPath))
                        System.IO.Directory.CreateDirectory(fileDirPath);
                    // Files already at the destination are overwritten.
                    System.IO.File.Copy(p, fileNewPath, true);
                }
                return 1;
            }
            catch
            {
                return -1;
            }
        }
        #endregion Methods

    }
}
