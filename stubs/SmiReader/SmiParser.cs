// Stand-in for the outside library SmiReader (torneTec.Veos.Common.Libraries.SmiReader): reads a .smi model information file and reports its problems.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using torneTec.Veos.Common.Libraries.SmiHandler.Configuration;

namespace torneTec.Veos.Common.Libraries.SmiReader
{
    /// <summary>
    ///     Reads <c>.smi</c> files (XML, root <c>Smi</c>, no namespace). Problems of the last
    ///     <see cref="ParseSmiFile" /> call are listed in <see cref="ErrorMessages" /> (invalid attribute
    ///     values) and <see cref="WarningMessages" /> (unknown elements).
    /// </summary>
    public class SmiParser
    {
        private const string RootElementName = "Smi";

        private readonly List<string> errorMessages = new List<string>();
        private readonly List<string> warningMessages = new List<string>();

        private string currentFile;
        private string currentDirectory;
        private SmiParseInfo currentInfo;

        /// <summary>
        ///     Initializes a new instance of the <see cref="SmiParser" /> class.
        /// </summary>
        public SmiParser()
        {
        }

        /// <summary>Gets the error messages of the last parse.</summary>
        public IEnumerable<string> ErrorMessages
        {
            get { return errorMessages.AsReadOnly(); }
        }

        /// <summary>Gets the warning messages of the last parse.</summary>
        public IEnumerable<string> WarningMessages
        {
            get { return warningMessages.AsReadOnly(); }
        }

        /// <summary>
        ///     Parses a <c>.smi</c> file.
        /// </summary>
        /// <param name="fileName">The path of the file.</param>
        /// <returns>The model information, or <c>null</c> when the file has another root than <c>Smi</c>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="fileName" /> is <c>null</c>.</exception>
        /// <exception cref="IOException">The file cannot be read.</exception>
        /// <exception cref="XmlException">The file is not well-formed XML.</exception>
        public SmiParseInfo ParseSmiFile(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            errorMessages.Clear();
            warningMessages.Clear();
            currentFile = fileName;

            var root = XDocument.Load(fileName, LoadOptions.SetLineInfo).Root;
            if (root.Name != XName.Get(RootElementName))
            {
                return null;
            }

            currentDirectory = Path.GetDirectoryName(Path.GetFullPath(fileName));
            currentInfo = new SmiParseInfo();

            foreach (var element in root.Elements())
            {
                ReadElement(element);
            }

            var result = currentInfo;
            currentInfo = null;
            return result;
        }

        private void ReadElement(XElement element)
        {
            switch (element.Name.ToString())
            {
                case "Model":
                    currentInfo.ModelName = Text(element, "Name");
                    currentInfo.ModelAuthor = Text(element, "Author");
                    currentInfo.ModelDescription = Text(element, "Description");
                    break;
                case "Compiler":
                    currentInfo.CompilerName = Text(element, "Name");
                    currentInfo.CompilerVersion = Text(element, "Version");
                    break;
                case "VariableDescription":
                    currentInfo.VariableDescription = Text(element, "File");
                    break;
                case "Options":
                    ReadOptions(element);
                    break;
                case "HeaderFile":
                    AddText(element, currentInfo.HeaderFileList);
                    break;
                case "SourceFile":
                    AddText(element, currentInfo.SourceFileList);
                    break;
                case "Library":
                    AddText(element, currentInfo.LibraryList);
                    break;
                case "IncludeDirectory":
                    AddText(element, currentInfo.IncludeDirectoryList);
                    break;
                case "InitializeFunction":
                    AddText(element, currentInfo.InitializeFunctionList);
                    break;
                case "StartFunction":
                    AddText(element, currentInfo.StartFunctionList);
                    break;
                case "TerminateFunction":
                    AddText(element, currentInfo.TerminateFunctionList);
                    break;
                case "Port":
                    ReadPort(element);
                    break;
                case "Task":
                    ReadTask(element);
                    break;
                default:
                    AddWarning("The SMI file '{0}' contains the unknown element '{1}' (line {2}); it is ignored.", currentFile, element.Name, Line(element));
                    break;
            }
        }

        private void ReadOptions(XElement element)
        {
            currentInfo.EnableAsm = ReadBool(element, "Asm", false);
            currentInfo.EnableMd = ReadBool(element, "Md", false);
            currentInfo.EnableRtt = ReadBool(element, "Rtt", false);
            currentInfo.DaqType = ReadEnum(element, "Daq", DaqType.None);
            currentInfo.XcpPort1 = ReadUShort(element, "XcpPort1");
            currentInfo.XcpPort2 = ReadUShort(element, "XcpPort2");
        }

