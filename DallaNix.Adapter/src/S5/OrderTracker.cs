/*
 * Remembers which fill, order, state and command IDs were already seen, each kind in its own set,
 * and records the time of the last connect. Each Add method returns true only the first time an ID
 * is added, so callers can skip repeats.
 */
using System;
using System.Collections.Generic;

namespace DallaNix.Adapter.S5
{
    internal sealed class OrderTracker
    {
        public DateTime LastConnectTime { get; set; }

        readonly HashSet<int> _fills = new HashSet<int>();
        public bool AddFill(int fillId)
        {
            return _fills.Add(fillId);
        }

        readonly HashSet<int> _orders = new HashSet<int>();
        public bool AddOrder(int orderId)
        {
            return _orders.Add(orderId);
        }

        readonly HashSet<int> _states = new HashSet<int>();
        public bool AddState(int stateId)
        {
            return _states.Add(stateId);
        }

        readonly HashSet<int> _commands = new HashSet<int>();
        public bool AddCommand(int commandId)
        {
            return _commands.Add(commandId);
        }
    }
}
