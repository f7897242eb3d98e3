/*
 * Loads pages of ThesiDto rows through ThesiHttpService, starting from a filter on today's date
 * plus either a MonadaId filter or Energi and Episimi filters, with a Titlos sort.
 * AfterSubsetLoaded is raised after each load, and Delete acts on IdToDelete, which a caller sets
 * beforehand.
 */
#nullable enable
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Theseis
{
	[Layout(typeof(MainLayout))]
	public partial class TheseisInnerList : BaseList<ThesiDto>
	{
		#region  Parameters
		[Parameter]
		public int? MonadaId { get; set; }
		[Parameter]
		public EventCallback AfterSubsetLoaded { get; set; }
		#endregion

		#region Injections
		[Inject]
		public ThesiHttpService ThesiHttpService { get; set; }
		#endregion

		#region Properties
		public int? IdToDelete { get; set; }
		#endregion

		#region Events
		protected override void OnInitialized()
		{
			// The date filter uses the local clock as two-digit day, two-digit month and
			// four-digit year.
			this.InitialFilters = new List<PropertyFilter>
			{
				new PropertyFilter("imerominia", DateTime.Now.ToString("dd/MM/yyyy")),
			};

			// Without a MonadaId the list is narrowed to Energi and Episimi instead.
			if (MonadaId.HasValue)
			{
				this.InitialFilters.Add(new PropertyFilter("MonadaId", $"{MonadaId.Value}"));
			}
			else
			{
				this.InitialFilters.Add(new PropertyFilter("Energi", $"True"));
				this.InitialFilters.Add(new PropertyFilter("Episimi", $"True"));
			}

			this.InitialSorts = new List<PropertySort>() {
				new PropertySort("Titlos", false)
			};
		}
		#endregion

		#region Methods
		public override async Task LoadSubset()
		{
			Subset = await ThesiHttpService.GetSubset(this.SubsetRequest);

			// Raised only after Subset is assigned, so the parent sees the new rows.
			await this.AfterSubsetLoaded.InvokeAsync();
		}

		public async Task Delete()
		{
			// A null IdToDelete makes Delete do nothing.
			if (IdToDelete != null)
			{
				await ThesiHttpService.DeleteThesi(IdToDelete.Value);
				this.ReloadGridData();

				// Cleared only after the delete and reload, so if the delete throws, IdToDelete
				// stays set.
				IdToDelete = null;
			}
		}
		#endregion
	}
}
