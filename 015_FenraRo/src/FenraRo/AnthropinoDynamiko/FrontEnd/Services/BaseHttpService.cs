/*
 * Holds what the front-end HTTP services share: the CrudHttpClient, a toaster taken from the
 * service provider, a base URL that subclasses set, and an error callback they hand to the client.
 * The callback shows a message that looks like a JSON string array as one error toast per entry,
 * and anything else as a single toast.
 */
using Microsoft.Extensions.DependencyInjection;

using Sotsera.Blazor.Toaster;

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services
{
    public abstract class BaseHttpService
    {
        protected readonly CrudHttpClient httpSvc;
        protected readonly IToaster toaster;
        protected string baseUrl;
        protected readonly Action<string, string> toasterShowError;

        public BaseHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider)
        {
            httpSvc = taldevelHttpClient;
            toaster = serviceProvider.GetRequiredService<IToaster>();
            toasterShowError = (string url, string errorMsg) =>
            {
                // Single quotes are stripped only for this test, so ['a'] counts as an array; the
                // deserializer still gets the original text, and invalid JSON falls back to one
                // toast.
                var isArray = errorMsg.Replace("'", "").StartsWith("[");
                if (isArray)
                {
                    List<string> errors;
                    try
                    {
                        errors = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(errorMsg);
                    }
                    catch (Newtonsoft.Json.JsonException)
                    {
                        errors = new List<string> { errorMsg };
                    }
                    foreach (var err in errors)
                    {
                        toaster.Error(err, "Σφάλμα");
                    }
                }
                else
                {
                    toaster.Error(errorMsg, "Σφάλμα");
                }
            };
        }
    }
}
