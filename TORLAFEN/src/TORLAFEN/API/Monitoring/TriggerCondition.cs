/*
 * Wraps trigger expression text; only Create sets Text, and it passes the text through unchecked,
 * null included.
 */
namespace TORLAFEN.API.Monitoring
{
    using System.ComponentModel;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TriggerCondition
    {
        public string Text { get; private set; }

        public static TriggerCondition Create(string expressionText)
        {
            return new TriggerCondition { Text = expressionText };
        }
    }
}
