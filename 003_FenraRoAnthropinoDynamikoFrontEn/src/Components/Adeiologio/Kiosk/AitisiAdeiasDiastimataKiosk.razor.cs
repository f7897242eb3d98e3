/*
 * Kiosk version of a leave-request interval form that edits one interval at a time through three
 * modals: leave type, start-date calendar and end-date calendar. Each opener stores the interval
 * being edited in SelectedDiastima and sets its modal's flag. The change handlers then write the
 * picked value to that interval, pass it to base-class logic, and close the modal. The change
 * handlers depend on an opener having run first.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.Kiosk
{
	[Layout(typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
	public partial class AitisiAdeiasDiastimataKiosk : AitisiAdeiasDiastimataBase
	{
		public bool IsEidosAdeiasModalOpen { get; set; }
		public bool IsCalendarApoModalOpen { get; set; }
		public bool IsCalendarEosModalOpen { get; set; }
		public DiastimaAdeiasVm SelectedDiastima { get; set; }
		public DateTime SelectedImerominia { get; set; }
		public List<EidosAdeiasDto> EidiAdeiasListForModal { get; set; }

		/// <summary>
		/// Stores the interval and its allowed leave types, then forces a re-render so the modal
		/// appears.
		/// </summary>
		private void OnOpenEidosAdeiasModal(DiastimaAdeiasVm vm, List<EidosAdeiasDto> eidiAdeias)
		{
			SelectedDiastima = vm;
			EidiAdeiasListForModal = eidiAdeias;
			IsEidosAdeiasModalOpen = true;

			StateHasChanged();
		}

		private void OnEidosAdeiasModalClose()
		{
			SelectedDiastima = null;
			EidiAdeiasListForModal = null;
			IsEidosAdeiasModalOpen = false;

			StateHasChanged();
		}

		private async Task OnEidosAdeiasChangedKiosk(int eidosAdeiasId)
		{
			// This must run before the close call, because closing sets SelectedDiastima to null.
			await OnEidosAdeiasChangedInner(SelectedDiastima, eidosAdeiasId);
			OnEidosAdeiasModalClose();
		}

		private async Task OnImeromoniaApoChanged(DateTime imerominia)
		{
			// The date is written onto the interval before the base update runs.
			SelectedDiastima.Apo = imerominia;
			await OnDiastimaVmChanged(SelectedDiastima, true);
			OnCalendarModalClose();
			StateHasChanged();
		}

		private async Task OnImeromoniaEosChanged(DateTime imerominia)
		{
			SelectedDiastima.Eos = imerominia;
			await OnDiastimaVmChanged(SelectedDiastima, true);
			OnCalendarModalClose();
			StateHasChanged();
		}

		private void OnOpenApoCalendarModal(DiastimaAdeiasVm vm)
		{
			SelectedDiastima = vm;

			IsCalendarApoModalOpen = true;
		}

		private void OnOpenEosCalendarModal(DiastimaAdeiasVm vm)
		{
			SelectedDiastima = vm;

			IsCalendarEosModalOpen = true;
		}

		/// <summary>
		/// Resets both calendar flags together but keeps SelectedDiastima set.
		/// </summary>
		private void OnCalendarModalClose()
		{
			SelectedImerominia = default;
			IsCalendarApoModalOpen = false;
			IsCalendarEosModalOpen = false;
			StateHasChanged();
		}
	}
}
