// Stand-in for TinyIoC (not served here): a container that really registers and resolves, as MainActivity.SetIoc calls it.
// Unregistered concrete classes are constructed, their constructors' arguments resolved from the container.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TinyIoC
{
    public class TinyIoCResolutionException : Exception
    {
        public TinyIoCResolutionException(Type type, Exception inner = null)
            : base("Unable to resolve type: " + type.FullName, inner) { }
    }

    /// <summary>Named arguments handed to a factory registration; the callers pass none.</summary>
    public sealed class NamedParameterOverloads : Dictionary<string, object>
    {
        public static NamedParameterOverloads Default => new NamedParameterOverloads();
    }

    public sealed class TinyIoCContainer
    {
        private readonly Dictionary<Type, Func<object>> _registrations = new Dictionary<Type, Func<object>>();
        private readonly object _lock = new object();

        public static TinyIoCContainer Current { get; } = new TinyIoCContainer();

        /// <summary>Registers one instance, handed out on every resolve.</summary>
        public void Register<RegisterType>(RegisterType instance) where RegisterType : class
        {
            lock (_lock) _registrations[typeof(RegisterType)] = () => instance;
        }

        /// <summary>Registers a concrete class as a singleton, built on its first resolve.</summary>
        public void Register<RegisterType>() where RegisterType : class
        {
            var type = typeof(RegisterType);
            var instance = new Lazy<object>(() => Construct(type));
            lock (_lock) _registrations[type] = () => instance.Value;
        }

        /// <summary>Registers a factory, called on every resolve.</summary>
        public void Register<RegisterType>(Func<TinyIoCContainer, NamedParameterOverloads, RegisterType> factory) where RegisterType : class
        {
            lock (_lock) _registrations[typeof(RegisterType)] = () => factory(this, NamedParameterOverloads.Default);
        }

        public ResolveType Resolve<ResolveType>() where ResolveType : class
        {
            return (ResolveType)Resolve(typeof(ResolveType));
        }

        public object Resolve(Type type)
        {
            Func<object> registration;
            lock (_lock) _registrations.TryGetValue(type, out registration);
            if (registration != null)
                return registration();

            if (type.IsInterface || type.IsAbstract)
                throw new TinyIoCResolutionException(type);

            return Construct(type);
        }

        private bool CanResolve(Type type)
        {
            lock (_lock)
            {
                if (_registrations.ContainsKey(type))
                    return true;
            }
            return type.IsClass && !type.IsAbstract && type != typeof(string);
        }

        /// <summary>Uses the public constructor with the most parameters that can all be resolved.</summary>
        private object Construct(Type type)
        {
            var constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length);

            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                if (!parameters.All(p => CanResolve(p.ParameterType)))
                    continue;

                try
                {
                    var arguments = parameters.Select(p => Resolve(p.ParameterType)).ToArray();
                    return constructor.Invoke(arguments);
                }
                catch (TargetInvocationException ex)
                {
                    throw new TinyIoCResolutionException(type, ex.InnerException);
                }
                catch (TinyIoCResolutionException)
                {
                    // Another constructor may do with what the container holds.
                }
            }

            throw new TinyIoCResolutionException(type);
        }
    }
}
