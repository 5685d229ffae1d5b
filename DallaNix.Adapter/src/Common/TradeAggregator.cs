namespace DallaNix.Adapter.Common
{
    /// <summary>
    /// Holds trades back until the next depth or quote change (ApplyDepth), so the listener sees
    /// them before the book update they caused. Back-to-back trades at one price with one
    /// aggressor go out as one trade with their summed volume.
    /// </summary>
    public sealed class TradeAggregator
    {
        private readonly ITradeListener _listener;
        private bool _hasPending;
        private int _price;
        private int _volume;
        private int _aggressor;

        public TradeAggregator(ITradeListener aListener)
        {
            _listener = aListener;
        }

        public void ApplyTrade(int price, int volume, int aggressor)
        {
            if (_hasPending && price == _price && aggressor == _aggressor)
            {
                _volume += volume;
                return;
            }
            ApplyDepth();
            _hasPending = true;
            _price = price;
            _volume = volume;
            _aggressor = aggressor;
        }

        /// <summary>
        /// Sends the held trade, if any.
        /// </summary>
        public void ApplyDepth()
        {
            if (!_hasPending)
            {
                return;
            }
            _hasPending = false;
            _listener.OnTrade(_price, _volume, _aggressor);
        }
    }
}
