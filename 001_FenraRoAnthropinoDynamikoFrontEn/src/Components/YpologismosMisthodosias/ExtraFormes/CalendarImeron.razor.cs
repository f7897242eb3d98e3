/*
 * Keeps a parent-owned list of selected days for one calendar and lets the user add, edit, remove
 * or bulk-select days in it, mutating the list in place so the parent sees the changes through the
 * same reference. A day click goes to OpenEditDayModal, which depending on the modes adds the day,
 * removes it, or opens an edit dialog. The dialog works on EditedSelectedDay and keeps a copy in
 * UneditedSelectedDay. The dialog ends through CloseEditDayModal, DeleteEditDayModal or
 * ClearEditDayModal, which call DoModalWork to reset the dialog state and raise DaysChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias.ExtraFormes
{

	[Layout(typeof(LayoutChooser))]
	public partial class CalendarImeron : ComponentBase
	{



        [Parameter]
        public List<SelectedDayDto> SelectedDays { get; set; }

		[Parameter]
		public DateTime CalendarDate { get; set; }
        [Parameter]
        public CalendarMode Mode { get; set; }

        [Parameter]
        public CalendarModalMode CalendarModalMode { get; set; }

        [Parameter]
        public EventCallback DaysChanged { get; set; }
        [Parameter]
        public bool OnlySameMonth { get; set; }
        [Parameter]
        public DateTime? ImerominiaAnaforas { get; set; }
        [Parameter]
        public bool IsEditable { get; set; } = true;
        public bool IsEditDayModalOpen { get; set; }
        public string Titlos { get; set; } = "Επεξεργασία";
        public SelectedDayDto EditedSelectedDay { get; set; }
        public SelectedDayDto UneditedSelectedDay { get; set; }

        /// <summary>
        /// With OnlySameMonth and a reference date set, this is the first day of the reference
        /// month; otherwise the lower bound is left open at DateTime.MinValue.
        /// </summary>
        public DateTime MinImerominiaCalendar
        {
            get
            {
                if (OnlySameMonth)
                {
                    if (ImerominiaAnaforas.HasValue)
                    {
                        return new DateTime(ImerominiaAnaforas.Value.Year, ImerominiaAnaforas.Value.Month, 1);
                    }
                }
                return DateTime.MinValue;
            }
        }

        public DateTime MaxImerominiaCalendar
        {
            get
            {
                if (OnlySameMonth)
                {
                    if (ImerominiaAnaforas.HasValue)
                    {
                        // The first of the month plus one month minus one day gives the month's
                        // last day, for example the 30th when the reference falls in a 30-day
                        // month.
                        return new DateTime(ImerominiaAnaforas.Value.Year, ImerominiaAnaforas.Value.Month, 1).AddMonths(1).AddDays(-1);
                    }
                }
                return DateTime.MaxValue;
            }
        }
        
        /// <summary>
        /// Does nothing unless IsEditable, so read-only calendars ignore clicks.
        /// </summary>
        public void OpenEditDayModal(DateTime selectedCalendarDate)
        {
            if (IsEditable)
            {


                // In OnlyAdd mode nothing is added to the list here; an unknown day starts as not
                // a whole day and is added only when CloseEditDayModal runs.
                if (CalendarModalMode == CalendarModalMode.OnlyAdd)
                {

                    EditedSelectedDay = SelectedDays.FirstOrDefault(l => l.Imerominia.Date == selectedCalendarDate.Date);

                    if (EditedSelectedDay == null)
                    {
                        EditedSelectedDay = new SelectedDayDto(selectedCalendarDate, null, false, false);
                    }

                    CalendarDate = selectedCalendarDate;
                    // This copy is taken before the dialog binds to EditedSelectedDay and edits it
                    // in place, so ClearEditDayModal can put the old values back.
                    UneditedSelectedDay = new SelectedDayDto(EditedSelectedDay.Imerominia, EditedSelectedDay.Lepta, EditedSelectedDay.OlokliriImera, EditedSelectedDay.Nikterino);
                    IsEditDayModalOpen = true;

                }
                else
                {
                    EditedSelectedDay = SelectedDays.FirstOrDefault(l => l.Imerominia.Date == selectedCalendarDate.Date);

                    // In the other modes an unknown day is added at once as a whole day, with no
                    // dialog.
                    if (EditedSelectedDay == null)
                    {
                        EditedSelectedDay = new SelectedDayDto(selectedCalendarDate, null, true, false);

                        SelectedDays.Add(EditedSelectedDay);
                        CalendarDate = selectedCalendarDate;
                    }
                    else
                    {
                        // In Remove mode an existing day is deleted with onlyRemove set, so
                        // DoModalWork does not run, and the notification below reports the
                        // removal. Titlos is set only on this path, so OnlyAdd dialogs show
                        // whatever title was last set.
                        if (Mode != CalendarMode.Remove)
                        {
                            Titlos = $"Επεξεργασία - {EditedSelectedDay.Imerominia.ToString("dd/MM/yyyy")}";
                            UneditedSelectedDay = new SelectedDayDto(EditedSelectedDay.Imerominia, EditedSelectedDay.Lepta, EditedSelectedDay.OlokliriImera, EditedSelectedDay.Nikterino);
                            IsEditDayModalOpen = true;
                        }
                        else
                        {
                            DeleteEditDayModal(true);
                        }

                    }

                }






                // This runs on every editable click, including when only the dialog opened and the
                // list has not changed yet; the callback is not awaited.
                StateHasChanged();
                DaysChanged.InvokeAsync();
            }

		}


        void OnSelectAll()
        {

	        DateTime firstDayOfMonth= new DateTime(CalendarDate.Year, CalendarDate.Month, 1);
	        // For a 31-day month, lastDayOfMonth.Day is 31, so the loop below covers days 1 to 31.
	        DateTime lastDayOfMonth = firstDayOfMonth.AddMonths(1).AddDays(-1);

	        // Days already selected are skipped, so each date appears in the list at most once.
	        // DateTimeExistsInList and the cell lookup only see the first match.
	        for (int i = 1; i<=lastDayOfMonth.Day;i++){

		        DateTime day = new DateTime(CalendarDate.Year,CalendarDate.Month,i);
		        if (!DateTimeExistsInList(day, SelectedDays))
		        {
			        SelectedDays.Add(new SelectedDayDto(day, null, true, false));
		        }
	        }

	        DaysChanged.InvokeAsync();
            StateHasChanged();

        }
        void OnUnselectAll()
        {
            // Like the other edits, clearing raises DaysChanged, so the parent is notified.
            SelectedDays.Clear();
            DaysChanged.InvokeAsync();
            StateHasChanged();

        }

		/// <summary>
		/// Existing entries were already changed in place, so only a day that is new to the list
		/// needs adding.
		/// </summary>
		public void CloseEditDayModal()
		{

			if (!DateTimeExistsInList(EditedSelectedDay.Imerominia,SelectedDays))
			{
				SelectedDays.Add(EditedSelectedDay);
			}
			DoModalWork();

		}

		public void DeleteEditDayModal(bool onlyRemove = false)
		{


			// The lookup is by date, while Remove uses the EditedSelectedDay instance itself.
			if (DateTimeExistsInList(EditedSelectedDay.Imerominia,SelectedDays))
			{
				SelectedDays.Remove(EditedSelectedDay);
			}

            if (!onlyRemove)
            {
                DoModalWork();
            }

		}

		public void ClearEditDayModal()
		{

			// EditedSelectedDay was edited in place through binding, so it is replaced by the copy
			// taken when the dialog opened, which restores its values and moves the day to the end
			// of the list.
			if (DateTimeExistsInList(EditedSelectedDay.Imerominia,SelectedDays))
			{
				SelectedDays.Remove(EditedSelectedDay);
				SelectedDays.Add(UneditedSelectedDay);

			}
			DoModalWork();

		}
		

		/// <summary>
		/// Compares only the date parts, so two times on the same day count as a match.
		/// </summary>
		public bool DateTimeExistsInList(DateTime date, List<SelectedDayDto> list)
		{
			return list.Select(l => l.Imerominia.Date).Any(l => l.Date == date.Date);
		}
		void AddNewDateToList(DateTime date)
		{
			// OpenEditDayModal already re-renders when the calendar is editable; this extra call
			// also re-renders when it is not.
			OpenEditDayModal(date);
			StateHasChanged();
		}

		private void DoModalWork()
		{
			// This must run before EditedSelectedDay is cleared, because it reads that day to move
			// the calendar to the edited date.
			CalendarDate = EditedSelectedDay.Imerominia;
			EditedSelectedDay = null;
			IsEditDayModalOpen = false;
			DaysChanged.InvokeAsync();
			StateHasChanged();
		}




	}
}
