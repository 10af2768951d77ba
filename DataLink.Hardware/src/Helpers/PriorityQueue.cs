/*
 * Thread-locked binary max-heap of (priority, value) pairs, in which the largest priority is
 * dequeued first. A dictionary maps each value to its current heap slot, so Contains needs no scan
 * and IncreasePriority can find an item and sift it up. Swap keeps the dictionary and the array in
 * step; Enqueue, Dequeue, Peek, Clear and IncreasePriority lock on the instance.
 */
using System;
using System.Collections.Generic;

namespace DataLink.Hardware.Helpers
{
    public class PriorityQueue<T>
    {
        private Dictionary<T, int> indices = new Dictionary<T, int>();
        (int, T)[] heap = new(int, T)[kHeapInitialSize];
        int size = 0;
        static readonly int kHeapInitialSize = 100;

        /// <summary>
        /// Children of slot i are 2i+1 and 2i+2, so slots 5 and 6 both have parent 2.
        /// </summary>
        private int Parent(int i) => (int)Math.Floor((i - 1) / 2.0);
        private int LeftChild(int i) => 2 * i + 1;
        private int RightChild(int i) => 2 * i + 2;

        private void Swap(int i, int j)
        {
            indices[heap[i].Item2] = j;
            indices[heap[j].Item2] = i;
            var tmp = heap[i];
            heap[i] = heap[j];
            heap[j] = tmp;
        }

        public void Enqueue(int priority, T value)
        {
            lock (this)
            {
                // Grows by doubling once only one free slot remains: with length 100 and size 99
                // the array becomes 200 before the new item is written.
                if (heap.Length == (size + 1))
                {
                    var newHeap = new(int, T)[2 * heap.Length];
                    heap.CopyTo(newHeap, 0);
                    heap = newHeap;
                }
                heap[size] = (priority, value);
                indices[value] = size;
                int i;
                for (i = size; i > 0; i = Parent(i))
                {
                    var parent = Parent(i);
                    // Sifts up only while strictly greater, so an equal priority stops below its
                    // parent.
                    if (heap[i].Item1 > heap[parent].Item1)
                        Swap(i, parent);
                    else
                    {
                        break;
                    }
                }
                size += 1;
            }
        }

        public (int, T) Dequeue()
        {
            lock (this)
            {
                (int, T) result = heap[0];
                this.size -= 1;
                var n = this.size;
                indices.Remove(result.Item2);
                if (n == 0)
                {
                    return result;
                }
                // Moves the last item into the root, then sifts it down toward the larger child.
                Swap(n, 0);
                int i, li, ri;
                for (i = 0, li = LeftChild(i), ri = RightChild(i); i < n; li = LeftChild(i), ri = RightChild(i))
                {
                    // A missing child counts as int.MinValue so it never wins; when both children
                    // tie, the right one is chosen.
                    var lv = (li < n) ? heap[li].Item1 : int.MinValue;
                    var rv = (ri < n) ? heap[ri].Item1 : int.MinValue;
                    var max = (lv > rv) ? lv : rv;
                    var max_i = (lv > rv) ? li : ri;
                    if (max > heap[i].Item1)
                    {
                        Swap(i, max_i);
                        i = max_i;
                    }
                    else
                    {
                        break;
                    }
                }
                indices.Remove(result.Item2);
                return result;
            }
        }

        public (int, T) Peek()
        {
            lock (this)
            {
                return heap[0];
            }
        }

        public int Length => size;

        public void Clear()
        {
            lock (this)
            {
                size = 0;
                indices.Clear();
            }
        }

        public bool Contains(T value) => indices.ContainsKey(value);

        public T[] Elements()
        {
            // Items come back in heap array order, not in priority order.
            var result = new T[Length];
            for (int i = 0; i < Length; i++)
                result[i] = heap[i].Item2;
            return result;
        }

        public void IncreasePriority(int newPriority, T value)
        {
            lock (this)
            {
                // Throws KeyNotFoundException when the value is absent. Only sifts up, so the new
                // priority is expected to be no lower than the old one.
                int i = indices[value];
                heap[i].Item1 = newPriority;
                for (; i > 0; i = Parent(i))
                {
                    var parent = Parent(i);
                    if (heap[i].Item1 > heap[parent].Item1)
                        Swap(i, parent);
                    else
                    {
                        break;
                    }
                }
            }
        }
    }
}
