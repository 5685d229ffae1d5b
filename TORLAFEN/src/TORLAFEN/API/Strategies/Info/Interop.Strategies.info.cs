using System;
using System.Collections.Generic;
using System.ComponentModel;
using TORLAFEN.API.Bases;
using TORLAFEN.API.Strategies;
using TORLAFEN.Data;
#pragma warning disable 1591
namespace TORLAFEN.API.Strategies.Info
{
    #region ServerStrategyParam

    /// <summary>Información sobre parámetros de estrategia.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServerStrategyParam : MarshalByRefObject
    {
        #region Properties

        /// <summary>Nombre del parámetro.</summary>
        public string Name { get; private set; }

        /// <summary>Tipo del parámetro.</summary>
        public ServerStrategyParamType Type { get; private set; }

        /// <summary>Descripción del parámetro.</summary>
        public string Description { get; private set; }

        /// <summary>Categoría del parámetro.</summary>
        public string Category { get; private set; }

        /// <summary>Parámetro opcional (false, si el parámero es obligatorio).</summary>
        public bool Optional { get; private set; }

        /// <summary>Valor por defecto del parámetro.</summary>
        public object DefaultValue { get; private set; }

        /// <summary>Dominio de valores del parámetro.</summary>
        public IEnumerable<object> DomainValues { get; private set; }

        /// <summary>Parámetro padre.</summary>
        public ServerStrategyParam Parent { get; internal set; }

        /// <summary>Lista de parámetros hijos.</summary>
        public ServerStrategyParamList Children { get; private set; }

        /// <summary>Nombre completo del parámetro con todos los padres (separador de padres: '.').</summary>
        public string FullName
        {
            // Builds the dotted path from the outermost ancestor down, so a child "B" under "A"
            // under "Root" yields "Root.A.B". A parameter with no parent returns just its own
            // Name.
            get
            {
                var name = new System.Text.StringBuilder(Name);

                var parent = Parent;

                while (parent != null)
                {
                    // Inserting at position 0 puts each parent before the names already collected,
                    // which keeps the order root-first while the loop walks upwards.
                    name.Insert(0, parent.Name + ".");
                    parent = parent.Parent;
                }

                return name.ToString();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Converts the wire description into typed values. The default and every domain value are
        /// parsed with the parameter's own Type, so an unparseable entry fails here and not later
        /// during validation.
        /// </summary>
        internal ServerStrategyParam(ServerStrategyParamInfo data)
        {
            Name = data.Name;
            Type = data.Type;
            Description = data.Description;
            Category = data.Category;

            DefaultValue = TORLAFEN.Data.ServerStrategyParam.UnformatValue(
                data.Type,
                data.DefaultValue,
                null);

            Optional = data.Optional;

            // When the description carries no domain, DomainValues stays null and not empty.
            // Callers must treat null as "any value".
            if (data.DomainValues != null)
            {
                var domain = new List<object>(data.DomainValues.Count);

                // validar el dominio de valores
                Tools.ForEach<string>(
                    data.DomainValues,
                    val => domain.Add(TORLAFEN.Data.ServerStrategyParam.UnformatValue(data.Type, val, null)));

                this.DomainValues = domain;
            }

            // Children stays null for leaf parameters. Code that walks Children must check for
            // null, as ValueParams does only for Container types.
            if (data.Children != null)
            {
                // The new list sets this instance as Parent of each child, which FullName relies
                // on.
                Children = new ServerStrategyParamList(data.Children, this);
            }
        }

        #endregion

        #region ToString

        /// <summary>Textual representation of this object.</summary>
        public override string ToString()
        {
            // The domain is rendered as "{ 'a' 'b' }", or as "{ }" when there is none.
            string str = "{ ";

            if (DomainValues != null)
            {
                foreach (var item in DomainValues)
                {
                    str += "'" + item + "' ";
                }
            }

            str += "}";

            return string.Format(
                "{0}{1} : {2} = {3}, {4}",
                Name ?? "NULL",
                Optional ? "?" : "",
                Type,
                DefaultValue != null ? DefaultValue.ToString() : "NULL",
                str);
        }

        #endregion

        #region Methods

        /// <summary> 
        /// Crear un parámetro de estrategia a partir de la metainformación de este parámetro.
        /// </summary>
        public TORLAFEN.API.Strategies.ServerStrategyParam CreateParam()
        {
            // Starts from the described default value. Nested children are then added recursively
            // so the result mirrors the whole description tree.
            var param = new TORLAFEN.API.Strategies.ServerStrategyParam(this.Type, this.Name, this.DefaultValue);

            CreateChildParams(param, this.Children);

            return param;
        }

        /// <summary>
        /// Adds one value parameter per described child to param and then recurses. A null children
        /// list leaves param unchanged, and an existing Children list on param is kept and added
        /// to.
        /// </summary>
        internal static void CreateChildParams(TORLAFEN.API.Strategies.ServerStrategyParam param, ServerStrategyParamList children)
        {
            if (children == null)
            {
                return;
            }

            // An empty list is created on demand so that leaf parameters never receive a Children
            // list.
            if (param.Children == null)
            {
                param.Children = new TORLAFEN.API.Strategies.ServerStrategyParamList(new TORLAFEN.API.Strategies.ServerStrategyParam[0]);
            }

            foreach (var childInfo in children)
            {
                var child = new TORLAFEN.API.Strategies.ServerStrategyParam(
                    childInfo.Type,
                    childInfo.Name,
                    childInfo.DefaultValue);

                // Passing param as owner links the child to its parent inside the value tree.
                param.Children.SetParam(child, param);

                CreateChildParams(child, childInfo.Children);
            }
        }

        /// <summary>
        /// Validar que '<paramref name="param"/>' cumple con este parámetro.
        /// </summary>
        /// <exception cref="ArgumentException">'<paramref name="param"/>' no cumple con este parámetro.</exception>
        public void ValidateParam(TORLAFEN.API.Strategies.ServerStrategyParam param)
        {
            ValidateParam(this, param);
        }

        /// <summary>
        /// Checks recursively against the description. A missing parameter is accepted only if it
        /// is optional. Names are compared after NormalizeName, and types must match exactly. The
        /// first mismatch throws ArgumentException carrying the parameter's FullName.
        /// </summary>
        internal static void ValidateParam(ServerStrategyParam info, TORLAFEN.API.Strategies.ServerStrategyParam param)
        {
            if (param == null)
            {
                if (!info.Optional)
                {
                    throw new ArgumentException(string.Format("Param '{0}' is missing.", info.FullName));
                }

                return;
            }

            // Names that differ only in the way NormalizeName reduces them are accepted here, and
            // the canonical spelling is written back below.
            if (TORLAFEN.API.Strategies.ServerStrategyParam.NormalizeName(param.Name) != TORLAFEN.API.Strategies.ServerStrategyParam.NormalizeName(info.Name))
            {
                throw new ArgumentException(string.Format("Invalid param name '{0}'", param.FullName));
            }

            if (param.Type != info.Type)
            {
                throw new ArgumentException(string.Format("Invalid param type '{0}' of param '{1}'", param.Type, param.FullName));
            }

            // ajustar el nombre correcto del parámetro
            param.Name = info.Name;

            // Every described child is validated, optional ones included. A child that is absent
            // from param.Children arrives as null and is accepted only if it is optional.
            foreach (var child in Tools.NotNull<ServerStrategyParam>(info.Children))
            {
                // The lookup goes through param.Children by the described name.
                ValidateParam(child, param.Children != null ? param.Children[child.Name] : null);
            }
        }

        #endregion
    }

    #endregion

    #region ServerStrategyParamList

    /// <summary>Colección de información sobre parámetros de estrategia.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServerStrategyParamList : MarshalByRefObject, IEnumerable<ServerStrategyParam>
    {
        #region Fields

        /// <summary>
        /// Keyed by normalized name. A duplicate name in the source data overwrites the earlier
        /// entry, so the last one wins.
        /// </summary>
        private readonly Dictionary<string, ServerStrategyParam> _list = new Dictionary<string, ServerStrategyParam>();

        #endregion

        #region Properties

        /// <summary>
        /// Enumerar parámetros de valor (Type != Container).
        /// </summary>
        public IEnumerable<ServerStrategyParam> ValueParams
        {
            // Flattens the tree depth-first and yields only leaves. Containers are descended into
            // and never yielded themselves.
            get
            {
                foreach (var param in this)
                {
                    if (param.Type != ServerStrategyParamType.Container)
                    {
                        yield return param;
                    }
                    else
                    {
                        // Assumes a Container always has Children. A container described without
                        // children would throw here.
                        foreach (var valParam in param.Children.ValueParams)
                        {
                            yield return valParam;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Buscar un parámetro de valor (Type != Container) anidado a partir de la ruta del mismo.
        /// </summary>
        /// <param name="fullName">Ruta del parámetro. Separador: '.'</param>
        public ServerStrategyParam ValueParam(string fullName)
        {
            // Null and empty are both rejected with ArgumentNullException.
            if (string.IsNullOrEmpty(fullName))
            {
                throw new ArgumentNullException("fullName");
            }

            var list = this;
            ServerStrategyParam param = null;

            // Each segment is looked up in the current level. For "A.B", A is found at top level
            // and B among A's children. Any missing segment returns null and does not throw.
            foreach (var paramName in fullName.Split('.'))
            {
                // The previous segment was a leaf without children, but the path still continues,
                // so the path cannot be resolved.
                if (list == null)
                {
                    return null;
                }

                param = list[paramName];

                if (param == null)
                {
                    return null;
                }

                list = param.Children;
            }

            return param;
        }

        /// <summary>
        /// Obtener parámetro por nombre.
        /// </summary>
        /// <param name="paramName">Nombre del parámetro (sin padre).</param>
        public ServerStrategyParam this[string paramName]
        {
            get
            {
                ServerStrategyParam param;

                // Lookups normalize the key the same way insertion does, so callers may pass any
                // spelling that NormalizeName accepts. An unknown name returns null.
                return _list.TryGetValue(TORLAFEN.API.Strategies.ServerStrategyParam.NormalizeName(paramName), out param) ? param : null;
            }
        }

        /// <summary>
        /// Cantidad de parámetros.
        /// </summary>
        public int Count { get { return _list.Count; } }

        #endregion

        #region Constructors

        internal ServerStrategyParamList(IEnumerable<ServerStrategyParamInfo> data, ServerStrategyParam parent)
        {
            foreach (var item in Tools.NotNull<ServerStrategyParamInfo>(data))
            {
                var param = new ServerStrategyParam(item);
                param.Parent = parent;

                _list[TORLAFEN.API.Strategies.ServerStrategyParam.NormalizeName(param.Name)] = param;
            }
        }

        #endregion

        #region IEnumerable<ServerStrategyParam> members

        /// <summary>Returns an enumerator that iterates through a collection.</summary>
        public IEnumerator<ServerStrategyParam> GetEnumerator()
        {
            // The enumeration follows the dictionary's values and is not guaranteed to match the
            // server's declaration order.
            return _list.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }

    #endregion

    #region ServerStrategy

    /// <summary>Información sobre una estrategia (.NET).</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServerStrategy : MarshalByRefObject
    {
        #region Properties

        /// <summary>Tipo de la estrategia.</summary>
        public string Type { get; private set; }

        /// <summary>Descripción de la estrategia.</summary>
        public string Description { get; private set; }

        /// <summary>Lista de parámetros de la estrategia.</summary>
        public ServerStrategyParamList Params { get; private set; }

        #endregion

        #region Constructors

        internal ServerStrategy(ServerStrategyInfo data)
        {
            Type = data.Type;
            Description = data.Description;
            // Top-level parameters have a null Parent, which makes their FullName equal to their
            // Name.
            Params = new ServerStrategyParamList(data.Params, null);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Crear una lista de parámetros para una estrategia concreta de este tipo.
        /// </summary>
        public TORLAFEN.API.Strategies.ServerStrategyParamList CreateParamList()
        {
            // Builds a fresh value list holding one default parameter tree per top-level described
            // parameter. Top-level parameters get no parent owner.
            var info = new TORLAFEN.API.Strategies.ServerStrategyParamList(new TORLAFEN.API.Strategies.ServerStrategyParam[0]);

            foreach (var param in Params)
            {
                info.SetParam(param.CreateParam(), null);
            }

            return info;
        }

        /// <summary>
        /// Validar que el tipo de estrategia de la lista pasada por parámetro coincida con este tipo de estrategia.
        /// </summary>
        public void ValidateParamList(TORLAFEN.API.Strategies.ServerStrategyParamList list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            // Only described parameters are checked. Extra entries in list that have no
            // description are not rejected here.
            foreach (var param in Params)
            {
                param.ValidateParam(list[param.Name]);
            }
        }

        /// <summary>Textual representation of this object.</summary>
        public override string ToString()
        {
            var str = new System.Text.StringBuilder(string.Format("{0} {1}\n", Type, Description));

            foreach (var param in Params)
            {
                str.AppendLine(param.ToString());
            }

            return str.ToString();
        }

        #endregion
    }

    #endregion

    #region ServerStrategyList

    /// <summary>Colección de "ServerStrategyXXX".</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServerStrategyList : MarshalByRefObject, IEnumerable<ServerStrategy>
    {
        #region Private Fields

        private readonly Dictionary<string, ServerStrategy> _list = new Dictionary<string, ServerStrategy>();

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Obtener la información de una estrategia por su tipo.
        /// </summary>
        /// <param name="strategyType">Tipo de estrategia.</param>
        /// <returns>Información de la estrategia indicada.</returns>
        public ServerStrategy this[string strategyType]
        {
            get
            {
                ServerStrategy command;

                // Strategy types are looked up with the same name normalization as parameters. An
                // unknown type returns null.
                return _list.TryGetValue(TORLAFEN.API.Strategies.ServerStrategyParam.NormalizeName(strategyType), out command) ? command : null;
            }
        }

        /// <summary>
        /// Obtener cantidad de elementos en la colección.
        /// </summary>
        public int Count { get { return _list.Count; } }

        #endregion Public Properties

        #region Constructors

        internal ServerStrategyList(IEnumerable<ServerStrategyInfo> data)
        {
            foreach (var item in Tools.NotNull<ServerStrategyInfo>(data))
            {
                // Types that normalize to the same key overwrite one another, and the last one
                // wins.
                _list[TORLAFEN.API.Strategies.ServerStrategyParam.NormalizeName(item.Type)] = new ServerStrategy(item);
            }
        }

        #endregion

        #region IEnumerable<ServerStrategy> members

        /// <summary>Returns an enumerator that iterates through a collection.</summary>
        /// <returns>An IEnumerator object that can be used to iterate through the collection.</returns>
        public IEnumerator<ServerStrategy> GetEnumerator()
        {
            return _list.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }

    #endregion
}
