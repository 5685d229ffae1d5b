/*
 * Gateway key compared only by its int id. Name and Alias are not stored: each read calls a
 * Module1 function with the id, and a null native pointer becomes an empty string. A key is built
 * either from an id or from a gateway name through FromName.
 */
namespace LanvoVan.JALVOZO
{
    using System;

    public partial struct GatewayKey : IEquatable<GatewayKey>
    {
        public static readonly GatewayKey Empty;
        internal int m_id;

        public GatewayKey(string gatewayName)
        {
            // Keeps only the id of the key that FromName returns.
            this.m_id = FromName(gatewayName).m_id;
        }

        public GatewayKey(int key)
        {
            this.m_id = key;
        }

        public int Id =>
            this.m_id;

        public unsafe string Name
        {
            get
            {
                sbyte* ptr = Module1.GetGatewayName(this.m_id);
                // new string(sbyte*) copies the native text up to its terminating zero byte.
                return ((ptr != null) ? new string(ptr) : string.Empty);
            }
        }

        public unsafe string Alias
        {
            get
            {
                sbyte* ptr = Module1.GetGatewayAlias(this.m_id);
                return ((ptr != null) ? new string(ptr) : string.Empty);
            }
        }

        public static implicit operator int(GatewayKey key) => 
            key.m_id;

        public override unsafe string ToString()
        {
            sbyte* ptr = Module1.GetGatewayName(this.m_id);
            // Formats as "name (id)"; id 7 named "GW" gives "GW (7)", and a null name pointer
            // gives " (7)".
            return string.Format("{0} ({1})", ((ptr != null) ? new string(ptr) : string.Empty), this.m_id);
        }

        public override int GetHashCode() =>
            this.m_id.GetHashCode();

        public static bool operator ==(GatewayKey lhs, GatewayKey rhs) =>
            (lhs.m_id == rhs.m_id);

        public static bool operator !=(GatewayKey lhs, GatewayKey rhs) =>
            (lhs.m_id != rhs.m_id);

        public bool Equals(GatewayKey rhs) =>
            (this.m_id == rhs.m_id);

        /// <summary>
        /// Empty is the default struct, so this is true exactly when the id is 0.
        /// </summary>
        public static bool IsEmpty(GatewayKey key) =>
            (key.m_id == Empty.m_id);
    }
}
