/*
 * Gives each entity service the standard create, read, update, patch and delete calls, building
 * each URL under baseUrl and sending it through CrudHttpClient. Every call routes failures to a
 * toaster. The shared handler shows the Message of a JSON error body when one parses, and the raw
 * text otherwise. Create, Update, Patch and Delete also show a Greek success toast. Subclasses
 * must set baseUrl before any call, since every URL begins with it.
 */
using FenraRo.Blazor.NorlaVex.Exceptions;
using FenraRo.Core.Models;
using Microsoft.Extensions.DependencyInjection;
using Sotsera.Blazor.Toaster;
using System;
using System.Text.Json;
using System.Threading.Tasks;

namespace FenraRo.Blazor.NorlaVex.Services
{
    /// <summary>
    ///     Εκτελεί τις βασικές (Create, Read, Update και Delete) λειτουργίες.
    ///     Επιτρέπει τον ορισμό διαφορετικού τύπου για το ορισμό του κλειδιού της οντότητας.    
    /// </summary>
    public abstract class CrudHttpService<TEntityDto, TPrimaryKey>
           where TEntityDto : IEntityDto<TPrimaryKey>
    {
        public readonly CrudHttpClient _crudHttpClient;
        public readonly IToaster _toaster;
        protected String baseUrl = null!;
        public readonly Action<String, String> _toasterShowError;

        public CrudHttpService(CrudHttpClient crudHttpClient, IServiceProvider serviceProvider)
        {
            _crudHttpClient = crudHttpClient;
            _toaster = serviceProvider.GetRequiredService<IToaster>();
            // Deserializes case-sensitively, unlike CrudHttpClient's response options, so the
            // property names in the error body must match EgExceptionResponse exactly. Only
            // JsonException is caught, so text that is not JSON falls back to being shown raw.
            _toasterShowError = (url, errorMsg) =>
            {
                EgExceptionResponse? errorResponse = null;
                try
                {
                    errorResponse = JsonSerializer.Deserialize<EgExceptionResponse>(errorMsg);
                }
                catch (JsonException)
                {
                }
                _toaster.Error(errorResponse?.Message ?? errorMsg, "Σφάλμα");
            };
        }

        #region GET METHODS
        /// <summary>
        /// Works like GetSubset, but posts to the GetFullSubset endpoint and fixes the item type to
        /// TEntityDto.
        /// </summary>
        public async Task<FilteredSortedResponseDto<TEntityDto>?> GetFullSubset(SearchPagingDto searchPagingDto)
        {
            return await GetSubset<TEntityDto>(searchPagingDto, "GetFullSubset");
        }

        /// <summary>
        /// Filtering and paging travel in a POST body. For example, a baseUrl of /api/users gives
        /// /api/users/GetPaged. Returns null after a failure, once the error toast has been shown.
        /// </summary>
        public async Task<FilteredSortedResponseDto<TDto>?> GetSubset<TDto>(SearchPagingDto searchPagingDto, String endpoint = "GetPaged")
        {
            var url = $"{baseUrl}/{endpoint}";
            return await _crudHttpClient.PostJson<FilteredSortedResponseDto<TDto>>(url, searchPagingDto, onError: _toasterShowError).ConfigureAwait(false);
        }

        /// <summary>
        /// An id of 0 means a new record and fetches the server's default values instead. So id 0
        /// calls GetNewItemWithDefaultValues and id 7 calls GetById/7. The id is an int whatever
        /// TPrimaryKey is.
        /// </summary>
        public async Task<TDto?> GetById<TDto>(int id)
        {
            String url;
            if (id == 0)
            {
                url = $"{baseUrl}/GetNewItemWithDefaultValues";
            }
            else
            {
                url = $"{baseUrl}/GetById/{id}";
            }
            return await _crudHttpClient.GetJson<TDto?>(url, onError: _toasterShowError).ConfigureAwait(false);
        }

        public async Task<TDto?> GetNewItemWithDefaultValues<TDto>()
        {
            var url = $"{baseUrl}/GetNewItemWithDefaultValues";
            return await _crudHttpClient.GetJson<TDto?>(url, onError: _toasterShowError).ConfigureAwait(false);
        }
        #endregion

        #region POST METHODS        
        /// <summary>
        /// Returns the deserialized server response, or null after a failure.
        /// </summary>
        public async Task<TEntityDto?> Create(TEntityDto dto)
        {
            var url = $"{baseUrl}/Create";
            var resp = await _crudHttpClient.PostJson<TEntityDto?>(url, dto, onSuccess: () =>
            {
                _toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Ενημέρωση");
            }, onError: _toasterShowError).ConfigureAwait(false);

            return resp;
        }

        #endregion

        #region PUT METHODS
        public async Task Update(TEntityDto dto)
        {
            var url = $"{baseUrl}/Update";
            await _crudHttpClient.PutJson(url, dto, onSuccess: () =>
            {
                _toaster.Success("Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", "Ενημέρωση");
            }, onError: _toasterShowError).ConfigureAwait(false);
        }
        #endregion

        #region PATCH METHODS
        /// <summary>
        /// patchUrl is appended to baseUrl as is, so it must carry the action and any id or query.
        /// successMsg replaces the default success text.
        /// </summary>
        public async Task Patch(string patchUrl, String? successMsg = null)
        {
            var url = $"{baseUrl}/{patchUrl}";
            await _crudHttpClient.Patch(url, onSuccess: () =>
            {
                _toaster.Success(successMsg ?? "Η διαδικασία ολοκληρώθηκε με επιτυχία", "Ολοκλήρωση");
            }, onError: _toasterShowError).ConfigureAwait(false);
        }

        #endregion

        #region DELETE METHODS
        /// <summary>
        /// Uses its own error callback because CrudHttpClient.Delete passes only a message, already
        /// taken from a JSON error body. The error toast carries the same title as the success
        /// toast.
        /// </summary>
        public async Task Delete(TPrimaryKey id)
        {
            var url = $"{baseUrl}/Delete/{id}";
            await _crudHttpClient.Delete(url, onSuccess: () =>
            {
                _toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή");
            }, onError: (errorMsg) =>
            {
                _toaster.Error(errorMsg, "Διαγραφή");
            }).ConfigureAwait(false);
        }
        #endregion
    }
}
