/*
 * Holds a Tag-numbered state record for one exchange interface. The nested Key identifies it by
 * provider, exchange and interface type and overrides hashing and equality.
 */
using System;
using System.Diagnostics;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	[DebuggerStepThroughAttribute]
	public class ExchangeInterface
	{
		[Tag(1)]
		public int ExchangeID;
					
		[Tag(2)]
		public ExchangeInterfaceType Type;
					
		[Tag(3)]
		public ExchangeInterfaceState State;
					
		[Tag(4)]
		public DateTime LastUpdate;

	  public int ProviderID;

	  public Key GetKey()
	  {
	    return new Key(ProviderID, ExchangeID, Type);
	  }

	  public class Key
	  {
	    public readonly int ProviderID;
	    public readonly int ExchangeID;
      public readonly ExchangeInterfaceType Type;

	    public Key(int ProviderID, int ExchangeID, ExchangeInterfaceType Type)
	    {
	      this.ProviderID = ProviderID;
	      this.ExchangeID = ExchangeID;
	      this.Type = Type;
	    }

	    public override int GetHashCode()
	    {
	      // Packs the three fields into one number. For example, Type 1, exchange 2 and provider 3
	      // give (1 + 200) * 100 + 3 = 20103. Different keys can collide, and Equals then compares
	      // all three fields.
	      return (((int)Type).GetHashCode() + ExchangeID * (100)) * (100) + ProviderID;
	    }

	    public override bool Equals(object obj)
	    {
	      Key other = obj as Key;

	      return other != null && other.ProviderID == ProviderID && other.ExchangeID == ExchangeID && other.Type == Type;

	    }
	  }
	}
}
