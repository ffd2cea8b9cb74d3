// Stand-in for the outside library SmiReader (torneTec.Veos.Common.Libraries.SmiReader): the data read from a .smi file.

using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.SmiHandler.Configuration;

namespace torneTec.Veos.Common.Libraries.SmiReader
{
    /// <summary>
    ///     The model information read from a <c>.smi</c> file by <see cref="SmiParser" />.
    /// </summary>
    public class SmiParseInfo
    {
        /// <summary>
        ///     Initializes a new, empty instance.
        /// </summary>
        public SmiParseInfo()
        {
        }

        /// <summary>Gets the model name (<c>Model/@Name</c>).</summary>
        public string ModelName { get; internal set; }

        /// <summary>Gets the model author (<c>Model/@Author</c>).</summary>
        public string ModelAuthor { get; internal set; }

        /// <summary>Gets the model description (<c>Model/@Description</c>).</summary>
        public string ModelDescription { get; internal set; }

        /// <summary>Gets the compiler name (<c>Compiler/@Name</c>).</summary>
        public string CompilerName { get; internal set; }

        /// <summary>Gets the compiler version (<c>Compiler/@Version</c>).</summary>
        public string CompilerVersion { get; internal set; }

        /// <summary>Gets the variable description file as written (<c>VariableDescription/@File</c>).</summary>
        public string VariableDescription { get; internal set; }

        /// <summary>Gets the header files as written.</summary>
        public IEnumerable<string> HeaderFiles
        {
            get { return HeaderFileList.AsReadOnly(); }
        }

        /// <summary>Gets the source files as written.</summary>
        public IEnumerable<string> SourceFiles
        {
            get { return SourceFileList.AsReadOnly(); }
        }

        /// <summary>Gets the libraries as written.</summary>
        public IEnumerable<string> Libraries
        {
            get { return LibraryList.AsReadOnly(); }
        }

        /// <summary>Gets the include directories; relative ones resolved against the <c>.smi</c> file's folder.</summary>
        public IEnumerable<string> IncludeDirectories
        {
            get { return IncludeDirectoryList.AsReadOnly(); }
        }

        /// <summary>Gets the functions called before initialization.</summary>
        public IEnumerable<string> InitializeFunctions
        {
            get { return InitializeFunctionList.AsReadOnly(); }
        }

        /// <summary>Gets the functions called at start.</summary>
        public IEnumerable<string> StartFunctions
        {
            get { return StartFunctionList.AsReadOnly(); }
        }

        /// <summary>Gets the functions called at termination.</summary>
        public IEnumerable<string> TerminateFunctions
        {
            get { return TerminateFunctionList.AsReadOnly(); }
        }

        /// <summary>Gets the ports of the model.</summary>
        public IEnumerable<SmiPortInfo> Ports
        {
            get { return PortList.AsReadOnly(); }
        }

        /// <summary>Gets a value indicating whether ASM (ModelDesk) support is on (<c>Options/@Asm</c>).</summary>
        public bool EnableAsm { get; internal set; }

        /// <summary>Gets a value indicating whether memory diagnostics are on (<c>Options/@Md</c>).</summary>
        public bool EnableMd { get; internal set; }

        /// <summary>Gets a value indicating whether runtime tracing is on (<c>Options/@Rtt</c>).</summary>
        public bool EnableRtt { get; internal set; }

        /// <summary>Gets the first XCP port (<c>Options/@XcpPort1</c>).</summary>
        public ushort XcpPort1 { get; internal set; }

        /// <summary>Gets the second XCP port (<c>Options/@XcpPort2</c>).</summary>
        public ushort XcpPort2 { get; internal set; }

        /// <summary>Gets or sets the data acquisition service (<c>Options/@Daq</c>).</summary>
        internal DaqType DaqType { get; set; }

        /// <summary>Gets the tasks of the model.</summary>
        internal IEnumerable<SmiTaskInfo> Tasks
        {
            get { return TaskList.AsReadOnly(); }
        }

        internal List<string> HeaderFileList { get; } = new List<string>();

        internal List<string> SourceFileList { get; } = new List<string>();

        internal List<string> LibraryList { get; } = new List<string>();

        internal List<string> IncludeDirectoryList { get; } = new List<string>();

        internal List<string> InitializeFunctionList { get; } = new List<string>();

        internal List<string> StartFunctionList { get; } = new List<string>();

        internal List<string> TerminateFunctionList { get; } = new List<string>();

        internal List<SmiPortInfo> PortList { get; } = new List<SmiPortInfo>();

        internal List<SmiTaskInfo> TaskList { get; } = new List<SmiTaskInfo>();
    }
}
