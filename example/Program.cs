// Example host: does the host program's part for the build data importer component. It starts the
// component through the host stand-in, takes its IBuildDataImporter port, prints every message,
// imports the inputs given on the command line and prints the result.
using System;
using System.Collections;
using torneTec.Veos.Common.Components;
using torneTec.Veos.Common.Components.BuildDataImporter;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Host;

namespace torneTec.Veos.Example
{
    public static class Program
    {
        /// <summary>
        /// Usage: example &lt;working directory&gt; &lt;input&gt;... where an input is a file
        /// (.arxml, .epc, .smi, .ctlg, .ctlgz) or "--vpu &lt;TSM name&gt;".
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: example <working directory> [<file> | --vpu <TSM name>]...");
                return 2;
            }

            OffSimMessageForwarder.Submitted += (message, text) => Console.WriteLine("message: " + text);

            var component = new BuildDataImporterComponent();
            component.Start();
            var importer = component.GetPort<IBuildDataImporter>();

            try
            {
                IImportOrder order = importer.CreateImportOrder(args[0]);
                for (int i = 1; i < args.Length; i++)
                {
                    if (args[i] == "--vpu" && i + 1 < args.Length)
                    {
                        order.ImportVpuConfiguration(new VpuConfiguration(args[++i]));
                    }
                    else
                    {
                        order.AddNewImportStep(args[i]);
                    }
                }

                PrintResult(order.PerformImport());
                return 0;
            }
            catch (BuildDataImporterException exception)
            {
                Console.Error.WriteLine("error: " + exception.Message);
                return 1;
            }
        }

        private static void PrintResult(IBuildImportResult result)
        {
            Console.WriteLine("name: " + result.Name);
            Console.WriteLine("data source: " + result.DataSource);
            Console.WriteLine("author: " + result.Author);
            Console.WriteLine("creator: " + result.Creator);
            ITargetPlatform platform = result.DesiredTargetPlatform;
            Console.WriteLine("target platform: TSM " + platform.PlatformTsmName + ", controller " + platform.ControllerName
                + ", compiler " + platform.Compiler + " " + platform.Version);
            PrintFiles("application files", result.ApplicationFiles);
            PrintFiles("application frame files", result.ApplicationFrameFiles);
            PrintFiles("frame files", result.FrameFiles);
            PrintFiles("variable descriptions", result.VariableDescriptions);
            PrintFiles("custom files", result.CustomFiles);
            PrintFiles("module configurations", result.ModuleConfigurations);
        }

        private static void PrintFiles(string title, IEnumerable files)
        {
            Console.WriteLine(title + ":");
            foreach (object file in files)
            {
                Console.WriteLine("  " + file);
            }
        }
    }
}
