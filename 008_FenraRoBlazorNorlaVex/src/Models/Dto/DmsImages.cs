/*
 * Extends a document description with a Base64 payload. The constructor copies six fields from an
 * existing description. Extension and HasPdf are not copied and keep their defaults.
 */
using System;

namespace FenraRo.Blazor.NorlaVex.Models.Dto
{
    public class DmsImages : DmsDocumentInfoDto
    {
        public DmsImages(DmsDocumentInfoDto dmsDocument)
        {
            DmsId = dmsDocument.DmsId;
            EntityId = dmsDocument.EntityId;
            EntityType = dmsDocument.EntityType;
            DocDmsType = dmsDocument.DocDmsType;
            Perigrafi = dmsDocument.Perigrafi;
            MimeType = dmsDocument.MimeType;
        }
        public String Base64 { get; set; } = null!;
    }
}
