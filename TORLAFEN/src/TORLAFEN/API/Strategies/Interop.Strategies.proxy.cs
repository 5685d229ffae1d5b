/*
 * Represents a running strategy instance. It carries its type name, a parameter list that it marks
 * read-only and links back to itself, a root order, a state and the orders it sent. Phantom orders
 * are derived on demand from held orders other than the root, with the quantity signed by side.
 * Serialization copies only the ID, state and type. Child objects such as phantom orders point
 * back to their parent strategy, and a small flag class throws when checked while set.
 */
using System;
using System.ComponentModel;
using TORLAFEN.API.Bases;
using TORLAFEN.API.Strategies;
using TORLAFEN.Data;
#pragma warning disable 1591
namespace TORLAFEN.API.Strategies
{
    #region ServerStrategy

    /// <summary>Estrategia.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServerStrategy : IDObject
    {
        #region Properties

        /// <summary>Tipo de estrategia.</summary>
        public string Type { get; private set; }

        /// <summary>Parámetros de la estrategia.</summary>
        public ServerStrategyParamList Params { get; private set; }

        /// <summary>Orden raíz.</summary>
        public Order RootOrder { get; internal set; }

        /// <summary>Estado de la estrategia.</summary>
        public ServerStrategyState State { get; internal set; }

        /// <summary>Órdenes enviadas por la estrategia.</summary>
        public OrderList Orders { get; private set; }

        /// <summary>Órdenes en estado 'Held'.</summary>
        public ServerStrategyPhantomOrderList PhantomOrders
        {
            get
            {
                // A new list is built on every read, so it reflects Orders at that moment, and
                // later changes to Orders do not reach a list already returned.
                var list = new ServerStrategyPhantomOrderList();

                foreach (var order in Orders)
                {
                    // ReferenceEquals excludes the root order even when it is Held, so only the
                    // other orders in the Held state are counted.
                    if (!ReferenceEquals(RootOrder, order) && order.CurrentState == OrderState.Held)
                    {
                        // Sells get a negative quantity: a held sell of 100 at 10.5 gives Quantity
                        // -100 and Price 10.5, while a held buy of 100 gives +100.
                        list.Add(new ServerStrategyPhantomOrder(this, order.ID, order.IsBuySide
                            ? order.Quantity
                            : -order.Quantity, order.Price));
                    }
                }

                return list;
            }
        }

        #endregion

        #region Constructors

        internal ServerStrategy(int id, string strategyType, ServerStrategyParamList strategyParams)
            : base(id)
        {
            Type = strategyType;
            SetParams(strategyParams);
            Orders = new OrderList();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Can also be called after construction to replace the parameter list. The new list is
        /// marked read-only and its Parent is set to this strategy, and this method leaves the
        /// previous list untouched.
        /// </summary>
        internal void SetParams(ServerStrategyParamList strategyParams)
        {
            Params = strategyParams;
            Params.ReadOnly = true;
            Params.Parent = this;
        }

        /// <summary>
        /// Only ID, State and Type go into the data object, and Params, RootOrder and Orders are
        /// not copied here.
        /// </summary>
        internal TORLAFEN.Data.ServerStrategy Serialize()
        {
            var data = new TORLAFEN.Data.ServerStrategy
            {
                ID = ID,
                State = State,
                Type = Type,
            };

            return data;
        }

        #endregion
    }

    #endregion

    #region ServerStrategyList

    /// <summary>
    /// Colección de <see cref="ServerStrategy"/>.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServerStrategyList : IDList<ServerStrategy>
    {
    }

    #endregion

    #region ServerStrategyChild

    /// <summary>Base de objetos hijos de <see cref="ServerStrategy"/>.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class ServerStrategyChild : IDObject
    {
        #region Properties

        /// <summary>Estrategia padre.</summary>
        public ServerStrategy Parent { get; internal set; }

        #endregion

        #region Constructors

        /// <summary>Crear una instancia de la clase.</summary>
        protected ServerStrategyChild()
            : this(null, 0)
        {
        }

        /// <summary>Crear una instancia de la clase.</summary>
        /// <param name="parent">Estrategia padre.</param>
        /// <param name="id">ID del child.</param>
        protected ServerStrategyChild(ServerStrategy parent, int id)
            : base(id)
        {
            // The parameterless constructor passes a null parent and ID 0, so Parent stays null
            // until it is set internally.
            Parent = parent;
        }

        #endregion
    }

    #endregion

    #region ServerStrategyPhantomOrder

    /// <summary>Una orden pendiente que afecta al saldo fantasma de la estrategia.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class ServerStrategyPhantomOrder : ServerStrategyChild
    {
        #region Properties

        /// <summary>Cantidad de la orden pendiente (positiva si es compra, negativa si es venta).</summary>
        public int Quantity { get; private set; }

        /// <summary>Precio de la orden pendiente.</summary>
        public double Price { get; private set; }

        #endregion

        #region Constructors

        internal ServerStrategyPhantomOrder(ServerStrategy parent, int id, int quantity, double price)
            : base(parent, id)
        {
            // Quantity is stored as given, with the sign chosen by the caller as PhantomOrders
            // does.
            Quantity = quantity;
            Price = price;
        }

        #endregion
    }

    #endregion

    #region ServerStrategyPhantomOrderList

    /// <summary>Colección de <see cref="ServerStrategyPhantomOrder"/>.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class ServerStrategyPhantomOrderList : IDList<ServerStrategyPhantomOrder>
    {
    }

    #endregion

    #region ReadOnlyState

    internal class ReadOnlyState
    {
        public bool Value { get; set; }

        /// <summary>
        /// Passes silently while Value is false and throws InvalidOperationException once it is
        /// true. Setting Value back to false lets later checks pass again.
        /// </summary>
        public void Check()
        {
            if (Value)
            {
                throw new InvalidOperationException("Object is read-only.");
            }
        }
    }

    #endregion
}
