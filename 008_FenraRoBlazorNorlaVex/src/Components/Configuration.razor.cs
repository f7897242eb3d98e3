/*
 * Renders an application settings page as a card of collapsible groups, where each option gets an
 * editor chosen by its ConfigurationType. On initialization it loads every group from
 * ConfigurationHttpService and then turns each Select option's JSON ValueOptions into dropdown
 * items. Edits are written straight back into the option DTOs as strings, so both save buttons
 * send that same loaded list, now modified, through UpdateAllOptions. Header buttons restart the
 * application or open a modal whose upload control posts an XML file and, on success, starts a
 * restart. A read-only ApplicationUserDto disables the header and save buttons and every option
 * editor.
 */
using FenraRo.Blazor.NorlaVex.Models.Dto;
using FenraRo.Blazor.NorlaVex.Services;
using FenraRo.Core.Models;
using FenraRo.Core.Models.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using System.Globalization;
using System.Linq.Expressions;
using System.Text.Json;
using System.Text.Json.Serialization;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Toolbelt.Blazor.HeadElement;

namespace FenraRo.Blazor.NorlaVex.Components;

/// <summary>
/// The component has no Razor markup. BuildRenderTree below writes the whole tree by hand, and the
/// other members are the handlers and data it binds to.
/// </summary>
public class Configuration : ComponentBase
{
    [Parameter]
    public bool IsDev { get; set; }

    [Parameter]
    public string PageTitle { get; set; }

    /// <summary>
    /// Appended to the class list of the icon in every group header.
    /// </summary>
    [Parameter]
    public string IconClass { get; set; }

    /// <summary>
    /// Only IsReadOnly is read from it, to disable buttons and editors.
    /// </summary>
    [Parameter]
    public ApplicationUserDto ApplicationUserDto { get; set; }

    [Inject]
    public ConfigurationHttpService ConfigurationHttpSrv { get; set; }

    [Inject]
    public NavigationManager NavigationManager { get; set; }

    [Inject]
    public IToaster Toaster { get; set; }


    /// <summary>
    /// Null until OnInitializedAsync finishes loading, and BuildRenderTree treats null as still
    /// loading. Every editor writes into the DTOs held here, so OnSubmit sends this same list back.
    /// </summary>
    private List<ConfigurationGroupDto> ConfigurationGroup { get; set; }

    /// <summary>
    /// Bound to the modal window's Visible attribute. The header import button sets it, and the
    /// window's Close action, the button inside the window and a successful upload clear it.
    /// </summary>
    private bool IsAddingArxeioEnergopoihshs { get; set; } = false;

    /// <summary>
    /// Recomputed on every read. NavigationManager.BaseUri ends with a slash, so the relative path,
    /// which has no leading slash, is appended under the app's base path rather than the site root.
    /// </summary>
    private string UploadUrl
    {
        get
        {
            return ToAbsoluteUrl("api/configurations/UpdateActivationFile");
        }
    }

    protected override async Task OnInitializedAsync()
    {
        ConfigurationGroup = await ConfigurationHttpSrv.GetAllOptions();
        // Select lists are built right after loading, before any render sees the data. Until the
        // awaited call completes, the first render runs with ConfigurationGroup null.
        GetOptionsForSelectMetaType(ConfigurationGroup);
    }

