/*
 * Extension helpers on payroll calculation DTOs. One finds the dates on which DedomenaApousion and
 * DedomenaApergion records fall on the same day, and another turns that into a yes or no. A third
 * builds a notification group name from whichever ids a YpologismosMisthodosiasBasicRequest
 * carries.
 */
#nullable disable
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public static class YpologismosMisthodosiasErgazomenosExtensions
    {
        public static bool ApergiaKaiApousiaEpikaliptontai(this YpologismosMisthodosiasErgazomenosDetailDto ypolErgazomenou)
        {
            // True when ImeresPouApergiaKaiApousiaEpikaliptontai yields at least one date.
            return ypolErgazomenou.ImeresPouApergiaKaiApousiaEpikaliptontai().Count() > 0;
        }

        /// <summary>
        /// Μέρες απουσίας που να αντίστοιχούν και σε κάποια μέρα απεργίας που επικαλύτπονται.
        /// </summary>
        public static List<DateTime> ImeresPouApergiaKaiApousiaEpikaliptontai(this YpologismosMisthodosiasErgazomenosBaseDto ypolErgazomenou)
        {
            // A null on either side gives an empty list rather than an exception.
            if (ypolErgazomenou.DedomenaApousion == null || ypolErgazomenou.DedomenaApergion == null)
            {
                return new List<DateTime>();
            }

            // Inner join on the date part, so the time of day is ignored and each matching pair
            // gives one entry. For example, two DedomenaApousion records and one DedomenaApergion
            // record on the same day return that date twice. A pair is kept when either side has
            // OlokliriImera set.
            return ypolErgazomenou.DedomenaApousion
               .Join(
               ypolErgazomenou.DedomenaApergion,
               apousia => apousia.Imerominia.Date,
               apergia => apergia.Imerominia.Date,
               (apousia, apergia) => new SelectedDayDto(apousia.Imerominia, null, apousia.OlokliriImera || apergia.OlokliriImera, false))
               .Where(y => y.OlokliriImera).Select(y => y.Imerominia.Date).ToList() ?? new List<DateTime>();
        }
        public static string GetEmailApodeixisPliromisNotificationGroup(this YpologismosMisthodosiasBasicRequest request)
        {
            if (request != null)
            {
                // Checked first, so this id wins even when the other two ids are also set.
                if (request.YpologismosMisthodosiasErgazomenosId != null)
                {
                    return $"pub_sendEmailPliromis_yme_{request.YpologismosMisthodosiasErgazomenosId.Value}";
                }
                else if (request.YpologismosMisthodosiasId != null && request.ErgazomenosId == null)
                {
                    return $"pub_sendEmailPliromis_ym_{request.YpologismosMisthodosiasId.Value}";
                }
                else if (request.YpologismosMisthodosiasId != null && request.ErgazomenosId != null)
                {
                    // For YpologismosMisthodosiasId 5 and ErgazomenosId 7 this gives
                    // pub_sendEmailPliromis_sem_5_7.
                    return $"pub_sendEmailPliromis_sem_{request.YpologismosMisthodosiasId.Value}_{request.ErgazomenosId.Value}";
                }
            }

            // Reached for a null request, or when neither YpologismosMisthodosiasErgazomenosId nor
            // YpologismosMisthodosiasId is set, including a request that carries only
            // ErgazomenosId.
            throw new Exception("Invalid YpologismosMisthodosiasBasicRequest");
        }
    }
}
