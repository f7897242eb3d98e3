namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Users
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using FrontEnd.ProsopikoApp.Services;
    using FenraRo.AnthropinoDynamiko.DataModel;
    using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
    using FenraRo.AnthropinoDynamiko.Utilities;
    using Layout = Microsoft.AspNetCore.Components.LayoutAttribute;
    using Route = Microsoft.AspNetCore.Components.RouteAttribute;
    using Inject = Microsoft.AspNetCore.Components.InjectAttribute;

    /// <summary>
    /// List component.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    [Authorize(Roles = $"{nameof(AppRole.Diacheiristis)}")]
    [Route("/diaxeirisi/users")]
    public partial class UsersList : FenraRo.AnthropinoDynamiko.FrontEnd.Shared.BaseList<AppUserListDto>
    {
        /// <summary>
        /// Gets or sets the service.
        /// </summary>
        /// <value>
        /// The service.
        /// </value>
        [Inject]
        public ProsopikoUsersHttpService UsersService { get; set; } = null!;

        /// <summary>
        /// Gets or sets the application users.
        /// </summary>
        /// <value>
        /// The application users.
        /// </value>
        public IEnumerable<AppUserDto> ApplicationUsers { get; set; } = default!;

        /// <summary>
        /// Gets or sets the application users not in application.
        /// </summary>
        /// <value>
        /// The application users not in application.
        /// </value>
        public IEnumerable<AuthServerUserDto>? ApplicationUsersNotInApp { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is adding user from authentication.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is adding user from authentication; otherwise, <c>false</c>.
        /// </value>
        private bool IsAddingUserFromAuth { get; set; }

        /// <summary>
        /// Gets or sets the identifier to delete.
        /// </summary>
        /// <value>
        /// The identifier to delete.
        /// </value>
        public string? IdToDelete { get; set; }

        /// <summary>
        /// Called when initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            Console.WriteLine(@"UsersList OnInitialized!");

            // Sets the initial sorts.
            this.InitialSorts = new List<PropertySort>
            {
                    new PropertySort(nameof(AppUserListDto.FullName), false),
            };
        }

        /// <summary>
        /// Called when [delete clicked].
        /// </summary>
        private async Task OnDeleteClicked()
        {
            // IdToDelete doubles as the dialog's visibility flag: setting it from a row opens the
            // confirmation, and clearing it closes the dialog.
            if (this.IdToDelete != null)
            {
                await this.UsersService.Delete(this.IdToDelete);
                // Cleared only after the delete call returns; if Delete throws, the id stays set
                // and the dialog stays open.
                this.IdToDelete = null;
                // Reloads so the deleted row leaves the current page without a manual refresh.
                this.ReloadGridData();
            }
        }

        /// <summary>
        /// Called when [get users in authentication but not in application clicked].
        /// </summary>
        private async Task OnGetUsersInAuthButNotInAppClicked()
        {
            // Opens the modal before the fetch completes, so it can briefly show the previous list
            // or an empty grid.
            this.IsAddingUserFromAuth = true;
            this.ApplicationUsersNotInApp = await this.UsersService.GetUsersInAuthButNotInApp();
        }

        /// <summary>
        /// Called when [get users in authentication but not in application submitted].
        /// </summary>
        /// <param name="user">The user.</param>
        private async void OnGetUsersInAuthButNotInAppSubmitted(AuthServerUserDto user)
        {
            // Closes the modal before importing, so one click imports one user. The main grid is
            // not reloaded here, so the imported user appears only after the next load.
            this.IsAddingUserFromAuth = false;
            if (user != null)
            {
                await this.UsersService.ImportUserFromAuth(user);
            }
        }

        /// <summary>
        /// Loads the subset.
        /// </summary>
        /// <returns>
        /// The task.
        /// </returns>
        public override async Task LoadSubset()
        {
            // The second argument names the server-side subset action, so the filter, sort and
            // page in SubsetRequest are applied on the server and only one page comes back.
            this.Subset = await this.UsersService.GetSubset<AppUserListDto>(this.SubsetRequest, "GetListSubset");
        }
    }
}
