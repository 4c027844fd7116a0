/*
 * Keeps values in linked BinaryTreeNode objects, ordered so that each left subtree holds smaller
 * values and each right subtree holds equal or larger ones. Insert and Search walk down from root
 * comparing with CompareTo, so their cost grows with the tree's height. BalanceTree lowers that
 * height: it collects the nodes in sorted order and relinks the same node objects around middle
 * elements.
 */
using System;
using System.Collections.Generic;

namespace Basics
{
    /// <summary>
    /// Binary search tree of BinaryTreeNode. Smaller values go left, others right; BalanceTree
    /// rebuilds it from the sorted values so Search takes about log2(n) steps.
    /// </summary>
    public class BinaryTree<T>
        where T : IComparable<T>
    {
        private BinaryTreeNode<T> root;

        /// <summary>
        /// Equal values take the right branch, so duplicates are kept and Search returns the one
        /// nearest the root.
        /// </summary>
        public void Insert(T value)
        {
            BinaryTreeNode<T> node = new BinaryTreeNode<T>(value);
            if (root == null)
            {
                root = node;
                return;
            }
            BinaryTreeNode<T> current = root;
            while (true)
            {
                if (value.CompareTo(current.Data) < 0)
                {
                    if (current.Left == null) { current.Left = node; return; }
                    current = current.Left;
                }
                else
                {
                    if (current.Right == null) { current.Right = node; return; }
                    current = current.Right;
                }
            }
        }

        /// <summary>
        /// Returns the node holding a value equal to value, or null.
        /// </summary>
        public BinaryTreeNode<T> Search(T value)
        {
            BinaryTreeNode<T> current = root;
            while (current != null)
            {
                int r = value.CompareTo(current.Data);
                if (r == 0)
                    return current;
                current = r < 0 ? current.Left : current.Right;
            }
            return null;
        }

        public void BalanceTree()
        {
            List<BinaryTreeNode<T>> nodes = new List<BinaryTreeNode<T>>();
            InOrder(root, nodes);
            // For an empty tree nodes.Count - 1 is -1, so Build sees from > to and root stays
            // null.
            root = Build(nodes, 0, nodes.Count - 1);
        }

        private static void InOrder(BinaryTreeNode<T> node, List<BinaryTreeNode<T>> nodes)
        {
            // 用栈代替递归, 未平衡的树可能很深
            Stack<BinaryTreeNode<T>> stack = new Stack<BinaryTreeNode<T>>();
            while (node != null || stack.Count > 0)
            {
                while (node != null)
                {
                    stack.Push(node);
                    node = node.Left;
                }
                node = stack.Pop();
                nodes.Add(node);
                node = node.Right;
            }
        }

        /// <summary>
        /// Relinks the existing nodes, making the lower middle of each range the subtree root. For
        /// five nodes 0..4, mid is 2; range 0..1 gives 0 with 1 as its right child, and range 3..4
        /// gives 3 with 4 on its right.
        /// </summary>
        private static BinaryTreeNode<T> Build(List<BinaryTreeNode<T>> nodes, int from, int to)
        {
            if (from > to)
                return null;
            int mid = (from + to) / 2;
            BinaryTreeNode<T> node = nodes[mid];
            node.Left = Build(nodes, from, mid - 1);
            node.Right = Build(nodes, mid + 1, to);
            return node;
        }
    }
}
