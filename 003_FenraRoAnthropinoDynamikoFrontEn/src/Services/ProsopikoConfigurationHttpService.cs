/*
 * Fetches the front-end options from the ProsopikoConfiguration endpoint and keeps the last result
 * in a field. Later calls on the same instance can reuse it.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using Microsoft.Extensions.Logging;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class ProsopikoConfigurationHttpService : ConfigurationHttpService
    {
        private ProsopikoFrontEndOptions? _frontEndOptions;

        public ProsopikoConfigurationHttpService(CrudHttpClient http, ILogger<ConfigurationHttpService> logger, IToaster toaster)
            : base(http, logger, toaster)
        {
        }

        public async Task<ProsopikoFrontEndOptions> GetProsopikoFrontEndOptions(bool getFromCache = true)
        {
            // With getFromCache false, or before any non-null result, the server is asked again.
            if (getFromCache && this._frontEndOptions != null)
            {
                return this._frontEndOptions;
            }

            var url = $"/api/ProsopikoConfiguration/GetFrontEndOptions";
            var result = await this.crudHttpClient.GetJson<ProsopikoFrontEndOptions>(url);

            // The field is overwritten even when Model is null, which drops any earlier cached
            // options.
            this._frontEndOptions = result.Model;

            return this._frontEndOptions;
        }
    }
}
