/*
 * Code-behind for picking a study title, optionally limited to one educational institution. When
 * EkpaideftikoIdrymaId is supplied, initialization adds a filter on that property to
 * InitialFilters.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Gnwseis;

[Layout(typeof(LayoutChooser))]
public partial class EpilogiTitlonSpoudonErgazomenou
{
    [Parameter]
    public int? EkpaideftikoIdrymaId { get; set; }

    [Parameter]
    public EventCallback<TitlosSpoudonDto> OnEpilogiTitlouCompleted { get; set; }

    public List<PropertyFilter> InitialFilters = new List<PropertyFilter>();

    protected override void OnInitialized()
    {
        // Without an institution id, nothing is added and InitialFilters keeps its initial empty
        // list. The id is passed to the filter as a string.
        if (EkpaideftikoIdrymaId.HasValue)
        {
            InitialFilters.Add(new PropertyFilter("EkpaideftikoIdrymaId", EkpaideftikoIdrymaId.Value.ToString()));
        }
    }
}
