/*
 * A routed, authorized Blazor list page loads DaykErgazomenosDto rows through DaykHttpService.
 * When ids are passed in, it adds a filter named excludeErgIds that carries them before the first
 * load. IdToDelete must be set before DeleteRow runs; the grid then reloads and the pending id is
 * cleared.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk;

[Authorize, Route("/m/DaykErgazomenoi"), Layout(typeof(LayoutChooser))]
public partial class DaykErgazomenoiList : BaseList<DaykErgazomenosDto>
{
	[Inject] private DaykHttpService DaykHttpService { get; set; }

	[Parameter]
	public List<int> DaykErgazomenoiIds { get; set; }

	[Parameter]
	public bool IsSelectMode { get; set; }

	[Parameter]
	public EventCallback<int> OnDaykErgazomenosSelected { get; set; }

	int? IdToDelete { get; set; }

	protected override void OnInitialized()
	{
		if (DaykErgazomenoiIds is not null)
		{
			InitialFilters.Add(new PropertyFilter("excludeErgIds",
				FilterHelper.EnumerableToPropertyFilterValue(DaykErgazomenoiIds, false)));
		}
	}

	public override async Task LoadSubset()
	{
		// The service method is named by a string from nameof rather than called directly.
		Subset = await DaykHttpService.GetSubset<DaykErgazomenosDto>(SubsetRequest, nameof(DaykHttpService.GetListSubset));
	}

	async Task DeleteRow()
	{
		if (IdToDelete is not null)
			await DaykHttpService.Delete(IdToDelete.Value);
		// The grid reloads even when IdToDelete was null and nothing was deleted.
		ReloadGridData();
		// Clearing the id stops a second DeleteRow call from deleting the same record again.
		IdToDelete = null;
		StateHasChanged();
	}
}