    /// <summary>
    /// Accordion behaviour: opening one group closes all others, and clicking the open group
    /// toggles it closed. The header div and its eye button both call this; the button stops its
    /// click from reaching the header, so one click toggles once.
    /// </summary>
    void OnShowOptionsButtonClicked(ConfigurationGroupDto group)
    {
        foreach (var groupitem in ConfigurationGroup)
        {
            if (groupitem != group)
            {
                //disableallotheroptions
                groupitem.CanShowOptions = false;
            }
        }
        // Runs after the loop, so only the clicked group flips its own state: an open group
        // closes, and a closed one opens while all others are already closed.
        group.CanShowOptions = !group.CanShowOptions;
        StateHasChanged();
    }
    /// <summary>
    /// Walks every option of every group and, for Select options only, replaces SelectListItems
    /// with items parsed from ValueOptions. A null or empty group list does nothing, and an option
    /// with blank or whitespace ValueOptions keeps whatever SelectListItems it already had.
    /// </summary>
    private void GetOptionsForSelectMetaType(List<ConfigurationGroupDto> groups)
    {
        if (groups is not null && groups.Count > 0)
        {
            foreach (var group in groups)
            {
                foreach (var option in group.ConfigurationOptions)
                {
                    // Options are classified by ConfigurationType, here and in the render switch
                    // that picks the editor; a Select dropdown gets its items from ValueOptions.
                    if (option.ConfigurationType == MetaTypeEnum.Select)
                    {
                        var selectList = new List<ComboboxItemDto>();
                        if (!string.IsNullOrWhiteSpace(option.ValueOptions))
                        {
                            try
                            {
                                // Keys match case-insensitively through _jsonSerializerOptions, so
                                // [{"id":"3","perigrafi":"X"}] becomes one item with Value "3" and
                                // DisplayText "X". An id written as a JSON number, such as 3,
                                // cannot bind to the string Id and throws. The literal null
                                // deserializes to null, which makes the foreach throw. Both cases
                                // land in the catch.
                                var items = JsonSerializer.Deserialize<List<ValueOptionsItems>>(option.ValueOptions, _jsonSerializerOptions);
                                foreach (var item in items)
                                {
                                    selectList.Add(new ComboboxItemDto
                                    {
                                        Value = item.Id,
                                        DisplayText = item.Perigrafi
                                    });
                                }
                            }
                            catch (Exception)
                            {
                                // Either failure happens before any item is added, so the dropdown
                                // then holds only this placeholder, whose Value is "-1".
                                selectList.Add(new ComboboxItemDto
                                {
                                    Value = "-1",
                                    DisplayText = "Λάθος options list"
                                });
                            }
                            // Assigned inside the blank check, so the parsed list or the
                            // placeholder list replaces the old one, but blank ValueOptions leaves
                            // it untouched.
                            option.SelectListItems = selectList;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// One options instance is shared by every deserialization in GetOptionsForSelectMetaType.
    /// Case-insensitive names let lower-case JSON keys fill Id and Perigrafi.
    /// </summary>
    public readonly JsonSerializerOptions _jsonSerializerOptions = new()
    {
        PropertyNameCaseInsensitive = true
    };

    /// <summary>
    /// Sends the whole loaded list, including every edit the bindings wrote into the option DTOs,
    /// whether or not its group is currently expanded.
    /// </summary>
    private async void OnSubmit()
    {
        //Save configuration values
        await ConfigurationHttpSrv.UpdateAllOptions(ConfigurationGroup);
    }

    /// <summary>
    /// Invariant culture makes the dot the decimal separator: "12.5" gives 12.5. Null, blank or
    /// non-numeric text gives null, so the numeric box shows empty instead of failing.
    /// </summary>
    private static decimal? ParseNumber(string value)
    {
        return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out var number) ? number : null;
    }

    /// <summary>
    /// Stores the flipped flag as text from Convert.ToString: "False" or null becomes "True", and
    /// "True" becomes "False". Convert.ToBoolean accepts only null or "true"/"false" in any letter
    /// case. Other text such as "1" throws FormatException, here and in the render.
    /// </summary>
    private void OnCheckBoxButtonClicked(ConfigurationOptionDto option)
    {
        option.Value = Convert.ToString(!Convert.ToBoolean(option.Value));
    }

    /// <summary>
    /// Awaits the service call before asking for a re-render. It is called from the header button
    /// and from OnSuccessHandler.
    /// </summary>
    private async void OnRestartApp()
    {
        await ConfigurationHttpSrv.RestartApplication();
        StateHasChanged();
    }

    /// <summary>
    /// Only opens the modal. The upload itself is started by the TelerikUpload inside it.
    /// </summary>
    void OnImportArxeioEnergopoihshs()
    {
        IsAddingArxeioEnergopoihshs = true;
    }

    /// <summary>
    /// Bound to the button beside the upload control. With AutoUpload on, the file is already sent
    /// when chosen, so this button just closes the window.
    /// </summary>
    void OnImportArxeioEnergopoihshsSubmitted()
    {
        IsAddingArxeioEnergopoihshs = false;
    }

    string ToAbsoluteUrl(string url)
    {
        return NavigationManager.BaseUri + url;
    }

    /// <summary>
    /// Called by TelerikUpload after the server accepts the file. It reports success, closes the
    /// modal and then starts the restart without awaiting it, so the handler returns before the
    /// restart request completes.
    /// </summary>
    void OnSuccessHandler(UploadSuccessEventArgs e)
    {
        Toaster.Success("Η εισαγωγή του αρχείου ήταν επιτυχής.", "Ενημέρωση");
        IsAddingArxeioEnergopoihshs = false;
        Toaster.Success("Γίνεται επανεκκίνηση της εφαρμογής.", "Ενημέρωση");
        OnRestartApp();
    }
    void OnErrorHandler(UploadErrorEventArgs e)
    {
        Toaster.Error("Πρόβλημα κατά την εισαγωγή του αρχείου.", "Πρόβλημα");

        // Any operation other than Upload is reported as a removal, and each affected file gets
        // its own console line.
        string operation = e.Operation == UploadOperationType.Upload ? "uploaded" : "removed";
        foreach (UploadFileInfo file in e.Files)
        {
            System.Console.WriteLine("The file " + file.Name + " could NOT be " + operation);
        }
    }

    /// <summary>
    /// Sequence numbers are fixed per source position, as Blazor's diffing needs. The loops below
    /// therefore reuse the same numbers on every iteration, and groups and options are matched by
    /// position.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A null ApplicationUserDto counts as not read-only, so the buttons and inputs that use
        // this flag stay enabled.
        var isReadOnly = ApplicationUserDto?.IsReadOnly == true;

        builder.OpenComponent<Title>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddContent(2, PageTitle)));
        builder.CloseComponent();

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "card bg-white mb-0");

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "card-header text-light bg-primary d-flex flex-wrap align-items-center py-1");
        builder.AddMarkupContent(8, "<h4 class=\"card-title m-0\"><i class=\"fas fa-ellipsis-v fa-fw\"></i> ΡΥΘΜΙΣΕΙΣ ΕΦΑΡΜΟΓΗΣ</h4>\r\n        ");

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "tooltip-container d-inline-block ml-auto mr-1");
        builder.OpenElement(11, "button");
        builder.AddAttribute(12, "class", "btn btn-outline-light btn-sm mb-0");
        builder.AddAttribute(13, "type", "button");
        builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnRestartApp));
        builder.AddAttribute(15, "disabled", isReadOnly);
        builder.AddMarkupContent(16, "<i class=\"fas fa-sync-alt fa-fw\"></i> Επανεκκίνηση Εφαρμογής\r\n            ");
        builder.CloseElement();
        builder.AddMarkupContent(17, "\r\n            ");
        builder.OpenComponent<EgTooltip>(18);
        // Each EgTooltip receives the same read-only flag that disables the button beside it.
        builder.AddAttribute(19, "IsDisplayed", isReadOnly);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(20, "\r\n        ");

        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "tooltip-container d-inline-block");
        builder.OpenElement(23, "button");
        builder.AddAttribute(24, "class", "btn btn-outline-light btn-sm mb-0");
        builder.AddAttribute(25, "type", "button");
        builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnImportArxeioEnergopoihshs));
        builder.AddAttribute(27, "disabled", isReadOnly);
        builder.AddMarkupContent(28, "<i class=\"far fa-file-alt fa-fw\"></i> Εισαγωγή αρχείου ενεργοποίησης\r\n            ");
        builder.CloseElement();
        builder.AddMarkupContent(29, "\r\n            ");
        builder.OpenComponent<EgTooltip>(30);
        builder.AddAttribute(31, "IsDisplayed", isReadOnly);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(32, "\r\n\r\n    ");

        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "card-body p-2");

        builder.OpenElement(35, "div");
        builder.AddAttribute(36, "class", "form-actions text-center m-0 mx-auto");
        builder.OpenElement(37, "div");
        builder.AddAttribute(38, "class", "tooltip-container d-inline-block ml-auto");
        builder.OpenElement(39, "button");
        builder.AddAttribute(40, "class", "btn btn-info mb-2");
        builder.AddAttribute(41, "type", "button");
        builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSubmit));
        builder.AddAttribute(43, "disabled", isReadOnly);
        builder.AddMarkupContent(44, "<i class=\"fas fa-save fa-fw\"></i> Αποθήκευση Ρυθμίσεων\r\n                ");
        builder.CloseElement();
        builder.AddMarkupContent(45, "\r\n                ");
        builder.OpenComponent<EgTooltip>(46);
        builder.AddAttribute(47, "IsDisplayed", isReadOnly);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(48, "\r\n        <hr class=\"my-0\">\r\n\r\n        ");

        builder.OpenComponent<EgLoader>(49);
        // IsLoading is true exactly when the group block below is skipped.
        builder.AddAttribute(50, "IsLoading", ConfigurationGroup == null);
        builder.CloseComponent();

        if (ConfigurationGroup != null)
        {
            foreach (var group in ConfigurationGroup)
            {
                builder.OpenElement(51, "div");
                builder.AddAttribute(52, "class", "card-header p-1 d-flex flex-row align-items-center");
                builder.AddAttribute(53, "style", "cursor: pointer;");
                // Clicking anywhere on the header row toggles the group. The foreach variable is
                // fresh per iteration, so each lambda refers to its own group.
                builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnShowOptionsButtonClicked(group)));
                builder.OpenElement(55, "i");
                builder.AddAttribute(56, "class", "mr-1 my-auto " + IconClass);
                builder.CloseElement();
                builder.AddMarkupContent(57, "\r\n                    ");
                builder.OpenElement(58, "h4");
                builder.AddAttribute(59, "class", "card-title m-0");
                builder.AddContent(60, group.Description);
                builder.CloseElement();
                builder.AddMarkupContent(61, "\r\n                    ");
                builder.OpenElement(62, "button");
                builder.AddAttribute(63, "class", "btn btn-sm btn-primary m-0 ml-auto");
                builder.AddAttribute(64, "type", "button");
                builder.AddAttribute(65, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnShowOptionsButtonClicked(group)));
                builder.AddEventStopPropagationAttribute(98, "onclick", true);
                builder.AddMarkupContent(66, "<i class=\"fas fa-eye fa-fw\"></i>");
                builder.CloseElement();
                builder.CloseElement();

                // Options are rendered only for the open group. Closed groups emit just their
                // header, so their editors are not in the tree.
                if (group.CanShowOptions)
                {
                    builder.OpenElement(67, "form");
                    builder.AddAttribute(68, "class", "form");
                    builder.OpenElement(69, "div");
                    builder.AddAttribute(70, "class", "card-body");

                    foreach (var option in group.ConfigurationOptions)
                    {
                        builder.OpenElement(71, "div");
                        builder.AddAttribute(72, "class", "row");
                        builder.OpenElement(73, "div");
                        // mb-0 removes the bottom margin only when a comment row will follow under
                        // the editor.
                        builder.AddAttribute(74, "class", "form-group col-12 " + (!string.IsNullOrEmpty(option.Comment) ? "mb-0" : ""));
                        builder.OpenElement(75, "label");
                        builder.AddAttribute(76, "for", option.Id);
                        builder.AddAttribute(77, "class", "text-primary");
                        builder.AddContent(78, option.Description);
                        builder.CloseElement();

                        switch (option.ConfigurationType)
                        {
                            case MetaTypeEnum.Number:
                                // Numbers are kept as strings in option.Value and edited as
                                // numbers parsed from them; Decimals 0 restricts entry to whole
                                // numbers and Arrows false removes the spinner.
                                builder.OpenComponent<TelerikNumericTextBox<decimal?>>(79);
                                builder.AddAttribute(80, "Class", "form-control");
                                builder.AddAttribute(81, "Arrows", false);
                                builder.AddAttribute(82, "Decimals", 0);
                                // Enabled unless the user is known to be read-only, the same rule
                                // as isReadOnly.
                                builder.AddAttribute(83, "Enabled", ApplicationUserDto == null || ApplicationUserDto.IsReadOnly == false);
                                builder.AddAttribute(84, "Value", ParseNumber(option.Value));
                                // Writes back invariant text so ParseNumber can read it again: 42
                                // is stored as "42", and clearing the box stores null.
                                builder.AddAttribute(85, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, (decimal? value) => option.Value = value?.ToString(CultureInfo.InvariantCulture)));
                                // Supplies the expression that Telerik inputs take alongside Value
                                // and ValueChanged. It points at the same parse used for Value.
                                builder.AddAttribute(86, "ValueExpression", (Expression<Func<decimal?>>)(() => ParseNumber(option.Value)));
                                builder.CloseComponent();
                                break;

                            case MetaTypeEnum.Checkbox:
                                // Read from the stored string on each render, so the button's
                                // colour and text follow whatever OnCheckBoxButtonClicked last
                                // wrote.
                                var isChecked = Convert.ToBoolean(option.Value);
                                builder.OpenElement(87, "div");
                                builder.AddAttribute(88, "class", "tooltip-container d-inline-block ml-2");
                                builder.OpenElement(89, "button");
                                builder.AddAttribute(90, "class", isChecked ? "btn btn-sm btn-success m-0" : "btn btn-sm btn-danger m-0");
                                builder.AddAttribute(91, "type", "button");
                                builder.AddAttribute(92, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnCheckBoxButtonClicked(option)));
                                builder.AddAttribute(93, "disabled", isReadOnly);
                                builder.AddContent(94, isChecked ? "ΝΑΙ" : "ΟΧΙ");
                                builder.CloseElement();
                                builder.OpenComponent<EgTooltip>(96);
                                builder.AddAttribute(97, "IsDisplayed", isReadOnly);
                                builder.CloseComponent();
                                builder.CloseElement();
                                break;

                            case MetaTypeEnum.Select:
                                builder.OpenComponent<TelerikDropDownList<ComboboxItemDto, string>>(109);
                                builder.AddAttribute(110, "Class", "form-control w-100");
                                builder.AddAttribute(111, "Data", option.SelectListItems);
                                builder.AddAttribute(112, "DefaultText", "Επιλογή");
                                // Items are bound by their DisplayText and Value properties, and
                                // the chosen Value string is stored directly in option.Value.
                                builder.AddAttribute(113, "TextField", "DisplayText");
                                builder.AddAttribute(114, "ValueField", "Value");
                                builder.AddAttribute(115, "Filterable", true);
                                builder.AddAttribute(116, "FilterOperator", StringFilterOperator.Contains);
                                // Virtual scrolling renders 20 items at a time and places them by
                                // the fixed ItemHeight of 30 inside the 200px popup set below, so
                                // these values must agree with the item markup.
                                builder.AddAttribute(117, "ScrollMode", DropDownScrollMode.Virtual);
                                builder.AddAttribute(118, "PageSize", 20);
                                builder.AddAttribute(119, "ItemHeight", 30m);
                                builder.AddAttribute(120, "Enabled", ApplicationUserDto?.IsReadOnly == false);
                                builder.AddAttribute(121, "Value", option.Value);
                                builder.AddAttribute(122, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => option.Value = value));
                                builder.AddAttribute(123, "ValueExpression", (Expression<Func<string>>)(() => option.Value));
                                builder.AddAttribute(124, "DropDownListSettings", (RenderFragment)(settingsBuilder =>
                                {
                                    settingsBuilder.OpenComponent<DropDownListPopupSettings>(125);
                                    settingsBuilder.AddAttribute(126, "Height", "200px");
                                    settingsBuilder.CloseComponent();
                                }));
                                builder.CloseComponent();
                                break;

                            default:
                                builder.OpenElement(127, "input");
                                builder.AddAttribute(128, "class", "form-control");
                                builder.AddAttribute(129, "name", option.Id);
                                builder.AddAttribute(130, "type", "text");
                                builder.AddAttribute(131, "disabled", isReadOnly);
                                builder.AddAttribute(132, "value", BindConverter.FormatValue(option.Value));
                                // CreateBinder updates option.Value on the change event, which
                                // fires when the field loses focus after an edit, not on every key
                                // press.
                                builder.AddAttribute(133, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => option.Value = value, option.Value));
                                // Marks value as the attribute this event updates, so the renderer
                                // keeps the DOM value in step with option.Value.
                                builder.SetUpdatesAttributeName("value");
                                builder.CloseElement();
                                break;
                        }

                        if (!string.IsNullOrEmpty(option.Comment))
                        {
                            builder.OpenElement(134, "div");
                            builder.AddAttribute(135, "class", "form-group col-12 text-secondary");
                            builder.AddMarkupContent(136, "<small><i class=\"fas fa-exclamation\"></i></small>&nbsp;");
                            builder.OpenElement(137, "small");
                            // Cast to MarkupString, so the comment text is inserted as HTML and
                            // its tags render as markup.
                            builder.AddContent(138, (MarkupString)option.Comment);
                            builder.CloseElement();
                            builder.CloseElement();
                        }

                        // Closes the form-group column and the row opened for this option.
                        builder.CloseElement();
                        builder.CloseElement();
                    }

                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
        }

        // A second save button at the foot of the card, bound to the same OnSubmit and read-only
        // flag as the one at the top.
        builder.AddMarkupContent(139, "<hr class=\"my-0\">\r\n        ");
        builder.OpenElement(140, "div");
        builder.AddAttribute(141, "class", "form-actions text-center m-0 mx-auto pt-2");
        builder.OpenElement(142, "div");
        builder.AddAttribute(143, "class", "tooltip-container d-inline-block ml-auto");
        builder.OpenElement(144, "button");
        builder.AddAttribute(145, "class", "btn btn-info");
        builder.AddAttribute(146, "type", "button");
        builder.AddAttribute(147, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSubmit));
        builder.AddAttribute(148, "disabled", isReadOnly);
        builder.AddMarkupContent(149, "<i class=\"fas fa-save fa-fw\"></i> Αποθήκευση Ρυθμίσεων\r\n                ");
        builder.CloseElement();
        builder.AddMarkupContent(150, "\r\n                ");
        builder.OpenComponent<EgTooltip>(151);
        builder.AddAttribute(152, "IsDisplayed", isReadOnly);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(153, "\r\n\r\n");

        // The modal is always in the tree, and only Visible changes, driven by
        // IsAddingArxeioEnergopoihshs.
        builder.OpenComponent<TelerikWindow>(154);
        builder.AddAttribute(155, "Modal", true);
        builder.AddAttribute(156, "Visible", IsAddingArxeioEnergopoihshs);
        builder.AddAttribute(157, "Width", "60vw");
        builder.AddAttribute(158, "Draggable", false);
        builder.AddAttribute(159, "WindowTitle", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddMarkupContent(160, "<strong>Εισαγωγή Αρχείου Ενεργοποίησης</strong>");
        }));
        builder.AddAttribute(161, "WindowContent", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenElement(162, "form");
            contentBuilder.AddAttribute(163, "class", "form");
            contentBuilder.OpenElement(164, "div");
            contentBuilder.AddAttribute(165, "class", "row");
            contentBuilder.OpenElement(166, "div");
            contentBuilder.AddAttribute(167, "class", "col-8");
            contentBuilder.OpenComponent<TelerikUpload>(168);
            // AutoUpload posts the single chosen file to UploadUrl as soon as it is picked, in the
            // form field ActivationFile with credentials included. The client accepts only .xml
            // files of 1024 to 2048000 bytes.
            contentBuilder.AddAttribute(169, "SaveUrl", UploadUrl);
            contentBuilder.AddAttribute(170, "Multiple", false);
            contentBuilder.AddAttribute(171, "WithCredentials", true);
            contentBuilder.AddAttribute(172, "AutoUpload", true);
            contentBuilder.AddAttribute(173, "AllowedExtensions", new List<string> { ".xml" });
            contentBuilder.AddAttribute(174, "MaxFileSize", (int?)2048000);
            contentBuilder.AddAttribute(175, "MinFileSize", (int?)1024);
            contentBuilder.AddAttribute(176, "SaveField", "ActivationFile");
            contentBuilder.AddAttribute(177, "OnSuccess", EventCallback.Factory.Create<UploadSuccessEventArgs>(this, OnSuccessHandler));
            contentBuilder.AddAttribute(178, "OnError", EventCallback.Factory.Create<UploadErrorEventArgs>(this, OnErrorHandler));
            contentBuilder.CloseComponent();
            contentBuilder.CloseElement();
            contentBuilder.AddMarkupContent(179, "\r\n                ");
            contentBuilder.OpenElement(180, "div");
            contentBuilder.AddAttribute(181, "class", "col-4");
            contentBuilder.OpenElement(182, "button");
            contentBuilder.AddAttribute(183, "class", "btn btn-info mt-1 mb-0");
            contentBuilder.AddAttribute(184, "type", "button");
            contentBuilder.AddAttribute(185, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnImportArxeioEnergopoihshsSubmitted));
            contentBuilder.AddMarkupContent(186, "<i class=\"fas fa-upload\"></i> Εισαγωγή\r\n                    ");
            contentBuilder.CloseElement();
            contentBuilder.CloseElement();
            contentBuilder.CloseElement();
            contentBuilder.CloseElement();
        }));
        builder.AddAttribute(187, "WindowActions", (RenderFragment)(actionsBuilder =>
        {
            actionsBuilder.OpenComponent<WindowAction>(188);
            actionsBuilder.AddAttribute(189, "Name", "Close");
            // The Close action clears the flag, so the next render hides the window.
            actionsBuilder.AddAttribute(190, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsAddingArxeioEnergopoihshs = false));
            actionsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Shape of one element in an option's ValueOptions JSON array. Each element becomes a
    /// ComboboxItemDto with Id as Value and Perigrafi as DisplayText.
    /// </summary>
    private class ValueOptionsItems
    {
        public string Id { get; set; }
        public string Perigrafi { get; set; }

    }

}
