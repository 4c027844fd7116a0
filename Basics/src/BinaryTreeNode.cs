using System;
using System.Windows.Forms;

namespace Basics
{
    [Serializable()]  // mark this class as serializable
    public class BinaryTreeNode<T>
        where T : IComparable<T>  // T must be a type that can be comparable to itself.
    {
        public T Data { get; set; }
        public BinaryTreeNode<T> Left; // reference to left node
        public BinaryTreeNode<T> Right; // reference to right node

        public BinaryTreeNode(T value)
        {
            Data = value;
        }

        /// <summary>
        /// Leaves Data at its default; Left and Right stay null until linked.
        /// </summary>
        public BinaryTreeNode()
        {
        }
    }
}
