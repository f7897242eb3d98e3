/*
 * ApodeixhEsodonResponse inherits Item from the obsolete ApodeixhEsodonResponce, so code using the
 * new name gets the same shape.
 */
using FenraRo.Core.Models.Http;
using System;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    [Obsolete("Use ApodeixhEsodonResponse instead")]
    public class ApodeixhEsodonResponce : Response
    {
        public ApodeixhEsodonDto Item { get; set; }
    }

    //Typo Fix
    public class ApodeixhEsodonResponse : ApodeixhEsodonResponce { }
}
