/*
 * Wraps a native autospreader synthetic order in a managed order profile. It keeps the spread
 * details, customer and broker id next to the order. It exposes the native order pointer cast to
 * the autospreader type and forwards the force-delete-hedges flag to the native module. Queue
 * holder orders are checked against how the profile was created and against its spread legs.
 */
using System;
using System.Collections.Generic;

using LanvoVan.JALVOZO.CustomerDefaults;
using ttapicpp;
using LanvoVan.JALVOZO.Internal;

namespace LanvoVan.JALVOZO.Autospreader
{
    public partial class AutospreaderSyntheticOrderProfile : SyntheticOrderProfile
    {
        private SpreadDetails m_SpreadDetails;
        private string m_customer;
        private UInt16 m_brokerId;

        public override OrderProfileBase CreateNewOrderProfile()
        {
            // Copy-constructs from this profile, so the copy keeps the autospreader type rather
            // than the base type that the base override builds.
            AutospreaderSyntheticOrderProfile loopOrder = new AutospreaderSyntheticOrderProfile(this);
            return loopOrder;
        }

        #region unsafe methods
        internal unsafe ofh_ns.AutospreaderSyntheticOrder* getAutospreaderSyntheticOrderRef()
        {
            return (ofh_ns.AutospreaderSyntheticOrder*)this.getNativeOrderRef();
        }
        #endregion

        internal unsafe Boolean ForceDeleteHedges
        {
            set
            {
                NativeModule.AutospreaderSyntheticOrder_SetForceDeleteHedges((ofh_ns.AutospreaderSyntheticOrder*)getNativeOrderRef(), value);
                GC.KeepAlive(this);
            }
        }

        #region private methods
        internal SpreadDetails SpreadDetails
        {
            get { return m_SpreadDetails; }
        }

        /// <summary>
        /// The checks run in a fixed order: a profile from an existing order fails first, then
        /// missing spread details, then any leg count other than two, so a three-leg spread throws
        /// here.
        /// </summary>
        private void ValidateQueueHolder()
        {
            if (this.m_ExistingOrder)
            {
                throw new System.InvalidOperationException("Cannot enable Queue Holder Order if order profile has been created from an existing order.");
            }

            SpreadDetails spd = m_SpreadDetails;
            if (spd == null)
            {
                throw new System.InvalidOperationException("Spread Configuration not found");
            }

            if (spd.Legs.Count != 2)
            {
                throw new System.InvalidOperationException("Must have exactly " + 2 + " legs to set Queue Holder Orders");
            }
        }
        #endregion
    }
}
