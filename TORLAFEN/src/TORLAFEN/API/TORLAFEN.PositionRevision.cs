namespace TORLAFEN.API
{
    internal static class PositionRevision
    {
        internal static long CurrentAvgPositionRevision
        {
            get { return _currentAvgPositionRevision; }
        }

        // it have to be unlocked because for new Avg. Position in must be constructed new PID object    
        // when instatntiate DOM for new Avg. Position.
        internal static void IncAvgPosititionRevision(Position pos)
        {
            // The counter starts at long.MinValue, so the first position gets long.MinValue + 1
            // and each later one is one higher.
            _currentAvgPositionRevision++;
            pos.Revision = _currentAvgPositionRevision;
        }

        private static long _currentAvgPositionRevision = long.MinValue;
    }
}
