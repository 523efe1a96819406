using System;

namespace PPT2VideoUI
{
    /// <summary>
    /// Carries the folder that a BrowseOutputFolderRequest handler chose back to the page. It stays
    /// null until a handler sets it.
    /// </summary>
    public class BrowseOutputFolderEventArgs : EventArgs
    {
        private String _folderName;

        public String FolderName
        {
            get { return _folderName; }
            set { _folderName = value; }
        }
    }
}
