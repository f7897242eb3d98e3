/*
 * Generic CRUD client for one entity type: each method builds a URL from baseUrl, which a subclass
 * must set before any call, sends the request through CrudHttpClient and returns the response's
 * Model. Create, Update, Patch and Delete also pass a callback that shows a success toast, and
 * every call passes the shared error callback. Subset queries accept two request types, each with
 * its own response shape.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.Core.Models;
using SubsetRequest = FenraRo.Core.Models.SubsetRequest;
using SubsetRequestIndex = FenraRo.Core.Models.SubsetRequestIndex;

using System;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services
{
    public abstract class CrudHttpService<TEntityDto, TPrimaryKey> : BaseHttpService where TEntityDto : IEntityDto<TPrimaryKey>
    {
        public CrudHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider)
        {
        }

        public virtual async Task<TEntityDto> GetById(TPrimaryKey id)
        {
            return await this.GetById<TEntityDto>("", id);
        }

        public virtual async Task<TDto> GetById<TDto>(string endpoint, TPrimaryKey id)
        {
            // With endpoint "" and id 7 this gives {baseUrl}/GetById/7, and endpoint "Detail"
            // gives {baseUrl}/GetDetailById/7.
            var url = $"{baseUrl}/Get{endpoint}ById/{id}";
            var dto = await httpSvc.GetJson<TDto>(url, null, toasterShowError);
            return dto.Model;
        }

        public virtual async Task<TEntityDto> Create(TEntityDto dto)
        {
            var url = baseUrl + "/Create";
            var dtoReturn = await httpSvc.PostJson<TEntityDto>(url, dto, () => toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Δημιουργία"), toasterShowError);
            return dtoReturn.Model;
        }

        public virtual async Task<TEntityDto> Update(TEntityDto dto)
        {
            var url = baseUrl + "/Update";
            var dtoReturn = await httpSvc.PutJson<TEntityDto>(url, dto, () => toaster.Success("Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία"), toasterShowError);
            return dtoReturn.Model;
        }

        /// <summary>
        /// patchUrl goes after a slash and may hold several segments; a non-null successMsg
        /// replaces the default toast text.
        /// </summary>
        public virtual async Task Patch(string patchUrl, string successMsg = null)
        {
            var url = baseUrl + "/" + patchUrl;
            await httpSvc.Patch(url, () => toaster.Success(successMsg ?? "Η διαδικασία ολοκληρώθηκε με επιτυχία", "Ολοκλήρωση"), toasterShowError);
        }

        public virtual async Task Delete(TPrimaryKey id)
        {
            var url = $"{baseUrl}/Delete/{id}";
            await httpSvc.Delete(url, () => toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή"), toasterShowError);
        }

        /// <summary>
        /// The Core SubsetRequest overloads return SubSetResponse, and the DataModel overloads
        /// below return Subset.
        /// </summary>
        public virtual async Task<SubSetResponse<TEntityDto>> GetFullSubset(SubsetRequest subsetRequest)
        {
            return await GetSubset<TEntityDto>(subsetRequest, "GetFullSubset");
        }

        /// <summary>
        /// The endpoint defaults to GetListSubset; the request is posted as the body, and no
        /// success toast is shown.
        /// </summary>
        public virtual async Task<SubSetResponse<TDto>> GetSubset<TDto>(SubsetRequest subsetRequest, string endpoint = "GetListSubset")
        {
            var url = baseUrl + "/" + endpoint;
            var subset = await httpSvc.PostJson<SubSetResponse<TDto>>(url, subsetRequest, null, toasterShowError);
            return subset.Model;
        }

        public virtual async Task<Subset<TEntityDto>> GetFullSubset(DataModel.SubsetRequest subsetRequest)
        {
            return await GetSubset<TEntityDto>(subsetRequest, "GetFullSubset");
        }

        public virtual async Task<Subset<TEntityDto>> GetListSubset(DataModel.SubsetRequest subsetRequest)
        {
            return await GetSubset<TEntityDto>(subsetRequest, "GetListSubset");
        }

        /// <summary>
        /// The same call for the DataModel request, answered as a Subset (TotalLength,
        /// FilteredLength, Data).
        /// </summary>
        public virtual async Task<Subset<TDto>> GetSubset<TDto>(DataModel.SubsetRequest subsetRequest, string endpoint = "GetListSubset")
        {
            var url = baseUrl + "/" + endpoint;
            var subset = await httpSvc.PostJson<Subset<TDto>>(url, subsetRequest, null, toasterShowError);
            return subset.Model;
        }

        public virtual async Task<PreviousNextInfoResponse> GetPreviousNextInfo(SubsetRequestIndex subsetRequest)
        {
            var url = baseUrl + "/GetPreviousNextInfo";
            var subset = await httpSvc.PostJson<PreviousNextInfoResponse>(url, subsetRequest, null, toasterShowError);
            return subset.Model;
        }

        /// <summary>
        /// Yields "value/" or an empty string, so optional segments can be chained: 5 gives "5/"
        /// and null gives "". A non-nullable value type always yields a segment.
        /// </summary>
        protected string NullableToUrl<T>(T value)
        {
            return value != null ? $"{value}/" : String.Empty;
        }

        /// <summary>
        /// Writes only the date as yyyy-MM-dd plus a slash, dropping the time of day; null gives an
        /// empty string.
        /// </summary>
        protected string DateToUrl(DateTime? dateTime)
        {
            return dateTime.HasValue ? $"{dateTime.Value.ToString("yyyy-MM-dd")}/" : String.Empty;
        }

        /// <summary>
        /// %2C is the URL-encoded comma, so {1,2,3} becomes "1%2C2%2C3". No trailing slash is
        /// added, unlike the helpers above, and an empty array gives "".
        /// </summary>
        protected string ArrayToUrl<T>(T[] array)
        {
            return string.Join("%2C", array);
        }
    }
}
