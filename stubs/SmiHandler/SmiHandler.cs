// Stand-in for the outside library SmiHandler (torneTec.Veos.Common.Libraries.SmiHandler): writes the application frame file of a parsed model and returns its configuration.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using torneTec.Veos.Common.Libraries.SmiHandler.Configuration;
using torneTec.Veos.Common.Libraries.SmiReader;

namespace torneTec.Veos.Common.Libraries.SmiHandler
{
    /// <summary>
    ///     Turns the model information of a <c>.smi</c> file into a configuration and writes the
    ///     model's application frame file <c>&lt;Model&gt;_frame.c</c>.
    /// </summary>
    public class SmiHandler
    {
        private const string FrameFileSuffix = "_frame.c";

        /// <summary>
        ///     Initializes a new instance of the <see cref="SmiHandler" /> class.
        /// </summary>
        public SmiHandler()
        {
        }

        /// <summary>
        ///     Writes the application frame file into <paramref name="workingDirectory" /> (overwriting it)
        ///     and returns the configuration of the model.
        /// </summary>
        /// <param name="parseInfo">The model information read by the SMI parser.</param>
        /// <param name="workingDirectory">The folder that receives the frame file; created when missing.</param>
        /// <returns>The configuration, or <c>null</c> when the model has no task.</returns>
        /// <exception cref="ArgumentNullException">An argument is <c>null</c>.</exception>
        /// <exception cref="ArgumentException">The working directory is empty.</exception>
        public ISmiHandlerConfiguration GetConfiguration(SmiParseInfo parseInfo, string workingDirectory)
        {
            if (parseInfo == null)
            {
                throw new ArgumentNullException(nameof(parseInfo));
            }

            if (workingDirectory == null)
            {
                throw new ArgumentNullException(nameof(workingDirectory));
            }

            if (string.IsNullOrWhiteSpace(workingDirectory))
            {
                throw new ArgumentException("The working directory is empty.", nameof(workingDirectory));
            }

            if (!parseInfo.Tasks.Any())
            {
                return null;
            }

            var ports = parseInfo.Ports
                .Select(port => (ISmiHandlerVpuPort)new SmiHandlerVpuPort(
                    port.Name,
                    port.Direction,
                    port.InitValues.Length > 0 ? (double[])port.InitValues.Clone() : new[] { 0.0 }))
                .ToList();
            var tasks = parseInfo.Tasks
                .Select(task => (ISmiHandlerTask)new SmiHandlerTask(task.Name, task.SampleTime, task.AutoStart))
                .ToList();

            Directory.CreateDirectory(workingDirectory);
            var framePath = Path.GetFullPath(Path.Combine(workingDirectory, parseInfo.ModelName + FrameFileSuffix));
            File.WriteAllText(framePath, CreateFrameFile(parseInfo, ports, tasks), new UTF8Encoding(false));

            return new SmiHandlerConfiguration(framePath, parseInfo.DaqType, ports, tasks);
        }

        /// <summary>
        ///     Creates the C text of the application frame file.
        /// </summary>
        private static string CreateFrameFile(SmiParseInfo parseInfo, IList<ISmiHandlerVpuPort> ports, IList<ISmiHandlerTask> tasks)
        {
            var model = parseInfo.ModelName;
            var text = new StringBuilder();

            text.AppendLine("/*");
            text.AppendLine(" * " + model + FrameFileSuffix);
            text.AppendLine(" * Application frame of the model '" + model + "', generated from its model information (.smi).");
            if (!string.IsNullOrWhiteSpace(parseInfo.ModelDescription))
            {
                text.AppendLine(" * Model description: " + parseInfo.ModelDescription);
            }

            text.AppendLine(" * Generated file; changes are lost when it is generated again.");
            text.AppendLine(" */");
            text.AppendLine();

            text.AppendLine("/* Port directions of the port table. */");
            text.AppendLine("#define " + model + "_PORT_INPUT 0");
            text.AppendLine("#define " + model + "_PORT_OUTPUT 1");
            text.AppendLine("#define " + model + "_PORT_INPUT_OUTPUT 2");
            text.AppendLine();
            text.AppendLine("/* One port: name, direction, number of values and initial values. */");
            text.AppendLine("typedef struct");
            text.AppendLine("{");
            text.AppendLine("    const char *name;");
            text.AppendLine("    int direction;");
            text.AppendLine("    unsigned int valueCount;");
            text.AppendLine("    const double *initValues;");
            text.AppendLine("} " + model + "_PortEntry;");
            text.AppendLine();

            for (var index = 0; index < ports.Count; index++)
            {
                var values = string.Join(", ", ports[index].InitValues.Select(FormatDouble));
                text.AppendLine("static const double " + model + "_Port" + index + "_InitValues[] = { " + values + " };");
            }

            if (ports.Count > 0)
            {
                text.AppendLine();
            }

            text.AppendLine("/* The port table, ended by an empty entry. */");
            text.AppendLine("const " + model + "_PortEntry " + model + "_PortTable[] =");
            text.AppendLine("{");
            for (var index = 0; index < ports.Count; index++)
            {
                var port = ports[index];
                text.AppendLine(string.Format(
                    CultureInfo.InvariantCulture,
                    "    {{ \"{0}\", {1}_PORT_{2}, {3}u, {1}_Port{4}_InitValues }},",
                    port.Name,
                    model,
                    DirectionName(port.Direction),
                    port.InitValues.Length,
                    index));
            }

            text.AppendLine("    { 0, 0, 0u, 0 }");
            text.AppendLine("};");
            text.AppendLine();
            text.AppendLine("const unsigned int " + model + "_PortCount = " + ports.Count.ToString(CultureInfo.InvariantCulture) + "u;");

            foreach (var task in tasks)
            {
                text.AppendLine();
                text.AppendLine(string.Format(
                    CultureInfo.InvariantCulture,
                    "/* Task '{0}': sample time {1} s, automatic start {2}. */",
                    task.Name,
                    task.SampleTime.ToString("R", CultureInfo.InvariantCulture),
                    task.AutomaticStart ? "on" : "off"));
                text.AppendLine("extern void " + task.Name + "(void);");
                text.AppendLine();
                text.AppendLine("void " + model + "_" + task.Name + "_frame(void)");
                text.AppendLine("{");
                text.AppendLine("    " + task.Name + "();");
                text.AppendLine("}");
            }

            return text.ToString();
        }

        private static string DirectionName(VpuPortDirection direction)
        {
            switch (direction)
            {
                case VpuPortDirection.Output:
                    return "OUTPUT";
                case VpuPortDirection.InputOutput:
                    return "INPUT_OUTPUT";
                default:
                    return "INPUT";
            }
        }

        /// <summary>
        ///     Formats a value as a C double literal (invariant, always with a point or an exponent).
        /// </summary>
        private static string FormatDouble(double value)
        {
            if (!double.IsFinite(value))
            {
                return "0.0";
            }

            var text = value.ToString("R", CultureInfo.InvariantCulture);
            return text.IndexOfAny(new[] { '.', 'E', 'e' }) < 0 ? text + ".0" : text;
        }
    }
}
