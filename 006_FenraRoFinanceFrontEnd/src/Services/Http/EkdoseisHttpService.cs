/*
 * Reads version and update information from the /api/version endpoints, all through
 * CrudHttpClient.GetJson. Every call, including CompleteUpdate, is a GET. Each returns null on
 * failure after the default error toast.
 */
using FenraRo.Core.Models;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
    public class EkdoseisHttpService
    {
        protected readonly CrudHttpClient _crudHttpClient;
        private const string _baseUrl = "/api/version";

        public EkdoseisHttpService(CrudHttpClient crudHttpClient)
        {
            _crudHttpClient = crudHttpClient;
        }

        public async Task<VersionInfoDto> GetAppVersion()
        {
            string finalUrl = _baseUrl +"/AppVersion";
            return await _crudHttpClient.GetJson<VersionInfoDto>(finalUrl);
        }

        public async Task<ProductVersionsInfoDto> GetAllProductVersionsInfo()
        {
            string finalUrl = _baseUrl +"/GetAllProductVersionsInfo";
            return await _crudHttpClient.GetJson<ProductVersionsInfoDto>(finalUrl);
        }

        public async Task<VersionInfoDto> GetAppVersionRefreshed()
        {
            string finalUrl = _baseUrl +"/AppVersionRefreshed";
            return await _crudHttpClient.GetJson<VersionInfoDto>(finalUrl);

        }

        public async Task<object> CompleteUpdate(string version)
        {
            // The version string is appended as-is as the last path segment. The response is read
            // as a plain object.
            string finalUrl = _baseUrl +"/CompleteUpdate/" + version;
            return await _crudHttpClient.GetJson<object>(finalUrl);
        }

        public async Task<VersionProgressInfoDto> GetUpdateInfo()
        {
            string finalUrl = _baseUrl +"/Update/ProgressInfo";
            // The progress endpoint is nested under Update, so the final path is
            // "/api/version/Update/ProgressInfo".
            return await _crudHttpClient.GetJson<VersionProgressInfoDto>(finalUrl);
        }
    }
}
