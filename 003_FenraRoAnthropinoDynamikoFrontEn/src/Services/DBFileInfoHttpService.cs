/*
 * CRUD HTTP client for DBFileInfoDto records keyed by int. All behaviour is inherited; the
 * constructor only points baseUrl at /api/DBFileInfo.
 */
using System;

using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class DBFileInfoHttpService : CrudHttpService<DBFileInfoDto, int>
    {
        public DBFileInfoHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            baseUrl = "/api/DBFileInfo";
        }
    }
}
