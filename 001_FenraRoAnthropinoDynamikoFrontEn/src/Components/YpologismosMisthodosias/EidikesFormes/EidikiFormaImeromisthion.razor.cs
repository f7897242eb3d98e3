/*
 * Holds the parameters of a calculation form: the general calculation DTO is stored as given, and
 * its setter also keeps a cast, more specific view of it, next to an edit flag, a calendar date
 * and a callback for lists of selected days.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias.ExtraFormes;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

#nullable enable
namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias.EidikesFormes;

[Layout(typeof(LayoutChooser))]
public partial class EidikiFormaImeromisthion : ComponentBase
{
    private DedomenaEidikisFormasYpologismouDto dedomenaFormasYpologismou = default!;

    [Parameter]
    public DedomenaEidikisFormasYpologismouDto DedomenaFormasYpologismou
    {
        get => dedomenaFormasYpologismou;
        set
        {
            dedomenaFormasYpologismou = value;
            // The as cast yields null when the incoming DTO is null or is some other subtype, so
            // DedomenaFormasYpologismouImeromisthion is then null.
            DedomenaFormasYpologismouImeromisthion = value as DedomenaFormasYpologismouImeromisthionDto;
        }
    }
    [Parameter]
    public bool IsYpologismosEditable { get; set; }
    [Parameter]
    public DateTime CalendarDate { get; set; } = default!;
    [Parameter]
    public EventCallback<List<SelectedDayDto>> OnYpologismoiImeromisthionChanged { get; set; } = default!;

    public DedomenaFormasYpologismouImeromisthionDto DedomenaFormasYpologismouImeromisthion { get; set; } = default!;
}
