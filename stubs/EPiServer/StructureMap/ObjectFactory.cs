// Stand-in for the host platform: the static container access the project uses, handing on to a StructureMap Container.
using System;

namespace StructureMap
{
    public static class ObjectFactory
    {
        private static IContainer _container = new Container();

        /// <summary>Replaces the container with one set up by the configuration.</summary>
        public static void Initialize(Action<ConfigurationExpression> configure)
        {
            _container = new Container(configure);
        }

        public static T GetInstance<T>()
        {
            return _container.GetInstance<T>();
        }
    }
}
