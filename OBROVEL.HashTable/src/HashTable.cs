/*
 * Keeps a set of long layout values in a chained hash table with a fixed 66000 buckets, reporting
 * whether each value is new. Every bucket starts with an empty head node, and Insert walks that
 * bucket's chain, appending a node only when no node already holds the value. Release empties all
 * chains but keeps the heads, so the table can be reused.
 */
using OBROVEL.Core;

namespace OBROVEL.HashTable
{
    public class HashTable : IHashTable
    {
        private const int HashTableCapacity = 66000;

        private Node[] _hashTable = new Node[HashTableCapacity];

        public HashTable()
        {
            // Every bucket gets its head node here; Insert and Release read it without a null
            // check.
            for (var i = 0; i < HashTableCapacity; i++)
            {
                _hashTable[i] = new Node();
            }
        }

        public bool Insert(long layout)
        {
            var list = _hashTable[ToHashCode(layout)];

            while (list.link != null)
            {
                if (list.link.info == layout)
                {
                    return false;
                }
                list = list.link;
            }

            // The loop stops at the chain's last node, so new values are appended at the tail.
            list.link = new Node(layout);
            return true;
        }

        public void Release()
        {
            for (var i = 0; i < HashTableCapacity; i++)
            {
                // Cutting the head's link drops the whole chain at once.
                _hashTable[i].link = null;
            }
        }

        public static int ToHashCode(long layout)
        {
            long mask = 0x3fff;
            int i, sum = 0;
            // Folds the layout by summing its 14-bit chunks, then wraps the sum into the table.
            for (i = 0; i <= 5; ++i)
                sum += (int)((layout & (mask << i * 14)) >> i * 14);
            return sum % HashTableCapacity;
        }

        protected class Node
        {
            /// <summary>
            /// A head node's info is never compared, since Insert only checks nodes after the head.
            /// </summary>
            public long info = 0;
            public Node link = null;

            public Node() { }

            public Node(long layout)
            {
                info = layout;
            }
        }
    }
}
