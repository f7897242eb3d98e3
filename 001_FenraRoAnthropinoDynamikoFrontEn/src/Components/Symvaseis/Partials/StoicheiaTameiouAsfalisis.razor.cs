/*
 * Shows the insurance fund entries of the contract being edited as a paged list of collapsible
 * items, with an add button and a delete confirmation dialog. OnInitialized takes the contract
 * from the state service, makes sure its entry list exists, and wraps each entry in a view model
 * that starts collapsed. Deleting takes two steps: a detail component's delete callback stores
 * IdToDelete, which makes the dialog visible. Confirming calls the HTTP service and removes the
 * entry locally, while cancelling only clears the id.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.Core;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Symvaseis.Partials;

[Layout(typeof(LayoutChooser))]
public class StoicheiaTameiouAsfalisis : CollapsablePagedList<SymvasiStoicheiaTameiouAsfalisisDto, CollapsableViewModel<SymvasiStoicheiaTameiouAsfalisisDto>>
{
    [Parameter]
    public MisthodosiaSymvaseisStateService SymvaseisStateService { get; set; }
    [Inject]
    public SymvasiStoicheiaTameiouAsfalisisHttpService SymvasiStoicheiaTameiouAsfalisisHttpService { get; set; }
    public SymvasiMisthodosiasMePeriferiakousDto symvasi { get; set; }
    public Dictionary<string, List<IkaEidikotitaDto>> AllIkaEidikotites { get; set; } = new();
    public override List<SymvasiStoicheiaTameiouAsfalisisDto>? InitialList { get; set; }
    public List<Pair<int, string>> ProtypaApd { get; set; }
    public List<Pair<string, string>> IkaEidikotitesList { get; set; }
    public List<IkaKadApdDto> IkaKads { get; set; }
    public List<IkaEidikiPeriptosiDto> IkaEidikesPeriptoseis { get; set; }

    protected override void OnInitialized()
    {
        // EditSymvasi must be a SymvasiMisthodosiasMePeriferiakousDto, because the as cast gives
        // null otherwise and the next line then throws.
        symvasi = SymvaseisStateService.EditSymvasi as SymvasiMisthodosiasMePeriferiakousDto;
        if (symvasi.StoicheiaTameion == null)
            symvasi.StoicheiaTameion = new List<SymvasiStoicheiaTameiouAsfalisisDto>();
        // InitialList is the contract's own list object, so any change made through one reference
        // also shows through the other.
        InitialList = symvasi.StoicheiaTameion;
        CollapsableVM = symvasi.StoicheiaTameion?.Select(g => new CollapsableViewModel<SymvasiStoicheiaTameiouAsfalisisDto>
        {
            IsCollapsed = true,
            Model = g
        }).ToList();
        // The flag is set only after CollapsableVM holds the wrapped entries, so the base class's
        // list work sees the view models in place.
        IsVMInitialized = true;
        _doRequiredJobsForTheList();
    }

    public async Task OnStoixeioAddClicked()
    {
        // The newest contract detail by Apo sets the new entry's start date; with no details,
        // FirstOrDefault gives null and the date falls back to now.
        StoicheiaSymvasisDto lastEpixEis = SymvaseisStateService.EditSymvasi.StoicheiaSymvasis.OrderByDescending(ss => ss.Apo).FirstOrDefault();
        // The new entry gets NewDtoId, links to the contract by its Id and has "0000" as its
        // branch field.
        var newEntity = new SymvasiStoicheiaTameiouAsfalisisDto()
        {
            Id = NewDtoId,
            SymvasiId = SymvaseisStateService.EditSymvasi.Id,
            ImerominiaApo = lastEpixEis?.Apo ?? DateTime.Now,
            ParartimaEpixirisis = "0000",
        };
        await OnAddItemClicked(newEntity);
    }

    public async Task DeleteStoixeio()
    {
        // The id is set only by a detail component's delete callback, so a confirm without a
        // pending id does nothing.
        if (IdToDelete != null)
        {
            // The server delete is awaited first; if it throws, the local lists keep the entry.
            await SymvasiStoicheiaTameiouAsfalisisHttpService.Delete(IdToDelete.Value);
            // The entry is removed from the current page, the view models and the contract's list;
            // where the id is not found, FirstOrDefault gives null and nothing is removed.
            PageData.Remove(PageData.FirstOrDefault(x => x.Model.Id == IdToDelete.Value));
            CollapsableVM.Remove(CollapsableVM.FirstOrDefault(x => x.Model.Id == IdToDelete.Value));
            symvasi.StoicheiaTameion.Remove(symvasi.StoicheiaTameion.FirstOrDefault(x => x.Id == IdToDelete.Value));
            // The dialog's Visible is bound to IdToDelete.HasValue, so clearing the id hides the
            // dialog on the next render.
            IdToDelete = null;
            StateHasChanged();
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "button");
        __builder.AddAttribute(1, "class", "btn btn-primary ml-2 mb-2");
        __builder.AddAttribute(2, "type", "button");
        __builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnStoixeioAddClicked));
        __builder.AddMarkupContent(4, "<i class=\"fa fa-plus\"></i> Προσθήκη Στοιχείου Ασφάλισης\r\n");
        __builder.CloseElement();
        // A null PageData shows the loader instead of the items, while the add button above still
        // renders.
        if (PageData != null)
        {
            foreach(var collapsedItem in PageData)
            {
                // The short date summary appears only when an item is collapsed and the list is
                // collapsible; otherwise each item renders as a full detail component.
                if(collapsedItem.IsCollapsed && IsCollapsableList)
                {
                    __builder.OpenElement(5, "div");
                    __builder.AddAttribute(6, "class", "d-flex taldevel-list-item collapsed mx-2 p-1 mb-2");
                    // The callback is bound to this component, so after the toggle the component
                    // re-renders and the item shows as its detail.
                    __builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => collapsedItem.IsCollapsed = !collapsedItem.IsCollapsed));

                    __builder.OpenElement(8, "span");
                    __builder.AddAttribute(9, "class", "mr-2");
                    __builder.AddMarkupContent(10, "<b>Ημ. Από:</b> ");
                    __builder.AddContent(11,  collapsedItem.Model.ImerominiaApo);                    
                    __builder.CloseElement();    //end of item span

                    __builder.CloseElement();    //end of item div
                }
                else
                {
                    __builder.OpenComponent<StoicheioTameiouAsfalisisDetail>(12);
                    __builder.AddAttribute(13, "Model", collapsedItem.Model);
                    __builder.AddAttribute(14, "Symvasi", symvasi);
                    // Clicking delete here only records the id, and nothing is removed until the
                    // dialog is confirmed.
                    __builder.AddAttribute(15, "OnDeleteClicked", EventCallback.Factory.Create<int>(this, (int Id) =>
                    {
                        IdToDelete = Id;
                    }));

                    __builder.CloseComponent();
                }

            };
        }
        else
        {
            __builder.OpenComponent<EgLoader>(16);
            __builder.AddAttribute(17, "IsLoading", true);
            __builder.CloseComponent();
        }

        if (IsPagedList)
        {
            __builder.OpenComponent<Telerik.Blazor.Components.TelerikPager>(18);
            __builder.AddAttribute(19, "Class", "mx-2");
            // Total counts every view model, not only the current page, so the pager can work out
            // how many pages there are.
            __builder.AddAttribute(20, "Total", this.CollapsableVM.Count);
            __builder.AddAttribute(21, "PageSize", this.PageSize);
            __builder.AddAttribute(22, "Page", this.Page);
            __builder.AddAttribute(23, "PageChanged", EventCallback.Factory.Create<int>(this, (int page) =>
            {
                OnPageChanged(page);
            }));
            __builder.CloseComponent();
        }

        __builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls.ConfirmationDialog>(24);
        __builder.AddAttribute(25, "OnConfirm", EventCallback.Factory.Create(this, DeleteStoixeio));
        __builder.AddAttribute(26, "Visible", IdToDelete.HasValue);
        // Cancelling clears the pending id, which hides the dialog and leaves the entry in place.
        __builder.AddAttribute(27, "OnCancel", EventCallback.Factory.Create(this, delegate (object _)
        {
            IdToDelete = null;
        }));
        __builder.AddAttribute(28, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Εγγραφή;");
        __builder.AddAttribute(29, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        __builder.CloseComponent();
    }
}
