/*
 * A dispatcher that passes its native event queue pointer straight to the base Dispatcher and
 * reports its type as Internal.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using LanvoVan.TTInterop.xtsession;
using LanvoVan.TTInterop.tt_datamodel;

namespace LanvoVan.JALVOZO
{
    internal class InternalDispatcher : Dispatcher
    {
		public unsafe InternalDispatcher(NativeContracts.EventQueue* pEventQueue)  : base( pEventQueue )
        {
        }
		
        internal override DispatcherType DispatcherType { get { return DispatcherType.Internal; } }
    }
}
