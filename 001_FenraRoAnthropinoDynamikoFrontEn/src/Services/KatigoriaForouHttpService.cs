/*
 * Points the shared CRUD HTTP base class at the ForosKatigoria API route, with ForosKatigoriaDto
 * as its item type and int keys.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    public class KatigoriaForouHttpService : CrudHttpService<ForosKatigoriaDto, int>
    {
        public KatigoriaForouHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider)
        {
            // The base constructor runs first, so this assignment replaces any baseUrl it set.
            baseUrl = "/api/ForosKatigoria";
        }
    }
}
