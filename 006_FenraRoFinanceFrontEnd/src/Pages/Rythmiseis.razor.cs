/*
 * Renders a settings page that loads configuration groups from an API service, shows one button
 * per group that opens its collapsible panel, and under each panel an editor per option chosen by
 * the option's type. Every editor writes straight back into the option objects held in
 * ConfigurationGroup, and nothing reaches the server until the save button calls OnSubmit, which
 * sends the whole list in one call. A second flow opens a modal window whose upload control posts
 * one .xml file to an address built from the navigation base URI and the service's upload path. On
 * success it shows two toasts, closes the window and asks the service to restart the application.
 */
using System;
using System.Threading.Tasks;
using System.Linq.Expressions;
using FenraRo.Core.Models;
using FenraRo.Finance.FrontEnd.Services.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Extensions.Head;
using Microsoft.Extensions.DependencyInjection;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor.Components;
using Telerik.Blazor;
using System.Collections.Generic;
using FenraRo.Core.Models.Enums;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using System.IO;
using System.Globalization;

namespace FenraRo.Finance.FrontEnd.Pages;
[Authorize]
[Layout(typeof(MainLayout))]
[Route("/diaxeirisi/rythmiseis")]
public class Rythmiseis : ComponentBase
{
    /// <summary>
    /// Used only in the upload handlers, which resolve IToaster from it each time they run.
    /// </summary>
    [Inject]
    public IServiceProvider serviceProvider { get; set; }

    [Inject] private NavigationManager NavigationManager { get; set; }
    [Inject] private ConfigurationApiService configurationApiService { get; set; }

    /// <summary>
    /// Id of the group whose button gets "active" and whose panel gets "show". Starting empty means
    /// no group matches unless a group's own Id is empty.
    /// </summary>
    private string ActiveGroupId { get; set; } = "";

    /// <summary>
    /// Null until the await in OnInitializedAsync completes, and BuildRenderTree falls back to an
    /// empty list in the meantime. It is the same list the editors change in place and OnSubmit
    /// sends back.
    /// </summary>
    public List<ConfigurationGroupDto> ConfigurationGroup { get; set; }

    /// <summary>
    /// Feeds the modal window's Visible parameter. The import button sets it, and the Close action
    /// and a successful upload clear it.
    /// </summary>
    private bool IsAddingArxeioEnergopoihshs { get; set; }

    private bool IsLoading { get; set; }
    /// <summary>
    /// OnShowOptionsButtonClicked sets this to a group, and clicking the same group a second time
    /// sets it back to null.
    /// </summary>
    private ConfigurationGroupDto visibleGroup { get; set; } = null;
    public string UploadUrl
    {
        get
        {
            // The service path is appended directly to BaseUri, which ends with a slash, so the
            // path should not start with one or the address gets a double slash.
            return ToAbsoluteUrl(configurationApiService.UpdateActivationFileUrl);
        }
    }

    /// <summary>
    /// Both loops below walk the same list in the same order, so each group's button and its panel
    /// are joined by the shared Id: the button's href "#Id" points at the panel's id attribute.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Covers the first render, which happens while GetAllOptions is still pending and
        // ConfigurationGroup is null.
        var groups = ConfigurationGroup ?? new List<ConfigurationGroupDto>();

        builder.OpenComponent<Title>(0);
        builder.AddComponentParameter(1, "value", "Ρυθμίσεις - Οικονομική");
        builder.CloseComponent();

        builder.OpenComponent<PageHeader>(3);
        builder.AddComponentParameter(4, "Header", "Ρυθμίσεις Εφαρμογής");
        builder.CloseComponent();

