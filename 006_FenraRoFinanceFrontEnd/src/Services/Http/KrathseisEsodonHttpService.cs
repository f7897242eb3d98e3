/*
 * Reads krathseis for oikothen through one endpoint, /api/esoda/krathseis/oikothen. A GET lists
 * them all, and a POST sends an OikothenDto and returns the missing ones. Both calls hand
 * CrudHttpClient a callback that shows a loading-error toast.
 */
using FenraRo.Blazor.NorlaVex.Extensions;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Krathseis;
using FenraRo.Finance.Core.Abstractions.Oikothen;
using Sotsera.Blazor.Toaster;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;

namespace FenraRo.Finance.FrontEnd.Services.Http;

public class KrathseisEsodonHttpService
{
    protected readonly CrudHttpClient _crudHttpClient;
    protected readonly IToaster _toasterSrv;

    /// <summary>
    /// No trailing slash: GetAll uses the prefix as it is, and GetMissingKrathseisOnOikothen only
    /// appends a query string.
    /// </summary>
    private const string _baseUrl = $"/api/esoda/krathseis/oikothen";

    public KrathseisEsodonHttpService(CrudHttpClient crudHttpClient, IToaster toaster)
    {
        _toasterSrv = toaster;
        _crudHttpClient = crudHttpClient;
    }
    
    #region Get Methods
   
    public async Task<ICollection<KrathshOikothenDto>> GetAll()
    {
        var url = $"{_baseUrl}";
        return await _crudHttpClient.GetJson<ICollection<KrathshOikothenDto>>(url, null, (url, ex) =>
        {
            _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των δεδομένων");
        });
    }

    #endregion

    #region Post Methods

    public async Task<GetMissingKrathseisOikothenResponse> GetMissingKrathseisOnOikothen(OikothenDto oikothen, bool onlyAuto = false)
    {
        // With onlyAuto true the URL becomes /api/esoda/krathseis/oikothen?auto=true; otherwise
        // the request is posted to the bare prefix.
        var url = _baseUrl + (onlyAuto ? "?auto=true" : "");
        return await _crudHttpClient.PostJson<GetMissingKrathseisOikothenResponse>(url, oikothen, null, (url, ex) =>
        {
            _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των δεδομένων");
        });
    }

    #endregion
}
