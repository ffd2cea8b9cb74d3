// Stand-in for the outside library SmiHandler (torneTec.Veos.Common.Libraries.SmiHandler.Configuration): a task of the model.

namespace torneTec.Veos.Common.Libraries.SmiHandler.Configuration
{
    /// <summary>
    ///     A periodic task of the model.
    /// </summary>
    public interface ISmiHandlerTask
    {
        /// <summary>Gets the name of the task (also the name of its C function).</summary>
        string Name { get; }

        /// <summary>Gets the sample time in seconds.</summary>
        double SampleTime { get; }

        /// <summary>Gets a value indicating whether the task starts automatically.</summary>
        bool AutomaticStart { get; }
    }
}
