/*
 * Writes the module configurations held in the shared pool out as files. Modules are grouped by a
 * string key, each group is built into its own XML document, and each document is saved into the
 * working directory under one common header and then added to the current result. Any failure
 * throws, and files written for earlier groups stay in place.
 */
namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal
{
   using System;
   using System.Globalization;
   using System.IO;
   using System.Linq;
   using System.Text;
   using System.Xml;
   using torneTec.CmnEcuConfigBaseServices;
   using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
   using torneTec.Veos.Common.Libraries.BuilderCore.IO;

   internal partial class ImportOrder
   {
      /// <summary>
      /// Writes the module configurations of the pool into the working directory, one file per
      /// AUTOSAR version, and adds each file to the result.
      /// </summary>
      private void ExportModuleConfigurations()
      {
         IModuleConfigurationPool configurations = ModuleConfigurationPool.Instance;
         var versionGroups = GetModuleConfigurationsFromMimeTypes(configurations, configurations.GetModuleConfigurationMimeTypes()).ToList();

         // This stops the export when the pool's types yield no module groups, before any file or
         // result entry is written.
         if (!versionGroups.Any())
         {
            throw new BuildDataImporterException(Properties.Resources.ImportOrder_ExportModuleConfigurations_ConfigurationAssemblingError);
         }

         System.Reflection.AssemblyName component = typeof(ImportOrder).Assembly.GetName();
         // The header is built once, so every file of one export carries the same timestamp,
         // written in the invariant culture.
         string header = string.Format(
            Properties.Resources.ImportOrder_ExportModuleConfigurations_ModuleConfigurationsFileHeaderComment,
            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
            component.Name,
            component.Version);

         foreach (IGrouping<string, Module> versionGroup in versionGroups)
         {
            // The template ends in a dot that Windows drops from file names; it is dropped here on
            // every system.
            string fileName = string.Format(Properties.Resources.ImportOrder_ExportModuleConfigurations_ConfigurationFileNameTemplate, versionGroup.Key).TrimEnd('.');
            string filePath = Path.Combine(this.WorkingDirectory, fileName);

            // The path is checked before this group's document is built or written, so this
            // exception leaves no file for the group.
            if (filePath.Length > MaximumPathLength)
            {
               throw new PathTooLongException(string.Format(Properties.Resources.ImportOrder_ExportModuleConfigurations_PathTooLongMessage, filePath));
            }

            var document = new XmlDocument();
            foreach (Module module in versionGroup)
            {
               // A null return counts as failure and throws before anything of this group reaches
               // disk.
               if (ModuleConfigurationTools.ExportModule(module, document) == null)
               {
                  throw new BuildDataImporterException(Properties.Resources.ModuleConfiguratorBase_UpdateConfigurationPermanently_ExportError + module.DefinitionReference);
               }
            }

            var content = new StringBuilder(header);
            // No XML declaration is written, so the header text stays at the very start of the
            // file.
            var settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
            using (XmlWriter writer = XmlWriter.Create(content, settings))
            {
               document.Save(writer);
            }

            File.WriteAllText(filePath, content.ToString());
            // A file is added to the result only after it has been written.
            this.CurrentResult.ModuleConfigurations.Add(new CodeFileDescriptor(filePath));
         }
      }
   }
}
