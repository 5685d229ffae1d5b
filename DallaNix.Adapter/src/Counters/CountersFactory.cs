using System;
using System.Diagnostics;

namespace DallaNix.Adapter.Counters
{
    /// <summary>
    /// Hands out the adapter's time counters. They publish to the "DallaNix.Adapter" performance
    /// counter category (an average timer and its base) when that category is installed on the
    /// machine; without it they time and publish nothing.
    /// </summary>
    public static class CountersFactory
    {
        private const string CategoryName = "DallaNix.Adapter";
        private const string DomAverageTimeName = "DOM average time";

        public static ITimeCounter GetDomAverageTimeCounter()
        {
            return new AverageTimeCounter(open(DomAverageTimeName), open(DomAverageTimeName + " base"));
        }

        private static PerformanceCounter open(string aCounterName)
        {
            try
            {
                return PerformanceCounterCategory.Exists(CategoryName) && PerformanceCounterCategory.CounterExists(aCounterName, CategoryName)
                    ? new PerformanceCounter(CategoryName, aCounterName, false)
                    : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private sealed class AverageTimeCounter : ITimeCounter
        {
            private readonly PerformanceCounter _time;
            private readonly PerformanceCounter _base;
            private long _started;

            public AverageTimeCounter(PerformanceCounter aTime, PerformanceCounter aBase)
            {
                _time = aTime;
                _base = aBase;
            }

            public void Start()
            {
                _started = Stopwatch.GetTimestamp();
            }

            /// <summary>
            /// An average timer takes the elapsed Stopwatch ticks, its base one count per timing.
            /// </summary>
            public void Stop()
            {
                var elapsed = Stopwatch.GetTimestamp() - _started;
                if (_time == null || _base == null)
                {
                    return;
                }
                _time.IncrementBy(elapsed);
                _base.Increment();
            }
        }
    }
}
