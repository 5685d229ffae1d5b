/*
 * A named route carrying the set of contract kinds it accepts, built from a Data.Route. When the
 * source lists no kinds, either null or empty, every ContractKind enum value is added, so an empty
 * setting means all kinds. The kinds are exposed through the read-only list type. Default is route
 * ID 0 named "Default".
 */
using System;
using System.Collections.Generic;
using TORLAFEN.API.Bases;
using System.ComponentModel;

namespace TORLAFEN.API
{
    [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class Route : NamedObject
    {
        internal Route(Data.Route route)
            : this(route.ID, route.Name)
        {
            if (route.ContractKinds != null && route.ContractKinds.Count > 0)
                _contractKinds.AddRange(route.ContractKinds);
            else
                foreach (Data.ContractKind contractKind in Enum.GetValues(typeof(Data.ContractKind)))
                    _contractKinds.Add(contractKind);
        }
        readonly ReadonlyContractKindList _contractKinds = new ReadonlyContractKindList();
        Route(int id, string name)
            : base(id, name)
        { 
        }

        /// <summary>
        /// Display only contract kind settings
        /// </summary>
        public ReadonlyContractKindList ContractKinds
        {
            get { return _contractKinds; }
        }


        /// <summary>
        /// Display route name
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Default uses the private constructor, so its contract kind list stays empty.
        /// </summary>
        internal static Route Default = new Route(0, "Default");
    }
}
