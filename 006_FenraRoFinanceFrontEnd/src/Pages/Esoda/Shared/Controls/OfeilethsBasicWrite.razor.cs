using System;
using System.Linq.Expressions;
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Shared.Controls;

/// <summary>
/// Represents the write component for handling the basic information of an ofeileths.
/// </summary>
[Layout(typeof(MainLayout))]
public class OfeilethsBasicWrite : ComponentBase
{
    #region Parameters

    /// <summary>
    /// Gets or sets the model representing the basic information of an ofeileths.
    /// </summary>
    [Parameter]
    public OfeilethsBasicViewModel Model { get; set; } = new OfeilethsBasicViewModel();

    /// <summary>
    /// Gets or sets the callback to be invoked when the model has changed.
    /// </summary>
    [Parameter]
    public EventCallback<OfeilethsBasicViewModel> ModelChanged { get; set; }

    /// <summary>
    /// Gets or sets the callback to be invoked when the OfeilethsId has changed.
    /// </summary>
    [Parameter]
    public EventCallback<long?> OfeilethsIdChanged { get; set; }

    /// <summary>
    /// Gets or sets the ID of the ofeileths.
    /// </summary>
    [Parameter]
    public long? OfeilethsId { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the component is disabled.
    /// </summary>
    [Parameter]
    public bool IsDisabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the details of the ofeileths are visible.
    /// </summary>
    [Parameter]
    public bool IsDetailsVisible { get; set; }
    #endregion
    #region Properties
    /// <summary>
    /// Gets or sets the filters used for searching ofeileths.
    /// </summary>
    private OfeilethsBasicSearch.OfeilethsBasicSearchFiltersModel OfeilethsBasicSearchFilters { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the component is currently searching.
    /// </summary>
    private bool IsSearching { get; set; }
    #endregion

    #region Rendering
    /// <summary>
    /// Builds the form, the details toggle and the search window.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The form holds only the validator, the three search inputs and the optional details. The
        // toggle button and the search window sit outside it, so they take no part in validation.
        builder.OpenComponent<EditForm>(0);
        builder.AddComponentParameter(1, "Model", Model);
        // The edit context argument is not used here. The validator and the validation messages
        // pick the context up from the enclosing form.
        builder.AddAttribute(2, "ChildContent", (RenderFragment<EditContext>)(context => BuildFormContent));
        builder.CloseComponent();

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "text-right");
        builder.OpenElement(5, "button");
        builder.AddAttribute(6, "class", "btn btn-sm " + (IsDetailsVisible ? "btn-warning" : "btn-primary "));
        builder.AddAttribute(7, "type", "button");
        builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
        {
            // This flips the local copy of a parameter. When the parent re-renders, it passes its
            // own value back in and the panel follows that value.
            IsDetailsVisible = !IsDetailsVisible;
        }));
        builder.OpenElement(9, "i");
        builder.AddAttribute(10, "class", "mx-1 " + (IsDetailsVisible ? "fa-solid fa-angle-up" : "fa-solid fa-angle-down"));
        builder.CloseElement();
        builder.AddContent(11, IsDetailsVisible ? "Λιγότερα" : "Περισσότερα");
        builder.CloseElement();
        builder.CloseElement();

        // The window is shown only while IsSearching is true. Only its Close action and choosing a
        // debtor set it back to false.
        builder.OpenComponent<TelerikWindow>(12);
        builder.AddComponentParameter(13, "Modal", true);
        builder.AddComponentParameter(14, "Visible", IsSearching);
        builder.AddComponentParameter(15, "Width", "80%");
        builder.AddComponentParameter(16, "Height", "80%");
        builder.AddComponentParameter(17, "Draggable", false);
        builder.AddAttribute(18, "WindowTitle", (RenderFragment)(title =>
        {
            title.AddMarkupContent(0, "<strong>Αναζήτηση Οφειλέτη</strong>");
        }));
        builder.AddAttribute(19, "WindowContent", (RenderFragment)(content =>
        {
            content.OpenComponent<OfeilethsBasicSearch>(0);
            // The filters hold only the field last typed, so the search opens with that single
            // value.
            content.AddComponentParameter(1, "DefaultFilters", OfeilethsBasicSearchFilters);
            content.AddComponentParameter(2, "OnSelected", EventCallback.Factory.Create<OfeilethsDto>(this, OnOfeilethsSelected));
            content.CloseComponent();
        }));
        builder.AddAttribute(20, "WindowActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<WindowAction>(0);
            actions.AddComponentParameter(1, "Name", "Close");
            actions.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                IsSearching = false;
            }));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the content of the edit form.
    /// </summary>
    private void BuildFormContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FenraRo.Blazor.NorlaVex.Components.FluentValidator<OfeilethsBasicViewModelValidator>>(0);
        builder.CloseComponent();

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "row");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "form-group col-12 col-md-6");
        builder.AddMarkupContent(5, "<label>Κωδικός*</label>");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "input-group mb-0");
        // Each helper call uses one sequence number and wraps its frames in a region, so the
        // numbers inside the helper can restart at zero without clashing.
        BuildSearchInput(builder, 8, "Kodikos", "OfeiletisWriteKodikos", Model.Kodikos, () => Model.Kodikos);
        builder.OpenElement(9, "a");
        builder.AddAttribute(10, "class", "btn btn-primary mb-0");
        // Before a debtor is chosen the ID is null, and the link resolves to /esoda/ofeiletes/.
        builder.AddAttribute(11, "href", $"/esoda/ofeiletes/{Model.OfeilethsID}");
        builder.AddAttribute(12, "target", "_blank");
        builder.AddMarkupContent(13, "<i class=\"fas fa-user-edit\"></i>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "form-group col-12 col-md-6");
        builder.AddMarkupContent(16, "<label>Α.Φ.Μ.*</label>");
        BuildSearchInput(builder, 17, "AFM", "OfeiletisWriteAfm", Model.AFM, () => Model.AFM);
        builder.CloseElement();

        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "form-group col-12");
        builder.AddMarkupContent(20, "<label>Επωνυμία*</label>");
        BuildSearchInput(builder, 21, "Eponymia", "OfeiletisWriteEponymia", Model.Eponymia, () => Model.Eponymia);
        builder.CloseElement();

        builder.CloseElement();

        // Detail inputs are built only while the details are shown. Hiding them drops their frames
        // but keeps the model values.
        if (IsDetailsVisible)
        {
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "row");
            BuildDetailInput(builder, 24, "form-group col-12 col-md-6", "Επώνυμο:", "OfeiletisWriteEponymo", Model.Eponymo, value => Model.Eponymo = value);
            BuildDetailInput(builder, 25, "form-group col-12 col-md-6", "Όνομα:", "OfeiletisWriteOnoma", Model.Onoma, value => Model.Onoma = value);
            BuildDetailInput(builder, 26, "form-group col-12 col-md-6", "Δ.Ο.Υ.:", "OfeiletisWriteDoy", Model.DOY, value => Model.DOY = value);
            BuildDetailInput(builder, 27, "form-group col-12 col-md-6", "Επάγγελμα:", "OfeiletisWriteEpaggelma", Model.Epaggelma, value => Model.Epaggelma = value);
            BuildDetailInput(builder, 28, "form-group col-12 col-md-6", "Οδός: ", "OfeiletisWriteOdos", Model.Odos, value => Model.Odos = value);
            BuildDetailInput(builder, 29, "form-group col-12 col-md-2", "Αρ.: ", "OfeiletisWriteOdosArithmos", Model.Arithmos, value => Model.Arithmos = value);
            BuildDetailInput(builder, 30, "form-group col-12 col-md-4", "Τ.Κ.: ", "OfeiletisWriteTk", Model.TaxidromikosKodikos, value => Model.TaxidromikosKodikos = value);
            BuildDetailInput(builder, 31, "form-group col-12 col-md-6", "Πόλη", "OfeiletisWritePoli", Model.Poli, value => Model.Poli = value);
            BuildDetailInput(builder, 32, "form-group col-12 col-md-6", "Τηλέφωνο: ", "OfeiletisWriteTilefono", Model.Tilefono, value => Model.Tilefono = value);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Builds an editable input that starts a search when its value changes, followed by its validation message.
    /// </summary>
    private void BuildSearchInput(RenderTreeBuilder builder, int sequence, string propertyName, string name, string value, Expression<Func<string>> validationFor)
    {
        // The region gives each call its own sequence space, so the helper can be called several
        // times from one builder.
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "input");
        // The value is written one way only. User edits reach the model only through
        // OnBasicPropertyChanged.
        builder.AddAttribute(1, "value", value);
        builder.AddAttribute(2, "type", "text");
        builder.AddAttribute(3, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => OnBasicPropertyChanged(propertyName, e.Value.ToString())));
        builder.AddAttribute(4, "name", name);
        builder.AddAttribute(5, "class", "form-control");
        builder.AddAttribute(6, "autocomplete", "off");
        // Blazor leaves the attribute out when the value is false, so the input is editable unless
        // IsDisabled is set.
        builder.AddAttribute(7, "disabled", IsDisabled);
        builder.CloseElement();
        builder.OpenComponent<ValidationMessage<string>>(8);
        builder.AddComponentParameter(9, "For", validationFor);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Builds a labelled, disabled input bound to a detail of the ofeileths.
    /// </summary>
    private void BuildDetailInput(RenderTreeBuilder builder, int sequence, string columnClass, string label, string name, string value, Action<string> setter)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", columnClass);
        builder.OpenElement(2, "label");
        builder.AddContent(3, label);
        builder.CloseElement();
        builder.OpenElement(4, "input");
        builder.AddAttribute(5, "type", "text");
        builder.AddAttribute(6, "name", name);
        builder.AddAttribute(7, "class", "form-control");
        // Added with no value, the attribute is always present. These inputs are therefore always
        // read-only, and their values come from a chosen debtor.
        builder.AddAttribute(8, "disabled");
        // These three frames follow the shape @bind produces: a formatted value, a binder that
        // writes back through the setter, and a marker that the change event updates the DOM
        // value.
        builder.AddAttribute(9, "value", BindConverter.FormatValue(value));
        builder.AddAttribute(10, "onchange", EventCallback.Factory.CreateBinder(this, setter, value));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }
    #endregion

    #region Methods
    /// <summary>
    /// Handles the property change event for the basic information of an ofeileths.
    /// </summary>
    /// <param name="PropertyName">The name of the property that has changed.</param>
    /// <param name="Value">The new value of the property.</param>
    private void OnBasicPropertyChanged(string PropertyName, object Value)
    {
        // Blank or whitespace input is ignored. The model keeps its old value and no search is
        // opened.
        if (!string.IsNullOrWhiteSpace(Value.ToString()))
        {
            // Update the model and search filters based on the changed property
            switch (PropertyName)
            {
                case "Kodikos":
                    Model.Kodikos = Value.ToString();
                    // A new filter object replaces the previous one, so filters from an earlier
                    // field never carry over into this search.
                    OfeilethsBasicSearchFilters = new OfeilethsBasicSearch.OfeilethsBasicSearchFiltersModel()
                    {
                        Kodikos = Model.Kodikos
                    };
                    break;
                case "Eponymia":
                    Model.Eponymia = Value.ToString();
                    OfeilethsBasicSearchFilters = new OfeilethsBasicSearch.OfeilethsBasicSearchFiltersModel()
                    {
                        Eponymia = Model.Eponymia
                    };
                    break;
                case "AFM":
                    Model.AFM = Value.ToString();
                    OfeilethsBasicSearchFilters = new OfeilethsBasicSearch.OfeilethsBasicSearchFiltersModel()
                    {
                        Afm = Model.AFM
                    };
                    break;
            }

            // The model value is stored before the window opens, so it stays even if the user
            // closes the window without picking a result.
            IsSearching = true;
            // Notify that the state has changed
            StateHasChanged();
        }
    }

    /// <summary>
    /// Handles the selection of an ofeileths.
    /// </summary>
    /// <param name="o">The selected ofeileths.</param>
    private async void OnOfeilethsSelected(OfeilethsDto o)
    {
        // Map the properties of the selected ofeileths to the model
        Model.AFM = o.AFM;
        // Every field is overwritten from the chosen record, so values typed before the search are
        // replaced.
        Model.Arithmos = o.Arithmos;
        Model.DOY = o.DoyPerigrafi;
        Model.Epaggelma = o.EpaggelmaPerigrafi;
        Model.Eponymo = o.Eponymo;
        Model.Kodikos = o.Kodikos;
        Model.Odos = o.Odos;
        Model.Onoma = o.Onoma;
        Model.Poli = o.Poli;
        Model.TaxidromikosKodikos = o.TaxidromikosKodikos;
        Model.Tilefono = o.Tilefono;
        // The ID also drives the edit link next to the code field.
        Model.OfeilethsID = o.Id;
        // The parent is told of the model before the ID, and the window closes only after both
        // handlers finish. The explicit StateHasChanged is needed because the callback does not
        // wait for this async void method to complete.
        Model.Eponymia = o.Eponymia;

        // Notify the model changed event
        await ModelChanged.InvokeAsync(Model);

        // Notify the ofeilethsId changed event
        await OfeilethsIdChanged.InvokeAsync(o.Id);

        // Close the search modal
        IsSearching = false;
        // Notify that the state has changed
        StateHasChanged();
    }
    #endregion
}
