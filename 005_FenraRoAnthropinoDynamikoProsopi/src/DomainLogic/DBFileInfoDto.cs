/*
 * Transfer object for DatabaseFileInfo rows: a DatabaseFileInfoType, modification time, path and
 * name, plus the file body held in memory as a byte array.
 */
using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("DatabaseFileInfo")]
    public class DBFileInfoDto : EntityDto<int>
    {
        public DatabaseFileInfoType DatabaseFileInfoType { get; set; }
        public DateTime LastModified { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public byte[] FileContent { get; set; }
    }
}
