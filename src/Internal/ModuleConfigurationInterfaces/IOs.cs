namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces
{
    using torneTec.CmnEcuConfigBaseServices;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Each action uses different target parameters, such as a task, a callback, a counter or an
    /// event.
    /// </summary>
    [Description("This container defines which type of notification is used when the alarm expires.")]
    public enum EnumOsAlarmAction
    {
        OsAlarmActivateTask,
        OsAlarmCallback,
        OsAlarmIncrementCounter,
        OsAlarmSetEvent
    }

    /// <summary>
    /// ABSOLUTE starts at a fixed counter value, and RELATIVE starts at an offset from the current
    /// counter value.
    /// </summary>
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

    /// <summary>
    /// INTERNAL resources cannot go to tasks whose schedule is NON.
    /// </summary>
    [Description("This specifies the type of the resource.")]
    public enum EnumOsResourceProperty
    {
        INTERNAL,
        LINKED,
        STANDARD
    }
    
    /// <summary>
    /// If the class is omitted, the OIL AUTO mechanism applies.
    /// </summary>
    [Description("A scalability class for each System Object OS has to be selected. In order to customize the operating system to the needs of the user and to take full advantage of the processor features the operating system can be scaled according to the scalability classes.\r\n\r\n                                If the scalability class is omitted this translates to the OIL AUTO mechanism.")]
    public enum EnumOsScalabilityClass
    {
        SC1,
        SC2,
        SC3,
        SC4
    }
    
    /// <summary>
    /// SYNCHRON starts the table only once a global time source is available.
    /// </summary>
    [Description("This specifies the type of the autostart for the schedule table.")]
    public enum EnumOsScheduleTableAutostartType
    {
        ABSOLUTE,
        RELATIVE,
        SYNCHRON
    }

    /// <summary>
    /// NONE turns off synchronization for the schedule table.
    /// </summary>
    [Description("AUTOSAR OS provides support for synchronisation in two ways: explicit and implicit.")]
    public enum EnumOsScheduleTblSyncStrategy
    {
        EXPLICIT,
        IMPLICIT,
        NONE
    }

    /// <summary>
    /// The value must be given explicitly, because automatic assignment is not supported.
    /// </summary>
    [Description("The Status attribute specifies whether a system with standard or extended status has to be used. Automatic assigment is not supported for this attribute.")]
    public enum EnumOsStatus
    {
        EXTENDED,
        STANDARD
    }

    /// <summary>
    /// NON makes the task non-preemptive, and such a task may not hold internal resources.
    /// </summary>
    [Description("The OsTaskSchedule attribute defines the preemptability of the task.\r\n\r\n                                If this attribute is set to NON, no internal resources may be assigned to this task.")]
    public enum EnumOsTaskSchedule
    {
        FULL,
        NON
    }
}
