/*
 * Holds a success flag with failure text, plus rule and signal callback signatures.
 */
namespace TORLAFEN.API.Monitoring
{
    public struct CompletionResult
    {
        public string FailureMessage;
        public bool Success;
    }

    public delegate void OnRuleEvent(Rule rule);
    public delegate void OnSignalEvent(Signal signal);
}
