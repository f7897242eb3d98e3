using System;
using System.Collections.Generic;


namespace FenraRo.Blazor.NorlaVex.Models.Dto
{
    /// <summary>
    /// Επιτρέπει τα df να επιστρέφονται και ως entity και ως dto, καθώς ο μόνος τρόπος να επεξεργαστώ τα
    /// docdms είναι μέσω του application service
    /// </summary>
    public class DmsDocumentDto : FenraRo.Dms.Core.Interfaces.IDocument
    {
        /// <summary>
        /// The entity is identified by type plus id, and the id is kept as a string so keys of any
        /// type fit.
        /// </summary>
        public String EntityId { get; set; } = null!;
        public String EntityType { get; set; } = null!;
        public Int32 DocDmsId { get; set; }
        public Guid DmsId { get; set; }
        public String ApplicationTag { get; set; } = null!;
        public String Description { get; set; } = null!;
        public String MimeType { get; set; } = null!;

        /// <summary>
        /// Typed as the interface, so serializers cannot create its elements without extra
        /// configuration.
        /// </summary>
        public virtual List<FenraRo.Dms.Core.Interfaces.IDocumentMeta>? DocumentMeta { get; set; }
    }
}
