using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace FenraRo.AnthropinoDynamiko.DataCollections
{
    /// <summary>
    /// Arbitrary tree with data at each node.
    /// </summary>
    public class NTree<TData> : IDisposable
    {
        /// <summary>
        /// The children list must be non-null; the JSON constructor leaves it unset until
        /// deserialization fills it.
        /// </summary>
        private TData _nodeData;
        private List<NTree<TData>> _children;

        [JsonProperty]
        public TData NodeData { get { return _nodeData; } set { _nodeData = value; } }

        [JsonProperty]
        private List<NTree<TData>> children { get { return _children; } set { _children = value; } }

        /// <summary>
        /// Serialized with the node, so parent and child refer to each other.
        /// </summary>
        [JsonProperty]
        public NTree<TData> Parent { get; private set; }

        [JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public ReadOnlyCollection<NTree<TData>> Children { get { return _children.AsReadOnly(); } }

        public bool HasChildren { get { return ((this.Children != null) && (Children.Count > 0)); } }

        [JsonConstructor]
        private NTree() { }

        /// <summary>
        /// Create a new TreeNode with the given nodeData, and no children.
        /// </summary>
        public NTree(TData nodeData)
        {
            _nodeData = nodeData;
            _children = new List<NTree<TData>>();
        }

        /// <summary>
        /// Enumerate all nodes in the tree (including this one).
        /// </summary>
        public IEnumerable<NTree<TData>> Nodes()
        {
            yield return this;
            // Depth-first, pre-order traversal.
            foreach (NTree<TData> tn in children)
                foreach (NTree<TData> node in tn.Nodes())
                    yield return node;
        }

        

        /// <summary>
        /// Enumerate all node data in the tree (including this node's data).
        /// </summary>
        public IList<TData> ToDataList(bool includeNulls = false)
        {
            var list = new List<TData>();
            foreach (NTree<TData> node in Nodes())
            {
                // Null node data is skipped unless includeNulls is set.
                if (includeNulls || node.NodeData != null)
                {
                    list.Add(node.NodeData);
                }
            }
            return list;
        }

        /// <summary>
        /// Root is depth 0; computed by walking up the parents, so it costs the node's depth.
        /// </summary>
        public uint Depth()
        {
            if (Parent == null)
                return 0;
            return Parent.Depth() + 1;
        }

        /// <summary>
        /// Adds a new child to this node, containing childData; returns the new node.
        /// </summary>
        public NTree<TData> AddChild(TData childData)
        {
            NTree<TData> node = new NTree<TData>(childData);
            node.Parent = this;
            children.Add(node);
            return node;
        }

        /// <summary>
        /// Does nothing for a root node or when the parent is unchanged. A null newParent detaches
        /// the node.
        /// </summary>
        public void MoveTo(NTree<TData> newParent)
        {
            if (newParent == Parent)
                return;

            if (Parent == null)
                return;

            for (int i = 0; i < Parent.children.Count; i++)
            {
                if (Parent.children[i] == this)
                {
                    Parent.children.RemoveAt(i);
                    break;
                }
            }

            if (newParent != null)
                newParent.children.Add(this);
            Parent = newParent;

        }

        /// <summary>
        /// Disposes the whole subtree and any disposable node data, but keeps the links.
        /// </summary>
        public void Dispose()
        {
            foreach (var child in children)
                child.Dispose();
            if (NodeData is IDisposable)
                ((IDisposable)NodeData).Dispose();
        }

        /// <summary>
        /// Remove child nodes that pass a predicate. Scans up to scanDepth (or unlimited depth if null).
        /// </summary>
        /// <returns>Number of child nodes removed</returns>
        public uint RemoveChildrenWhere(Func<TData, bool> predicate, uint? scanDepth = null)
        {
            // A null scanDepth means no limit. Otherwise 1 checks only direct children, and 0
            // removes nothing.
            if (scanDepth != null)
            {
                if (scanDepth == 0)
                {
                    return 0;
                }
                scanDepth = scanDepth - 1;
            }
            uint r = 0;
            // Iterates backwards so RemoveAt does not shift entries still to visit. Grandchildren
            // are handled before their parent is tested.
            for (int i = children.Count - 1; i >= 0; i--)
            {
                r += children[i].RemoveChildrenWhere(predicate, scanDepth);
                // Removed nodes are detached and their subtrees disposed; the count includes
                // removed descendants.
                if (predicate(children[i].NodeData))
                {
                    children[i].Parent = null;
                    children[i].Dispose();
                    children.RemoveAt(i);
                    r++;
                }
            }
            return r;
        }

        public uint Trim(uint maxDepth)
        {
            return TrimRecursive(maxDepth, 0);
        }

        /// <summary>
        /// Removes every node deeper than maxDepth. Example: Trim(1) keeps the root and its
        /// children only.
        /// </summary>
        private uint TrimRecursive(uint maxDepth, uint currDepth)
        {
            if (maxDepth == currDepth)
            {
                return this.RemoveChildrenWhere(x => true);
            }
            currDepth++;
            uint r = 0;
            for (int i = 0; i < children.Count; i++)
            {
                r += children[i].TrimRecursive(maxDepth, currDepth);
            }
            return r;
        }

        /// <summary>
        /// Enumerate all node data in the tree (including this node's data).
        /// Returns the first node data where predicate evaluates to true.
        /// </summary>
        public NTree<TData> GetFirstWhere(Func<TData, bool> predicate)
        {
            // Nodes with null data never match, but their children are still searched.
            if (NodeData != null && predicate(NodeData))
                return this;
            foreach (NTree<TData> tn in children)
            {
                NTree<TData> d = tn.GetFirstWhere(predicate);
                if (d != null)
                    return d;
            }
            return null;
        }

        /// <summary>
        /// Enumerate all node data in the tree (including this node's data).
        /// Returns true if predicate evaluates to true on any element.
        /// </summary>
        public bool Contains(Func<TData, bool> predicate)
        {
            return (this.GetFirstWhere(predicate) != null);
        }

        /// <summary>
        /// Enumerate all node data in the tree (including this node's data).
        /// Execute action on each node.
        /// </summary>
        public void ActOnNodes(Action<NTree<TData>> action)
        {
            action(this);
            foreach (NTree<TData> tn in children)
                tn.ActOnNodes(action);
        }

        /// <summary>
        /// Enumerate all node data in the tree (including this node's data).
        /// Execute action on the data of each node that has data.
        /// </summary>
        public void ActOnData(Action<TData> action)
        {
            if (NodeData != null)
                action(NodeData);
            foreach (NTree<TData> tn in children)
                tn.ActOnData(action);
        }

    }
}
