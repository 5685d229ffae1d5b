/*
 * Keeps items in sorted order in an AA tree, a balanced tree where each node has a level and only
 * right links may join nodes of equal level. Each node also stores weight, the size of its
 * subtree, and Count, GetNodeAt, IndexOf and GetIndex turn these subtree sizes into zero-based
 * positions. One shared sentinel with level 0 and weight 0 stands in for every missing child, and
 * parent links let deletion and neighbour searches walk upward. Every insert, delete and Clear
 * bumps version, which makes live enumerators throw. Equal keys are allowed, and Add returns the
 * node so callers can later reposition it with Changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;


namespace TORLAFEN
{
    public class SortedTree<T> : IEnumerable<T>
    {
        public class Node
        {
            /// <summary>
            /// Number of real nodes in this subtree, including itself; the sentinel keeps the
            /// default 0, so sums over children need no null checks.
            /// </summary>
            internal int weight;
            internal int level;
            internal Node left;
            internal Node right;
            internal Node parent;
            internal T key;

            /// <summary>
            /// Builds the sentinel: level 0 and both children pointing to itself, so walks such as
            /// node.right.right stay on it instead of reaching null.
            /// </summary>
            internal Node()
            {
                level = 0;
                left = this;
                right = this;
            }

            internal Node(T key, Node sentinel)
            {
                level = 1;
                left = sentinel;
                right = sentinel;
                this.key = key;
                weight = 1;
            }

            public override string ToString()
            {
                if (left == this && right == this) return ".";
                return String.Format("({0}/{1}\\{2})", left, key.ToString(), right);
            }
        }
        

        Node root, sentinel;

        int version = 0;

        public readonly IComparer<T> Comparer = Comparer<T>.Default;
        #region Constructors
        public SortedTree()
        {
            root = sentinel = new Node();
        }

        public void Clear()
        {
            root = sentinel;
            version++;
        }

        /// <summary>
        /// The chained this() creates the sentinel first, and Comparer is set before AddRange so
        /// the items are placed with the supplied ordering.
        /// </summary>
        public SortedTree(IComparer<T> comparer, IEnumerable<T> items) : this() {
            Comparer = comparer;
            AddRange(items);
        }

        public SortedTree(IComparer<T> comparer)
            : this() {
            this.Comparer = comparer;            
        }
        #endregion Constructors
        #region Paper rebalance
        /// <summary>
        /// Right rotation when the left child has the same level as node, which removes a
        /// horizontal left link; weights are recomputed for the lowered node first, then for its
        /// new top. With updateParent true, the old parent's child slot (or root) is repointed.
        /// Callers that pass a field such as node.right by ref use false, because assigning node
        /// through the ref already updates that slot.
        /// </summary>
        void Skew(ref Node node, bool updateParent)
        {
            if (node.level == node.left.level && node != sentinel)
            {
                Node nparent = node.parent;
                bool isLeft = nparent == null ? false : object.ReferenceEquals(nparent.left, node);
                /*do rotation {node<-left} */
                Node left = node.left;
                node.left = left.right;
                node.weight = node.left.weight + node.right.weight + 1;
                if (left.right != sentinel) left.right.parent = node;
                if (left != sentinel) left.parent = node.parent;
                left.right = node;
                left.weight = left.left.weight + left.right.weight + 1;// 1 for this node;
                if (node != sentinel) node.parent = left;

                //Check
                if (updateParent)
                {
                    if (nparent == null /*node==root*/) root = left;
                    else if (isLeft) nparent.left = left;
                    else nparent.right = left;
                }
                node = left;
                //end check
            }
        }
        /// <summary>
        /// Left rotation plus promotion when two right links in a row share node's level: the right
        /// child becomes the subtree top, one level higher. Weight and parent handling follow the
        /// same pattern as Skew.
        /// </summary>
        void Split(ref Node node, bool updateParent)
        {
            if (node.right.right.level == node.level && node != sentinel)
            {
                Node nparent = node.parent;
                bool isLeft = nparent == null ? false : object.ReferenceEquals(nparent.left, node); 
                Node right = node.right;
                node.right = right.left;
                node.weight = node.left.weight + node.right.weight + 1;
                if (right.left != sentinel) right.left.parent = node;
                if (right != sentinel) right.parent = node.parent;
                right.left = node;//right rotation
                right.weight = right.left.weight + right.right.weight + 1 ;// 1 for this node;
                if (node != sentinel) node.parent = right;
                node = right; node.level++; /*rotation*/

                //Check
                if (updateParent)
                {
                    if (nparent == null /*node==root*/) root = right;
                    else if (isLeft) nparent.left = right;
                    else nparent.right = right;
                }
                
                node = right;
                //end check
            }
        }

        #endregion
        public int Count
        {
            get { return root.weight; }
        }

        /// <summary>
        /// Walks down to an empty slot and sends equal keys left, so a new key goes before any
        /// equal key met on the path. ind counts the elements known to precede the new one: each
        /// step right adds the left weight plus the node itself. For example, inserting 5 into
        /// {2,4,7} with root 4: 5&gt;4 adds 1+1, then 5&lt;7 goes left, giving index 2. The
        /// rotations afterwards keep in-order positions, so ind stays valid.
        /// </summary>
        private Node Insert(Node newNode, out int ind)
        {
            Node node = root;
            Node parent = null;

            bool less = false;
            ind = 0;
            while (node != sentinel)
            {
                int cmpres = Comparer.Compare(newNode.key, node.key);
                parent = node;
                if (cmpres <= 0)
                {
                    less = true;
                    node = node.left;
                }
                else
                {
                    ind += node.left.weight + 1;
                    less = false;
                    node = node.right;
                }
            }
            version++;
            // A null parent means the tree was empty; the new node becomes the root and
            // RebalanceInsertion has nothing to climb.
            if (parent == null) root = newNode;
            else if (less)
            {
                parent.left = newNode;
                newNode.parent = parent;
            }
            else
            {
                parent.right = newNode;
                newNode.parent = parent;
            }
            RebalanceInsertion(parent);
            return newNode;
        }
        /// <summary>
        /// Climbs from the new node's parent to the root, applying Skew then Split and recomputing
        /// each weight, so every ancestor counts the added node.
        /// </summary>
        void RebalanceInsertion(Node node)
        {
            while (node != null)
            {
                Skew(ref node, true);
                Split(ref node, true);
                node.weight = node.left.weight + node.right.weight + 1;
                node = node.parent;
            }
        }
        public bool Remove(T key)
        {
            Node node = Search(root, key);
            if (node == null) return false;
            Delete(node);
            return true;
        }
        public void Remove(Node node)
        {
            Delete(node);
        }
        public void RemoveAt(Int32 index)
        {
            Delete(GetNodeAt(index));
        }
        /// <summary>
        /// Climbs from the lowest touched node to the root. When a child sits more than one level
        /// below, the node drops a level, its right child is capped to match, and three skews and
        /// two splits restore the level rules. Each node's weight is recomputed on the way up.
        /// </summary>
        void RebalanceDeletion(Node node)
        {
            while (node != null)
            {
                
                if (node.left.level < node.level - 1
                    || node.right.level < node.level - 1)
                {
                    node.level--;
                    if (node.right.level > node.level) node.right.level = node.level;
                    Skew(ref node, true);
                    Skew(ref node.right, false);
                    Skew(ref node.right.right, false);
                    Split(ref node, true);
                    Split(ref node.right, false);
                }
                node.weight = node.left.weight + node.right.weight + 1;
                node = node.parent;
            }
        }
        /// <summary>
        /// Under the level rules, a node with no right child is a level-1 leaf; if it is also the
        /// root, it is the only node and the tree becomes empty. Otherwise the in-order successor,
        /// the leftmost node of the right subtree, takes over the removed node's place.
        /// </summary>
        void Delete(Node node)
        {                        
            version++;
            Node rebalance = null;
            if (node.right == sentinel)
            {
                if(node.parent == null) {
                    root = sentinel;
                    return;
                }
                rebalance = node.parent;
                if (node.parent.left == node) 
                    node.parent.left = sentinel;
                else node.parent.right = sentinel;
                
                // Resets the detached node so the same object can be inserted again, as Changed
                // does.
                NullNode(node);
            }
            else
            {
                Node leaf = node.right;
                while (leaf.left != sentinel) leaf = leaf.left;

                rebalance = ReplaceNode(node, leaf);
            }
            if (rebalance != null)
            {
                RebalanceDeletion(rebalance);
            }


        }
        /// <summary>
        /// Unhooks leaf, letting its right child take its slot, then puts leaf where node was,
        /// copying node's children and level. Returns the node where rebalancing starts: normally
        /// leaf's old parent, but leaf itself when that parent was node, since node is gone. If
        /// leaf had a right child, that child is returned, so the climb still passes every changed
        /// ancestor.
        /// </summary>
        private Node ReplaceNode(Node node, Node leaf)
        {
            Node lparent = leaf.parent;
            if (leaf.parent.left == leaf) leaf.parent.left = leaf.right;
            else leaf.parent.right = leaf.right;

            if (node.parent == null) root = leaf;
            else if (node.parent.left == node) node.parent.left = leaf;
            else node.parent.right = leaf;

            if (leaf.right != sentinel)
            {
                leaf.right.parent = leaf.parent;
                lparent = leaf.right;
            }
            leaf.parent = node.parent; leaf.left = node.left; leaf.right = node.right; leaf.level = node.level;
            if (leaf.left != sentinel) leaf.left.parent = leaf;
            if (leaf.right != sentinel) leaf.right.parent = leaf;

            NullNode(node);
            return lparent == node ? leaf : lparent;
        }
        void NullNode(Node node)
        {
            node.left = node.right = sentinel;
            node.level = 1; node.weight = 1; node.parent = null;
        }

        /// <summary>
        /// Returns the first node on the search path whose key compares equal, or null, never the
        /// sentinel.
        /// </summary>
        Node Search(Node node, T key)
        {
            while (node != sentinel)
            {
                int cmpres = Comparer.Compare(key, node.key);
                if (cmpres == 0) return node;
                else if (cmpres > 0) node = node.right;
                else node = node.left;
            }
            return null;
        }

        /// <summary>
        /// parentind counts the elements before the current subtree, and a node's index is that
        /// plus its left weight; stepping right adds weight minus right weight, that is, left
        /// weight plus one. With root 4 over {2,4,7}, looking up 7 adds 2 to parentind and then
        /// finds index 0+2. Returns -1 when the key is absent.
        /// </summary>
        public int IndexOf(T key)
        {
            Node node = root;
            int parentind = 0;
            while (node != sentinel)
            {
                int ind = node.left.weight + parentind;
                int cmp = Comparer.Compare(key, node.key);
                if (cmp == 0) return ind;
                else if (cmp > 0)
                {
                    parentind += node.weight - node.right.weight;
                    node = node.right;
                }
                else node = node.left;
            }
            return -1;
        }
        public Node Add(T key) {
            int ind;
            return Insert(new Node(key, sentinel), out ind);
        }
        public Node Add(T key, out int newIndex)
        {
            return Insert(new Node(key, sentinel), out newIndex);
        }
        public void AddRange(IEnumerable<T> range)
        {
            foreach (T val in range)
            {
                Add(val);
            }
        }
        public Boolean ContainsKey(T item)
        {
            return Search(root, item) != null;
        }
        public T this[int idx] { get { return GetNodeAt(idx).key; } }
        /// <summary>
        /// For a node whose key's sort value was changed in place. If the key still lies strictly
        /// between its in-order neighbours, where a missing neighbour counts as fine, nothing moves
        /// and -1 is returned. Otherwise the node is deleted and reinserted and its new index is
        /// returned. A neighbour with an equal key also triggers reinsertion.
        /// </summary>
        public int Changed(Node node)
        {
            Node left = GetLeft(node);
            Node right = GetRight(node);
            if (
                (left == node || 
                    Comparer.Compare(left.key, node.key) < 0)
                && (right == node || 
                    Comparer.Compare(right.key, node.key) > 0)
               )
                return -1;
            else
            {
                Delete(node);
                int ind;Insert(node, out ind);
                return ind;
            }
        }
        /// <summary>
        /// Removes the run of nodes starting at index from for which predicate holds; each deletion
        /// shifts the next item into from, and the loop stops at the first false or at the end. All
        /// removed nodes are reinserted, and the lowest resulting index is returned, or from when
        /// every one lands at or after it. from must be a valid index, because GetNodeAt throws
        /// otherwise.
        /// </summary>
        public int Changed(int from, Predicate<T> predicate)
        {
            var deleted = new List<Node>();
            Node node = GetNodeAt(from);
            while (predicate(node.key))
            {
                deleted.Add(node);
                Delete(node);
                if (from == Count) break;
                node = GetNodeAt(from);
            }
            var outindex = from;
            foreach (var n in deleted)
            {
                int ind;Insert(n, out ind);
                if (ind < outindex) outindex = ind;
            }
            return outindex;
        }
        /// <summary>
        /// In-order successor: the leftmost node of the right subtree, or else the nearest ancestor
        /// reached from its left side; node itself when it is last.
        /// </summary>
        Node GetRight(Node node)
        {
            if (node.right != sentinel) return GetLeftChild(node.right);
            return GetRightParent(node) ?? node;
        }
        Node GetLeft(Node node)
        {
            if (node.left != sentinel) return GetRightChild(node.left);
            return GetLeftParent(node) ?? node;
        }
        Node GetRightParent(Node node)
        {
            if (node.parent == null) return null;
            if (node.parent.left != node)
                return GetRightParent(node.parent);
            return node.parent;
        }
        Node GetLeftParent(Node node)
        {
            if (node.parent == null) return null;
            if (node.parent.right != node)
                return GetLeftParent(node.parent);
            return node.parent;
        }
        Node GetLeftChild(Node node)
        {
            if (node.left == sentinel)
                return node;
            return GetLeftChild(node.left);
        }
        Node GetRightChild(Node node)
        {
            if (node.right == sentinel)
                return node;
            return GetRightChild(node.right);
            
        }
        /// <summary>
        /// A node that is not the root and has no parent is not in the tree, giving -1. Otherwise
        /// ind starts as the one-based rank within node's subtree, and each climb from a right
        /// child adds the parent's left subtree and the parent. For 7 in root 4 over {2,4,7}: 1,
        /// plus 3-1, minus 1 gives index 2.
        /// </summary>
        public Int32 GetIndex(Node node)
        {
            if (!object.ReferenceEquals(node, root) && node.parent == null) return -1;
            Node child = node;
            int ind = node.weight - node.right.weight;
            while (!object.ReferenceEquals(child, root))
            {
                ind += object.ReferenceEquals(child.parent.right, child) ? child.parent.weight - child.weight : 0;
                child = child.parent;
            }
            return ind - 1;
        }
        /// <summary>
        /// Same descent as IndexOf but steered by position instead of key; the final throw is
        /// reached only if the weights disagree with the tree's shape.
        /// </summary>
        public Node GetNodeAt(int idx) {
            if (idx >= Count || idx < 0)
                throw new IndexOutOfRangeException(String.Format(
                    "Index:{0} should be from 0 to count: {1}", idx, Count));
            Node node = root;
            int parentind = 0;
            while (node != sentinel)
            {                
                int ind = node.left.weight + parentind;
                if (idx == ind) return node;
                else if (idx > ind)
                {
                    parentind += node.weight - node.right.weight;
                    node = node.right;
                }
                else node = node.left;
            }
            throw new Exception(string.Format("Can't fine index:{0}, bad comparison", idx));
        }
        public override string ToString()
        {
            return String.Format("Count = {0}", Count);
        }

        [Conditional("DEBUG")]
        internal void InternalCheck()
        {
            if (root.parent != null)
                throw new Exception("root parent not null");
            int cnt = 0;
            if (Count != cnt) throw new Exception("count unsync");
        }
        [Conditional("DEBUG")]
        private void TraverseCheck(Node node, ref int cnt)
        {
            if (node == sentinel) return;
            cnt++;

            if (node == null) throw new Exception("null node");
            if (node.left.level != node.level - 1)
                throw new Exception("left level error");
            if (node.right.right.level < node.level - 2)
                throw new Exception("right.right level error");
            if (node.left != sentinel
                    && node.left.parent != node)
                throw new Exception("tree unsync");
            if (node.right != sentinel
                && node.right.parent != node)
                throw new Exception("tree unsync");
            if (node.parent != null 
                && !object.ReferenceEquals(node.parent.left, node)
                && !object.ReferenceEquals(node.parent.right, node))
                throw new Exception("tree unsync");
        }

        #region IEnumerable<T> Members
        /// <summary>
        /// Defers GetNodeAt until enumeration begins, so an out-of-range start throws when
        /// GetEnumerator is called, not in EnumerateFrom.
        /// </summary>
        struct EnumerableFrom : IEnumerable<T>
        {
            private readonly int _start;
            private readonly SortedTree<T> _set;

            public EnumerableFrom(SortedTree<T> set, int start)
            {
                _set = set;
                _start = start;
            }

            public IEnumerator<T> GetEnumerator()
            {
                return new Enumerator(_set, _start);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return new Enumerator(_set, _start);
            }
        }

        public IEnumerable<T> EnumerateFrom(int index)
        {
            return new EnumerableFrom(this, index);
        }
        public IEnumerator<T> GetEnumerator()
        {
            return new Enumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// In-order traversal with an explicit stack of pending nodes, the smallest on top; any
        /// tree change after creation makes MoveNext and Reset throw.
        /// </summary>
        public struct Enumerator : IEnumerator<T>
        {
            private SortedTree<T> tree;
            private int version;
            private Stack<Node> stack;
            private Node current;
            private int start;

            internal Enumerator(SortedTree<T> set, int start)
            {
                tree = set;
                version = tree.version;

                // 2 log(n + 1) is the maximum height.
                //Storing Log2 value 
                
                stack = new Stack<Node>(2 * (int)(Math.Log(set.Count, 2)) + 2);
                current = null;
                this.start = start;
                Intialize(start);
            }

            internal Enumerator(SortedTree<T> set)
                : this(set, 0)
            {

            }

            /// <summary>
            /// From 0, the left spine is pushed. For any other start, the climb from the start node
            /// keeps that node and every ancestor entered from its left side, which are the items
            /// still due after it. pushstack reverses them so the start node ends on top with the
            /// larger ancestors below it in order.
            /// </summary>
            private void Intialize(int start)
            {
                current = null;
                Node node;
                if (start == 0) { node = tree.root;
                for (; node != tree.sentinel; node = node.left)
                    stack.Push(node); 
                } else { node = tree.GetNodeAt(start);
                Node child = node.left; var pushstack = new Stack<Node>();
                while (node != null)
                {
                    if (object.ReferenceEquals(child, node.left)) 
                    { pushstack.Push(node); }
                    child = node;
                    node = node.parent;
                }
                while (pushstack.Count > 0) stack.Push(pushstack.Pop());
                }
            }

            /// <summary>
            /// Pops the next node and pushes the left spine of its right subtree, so its successor
            /// is on top next time.
            /// </summary>
            public bool MoveNext()
            {
                if (version != tree.version)
                    throw new InvalidOperationException("Collection was modified");

                if (stack.Count == 0)
                {
                    current = null;
                    return false;
                }

                current = stack.Pop();
                Node node = current.right;

                while (node != tree.sentinel)
                {
                    stack.Push(node);
                    node = node.left;
                }
                return true;
            }

            public void Dispose()
            {
            }

            /// <summary>
            /// Gives default(T) before the first MoveNext and after the end, while the non-generic
            /// Current throws in those states.
            /// </summary>
            public T Current
            {
                get
                {
                    return current != null ? current.key : default(T);
                }
            }

            internal bool NotStartedOrEnded
            {
                get { return current == null; }
            }
            internal void Reset()
            {
                if (version != tree.version)
                    throw new InvalidOperationException("Collection was modified");
                stack.Clear();
                Intialize(start);
            }

            void IEnumerator.Reset()
            {
                Reset();
            }

            object IEnumerator.Current
            {
                get
                {
                    if (current == null)
                        throw new InvalidOperationException("Current is not defined");
                    return current.key;
                }
            }
        }






        #endregion

    }
}
