/*
 * Contract for heap elements that are comparable and store their own heap position.
 */
using System;

namespace Pritalix
{
    public interface IHeapItem<T> : IComparable<T>
    {
        int heapIndex { get; set; }
    }
}
