/*
 * Backs a detail page that loads one record by its route id, or starts a blank one when the id is
 * 0. The record's HrAppAfora flags are unpacked into a list of ints for a selector, and
 * OnAforaChange packs that list back into the flags. On save, the Monaco editors' text is copied
 * into the model, then the record is created or updated.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services.Http;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.DynamikesProvoles;

[Layout(typeof(Shared.MainLayout))]
[Route("/diaxeirisi/dynamikes-provoles/{DynamikiProvoliId:int}")]
public partial class DynamikiProvoliDetail
{
	[Inject] public DinamikesProvolesHttpService DinamikesProvolesHttpService { get; set; } = null!;
	[Inject] public NavigationManager NavManager { get; set; } = null!;

	[Parameter] public int DynamikiProvoliId { get; set; }

	protected override async Task OnInitializedAsync()
	{
		HrApps = EnumHelper.GetDescriptionsList<HrApp>();

		if (DynamikiProvoliId == 0)
		{
			Model = new DinamikiProvoliDetailDto();
		}
		else
		{
			Model = await DinamikesProvolesHttpService.GetById(DynamikiProvoliId);

			foreach (HrApp val in Enum.GetValues(typeof(HrApp)))
			{
				if (Model.HrAppAfora.HasFlag(val))
				{
					HrAppEnumIds.Add((int)val);
				}
			}
		}

		// This is set only here, so the editors' read-only state reflects KodikosTaldevel as
		// loaded and is not recomputed after a save.
		MonacoOptions.ReadOnly = IsReadOnly;
	}

	MonacoEditorComponent? _monacoSqlServer { get; set; }
	MonacoEditorComponent? _monacoPostgres { get; set; }
	MonacoEditorComponent? _monacoMariaDb { get; set; }

	public DinamikiProvoliDetailDto Model { get; set; } = null!;
	private List<Pair<int, string>> HrApps { get; set; } = null!;
	private List<int> HrAppEnumIds { get; set; } = new List<int>();

	public bool IsReadOnly => !string.IsNullOrEmpty(Model.KodikosTaldevel);

	private BlazorMonaco.Editor.StandaloneEditorConstructionOptions MonacoOptions { get; set; } = new()
	{
		Language = "sql"
	};

	/// <summary>
	/// Two passes make the flags match the selected ids exactly. For example, with ids 1 and 4
	/// selected and flags 1|2 stored, the first loop adds 4 and the second clears 2, leaving 1|4.
	/// </summary>
	private void OnAforaChange()
	{
		foreach (var index in HrAppEnumIds)
		{
			var hrApp = (HrApp)index;
			if (!Model.HrAppAfora.HasFlag(hrApp))
			{
				Model.HrAppAfora = Model.HrAppAfora | hrApp;
			}
		}

		foreach (var value in Enum.GetValues(typeof(HrApp)))
		{
			var hrApp = (HrApp)value;

			if (Model.HrAppAfora.HasFlag(hrApp) && !HrAppEnumIds.Any(id => id == (int)hrApp))
			{
				Model.HrAppAfora = Model.HrAppAfora & ~hrApp;
			}
		}
	}

	private async Task OnSaveClicked()
	{
		// Script text lives in the editors rather than in Model, so it must be pulled in before
		// sending. An editor not yet created leaves its script unchanged.
		await GetValuesFromEditors();

		if (Model.Id == 0)
		{
			var result = await DinamikesProvolesHttpService.Create(Model);
			if (result != null)
			{
				// Setting Id first makes any later save from this instance take the update path.
				Model.Id = result.Id;
				NavManager.NavigateTo($"diaxeirisi/dynamikes-provoles/{result.Id}", false, false);
			}
		}
		else
		{
			var result = await DinamikesProvolesHttpService.Update(Model);
			if (result != null)
			{
				Model = result;
			}
		}

		StateHasChanged();
	}

	private async Task GetValuesFromEditors()
	{
		string val;
		if (_monacoSqlServer != null && _monacoSqlServer._editor != null)
		{
			val = await _monacoSqlServer._editor.GetValue();
			Model.SqlScriptForSqlServer = val;
		}

		if (_monacoPostgres != null && _monacoPostgres._editor != null)
		{
			val = await _monacoPostgres._editor.GetValue();
			Model.SqlScriptForPostgres = val;
		}

		if (_monacoMariaDb != null && _monacoMariaDb._editor != null)
		{
			val = await _monacoMariaDb._editor.GetValue();
			Model.SqlScriptForMariaDb = val;
		}
	}
}
