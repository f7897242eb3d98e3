/*
 * Abstract base for create requests, sharing OfeilethsId, HmerominiaEkdosis, Perigrafi and an
 * AuditRecord for IAuditable; the protected constructor leaves instantiation to subclasses.
 */
using System;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Generic.Dtos
{
    public abstract class EsodaBaseCreateRequest : Request, IEsodaCreateRequest, IAuditable
    {
        public long OfeilethsId { get; set; }
        public DateTime HmerominiaEkdosis { get; set; }
        public string Perigrafi { get; set; }

        public AuditRecord AuditRecord { get; set; }

        protected EsodaBaseCreateRequest()
        {
        }
    }
}
