/*
 * A routed Blazor page that lists notification emails in a paged Telerik grid, with filters for
 * send status, a send-date range and recipient. Each filter value is kept in the base list's
 * SubsetRequest through FilterHelper, and LoadSubset sends that request to
 * ExternalNotificationsHttpService. Three nullable or flag fields decide which overlays
 * BuildRenderTree draws: the attachments list for one email, the viewer for one attachment, and
 * the resend confirmation. An attachment's Base64 content is fetched only when the viewer asks for
 * it, and a confirmed resend updates the row's dto in place and shows a toast.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Notifications
{
    /// <summary>
    /// With the second route the page is opened for a single notification job, and
    /// OnInitializedAsync narrows the list to that job's emails.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    [Route("/NotificationEmailsList")]
    [Route("/NotificationEmailsList/{NotificationJobId:int}")]
    public class NotificationEmailsList : BaseList<NotificationEmailDetailDto>
    {
        /// <summary>
        /// Bound from the {NotificationJobId:int} route segment, so it stays null when the page is
        /// reached through the plain route.
        /// </summary>
        [Parameter]
        public int? NotificationJobId { get; set; }

        [Inject]
        private ExternalNotificationsHttpService _externalNotificationsHttpService { get; set; }

        [Inject]
        private PairsProsopikoHttpService _pairsHttpService { get; set; }

        [Inject]
        private IToaster _toaster { get; set; }

        /// <summary>
        /// Tα διαθέσιμα ζευγάρια κατάστασης αποστολής.
        /// </summary>
        private List<Utilities.Pair<int, string>> SendStatusPairs { get; set; }

        /// <summary>
        /// The getter reads the "SendStatus" list from SubsetRequest. The setter does not store the
        /// value itself: it queues OnFilterChanged through InvokeAsync and returns without awaiting
        /// it, so the new filter reaches SubsetRequest through OnFilterChanged.
        /// </summary>
        public List<int> SendStatusFilter
        {
            get => FilterHelper.GetFilterList<int>(SubsetRequest, "SendStatus", true);
            set => InvokeAsync(async () => await OnFilterChanged(new PropertyFilter("SendStatus", FilterHelper.EnumerableToPropertyFilterValue(value, false))));
        }

        /// <summary>
        /// The setter only writes the date into SubsetRequest as a "yyyy-MM-dd" string, with null
        /// stored as null. The date picker's OnChange handler in BuildRenderTree is what passes the
        /// value to OnFilterChanged.
        /// </summary>
        public DateTime? ApoImerominiaApostolisFilter
        {
            get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "apoImerominiaApostolis", false);
            set => FilterHelper.SetFilter(SubsetRequest, "apoImerominiaApostolis", value?.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// Same scheme as the lower bound, under the "eosImerominiaApostolis" key, with the date
        /// formatted as "yyyy-MM-dd".
        /// </summary>
        public DateTime? EosImerominiaApostolisFilter
        {
            get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "eosImerominiaApostolis", false);
            set => FilterHelper.SetFilter(SubsetRequest, "eosImerominiaApostolis", value?.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// Εμφανιζόμενο Job Group ειδοποιήσεων
        /// </summary>
        private NotificationJobDto NotificationJobDto { get; set; }

        /// <summary>
        /// When set, BuildRenderTree shows a modal that lists this email's attachments. The modal's
        /// close callback sets it back to null.
        /// </summary>
        private NotificationEmailDetailDto NotificationEmailForProvoliArcheion { get; set; }

        /// <summary>
        /// Το email ειδοποίησης για επαναποστολή.
        /// </summary>
        NotificationEmailDetailDto NotificationEmailForEpanapostoli { get; set; }

        /// <summary>
        /// Το συγκεκριμένο αρχείο για προβολή.
        /// </summary>
        NotificationEmailAttachmentBaseDto AttachmentForView { get; set; }
        /// <summary>
        /// Το Base64 string του αρχείου
        /// </summary>
        string AttachmentFileBase64 { get; set; }

        /// <summary>
        /// Falls back to "Emails" until a job has been loaded. This is always the case when the
        /// page is opened without a NotificationJobId.
        /// </summary>
        private string GridHeaderLabel => NotificationJobDto == null ? "Emails" : $"Email Ομαδικης Αποστολής {NotificationJobDto.Perigrafi}";

        /// <summary>
        /// Set only by OnEpanapostoliClicked and cleared by confirm or cancel. The
        /// ConfirmationDialog is rendered only while this is true.
        /// </summary>
        private bool IsResendMailModalOpen { get; set; }

        /// <summary>
        /// Chosen in OnEpanapostoliClicked from the email's current SendStatus and shown as the
        /// dialog's message.
        /// </summary>
        private string ResendMailText { get; set; }

        /// <summary>
        /// The job id is written into SubsetRequest under the key nameof(NotificationJobId), so
        /// every later LoadSubset request is limited to that job. The job dto is fetched only for
        /// the grid header text. The status pairs are loaded last, so until they arrive the
        /// multi-select gets null Data.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (NotificationJobId != null)
            {
                FilterHelper.SetFilter(SubsetRequest, nameof(NotificationJobId), NotificationJobId.Value.ToString());
                
                NotificationJobDto = await _externalNotificationsHttpService.GetNotificationJobAsync(NotificationJobId.Value);
            }

            SendStatusPairs = await _pairsHttpService.GetEnumPairs("NotificationSendStatus");
        }

        /// <summary>
        /// Replaces the base list's loader. The whole SubsetRequest, with every filter set above,
        /// is sent to the notifications service, and the returned page is stored in Subset.
        /// </summary>
        public async override Task LoadSubset()
        {
            Subset = await _externalNotificationsHttpService.GetSubsetNotificationEmails(SubsetRequest);
        }

        /// <summary>
        /// Opening the attachments modal only needs this field to be set, because the modal is
        /// drawn whenever it is non-null.
        /// </summary>
        private void OnProvoliArcheionClicked(NotificationEmailDetailDto notificationEmailDetailDto)
        {
            NotificationEmailForProvoliArcheion = notificationEmailDetailDto;
        }

        private void OnProvoliAttachmentClicked(NotificationEmailAttachmentBaseDto attachmentDto)
        {
            AttachmentForView = attachmentDto;
            // Clears the content of any attachment viewed before, so the viewer never shows the
            // previous file under the new file's name. Content is loaded again only through
            // OnViewNotificationEmailClicked.
            AttachmentFileBase64 = null;
        }

        /// <summary>
        /// Only SendSuccess and SendOrSaveFailed open the dialog, each with its own message. Any
        /// other status throws NotSupportedException. The grid draws the resend button only for
        /// these two statuses, so the default case is not reached from the grid.
        /// </summary>
        private void OnEpanapostoliClicked(NotificationEmailDetailDto notificationEmailDetailDto)
        {
            NotificationEmailForEpanapostoli = notificationEmailDetailDto;

            switch (NotificationEmailForEpanapostoli.SendStatus)
            {
                case NotificationSendStatus.SendSuccess:
                    //Το email έχει αποσταλέι ήδη με επιτυχεία, οπότε ρωτάει για confirmation
                    ResendMailText = @$"Η ειδοποίηση που επιλέξατε για επαναποστολή έχει ήδη αποσταλεί με επιτυχία. Είστε σίγουροι πως επιθυμείτε να την αποστείλετε ξανά;";
                    IsResendMailModalOpen = true;
                    break;
                case NotificationSendStatus.SendOrSaveFailed:
                    ResendMailText = @$"Επαναποστολή της ειδοποίησης";
                    IsResendMailModalOpen = true;
                    break;
                default:
                    throw new NotSupportedException("H Eνέργεια δεν υποστηρίζεται");
            }

        }

        /// <summary>
        /// Fetches the Base64 content of the attachment currently in AttachmentForView.
        /// StateHasChanged re-renders the page so DocumentsViewer receives the new FileBase64.
        /// </summary>
        private async Task OnViewNotificationEmailClicked()
        {
            AttachmentFileBase64 = await _externalNotificationsHttpService.GetNotificationAttachmentBase64(AttachmentForView);

            StateHasChanged();
        }

        /// <summary>
        /// Resends by the email's Id and closes the dialog. The SendStatus returned by the service
        /// is copied onto the same dto instance the grid row holds, so the row shows the new status
        /// without reloading the grid. The toast names that status through its enum description.
        /// </summary>
        private async Task OnEpanapostoliConfirmed()
        {
            var saved = await _externalNotificationsHttpService.SendNotificationById(NotificationEmailForEpanapostoli.Id);
            IsResendMailModalOpen = false;

            //Ενημερώνουν τα field στο local dto
            NotificationEmailForEpanapostoli.SendStatus = saved.SendStatus;

            _toaster.Success($"Η ειδοποίηση έχει μεταβεί σε κατάσταση {EnumHelper.GetDescription(saved.SendStatus)} και θα αποσταλεί σύντομα.");
        }

        /// <summary>
        /// Rendering is written out by hand. The sequence numbers are fixed constants so Blazor's
        /// diffing can match elements between renders, and they must stay unique and in increasing
        /// order when markup is added or moved.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddMarkupContent(2, "Λίστα Email")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "card mt-0 mb-0");
            builder.AddMarkupContent(6, "<div class=\"card-header text-light gradient-header d-flex align-items-center justify-content-between\"><h4 class=\"card-title my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>\r\n    ");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "card-body");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "row");

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "form-group col");
            builder.AddMarkupContent(13, "<label>Κατάσταση</label>\r\n                ");
            // The value type is int, and each option's Key is its value and Value its text, taken
            // from the Pair items in SendStatusPairs.
            builder.OpenComponent<TelerikMultiSelect<Utilities.Pair<int, string>, int>>(14);
            builder.AddAttribute(15, "Class", "w-100");
            builder.AddAttribute(16, "Data", SendStatusPairs);
            builder.AddAttribute(17, "ValueField", "Key");
            builder.AddAttribute(18, "TextField", "Value");
            builder.AddAttribute(19, "Placeholder", "Επιλογή...");
            builder.AddAttribute(20, "Filterable", true);
            builder.AddAttribute(21, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(22, "ClearButton", true);
            builder.AddAttribute(23, "Value", SendStatusFilter);
            // Assigning through the property setter is what triggers OnFilterChanged for the
            // status filter.
            builder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, value => SendStatusFilter = value));
            builder.AddAttribute(25, "ValueExpression", (Expression<Func<List<int>>>)(() => SendStatusFilter));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(26, "\r\n            ");

            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "form-group col");
            builder.AddMarkupContent(29, "<label>Απο Ημ.Αποστολής</label>\r\n                ");
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(30);
            // OnChange runs after ValueChanged has stored the date. It reads the stored value back
            // and formats it as "yyyy-MM-dd" again before passing it to OnFilterChanged.
            builder.AddAttribute(31, "OnChange", EventCallback.Factory.Create<object>(this, async () =>
                await OnFilterChanged(new PropertyFilter("apoImerominiaApostolis", ApoImerominiaApostolisFilter?.ToString("yyyy-MM-dd")))));
            builder.AddAttribute(32, "Value", ApoImerominiaApostolisFilter);
            // Only stores the date in SubsetRequest through the property setter, and no reload is
            // started from here.
            builder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ApoImerominiaApostolisFilter = value));
            builder.AddAttribute(34, "ValueExpression", (Expression<Func<DateTime?>>)(() => ApoImerominiaApostolisFilter));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(35, "\r\n            ");

            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "form-group col");
            builder.AddMarkupContent(38, "<label>Έως Ημ.Αποστολής</label>\r\n                ");
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(39);
            // Upper bound of the date range, handled the same way as the lower bound under the
            // "eosImerominiaApostolis" key.
            builder.AddAttribute(40, "OnChange", EventCallback.Factory.Create<object>(this, async () =>
                await OnFilterChanged(new PropertyFilter("eosImerominiaApostolis", EosImerominiaApostolisFilter?.ToString("yyyy-MM-dd")))));
            builder.AddAttribute(41, "Value", EosImerominiaApostolisFilter);
            builder.AddAttribute(42, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => EosImerominiaApostolisFilter = value));
            builder.AddAttribute(43, "ValueExpression", (Expression<Func<DateTime?>>)(() => EosImerominiaApostolisFilter));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(44, "\r\n            ");

            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "class", "form-group col");
            builder.AddMarkupContent(47, "<label>Αποδέκτης</label>\r\n                ");
            builder.OpenElement(48, "input");
            builder.AddAttribute(49, "class", "form-control");
            // The recipient box has no property of its own. Its shown value is read straight from
            // SubsetRequest on every render.
            builder.AddAttribute(50, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, "Apodektis", false));
            // Fires on the input's change event, not on each keystroke. A null event or value
            // becomes an empty string, and that empty string is passed to OnFilterChanged as the
            // filter value.
            builder.AddAttribute(51, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async e =>
                await OnFilterChanged(new PropertyFilter("Apodektis", e?.Value?.ToString() ?? ""))));
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(52, "\r\n\r\n");

            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "class", "card mt-1 mb-0");
            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "card-header text-light gradient-header d-flex align-items-center justify-content-between");
            builder.OpenElement(57, "h4");
            builder.AddAttribute(58, "class", "card-title my-auto");
            builder.AddMarkupContent(59, "<i class=\"fas fa-filter mr-1\"></i>");
            builder.AddContent(60, GridHeaderLabel);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(61, "\r\n    ");
            builder.OpenElement(62, "div");
            builder.AddAttribute(63, "class", "card-body");
            builder.OpenComponent<EgLoader>(64);
            // The page's own loader is driven by the base IsLoading flag, because the grid's
            // built-in loader is turned off just below.
            builder.AddAttribute(65, "IsLoading", IsLoading);
            builder.CloseComponent();
            builder.AddMarkupContent(66, "\r\n        ");

            builder.OpenComponent<TelerikGrid<NotificationEmailDetailDto>>(67);
            builder.AddAttribute(68, "EnableLoaderContainer", false);
            builder.AddAttribute(69, "Pageable", true);
            builder.AddAttribute(70, "Sortable", true);
            builder.AddAttribute(71, "Resizable", true);
            builder.AddAttribute(72, "PageSize", SelectedPageSize);
            // The grid gets its data through the base ReadItems handler on each page or sort
            // change, not through a bound Data list.
            builder.AddAttribute(73, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(74, "GridColumns", (RenderFragment)(columnsBuilder =>
            {
                columnsBuilder.OpenComponent<GridColumn>(75);
                columnsBuilder.AddAttribute(76, "Field", "Id");
                columnsBuilder.AddAttribute(77, "Width", "60px");
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(78, "\r\n                ");

                columnsBuilder.OpenComponent<GridColumn>(79);
                columnsBuilder.AddAttribute(80, "Field", "Apodektis");
                columnsBuilder.AddAttribute(81, "Title", "Αποδέκτης");
                columnsBuilder.AddAttribute(82, "Width", "150px");
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(83, "\r\n                ");

                columnsBuilder.OpenComponent<GridColumn>(84);
                columnsBuilder.AddAttribute(85, "Field", "ImerominiaApostolis");
                columnsBuilder.AddAttribute(86, "Title", "Ημ. Αποστολης");
                columnsBuilder.AddAttribute(87, "Width", "150px");
                // The cell is formatted as day/month/year with 24-hour time. A null send date
                // renders as an empty cell.
                columnsBuilder.AddAttribute(88, "Template", (RenderFragment<object>)(context => cellBuilder =>
                {
                    var item = context as NotificationEmailDetailDto;
                    cellBuilder.AddContent(89, item.ImerominiaApostolis?.ToString("dd/MM/yyyy HH:mm"));
                }));
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(90, "\r\n                ");

                columnsBuilder.OpenComponent<GridColumn>(91);
                columnsBuilder.AddAttribute(92, "Field", "SendStatus");
                columnsBuilder.AddAttribute(93, "Title", "Κατάσταση");
                columnsBuilder.AddAttribute(94, "Width", "150px");
                columnsBuilder.AddAttribute(95, "Template", (RenderFragment<object>)(context => cellBuilder =>
                {
                    var item = context as NotificationEmailDetailDto;
                    // Shows the enum's description text rather than its member name.
                    cellBuilder.AddContent(96, EnumHelper.GetDescription(item.SendStatus));
                }));
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(97, "\r\n                ");

                columnsBuilder.OpenComponent<GridColumn>(98);
                columnsBuilder.AddAttribute(99, "Field", "ErrorMessage");
                columnsBuilder.AddAttribute(100, "Title", "Σφάλμα");
                columnsBuilder.AddAttribute(101, "Width", "150px");
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(102, "\r\n                ");

                // This column reuses the Id field only as a binding, and the template shows the
                // attachment count instead, with 0 for a null list.
                columnsBuilder.OpenComponent<GridColumn>(103);
                columnsBuilder.AddAttribute(104, "Field", "Id");
                columnsBuilder.AddAttribute(105, "Title", "Αρχεία");
                columnsBuilder.AddAttribute(106, "Width", "100px");
                columnsBuilder.AddAttribute(107, "Template", (RenderFragment<object>)(context => cellBuilder =>
                {
                    var item = context as NotificationEmailDetailDto;
                    cellBuilder.AddContent(108, item.Attachments?.Count ?? 0);
                }));
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(109, "\r\n                ");

                // The actions column is locked and unsortable. Its Field is only a binding and is
                // never displayed.
                columnsBuilder.OpenComponent<GridColumn>(110);
                columnsBuilder.AddAttribute(111, "Field", "Id");
                columnsBuilder.AddAttribute(112, "Title", "Ενέργειες");
                columnsBuilder.AddAttribute(113, "Width", "100px");
                columnsBuilder.AddAttribute(114, "Sortable", false);
                columnsBuilder.AddAttribute(115, "Locked", true);
                columnsBuilder.AddAttribute(116, "Template", (RenderFragment<object>)(context => cellBuilder =>
                {
                    var item = context as NotificationEmailDetailDto;
                    cellBuilder.OpenElement(117, "div");
                    cellBuilder.AddAttribute(118, "class", "d-flex align-items-center");
                    // The attachments button appears only when the email has at least one
                    // attachment, so the attachments modal is never opened for an empty list.
                    if (item.Attachments?.Any() == true)
                    {
                        cellBuilder.OpenElement(119, "button");
                        cellBuilder.AddAttribute(120, "class", "btn btn-primary btn-sm mb-0");
                        cellBuilder.AddAttribute(121, "title", "Προβολή Αρχείων");
                        cellBuilder.AddAttribute(122, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnProvoliArcheionClicked(item)));
                        cellBuilder.AddMarkupContent(123, "<i class=\"fas fa-list\"></i>");
                        cellBuilder.CloseElement();
                    }
                    // These two statuses match the cases OnEpanapostoliClicked handles, and any
                    // other status gets no resend button.
                    if (item.SendStatus == NotificationSendStatus.SendSuccess || item.SendStatus == NotificationSendStatus.SendOrSaveFailed)
                    {
                        cellBuilder.OpenElement(124, "button");
                        cellBuilder.AddAttribute(125, "class", "btn btn-warning btn-sm mb-0 ml-1");
                        cellBuilder.AddAttribute(126, "title", "Επαναποστολή");
                        cellBuilder.AddAttribute(127, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnEpanapostoliClicked(item)));
                        cellBuilder.AddMarkupContent(128, "<i class=\"fas fa-paper-plane fa-fw\"></i>");
                        cellBuilder.CloseElement();
                    }
                    cellBuilder.CloseElement();
                }));
                columnsBuilder.CloseComponent();
            }));
            // Stores the grid instance in the base list's Grid property.
            builder.AddComponentReferenceCapture(129, value => Grid = (TelerikGrid<NotificationEmailDetailDto>)value);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // The modal exists only while an email is selected, so IsOpen is always true when it
            // renders. Closing it sets the field back to null, and that removes it on the next
            // render.
            if (NotificationEmailForProvoliArcheion != null)
            {
                builder.OpenComponent<Modal>(130);
                builder.AddAttribute(131, "WindowSize", "md");
                builder.AddAttribute(132, "FixedWidth", "80%");
                builder.AddAttribute(133, "IsOpen", NotificationEmailForProvoliArcheion != null);
                builder.AddAttribute(134, "Title", "Προβολή Αρχείων Email");
                builder.AddAttribute(135, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => NotificationEmailForProvoliArcheion = null));
                builder.AddAttribute(136, "ChildContent", (RenderFragment)(contentBuilder =>
                {
                    contentBuilder.OpenElement(137, "div");
                    contentBuilder.AddAttribute(138, "class", "d-flex flex-column");
                    // One row per attachment. Each eye button passes its own file to
                    // OnProvoliAttachmentClicked, which opens the viewer modal alongside this
                    // list.
                    foreach (var file in NotificationEmailForProvoliArcheion.Attachments)
                    {
                        contentBuilder.OpenElement(139, "div");
                        contentBuilder.AddAttribute(140, "class", "row taldevel-row-shadowed");
                        contentBuilder.OpenElement(141, "div");
                        contentBuilder.AddAttribute(142, "class", "col-8 d-flex flex-column form-group");
                        contentBuilder.AddMarkupContent(143, "<label>Αρχείο</label>\r\n                        ");
                        contentBuilder.OpenElement(144, "span");
                        contentBuilder.AddContent(145, file.FileName);
                        contentBuilder.CloseElement();
                        contentBuilder.CloseElement();
                        contentBuilder.AddMarkupContent(146, "\r\n                    ");
                        contentBuilder.OpenElement(147, "div");
                        contentBuilder.AddAttribute(148, "class", "col d-flex flex-column form-group align-items-end");
                        contentBuilder.AddMarkupContent(149, "<label class=\"mr-2\">Ενέργειες</label>\r\n                        ");
                        contentBuilder.OpenElement(150, "div");
                        contentBuilder.AddAttribute(151, "class", "d-flex");
                        contentBuilder.OpenElement(152, "button");
                        contentBuilder.AddAttribute(153, "class", "btn btn-primary btn-sm mb-0");
                        contentBuilder.AddAttribute(154, "title", "Προβολή Αρχείων");
                        contentBuilder.AddAttribute(155, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnProvoliAttachmentClicked(file)));
                        contentBuilder.AddMarkupContent(156, "<i class=\"fas fa-eye\"></i>");
                        contentBuilder.CloseElement();
                        contentBuilder.CloseElement();
                        contentBuilder.CloseElement();
                        contentBuilder.CloseElement();
                    }
                    contentBuilder.CloseElement();
                }));
                builder.CloseComponent();
            }

            // Opening a different attachment replaces AttachmentForView and clears
            // AttachmentFileBase64 until OnViewNotificationEmailClicked runs again.
            if (AttachmentForView != null)
            {
                // Rendered only while an attachment is selected, and closing it sets
                // AttachmentForView back to null.
                builder.OpenComponent<Modal>(157);
                builder.AddAttribute(158, "IsOpen", AttachmentForView != null);
                builder.AddAttribute(159, "FixedWidth", "80%");
                builder.AddAttribute(160, "Title", "Προβολή Εγγράφου");
                builder.AddAttribute(161, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => AttachmentForView = null));
                builder.AddAttribute(162, "ChildContent", (RenderFragment)(contentBuilder =>
                {
                    contentBuilder.OpenComponent<DocumentsViewer>(163);
                    contentBuilder.AddAttribute(164, "DmsId", AttachmentForView.DmsId);
                    contentBuilder.AddAttribute(165, "FileName", AttachmentForView.FileName);
                    // Null until OnViewNotificationEmailClicked has loaded the content for the
                    // current attachment.
                    contentBuilder.AddAttribute(166, "FileBase64", AttachmentFileBase64);
                    // DocumentsViewer raises this to ask for the content. This is the only point
                    // where an attachment's Base64 is downloaded.
                    contentBuilder.AddAttribute(167, "OnViewFileClicked", EventCallback.Factory.Create(this, OnViewNotificationEmailClicked));
                    contentBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }

            if (IsResendMailModalOpen)
            {
                // OnConfirm runs the resend, and OnCancel only clears the flag, so a cancelled
                // resend leaves NotificationEmailForEpanapostoli set until the next resend click
                // replaces it.
                builder.OpenComponent<ConfirmationDialog>(168);
                builder.AddAttribute(169, "OnConfirm", EventCallback.Factory.Create(this, OnEpanapostoliConfirmed));
                builder.AddAttribute(170, "Visible", IsResendMailModalOpen);
                builder.AddAttribute(171, "OnCancel", EventCallback.Factory.Create(this, (object _) => IsResendMailModalOpen = false));
                builder.AddAttribute(172, "ConfirmText", ResendMailText);
                builder.AddAttribute(173, "ConfirmTitle", "Προσοχή");
                builder.CloseComponent();
            }
        }

    }
}
