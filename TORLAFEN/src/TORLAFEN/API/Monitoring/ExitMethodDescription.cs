/*
 * Describes an exit setting: either the basic method or a named strategy with a parameter string,
 * each with a step-by-step flag. The two factories fix Method. The constructor builds the strategy
 * part only when a name is given.
 */
namespace TORLAFEN.API.Monitoring
{
    using System.ComponentModel;
    using Data.Monitoring;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ExitMethodDescription
    {
        internal ExitMethodDescription(ExitMethod method, bool stepByStep, string strategyName, string strategyParameters)
        {
            Method = method;
            StepByStep = stepByStep;
            // A null name leaves ExitStrategy null even if parameters are given. So
            // CreateStrategyExit with a null name yields Method Strategy with no ExitStrategy.
            if (strategyName != null)
            {
                ExitStrategy = new ExitStrategyDescription(strategyName, strategyParameters);
            }
        }

        public ExitMethod Method { get; private set; }

        public bool StepByStep { get; private set; }

        public ExitStrategyDescription ExitStrategy { get; private set; }

        public static ExitMethodDescription CreateBasicExit(bool stepByStep)
        {
            return new ExitMethodDescription(ExitMethod.Basic, stepByStep, null, null);
        }

        public static ExitMethodDescription CreateStrategyExit(bool stepByStep, string strategyName, string strategyParameters)
        {
            return new ExitMethodDescription(ExitMethod.Strategy, stepByStep, strategyName, strategyParameters);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ExitStrategyDescription
    {
        internal ExitStrategyDescription(string name, string parameters)
        {
            Name = name;
            Parameters = parameters;
        }

        public string Name { get; private set; }

        public string Parameters { get; private set; }
    }
}
