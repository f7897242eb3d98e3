/*
 * Shows the units of an organogram version as a tree view and handles adding, editing, linking,
 * unlinking, deleting and drag-and-drop re-parenting of them. Setting the Monades parameter
 * flattens the NTree into TreeItem lists linked by Id and ParentId. Filtering, drops and removals
 * then work on FlatternedMonades, and most changes end with TreeRef.Rebind and a render. The
 * modals are driven by state: a non-null EditMonada or LinkMonada opens one, and IdToUnlink and
 * IdToDelete carry the Id that a confirmation handler acts on. Server changes go through the
 * injected HTTP services, after which OnMonadesChange tells the parent; save, link and unlink also
 * call ClearCachedMonades on PairsHttpService.
 */
using System.Text.Json;

using FenraRo.AnthropinoDynamiko.DataCollections;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using Telerik.Blazor.Components;
using Telerik.DataSource.Extensions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Monades
{
    [Layout(typeof(Shared.MainLayout))]
    public partial class MonadesTree
    {
        #region Properties, Indexers

        /// <summary>
        /// Backing field for Monades; it is only assigned through the setter, so the flattened
        /// lists are always rebuilt with it.
        /// </summary>
        private NTree<MonadaMeGoneaDto> _monades;

        /// <summary>
        /// Rebound after every local list change so the tree picks up added, moved or removed
        /// items; it must be attached before any handler below runs.
        /// </summary>
        public TelerikTreeView TreeRef;

        [Parameter]
        public OrganogrammaDto Organogramma { get; set; }

        [Parameter]
        public OrganogrammaVersionDto OrganogrammaVersion { get; set; }

        [Parameter]
        public EventCallback OnMonadesChange { get; set; }

        [Parameter]
        public bool IsInitialized { get; set; }

        [Parameter]
        public NTree<MonadaMeGoneaDto> Monades
        {
            get
            {
                return _monades;
            }
            set
            {
                _monades = value;

                // Two separate calls give two lists of distinct TreeItem objects that share the
                // same NodeData instances. ExpandedItems keeps the value from the second call.
                FlatternedMonades = _makeFlatternedList(value);
                FilteredFlatternedMonades = _makeFlatternedList(value);
            }
        }

        [Inject]
        public OrganogrammaHttpService OrganogrammaHttpService { get; set; }

        [Inject]
        public PairsHttpService PairsHttpService { get; set; }

        [Inject]
        public MonadaHttpService MonadaHttpService { get; set; }

        public List<TreeItem> FlatternedMonades { get; set; }

        public List<TreeItem> FilteredFlatternedMonades { get; set; }

        public List<EidosMonadasDto> EidiMonadas { get; set; }

        public MonadaMeGoneaDto EditMonada { get; set; }

        public MonadaMeGoneaDto LinkMonada { get; set; }

        /// <summary>
        /// OnCloseClicked sets EditMonada back to null, which is what closes this modal.
        /// </summary>
        protected bool IsDetailModalOpen => EditMonada != null;

        protected bool IsLinkModalOpen => LinkMonada != null;

        public IEnumerable<object> ExpandedItems { get; set; } = new List<TreeItem>();

        public IEnumerable<MonadaBaseDto> MonadesDropdown { get; set; }

        public int? SelectedMonadaIdToLink { get; set; }

        public string FilteredValue { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Unit kinds are loaded once, when the component initializes.
            EidiMonadas = await MonadaHttpService.GetEidiMonadasCachedAsync();
        }

        protected string DetailModalTitle { get; set; }

        protected int? IdToUnlink { get; set; }

        protected int? IdToDelete { get; set; }

        protected bool IsLoading { get; set; }
        #endregion

        #region Methods

        private void ChangeValues()
        {
            //added for fixing the greek characters
            var filter = (FilteredValue ?? string.Empty).Replace("ς", "σ");

            IsLoading = true;
            StateHasChanged();
            var res = LoadFilteredData(filter);
            FilteredFlatternedMonades = res;
            IsLoading = false;
            TreeRef.Rebind();
            StateHasChanged();
        }

        public List<TreeItem> LoadFilteredData(string filter)
        {
            List<TreeItem> res = new List<TreeItem>();
            if (!string.IsNullOrEmpty(filter))
            {

                // The serialize/deserialize round trip makes copies of the matches, so clearing
                // ParentId and GoneasId below does not touch the items in FlatternedMonades.
                var filteredTreeItems = JsonSerializer.Deserialize<List<TreeItem>>(JsonSerializer.Serialize(FlatternedMonades.Where(m => m.Titlos.ToLower().Contains(filter.ToLower())).ToList()));

                // With ParentId cleared each match shows at the top level, whatever its position
                // in the full tree.
                filteredTreeItems.Each(m => { m.ParentId = null; });
                filteredTreeItems.Each(m => { m.NodeData.GoneasId = null; });

                List<TreeItem> list = new List<TreeItem>();
                // Example: if only root A matches and A has child B, the result is a copy of A
                // with no parent, followed by the original B, whose ParentId still points to A's
                // Id.
                FillChilds(ref list, filteredTreeItems);
                res.AddRange(list);
            }
            else
            {
                // An empty or null filter returns a new list holding the same item objects as
                // FlatternedMonades.
                res = FlatternedMonades.ToList();
            }
            // Every item with children is expanded, so the filtered result is shown fully opened.
            ExpandedItems = res.Where(x => x.HasChildren).ToList();
            return res;
        }

        /// <summary>
        /// Appends each item and then its direct children from FlatternedMonades, recursing only
        /// into children that have children. A child already in rslt is skipped, and an item
        /// passed in is skipped when that same object is already in rslt.
        /// </summary>
        private void FillChilds(ref List<TreeItem> rslt, List<TreeItem> items)
        {
            foreach (var item in items)
            {
                if (!rslt.Any(x => ReferenceEquals(x, item)))
                {
                    rslt.Add(item);
                }
                if (item.HasChildren)
                {
                    // Children come from the full list, so they are the original items with
                    // ParentId intact and nest under the item with that Id.
                    var childItems = FlatternedMonades.Where(m => m.ParentId == item.Id).ToList();
                    foreach (var childItem in childItems)
                    {
                        if (!rslt.Select(x => x.Id).Contains(childItem.Id))
                        {
                            rslt.Add(childItem);
                        }
                    }

                    if (childItems.Any(m => m.HasChildren))
                    {
                        FillChilds(ref rslt, childItems);
                    }
                }
            }
        }

        public void OnAddRootNodeClicked()
        {
            DetailModalTitle = "Προσθήκη Μονάδας Γονέα";

            // A top-level unit has neither a parent nor a parent kind.
            EditMonada = new()
            {
                OrganogrammaId = Organogramma.Id,
                OrganogrammaVersionId = OrganogrammaVersion.Id,
                GoneasId = null,
                EidosMonadasGoneaId = null
            };

            StateHasChanged();
        }

        public void OnAddMonadaNodeClicked(TreeItem monada)
        {

            DetailModalTitle = $"Προσθήκη Μονάδας με Γονέα {monada.NodeData.Titlos}";

            // The clicked item becomes the parent, and its EidosMonadasId is passed on as the
            // parent kind.
            EditMonada = new()
            {
                OrganogrammaId = Organogramma.Id,
                OrganogrammaVersionId = OrganogrammaVersion.Id,
                GoneasId = monada.Id,
                EidosMonadasGoneaId = monada.NodeData.EidosMonadasId
            };

            StateHasChanged();
        }

        /// <summary>
        /// The method name begins with a Greek capital Omicron, so any reference to it must use
        /// that character.
        /// </summary>
        public void ΟnEditMonadaNodeClicked(TreeItem monada)
        {

            DetailModalTitle = $"Επεξεργασία Μονάδας {monada.NodeData.Titlos}";

            // EditMonada is the tree item's own NodeData object, so edits to it apply to the data
            // the tree holds; GoneasId is then taken from the item's ParentId.
            EditMonada = monada.NodeData;
            EditMonada.GoneasId = monada.ParentId;
            EditMonada.OrganogrammaVersionId = OrganogrammaVersion.Id;

            StateHasChanged();
        }

        /// <summary>
        /// Being async void, callers do not await it. LinkMonada is set only after the inactive
        /// units arrive, so the link modal opens with its dropdown filled.
        /// </summary>
        public async void OnLinkMonadaNodeClicked(TreeItem monada)
        {
            MonadesDropdown = await OrganogrammaHttpService.GetInactiveMonades(OrganogrammaVersion.Id);

            LinkMonada = monada.NodeData;
            LinkMonada.GoneasId = monada.ParentId;
            LinkMonada.OrganogrammaVersionId = OrganogrammaVersion.Id;

            StateHasChanged();
        }

        public void OnUnlinkMonadaNodeClicked(TreeItem monada)
        {
            IdToUnlink = monada.Id;

            StateHasChanged();
        }

        /// <summary>
        /// Without an IdToDelete nothing is deleted, but the tree is still rebound and rendered.
        /// </summary>
        public async Task OnDeleteMonadaClicked()
        {
            if (IdToDelete.HasValue)
            {
                await MonadaHttpService.Delete(IdToDelete.Value);

                // If no item has that Id, Remove receives null and leaves the list unchanged.
                var monadaToRemove = FlatternedMonades.FirstOrDefault(m => m.Id == IdToDelete.Value);
                RemoveMonada(monadaToRemove);
            }

            IdToDelete = null;
            TreeRef.Rebind();
            StateHasChanged();
        }

        public void OnBaseMonadaAddClicked()
        {
            DetailModalTitle = "Προσθήκη Μονάδας";

            EditMonada = new()
            {
                OrganogrammaId = Organogramma.Id,
                OrganogrammaVersionId = OrganogrammaVersion.Id
            };
        }

        private async Task OnItemDrop(TreeViewDropEventArgs args)
        {
            var item = args.Item as TreeItem;
            var destinationItem = args.DestinationItem as TreeItem;
            // The server is asked first; the local list is changed only when it reports the drop
            // succeeded.
            var isDropped = await OrganogrammaHttpService.DropGoneaMonadas(OrganogrammaVersion.Id, item.Id, destinationItem.Id, true, 1);

            if (isDropped)
            {
                // No local move happens when the dropped item has no parent in the list or the
                // destination is its current parent item; the tree is rebound either way.
                var parentItem = FlatternedMonades.FirstOrDefault(m => m.Id == item.ParentId);

                //added for not adding an item if they are same
                if (destinationItem != parentItem && parentItem != null)
                {
                    AddMonada(destinationItem, item);
                }

                await OnMonadesChange.InvokeAsync();
            }
            TreeRef.Rebind();
            StateHasChanged();
        }

        private void OnCloseClicked()
        {
            EditMonada = null;
            LinkMonada = null;
            TreeRef.Rebind();
            StateHasChanged();
        }

        private async Task OnLinkMonadaSave()
        {
            // The server call and cache clearing happen only when an inactive unit was picked; the
            // modals close in every case.
            if (SelectedMonadaIdToLink.HasValue)
            {
                await OrganogrammaHttpService.SetGoneaMonadas(OrganogrammaVersion.Id, SelectedMonadaIdToLink.Value, LinkMonada.Id, false);
                SelectedMonadaIdToLink = null;

                await OnMonadesChange.InvokeAsync();
                PairsHttpService.ClearCachedMonades();
            }

            OnCloseClicked();
            StateHasChanged();
        }

        private async Task OnUnlinkMonadaClicked()
        {
            if (IdToUnlink.HasValue)
            {
                await OrganogrammaHttpService.GoneasMonadas(OrganogrammaVersion.Id, IdToUnlink.Value);

                var monadaToRemove = FlatternedMonades.FirstOrDefault(m => m.Id == IdToUnlink.Value);
                RemoveMonada(monadaToRemove);
                await OnMonadesChange.InvokeAsync();

                PairsHttpService.ClearCachedMonades();
            }

            // The unlinked Id is handed on, so OnDeleteMonadaClicked can then delete the same
            // unit; when nothing was pending, IdToDelete becomes null.
            IdToDelete = IdToUnlink;
            IdToUnlink = null;
            StateHasChanged();
        }

        private async Task OnSaveClicked()
        {
            // An Id of 0 marks a unit not yet stored: it is created and receives the Id the server
            // returns, otherwise it is updated.
            if (EditMonada.Id == 0)
            {
                EditMonada.Id = await OrganogrammaHttpService.CreateMonadaMeGonea(EditMonada);
            }
            else
            {
                await MonadaHttpService.Update(EditMonada);
            }
            await OnMonadesChange.InvokeAsync();
            PairsHttpService.ClearCachedMonades();
            OnCloseClicked();
        }

        /// <summary>
        /// Re-parents by replacing the item with a new TreeItem that has the same Id under
        /// destination. Example: item 5 with ParentId 2 dropped on 7 becomes item 5 with ParentId
        /// 7, appended at the end of the list.
        /// </summary>
        private void AddMonada(TreeItem destination, TreeItem item)
        {
            if (destination is null || item is null)
            {
                return;
            }

            var newItem = new TreeItem
            {
                Id = item.Id,
                ParentId = destination.Id,
                Titlos = item.Titlos,
                HasChildren = item.HasChildren,
                Expanded = item.Expanded,
                NodeData = item.NodeData
            };

            // NodeData is shared with the old item, so this also changes the parent stored in the
            // unit's own data.
            newItem.NodeData.GoneasId = destination.Id;

            FlatternedMonades.Remove(item);

            FlatternedMonades.Add(newItem);

            TreeRef.Rebind();
            StateHasChanged();
        }

        private void RemoveMonada(TreeItem item)
        {
            // Only the given item is removed; items whose ParentId points to it stay in the list.
            FlatternedMonades.Remove(item);

            TreeRef.Rebind();
            StateHasChanged();
        }

        /// <summary>
        /// Builds one TreeItem per tree node in the order Nodes() yields them, skipping nodes
        /// without data; a null tree gives an empty list.
        /// </summary>
        private List<TreeItem> _makeFlatternedList(NTree<MonadaMeGoneaDto> monades)
        {
            List<TreeItem> rslt = new();
            if (monades is not null)
            {
                foreach (var monada in monades.Nodes())
                {
                    if (monada.NodeData is not null)
                    {
                        TreeItem item = new()
                        {
                            Id = monada.NodeData.Id,
                            ParentId = monada.NodeData.GoneasId,
                            Titlos = monada.NodeData.Titlos,
                            NodeData = monada.NodeData,
                            HasChildren = monada.HasChildren
                        };
                        rslt.Add(item);
                    }
                }
            }

            // The first item without a parent is shown expanded.
            var root = rslt.FirstOrDefault(n => !n.ParentId.HasValue);
            if (root is not null)
            {
                root.Expanded = true;
            }
            // Sets ExpandedItems as a side effect, to every item that has children.
            ExpandedItems = rslt.Where(x => x.HasChildren).ToList();

            return rslt;
        }

        #endregion
    }
}
