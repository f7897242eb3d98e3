/*
 * Blazor component logic for moving items between a source list and a destination list, then
 * handing the destination contents to the OnAcceptChanges callback. OnInitialized wraps every item
 * of both parameter lists in a Selectable, and the single-move handlers shift those wrappers
 * between two private lists. The handlers never change the contents of ItemsSource or
 * ItemsDestination. The move-all handlers rebuild wrappers from those parameter lists, so earlier
 * single moves and selections are discarded. The Ctrl state kept by KeyDown and KeyUp decides
 * whether a click adds to the selection or replaces it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Shared.Controls
{
    public partial class ItemsTransfer<TItem>
    {
        [Parameter]
        public List<TItem> ItemsSource { get; set; }

        [Parameter]
        public List<TItem> ItemsDestination { get; set; }

        [Inject]
        IJSRuntime _JsRuntime { get; set; }

        [Parameter]
        public RenderFragment SourceHeaderTemplate { get; set; }

        [Parameter]
        public RenderFragment DestinationHeaderTemplate { get; set; }

        [Parameter]
        public RenderFragment TableHeadTemplate { get; set; }

        [Parameter]
        public RenderFragment<Selectable<TItem>> TableRowTemplate { get; set; }

        [Parameter]
        public EventCallback<List<TItem>> OnAcceptChanges { get; set; }

        private List<Selectable<TItem>>? _selectableItemsSource = new List<Selectable<TItem>> { };

        private List<Selectable<TItem>>? _selectableItemsDestination = new List<Selectable<TItem>> { };

        private bool _multipleSelectionEnabled { get; set; } = false;

        /// <summary>
        /// True when any wrapper in either list is selected; a null list counts as having nothing
        /// selected.
        /// </summary>
        private bool _isAnythingSelected
        {
            get
            {
                return (_selectableItemsSource?.Any(i => i.IsSelected) ?? false)
                    || (_selectableItemsDestination?.Any(i => i.IsSelected) ?? false);
            }
        }
        /// <summary>
        /// Runs once per component instance, so wrappers are built only from the parameter values
        /// present at first initialization. A null ItemsDestination becomes an empty list so the
        /// move-all handlers can enumerate it.
        /// </summary>
        protected override void OnInitialized()
        {
            if (ItemsSource == null)
            {
                throw new Exception("ItemsSource is Required on ItemsTransfer Component");
            }

            if (ItemsDestination == null)
            {
                ItemsDestination = new List<TItem>();
            }

            _selectableItemsSource = ItemsSource
                .Select(i => new Selectable<TItem>(i))
                .ToList();

            _selectableItemsDestination = ItemsDestination
                .Select(i => new Selectable<TItem>(i))
                .ToList();
        }

        private void OnMoveRightClicked()
        {
            // Destination selections are cleared first, so that after the move only the newly
            // arrived wrappers, which keep IsSelected true, are selected on that side.
            foreach (var item in _selectableItemsDestination!.Where(c => c.IsSelected))
            {
                item.IsSelected = false;
            }

            // The selected wrappers are copied into a list before the source is modified, because
            // removing items while the lazy Where query is still enumerating would throw.
            var itemsFrom = new List<Selectable<TItem>>(_selectableItemsSource!.Where(i => i.IsSelected));
            _selectableItemsDestination!.AddRange(itemsFrom);
            foreach (var itemFrom in itemsFrom)
            {
                _selectableItemsSource!.Remove(itemFrom);
            }
        }

        private void OnMoveLeftClicked()
        {
            // Mirrors OnMoveRightClicked in the other direction.
            foreach (var item in _selectableItemsSource!.Where(c => c.IsSelected))
            {
                item.IsSelected = false;
            }

            var itemsTo = new List<Selectable<TItem>>(_selectableItemsDestination!.Where(i => i.IsSelected));
            _selectableItemsSource!.AddRange(itemsTo);
            foreach (var itemTo in itemsTo)
            {
                _selectableItemsDestination!.Remove(itemTo);
            }
        }

        /// <summary>
        /// For example, with 3 source items and 2 destination items, the destination ends with 5
        /// new unselected wrappers (source items first) and the source is empty, whatever single
        /// moves came before.
        /// </summary>
        private void OnMoveAllRightClicked()
        {
            this._selectableItemsSource = new List<Selectable<TItem>>();
            this._selectableItemsDestination = new List<Selectable<TItem>>();

            var fromItems = ItemsSource
            .Select(i => new Selectable<TItem>(i))
            .ToList();

            var toItems = ItemsDestination
                .Select(i => new Selectable<TItem>(i))
                .ToList();

            _selectableItemsDestination!.AddRange(fromItems.Concat(toItems));
        }

        /// <summary>
        /// Same as OnMoveAllRightClicked, but all 5 fresh wrappers from that example land in the
        /// source list.
        /// </summary>
        private void OnMoveAllLeftClicked()
        {
            this._selectableItemsSource = new List<Selectable<TItem>>();
            this._selectableItemsDestination = new List<Selectable<TItem>>();

            var fromItems = ItemsSource
            .Select(i => new Selectable<TItem>(i))
            .ToList();

            var toItems = ItemsDestination
                .Select(i => new Selectable<TItem>(i))
                .ToList();

            _selectableItemsSource!.AddRange(fromItems.Concat(toItems));
        }

        /// <summary>
        /// Only the "Control" key value toggles multi-select; every other key is ignored.
        /// </summary>
        private void KeyDown(KeyboardEventArgs args)
        {
            if (args.Key == "Control")
            {
                _multipleSelectionEnabled = true;
            }
        }

        private void KeyUp(KeyboardEventArgs args)
        {
            if (args.Key == "Control")
            {
                _multipleSelectionEnabled = false;
            }
        }

        /// <summary>
        /// Any side value other than "from" is handled as the destination list. Without Ctrl, the
        /// clicked item is cleared along with its list and then toggled, so it always ends
        /// selected. With Ctrl, only the clicked item flips. Either way, selection is confined to
        /// one list.
        /// </summary>
        private void OnSelectItemClicked(Selectable<TItem> item, string side)
        {
            Console.WriteLine("ITEM CLICKED!!");

            if (side == "from")
            {
                foreach (var toItem in _selectableItemsDestination!)
                {
                    toItem.IsSelected = false;
                }

                if (!_multipleSelectionEnabled)
                {
                    foreach (var fromItem in _selectableItemsSource!)
                    {
                        fromItem.IsSelected = false;
                    }
                }

                item.IsSelected = !item.IsSelected;
            }
            else
            {
                foreach (var fromItem in _selectableItemsSource!)
                {
                    fromItem.IsSelected = false;
                }

                if (!_multipleSelectionEnabled)
                {
                    foreach (var toItem in _selectableItemsDestination!)
                    {
                        toItem.IsSelected = false;
                    }
                }

                item.IsSelected = !item.IsSelected;
            }

            var selectedFrom = _selectableItemsSource!.Where(i => i.IsSelected);
            Console.WriteLine($"SELECTED FROM !! {selectedFrom.Count()}");
            var selectedTo = _selectableItemsDestination!.Where(i => i.IsSelected);
            Console.WriteLine($"SELECTED TO !! {selectedTo.Count()}");
        }

        /// <summary>
        /// Unwraps the destination wrappers in their current order into a new list, so the callback
        /// receives items that the component does not hold.
        /// </summary>
        private async void OnAcceptClicked()
        {
            var itemsTransfered = _selectableItemsDestination!.Select(c => c.Item).ToList();
            await OnAcceptChanges.InvokeAsync(itemsTransfered);
        }

    }
}
