/*
 * Caches the SeiraApodeixhsEsodonDto list fetched through ApodeixeisEsodonHttpService and hands
 * out copies of it. GetSeiresAsync asks the server only while the cache is empty and fills it
 * through SetSeires on an Ok status; SetSeires can also be called directly to seed or replace the
 * cache. Like the other data services, it subscribes to authentication changes in the constructor
 * and unsubscribes in Dispose.
 */
using FenraRo.Core.Models.Common;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.ViewModels;
using FluentValidation.Results;
using Microsoft.AspNetCore.Components.Authorization;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace FenraRo.Finance.FrontEnd.Services.Data;

public class ApodeixeisEsodonDataService : IDisposable
{
	protected ILocalStorage _localStorage { get; set; }
	protected AuthenticationStateProvider _authenticationStateProvider { get; set; }
	protected ApodeixeisEsodonHttpService _apodeixeisEsodonHttpSrv { get; set; }
	protected CrudHttpClient _crudHttpClient { get; set; }


	/// <summary>
	/// Starts as an empty list, which GetSeiresAsync treats as not yet loaded.
	/// </summary>
	private IList<SeiraApodeixhsEsodonDto> Seires { get; set; } = new List<SeiraApodeixhsEsodonDto>();


	public ApodeixeisEsodonDataService(ILocalStorage localStorage, AuthenticationStateProvider authenticationStateProvider, ApodeixeisEsodonHttpService apodeixeisEsodonHttpSrv, CrudHttpClient crudHttpClient)
	{
		_localStorage = localStorage;
		_authenticationStateProvider = authenticationStateProvider;
		_authenticationStateProvider.AuthenticationStateChanged += HandleAuthChanged;
		_apodeixeisEsodonHttpSrv = apodeixeisEsodonHttpSrv;
		_crudHttpClient = crudHttpClient;
	}

	public void SetSeires(IEnumerable<SeiraApodeixhsEsodonDto> seires)
	{
		// Copies the input, so later changes to the caller's sequence do not reach the cache; a
		// null argument throws from ToList.
		Seires = seires.ToList();
	}

	public async Task<ICollection<SeiraApodeixhsEsodonDto>> GetSeiresAsync()
	{
		// An Ok response with no items leaves the cache empty, so every later call sends the
		// request again; a non-Ok status also leaves it empty and is retried next time.
		if (!Seires.Any())
		{
			SeiraApodeixhsEsodonListResponse response = await _apodeixeisEsodonHttpSrv.GetSeires();
			if (response.StatusCode == MethodStatusCode.Ok)
			{
				SetSeires(response.Items);
			}
		}

		// Returns a new list, so callers cannot change the cached one.
		return Seires.ToList();
	}

	private async void HandleAuthChanged(Task<AuthenticationState> task)
	{
		ClaimsPrincipal user = (await task)?.User;
	}

	public void Dispose()
	{
		this._authenticationStateProvider.AuthenticationStateChanged -= HandleAuthChanged;
		GC.SuppressFinalize(this);
	}
}
