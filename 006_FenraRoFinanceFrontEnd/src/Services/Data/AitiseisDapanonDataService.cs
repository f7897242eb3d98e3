/*
 * Keeps the storage, authentication and HTTP dependencies for the AitiseisDapanon data and ties
 * its lifetime to the authentication state provider. The constructor subscribes HandleAuthChanged
 * to AuthenticationStateChanged and Dispose removes it, so each instance must be disposed or the
 * provider keeps a reference to it and keeps calling the handler.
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
using System.Security.Claims;
using System.Threading.Tasks;

namespace FenraRo.Finance.FrontEnd.Services.Data;

public class AitiseisDapanonDataService : IDisposable
{
	protected ILocalStorage _localStorage { get; set; }
	protected AuthenticationStateProvider _authenticationStateProvider { get; set; }
	protected AitiseisDapanonHttpService _aitiseisDapanonHttpSrv { get; set; }
	protected CrudHttpClient _crudHttpClient { get; set; }
	public AitiseisDapanonDataService(ILocalStorage localStorage, AuthenticationStateProvider authenticationStateProvider, AitiseisDapanonHttpService aitiseisDapanonHttpSrv, CrudHttpClient crudHttpClient)
	{
		_localStorage = localStorage;
		_authenticationStateProvider = authenticationStateProvider;
		_authenticationStateProvider.AuthenticationStateChanged += HandleAuthChanged;
		_aitiseisDapanonHttpSrv = aitiseisDapanonHttpSrv;
		_crudHttpClient = crudHttpClient;
	}

	private async void HandleAuthChanged(Task<AuthenticationState> task)
	{
		ClaimsPrincipal user = (await task)?.User;
	}

	public void Dispose()
	{
		// Removes the same method group the constructor added; without this the provider's event
		// invocation list still holds this instance after disposal.
		this._authenticationStateProvider.AuthenticationStateChanged -= HandleAuthChanged;
		// Tells the runtime that no finalizer needs to run for this instance once it is disposed.
		GC.SuppressFinalize(this);
	}
}