        private void ReadPort(XElement element)
        {
            currentInfo.PortList.Add(new SmiPortInfo
            {
                Name = Text(element, "Name"),
                Description = Text(element, "Description") ?? string.Empty,
                Direction = ReadEnum(element, "Direction", VpuPortDirection.Input),
                InitValues = ReadInitValues(element)
            });
        }

        private void ReadTask(XElement element)
        {
            var sampleTime = 0.0;
            var sampleTimeText = Text(element, "SampleTime");
            if (sampleTimeText != null && (!TryParseDouble(sampleTimeText, out sampleTime) || sampleTime <= 0.0))
            {
                ReportInvalidValue(element, "SampleTime", sampleTimeText, "a positive number of seconds", "0");
                sampleTime = 0.0;
            }

            currentInfo.TaskList.Add(new SmiTaskInfo
            {
                Name = Text(element, "Name"),
                SampleTime = sampleTime,
                AutoStart = ReadBool(element, "AutoStart", true)
            });
        }

        private double[] ReadInitValues(XElement element)
        {
            var text = Text(element, "InitValues");
            if (string.IsNullOrWhiteSpace(text))
            {
                return new double[0];
            }

            var items = text.Split(',');
            var values = new double[items.Length];
            for (var index = 0; index < items.Length; index++)
            {
                if (!TryParseDouble(items[index], out values[index]))
                {
                    ReportInvalidValue(element, "InitValues", items[index].Trim(), "a number", "0");
                    values[index] = 0.0;
                }
            }

            return values;
        }

        private bool ReadBool(XElement element, string attributeName, bool defaultValue)
        {
            var text = Text(element, attributeName);
            if (text == null)
            {
                return defaultValue;
            }

            bool value;
            if (bool.TryParse(text, out value))
            {
                return value;
            }

            ReportInvalidValue(element, attributeName, text, "true or false", defaultValue ? "true" : "false");
            return defaultValue;
        }

        private ushort ReadUShort(XElement element, string attributeName)
        {
            var text = Text(element, attributeName);
            if (text == null)
            {
                return 0;
            }

            ushort value;
            if (ushort.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }

            ReportInvalidValue(element, attributeName, text, "a number from 0 to 65535", "0");
            return 0;
        }

        private T ReadEnum<T>(XElement element, string attributeName, T defaultValue)
            where T : struct, Enum
        {
            var text = Text(element, attributeName);
            if (text == null)
            {
                return defaultValue;
            }

            var name = Enum.GetNames<T>().FirstOrDefault(item => string.Equals(item, text.Trim(), StringComparison.OrdinalIgnoreCase));
            if (name != null)
            {
                return Enum.Parse<T>(name);
            }

            ReportInvalidValue(element, attributeName, text, string.Join(", ", Enum.GetNames<T>()), defaultValue.ToString());
            return defaultValue;
        }

        private void AddText(XElement element, List<string> target)
        {
            var text = element.Value.Trim();
            if (element.Name == "IncludeDirectory" && !Path.IsPathRooted(text))
            {
                text = Path.GetFullPath(Path.Combine(currentDirectory, text));
            }

            target.Add(text);
        }

        private void ReportInvalidValue(XElement element, string attributeName, string text, string expected, string defaultText)
        {
            AddError(
                "The attribute '{3}' of the element '{1}' in the SMI file '{0}' (line {2}) has the invalid value '{4}' (expected {5}); {6} is used.",
                currentFile,
                element.Name,
                Line(element),
                attributeName,
                text,
                expected,
                defaultText);
        }

        private static bool TryParseDouble(string text, out double value)
        {
            return double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) && double.IsFinite(value);
        }

        private static string Text(XElement element, string attributeName)
        {
            var attribute = element.Attribute(attributeName);
            return attribute == null ? null : attribute.Value.Trim();
        }

        private static int Line(XElement element)
        {
            return ((IXmlLineInfo)element).LineNumber;
        }

        private void AddError(string format, params object[] arguments)
        {
            errorMessages.Add(string.Format(CultureInfo.InvariantCulture, format, arguments));
        }

        private void AddWarning(string format, params object[] arguments)
        {
            warningMessages.Add(string.Format(CultureInfo.InvariantCulture, format, arguments));
        }
    }
}
