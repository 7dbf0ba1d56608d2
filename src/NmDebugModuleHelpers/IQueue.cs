/*
 * Queue contract that also exposes the newest item through PeekLast.
 */
namespace BELBERIA.NmDebugModuleHelpers
{
    interface IQueue<T>
    {
        void Clear();
        void Enqueue(T data);
        T Dequeue();
        T PeekLast();
        int Count { get; }
    }
}
