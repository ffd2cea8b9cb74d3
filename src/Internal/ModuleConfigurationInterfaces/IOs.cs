/*
 * Describes the operating system module as containers for alarms, application modes, counters,
 * schedule tables and tasks, plus one OS container holding hooks. Alarms, schedule tables and
 * tasks point at other containers only through string references. An alarm names its counter and,
 * under its action, the tasks to activate. Schedule tables name a counter and, per expiry point,
 * the tasks to activate, and autostart entries list application modes. Because references are
 * plain strings, this interface does not check that a named counter, task or mode exists.
 */
namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces
{
    using torneTec.CmnEcuConfigBaseServices;
    using System;
    using System.ComponentModel;

    [Description("This container defines which type of notification is used when the alarm expires.")]
    public enum EnumOsAlarmAction
    {
        OsAlarmActivateTask,
        OsAlarmCallback,
        OsAlarmIncrementCounter,
        OsAlarmSetEvent
    }

    [Description("This specifies the type of autostart for the alarm..")]
    public enum EnumOsAlarmAutostartType
    {
        ABSOLUTE,
        RELATIVE
    }

    [Description("This parameter contains the natural type or unit of the counter.")]
    public enum EnumOsCounterType
    {
        HARDWARE,
        SOFTWARE
    }

    [Description("This specifies the type of the resource.")]
    public enum EnumOsResourceProperty
    {
        INTERNAL,
        LINKED,
        STANDARD
    }
    
    /// <summary>
    /// SC1 is numbered 0 through SC4 at 3, so the class number is one more than the underlying
    /// value.
    /// </summary>
    [Description("A scalability class for each System Object OS has to be selected. In order to customize the operating system to the needs of the user and to take full advantage of the processor features the operating system can be scaled according to the scalability classes.\r\n\r\n                                If the scalability class is omitted this translates to the OIL AUTO mechanism.")]
    public enum EnumOsScalabilityClass
    {
        SC1,
        SC2,
        SC3,
        SC4
    }
    
    [Description("This specifies the type of the autostart for the schedule table.")]
    public enum EnumOsScheduleTableAutostartType
    {
        ABSOLUTE,
        RELATIVE,
        SYNCHRON
    }

    [Description("AUTOSAR OS provides support for synchronisation in two ways: explicit and implicit.")]
    public enum EnumOsScheduleTblSyncStrategy
    {
        EXPLICIT,
        IMPLICIT,
        NONE
    }

    [Description("The Status attribute specifies whether a system with standard or extended status has to be used. Automatic assigment is not supported for this attribute.")]
    public enum EnumOsStatus
    {
        EXTENDED,
        STANDARD
    }

    [Description("The OsTaskSchedule attribute defines the preemptability of the task.\r\n\r\n                                If this attribute is set to NON, no internal resources may be assigned to this task.")]
    public enum EnumOsTaskSchedule
    {
        FULL,
        NON
    }

    [DefinitionRef("/torneTec_Sim/Os")]
    public interface IOs : IModule
    {
        IContainers<IOsAlarm> OsAlarm { get; }
        IContainers<IOsAppMode> OsAppMode { get; }
        IContainers<IOsCounter> OsCounter { get; }
        IOsOS OsOS { get; }
        IContainers<IOsScheduleTable> OsScheduleTable { get; }
        IContainers<IOsTask> OsTask { get; }
    }

    public interface IOsAlarm : IModuleContainer
    {
        string OsAlarmCounterRef { get; set; }
        IOsAlarmAction OsAlarmAction { get; }
        IContainers<IOsAlarmAutostart> OsAlarmAutostart { get; }
    }

    public interface IOsAlarmAction : IModuleContainer
    {
        EnumOsAlarmAction ChoiceOsAlarmAction { get; set; }
        IContainers<IOsAlarmActivateTask> OsAlarmActivateTask { get; }
    }

    public interface IOsAlarmActivateTask : IModuleContainer
    {
        string OsAlarmActivateTaskRef { get; set; }
    }

    /// <summary>
    /// Alarm and cycle times are plain longs that always hold a value. The app mode reference is
    /// multi-valued, so one autostart entry can cover several application modes.
    /// </summary>
    public interface IOsAlarmAutostart : IModuleContainer
    {
        long OsAlarmAlarmTime { get; set; }
        IParameters<string> OsAlarmAppModeRef { get; }
        EnumOsAlarmAutostartType OsAlarmAutostartType { get; set; }
        long OsAlarmCycleTime { get; set; }
    }

    public interface IOsAppMode : IModuleContainer
    {
    }

    /// <summary>
    /// A counter's maximum value and ticks-per-base are plain longs, whereas seconds per tick is
    /// nullable and may be left unset.
    /// </summary>
    public interface IOsCounter : IModuleContainer
    {
        long OsCounterMaxAllowedValue { get; set; }
        long OsCounterTicksPerBase { get; set; }
        EnumOsCounterType OsCounterType { get; set; }
        double? OsSecondsPerTick { get; set; }
    }

    public interface IOsHooks : IModuleContainer
    {
        bool OsShutdownHook { get; set; }
    }

    /// <summary>
    /// The OS container exposes only its hooks container, which in turn exposes only the shutdown
    /// hook switch.
    /// </summary>
    public interface IOsOS : IModuleContainer
    {
        IOsHooks OsHooks { get; }
    }

    /// <summary>
    /// A schedule table references its counter by string and holds a collection of expiry points,
    /// each with its own collection of task activations, so one table can start several tasks at
    /// several points.
    /// </summary>
    public interface IOsScheduleTable : IModuleContainer
    {
        IContainers<IOsScheduleTableAutostart> OsScheduleTableAutostart { get; }
        string OsScheduleTableCounterRef { get; set; }
        long OsScheduleTableDuration { get; set; }
        IContainers<IOsScheduleTableExpiryPoint> OsScheduleTableExpiryPoint { get; }
        bool OsScheduleTableRepeating { get; set; }
    }

    public interface IOsScheduleTableAutostart : IModuleContainer
    {
        IParameters<string> OsScheduleTableAppModeRef { get; }
    }

    public interface IOsScheduleTableExpiryPoint : IModuleContainer
    {
        IContainers<IOsScheduleTableTaskActivation> OsScheduleTableTaskActivation { get; }
    }

    public interface IOsScheduleTableTaskActivation : IModuleContainer
    {
        string OsScheduleTableActivateTaskRef { get; set; }
    }

    /// <summary>
    /// Task activation and priority are plain longs. Events are referenced by a multi-valued string
    /// parameter, and autostart entries form a collection, each listing its own application modes.
    /// </summary>
    public interface IOsTask : IModuleContainer
    {
        long OsTaskActivation { get; set; }
        long OsTaskPriority { get; set; }
        EnumOsTaskSchedule OsTaskSchedule { get; set; }
        IContainers<IOsTaskAutostart> OsTaskAutostart { get; }
        IParameters<string> OsTaskEventRef { get; }
    }

    public interface IOsTaskAutostart : IModuleContainer
    {
        IParameters<string> OsTaskAppModeRef { get; }
    }
}
