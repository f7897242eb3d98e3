/*
 * A base Blazor component that wraps a list of DTOs in collapsible view models and shows them in
 * pages. Assigning InitialList rebuilds every view model as collapsed, then
 * _doRequiredJobsForTheList decides whether to page and fills PageData. Adding an item puts it
 * expanded at the front of all three lists. Deleting removes the item whose id is in IdToDelete.
 * Both raise OnEntityStateChanged, with false after an add and true after a delete.
 */
#region usings

using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Sotsera.Blazor.Toaster.Core.Models;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.Core;
using FenraRo.Core.Models;

#endregion

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Components;

public abstract class CollapsablePagedList<Dto, CVm> : ComponentBase
	where Dto : EntityDto<int>, new()
	where CVm : CollapsableViewModel<Dto>, new()
{
	protected CollapsablePagedList()
	{

	}

	public List<CVm> CollapsableVM { get; set; }

	private List<Dto> initialList;

	[Parameter]
	public int? ErgazomenosId { get; set; }
	[Parameter]
	public EventCallback<bool> OnEntityStateChanged { get; set; }

	[Parameter]
	public virtual List<Dto> InitialList
	{
		get => initialList;
		set
		{
			// A null value becomes an empty list, so later Count, Insert and Remove calls have a
			// list to work on.
			initialList = value ?? new List<Dto>();
			CollapsableVM = InitialList.Select(g =>
			{
				var cvm = new CVm();
				cvm.IsCollapsed = true;
				cvm.Model = g;
				return cvm;
			}).ToList();

			// This must run after CollapsableVM is rebuilt, because it slices that list into
			// PageData.
			_doRequiredJobsForTheList();
			StateHasChanged();
		}
	}

	public List<CVm> PageData { get; set; }
	public List<int?> PageSizes { get => new() { 5, 10, 25, 50 }; }
	public int PageSize { get; set; } = 5;
	public int Page { get; set; } = 1;
	public int? IdToDelete{ get; set; } = null;
	public bool IsVMInitialized { get; set; } = false;
	public bool IsCollapsableList { get; set; } = false;
	public bool IsPagedList { get; set; } = false;
	public int NewDtoId { get; set; } = -1;

	public SubsetRequest EggrafaSubsetRequest { get; set; } = new SubsetRequest()
	{
		StartIndex = 0,
		Length = 100,
		Sorts = new List<PropertySort>(),
		Filters = new List<PropertyFilter>()
	};

	public async Task OnAddItemClicked(Dto dto)
	{
		var cvmdto = new CVm()
		{
			IsCollapsed = false,
			Model = dto
		};

		if (InitialList == null) InitialList = new List<Dto>();

		InitialList.Insert(0, dto);

		CollapsableVM.Insert(0, cvmdto);
		PageData.Insert(0, cvmdto);

		NewDtoId--;

		await OnEntityStateChanged.InvokeAsync(false);
	}

	public async Task DeleteEntity()
	{
		if (IdToDelete != null)
		{
			// If no view model has a matching id, this is null and the Remove below removes
			// nothing.
			var vMtoDelete = CollapsableVM.Where(a => a.Model.Id == IdToDelete).FirstOrDefault();
			// The row's own item first: lists that share one InitialList each number their new rows from -1.
			var dtoToDelete = InitialList.Where(ge => ge == vMtoDelete?.Model).FirstOrDefault() ?? InitialList.Where(ge => ge.Id == IdToDelete).FirstOrDefault();

			InitialList.Remove(dtoToDelete);
			CollapsableVM.Remove(vMtoDelete);

			// Sorts the view models by ascending Id.
			CollapsableVM = CollapsableVM.OrderBy(cge => cge.Model.Id).ToList();

			IdToDelete = null;
		}

		await OnEntityStateChanged.InvokeAsync(true);
	}

	public virtual void _doRequiredJobsForTheList()
	{
		// With 5 items the list is collapsible and paged; with 4, every item is shown on one page.
		if (InitialList.Count() >= 5)
		{
			IsCollapsableList = true;
			IsPagedList = true;
		}
		else
		{
			IsCollapsableList = false;
			IsPagedList = false;
		}

		if (IsPagedList)
		{
			// For example, Page 3 with PageSize 10 skips 20 items and takes items 21 to 30.
			PageData = CollapsableVM.Skip((Page - 1) * PageSize).Take(PageSize).ToList();
		}
		else
		{
			PageData = CollapsableVM.ToList();
		}
	}

	public virtual void OnPageChanged(int page)
	{
		Page = page;
		PageData = CollapsableVM.Skip((Page - 1) * PageSize).Take(PageSize).ToList();
	}

	public virtual void OnPageSizeChanged(int newPageSize)
	{
		PageSize = newPageSize;
		// Goes back to page 1 so that the new size slices from the first item.
		OnPageChanged(1);
	}
}
