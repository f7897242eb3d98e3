/*
 * Describes one stored document: its DMS id, owning entity id and type, document type,
 * description, MIME type, extension and a HasPdf flag. DocDmsType is typed as object, so it can
 * hold any value.
 */
using System;

namespace FenraRo.Blazor.NorlaVex.Models.Dto
{
    public class DmsDocumentInfoDto
    {
        public Guid DmsId { get; set; }
        public String EntityId { get; set; } = null!;
        public String EntityType { get; set; } = null!;
        public Object DocDmsType { get; set; } = null!;
        public String Perigrafi { get; set; } = null!;
        public String MimeType { get; set; } = null!;
        public String Extension { get; set; } = null!;
        public bool HasPdf { get; set; }
    }
}
