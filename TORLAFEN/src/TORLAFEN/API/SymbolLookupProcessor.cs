/*
 * Filters contracts against symbol lookup criteria, first from the core's local contract cache and
 * then through a server request whose answer is merged in. Execute validates the criteria,
 * attaches duplicate simple text searches to an already pending task, runs the local search, and
 * either posts local results at once or stores a Task under the criteria ID and writes a request.
 * ProcessResponse extracts that task, stores and filters the returned contracts, may repeat the
 * local search if the cache grew, and invokes the callback for the criteria and each attached
 * duplicate. Criteria chained through AdditionalExpression are evaluated recursively with AND/OR.
 */
namespace TORLAFEN.API
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using TORLAFEN.Data;

  internal class SymbolLookupProcessor
  {
    #region Static Methods And Members

    /// <summary>
    /// ValidateExpression starts at 0 and throws when the counter reaches this value, so at most
    /// five chained expressions pass validation; a sixth nested one is rejected.
    /// </summary>
    public const int MaxExpressionDepth = 5;

    #region Implementation

    /// <summary>
    /// Chains group to the right: A AND B OR C is evaluated as A &amp;&amp; (B || C). With AND, a
    /// false own result skips the right operand. An operator other than And/Or, or a null
    /// RightOperand, returns the own result alone.
    /// </summary>
    public static bool ContractFilter (SimpleSymbolLookupCriteria criteria, Contract contract)
    {
      var result = ContractFilterInternal (criteria, contract); // Executing original criteria
      return criteria.AdditionalExpression != null && criteria.AdditionalExpression.RightOperand != null ? // has expression implementation
        criteria.AdditionalExpression.Operator == SymbolLookupOperator.And
          // Executing the criteria joint by AND operator for criteria and supplementary expression
          ? result && ContractFilter (criteria.AdditionalExpression.RightOperand, contract)
          // Executing the criteria joint by OR operator for criteria and supplementary expression
          : criteria.AdditionalExpression.Operator == SymbolLookupOperator.Or
          ? result || ContractFilter (criteria.AdditionalExpression.RightOperand, contract)
          : result : result;
    }

    /// <summary>
    /// Each clause is disabled by a null, empty, DontCare or All value. A set OptionType rejects
    /// every contract that is not an option kind, while the strike range is checked only for
    /// ContractKind.Option, not EquityOption. CompoundType DntCr and the zero value both mean any
    /// compound type.
    /// </summary>
    public static bool ContractFilterInternal (SimpleSymbolLookupCriteria criteria, Contract contract)
    {
      var contractKind = contract.BaseContract.ContractKind;
      return ((criteria.ContractKinds == null || criteria.ContractKinds.Count == 0 || criteria.ContractKinds.Has (contractKind))
      && (criteria.Exchange == null || criteria.Exchange == contract.Exchange)
      && (criteria.ContractGroup == null || criteria.ContractGroup == contract.BaseContract.ContractGroup)
      && (criteria.ContractType == ContractType.DontCare || contract.Type == criteria.ContractType)
      && (criteria.CompoundType == CompoundType.DntCr || ((int)criteria.CompoundType) == 0 || contract.CompoundType == criteria.CompoundType)
      && (criteria.ParentContract == null || contract.ParentContract == criteria.ParentContract)
      && (criteria.BaseContract == null || contract.BaseContract == criteria.BaseContract)
      && (criteria.OptionType == SymbolLookupCriteriaOptionType.All ||
      ((contractKind == ContractKind.EquityOption || contractKind == ContractKind.Option) && contract.Put == (criteria.OptionType == SymbolLookupCriteriaOptionType.Put)))
      && (!(contractKind == ContractKind.Option) || (criteria.Data.StrikeRange == null || criteria.Data.StrikeRange.In(contract.Strike)))
      && !(criteria.OptionsRequired && !contract.HasOptions)
      && ((criteria.LockingType == SymbolLookupCriteriaLockingType.All || IsLocked(contract) == (criteria.LockingType == SymbolLookupCriteriaLockingType.LockedOnly))));
    }

    /// <summary>
    /// A SearchText of "*" skips text matching, leaving only the field and expression tests. In
    /// ExactMatch mode the prefix clauses below still apply, so a symbol or name that merely starts
    /// with the text also passes. AnyInclusion additionally accepts a word inside the name: "OIL"
    /// matches "CRUDE OIL" through " OIL".
    /// </summary>
    public static bool ContractFilter (SymbolLookupCriteria criteria, Contract contract)
    {
      if (criteria.SearchText != "*")
      {
        if (criteria.ByBaseContractsOnly && contract.ContractKind != contract.BaseContract.ContractKind)
        {
          return false;
        }

        string searchText = criteria.SearchText.ToUpper ();
        string conSymbol = (criteria.ByBaseContractsOnly ? contract.BaseContract.Symbol : contract.Symbol).ToUpper ();
        string searchPaddedBySpace = " " + searchText;
        bool satisfied = (criteria.Mode == SymbolLookupMode.ExactMatch && conSymbol == searchText)
         || (criteria.Mode != SymbolLookupMode.DescriptionStartsWith && conSymbol.StartsWith (searchText))
         || (criteria.Mode != SymbolLookupMode.SymbolStartsWith && contract.Name.ToUpper ().StartsWith (searchText))
         || ((criteria.Mode == SymbolLookupMode.AnyInclusion) && contract.Name.ToUpper ().Contains (searchPaddedBySpace));
        if (!satisfied)
        {
          return false;
        }
      }

      // The cast selects the SimpleSymbolLookupCriteria overload, so field filters and chained
      // expressions run only after the text test succeeds.
      return ContractFilter ((SimpleSymbolLookupCriteria)criteria, contract);
    }

    /// <summary>
    /// Lazy: stops after takeN matches. Because the counter is tested for exactly zero after
    /// decrementing, a takeN of 0 or less yields every match.
    /// </summary>
    public static IEnumerable<Contract> ContractFilter (SymbolLookupCriteria criteria, IEnumerable<Contract> originalList, Predicate<Contract> additionalFilter, int takeN)
    {
      foreach (var contract in originalList)
      {
        if (ContractFilter (criteria, contract) && (additionalFilter == null || additionalFilter (contract)))
        {
          yield return contract;
          if (--takeN == 0)
          {
            yield break;
          }
        }
      }
    }
    #endregion

    public static bool IsLocked (Contract contract)
    {
      // A contract counts as locked if any of its risk limit entries is Locked.
      return contract.RiskLimitsTypes.Values.Contains (RiskLimitsType.Locked);
    }

    /// <summary>
    /// One outstanding server request. Contracts starts with the local results and receives the
    /// merged server results; Identicals holds later criteria that get the same result list;
    /// ContractCountSnapshot is the cache size when the request was sent.
    /// </summary>
    private class Task
    {
      public readonly SymbolLookupCriteria Criteria;
      public readonly List<SymbolLookupCriteria> Identicals = new List<SymbolLookupCriteria> ();
      public readonly List<Contract> Contracts;
      public readonly int ContractCountSnapshot;

      public Task (SymbolLookupCriteria criteria, List<Contract> contracts, int contractCountSnapshot)
      {
        this.Criteria = criteria;
        this.Contracts = contracts;
        this.ContractCountSnapshot = contractCountSnapshot;
      }
    }

    /// <summary>
    /// Only SearchText is compared, case-insensitively, and only for simple searches; other
    /// criteria fields are ignored.
    /// </summary>
    public static bool IsIdentical (SymbolLookupCriteria a, SymbolLookupCriteria b)
    {
      return a.SimpleSymbolSearch && b.SimpleSymbolSearch && string.Compare (a.SearchText, b.SearchText, StringComparison.OrdinalIgnoreCase) == 0;
    }

    /// <summary>
    /// Throws for null, empty or over 255 characters, then checks the expression chain depth and
    /// completeness.
    /// </summary>
    public static void Validate (SymbolLookupCriteria criteria)
    {
      if (!string.IsNullOrEmpty (criteria.SearchText))
      {
        if (criteria.SearchText.Length > 255)
        {
          throw new SymbolLookupException ("Search string is too long");
        }
      }
      else
      {
        throw new SymbolLookupException ("Search string should not be empty in Symbol Lookup");
      }

      if (criteria.AdditionalExpression != null)
      {
        int depth = 0;
        ValidateExpression (criteria.AdditionalExpression, ref depth);
      }
    }

    /// <summary>
    /// n is restored after each recursive call, so it holds the caller's value again on return. Any
    /// link with a null RightOperand throws.
    /// </summary>
    public static void ValidateExpression (SymbolLookupExpression expression, ref int n)
    {
      if (n == MaxExpressionDepth) throw new SymbolLookupException (string.Format ("Expression cannot be deeper than {0} levels", MaxExpressionDepth));

      if (expression.RightOperand == null) throw new SymbolLookupException ("Undefined expression");

      if (expression.RightOperand.AdditionalExpression != null)
      {
        n++;
        ValidateExpression (expression.RightOperand.AdditionalExpression, ref n);
        n--;
      }

    }

    /// <summary>
    /// Any exception from criteria.Serialize is swallowed; a failure or null result falls back to
    /// serializing a copy built by the copy constructor.
    /// </summary>
    public static Data.SymbolLookupCriteria Serialize (SymbolLookupCriteria criteria)
    {
      var result = default (Data.SymbolLookupCriteria);
      try
      {
        result = criteria.Serialize ();
      }
      catch { }
      // In case criteria was constructed via code (by an API-user) it has no OriginalCriteria 
      return (result ?? new SymbolLookupCriteria (criteria).Serialize ());
    }
    #endregion

    readonly Core _core;
    readonly OnSymbolLookupEvent _onSymbolLookup;
    /// <summary>
    /// Pending server requests keyed by criteria ID.
    /// </summary>
    readonly SafeDictionary<int, Task> _pending = new SafeDictionary<int, Task> ();

    public SymbolLookupProcessor (Core core, OnSymbolLookupEvent onSymbolLookup)
    {
      this._onSymbolLookup = onSymbolLookup;
      this._core = core;
    }

    public void Execute (SymbolLookupCriteria criteria)
    {
      Validate (criteria);

      // Drops pending tasks whose criteria no longer validate, before looking for a duplicate
      // among them.
      CleanupPendings ();

      // A duplicate adds no request; it receives the result when the pending task's response
      // arrives.
      foreach (var task in _pending.LockedValues)
      {
        if (IsIdentical (task.Criteria, criteria))
        {
          task.Identicals.Add (criteria);
          return;
        }
      }

      var dataCriteria = Serialize (criteria);

      var localContracts = new List<Contract> ();
      // ExecuteLocal decrements DesiredResultCount, so it is restored in finally to leave the
      // caller's object unchanged.
      var origResultCount = criteria.DesiredResultCount;
      try
      {
        ExecuteLocal (criteria, localContracts);
        // Without server records, results are posted through the threading policy only when some
        // were found; an empty local result raises no callback.
        if (dataCriteria.MaxRecords < 1)
        {
          if (localContracts.Count > 0)
          {
            _core.ThreadingPolicy.Post (new APIAction (() => this._onSymbolLookup.Invoke (criteria, new ContractList (localContracts))));
          }
        }
        else
        {
          // The task is stored before the request is written so the response can find it by ID.
          var task = new Task (criteria, localContracts, _core.Contracts.Count);
          _pending[task.Criteria.ID] = task;
          _core.Write (new Protocol.ClientRequest { Contracts = new Protocol.ContractRequest { SymbolLookup = dataCriteria } });
        }
      }
      finally
      {
        criteria.DesiredResultCount = origResultCount;
      }
    }

    void CleanupPendings ()
    {
      // Removal predicate: true when validation throws.
      _pending.RemoveAllIf (x =>
      {
        try
        {
          Validate (x.Criteria);
          return false;
        }
        catch
        {
          return true;
        }
      });
    }

    int smartContractSort (Contract c1, Contract c2)
    {
      // Orders by base contract kind, then expiration month, then symbol.
      int cmpResult = c1.BaseContract.ContractKind.CompareTo (c2.BaseContract.ContractKind);
      if (cmpResult == 0)
      {
        cmpResult = c1.ExpirationMonth.CompareTo (c2.ExpirationMonth);
        if (cmpResult == 0)
        {
          // Spaces become 'я' on both sides before comparing, changing where symbols containing
          // spaces fall relative to others.
          cmpResult = c1.Symbol.Replace (' ', 'я').CompareTo (c2.Symbol.Replace (' ', 'я'));
        }
      }
      return cmpResult;
    }

    void ExecuteLocal (SymbolLookupCriteria criteria, List<Contract> found)
    {
      // Excludes contracts already in found, which matters when ProcessResponse passes in a list
      // holding server results.
      Predicate<Contract> additionalFilter = c => !found.Contains (c);
      var localResult = new List<Contract> ();
      // Exact base lookup takes the base contract's contracts until DesiredResultCount drops to
      // zero; otherwise one direct symbol lookup is tried.
      if (criteria.Mode == SymbolLookupMode.ExactMatch && criteria.ByBaseContractsOnly)
      {
        var baseCon = _core.BaseContracts[criteria.SearchText];
        if (baseCon != null)
        {
          foreach (var contract in baseCon.Contracts)
          {
            if (ContractFilter (criteria, contract) && additionalFilter (contract))
            {
              localResult.Add (contract);

              if (--criteria.DesiredResultCount <= 0)
              {
                break;
              }
            }
          }
        }
      }
      else
      {
        var taintedContract = _core.Contracts[criteria.SearchText];
        if (taintedContract != null && ContractFilter (criteria, taintedContract) && additionalFilter (taintedContract))
        {
          localResult.Add (taintedContract);
          criteria.DesiredResultCount--;
        }
      }

      // Non-exact modes scan the whole cache, sorted, in passes. Mode is overwritten per pass so
      // ContractFilter applies only that prefix test, and restored afterwards. Each pass takes up
      // to DesiredResultCount, which these passes do not decrement.
      if (criteria.Mode != SymbolLookupMode.ExactMatch)
      {
        var originalList = new List<Contract> (_core.Contracts.Values);
        originalList.Sort (smartContractSort);

        var mode = criteria.Mode;
        if (criteria.DesiredResultCount > 0 && mode != SymbolLookupMode.DescriptionStartsWith)
        {
          criteria.Mode = SymbolLookupMode.SymbolStartsWith;
          localResult.AddRange (ContractFilter (criteria, originalList, additionalFilter, criteria.DesiredResultCount));
        }

        if (criteria.DesiredResultCount > 0 && mode != SymbolLookupMode.SymbolStartsWith)
        {
          criteria.Mode = SymbolLookupMode.DescriptionStartsWith;
          localResult.AddRange (ContractFilter (criteria, originalList, additionalFilter, criteria.DesiredResultCount));
        }

        criteria.Mode = mode;
        // AnyInclusion pass: adds matches whose symbol and name do not start with the text, that
        // is, word-inside-name hits, with no count limit.
        if (criteria.DesiredResultCount > 0 && mode == SymbolLookupMode.AnyInclusion)
        {
          string spaceSplittedSearch = criteria.SearchText.ToUpper ();
          foreach (var contract in originalList)
          {
            if (contract.Symbol != spaceSplittedSearch && ContractFilter (criteria, contract) && additionalFilter (contract))
            {
              bool isCriteriaSatified = contract.Symbol.StartsWith (spaceSplittedSearch) || contract.Name.ToUpper ().StartsWith (spaceSplittedSearch);

              if (!isCriteriaSatified)
              {
                localResult.Add (contract);
              }
            }
          }
        }

        // Passes can find the same contract twice, so the list is sorted with Contract's default
        // comparer and adjacent equal entries are removed from the end backwards.
        localResult.Sort ();

        for (int i = localResult.Count - 1; i > 0; i--)
        {
          if (localResult[i] == localResult[i - 1])
          {
            localResult.RemoveAt (i);
          }
        }
      }

      // Exact-match results skip the sort and keep insertion order.
      found.AddRange (localResult);
    }

    public void ProcessResponse (Protocol.ContractMessage.SymbolLookupResponse symbolLookupResponse)
    {
      // Unknown or already extracted IDs are ignored.
      var task = _pending.Extract (symbolLookupResponse.Request.ID);

      if (task != null)
      {
        var contracts = task.Contracts;

        // The criteria are rebuilt from the echoed request, not taken from the original object.
        var criteria = new SymbolLookupCriteria (symbolLookupResponse.Request, _core);

        foreach (var contract in _core.StoreContracts (symbolLookupResponse.BaseContracts, symbolLookupResponse.Contracts))
        {
          var symbolCon = contract;
          // With OptionsRequired, a contract without options is replaced by its parent; it is
          // skipped if there is no parent or the parent is already listed.
          if (criteria.OptionsRequired)
          {
            if (!symbolCon.HasOptions)
            {
              symbolCon = symbolCon.ParentContract;
            }

            if ((symbolCon == null) || contracts.Contains (symbolCon))
            {
              continue;
            }
          }

          if (ContractFilter (criteria, symbolCon) && !contracts.Contains (symbolCon))
          {
            contracts.Add (symbolCon);
          }
        }

        // If the cache grew since the request and results are short, local search repeats for the
        // remainder: desired 10 with 4 found runs ExecuteLocal with 6.
        if ((task.ContractCountSnapshot < _core.Contracts.Count) && (contracts.Count < criteria.DesiredResultCount))
        {
          var origResultCount = criteria.DesiredResultCount;
          try
          {
            criteria.DesiredResultCount -= contracts.Count;
            ExecuteLocal (criteria, contracts);
          }
          finally
          {
            criteria.DesiredResultCount = origResultCount;
          }
        }

        var resultCollection = new ContractList (contracts);

        // Invoked directly here, whereas Execute posts local-only results through the threading
        // policy; duplicates receive the same ContractList instance.
        _onSymbolLookup.Invoke (criteria, resultCollection);

        foreach (var identical in task.Identicals)
        {
          _onSymbolLookup.Invoke (identical, resultCollection);
        }
      }
    }

    public void Clear ()
    {
      // Dropped tasks never raise their callbacks.
      _pending.Clear ();
    }
  }

  /// <summary>
  /// Pairs an operator with the right operand; the left operand is the criteria that owns the
  /// expression.
  /// </summary>
  public class SymbolLookupExpression : MarshalByRefObject
  {
    public SymbolLookupExpression (SymbolLookupOperator Operator, SimpleSymbolLookupCriteria rightOperand)
    {
      this.Operator = Operator;
      this.RightOperand = rightOperand;
    }

    internal SymbolLookupExpression (Data.SymbolLookupExpression expression, Core core)
    {
      Operator = expression.Operator;
      RightOperand = new SimpleSymbolLookupCriteria (expression.Operand, core);
    }

    public Data.SymbolLookupOperator Operator { get; private set; }
    
    public SimpleSymbolLookupCriteria RightOperand { get; private set; }

    internal Data.SymbolLookupExpression Serialize ()
    {
      return new Data.SymbolLookupExpression
      {
        Operand = RightOperand.Serialize (),
        Operator = Operator
      };
    }
  }

  public class VolPrice : MarshalByRefObject
  {
    internal VolPrice () { }
    public VolPrice (int volume, double price)
    {
      Set (volume, price);
    }

    public int Volume { get; private set; }
    public double Price { get; private set; }
    public DateTime TimeStamp { get; private set; }

    #region Volume/Price updates 
    internal void Set (int volume, double price)
    {
      Volume = volume;
      // Price is forced to 0 whenever volume is 0.
      Price = Volume == 0 ? 0 : price;
    }
    internal void Set (Data.Position position)
    {
      // Volume is the net position: long 5, short 2 gives 3. Price is the sum of both average
      // prices.
      Volume  = position.LongPosition - position.ShortPosition      ;
      Price   = position.AvgPriceLong + position.AvgPriceShort      ;
      TimeStamp = position.Timestamp;
    }
    internal void Clear ()
    {
      // Resets all three values, including TimeStamp, which Set(int, double) never changes.
      Volume = 0;
      Price = 0;
      TimeStamp = DateTime.MinValue;
    }
    #endregion
  }
}
