/*
 * Fields shared by create requests: OfeilethsId, HmerominiaEkdosis and Perigrafi.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Generic;

public interface IEsodaCreateRequest
{
    long OfeilethsId { get; set; }

    DateTime HmerominiaEkdosis { get; set; }

    string Perigrafi { get; set; }
}
