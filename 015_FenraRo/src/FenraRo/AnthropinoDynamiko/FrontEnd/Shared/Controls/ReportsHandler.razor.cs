/*
 * Builds a report menu and submits the chosen report by having a JavaScript function build and
 * post a form with the collected filter values. Base values come from either SubsetRequest (mapped
 * through a new TRequest) or FormRequest, and OnInitialized rejects having both set.
 * OnReportItemClicked stores the item in SelectedReportForPrint and then opens a pre-send modal
 * flag, raises OnOpenCustomModal, or calls PrintReportWithFormRequest directly.
 * PrintReportWithFormRequest layers values in a fixed order: base request, the item's
 * CustomFormRequest, the formValuesToInsert argument, and finally the modal value added by
 * _finalizeSubmission. SelectedReportForPrint links the click to the submission and is cleared
 * after each post.
 */
#pragma warning disable CS8602

using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using FenraRo.AnthropinoDynamiko.Abstractions;
using Abs = FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.Core.Models;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

public partial class ReportsHandler<TRequest> where TRequest : AbstractFiltersFormRequest
{
    #region Blazor
    // Fields
    [Inject]
    private IJSRuntime _jSRuntime { get; set; }

    // Params
    [Parameter]
    public string ButtonDescription { get; set; } = "Εκτυπώσεις";
    [Parameter]
    public string ButtonIcon { get; set; } = "fas fa-print";
    [Parameter]
    public TRequest FormRequest { get; set; }
    [Parameter]
    public SubsetRequest SubsetRequest { get; set; }
    [Parameter]
    public List<ReportMenuItem> ReportItems { get; set; } = new List<ReportMenuItem>();
    [Parameter]
    public string ButtonClass { get; set; } = "btn-outline-light";
    [Parameter]
    public string TextClass { get; set; } = "text-primary";
    [Parameter]
    public EventCallback OnOpenCustomModal { get; set; }

    // Properties
    public ReportMenuItem SelectedReportForPrint { get; set; }

    /// <summary>
    /// Holds a single root entry whose Section and IconClass come from the button parameters and
    /// whose SubSectionList is ReportItems; _BuildMenu replaces it with a new list each time.
    /// </summary>
    private List<ReportMenuItem> ReportsMenu { get; set; }

    #region Modals

    /// <summary>
    /// These flags are only set to true in OnReportItemClicked; the selected values below are read
    /// by _finalizeSubmission, which throws if the year or date required by the item is still null.
    /// </summary>
    public bool IsYearSelectModalOpen { get; set; }
    public bool IsDateAndTimeSelectModalOpen { get; set; }
    public bool IsDateOnlySelectModalOpen { get; set; }
    public bool IsEchontasYpopsinModalOpen { get; set; }
    public int? SelectedYear { get; set; }
    public DateTime? SelectedDateAndTime { get; set; }
    public DateTime? SelectedDateOnly { get; set; }
    public string AddedEchontasYpopsinText { get; set; }

    #endregion Modals


