// Stand-in for the outside library VeosTypes (torneTec.Veos.Common.Libraries.VeosTypes): builds message parameters (plain values, files, folders).

namespace torneTec.Veos.Common.Libraries.VeosTypes
{
    /// <summary>
    /// Creates message parameters. A plain value has an empty link info (unless one is given),
    /// a file has the link info <see cref="FileLinkInfo" />, a folder <see cref="FolderLinkInfo" />.
    /// </summary>
    public static class MessageParameter
    {
        public const string FileLinkInfo = "file";
        public const string FolderLinkInfo = "folder";

        public static IOffSimParameterListItem EncodeValueInformation(string value)
        {
            return new ParameterListItem(value, string.Empty);
        }

        public static IOffSimParameterListItem EncodeValueInformation(string value, string linkInfo)
        {
            return new ParameterListItem(value, linkInfo ?? string.Empty);
        }

        public static IOffSimParameterListItem EncodeFileInformation(string filePath)
        {
            return new ParameterListItem(filePath, FileLinkInfo);
        }

        public static IOffSimParameterListItem EncodeFolderInformation(string folderPath)
        {
            return new ParameterListItem(folderPath, FolderLinkInfo);
        }

        private sealed class ParameterListItem : IOffSimParameterListItem
        {
            public ParameterListItem(string value, string linkInfo)
            {
                this.Value = value;
                this.LinkInfo = linkInfo;
            }

            public string Value { get; }

            public string LinkInfo { get; }
        }
    }
}
