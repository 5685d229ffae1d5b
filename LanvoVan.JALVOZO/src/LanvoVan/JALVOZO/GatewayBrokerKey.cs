/*
 * Combines a gateway key and a broker key into one value key, so the pair can identify an entry in
 * hashed collections. Equality requires both parts to match through their own == operators. The
 * hash XORs the two part hashes, so equal keys always hash alike.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace LanvoVan.JALVOZO
{
  internal struct GatewayBrokerKey : IEquatable<GatewayBrokerKey>
  {
    private GatewayKey m_GatewayKey;
    private BrokerKey m_BrokerKey;

    public GatewayBrokerKey(GatewayKey gatewayKey, BrokerKey brokerKey)
    {
      m_GatewayKey = gatewayKey;
      m_BrokerKey = brokerKey;
    }

    public GatewayKey GatewayKey
    {
      get
      {
        return m_GatewayKey;
      }
    }

    public BrokerKey BrokerKey
    {
      get
      {
        return m_BrokerKey;
      }
    }

    public override string ToString()
    {
      // Renders the gateway first and the broker in parentheses, for example "G (B)" when the
      // parts print as G and B.
      return String.Format("{0} ({1})", m_GatewayKey.ToString(), m_BrokerKey.ToString());
    }

    public override int GetHashCode()
    {
      // XOR ignores which part a hash came from, so two keys whose part hashes are swapped
      // collide, though equality still separates them.
      return m_BrokerKey.GetHashCode() ^ m_GatewayKey.GetHashCode();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator ==(GatewayBrokerKey lhs, GatewayBrokerKey rhs)
    {
      return (lhs.m_GatewayKey == rhs.m_GatewayKey && lhs.m_BrokerKey == rhs.m_BrokerKey);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator !=(GatewayBrokerKey lhs, GatewayBrokerKey rhs)
    {
      return !(lhs == rhs);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool Equals(GatewayBrokerKey rhs)
    {
      return (this == rhs);
    }

  }
}