    // Life Circle Methods
    protected override void OnInitialized()
    {
        // This check runs only at initialization, so parameters changed later are not checked
        // again.
        if (SubsetRequest != null && FormRequest != null)
        {
            throw new Exception(@"Component works with only one of params 'Subsetrequest' and 'FormRequest' passed. Cannot use both simultanously.
                                      If you want to pass extra params for a specific report, use CustomFormRequest property of ReportMenuItem class");
        }

        _BuildMenu();
    }
    /// <summary>
    /// Blazor calls this after OnInitialized and after every parameter update, so the menu follows
    /// new ReportItems, ButtonDescription or ButtonIcon values.
    /// </summary>
    protected override void OnParametersSet()
    {
        _BuildMenu();
    }

    // Event Methods
    private async Task OnReportItemClicked(ReportMenuItem reportItem)
    {
        SelectedReportForPrint = reportItem;
        // A pre-send modal takes precedence over IsPostRequest; an item with neither set only
        // becomes the current selection and nothing is posted.
        if (SelectedReportForPrint.PreSendModal.HasValue)
        {
            switch (SelectedReportForPrint.PreSendModal.Value)
            {
                case ReportPreSendModalComponentType.YearSelect:
                    IsYearSelectModalOpen = true;
                    break;
                case ReportPreSendModalComponentType.DateAndTimeSelect:
                    IsDateAndTimeSelectModalOpen = true;
                    break;
                case ReportPreSendModalComponentType.DateOnlySelect:
                    IsDateOnlySelectModalOpen = true;
                    break;
                case ReportPreSendModalComponentType.EchontasYpopsinTextAdd:
                    IsEchontasYpopsinModalOpen = true;
                    break;
                case ReportPreSendModalComponentType.OpenCustomModal:
                    // The parent handles this case; nothing is submitted from here.
                    await OnOpenCustomModal.InvokeAsync();
                    break;
                default:
                    // Raised for any enum value that has no case above.
                    throw new NotImplementedException(nameof(OnReportItemClicked));
            }
        }
        else if (SelectedReportForPrint.IsPostRequest)
        {
            // Called without overrides, so formValuesToInsert is null and only the request, custom
            // and modal values are sent.
            await PrintReportWithFormRequest();
        }
    }

    // Submit Methods
    /// <summary>
    /// Creates and Submits Print/Post Request
    /// </summary>
    /// <param name="formValuesToInsert">Optional field that overrides all previous values of FormRequest</param>
    /// <returns></returns>
    public async Task PrintReportWithFormRequest(Dictionary<string, object> formValuesToInsert = null)
    {
        // Items carrying a SubSectionList, such as the root entry built by _BuildMenu, act as
        // group headers and are never posted.
        if (SelectedReportForPrint.SubSectionList != null) return;

        string customFormRequestTypeName = string.Empty;
        Dictionary<string, object> finalValues = null;
        if (SubsetRequest != null)
        {
            // Create New Instance of TRequest Class Type and Set values
            var formRequestInstance = Activator.CreateInstance<TRequest>();
            // A throwaway TRequest is created only to call the mapping method; TRequest
            // needs a public parameterless constructor or this throws.
            finalValues = formRequestInstance.MapSubsetRequestToFormDictionary(SubsetRequest);
            // The type name becomes the prefix of the form id passed to the JavaScript call below.
            customFormRequestTypeName = typeof(TRequest).Name;
        }
        else
        {
            if (FormRequest != null)
            {
                finalValues = FormRequest.GetFilterValuesDictionaryFromSelf();
                customFormRequestTypeName = FormRequest.GetType().Name;
            }
        }

        if (SelectedReportForPrint.CustomFormRequest != null)
        {
            string customFormRequestType = SelectedReportForPrint.CustomFormRequest.GetType().Name;
            Dictionary<string, object> customFormRequestValues = SelectedReportForPrint.CustomFormRequest.GetFilterValuesDictionaryFromSelf();

            // If 'CustomFormRequest' type value must be of same as Generic type. In this case we don't have apreviously set
            // FormRequest instantiated so we don't need to check CustomFormRequest type versus FormRequest type.
            // Just check with generic type (TRequest)
            if (FormRequest == null)
            {
                // The check compares type Name strings, not full type identities.
                string genericTypeName = typeof(TRequest).Name;
                if (customFormRequestType != genericTypeName)
                    throw new Exception($"Invalid CustomFormRequest type used '{customFormRequestType}'. Must match Component's Generic Type '{genericTypeName}'");
                // Without a FormRequest, the custom values replace the base values entirely, null
                // entries included.
                finalValues = customFormRequestValues;
                genericTypeName = null;
            }
            else // Check CustomFormRequest Type with FormRequest Type.
            {
                // We don't need to check against TRequest, since FormRequest (checked at block above) has same type with (checked in previous conditions) with TRequest
                if (customFormRequestType != customFormRequestTypeName)
                    throw new Exception($"Invalid CustomFormRequest type used '{customFormRequestType}'. Must match Component's FormRequest Type '{customFormRequestTypeName}'");
                // Only non-null custom values overwrite keys that already exist. For example, base
                // {A:1,B:2} merged with custom {A:5,B:null,C:7} gives {A:5,B:2}; C is dropped
                // because the base has no such key.
                foreach (var item in customFormRequestValues)
                {
                    if (item.Value == null) continue;
                    if (finalValues.ContainsKey(item.Key))
                        finalValues[item.Key] = item.Value;
                }
            }
            customFormRequestType = null;
            customFormRequestValues = null;
        }
        // Writes the override dictionary as JSON to standard error before the merge.
        Console.Error.WriteLine(JsonConvert.SerializeObject(formValuesToInsert));
        // Explicit overrides run after the custom merge, so they win over both earlier sources and
        // may also add keys the base lacks.
        if (formValuesToInsert != null && formValuesToInsert.Any())
        {
            foreach (var formItem in formValuesToInsert)
            {
                if (finalValues.TryGetValue(formItem.Key, out var v))
                {
                    finalValues[formItem.Key] = formItem.Value;
                }
                else
                    finalValues.Add(formItem.Key, formItem.Value);
            }
        }

        // Writes the merged dictionary as JSON to standard error before the modal value is added.
        Console.Error.WriteLine(JsonConvert.SerializeObject(finalValues));

        // Modal values are added last and overwrite any earlier key with the same name.
        _finalizeSubmission(finalValues);
        // The JavaScript function receives a form id of the form "TypeName-guid", unique to each
        // submission, together with the target Page, the merged values and the new-tab flag.
        await _jSRuntime.InvokeVoidAsync("taldevelBlazor.createFormAndPost", $"{customFormRequestTypeName}-{Guid.NewGuid()}", SelectedReportForPrint.Page, finalValues, SelectedReportForPrint.PostInNewTab);
        // Clearing the selection means each later submission needs a new item click first.
        SelectedReportForPrint = null;
    }

    /// <summary>
    /// Used in conjuction with modals type methods to add additional values needed to be send with
    /// respect to the modal concerning
    /// </summary>
    /// <param name="formValues"></param>
    /// <exception cref="NotImplementedException"></exception>
    private void _finalizeSubmission(Dictionary<string, object> formValues)
    {
        // Special Handling for cases when a PreSend Modal must open (user must add modal-stated parameter)
        if (SelectedReportForPrint.PreSendModal != null)
        {
            switch (SelectedReportForPrint.PreSendModal)
            {
                case ReportPreSendModalComponentType.YearSelect:
                    if (SelectedYear == null)
                        throw new Exception("No SelectedYear selected");
                    // TryAdd fails when the key already exists, and the indexer then overwrites
                    // it. For example, an existing ReportYear of 2020 with SelectedYear 2023 ends
                    // as 2023.
                    if (!formValues.TryAdd("ReportYear", SelectedYear.Value))
                        formValues["ReportYear"] = SelectedYear.Value;
                    break;
                case ReportPreSendModalComponentType.DateOnlySelect:
                    if (SelectedDateOnly == null)
                        throw new Exception("No SelectedDateOnly selected");
                    if (!formValues.TryAdd("ReportDate", SelectedDateOnly.Value))
                        formValues["ReportDate"] = SelectedDateOnly.Value;
                    break;
                case ReportPreSendModalComponentType.DateAndTimeSelect:
                    if (SelectedDateAndTime == null)
                        throw new Exception("No SelectedDateAndTime selected");
                    if (!formValues.TryAdd("ReportDateAndTime", SelectedDateAndTime.Value))
                        formValues["ReportDateAndTime"] = SelectedDateAndTime.Value;
                    break;
                case ReportPreSendModalComponentType.EchontasYpopsinTextAdd:
                    // The text is not checked for null, so a null AddedEchontasYpopsinText is sent
                    // as a null value.
                    if (!formValues.TryAdd("ReportEchontasYpopsinText", AddedEchontasYpopsinText))
                        formValues["ReportEchontasYpopsinText"] = AddedEchontasYpopsinText;
                    break;
                case ReportPreSendModalComponentType.OpenCustomModal:
                    // This is handled by the parent component itself. No need to add values
                    break;
                default:
                    throw new NotImplementedException();
            }
        }
    }
    #region Private Methods
    private void _BuildMenu()
    {
        // The root item wraps the caller's ReportItems list by reference, so this single entry is
        // the group header under which all report items are shown.
        ReportsMenu = new List<ReportMenuItem>
        {
            new ReportMenuItem
            {
                Section = ButtonDescription,
                IconClass = ButtonIcon,
                SubSectionList = ReportItems
            },
        };
    }
    #endregion Private Methods
    #endregion Blazor
}

#pragma warning restore CS8602