        builder.OpenComponent<EgLoader>(6);
        builder.AddComponentParameter(7, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenComponent<EgDetailActionBar>(9);
        builder.AddAttribute(10, "RightAdditionalFragments", (RenderFragment)(actionBar =>
        {
            actionBar.OpenElement(11, "button");
            actionBar.AddAttribute(12, "class", "btn btn-primary  btn-sm mb-0");
            actionBar.AddAttribute(13, "type", "button");
            // The async handler is started and not awaited, so this callback's re-render happens
            // before the restart request returns. OnRestartAppClicked calls StateHasChanged itself
            // once the request completes.
            actionBar.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { OnRestartAppClicked(); }));
            actionBar.AddMarkupContent(15, "<i class=\"fas fa-sync-alt mx-1\"></i> Επανεκκίνηση Εφαρμογής\r\n        ");
            actionBar.CloseElement();

            actionBar.OpenElement(17, "button");
            actionBar.AddAttribute(18, "class", "btn btn-primary  btn-sm mb-0");
            actionBar.AddAttribute(19, "type", "button");
            actionBar.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { OnImportArxeioEnergopoihshsClicked(); }));
            actionBar.AddMarkupContent(21, "<i class=\"fas fa-file-alt mx-1\"></i> Εισαγωγή αρχείου ενεργοποίησης\r\n        ");
            actionBar.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenElement(23, "div");
        builder.AddAttribute(24, "class", "card bg-white mb-0");
        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "card-body");

        builder.OpenElement(27, "p");
        builder.AddAttribute(28, "class", "demo-inline-spacing");
        foreach (var group in groups)
        {
            builder.OpenElement(29, "a");
            // A button whose Id matches ActiveGroupId gets "active", so after a click the clicked
            // button is highlighted and the others lose it.
            builder.AddAttribute(30, "class", "btn btn-primary me-1 waves-effect waves-light " + (ActiveGroupId == group.Id ? "active" : ""));
            builder.AddAttribute(31, "data-bs-toggle", "collapse");
            builder.AddAttribute(32, "href", "#" + group.Id);
            builder.AddAttribute(33, "role", "button");
            builder.AddAttribute(34, "aria-expanded", "true");
            builder.AddAttribute(35, "aria-controls", "multiCollapseExample1");
            // foreach gives a fresh group variable on each pass, so each button's lambda captures
            // its own group's Id. The resulting re-render adds "show" to that group's panel.
            builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { ActiveGroupId = group.Id; }));
            // The click only opens the group; the "#" link is not followed to another address.
            builder.AddEventPreventDefaultAttribute(38, "onclick", true);
            builder.AddContent(37, group.Description);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(39, "div");
        builder.AddAttribute(40, "class", "row");
        foreach (var group in groups)
        {
            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "col-12 mb-2 mb-md-0");
            builder.OpenElement(43, "div");
            // Only the active group's panel gets "show". If Bootstrap's toggle has opened another
            // panel, the next re-render resets the class list so this matching stays in control.
            builder.AddAttribute(44, "class", "multi-collapse collapse " + (ActiveGroupId == group.Id ? "show" : ""));
            builder.AddAttribute(45, "id", group.Id);
            builder.AddAttribute(46, "style");
            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "d-grid d-sm-flex p-3 border");
            builder.OpenElement(49, "form");

            // ConfigurationOptions must not be null, because it is iterated directly.
            foreach (var option in group.ConfigurationOptions)
            {
                builder.OpenElement(50, "div");
                // mb-0 is added only when a comment follows, so the comment block below sits close
                // to its editor.
                builder.AddAttribute(51, "class", "form-group col-12 " + (!string.IsNullOrEmpty(option.Comment) ? "mb-0" : ""));

                builder.OpenElement(52, "label");
                builder.AddAttribute(53, "for", option.Id);
                builder.AddAttribute(54, "class", "text-primary");
                builder.AddContent(55, option.Description);
                builder.CloseElement();

                switch (option.ConfigurationType)
                {
                    case MetaTypeEnum.Number:
                        // The box edits a number that is parsed from the stored string. With Decimals set to 0 the box
                        // edits whole numbers, while the DTO keeps its text form.
                        builder.OpenComponent<TelerikNumericTextBox<decimal?>>(56);
                        builder.AddComponentParameter(57, "Class", " ");
                        builder.AddComponentParameter(58, "Arrows", false);
                        builder.AddComponentParameter(59, "Decimals", 0);
                        // ParseNumber turns a null or unparsable stored value into null, and the
                        // box then shows empty.
                        builder.AddComponentParameter(60, "Value", ParseNumber(option.Value));
                        // The stored text is always written with the invariant culture, so 12.5 is
                        // saved as "12.5" whatever the browser's culture is. Clearing the box
                        // stores null.
                        builder.AddComponentParameter(61, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, value => { option.Value = value?.ToString(CultureInfo.InvariantCulture); }));
                        // Given together with Value and ValueChanged, this completes the two-way
                        // binding that the component expects.
                        builder.AddComponentParameter(62, "ValueExpression", (Expression<Func<decimal?>>)(() => ParseNumber(option.Value)));
                        builder.CloseComponent();
                        break;

                    case MetaTypeEnum.Checkbox:
                        // Convert.ToBoolean treats "True" or "true" as true and null as false.
                        // Other text, such as "1", throws FormatException during rendering.
                        if (Convert.ToBoolean(option.Value))
                        {
                            builder.OpenElement(63, "button");
                            builder.AddAttribute(64, "class", "btn btn-sm btn-success m-0 ml-2");
                            builder.AddAttribute(65, "type", "button");
                            builder.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { OnCheckBoxButtonClicked(option); }));
                            builder.AddMarkupContent(67, "\r\n                                                        ΝΑΙ\r\n                                                    ");
                            builder.CloseElement();
                        }
                        else
                        {
                            builder.OpenElement(68, "button");
                            builder.AddAttribute(69, "class", "btn btn-sm btn-danger m-0 ml-2");
                            builder.AddAttribute(70, "type", "button");
                            builder.AddAttribute(71, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { OnCheckBoxButtonClicked(option); }));
                            builder.AddMarkupContent(72, "\r\n                                                        ΟΧΙ\r\n                                                    ");
                            builder.CloseElement();
                        }
                        break;

                    case MetaTypeEnum.Select:
                        builder.OpenComponent<TelerikDropDownList<ComboboxItemDto, string>>(73);
                        builder.AddComponentParameter(74, "Class", "  w-100");
                        builder.AddComponentParameter(75, "Data", option.SelectListItems);
                        builder.AddComponentParameter(76, "TextField", "DisplayText");
                        builder.AddComponentParameter(77, "ValueField", "Value");
                        builder.AddComponentParameter(78, "Filterable", true);
                        builder.AddComponentParameter(79, "FilterOperator", StringFilterOperator.Contains);
                        builder.AddComponentParameter(80, "ScrollMode", DropDownScrollMode.Virtual);
                        builder.AddComponentParameter(81, "PageSize", 20);
                        builder.AddComponentParameter(82, "ItemHeight", 30m);
                        // The option's Value is matched against each item's Value field, and the
                        // item's DisplayText is what is shown.
                        builder.AddComponentParameter(83, "Value", option.Value);
                        builder.AddComponentParameter(84, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { option.Value = value; }));
                        builder.AddComponentParameter(85, "ValueExpression", (Expression<Func<string>>)(() => option.Value));
                        builder.AddComponentParameter(86, "DropDownListSettings", (RenderFragment)(settings =>
                        {
                            settings.OpenComponent<DropDownListPopupSettings>(87);
                            settings.AddComponentParameter(88, "Height", "200px");
                            settings.CloseComponent();
                        }));
                        builder.CloseComponent();
                        break;

                    default:
                        builder.OpenElement(89, "input");
                        builder.AddAttribute(90, "class", "form-control");
                        builder.AddAttribute(91, "name", option.Id);
                        builder.AddAttribute(92, "type", "text");
                        // A manual form of two-way binding. FormatValue writes the current text,
                        // and CreateBinder copies the input's text back into option.Value on the
                        // change event, which fires when the field loses focus rather than on
                        // every key press.
                        builder.AddAttribute(93, "value", BindConverter.FormatValue(option.Value));
                        builder.AddAttribute(94, "onchange", EventCallback.Factory.CreateBinder(this, value => { option.Value = value; }, option.Value));
                        // Tells the renderer that the browser updates the value attribute itself,
                        // so the text the user typed and the rendered value stay in step.
                        builder.SetUpdatesAttributeName("value");
                        builder.CloseElement();
                        break;
                }

                if (!string.IsNullOrEmpty(option.Comment))
                {
                    builder.OpenElement(95, "div");
                    builder.AddAttribute(96, "class", "form-group col-12 text-secondary");
                    builder.AddMarkupContent(97, "<small><i class=\"fas fa-exclamation\"></i></small>&nbsp;");
                    builder.OpenElement(98, "small");
                    // The cast makes the comment render as HTML markup instead of escaped text.
                    builder.AddContent(99, (MarkupString)option.Comment);
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.CloseElement();
            }

            // These four calls close, in order, the form, the bordered grid div, the collapse div
            // and the column div opened for this group.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        // Closes the row of panels. The save button that follows sits inside card-body, after
        // every group's panel.
        builder.CloseElement();

        builder.OpenElement(101, "button");
        builder.AddAttribute(102, "class", "btn btn-success ml-auto mt-4");
        builder.AddAttribute(103, "type", "button");
        builder.AddAttribute(104, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { OnSubmit(); }));
        builder.AddMarkupContent(105, "<i class=\"fas fa-save fa-fw\"></i> Αποθήκευση Ρυθμίσεων\r\n        ");
        builder.CloseElement();

        // Closes card-body, and the next line closes the card.
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<TelerikWindow>(107);
        builder.AddComponentParameter(108, "Modal", true);
        // Setting IsAddingArxeioEnergopoihshs in any handler shows or hides the window on the next
        // render.
        builder.AddComponentParameter(109, "Visible", IsAddingArxeioEnergopoihshs);
        builder.AddComponentParameter(110, "Width", "60vw");
        builder.AddComponentParameter(111, "Draggable", false);
        builder.AddAttribute(112, "WindowTitle", (RenderFragment)(title =>
        {
            title.AddMarkupContent(113, "<strong>Εισαγωγή Αρχείου Ενεργοποίησης</strong>");
        }));
        builder.AddAttribute(114, "WindowContent", (RenderFragment)(content =>
        {
            content.OpenElement(115, "form");
            content.AddAttribute(116, "class", "form");
            content.OpenElement(117, "div");
            content.AddAttribute(118, "class", "row");
            content.OpenElement(119, "div");
            content.AddAttribute(120, "class", "col-12");
            content.OpenComponent<TelerikUpload>(121);
            // UploadUrl is read at render time, so it uses the base URI of the current navigation.
            content.AddComponentParameter(122, "SaveUrl", UploadUrl);
            content.AddComponentParameter(123, "Multiple", false);
            // Sends the browser's credentials, such as cookies, with the upload request.
            content.AddComponentParameter(124, "WithCredentials", true);
            content.AddComponentParameter(125, "AutoUpload", true);
            // Only single .xml files between 1024 and 2048000 bytes are accepted, and AutoUpload
            // sends one as soon as it is picked.
            content.AddComponentParameter(126, "AllowedExtensions", new List<string> { ".xml" });
            content.AddComponentParameter(127, "MaxFileSize", (int?)2048000);
            content.AddComponentParameter(128, "MinFileSize", (int?)1024);
            // The name of the form field that carries the file in the posted request.
            content.AddComponentParameter(129, "SaveField", "ActivationFile");
            content.AddComponentParameter(130, "OnSuccess", EventCallback.Factory.Create<UploadSuccessEventArgs>(this, OnSuccessHandler));
            content.AddComponentParameter(131, "OnError", EventCallback.Factory.Create<UploadErrorEventArgs>(this, OnErrorHandler));
            content.CloseComponent();
            content.CloseElement();
            content.CloseElement();
            content.CloseElement();
        }));
        builder.AddAttribute(132, "WindowActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<WindowAction>(133);
            actions.AddComponentParameter(134, "Name", "Close");
            actions.AddComponentParameter(135, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsAddingArxeioEnergopoihshs = false; }));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The first StateHasChanged shows the loader before the await. The second redraws once the
    /// groups are in place and the loader is off.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;
        StateHasChanged();
        ConfigurationGroup = await configurationApiService.GetAllOptions(); 
        IsLoading = false;
        StateHasChanged();
    }

    private void OnShowOptionsButtonClicked(ConfigurationGroupDto group)
    {
        // Toggle: clicking the visible group hides it, and clicking any other group makes that
        // group the visible one.
        visibleGroup = visibleGroup == group ? null : group;
        StateHasChanged();
    }

    /// <summary>
    /// Sends every group, including options that were not edited, because the editors change the
    /// shared list in place. The loader is shown while the request is pending.
    /// </summary>
    private async void OnSubmit()
    {
        IsLoading = true;
        StateHasChanged();
        await configurationApiService.UpdateAllOptions(ConfigurationGroup);
        IsLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// Uses the invariant culture with NumberStyles.Number, which accepts a sign, surrounding
    /// spaces, a "." decimal point and "," group separators. For example, "1,200.50" gives 1200.50,
    /// while null or "abc" gives null.
    /// </summary>
    private static decimal? ParseNumber(string value)
    {
        return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out var number) ? number : null;
    }

    private void OnCheckBoxButtonClicked(ConfigurationOptionDto option)
    {
        // Flips the stored text: "True" becomes "False", and null or "false" becomes "True", since
        // Convert.ToString on a bool yields "True" or "False".
        option.Value = Convert.ToString(!Convert.ToBoolean(option.Value));
    }

    /// <summary>
    /// Redraws after the restart request completes. The callers do not await it.
    /// </summary>
    private async void OnRestartAppClicked()
    {
        await configurationApiService.RestartApplication();
        StateHasChanged();
    }

    private void OnImportArxeioEnergopoihshsClicked()
    {
        // No StateHasChanged is needed here, because the button's event callback re-renders after
        // the handler returns.
        IsAddingArxeioEnergopoihshs = true;
    }

    public string ToAbsoluteUrl(string url)
    {
        // Plain concatenation. BaseUri is the app's base address, which ends with "/", and url is
        // appended as given.
        return NavigationManager.BaseUri + url;
    }

    private void OnSuccessHandler(UploadSuccessEventArgs e)
    {

        // Both toasts are queued before the restart starts, and closing the window takes effect on
        // the callback's re-render.
        var _toaster = serviceProvider.GetRequiredService<IToaster>();
        _toaster.Success("Η εισαγωγή του αρχείου ήταν επιτυχής.", "Ενημέρωση");
        IsAddingArxeioEnergopoihshs = false;
        _toaster.Success("Γίνεται επανεκκίνηση της εφαρμογής.", "Ενημέρωση");
        // Starts the same restart flow as the toolbar button without waiting for it.
        OnRestartAppClicked();
    }


    private void OnErrorHandler(UploadErrorEventArgs e)
    {
        var _toaster = serviceProvider.GetRequiredService<IToaster>();
        _toaster.Error("Πρόβλημα κατά την εισαγωγή του αρχείου.", "Πρόβλημα");

        // Any operation other than Upload is reported as "removed".
        var removedOrUploaded = e.Operation == UploadOperationType.Upload ? "uploaded" : "removed";
        // Each file in the failed operation is written to the console, alongside the single error
        // toast shown above.
        foreach (var file in e.Files)
        {
            Console.WriteLine($"The file {file.Name} could NOT be {removedOrUploaded}");
        }
    }
}
