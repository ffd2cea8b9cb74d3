// Stand-in for the outside library SmiReader (torneTec.Veos.Common.Libraries.SmiReader): a task read from a .smi file.

namespace torneTec.Veos.Common.Libraries.SmiReader
{
    /// <summary>
    ///     A task of the model (<c>Task</c> element of a <c>.smi</c> file).
    /// </summary>
    internal sealed class SmiTaskInfo
    {
        /// <summary>Gets or sets the task name, also the name of the task's C function.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the sample time in seconds.</summary>
        public double SampleTime { get; set; }

        /// <summary>Gets or sets a value indicating whether the task starts automatically.</summary>
        public bool AutoStart { get; set; }
    }
}
