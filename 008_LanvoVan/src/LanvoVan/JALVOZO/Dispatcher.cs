using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Runs delegates on the thread that processes its native event queue.
    /// </summary>
    public abstract partial class Dispatcher : IDisposable
    {
    }

    /// <summary>
    /// An object bound to the dispatcher on whose thread it was created.
    /// </summary>
    public abstract partial class DispatcherObject
    {
    }

    /// <summary>
    /// A unit of work that a dispatcher's event queue runs.
    /// </summary>
    internal abstract partial class ManagedRunnable
    {
    }

    /// <summary>
    /// Runs a delegate with its arguments and keeps the result.
    /// </summary>
    internal partial class DynamicRunnable : ManagedRunnable
    {
    }
}
