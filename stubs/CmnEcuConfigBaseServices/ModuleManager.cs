// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices): the registry of loaded modules that resolves reference paths.
using System;
using System.Collections.Generic;

namespace torneTec.CmnEcuConfigBaseServices
{
    /// <summary>
    /// Knows the modules loaded together and resolves AUTOSAR paths ("/EcuConfig/Os/SystemTimer") to the
    /// very module or container objects they name.
    /// </summary>
    public class ModuleManager
    {
        private readonly List<Module> modules = new List<Module>();

        public ModuleManager()
        {
        }

        /// <summary>
        /// The registered modules in registration order.
        /// </summary>
        public IEnumerable<Module> GetAllModules()
        {
            return modules.ToArray();
        }

        /// <summary>
        /// Registers a module; registering the same object again changes nothing.
        /// </summary>
        public void AddModule(Module module)
        {
            if (module == null)
            {
                throw new ArgumentNullException("module");
            }

            if (!modules.Contains(module))
            {
                modules.Add(module);
            }
        }

        /// <summary>
        /// The module or container the AUTOSAR path names, searching the modules from the most recently
        /// registered one; null when nothing matches.
        /// </summary>
        public object GetReferenceTarget(string reference)
        {
            if (string.IsNullOrWhiteSpace(reference))
            {
                return null;
            }

            string path = reference.Trim();
            for (int index = modules.Count - 1; index >= 0; index--)
            {
                object target = FindInModule(modules[index], path);
                if (target != null)
                {
                    return target;
                }
            }

            return null;
        }

        private static object FindInModule(Module module, string path)
        {
            string modulePath = module.ARPath;
            if (string.Equals(path, modulePath, StringComparison.Ordinal))
            {
                return module;
            }

            string prefix = modulePath + ElementContent.PathSeparator;
            if (!path.StartsWith(prefix, StringComparison.Ordinal))
            {
                return null;
            }

            ElementContent current = module.Content;
            foreach (string shortName in path.Substring(prefix.Length).Split(ElementContent.PathSeparator))
            {
                ModuleContainer child = current.FindChild(shortName);
                if (child == null)
                {
                    return null;
                }

                current = child.Content;
            }

            return current.Owner;
        }
    }
}
