/*
 * Starts the importer component for each test, collects messages from the static
 * OffSimMessageForwarder event, and gives each test its own temporary working directory; Dispose
 * unsubscribes and deletes the directory. Imports go through NewOrder and PerformImport. Results
 * are read back either from the exported PartConfiguration_3.1.4.vscan file or from the singleton
 * module configuration pool, which EmptyPool resets. Parallel test runs are disabled for the
 * assembly because the message event and the pool are shared static state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.Veos.Common.Components;
using torneTec.Veos.Common.Components.BuildDataImporter;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosTypes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BuildDataImporter.Tests
{
    /// <summary>
    /// Does the host's part for a test: starts the component, takes its port, collects every
    /// submitted message and owns a fresh working directory.
    /// </summary>
    internal sealed class TestHost : IDisposable
    {
        public TestHost()
        {
            // Subscribing before the component starts also catches messages submitted during
            // Start.
            OffSimMessageForwarder.Submitted += this.Collect;
            var component = new BuildDataImporterComponent();
            component.Start();
            this.Importer = component.GetPort<IBuildDataImporter>();
            // CreateTempSubdirectory makes a new directory with the prefix bdi for each host, so
            // exported files of different tests never mix.
            this.WorkingDirectory = Directory.CreateTempSubdirectory("bdi").FullName;
        }

        public IBuildDataImporter Importer { get; }

        public string WorkingDirectory { get; }

        public List<IOffSimMessage> Messages { get; } = new List<IOffSimMessage>();

        public static string Data(params string[] parts)
        {
            // Test data is looked up in a Data folder next to the test assembly, with the given
            // parts joined as path segments.
            return Path.Combine(new[] { AppContext.BaseDirectory, "Data" }.Concat(parts).ToArray());
        }

        /// <summary>
        /// Each input becomes one step, in the order given; AddNewImportStep can already throw for
        /// an unknown or missing input.
        /// </summary>
        public IImportOrder NewOrder(params object[] inputs)
        {
            IImportOrder order = this.Importer.CreateImportOrder(this.WorkingDirectory);
            foreach (object input in inputs)
            {
                order.AddNewImportStep(input);
            }

            return order;
        }

        public IBuildImportResult Import(params object[] inputs)
        {
            return this.NewOrder(inputs).PerformImport();
        }

        /// <summary>
        /// The import's failure text, after checking that a message of the given type was submitted.
        /// </summary>
        public string ImportFails<TMessage>(IImportOrder order)
        {
            var exception = Assert.Throws<BuildDataImporterException>(() => order.PerformImport());
            Assert.Contains(this.Messages, message => message is TMessage);
            return exception.Message;
        }

        /// <summary>
        /// Reads a module back from the exported module configuration file through the component's
        /// own loading code.
        /// </summary>
        public TModule Exported<TModule>(string definitionReference) where TModule : class, IModule
        {
            var document = new XmlDocument();
            // The exported file name is fixed, and every read back fails unless the import wrote
            // it.
            document.Load(Path.Combine(this.WorkingDirectory, "PartConfiguration_3.1.4.vscan"));
            // Creates an empty instance of the module and fills it from the document under the
            // given definition reference.
            var module = ModuleConfigurationTools.CreateNewModuleInstance<TModule>(definitionReference, new ModuleManager());
            ModuleConfigurationTools.ImportModule(module as Module, document, definitionReference);
            return module;
        }

        public bool Exports(string definitionReference)
        {
            // A plain text search for the reference between tags; it shows that the module was
            // written but says nothing about its content.
            return File.ReadAllText(Path.Combine(this.WorkingDirectory, "PartConfiguration_3.1.4.vscan"))
                .Contains(">" + definitionReference + "<");
        }

        public static IModuleConfigurationPool EmptyPool()
        {
            // Every caller gets the same singleton pool, and Reset empties it, so modules from
            // earlier tests are gone.
            IModuleConfigurationPool pool = ModuleConfigurationPool.Instance;
            pool.Reset();
            return pool;
        }

        /// <summary>
        /// An empty pool, then an Os written by the component's configurator with one autostart task
        /// per sample time.
        /// </summary>
        public static IModuleConfigurationPool PoolWithOs(params double[] sampleTimes)
        {
            IModuleConfigurationPool pool = EmptyPool();
            var os = new OperatingSystemModuleConfigurator(pool);
            // Initialization comes first. Each sample time then adds an autostart task, and the
            // tests expect these to be named Task0, Task1 and so on.
            // UpdateConfigurationPermanently stores the Os in the pool.
            os.InitializeOperatingSystemConfiguration();
            foreach (double sampleTime in sampleTimes)
            {
                os.AppendAutostartTask("Task", sampleTime);
            }

            os.UpdateConfigurationPermanently();
            return pool;
        }

        public static TModule Load<TModule>(IModuleConfigurationPool pool, string definitionReference) where TModule : class, IModule
        {
            // Reads the module the pool holds under the definition reference, using a new
            // ModuleManager for each call.
            return ModuleConfigurationTools.GetModuleConfiguration<TModule>(pool, definitionReference, new ModuleManager());
        }

        public void Dispose()
        {
            // Unsubscribing stops later tests from adding to this host's list, and the recursive
            // delete removes everything exported into the directory.
            OffSimMessageForwarder.Submitted -= this.Collect;
            Directory.Delete(this.WorkingDirectory, true);
        }

        /// <summary>
        /// The text argument is dropped; tests check message types and each message's own
        /// MessageText.
        /// </summary>
        private void Collect(IOffSimMessage message, string text)
        {
            this.Messages.Add(message);
        }
    }
}
