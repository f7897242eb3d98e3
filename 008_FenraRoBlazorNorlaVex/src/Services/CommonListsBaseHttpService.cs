/*
 * Client for the CommonLists API with one call, which posts a new combobox item and shows a toast
 * on success or failure. The constructor takes the toaster from the service provider and builds
 * the shared error callback.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Sotsera.Blazor.Toaster;
using FenraRo.Core.Models;

namespace FenraRo.Blazor.NorlaVex.Services
{
    public class CommonListsBaseHttpService
    {
        public readonly CrudHttpClient _crudHttpClient;
        public readonly ILogger<CommonListsBaseHttpService> _logger;
        public readonly IToaster _toaster;
        public const string baseUrl = "/api/CommonLists";
        public readonly Action<string, string> _toasterShowError;

        public void ToasterShowSuccess() => _toaster.Success("Οι αλλαγές αποθηκεύτηκαν.", "Ενημέρωση");

        public CommonListsBaseHttpService(CrudHttpClient crudHttpClient, ILogger<CommonListsBaseHttpService> logger, IServiceProvider serviceProvider)
        {
            _crudHttpClient = crudHttpClient;
            _logger = logger;
            _toaster = serviceProvider.GetRequiredService<IToaster>();
            // The error callback ignores the URL argument and shows only the error message.
            _toasterShowError = (string url, string errorMsg) => { _toaster.Error(errorMsg, "Σφάλμα"); };
        }


        /// <summary>
        /// Returns whatever PostJson yields, typed as ComboboxItemNewDto. ConfigureAwait(false)
        /// lets the continuation run without returning to the caller's context.
        /// </summary>
        public async Task<ComboboxItemNewDto> CreateComboboxItemDto(ComboboxItemNewDto comboboxItemNewDto)
        {
            return await _crudHttpClient.PostJson<ComboboxItemNewDto>($"{baseUrl}/CreateComboboxItemDto", comboboxItemNewDto,
                onSuccess: () => { _toaster.Success("Έγινε προσθήκη της νέας τιμής.", "Ενημέρωση"); },
                onError: this._toasterShowError
                ).ConfigureAwait(false);
        }
    }
}
