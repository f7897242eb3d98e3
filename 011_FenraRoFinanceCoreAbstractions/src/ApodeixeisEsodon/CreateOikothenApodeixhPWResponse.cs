/*
 * Returns the created ApodeixhEsodon's Seira, Arithmos and issue date, with ApodeixhId given as a
 * string.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class CreateOikothenApodeixhPWResponse
    {
        public string Seira { get; set; }
        public string Arithmos { get; set; }
        public DateTime HmeromhniaEkdosis { get; set; }
        public string ApodeixhId { get; set; }
    }
}
