using System;
using System.ComponentModel;

namespace dorvaVo.Core.GUI.Common
{
    /// <summary>
    /// A site with a container of its own, for a form that has none.
    /// </summary>
    public class Site : ISite
    {
        public IComponent Component { get; set; }
        public IContainer Container { get; } = new Container();
        public bool DesignMode => false;
        public string Name { get; set; }

        public object GetService(Type serviceType)
        {
            return null;
        }
    }
}
