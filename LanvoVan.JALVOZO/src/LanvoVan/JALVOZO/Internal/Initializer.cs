using System;
using System.Runtime.InteropServices;
using Autospreader = LanvoVan.JALVOZO.Autospreader;

namespace LanvoVan.JALVOZO.Internal
{
  /// <summary>
  /// UserNotRegisteredException is thrown when user is not registered and
  /// not allowed to login.
  /// </summary>
  internal class UserNotRegisteredException : Exception
  {
    /// <summary>
    /// Thrown when the user is not registered and may not log in.
    /// </summary>
    public UserNotRegisteredException(String str)
      : base(str) { }
    
    public UserNotRegisteredException() { }
  }

  /// <summary>
  /// UserNotReadyException is a hint to the caller of Connect that
  /// the user is loading data on the server and will eventually
  /// be ready to perform operations.  The caller should wait some length
  /// of time and then try again.
  /// </summary>
  internal class UserNotReadyException : Exception
  {
    /// <summary>
    /// Signals a retryable condition: the caller should wait and retry the connect.
    /// </summary>
    public UserNotReadyException(String str)
      : base(str) { }
    
    public UserNotReadyException() { }
  }

  /// <summary>
  /// TradingViolationException means that the credentials (such as username or password) provided by the user violates some trading rule enforced by the gateway.  An example is trying to
  /// log into a user on the SIM environment while not authorized to do so.
  /// </summary>
  internal class TradingViolationException : Exception
  {
    public TradingViolationException(String str)
      : base(str) { }
    
    public TradingViolationException() { }
  }
  
  /// <summary>
  /// UserMangerException is used for general exceptions. 
  /// </summary>
  internal class UserMangerException : Exception
  {
    public UserMangerException(String str)
      : base(str) { }
    
    public UserMangerException() { }
  }
  
  /// <summary>
  /// Thrown for a duplicate gateway login.
  /// </summary>
  internal class DuplicateGatewaLoginException : Exception
  {
    public DuplicateGatewaLoginException(String str)
      : base(str) { }
    
    public DuplicateGatewaLoginException() { }
  }
  
  /// <summary>
  /// Pairs a <see cref="ProductKey"/> with a <see cref="GatewayKey"/>.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal struct ProdKeyGatewayKeyPair : IEquatable<ProdKeyGatewayKeyPair>

  {
    private ProductKey m_ProductKey;
    private GatewayKey m_GatewayKey;

    /// <summary>
    /// The <c>ProductKey</c> of this pair.
    /// </summary>
    public ProductKey ProductKey
    {
      get
      {
        return m_ProductKey;
      }
      set
      {
        m_ProductKey = value;
      }
    }

    /// <summary>
    /// The <c>GatewayKey</c> of this pair.
    /// </summary>
    public GatewayKey GatewayKey
    {
      get
      {
        return m_GatewayKey;
      }
      set
      {
        m_GatewayKey = value;
      }
    }

    /// <summary>
    /// U1 marshals the bool as a single byte for native callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator ==(ProdKeyGatewayKeyPair lhs, ProdKeyGatewayKeyPair rhs)
    {
      return (lhs.m_GatewayKey == rhs.m_GatewayKey && lhs.m_ProductKey == rhs.m_ProductKey);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator !=(ProdKeyGatewayKeyPair lhs, ProdKeyGatewayKeyPair rhs)
    {
      return !(lhs == rhs);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool Equals(ProdKeyGatewayKeyPair rhs)
    {
      return this == rhs;
    }

    /// <summary>
    /// XOR is symmetric, so two pairs with equal key hashes in swapped positions collide. Equality
    /// still tells them apart.
    /// </summary>
    public override int GetHashCode()
    {
      return m_GatewayKey.GetHashCode() ^ (m_ProductKey.GetHashCode());
    }
  }
}
