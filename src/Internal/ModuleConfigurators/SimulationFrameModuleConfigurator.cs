namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces;
    using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
    using torneTec.Veos.Common.Components.BuildDataImporter.Messages;

    /// <summary>
    /// The module configurator for the SimulationFrame module.
    /// </summary>
    internal sealed class SimulationFrameModuleConfigurator : ModuleConfiguratorBase<IDsSimFrame>
    {
        #region Fields

        /// <summary>
        /// The 'Error occurred'-Flag is set to <c>true</c> if the import of the Vpu ports has been failed.
        /// </summary>
        private bool errorOccurred;

        /// <summary>
        /// A temporary variable to store the number of array items in the port declaration.
        /// </summary>
        private long numberOfArrayItems;

        #endregion
        #region Constructor (1x)

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulationFrameModuleConfigurator"/> class.
        /// </summary>
        /// <param name="moduleConfigurations">
        /// The required module configurators are stored in this collection.
        /// </param>
        public SimulationFrameModuleConfigurator(IModuleConfigurationPool moduleConfigurations)
            : base(moduleConfigurations)
        {
            // The running count starts from the ports already declared in the configuration, so
            // new ports get indices that continue after them instead of starting over at zero.
            this.numberOfArrayItems = 0;

            // Determine the number of pre-existing array items
            foreach (IDsSimFramePortDeclaration item in this.ModuleConfiguration.DsSimFramePortDeclaration)
            {
                // A scalar port takes one slot. A vector port takes as many slots as its array
                // size. For example, one scalar plus a vector of size 4 gives a count of 5, and
                // the next port gets index 5.
                switch (item.DsSimFramePortTypeSettings.ChoiceDsSimFramePortTypeSettings)
                {
                    case EnumDsSimFramePortTypeSettings.DsSimFramePortTypeScalar:
                        this.numberOfArrayItems++;
                        break;
                    default:
                        // A vector port with no vector settings or no array size adds nothing to
                        // the count.
                        IDsSimFramePortTypeVector vector = item.DsSimFramePortTypeSettings.DsSimFramePortTypeVector.FirstOrDefault();
                        if (vector != null && vector.DsSimFramePortTypeVectorArraySize != null)
                        {
                            this.numberOfArrayItems += vector.DsSimFramePortTypeVectorArraySize.Value;
                        }

                        break;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the definition reference of the module, e.g. '/torneTec_Sim/Bswi'.
        /// </summary>
        public override string DefinitionReference
        {
            get
            {
                return ModuleConfigurationTools.SimulationFrameConfigurationDefinitionReference;
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Transfers the information, regarding to the buffer sizes of the backplane modules,
        /// from the EcuC to the SimulationFrame its configuration.
        /// </summary>
        public void DetermineBusBackplaneSettings()
        {
            // Without an EcuC there is nothing to size, so the existing buffer size is kept as it
            // is.
            IEcuC ecuC = ModuleConfigurationTools.GetModuleConfiguration<IEcuC>(this.ModuleConfigurations, ModuleConfigurationTools.GlobalEcuConfigurationSettingsDefinitionReference, this.ModuleManager, false);
            if (ecuC == null)
            {
                return;
            }

            IDsSimFrame simulationFrame = this.ModuleConfiguration;
            // The buffer size is cleared before the PDUs are checked, so an EcuC with no PDU
            // collection or no PDUs leaves the size unset rather than keeping an old value.
            simulationFrame.DsSimFrameGeneral.DsSimFramePduBufferSize = null;
            IPduCollection pduCollection = ecuC.PduCollection.FirstOrDefault();
            // Max() throws on an empty sequence, so the empty case must return before the maximum
            // is taken.
            if (pduCollection == null || !pduCollection.Pdu.Any())
            {
                return;
            }

            // PDU lengths are in bits, and the buffer size is stored in whole bytes. For example,
            // a largest PDU of 13 bits gives a buffer of 2 bytes.
            long maximumPduLength = pduCollection.Pdu.Select(pdu => pdu.PduLength).Max();
            simulationFrame.DsSimFrameGeneral.DsSimFramePduBufferSize = this.ConvertBitsToBytes(maximumPduLength);
        }

        /// <summary>
        /// Tells the SimulationFrame what BSW modules are available.
        /// </summary>
        public void DetermineBackplaneModules()
        {
            IDsSimFrame simulationFrame = this.ModuleConfiguration;
            IDsSimFrameBasicSoftwareConfiguration availableModules = simulationFrame.DsSimFrameGeneral.DsSimFrameBasicSoftwareConfiguration;

            // Each flag is true only when a configuration for that definition reference exists in
            // the pool.
            availableModules.DsSimFrameCanIfAvailable = this.IsModuleAvailable(ModuleConfigurationTools.CanInterfaceDefinitionReference);
            availableModules.DsSimFrameDapAvailable = this.IsModuleAvailable(ModuleConfigurationTools.DataAccessPointsDefinitionReference);
            availableModules.DsSimFrameIdBusIfAvailable = this.IsModuleAvailable(ModuleConfigurationTools.IdealizedBusSimulationDefinitionReference);
            availableModules.DsSimFrameOsAvailable = this.IsModuleAvailable(ModuleConfigurationTools.OperatingSystemDefinitionReference);
            availableModules.DsSimFrameSFMCAvailable = this.IsModuleAvailable(ModuleConfigurationTools.SmartFeatureManagerConfigurationDefinitionReference);
            availableModules.DsSimFrameSabAvailable = this.IsModuleAvailable(ModuleConfigurationTools.SimulatorAbstractionDefinitionReference);
            availableModules.DsSimFrameXcpAvailable = this.IsModuleAvailable(ModuleConfigurationTools.XcpDefinitionReference);
        }

        /// <summary>
        /// Creates a VoidVoid-Function-Caller to the given String.
        /// </summary>
        /// <param name="voidVoidFunctionName">The function name in the DaVinci generated code.</param>
        /// <param name="phase">In which phase is the function invoked.</param>
        public void AppendCustomFunction(string voidVoidFunctionName, EnumDsSimFrameLifecyclephase phase)
        {
            IDsSimFrame simulationFrame = this.ModuleConfiguration;
            IDsSimFrameCustomFunctions customFunctions;
            // All custom functions go into the first container, which is created only the first
            // time it is needed.
            if (simulationFrame.DsSimFrameGeneral.DsSimFrameCustomFunctions.Any())
            {
                customFunctions = simulationFrame.DsSimFrameGeneral.DsSimFrameCustomFunctions.First();
            }
            else
            {
                customFunctions = simulationFrame.DsSimFrameGeneral.DsSimFrameCustomFunctions.AddNew("CustomFunctions");
            }

            // The container entry is named after the function plus "_invocation". Adding the same
            // function name twice creates two entries with the same name.
            IDsSimFrameCustomFunction newFunction = customFunctions.DsSimFrameCustomFunction.AddNew(voidVoidFunctionName + "_invocation");
            newFunction.DsSimFrameFunctionName = voidVoidFunctionName;
            newFunction.DsSimFrameLifecyclephase = phase;
        }

        /// <summary>
        /// Updates the platform specific configuration of simulation frame.
        /// </summary>
        /// <param name="platform">The platform name.</param>
        /// <param name="targetBaudRate">The target baud rate.</param>
        /// <param name="comPort">The com port.</param>
        public void UpdateTargetPlatformSettings(string platform, EnumDsSimFramePilSerialBaudRate targetBaudRate, byte comPort)
        {
            IDsSimFrame simulationFrame = this.ModuleConfiguration;
            // Every call adds another entry named "PilPlatform". Earlier entries are not reused or
            // replaced.
            IDsSimFramePilSimulation newPilSimulationSettings = simulationFrame.DsSimFrameGeneral.DsSimFramePilSimulation.AddNew("PilPlatform");
            newPilSimulationSettings.DsSimFramePilTargetBoard = platform;
            newPilSimulationSettings.DsSimFramePilSerialPortId = comPort;
            newPilSimulationSettings.DsSimFramePilSerialBaudRate = targetBaudRate;
        }

        /// <summary>
        /// Imports the data points from Dap module.
        /// </summary>
        public void ImportVpuPortFromDataAccesses()
        {
            // The flag is reset on every import. Invalid C identifiers only set it, so all of them
            // get reported before the single exception at the end.
            this.errorOccurred = false;
            IDap dataAccessPoints = ModuleConfigurationTools.GetModuleConfiguration<IDap>(this.ModuleConfigurations, ModuleConfigurationTools.DataAccessPointsDefinitionReference, this.ModuleManager, false);
            if (dataAccessPoints == null)
            {
                return;
            }

            // The result is true when a duplicate signal name was found. With duplicates, ports
            // are named after block and signal. Without duplicates, the bare signal name is used.
            bool signalNamesDuplicated = HasDuplicateDapSignalNames(dataAccessPoints);

            foreach (IDapContext context in dataAccessPoints.DapContext)
            {
                EnumDsSimFramePortCategory category = this.DetermineCategoryFromContext(context.DapContextKind);
                foreach (IDapGroup group in context.DapGroup)
                {
                    foreach (IDapBlock block in group.DapBlock)
                    {
                        foreach (IDapSignal signal in block.DapSignal)
                        {
                            string portName;
                            if (signalNamesDuplicated)
                            {
                                portName = this.GetPortNameFromDapSignal(block, signal);
                            }
                            else
                            {
                                portName = this.GetPortNameFromDapSignal(null, signal);
                            }

                            var direction = this.DetermineDirectionFromAccessMethod(signal.DapAccessMethod);
                            // A signal with neither an init value nor an array size gets an empty
                            // array, and that becomes a scalar port with initial value 0.
                            double[] initialValue = new double[0];
                            if (!string.IsNullOrWhiteSpace(signal.DapInitValue))
                            {
                                initialValue = this.DetermineInitialValues(signal.DapInitValue, signal.DapArraySize, signal.GetName());
                            }
                            else if (signal.DapArraySize != null)
                            {
                                // A signal with an array size but no init value becomes a
                                // zero-filled vector of that size. A size of 0 or 1 still ends up
                                // as a scalar port.
                                initialValue = new double[signal.DapArraySize.Value];
                                for (long i = 0; i < initialValue.LongLength; i++)
                                {
                                    initialValue[i] = 0.0;
                                }
                            }

                            // The port must be added before origin, unit and description are set,
                            // because those are stored on the returned declaration. Adding a name
                            // that already exists throws.
                            IDsSimFramePortDeclaration port = this.AppendVpuPort(portName, direction, category, initialValue);
                            port.DsSimFramePortOrigin = this.GetPortOrigin(dataAccessPoints, context, group, block, signal) ?? string.Empty;
                            port.DsSimFramePortUnit = signal.DapUnit ?? string.Empty;
                            port.DsSimFramePortDescription = signal.Description ?? string.Empty;
                            port.DsSimFramePortOriginRef = signal.ToString();
                        }
                    }
                }
            }

            // Every port, including those with invalid names, is appended before this single
            // exception is raised.
            if (this.errorOccurred)
            {
                throw new BuildDataImporterException(Properties.Resources.SimulationFrameModuleConfigurator_ImportVpuPortFromDataAccesses_DapConfigError);
            }
        }

        /// <summary>
        /// Settings the debug flags for you.
        /// </summary>
        /// <param name="enableDebugMessages">
        /// A value indicating whether Debug messages have to be enabled.
        /// </param>
        /// <param name="enableMessageService">
        /// A value indicating whether the Message service has to be enabled.
        /// </param>
        /// <param name="messageBufferSize">
        /// The value which indicates the size of the message buffer.
        /// </param>
        public void SetupMessageSettings(bool enableDebugMessages, bool enableMessageService, byte messageBufferSize)
        {
            IDsSimFrame simulationFrame = this.ModuleConfiguration;
            simulationFrame.DsSimFrameGeneral.DsSimFrameMessageBufferSize = messageBufferSize;
            simulationFrame.DsSimFrameGeneral.DsSimFrameMessageServiceEnabled = enableMessageService;
            simulationFrame.DsSimFrameGeneral.DsSimFrameDebugServiceEnabled = enableDebugMessages;
        }

        /// <summary>
        /// Appends a new port to VPU interface.
        /// </summary>
        /// <param name="name">
        /// The port name (C-Identifier)
        /// </param>
        /// <param name="direction">
        /// The direction of the port
        /// </param>
        /// <param name="category">
        /// The port category
        /// </param>
        /// <param name="initialValues">
        /// The initial value for the port.
        /// </param>
        /// <returns>The generated configuration interface.</returns>
        public IDsSimFramePortDeclaration AppendVpuPort(string name, EnumDsSimFramePortDirection direction, EnumDsSimFramePortCategory category, params double[] initialValues)
        {
            IDsSimFrame simulationFrame = this.ModuleConfiguration;
            // Port names must be unique, using an exact, case-sensitive comparison. A duplicate is
            // reported as a message and then aborts with an exception.
            if (simulationFrame.DsSimFramePortDeclaration.Any(item => string.Equals(item.GetName(), name, StringComparison.InvariantCulture)))
            {
                string message = new VpuPortAlreadyDefinedErrorMessage(name).Submit().MessageText;
                throw new BuildDataImporterException(message);
            }

            IDsSimFramePortDeclaration port = simulationFrame.DsSimFramePortDeclaration.AddNew(name);
            port.DsSimFramePortCategory = category;
            port.DsSimFramePortDirection = direction;
            // The index is the number of slots taken by all earlier ports, which makes the ports
            // contiguous in one flat array.
            port.DsSimFramePortIndex = this.numberOfArrayItems;

            // A null array or one with at most one value makes a scalar port. Only two or more
            // values make a vector port.
            if ((initialValues == null) || (initialValues.LongLength <= 1))
            {
                port.DsSimFramePortTypeSettings.ChoiceDsSimFramePortTypeSettings = EnumDsSimFramePortTypeSettings.DsSimFramePortTypeScalar;
                IDsSimFramePortTypeScalar scalarSettings = port.DsSimFramePortTypeSettings.DsSimFramePortTypeScalar.AddNew(name + "PortSettings");
                scalarSettings.DsSimFramePortTypeScalarInitialValue = 0;
                if (initialValues != null && initialValues.LongLength > 0L)
                {
                    scalarSettings.DsSimFramePortTypeScalarInitialValue = initialValues[0];
                }

                this.numberOfArrayItems++;
            }
            else
            {
                port.DsSimFramePortTypeSettings.ChoiceDsSimFramePortTypeSettings = EnumDsSimFramePortTypeSettings.DsSimFramePortTypeVector;
                IDsSimFramePortTypeVector newChoice = port.DsSimFramePortTypeSettings.DsSimFramePortTypeVector.AddNew(name + "PortSettings");
                foreach (double initialValue in initialValues)
                {
                    newChoice.DsSimFramePortTypeVectorInitialValue.Add(initialValue);
                }

                // The array size comes from the number of values given, and the running count
                // moves forward by the same amount. For example, 3 values at index 5 mean the next
                // port gets index 8.
                newChoice.DsSimFramePortTypeVectorArraySize = initialValues.LongLength;
                this.numberOfArrayItems += initialValues.LongLength;
            }

            return port;
        }

        /// <summary>
        /// Check whether same data acccess point signals exist in the model.
        /// </summary>
        /// <param name="dataAccessPoints">The Data Access Point module.</param>
        /// <returns>The boolean value true or false.</returns>
        private static bool HasDuplicateDapSignalNames(IDap dataAccessPoints)
        {
            // The first repeated name across all contexts, groups and blocks ends the scan with
            // true. The method returns false only when every name is distinct.
            IList<string> signalNameList = new List<string>();
            foreach (IDapContext context in dataAccessPoints.DapContext)
            {
                foreach (var group in context.DapGroup)
                {
                    foreach (var block in group.DapBlock)
                    {
                        foreach (var signal in block.DapSignal)
                        {
                            var signalName = signal.GetName();
                            if (signalNameList.Contains(signalName))
                            {
                                return true;
                            }
                            else
                            {
                                signalNameList.Add(signalName);
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Converts from bits to bytes.
        /// </summary>
        /// <param name="bitSize">
        /// The number of bits which have to be converted.
        /// </param>
        /// <returns>
        /// The number of bytes
        /// </returns>
        private long ConvertBitsToBytes(long bitSize)
        {
            // This rounds up to whole bytes. For example, 13 bits gives 13 / 8 = 1, plus 1 for the
            // remainder, so 2 bytes. A negative input is made positive first, so -13 gives 1 + 1 =
            // 2.
            long result = bitSize / 8;
            if (bitSize < 0)
            {
                result *= -1;
            }

            if (bitSize % 8 != 0)
            {
                result++;
            }

            return result;
        }

        /// <summary>
        /// Is the module with the given module description in the Module Configuration.
        /// </summary>
        /// <param name="definitionReference">
        /// The module description/definition reference.
        /// </param>
        /// <returns>
        /// The value indicating whether the module is available in the current model.
        /// </returns>
        private bool IsModuleAvailable(string definitionReference)
        {
            return this.ModuleConfigurations.GetModuleConfigurationForDefinitionReference(definitionReference) != null;
        }

        /// <summary>
        /// Splits the DapInitValue string into several strings and converts it to a double array.
        /// </summary>
        /// <param name="dapInitValue">The Initial Value configured in data access point signal.</param>
        /// <param name="dapArraySize">The signal values as vector.</param>
        /// <param name="dapSignalName">The Dap Signal Name</param>
        /// <returns>The Double array containing the initial values of the VPU ports.</returns>
        private double[] DetermineInitialValues(string dapInitValue, long? dapArraySize, string dapSignalName)
        {
            string[] initialValueStrings;
            int expectedArraySize = 0;
            if (dapArraySize.HasValue)
            {
                // Convert.ToInt32 throws OverflowException when the array size does not fit in an
                // int.
                expectedArraySize = Convert.ToInt32(dapArraySize.Value);
                // With a count limit, Split puts any extra values into the last element, and that
                // element then fails to parse as a single number. Empty entries are dropped, so
                // "1,,2" with a size of 2 gives two values.
                initialValueStrings = dapInitValue.Split(new char[] { ',' }, expectedArraySize, StringSplitOptions.RemoveEmptyEntries);
                // Fewer values than the declared array size is reported as a message and then
                // aborts the import.
                if (initialValueStrings.Length != expectedArraySize)
                {
                    new DataAccessPointInitialValueInvalidArraySizeMessage(dapSignalName, initialValueStrings.Length, expectedArraySize).Submit();
                    throw new BuildDataImporterException(Properties.Resources.SimulationFrameModuleConfigurator_DetermineInitialValues_DapArraySizeInvalid);
                }
            }
            else
            {
                initialValueStrings = dapInitValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                expectedArraySize = initialValueStrings.Length;
            }

            List<double> result = new List<double>();
            foreach (string signalValue in initialValueStrings)
            {
                double value = 0.0;
                // Parsing uses the invariant culture, so the decimal point is always '.', which is
                // also why ',' can safely separate the values.
                if (!double.TryParse(signalValue, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    new InvalidDataAccessPointSignalInitValueMessage(signalValue, dapSignalName).Submit();
                    throw new BuildDataImporterException(string.Format(Properties.Resources.SimulationFrameModuleConfigurator_DetermineInitialValues_InvalidFloatingPoint, signalValue, dapSignalName));
                }

                result.Add(value);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Determines the port direction from dap signal access method.
        /// </summary>
        /// <param name="dapAccessMethod">The dap signal access method configured.</param>
        /// <returns>The port direction <see cref="EnumDsSimFramePortDirection"/>.</returns>
        private EnumDsSimFramePortDirection DetermineDirectionFromAccessMethod(EnumDapAccessMethod dapAccessMethod)
        {
            // Only the two by-reference methods map to a single direction. Every other access
            // method gives an InOut port.
            switch (dapAccessMethod)
            {
                case EnumDapAccessMethod.ReadByReference:
                    return EnumDsSimFramePortDirection.In;
                case EnumDapAccessMethod.WriteByReference:
                    return EnumDsSimFramePortDirection.Out;
                default:
                    return EnumDsSimFramePortDirection.InOut;
            }
        }

        /// <summary>
        /// Gets the name of the port from dap signal with following syntax: 'Block_Signal'.
        /// </summary>
        /// <param name="dapBlock">The dap block containing the signal.</param>
        /// <param name="dapSignal">The dap signal which is needed.</param>
        /// <returns>The name of the port.</returns>
        private string GetPortNameFromDapSignal(IDapBlock dapBlock, IDapSignal dapSignal)
        {
            StringBuilder result = new StringBuilder();
            if (dapSignal == null)
            {
                new DataAccessPointMisconfigurationMessage().Submit();
                throw new BuildDataImporterException(Properties.Resources.SimulationFrameModuleConfigurator_GetPortNameFromDapSignal_DapSignalIsNull);
            }

            // Passing a null block leaves off the "Block_" prefix, so the port is named by the
            // signal name alone.
            if (dapBlock != null)
            {
                // An invalid identifier only sets the error flag. The name is still built and
                // returned, so the caller can finish and report every problem.
                if (!CheckForCIdentifier(dapBlock.GetName()))                
                {
                    new InvalidCIdentifierMessage(dapBlock.GetName()).Submit();
                    this.errorOccurred = true;
                }

                result.AppendFormat("{0}_", dapBlock.GetName());
            }

            if (!CheckForCIdentifier(dapSignal.GetName()))
            {
                new InvalidCIdentifierMessage(dapSignal.GetName()).Submit();
                this.errorOccurred = true;
            }

            result.Append(dapSignal.GetName());
            return result.ToString();
        }

        /// <summary>
        /// Retrieves the name so far.
        /// </summary>
        /// <param name="dap">The toplevel Dap module configuration interface.</param>
        /// <param name="dapContext">The Dap context.</param>
        /// <param name="dapGroup">The Dap group.</param>
        /// <param name="dapBlock">The Dap block.</param>
        /// <param name="dapSignal">The Dap symbol.</param>
        /// <returns>A displayable string stored in DsSimFramePort.</returns>
        private string GetPortOrigin(IDap dap, IDapContext dapContext, IDapGroup dapGroup, IDapBlock dapBlock, IDapSignal dapSignal)
        {
            StringBuilder result = new StringBuilder();
            // The origin is built as module, context, group, block and signal joined by the level
            // separator. A null level shows the resource text for an unknown item of that kind, so
            // the path always has all five parts.
            result.AppendFormat("{0}{1}", dap != null ? dap.GetName() : Properties.Resources.SimulationFrameModuleConfigurator_OriginUnknownItem + Properties.Resources.SimulationFrameModuleConfigurator_OriginUnknownItem_Module, Properties.Resources.SimulationFrameModuleConfigurator_ItemLevelSplitter);
            result.AppendFormat("{0}{1}", dapContext != null ? dapContext.GetName() : Properties.Resources.SimulationFrameModuleConfigurator_OriginUnknownItem + Properties.Resources.SimulationFrameModuleConfigurator_OriginUnknownItem_Context, Properties.Resources.SimulationFrameModuleConfigurator_ItemLevelSplitter);
            result.AppendFormat("{0}{1}", dapGroup != null ? dapGroup.GetName() : Properties.Resources.SimulationFrameModuleConfigurator_OriginUnknownItem + Properties.Resources.SimulationFrameModuleConfigurator_OriginUnknownItem_Group, Properties.Resources.SimulationFrameModuleConfigurator_ItemLevelSplitter);
            result.AppendFormat("{0}{1}", dapBlock != null ? dapBlock.GetName() : Properties.Resources.SimulationFrameModuleConfigurator_OriginUnknownItem + Properties.Resources.SimulationFrameModuleConfigurator_OriginUnknownItem_Block, Properties.Resources.SimulationFrameModuleConfigurator_ItemLevelSplitter);
            result.AppendFormat("{0}{1}", dapSignal != null ? dapSignal.GetName() : Properties.Resources.SimulationFrameModuleConfigurator_OriginUnknownItem + Properties.Resources.SimulationFrameModuleConfigurator_OriginUnknownItem_Signal, string.Empty);
            return result.ToString();
        }

        /// <summary>
        /// Determines the category from dap context.
        /// </summary>
        /// <param name="dapContextKind">The Dap context kind.</param>
        /// <returns>The VPU port category.</returns>
        private EnumDsSimFramePortCategory DetermineCategoryFromContext(EnumDapContextKind dapContextKind)
        {
            // Any context kind other than Io or TestPoints gives the Raw category.
            switch (dapContextKind)
            {
                case EnumDapContextKind.IoPoints:
                    return EnumDsSimFramePortCategory.IO;
                case EnumDapContextKind.TestPoints:
                    return EnumDsSimFramePortCategory.Testing;
                default:
                    return EnumDsSimFramePortCategory.Raw;
            }
        }

        #endregion
    }
}
