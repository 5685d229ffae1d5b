using System.ComponentModel;
using TORLAFEN.API.Bases;

namespace TORLAFEN.API.Monitoring{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class Rule : NamedObject
  {

    private Rule(int id, string name)
    : base(id, name){
    }

    /// <summary>
    ///  Is rule active
    /// </summary>
    public bool Enabled { get; private set; }

    /// <summary>
    ///  Is  this trade is Exemption trade. e.g used to hedge a portfolio and should be more flexible in liquidation
    /// </summary>
    public bool Exemption { get; private set; }

    /// <summary>
    ///  Is this rule is personal (private) rule 
    /// </summary>
    public bool Personal { get; private set; }

    /// <summary>
    ///  Target accounts for rule. This accounts must be account under  risk manager handling.
    /// </summary>
    public RuleScope Scope { get; private set; }

    /// <summary>
    ///  If liquidation is trigger here what should happened after: only iceberg or market exits as well. 
    /// </summary>
    public ExitMethodDescription ExitMethod { get; private set; }

    /// <summary>
    ///  When warning level is reached, what to do. e.g send email etc.
    /// </summary>
    public TriggerCondition WarningCondition { get; private set; }

    /// <summary>
    ///  When send liquidation level is reached what to do. e.g email and iceberg exit. 
    /// </summary>
    public TriggerCondition LiquidationOnlyCondition { get; private set; }

    /// <summary>
    /// when auto liquidation level is reached what to do. for example send iceberg exits
    /// </summary>
    public TriggerCondition AutoLiquidationCondition { get; private set; }

    /// <summary>
    ///    True if this rule is automatic.
    /// </summary>
    public bool Automatic { get; private set; }

    /// <summary>
    /// The Category of the Liquidator which have the right to manipulate this company.
    /// </summary>
    public int UserCategoryID { get; private set; }

    /// <summary>
    /// Create rule.
    /// </summary>
    /// <param name="name"> Rule Name</param>
    /// <param name="enabled">Is rule active</param>
    /// <param name="exemption">Is  this trade is Exemption trade. e.g used to hedge a portfolio and should be more flexible in liquidation</param>
    /// <param name="scope">target accounts for rule</param>
    /// <param name="exitMethod">If liquidation is trigger here what should happened after: only iceberg or market exits as well</param>
    /// <param name="personal">Is this rule is personal (private) rule</param>
    /// <param name="automatic">Is this rule is automatic </param>
    /// <param name="userCategoryID"> Liquidator Category </param>
    /// <param name="warningCondition">When warning level is reached, what to do. e.g send email etc. </param>
    /// <param name="liquidationOnlyCondition">When send liquidation level is reached what to do. e.g email and iceberg exit. </param>
    /// <param name="autoLiquidationCondition">when auto liquidation level is reached what to do. for example send iceberg exits</param>
    public static Rule Create(
      string name, 
      bool enabled, 
      bool exemption,
      RuleScope scope, 
      ExitMethodDescription exitMethod,
      bool personal,
      bool automatic,
      int userCategoryID,
      TriggerCondition warningCondition,
      TriggerCondition liquidationOnlyCondition, 
      TriggerCondition autoLiquidationCondition)
    {
        // The public overload passes 0 as the id of a new rule and forwards the caller's
        // userCategoryID.
        return Create(0, name, enabled, exemption, scope, exitMethod, personal, automatic, userCategoryID,
            warningCondition, liquidationOnlyCondition, autoLiquidationCondition);
    }

    internal static Rule Create(
      int id,
      string name, 
      bool enabled,
      bool exemption, 
      RuleScope scope, 
      ExitMethodDescription exitMethod,
      bool personal,
      bool automatic,
     int userCategoryID,
      TriggerCondition warningCondition, 
      TriggerCondition liquidationOnlyCondition, 
      TriggerCondition autoLiquidationCondition)
    {
      return new Rule(id,name)
       {
         Enabled = enabled,
         Exemption = exemption,
         Automatic = automatic,
         Scope = scope,
         ExitMethod = exitMethod,
         Personal = personal,
         WarningCondition = warningCondition,
         LiquidationOnlyCondition = liquidationOnlyCondition,
         AutoLiquidationCondition = autoLiquidationCondition,
         UserCategoryID = userCategoryID
       };
    }

    internal TORLAFEN.Data.Monitoring.Rule Serialize()
    { 
        var serializedRule = new TORLAFEN.Data.Monitoring.Rule
        {
            AutoLiquidationCondition = this.AutoLiquidationCondition != null ? AutoLiquidationCondition.Text : null,
            Enabled = this.Enabled,
            Exemption = this.Exemption,
            ExitMethod = this.ExitMethod.Method,
            ID = this.ID,
            LiquidationOnlyCondition = this.LiquidationOnlyCondition != null ? LiquidationOnlyCondition.Text : null,
            Name = this.Name,
            Personal = this.Personal,
            PreFilterAccount = this.Scope.PreFilterAccount,
            PreFilterTrader = this.Scope.PreFilterTrader,
            Scope = this.Scope.Scope,
            SelectedAccounts = this.Scope.SelectedBalances != null ? Scope.SelectedBalances.Serialize() : null,
            StepByStep = this.ExitMethod.StepByStep,
            StrategyName = this.ExitMethod.ExitStrategy != null ? ExitMethod.ExitStrategy.Name : null,
            StrategyParameters = this.ExitMethod.ExitStrategy != null ? ExitMethod.ExitStrategy.Parameters : null,
            WarningCondition = this.WarningCondition != null ? WarningCondition.Text : null,
            Automatic = this.Automatic,
        };
        return serializedRule;
    }

    public override string ToString()
    {
      // Falls back to the ID when Name is null.
      return Name ?? ID.ToString();
    }
  
  }


}
