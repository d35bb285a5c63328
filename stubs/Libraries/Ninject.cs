// Stand-in for Ninject (not served here): a kernel that really binds and resolves, as CoreApiService and ApiClientModule call it.
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject.Modules;

namespace Ninject
{
    public class NinjectSettings
    {
        public bool LoadExtensions { get; set; } = true;
    }

    public interface IKernel
    {
        T Get<T>();
        object Get(Type type);
    }

    /// <summary>Holds the bindings of its modules; a binding maps a service type to an instance, a type or a factory.</summary>
    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, Binding> _bindings = new Dictionary<Type, Binding>();

        public StandardKernel(params INinjectModule[] modules) : this(new NinjectSettings(), modules) { }

        /// <summary>
        /// The settings are ignored here; in Ninject they change how the kernel behaves, such as
        /// whether extensions are loaded at start.
        /// </summary>
        public StandardKernel(NinjectSettings settings, params INinjectModule[] modules)
        {
            foreach (var module in modules)
            {
                module.OnLoad(this);
                // A later binding of the same service replaces an earlier one, whereas Ninject
                // keeps both and fails when a single instance of that service is asked for.
                foreach (var binding in module.Bindings)
                    _bindings[binding.Service] = binding;
            }
        }

        public T Get<T>() => (T)Get(typeof(T));

        public object Get(Type type)
        {
            if (_bindings.TryGetValue(type, out var binding))
                return binding.Resolve(this);
            if (!type.IsAbstract && !type.IsInterface)
                return Construct(type);
            // Ninject throws its own ActivationException in this case, not
            // InvalidOperationException.
            throw new InvalidOperationException("No binding for " + type.FullName);
        }

        internal object Construct(Type type)
        {
            var ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return ctor.Invoke(ctor.GetParameters().Select(p => Get(p.ParameterType)).ToArray());
        }
    }

    public class Binding
    {
        internal Type Service;
        internal Type Implementation;
        internal Func<IKernel, object> Factory;
        internal bool Singleton;
        private object _instance;

        internal object Resolve(StandardKernel kernel)
        {
            if (Singleton && _instance != null)
                return _instance;
            var value = Factory != null ? Factory(kernel) : kernel.Construct(Implementation ?? Service);
            if (Singleton)
                _instance = value;
            return value;
        }
    }

    public class BindingSyntax<T>
    {
        private readonly Binding _binding;
        internal BindingSyntax(Binding binding) { _binding = binding; }

        public BindingSyntax<T> To<TImplementation>() where TImplementation : T
        {
            _binding.Implementation = typeof(TImplementation);
            return this;
        }

        public BindingSyntax<T> ToConstant(T value)
        {
            _binding.Factory = k => value;
            return this;
        }

        public BindingSyntax<T> ToMethod(Func<IKernel, T> factory)
        {
            _binding.Factory = k => factory(k);
            return this;
        }

        public BindingSyntax<T> InSingletonScope()
        {
            _binding.Singleton = true;
            return this;
        }
    }
}

namespace Ninject.Modules
{
    public interface INinjectModule
    {
        IList<Binding> Bindings { get; }
        void OnLoad(IKernel kernel);
    }

    /// <summary>A module declares its bindings in Load.</summary>
    public abstract class NinjectModule : INinjectModule
    {
        public IList<Binding> Bindings { get; } = new List<Binding>();
        public IKernel Kernel { get; private set; }

        public abstract void Load();

        public void OnLoad(IKernel kernel)
        {
            Kernel = kernel;
            Load();
        }

        public BindingSyntax<T> Bind<T>()
        {
            var binding = new Binding { Service = typeof(T) };
            Bindings.Add(binding);
            return new BindingSyntax<T>(binding);
        }
    }
}
