// Stand-in for Telerik UI for Blazor (upload event arguments), written from this project's callers.
namespace Telerik.Blazor
{
    public enum UploadOperationType { Upload }
}

namespace Telerik.Blazor.Components
{
    public class UploadFileInfo
    {
        public string Name { get; set; }
        public long Size { get; set; }
    }

    public class UploadSuccessEventArgs
    {
        public List<UploadFileInfo> Files { get; set; }
        public UploadOperationType Operation { get; set; }
    }

    public class UploadErrorEventArgs
    {
        public List<UploadFileInfo> Files { get; set; }
        public UploadOperationType Operation { get; set; }
    }
}
