/*
 * Describes one approval of a leave request and decides when two approvals count as the same.
 * Equals compares saved approvals by Id, and compares unsaved ones by request plus the first
 * identifying key both carry. GetHashCode hashes only the request so that it agrees with either
 * path.
 */
using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.Core.Domain.Auditing;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("AitisiAdeiasEgkrisi")]
    public class AitisiAdeiasEgkrisiDto : EntityDto<int>,
        IAudited, IAitisiAdeiasEgkrisi
    {
        public int SeiraEgkrisis { get; set; }
        public KatastasiEgrisisAitisis KatastasiEgrisisAitisis { get; set; }

        /// <summary>
        /// Computed from the current KatastasiEgrisisAitisis through EnumHelper.GetDescription on
        /// each read; it is not stored.
        /// </summary>
        public string KatastasiEgrisisAitisisDescription => EnumHelper.GetDescription(KatastasiEgrisisAitisis);
        public string? Scholio { get; set; }
        public int AitisiAdeiasId { get; set; }
        public int? AitisiAdeiasEgkrisiRithmisiId { get; set; }
        public TroposEgkriseonAitiseonAdeion? TroposEgkrisis { get; set; }
        public int? ErgazomenosEgkrisisId { get; set; }
        public string? EgkritisOnomateponimo { get; set; }
        public int? ThesiEgkrisisId { get; set; }
        public string? ThesiPouEgkrineiPerigrafi { get; set; }
        public int? MonadaPouEgkrineiId { get; set; }
        public string? MonadaPouEgkrineiPerigrafi { get; set; }
        public string? AitisiAdeiasEgkrisiRithmisiPerigrafi { get; set; }
        public string CreatorUserId { get; set; }
        public DateTime CreationTime { get; set; }
        public string LastModifierUserId { get; set; }
        public DateTime? ImerominiaTropopoiisis { get; set; }
        public DateTime? LastModificationTime { get; set; }

        /// <summary>
        /// When both Ids are above zero, only the Ids are compared. Otherwise the approvals must
        /// share AitisiAdeiasId, and are then judged by the first key both have set, in the order
        /// ErgazomenosEgkrisisId, ThesiEgkrisisId, MonadaPouEgkrineiId,
        /// AitisiAdeiasEgkrisiRithmisiId. An earlier key that differs decides the answer even when
        /// a later key matches: two approvals of request 7 with ErgazomenosEgkrisisId 3 and 4 but
        /// the same ThesiEgkrisisId 9 are unequal. With no shared key, or an argument of another
        /// type, the result is false.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is AitisiAdeiasEgkrisiDto)
            {
                var other = obj as AitisiAdeiasEgkrisiDto;
                // When one approval is saved and the other is not, the comparison falls through to
                // the key checks below.
                if (other!.Id > 0 && Id > 0)
                {
                    return other.Id == Id;
                }
                else
                {
                    if (other.AitisiAdeiasId != AitisiAdeiasId)
                    {
                        return false;
                    }
                    if (other.ErgazomenosEgkrisisId.HasValue && ErgazomenosEgkrisisId.HasValue)
                    {
                        return other.ErgazomenosEgkrisisId.Value == ErgazomenosEgkrisisId.Value;
                    }
                    if (other.ThesiEgkrisisId.HasValue && ThesiEgkrisisId.HasValue)
                    {
                        return other.ThesiEgkrisisId.Value == ThesiEgkrisisId.Value;
                    }
                    if (other.MonadaPouEgkrineiId.HasValue && MonadaPouEgkrineiId.HasValue)
                    {
                        return other.MonadaPouEgkrineiId.Value == MonadaPouEgkrineiId.Value;
                    }
                    if (other.AitisiAdeiasEgkrisiRithmisiId.HasValue && AitisiAdeiasEgkrisiRithmisiId.HasValue)
                    {
                        return other.AitisiAdeiasEgkrisiRithmisiId.Value == AitisiAdeiasEgkrisiRithmisiId.Value;
                    }
                }
            }
            return false;
        }
        public override int GetHashCode()
        {

            // The hash uses only the request, which approvals that compare equal share, so equal
            // approvals always hash alike.
            return AitisiAdeiasId.GetHashCode();
        }
    }
}
