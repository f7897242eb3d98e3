/*
 * Shows and edits one application user's name, email, role and permission flags, then saves them
 * through UsersHttpService. On initialization it fills the role list from the AppRoles enum if
 * none was passed in. It takes the model from the Model parameter, from a fetch by UserId, or,
 * when IsDev is set and UserId is present, from a fixed in-memory user. With neither a model nor
 * an id it warns and closes through CloseModal(false). BuildRenderTree writes the markup by hand,
 * passing repeated inputs to AddTextInput and AddPermissionCheckbox and the permission grid to
 * BuildPermissionsTile and BuildPermissionsContent. Change handlers write to Model directly, and
 * OnSubmit validates, clears permission flags for read-only users, updates, and closes with true.
 */
using System.Linq.Expressions;
using FenraRo.Blazor.NorlaVex.Helpers;
using FenraRo.Blazor.NorlaVex.Models.Dto;
using FenraRo.Blazor.NorlaVex.Models.Enums;
using FenraRo.Blazor.NorlaVex.Services;
using FenraRo.Core.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Blazor.NorlaVex.Components.ApplicationUsers
{
    /// <summary>
    /// The application users detail blazor component
    /// </summary>
    public partial class ApplicationUsersDetail : ComponentBase
    {
        /// <summary>
        /// Gets or sets the model
        /// </summary>
        [Parameter] public ApplicationUserDto? Model { get; set; }

        /// <summary>
        /// Gets or sets current user info
        /// </summary>
        [Parameter] public ApplicationUserDto? CurrentUserInfo { get; set; }

        /// <summary>
        /// Gets or sets the roloi
        /// </summary>
        [Parameter] public List<Pair<int, string>>? Roloi { get; set; }

        /// <summary>
        /// Gets or sets the user id
        /// </summary>
        [Parameter] public string? UserId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user is a developer
        /// </summary>
        [Parameter] public bool IsDev { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether show permissions
        /// </summary>
        [Parameter] public bool ShowPermissions { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether in modal
        /// </summary>
        [Parameter] public bool InModal { get; set; } = true;

        /// <summary>
        /// Gets or sets the close modal
        /// </summary>
        [Parameter] public EventCallback<bool> CloseModal { get; set; }

        /// <summary>
        /// Gets or sets the users http service
        /// </summary>
        [Inject] public UsersHttpService UsersHttpService { get; set; }

        /// <summary>
        /// Gets or sets the toaster
        /// </summary>
        [Inject] public IToaster Toaster { get; set; } = null!;

        /// <summary>
        /// Gets or sets a value indicating whether is loading
        /// </summary>
        private bool IsLoading { get; set; } = false;

        /// <summary>
        /// Binding proxy for the role dropdown that reads and writes Model.AppRole directly, so
        /// Model must be non-null whenever it is touched; the render path reaches the dropdown only
        /// after checking that.
        /// </summary>
        private AppRoles SelectedRolos
        {
            get => Model.AppRole;
            set => Model.AppRole = value;
        }

        /// <summary>
        /// Gets or sets the validation errors
        /// </summary>
        private string ValidationErrors { get; set; } = "";

        /// <summary>
        /// Gets the model validator
        /// </summary>
        private ApplicationUserDtoValidator _modelValidator = new();

        /// <summary>
        /// on initialized async as an asynchronous operation
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            // The role list is built here only when the parent passed none; a supplied list is
            // kept as it is.
            Roloi ??= EnumsHelper.GetDisplayNamesList<AppRoles>();

            // Both branches have the same shape and differ only in where the model comes from when
            // UserId is present; a Model passed by the parent is never replaced in either branch.
            if (!IsDev)
            {
                if (Model == null)
                {
                    if (!string.IsNullOrWhiteSpace(UserId))
                    {
                        // While IsLoading is true, BuildRenderTree returns right after the loader,
                        // so the form is never drawn against the still-null model during the
                        // fetch.
                        IsLoading = true;
                        StateHasChanged();

                        // Whatever GetById returns becomes the model; if it is null, later renders
                        // show only the loader because of the Model == null check in
                        // BuildRenderTree.
                        Model = await UsersHttpService.GetById(UserId);

                        IsLoading = false;
                        StateHasChanged();
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(UserId))
                        {
                            // Reached when the parent supplied neither a Model nor a non-blank
                            // UserId; the parent receives false through CloseModal, the same value
                            // used for any close without a save.
                            Toaster.Warning("Δεν υπάρχει επιλεγμένος χρήστης.");
                            await CloseModal.InvokeAsync(false);
                        }
                    }
                }
            }
            else
            {
                if (Model == null)
                {
                    if (!string.IsNullOrWhiteSpace(UserId))
                    {
                        // No request is made in developer mode: the presence of UserId only
                        // selects this fixed SuperAdmin record, and its value is not used for any
                        // lookup.
                        Model = new ApplicationUserDto()
                        {
                            Id = "09f7819f-7a43-417b-8975-ef526665ba65",
                            FullName = "Web Devs",
                            Email = "web@devteam.example",
                            AppRole = AppRoles.SuperAdmin
                        };
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(UserId))
                        {
                            Toaster.Warning("Δεν υπάρχει επιλεγμένος χρήστης.");
                            await CloseModal.InvokeAsync(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Choosing SuperAdmin forces IsReadOnly to false; choosing any other role leaves the flag
        /// unchanged. This runs through the dropdown's OnChange after the value has been written
        /// back through SelectedRolos.
        /// </summary>
        private void OnAppRoleChanged()
        {
            if (SelectedRolos == AppRoles.SuperAdmin)
            {
                Model.IsReadOnly = false;
            }
        }

        /// <summary>
        /// Turning IsReadOnly on sets every permission flag listed below to false so the checkboxes
        /// show the change at once. Turning it off, or leaving it null, restores nothing, so each
        /// flag stays false until it is checked again.
        /// </summary>
        private void IsReadOnlyChanged()
        {
            if (Model.IsReadOnly.HasValue)
            {
                if (Model.IsReadOnly.Value)
                {
                    Model.CanDelete = false;
                    Model.CanCancel = false;
                    Model.CanCreateOikothen = false;
                    Model.CanCancelOikothen = false;
                    Model.CanCreateXK = false;
                    Model.CanCreateApodeixh = false;
                    Model.CanCancelApodeixh = false;
                    Model.ShowOikothenParameters = false;
                    StateHasChanged();
                }
            }
        }

        /// <summary>
        /// on submit as an asynchronous operation
        /// </summary>
        private async void OnSubmit()
        {
            // The loader is shown at once, which hides the form (see BuildRenderTree) during
            // validation and the save.
            IsLoading = true;
            StateHasChanged();

            // BuildRenderTree tests with IsNullOrEmpty, so null here removes any error list left
            // from an earlier attempt.
            ValidationErrors = null;
            var results = await _modelValidator.ValidateAsync(Model);
            if (results.IsValid)
            {
                if (Model != null)
                {
                    // The read-only clearing is repeated here because the permission checkboxes
                    // stay enabled after IsReadOnly is set, so a flag can be checked again later;
                    // this makes sure the saved record has them all off.
                    if (Model.IsReadOnly.HasValue)
                    {
                        if (Model.IsReadOnly.Value)
                        {
                            Model.CanDelete = false;
                            Model.CanCancel = false;
                            Model.CanCreateOikothen = false;
                            Model.CanCancelOikothen = false;
                            Model.CanCreateXK = false;
                            Model.CanCreateApodeixh = false;
                            Model.CanCancelApodeixh = false;
                            Model.ShowOikothenParameters = false;
                        }
                    }

                    // The parent is told true only after the Update task has completed.
                    await UsersHttpService.Update(Model);
                    await CloseModal.InvokeAsync(true);
                }
                else
                {
                    Toaster.Warning("Δεν υπάρχει επιλεγμένος χρήστης.");
                }
            }
            else
            {
                // Builds an HTML list of the failure messages; for example, two failures "A" and
                // "B" give "<ul><li>A</li><li>B</li></ul>", which BuildRenderTree renders as raw
                // markup.
                ValidationErrors = "<ul>";
                foreach (var failure in results.Errors)
                {
                    ValidationErrors += $"<li>{failure.ErrorMessage}</li>";
                }
                ValidationErrors += "</ul>";
            }

            // Reached after both a save and a failed validation; clearing the flag shows the form
            // again, now with any error list.
            IsLoading = false;
            StateHasChanged();
        }

        /// <summary>
        /// Builds the component's markup
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The loader is added on every render with the current flag, before anything else, so
            // it stays in the tree whether or not the form follows.
            builder.OpenComponent<EgLoader>(0);
            builder.AddComponentParameter(1, "IsLoading", IsLoading);
            builder.CloseComponent();

            // With IsLoading true or no model, only the loader is rendered; this check also guards
            // every Model access further down.
            if (IsLoading || Model == null)
            {
                return;
            }

            builder.OpenElement(2, "form");
            builder.AddAttribute(3, "class", "form");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row");

            // Sequences 6 and 7 each open a region inside AddTextInput, where numbering starts
            // again at 0, so the two calls can share one helper without their sequence numbers
            // clashing.
            AddTextInput(builder, 6, "FullName", "Χρήστης*", "Χρήστης", Model.FullName, value => Model.FullName = value);
            AddTextInput(builder, 7, "Email", "Εmail*", "Email", Model.Email, value => Model.Email = value);

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "form-group col-12 col-md-4");
            builder.AddMarkupContent(10, "<label>Ρόλος*</label>");
            // The dropdown items are Pair<int, string> entries: each item shows its Value text,
            // and its Key is bound as the AppRoles value.
            builder.OpenComponent<TelerikDropDownList<Pair<int, string>, AppRoles>>(11);
            // Runs OnAppRoleChanged after a selection, which may reset IsReadOnly for SuperAdmin.
            builder.AddComponentParameter(12, "OnChange", EventCallback.Factory.Create<object>(this, OnAppRoleChanged));
            builder.AddComponentParameter(13, "Class", "form-control w-100");
            builder.AddComponentParameter(14, "Data", Roloi);
            builder.AddComponentParameter(15, "DefaultText", "Επιλογή Ρόλου");
            builder.AddComponentParameter(16, "TextField", "Value");
            builder.AddComponentParameter(17, "ValueField", "Key");
            builder.AddComponentParameter(18, "Filterable", true);
            builder.AddComponentParameter(19, "FilterOperator", StringFilterOperator.Contains);
            builder.AddComponentParameter(20, "ScrollMode", DropDownScrollMode.Virtual);
            builder.AddComponentParameter(21, "PageSize", 20);
            builder.AddComponentParameter(22, "ItemHeight", 30m);
            // Value, ValueChanged and ValueExpression together form the two-way binding to
            // SelectedRolos, and through it to Model.AppRole.
            builder.AddComponentParameter(23, "Value", SelectedRolos);
            builder.AddComponentParameter(24, "ValueChanged", EventCallback.Factory.Create<AppRoles>(this, value => SelectedRolos = value));
            builder.AddComponentParameter(25, "ValueExpression", (Expression<Func<AppRoles>>)(() => SelectedRolos));
            // Passes a fragment that only caps the popup height at 200px; it has its own builder,
            // so its sequence numbers start at 0.
            builder.AddComponentParameter(26, "DropDownListSettings", (RenderFragment)(settings =>
            {
                settings.OpenComponent<DropDownListPopupSettings>(0);
                settings.AddComponentParameter(1, "Height", "200px");
                settings.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            // The permissions section appears only when ShowPermissions is true; the restart
            // warning inside it also requires the current user to be SuperAdmin.
            if (ShowPermissions)
            {
                if (CurrentUserInfo.AppRole == AppRoles.SuperAdmin)
                {
                    builder.OpenComponent<EgMessage>(27);
                    builder.AddComponentParameter(28, "ClassName", "bg-warning");
                    builder.AddComponentParameter(29, "MessageString", "Σε περίπτωση αλλαγής των δικαιωμάτων του χρήστη, ΑΠΑΙΤΕΙΤΑΙ επανεκκίνηση της εφαρμογής.");
                    builder.CloseComponent();
                }

                builder.OpenComponent<TelerikTileLayout>(30);
                builder.AddComponentParameter(31, "Columns", 1);
                // The method group becomes a RenderFragment that the tile layout calls with its
                // own builder, so BuildPermissionsTile numbers its sequences from 0.
                builder.AddComponentParameter(32, "TileLayoutItems", (RenderFragment)BuildPermissionsTile);
                builder.CloseComponent();
            }

            // Errors appear only after a failed submit, because OnSubmit clears them at the start
            // of each attempt.
            if (!string.IsNullOrEmpty(ValidationErrors))
            {
                builder.OpenElement(33, "div");
                builder.AddAttribute(34, "class", "form-msgs mt-2 px-2");
                builder.AddContent(35, (MarkupString)ValidationErrors);
                builder.CloseElement();
            }

            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "d-flex flex-wrap align-items-center mt-2");

            builder.OpenElement(38, "button");
            builder.AddAttribute(39, "class", "btn btn-sm btn-primary mb-0 mr-1");
            builder.AddAttribute(40, "type", "button");
            // The button has type "button", so clicking it does not submit the surrounding form;
            // the click runs OnSubmit instead.
            builder.AddAttribute(41, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSubmit));
            builder.AddMarkupContent(42, "<i class=\"far fa-save fa-fw\"></i> Αποθήκευση");
            builder.CloseElement();

            builder.OpenElement(43, "button");
            builder.AddAttribute(44, "class", "btn btn-sm btn-warning mb-0");
            builder.AddAttribute(45, "type", "button");
            // Closing passes InModal to the parent (true by default), while a successful save
            // always passes true.
            builder.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CloseModal.InvokeAsync(InModal)));
            builder.AddMarkupContent(47, "<i class=\"fas fa-times fa-fw\"></i> Κλείσιμο");
            builder.CloseElement();

            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Builds the permissions tile
        /// </summary>
        private void BuildPermissionsTile(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TileLayoutItem>(0);
            builder.AddComponentParameter(1, "HeaderText", "Δικαιώματα");
            builder.AddComponentParameter(2, "Content", (RenderFragment)BuildPermissionsContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds the permission checkboxes
        /// </summary>
        private void BuildPermissionsContent(RenderTreeBuilder builder)
        {
            // Only a current user with the SuperAdmin role can change the checkboxes; everyone
            // else sees disabled inputs showing the current values.
            var canEdit = CurrentUserInfo.AppRole == AppRoles.SuperAdmin;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "form-group col-12 col-md-4 d-flex");
            builder.OpenElement(4, "input");
            // IsReadOnly is wired by hand rather than through AddPermissionCheckbox so that its
            // change can also clear the other flags through IsReadOnlyChanged.
            builder.AddAttribute(5, "value", Model.IsReadOnly);
            builder.AddAttribute(6, "name", "IsReadOnly");
            builder.AddAttribute(7, "class", "form-control mb-0");
            builder.AddAttribute(8, "type", "checkbox");
            builder.AddAttribute(9, "checked", Model.IsReadOnly);
            builder.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e =>
            {
                // For a checkbox's change event, Blazor supplies the new checked state as a bool
                // in e.Value, which is stored before the dependent flags are cleared.
                Model.IsReadOnly = (bool)e.Value;
                IsReadOnlyChanged();
            }));
            builder.AddAttribute(11, "disabled", !canEdit);
            builder.CloseElement();
            builder.AddMarkupContent(12, "<label class=\"ml-2\">Μόνο Ανάγνωση</label>");
            builder.CloseElement();

            // Each call opens a region at its own outer sequence (13 to 20), so the inner numbers
            // from 0 to 10 repeat safely across the eight checkboxes.
            AddPermissionCheckbox(builder, 13, "CanDelete", "Διαγραφή", canEdit, Model.CanDelete, value => Model.CanDelete = value);
            AddPermissionCheckbox(builder, 14, "CanCancel", "Ακύρωση", canEdit, Model.CanCancel, value => Model.CanCancel = value);
            AddPermissionCheckbox(builder, 15, "CanCreateOikothen", "Δημ. Οίκοθεν", canEdit, Model.CanCreateOikothen, value => Model.CanCreateOikothen = value);
            AddPermissionCheckbox(builder, 16, "CanCancelOikothen", "Ακύρωση Οίκοθεν", canEdit, Model.CanCancelOikothen, value => Model.CanCancelOikothen = value);
            AddPermissionCheckbox(builder, 17, "ShowOikothenParameters", "Εμφάνιση Επιλογών Οίκοθεν", canEdit, Model.ShowOikothenParameters, value => Model.ShowOikothenParameters = value);
            AddPermissionCheckbox(builder, 18, "CanCreateXK", "Δημ. Χ.Κ.", canEdit, Model.CanCreateXK, value => Model.CanCreateXK = value);
            AddPermissionCheckbox(builder, 19, "CanCreateApodeixh", "Δημ. Απόδειξης", canEdit, Model.CanCreateApodeixh, value => Model.CanCreateApodeixh = value);
            AddPermissionCheckbox(builder, 20, "CanCancelApodeixh", "Ακύρωση Απόδειξης", canEdit, Model.CanCancelApodeixh, value => Model.CanCancelApodeixh = value);

            builder.CloseElement();
        }

        /// <summary>
        /// Adds a labelled text input bound to a model value
        /// </summary>
        private void AddTextInput(RenderTreeBuilder builder, int sequence, string name, string label, string placeholder, string? value, Action<string?> setter)
        {
            // The region keeps the inner sequence numbers separate, so only the caller's sequence
            // tells the copies apart and the inner ones can start at 0.
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "form-group col-12 col-md-4");
            builder.AddMarkupContent(2, $"<label for=\"{name}\">{label}</label>");
            builder.OpenElement(3, "input");
            builder.AddAttribute(4, "name", name);
            builder.AddAttribute(5, "class", "form-control");
            builder.AddAttribute(6, "placeholder", placeholder);
            builder.AddAttribute(7, "type", "text");
            builder.AddAttribute(8, "value", BindConverter.FormatValue(value));
            // CreateBinder turns the incoming string into the setter's type and calls the setter;
            // SetUpdatesAttributeName marks "value" as updated by this handler, as the code for
            // @bind does.
            builder.AddAttribute(9, "onchange", EventCallback.Factory.CreateBinder(this, setter, value));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Adds a labelled permission checkbox bound to a model value
        /// </summary>
        private void AddPermissionCheckbox(RenderTreeBuilder builder, int sequence, string name, string label, bool canEdit, bool? value, Action<bool?> setter)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "form-group col-12 col-md-4 d-flex");
            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "name", name);
            builder.AddAttribute(4, "class", "form-control mb-0");
            builder.AddAttribute(5, "type", "checkbox");
            // Blazor leaves out an attribute whose value is null or false, so a null flag renders
            // the same as an unchecked box.
            builder.AddAttribute(6, "checked", value);
            builder.AddAttribute(7, "disabled", !canEdit);
            builder.AddAttribute(8, "value", BindConverter.FormatValue(value));
            // The binder hands the setter the change event's value converted to bool?, which
            // writes it straight into the matching Model property.
            builder.AddAttribute(9, "onchange", EventCallback.Factory.CreateBinder(this, setter, value));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(10, $"<label class=\"ml-2\">{label}</label>");
            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}
