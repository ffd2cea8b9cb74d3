// Stand-in for the outside library ContainerApi (torneTec.SystemDesk.ContainerManager.ContainerApi.Reader): one file a container catalog lists.

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Reader
{
    /// <summary>
    /// One file of a container: its category, its full path and its mime type.
    /// </summary>
    public class ContainerFileInformation
    {
        public ContainerFileInformation()
        {
            Category = string.Empty;
            Fullname = string.Empty;
            MimeType = string.Empty;
            ListedPath = string.Empty;
        }

        /// <summary>The category the catalog gives the file, such as <c>Code.Bsw</c>.</summary>
        public string Category { get; internal set; }

        /// <summary>The full path of the file.</summary>
        public string Fullname { get; internal set; }

        /// <summary>The mime type the catalog gives the file (empty when none).</summary>
        public string MimeType { get; internal set; }

        /// <summary>The path as the catalog writes it, relative to the catalog's folder.</summary>
        internal string ListedPath { get; set; }
    }
}
