/*
 * Lists the versions of one organogramma in a dropdown and lets the user add, edit or delete a
 * version through a detail modal. The parent passes in the organogramma, its versions and the
 * selected version, and the setters copy these into a dropdown collection and a selected id. Save
 * and delete first call the HTTP service, then update the local dropdown collection, raise the
 * parent callbacks and send the selection to the parent again.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.OrganogrammaTree;


[Layout(typeof(MainLayout))]
public partial class OrganogrammaVersionsView
{
	private List<OrganogrammaVersionDto> versions;

	private OrganogrammaVersionDto selectedOrganogrammaVersion;

	[Parameter]
	public OrganogrammaDto SelectedOrganogramma { get; set; }


	[Parameter]
	public OrganogrammaVersionDto SelectedOrganogrammaVersion
	{
		get { return selectedOrganogrammaVersion; }
		set
		{
			selectedOrganogrammaVersion = value;
			SelectedOrganogrammaVersionId = value?.Id;
		}
	}

	[Parameter]
	public EventCallback<OrganogrammaVersionDto> OnOrganogrammaVersionChange { get; set; }

	[Parameter]
	public EventCallback<OrganogrammaVersionDto> OnOrganogrammaVersionAdd { get; set; }

	[Parameter]
	public EventCallback<OrganogrammaVersionDto> OnOrganogrammaVersionRemove { get; set; }

	[Parameter]
	public List<OrganogrammaVersionDto> Versions
	{
		get { return versions; }
		set
		{
			versions = value;
			// The dropdown uses its own copy, so adds and removes made here leave the parent's
			// list as it is. Passing null here throws, because the ObservableCollection
			// constructor rejects a null source.
			OrganogrammaVersionsDdl = new ObservableCollection<OrganogrammaVersionDto>(value);
		}
	}

	[Inject]
	public OrganogrammaHttpService OrganogrammaHttpService { get; set; }

	public ObservableCollection<OrganogrammaVersionDto> OrganogrammaVersionsDdl { get; set; }


	public OrganogrammaVersionDto EditOrganogrammaVersion { get; set; }

	public int? IdToDelete { get; set; }
	public int? SelectedOrganogrammaVersionId { get; set; }


	/// <summary>
	/// The modal stays open for as long as a version is being edited, and OnCloseClicked closes it
	/// by clearing that version.
	/// </summary>
	protected bool IsDetailModalOpen => EditOrganogrammaVersion != null;
	protected string DetailModalTitle { get; set; }

	public OrganogrammaVersionsView()
	{
	}


	protected override void OnInitialized()
	{
		SelectedOrganogrammaVersionId = SelectedOrganogrammaVersion?.Id;
	}


	protected void OnAddClicked()
	{
		DetailModalTitle = "Προσθέστε Έκδοση Οργανογράμματος";
		// The new DTO keeps Id 0, which onSaveClicked takes to mean it must be created.
		EditOrganogrammaVersion = new OrganogrammaVersionDto() { OrganogrammaId = SelectedOrganogramma.Id };
	}

	protected void OnEditClicked()
	{
		DetailModalTitle = "Επεξεργασία Έκδοσης Οργανογράμματος";
		// The modal edits the selected DTO itself rather than a copy.
		EditOrganogrammaVersion = SelectedOrganogrammaVersion;
	}

	protected async Task onSaveClicked()
	{
		// An Id of 0 marks a version that the server does not store yet.
		if (EditOrganogrammaVersion.Id == 0)
		{
			// The server's returned DTO replaces the draft, so the new Id is the one added to the
			// dropdown and passed to the parent.
			EditOrganogrammaVersion = await OrganogrammaHttpService.CreateVersion(EditOrganogrammaVersion);
			OrganogrammaVersionsDdl.Add(EditOrganogrammaVersion);
			await OnOrganogrammaVersionAdd.InvokeAsync(EditOrganogrammaVersion);
		}
		else
		{
			await OrganogrammaHttpService.UpdateVersion(EditOrganogrammaVersion);
		}
		await OnOrganogrammaVersionChanged(EditOrganogrammaVersion?.Id);
		OnCloseClicked();
	}

	protected async Task OnDeleteClicked()
	{
		// The lookup runs before the delete so the removed DTO can still be passed to the parent.
		// IdToDelete must be set, or .Value throws.
		var selectedOrganogramma = Versions.FirstOrDefault(x => x.Id == IdToDelete.Value);
		await OrganogrammaHttpService.DeleteVersion(IdToDelete.Value);
		await OnOrganogrammaVersionRemove.InvokeAsync(selectedOrganogramma);
		OrganogrammaVersionsDdl.Remove(selectedOrganogramma);
		// Passing null clears the selection and tells the parent that no version is chosen.
		await OnOrganogrammaVersionChanged(null);
		IdToDelete = null;

		StateHasChanged();
	}



	protected void OnCloseClicked()
	{
		EditOrganogrammaVersion = null;
		StateHasChanged();
	}


	protected async Task OnOrganogrammaVersionChanged(int? selectedId)
	{
		OrganogrammaVersionDto organogrammaVersion = null;
		// The component renders once with no selection before the new id is applied.
		SelectedOrganogrammaVersionId = null;
		StateHasChanged();


		SelectedOrganogrammaVersionId = selectedId;
		if (selectedId.HasValue)
		{
			// A null id, or an id not found in Versions, sends null to the parent.
			organogrammaVersion = Versions.FirstOrDefault(x => x.Id == selectedId.Value);
		}
		await OnOrganogrammaVersionChange.InvokeAsync(organogrammaVersion);
	}
}
