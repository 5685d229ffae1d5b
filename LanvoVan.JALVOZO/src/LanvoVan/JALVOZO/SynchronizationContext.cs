/*
 * Adapts a JALVOZO Dispatcher to the System.Threading.SynchronizationContext contract. Post queues
 * the callback with the dispatcher's BeginInvoke, and Send passes it to Invoke, each through a
 * small handler that calls the callback with its state. Copies made by CreateCopy share the same
 * dispatcher, so work captured on this context resumes on that dispatcher.
 */
using System.Threading;
using LanvoVan.JALVOZO;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;

#pragma warning disable 108, 114

namespace LanvoVan.JALVOZO
{
    public class SynchronizationContext : System.Threading.SynchronizationContext
    {
        public SynchronizationContext(SynchronizationContext rhs) { m_dispatcher = rhs.m_dispatcher; }

        public SynchronizationContext(Dispatcher dispatcher) { m_dispatcher = dispatcher; }

        public override System.Threading.SynchronizationContext CreateCopy() { return new SynchronizationContext(this); }

        public override void Post(System.Threading.SendOrPostCallback d, object state) { m_dispatcher.BeginInvoke(Post_handler, d, state); }

        public override void Send(System.Threading.SendOrPostCallback d, object state) { m_dispatcher.Invoke(Send_handler, d, state); }

        private void Post_handler(System.Threading.SendOrPostCallback d, object state) { d.Invoke(state); }

        private void Send_handler(System.Threading.SendOrPostCallback d, object state) { d.Invoke(state); }

        private Dispatcher m_dispatcher;
    }
}
