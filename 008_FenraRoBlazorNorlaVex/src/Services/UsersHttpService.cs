/*
 * Implements IUsersManagementHttpService against the ApplicationUsers API. It reads the current
 * user, all users or one by id, updates with PUT, deletes, lists the users from
 * GetUsersInAuthButNotInApp, and imports one of them. Writes show success and error toasts. The
 * reads pass no callbacks.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Sotsera.Blazor.Toaster;
using FenraRo.Blazor.NorlaVex.Models.Dto;

namespace FenraRo.Blazor.NorlaVex.Services;

public class UsersHttpService : IUsersManagementHttpService
{
    public readonly CrudHttpClient _crudHttpClient;
    public readonly ILogger<UsersHttpService> _logger;
    public readonly IToaster _toaster;
    public const string baseUrl = "/api/ApplicationUsers";
    public readonly Action<string, string> _toasterShowError;

    public UsersHttpService(CrudHttpClient crudHttpClient, ILogger<UsersHttpService> logger, IServiceProvider serviceProvider)
    {
        _crudHttpClient = crudHttpClient;
        _logger = logger;
        _toaster = serviceProvider.GetRequiredService<IToaster>();
        // The URL argument is ignored, and only the error message is shown.
        _toasterShowError = (string url, string errorMsg) => { _toaster.Error(errorMsg, "Σφάλμα"); };
    }

    public async Task<ApplicationUserDto> GetMyUserInfo()
    {
        return await _crudHttpClient.GetJson<ApplicationUserDto>($"{baseUrl}/GetMyUserInfo");
    }

    public async Task<List<ApplicationUserDto>> GetAll()
    {
        return await _crudHttpClient.GetJson<List<ApplicationUserDto>>($"{baseUrl}/GetAll");
    }
    public async Task<ApplicationUserDto> GetById(string id)
    {
        // The id goes unencoded into the path as the last segment.
        var url = $"{baseUrl}/GetById/{id}";
        return await _crudHttpClient.GetJson<ApplicationUserDto>(url);
    }

    public async Task Update(ApplicationUserDto dto)
    {
        await _crudHttpClient.PutJson($"{baseUrl}/Update", dto, onSuccess: () => { _toaster.Success("Οι αλλαγές αποθηκεύτηκαν.", "Ενημέρωση"); }, onError: _toasterShowError);
    }

    /// <summary>
    /// Returns true whenever the call returns, whatever the outcome. Success or failure shows only
    /// through the fixed-text toasts.
    /// </summary>
    public async Task<bool> Delete(string id)
    {
        var url = $"{baseUrl}/Delete/{id}";
        await _crudHttpClient.Delete(url, onSuccess: () =>
        {
            _toaster.Success("Ο χρήστης διαγράφηκε με επιτυχία.", "Διαγαφή");
        }, onError: (string errorMsg) =>
        {
            _toaster.Error("Η διαγραφή του χρήστη απέτυχε.", "Διαγαφή");
        });
        return true;
    }

    public async Task<List<ApplicationUserDto>> GetUsersInAuthButNotInApp()
    {
        return await _crudHttpClient.GetJson<List<ApplicationUserDto>>($"{baseUrl}/GetUsersInAuthButNotInApp");
    }
    /// <summary>
    /// Returns the DTO that PostJson yields for the imported user. It shows a success toast, or the
    /// server error through the shared callback.
    /// </summary>
    public async Task<ApplicationUserDto> ImportUserFromAuth(ApplicationUserDto appUserDto)
    {
        return await _crudHttpClient.PostJson<ApplicationUserDto>($"{baseUrl}/ImportUserFromAuth", appUserDto,
            onSuccess: () => { _toaster.Success("Έγινε εισαγωγή του χρήστη.", "Ενημέρωση"); },
            onError: _toasterShowError
            );
    }
}
