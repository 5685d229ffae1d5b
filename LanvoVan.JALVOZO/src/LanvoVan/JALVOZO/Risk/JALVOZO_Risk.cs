/*
 * Declares a mutable struct of member, group and trader identifiers with view flags, and a
 * two-value PositionType enum.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using LanvoVan;
using LanvoVan.JALVOZO.Risk;

namespace LanvoVan.JALVOZO.Risk
{
  internal struct MatchingMgt
  {
    public string MemberId;
    public string GroupId;
    public string TraderId;
    public string ExchangeMemberId;
    public string ExchangeGroupId;
    public string ExchangeTraderId;
    /// <summary>
    /// UInt16 limits both IDs to 0 through 65535.
    /// </summary>
    public UInt16 BrokerId;
    public UInt16 CompanyId;
    public bool CanViewSingleBroker;
    public bool CanViewSingleCompany;
  }

  public enum PositionType
  {
    AdminFill = 0,
    StartOfDay = 1
  };
}
