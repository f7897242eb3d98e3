/*
 * Connects a Telerik grid and page-size changes to the BaseList base class, toggles the open flags
 * of three dialogs, and builds their content as RenderTreeBuilder fragments. The Ypologismos
 * fragment picks one of two parameter sets depending on SelectedYpologismenosErgazomenosId and
 * ErgazomenosId. Both mass-create dialogs get Model.Id and SelectedErgazomenoi, and both call
 * OnApofaseisCreationCompleted when they finish.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.SignalR.Client;

using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

public partial class YpologismosErgazomenoiList
   : BaseList<YpologismosProsopikouErgazomenosListDto>
{
   /// <summary>
   /// Assigns the grid to BaseList.Grid so that base-class list operations can act on it.
   /// </summary>
   private void SetGrid(TelerikGrid<YpologismosProsopikouErgazomenosListDto> grid)
   {
      base.Grid = grid;
   }

   /// <summary>
   /// Forwards the toggle event to the base page-size handler without changing it.
   /// </summary>
   private async Task OnPageSizeChanged(EgMultiToggleButtonEventArgs ps)
   {
      await base.PageSizeChanged(ps);
   }

   #region YpologismosModal

   private void ToggleYpologismosModalDialog()
   {
      IsYpologismosModalOpen = !IsYpologismosModalOpen;
   }

   #endregion

   #region used to open the form according to the structure

   /// <summary>
   /// The two branches use separate sequence ranges (0–5 and 6–9), so Blazor's diff treats them as
   /// different component instances. When SelectedYpologismenosErgazomenosId is null, nothing is
   /// rendered.
   /// </summary>
   private void YpologismosDialogComponent(RenderTreeBuilder builder)
   {
      // With no ErgazomenosId, the dialog gets the calculation date and a callback for moving to
      // the next or previous entry.
      if (SelectedYpologismenosErgazomenosId != null && ErgazomenosId == null)
      {
         builder.OpenComponent<Ypologismos>(0);
         builder.AddAttribute(1, "YpologismosProsopikouErgazomenosId", SelectedYpologismenosErgazomenosId);
         builder.AddAttribute(2, "ImerominiaYpologismou", (DateTime?)Model.ImerominiaYpologismou);
         builder.AddAttribute(3, "IsFromYpologismoProsopikouView", true);
         // The int from SelectedYpologismosChanged is passed on to
         // MoveOnNextOrPreviousYpologismosErgazomenou.
         builder.AddAttribute(4, "SelectedYpologismosChanged",
            EventCallback.Factory.Create<int>(this, MoveOnNextOrPreviousYpologismosErgazomenou));
         // A new empty document list is created on each render.
         builder.AddAttribute(5, "Eggrafa", new List<ErgazomenosEggrafoListDto>());
         builder.CloseComponent();
      }
      else if (SelectedYpologismenosErgazomenosId != null)
      {
         // With ErgazomenosId set, the selected list DTO is passed in place of the date and
         // navigation callback.
         builder.OpenComponent<Ypologismos>(6);
         builder.AddAttribute(7, "YpologismosProsopikouErgazomenosId", SelectedYpologismenosErgazomenosId);
         builder.AddAttribute(8, "YpologismosProsopikou", SelectedYpologismosProsopikouListDto);
         builder.AddAttribute(9, "Eggrafa", new List<ErgazomenosEggrafoListDto>());
         builder.CloseComponent();
      }
   }

   #endregion

   #region MassCreate Apofaseis Klimakiou

   private void ToggleMassCreateApofasiKlimakioModal()
   {
      IsMassCreateApofasiKlimakioModalOpen = !IsMassCreateApofasiKlimakioModalOpen;
   }

   private void MassCreateApofasiKlimakiouDialogComponent(RenderTreeBuilder builder)
   {
      builder.OpenComponent<MassCreateApofasiKlimakiou>(0);
      builder.AddAttribute(1, "YpologismosId", Model.Id);
      builder.AddAttribute(2, "SelectedErgazomenoi", SelectedErgazomenoi);
      // Runs OnApofaseisCreationCompleted once the mass-creation dialog reports it is done.
      builder.AddAttribute(3, "ActionCompleted",
         EventCallback.Factory.Create(this, async () => await OnApofaseisCreationCompleted()));
      builder.CloseComponent();
   }

   #endregion

   #region MassCreate Apofaseis Vathmou

   private void ToggleMassCreateApofasiVathmouModal()
   {
      IsMassCreateApofasiVathmoModalOpen = !IsMassCreateApofasiVathmoModalOpen;
   }

   private void MassCreateApofasiVathmouDialogComponent(RenderTreeBuilder builder)
   {
      builder.OpenComponent<MassCreateApofasiVathmou>(0);
      builder.AddAttribute(1, "YpologismosId", Model.Id);
      builder.AddAttribute(2, "SelectedErgazomenoi", SelectedErgazomenoi);
      builder.AddAttribute(3, "ActionCompleted",
         EventCallback.Factory.Create(this, async () => await OnApofaseisCreationCompleted()));
      builder.CloseComponent();
   }

   #endregion

   /// <summary>
   /// Clears the pending delete id whatever the argument is.
   /// </summary>
   private void OnClosingDeleteConfirmationDialog(object a)
   {
      IdToDelete = null;
   }
}
