/*
 * Shows an employee's skill records as a collapsible paged list and lets the user add new ones.
 * Documents passed in through Eggrafa are narrowed to skill-type documents and kept in
 * EggrafaDeksiotiton. The add handler builds a fresh record and hands it to the base list's add
 * logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Gnwseis;

[Layout(typeof(LayoutChooser))]
public partial class DeksiotitesErgazomenouList : CollapsablePagedList<ErgazomenosDeksiotitaDto, CollapsableViewModel<ErgazomenosDeksiotitaDto>>
{

    [Parameter]
    public List<ErgazomenosEggrafoListDto> Eggrafa {
        get => null;
        // Reading this parameter back always yields null. Only the filtered copy in
        // EggrafaDeksiotiton is kept, holding the entries whose DmsDomainType equals the
        // Deksiotita domain type name.
        set => EggrafaDeksiotiton = value.Where(e => e.DmsDomainType == ProsopikoDmsDomainTypes.Deksiotita.Name)
            .ToList();
    }

    [Parameter]
    public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange { get; set; }

    public List<ErgazomenosEggrafoListDto> EggrafaDeksiotiton { get; set; }

    async Task OnAddDeksiotitaHandler()
    {
        // ErgazomenosId must have a value here, because .Value throws otherwise. Both dates start
        // at the current local time.
        ErgazomenosDeksiotitaDto deksiotitaErgazomenouDto = new() {
            Id = NewDtoId,
            ErgazomenosId = ErgazomenosId!.Value,
            ImerominiaApoktisis = DateTime.Now,
            ImerominiaKatathesis = DateTime.Now
        };
        await base.OnAddItemClicked(deksiotitaErgazomenouDto);
    }

}
