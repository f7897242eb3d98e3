/*
 * Transfer object for ErgazomenosEggrafo. It carries protocol details, a KatastasiEggrafou state,
 * Ergazomenos and EidosEggrafou ids, and the stored file's DMS id, domain type, mime type and
 * name. It can also hold the file content inline as base64 text.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using System;
using System.Text.Json.Serialization;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("ErgazomenosEggrafo")]
    public class ErgazomenosEggrafoDto : EntityDto<int>
    {
        public string Sxolia { get; set; }
        public DateTime? ImerominiaProskomisis { get; set; }
        public DateTime? ImerominiaProtokollou { get; set; }
        public string ArithmosProtokollou { get; set; }
        public KatastasiEggrafou KatastasiEggrafou { get; set; }

        public string DmsDomainType { get; set; }
        public int? DmsDomainTypeId { get; set; }
        public string DmsDomainTypePerigrafi { get; set; }
        /// <summary>
        /// Nullable, so a record can exist before any file has been stored for it.
        /// </summary>
        public Guid? DmsId { get; set; }

        public string MimeType { get; set; }

        public int ErgazomenosId { get; set; }
        public int EidosEggrafouId { get; set; }
        public string EidosEggrafouKodikosTaldevel { get; set; }
        public string DocumentName { get; set; }

        /// <summary>
        /// System.Text.Json skips this property both when writing and when reading JSON, so base64
        /// content never travels through that serializer.
        /// </summary>
        [JsonIgnore]
        public string FileBase64 { get; set; }
    }
}
