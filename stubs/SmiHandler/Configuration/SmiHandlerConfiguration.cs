// Stand-in for the outside library SmiHandler (torneTec.Veos.Common.Libraries.SmiHandler.Configuration): plain implementations of the configuration interfaces.

using System.Collections.Generic;

namespace torneTec.Veos.Common.Libraries.SmiHandler.Configuration
{
    /// <summary>
    ///     Plain implementation of <see cref="ISmiHandlerConfiguration" />.
    /// </summary>
    internal sealed class SmiHandlerConfiguration : ISmiHandlerConfiguration
    {
        public SmiHandlerConfiguration(
            string pathToApplicationFrameFile,
            DaqType daqType,
            IList<ISmiHandlerVpuPort> vpuPorts,
            IList<ISmiHandlerTask> tasks)
        {
            PathToApplicationFrameFile = pathToApplicationFrameFile;
            DaqType = daqType;
            VpuPorts = new List<ISmiHandlerVpuPort>(vpuPorts).AsReadOnly();
            Tasks = new List<ISmiHandlerTask>(tasks).AsReadOnly();
        }

        public string PathToApplicationFrameFile { get; }

        public DaqType DaqType { get; }

        public IEnumerable<ISmiHandlerVpuPort> VpuPorts { get; }

        public IEnumerable<ISmiHandlerTask> Tasks { get; }
    }

    /// <summary>
    ///     Plain implementation of <see cref="ISmiHandlerTask" />.
    /// </summary>
    internal sealed class SmiHandlerTask : ISmiHandlerTask
    {
        public SmiHandlerTask(string name, double sampleTime, bool automaticStart)
        {
            Name = name;
            SampleTime = sampleTime;
            AutomaticStart = automaticStart;
        }

        public string Name { get; }

        public double SampleTime { get; }

        public bool AutomaticStart { get; }
    }

    /// <summary>
    ///     Plain implementation of <see cref="ISmiHandlerVpuPort" />.
    /// </summary>
    internal sealed class SmiHandlerVpuPort : ISmiHandlerVpuPort
    {
        public SmiHandlerVpuPort(string name, VpuPortDirection direction, double[] initValues)
        {
            Name = name;
            Direction = direction;
            InitValues = initValues;
        }

        public string Name { get; }

        public VpuPortDirection Direction { get; }

        public double[] InitValues { get; }
    }
}
