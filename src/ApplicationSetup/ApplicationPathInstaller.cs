/*
 * Prepares an application folder and keeps task-related files consistent with it.
 * SelectApplicationFolder lets the user pick a parent folder and runs a chain of
 * ApplicationPathMethods checks. It then calls InitializeApplication, which builds the folder
 * tree, writes a settings file, seeds sample files, starts a process from the startup folder and
 * writes default configuration values. The applicationPath field is set by the constructor,
 * refreshed by InitializeApplication, and is the root that the private setup steps write beneath.
 * Other public methods rename or delete a task together with its triggers, schedules and a
 * companion file, or copy or merge an XML file from the startup folder into the application path.
 * Several steps depend on MemoryAccessor.ValidateKeyBlock: some run only when it returns true, and
 * others return early when it does.
 */
using Automation.Common;
using Automation.Common.Configuration;
using Automation.EventWatcherLibrary;
using Automation.EventWatcherLibrary.Schedules;
using Automation.EventWatcherLibrary.Triggers;
using ResourceStrings;
using Startup;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TA.Main;

namespace ApplicationSetup
{
    /// <summary>
    /// Construction runs Bootstrapper.Initialize and captures the application path. The setup entry
    /// points are InitializeApplication and SelectApplicationFolder. RenameTaskFile,
    /// RenameTaskFileWithSchedules and DeleteTask can be called on their own once an instance
    /// exists.
    /// </summary>
    internal class ApplicationPathInstaller
    {
        /// <summary>
        /// Root folder used by CreateDirectoryStructure, CreateSettingsFile and CopySampleFiles. It
        /// is read from Routines.GetApplicationPath in the constructor and read again at the start
        /// of InitializeApplication.
        /// </summary>
        private string applicationPath;

        public static bool isSetupRunning;

        public static bool isInstallComplete;

        /// <summary>
        /// Returns string.Empty on success, otherwise an error message; it never throws, because
        /// any exception is turned into its Message. Callers such as SelectApplicationFolder treat
        /// any non-empty result as failure.
        /// </summary>
        public string InitializeApplication()
        {
            string message;
            try
            {
                // Re-reading the path here means setup uses the value current at call time, not
                // the one captured when the instance was built.
                this.applicationPath = Routines.GetApplicationPath();
                // The folder tree has to exist first, because the steps in the else branch create
                // and fill folders beneath applicationPath.
                string message2 = this.CreateDirectoryStructure();
                string result;
                if (!string.IsNullOrEmpty(message2))
                {
                    // A folder error stops setup before any file is written, and the message is
                    // handed back unchanged.
                    result = message2;
                }
                else
                {
                    // These steps run in sequence inside one try. CreateSettingsFile and
                    // StartApplicationProcess have no try of their own, so a throw from either
                    // skips every later step, including the default configuration and the schema
                    // check. CopySampleFiles and CreateDefaultConfiguration log their own
                    // exceptions and let the sequence continue.
                    this.CreateSettingsFile();
                    this.CopySampleFiles();
                    this.StartApplicationProcess();
                    this.CreateDefaultConfiguration();
                    Routines.CheckSchemaFile(Application.StartupPath);
                    result = string.Empty;
                }
                message = result;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return message;
        }

        /// <summary>
        /// Writes the initial set of configuration values for four product components: AARouter,
        /// AAForensics, AADynamicData and AAWebFeatures. Each ProductConfiguration.SetValue call
        /// takes a component plus three strings. Most of those strings come from
        /// MemoryAccessor.DecryptStringBlock; a few are string.Empty or are computed at run time.
        /// </summary>
        private void CreateDefaultConfiguration()
        {
            // The method does nothing when ValidateKeyBlock(3036) returns true. The check happens
            // before the try, so an exception from it reaches the caller.
            if (MemoryAccessor.ValidateKeyBlock(3036))
            {
                return;
            }
            try
            {
                // The defaults are written only while no file exists at AAConfigurationFilePath.
                // Once that file is present, a later run skips the whole block and leaves existing
                // values untouched.
                if (!File.Exists(ProductConfiguration.AAConfigurationFilePath))
                {
                    // Ten AARouter values come first, then eighteen AAForensics values, fifty-six
                    // AADynamicData values and seven AAWebFeatures values, in one straight
                    // sequence. If any call throws, the remaining calls are skipped and the
                    // exception is logged below.
                    ProductConfiguration.SetValue(ProductComponents.AARouter, MemoryAccessor.DecryptStringBlock(375642), MemoryAccessor.DecryptStringBlock(375670), MemoryAccessor.DecryptStringBlock(375710));
                    ProductConfiguration.SetValue(ProductComponents.AARouter, MemoryAccessor.DecryptStringBlock(375722), MemoryAccessor.DecryptStringBlock(375754), MemoryAccessor.DecryptStringBlock(375790));
                    ProductConfiguration.SetValue(ProductComponents.AARouter, MemoryAccessor.DecryptStringBlock(375832), MemoryAccessor.DecryptStringBlock(375864), MemoryAccessor.DecryptStringBlock(375898));
                    ProductConfiguration.SetValue(ProductComponents.AARouter, MemoryAccessor.DecryptStringBlock(375908), MemoryAccessor.DecryptStringBlock(375918), MemoryAccessor.DecryptStringBlock(375936));
                    ProductConfiguration.SetValue(ProductComponents.AARouter, MemoryAccessor.DecryptStringBlock(375950), MemoryAccessor.DecryptStringBlock(375960), MemoryAccessor.DecryptStringBlock(375986));
                    ProductConfiguration.SetValue(ProductComponents.AARouter, MemoryAccessor.DecryptStringBlock(376000), MemoryAccessor.DecryptStringBlock(376010), MemoryAccessor.DecryptStringBlock(376024));
                    ProductConfiguration.SetValue(ProductComponents.AARouter, MemoryAccessor.DecryptStringBlock(376038), MemoryAccessor.DecryptStringBlock(376048), MemoryAccessor.DecryptStringBlock(376062));
                    ProductConfiguration.SetValue(ProductComponents.AARouter, MemoryAccessor.DecryptStringBlock(376076), MemoryAccessor.DecryptStringBlock(376086), MemoryAccessor.DecryptStringBlock(376100));
                    ProductConfiguration.SetValue(ProductComponents.AARouter, MemoryAccessor.DecryptStringBlock(376114), MemoryAccessor.DecryptStringBlock(376162), MemoryAccessor.DecryptStringBlock(376172));
                    ProductConfiguration.SetValue(ProductComponents.AARouter, MemoryAccessor.DecryptStringBlock(376182), MemoryAccessor.DecryptStringBlock(376230), MemoryAccessor.DecryptStringBlock(376242));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(376252), MemoryAccessor.DecryptStringBlock(376270), MemoryAccessor.DecryptStringBlock(376300));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(376312), MemoryAccessor.DecryptStringBlock(376330), MemoryAccessor.DecryptStringBlock(376362));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(376374), MemoryAccessor.DecryptStringBlock(376392), MemoryAccessor.DecryptStringBlock(376426));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(376438), MemoryAccessor.DecryptStringBlock(376456), MemoryAccessor.DecryptStringBlock(376486));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(376498), MemoryAccessor.DecryptStringBlock(376516), MemoryAccessor.DecryptStringBlock(376538));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(376550), MemoryAccessor.DecryptStringBlock(376568), MemoryAccessor.DecryptStringBlock(376600));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(376608), MemoryAccessor.DecryptStringBlock(376626), MemoryAccessor.DecryptStringBlock(376652));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(376726), MemoryAccessor.DecryptStringBlock(376744), MemoryAccessor.DecryptStringBlock(376774));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(376788), MemoryAccessor.DecryptStringBlock(376806), MemoryAccessor.DecryptStringBlock(376838));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(376850), MemoryAccessor.DecryptStringBlock(376868), MemoryAccessor.DecryptStringBlock(376902));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(376914), MemoryAccessor.DecryptStringBlock(376932), MemoryAccessor.DecryptStringBlock(376962));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(376974), MemoryAccessor.DecryptStringBlock(376992), MemoryAccessor.DecryptStringBlock(377014));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(377026), MemoryAccessor.DecryptStringBlock(377044), MemoryAccessor.DecryptStringBlock(377076));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(377084), MemoryAccessor.DecryptStringBlock(377094), MemoryAccessor.DecryptStringBlock(377112));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(377126), MemoryAccessor.DecryptStringBlock(377136), MemoryAccessor.DecryptStringBlock(377162));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(377176), MemoryAccessor.DecryptStringBlock(377186), MemoryAccessor.DecryptStringBlock(377200));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(377214), MemoryAccessor.DecryptStringBlock(377224), MemoryAccessor.DecryptStringBlock(377238));
                    ProductConfiguration.SetValue(ProductComponents.AAForensics, MemoryAccessor.DecryptStringBlock(377252), MemoryAccessor.DecryptStringBlock(377262), MemoryAccessor.DecryptStringBlock(377276));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(377290), MemoryAccessor.DecryptStringBlock(377308), MemoryAccessor.DecryptStringBlock(377324));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(377332), MemoryAccessor.DecryptStringBlock(377350), MemoryAccessor.DecryptStringBlock(377360));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(377374), MemoryAccessor.DecryptStringBlock(377392), MemoryAccessor.DecryptStringBlock(377436));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(377442), MemoryAccessor.DecryptStringBlock(377470), MemoryAccessor.DecryptStringBlock(377506));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(377518), MemoryAccessor.DecryptStringBlock(377536), MemoryAccessor.DecryptStringBlock(377562));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(377576), MemoryAccessor.DecryptStringBlock(377626), string.Empty);
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(377650), MemoryAccessor.DecryptStringBlock(377700), string.Empty);
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(377716), MemoryAccessor.DecryptStringBlock(377766), string.Empty);
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(377788), MemoryAccessor.DecryptStringBlock(377838), string.Empty);
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(377858), MemoryAccessor.DecryptStringBlock(377910), MemoryAccessor.DecryptStringBlock(377942));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(377952), MemoryAccessor.DecryptStringBlock(378004), MemoryAccessor.DecryptStringBlock(378042));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(378048), MemoryAccessor.DecryptStringBlock(378100), MemoryAccessor.DecryptStringBlock(378134));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(378140), MemoryAccessor.DecryptStringBlock(378192), MemoryAccessor.DecryptStringBlock(378230));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(378236), MemoryAccessor.DecryptStringBlock(378288), MemoryAccessor.DecryptStringBlock(378324));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(378330), MemoryAccessor.DecryptStringBlock(378382), MemoryAccessor.DecryptStringBlock(378432));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(378438), MemoryAccessor.DecryptStringBlock(378490), MemoryAccessor.DecryptStringBlock(378536));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(378542), MemoryAccessor.DecryptStringBlock(378594), MemoryAccessor.DecryptStringBlock(378632));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(378638), MemoryAccessor.DecryptStringBlock(378690), MemoryAccessor.DecryptStringBlock(378720));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(378726), MemoryAccessor.DecryptStringBlock(378778), MemoryAccessor.DecryptStringBlock(378810));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(378816), MemoryAccessor.DecryptStringBlock(378868), MemoryAccessor.DecryptStringBlock(378900));
                    // This value is the application path as returned at the moment of writing, not
                    // the cached applicationPath field.
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(378910), MemoryAccessor.DecryptStringBlock(378962), Routines.GetApplicationPath());
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(378996), MemoryAccessor.DecryptStringBlock(379034), MemoryAccessor.DecryptStringBlock(379056));
                    // This value is the Windows account name of the user running setup, read from
                    // Environment.UserName.
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(379062), MemoryAccessor.DecryptStringBlock(379100), Environment.UserName);
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(379120), MemoryAccessor.DecryptStringBlock(379158), MemoryAccessor.DecryptStringBlock(379192));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(379316), MemoryAccessor.DecryptStringBlock(379354), MemoryAccessor.DecryptStringBlock(379390));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(379514), MemoryAccessor.DecryptStringBlock(379552), string.Empty);
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(379572), MemoryAccessor.DecryptStringBlock(379620), MemoryAccessor.DecryptStringBlock(379644));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(379656), MemoryAccessor.DecryptStringBlock(379704), MemoryAccessor.DecryptStringBlock(379728));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(379740), MemoryAccessor.DecryptStringBlock(379786), string.Empty);
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(379810), MemoryAccessor.DecryptStringBlock(379856), MemoryAccessor.DecryptStringBlock(379868));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(379876), MemoryAccessor.DecryptStringBlock(379922), MemoryAccessor.DecryptStringBlock(379954));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(379960), MemoryAccessor.DecryptStringBlock(380006), MemoryAccessor.DecryptStringBlock(380038));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(380044), MemoryAccessor.DecryptStringBlock(380090), MemoryAccessor.DecryptStringBlock(380106));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(380112), MemoryAccessor.DecryptStringBlock(380158), string.Empty);
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(380170), MemoryAccessor.DecryptStringBlock(380216), string.Empty);
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(380246), MemoryAccessor.DecryptStringBlock(380278), MemoryAccessor.DecryptStringBlock(380292));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(380324), MemoryAccessor.DecryptStringBlock(380356), MemoryAccessor.DecryptStringBlock(380368));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(380400), MemoryAccessor.DecryptStringBlock(380432), MemoryAccessor.DecryptStringBlock(380452));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(380462), MemoryAccessor.DecryptStringBlock(380488), MemoryAccessor.DecryptStringBlock(380506));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(380520), MemoryAccessor.DecryptStringBlock(380546), MemoryAccessor.DecryptStringBlock(380562));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(380570), MemoryAccessor.DecryptStringBlock(380618), MemoryAccessor.DecryptStringBlock(380640));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(380662), MemoryAccessor.DecryptStringBlock(380710), MemoryAccessor.DecryptStringBlock(380734));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(380746), MemoryAccessor.DecryptStringBlock(380774), MemoryAccessor.DecryptStringBlock(380796));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(380802), MemoryAccessor.DecryptStringBlock(380830), MemoryAccessor.DecryptStringBlock(380854));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(380860), MemoryAccessor.DecryptStringBlock(380888), MemoryAccessor.DecryptStringBlock(380904));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(380910), MemoryAccessor.DecryptStringBlock(380938), MemoryAccessor.DecryptStringBlock(380960));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(380966), MemoryAccessor.DecryptStringBlock(380994), MemoryAccessor.DecryptStringBlock(381016));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(381022), MemoryAccessor.DecryptStringBlock(381050), MemoryAccessor.DecryptStringBlock(381090));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(381102), MemoryAccessor.DecryptStringBlock(381144), MemoryAccessor.DecryptStringBlock(381168));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(381174), MemoryAccessor.DecryptStringBlock(381184), MemoryAccessor.DecryptStringBlock(381198));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(381212), MemoryAccessor.DecryptStringBlock(381222), MemoryAccessor.DecryptStringBlock(381236));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(381250), MemoryAccessor.DecryptStringBlock(381260), MemoryAccessor.DecryptStringBlock(381274));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(381288), MemoryAccessor.DecryptStringBlock(381298), MemoryAccessor.DecryptStringBlock(381316));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(381330), MemoryAccessor.DecryptStringBlock(381340), MemoryAccessor.DecryptStringBlock(381366));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(381380), MemoryAccessor.DecryptStringBlock(381432), MemoryAccessor.DecryptStringBlock(381462));
                    ProductConfiguration.SetValue(ProductComponents.AADynamicData, MemoryAccessor.DecryptStringBlock(381468), MemoryAccessor.DecryptStringBlock(381520), string.Empty);
                    ProductConfiguration.SetValue(ProductComponents.AAWebFeatures, MemoryAccessor.DecryptStringBlock(381566), MemoryAccessor.DecryptStringBlock(381602), string.Empty);
                    ProductConfiguration.SetValue(ProductComponents.AAWebFeatures, MemoryAccessor.DecryptStringBlock(381638), MemoryAccessor.DecryptStringBlock(381674), string.Empty);
                    ProductConfiguration.SetValue(ProductComponents.AAWebFeatures, MemoryAccessor.DecryptStringBlock(381708), MemoryAccessor.DecryptStringBlock(381718), MemoryAccessor.DecryptStringBlock(381732));
                    ProductConfiguration.SetValue(ProductComponents.AAWebFeatures, MemoryAccessor.DecryptStringBlock(381746), MemoryAccessor.DecryptStringBlock(381756), MemoryAccessor.DecryptStringBlock(381770));
                    ProductConfiguration.SetValue(ProductComponents.AAWebFeatures, MemoryAccessor.DecryptStringBlock(381784), MemoryAccessor.DecryptStringBlock(381794), MemoryAccessor.DecryptStringBlock(381808));
                    ProductConfiguration.SetValue(ProductComponents.AAWebFeatures, MemoryAccessor.DecryptStringBlock(381822), MemoryAccessor.DecryptStringBlock(381832), MemoryAccessor.DecryptStringBlock(381850));
                    ProductConfiguration.SetValue(ProductComponents.AAWebFeatures, MemoryAccessor.DecryptStringBlock(381864), MemoryAccessor.DecryptStringBlock(381874), MemoryAccessor.DecryptStringBlock(381900));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged under the Common module and not rethrown, so
                // InitializeApplication still reports success when configuration writing fails.
                Log.Write(Log.Modules.Common, Log.LogTypes.Exception, MemoryAccessor.DecryptStringBlock(381914), string.Empty, ex);
            }
        }

        /// <summary>
        /// Copies only the files directly inside sourceDirectory; subfolders and their contents are
        /// ignored. Nothing happens if either folder is missing. FileInfo.CopyTo is called without
        /// overwrite, so a file with the same name already in the target throws IOException, and
        /// any files after it in the loop are not copied.
        /// </summary>
        public void CopyDirectoryFiles(string sourceDirectory, string targetDirectory)
        {
            if (Directory.Exists(sourceDirectory) && Directory.Exists(targetDirectory))
            {
                // With an empty source folder, GetFiles returns an empty array and the loop copies
                // nothing.
                FileInfo[] files = new DirectoryInfo(sourceDirectory).GetFiles();
                foreach (FileInfo fileInfo in files)
                {
                    string destFileName = Path.Combine(targetDirectory, fileInfo.Name);
                    fileInfo.CopyTo(destFileName);
                }
            }
        }

        /// <summary>
        /// Renames a task without passing task names: the schedule update receives empty strings
        /// for both names.
        /// </summary>
        public void RenameTaskFile(string oldTaskPath, string newTaskPath)
        {
            this.RenameTaskFileWithSchedules(oldTaskPath, newTaskPath, "", "");
        }

        /// <summary>
        /// Removes everything tied to one task: its triggers, its schedules and a companion file
        /// under the application path. The body runs only when ValidateKeyBlock(3040) returns true.
        /// Exceptions inside are logged rather than rethrown.
        /// </summary>
        public void DeleteTask(string taskPath)
        {
            if (MemoryAccessor.ValidateKeyBlock(3040))
            {
                try
                {
                    TriggerCollection triggerCollection = new TriggerCollection();
                    // Triggers are stored against relative task paths, so the lookup and the
                    // equality test below both use the converted form.
                    string text = Routines.ConvertToRelativePath(taskPath);
                    ITrigger[] collection = triggerCollection.GetCollection(text);
                    if (collection != null)
                    {
                        for (int i = 0; i < collection.Length; i++)
                        {
                            // GetCollection's result is filtered again by an exact, case-sensitive
                            // string.Equals on TaskPath. Only triggers stored under exactly this
                            // relative path are deleted.
                            if (collection[i].TaskPath.Equals(text))
                            {
                                triggerCollection.Delete(collection[i].Id);
                            }
                        }
                    }
                    Schedule schedule = new Schedule();
                    // The schedule deletion is given the taskPath argument as passed in, not the
                    // relative form used for triggers.
                    schedule.DeleteScheduleByTask(taskPath);
                    string str = Routines.GetApplicationPath();
                    // Builds the companion file path. The relative task path has the product name
                    // replaced by one string and its extension replaced by another, and the result
                    // is appended to the application path by plain concatenation. Any path
                    // separator must therefore already be part of one of the two pieces. For
                    // example, for a relative path of the form product\dir\job.ext, the product
                    // part is swapped, then ".ext" is swapped for the second string.
                    str += Routines.ConvertToRelativePath(taskPath).Replace(Routines.GetProductName(false), MemoryAccessor.DecryptStringBlock(381960));
                    str = str.Replace(Path.GetExtension(str), MemoryAccessor.DecryptStringBlock(381972));
                    // A companion file that does not exist is not an error; the task's triggers
                    // and schedules are still removed.
                    if (File.Exists(str))
                    {
                        File.Delete(str);
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(Log.Modules.Common, Log.LogTypes.Exception, MemoryAccessor.DecryptStringBlock(381984), string.Empty, ex);
                }
            }
        }

        /// <summary>
        /// Moves every reference to a task from oldTaskPath to newTaskPath. It retargets triggers,
        /// updates schedules (also passing the optional old and new names) and renames the
        /// companion file. The body runs only when ValidateKeyBlock(3044) returns true, and any
        /// exception is logged, not rethrown.
        /// </summary>
        public void RenameTaskFileWithSchedules(string oldTaskPath, string newTaskPath, string oldTaskName = "", string newTaskName = "")
        {
            if (MemoryAccessor.ValidateKeyBlock(3044))
            {
                try
                {
                    TriggerCollection triggerCollection = new TriggerCollection();
                    // Both paths are normalised to the relative form before comparison, because
                    // triggers store relative task paths.
                    oldTaskPath = Routines.ConvertToRelativePath(oldTaskPath);
                    newTaskPath = Routines.ConvertToRelativePath(newTaskPath);
                    ITrigger[] collection = triggerCollection.GetCollection(oldTaskPath);
                    if (collection != null)
                    {
                        for (int j = 0; j < collection.Length; j++)
                        {
                            if (collection[j].TaskPath.Equals(oldTaskPath))
                            {
                                // Each matching trigger gets the new path and is saved back
                                // through Edit under its existing Id. Triggers for other tasks
                                // returned by GetCollection are left alone.
                                collection[j].TaskPath = newTaskPath;
                                triggerCollection.Edit(collection[j].Id, collection[j]);
                            }
                        }
                    }
                    // Schedules are updated after the triggers. A failure here leaves the triggers
                    // already retargeted, and the exception is only logged.
                    new Schedule().UpdateTaskFilesInSchedules(oldTaskPath, newTaskPath, oldTaskName, newTaskName);
                    string path = Routines.GetApplicationPath();
                    // The companion path is derived exactly as in DeleteTask: product name
                    // replaced, extension replaced, appended to the application path.
                    path += Routines.ConvertToRelativePath(oldTaskPath).Replace(Routines.GetProductName(false), MemoryAccessor.DecryptStringBlock(382022));
                    path = path.Replace(Path.GetExtension(path), MemoryAccessor.DecryptStringBlock(382034));
                    if (File.Exists(path))
                    {
                        // The rename swaps the old file name (without extension) for the new one
                        // anywhere in the companion path. For example, old dir\job1.ext and new
                        // dir\job2.ext turn a companion ending in job1 plus the suffix into one
                        // ending in job2 plus the suffix. File.Move throws when the destination
                        // already exists; that exception is caught and logged.
                        File.Move(path, path.Replace(Path.GetFileNameWithoutExtension(oldTaskPath), Path.GetFileNameWithoutExtension(newTaskPath)));
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(Log.Modules.Common, Log.LogTypes.Exception, MemoryAccessor.DecryptStringBlock(382046), string.Empty, ex);
                }
            }
        }

        /// <summary>
        /// Returns string.Empty on success, or an error message from ApplicationPathMethods or from
        /// an exception. When Routines.GetDirectoryStructure returns null, no folder is created and
        /// the result is still empty, which InitializeApplication treats as success.
        /// </summary>
        private string CreateDirectoryStructure()
        {
            string message;
            try
            {
                ApplicationPathMethods applicationPathMethods = new ApplicationPathMethods();
                string[] directoryStructure = Routines.GetDirectoryStructure();
                if (directoryStructure != null)
                {
                    // The application folder itself is created first. Its error text is returned
                    // as-is and stops the method before any subfolder is made.
                    string message2 = applicationPathMethods.CreateApplicationFolder(this.applicationPath);
                    if (!string.IsNullOrEmpty(message2))
                    {
                        message = message2;
                        return message;
                    }
                    // Every entry of the directory structure is created beneath this subfolder of
                    // applicationPath, not directly under applicationPath.
                    string path = Path.Combine(this.applicationPath, MemoryAccessor.DecryptStringBlock(382092));
                    if (!Directory.Exists(path))
                    {
                        this.CreateDirectory(path);
                    }
                    // Entries are combined with the subfolder one by one. Because
                    // Directory.CreateDirectory builds missing parent folders, nested entries work
                    // in any order.
                    foreach (string p in directoryStructure)
                    {
                        string text = Path.Combine(path, p);
                        if (!Directory.Exists(text))
                        {
                            this.CreateDirectory(text);
                        }
                    }
                }
                message = string.Empty;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return message;
        }

        private void CreateSettingsFile()
        {
            // Not wrapped in a try: an exception here propagates to InitializeApplication, which
            // returns its message and skips the remaining setup steps.
            new DisplayColumns().CheckAndCreateSettingsXMLFile(this.applicationPath);
        }

        /// <summary>
        /// Seeds two folders under applicationPath\&lt;product name&gt; with files shipped under
        /// the startup folder, in two independent blocks. Each target folder is created if needed
        /// and filled only when it is judged empty. The method runs only when
        /// ValidateKeyBlock(3048) returns true, and any exception is logged.
        /// </summary>
        private void CopySampleFiles()
        {
            if (MemoryAccessor.ValidateKeyBlock(3048))
            {
                try
                {
                    string text = Path.Combine(this.applicationPath, Routines.GetProductName(false));
                    string path = Path.Combine(text, MemoryAccessor.DecryptStringBlock(382128));
                    path = Path.Combine(path, MemoryAccessor.DecryptStringBlock(382154));
                    // The folder is created when missing so that the emptiness check below always
                    // has a folder to inspect.
                    if (!Directory.Exists(path))
                    {
                        this.CreateDirectory(path);
                    }
                    if (Directory.Exists(path))
                    {
                        DirectoryInfo directoryInfo = new DirectoryInfo(path);
                        // The pattern is '*' followed by EnvironmentVariables.EXT_TASKFILE, so
                        // only files with the task extension count. A folder holding other files
                        // but no task files is still seeded.
                        if (directoryInfo.GetFiles(string.Concat(new object[]
                        {
                        '*',
                        EnvironmentVariables.EXT_TASKFILE
                        })).Count<FileInfo>() == 0)
                        {
                            // The source folder is reached step by step, and each level is checked
                            // for existence; if any level is missing, nothing is copied. The last
                            // level is checked inside CopyDirectoryFiles.
                            string text2 = Path.Combine(Application.StartupPath, Routines.GetProductName(false));
                            if (Directory.Exists(text2))
                            {
                                text2 = Path.Combine(text2, MemoryAccessor.DecryptStringBlock(382186));
                                if (Directory.Exists(text2))
                                {
                                    text2 = Path.Combine(text2, MemoryAccessor.DecryptStringBlock(382212));
                                    // Copying runs only into an otherwise task-free folder. A
                                    // same-named non-task file already present in the target still
                                    // makes CopyTo throw, which is logged below.
                                    this.CopyDirectoryFiles(text2, path);
                                }
                            }
                        }
                    }
                    string text3 = Path.Combine(text, MemoryAccessor.DecryptStringBlock(382244));
                    text3 = Path.Combine(text3, MemoryAccessor.DecryptStringBlock(382274));
                    if (!Directory.Exists(text3))
                    {
                        this.CreateDirectory(text3);
                    }
                    if (Directory.Exists(text3))
                    {
                        DirectoryInfo directoryInfo2 = new DirectoryInfo(text3);
                        // Unlike the first block, this one counts every file, so any existing file
                        // at all prevents seeding.
                        if (directoryInfo2.GetFiles().Count<FileInfo>() == 0)
                        {
                            string path2 = Path.Combine(Application.StartupPath, Routines.GetProductName(false));
                            if (Directory.Exists(path2))
                            {
                                path2 = Path.Combine(path2, MemoryAccessor.DecryptStringBlock(382310));
                                if (Directory.Exists(path2))
                                {
                                    path2 = Path.Combine(path2, MemoryAccessor.DecryptStringBlock(382340));
                                    // An exception from the first block skips this second block,
                                    // because both share one try.
                                    this.CopyDirectoryFiles(path2, text3);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(Log.Modules.Common, Log.LogTypes.Exception, MemoryAccessor.DecryptStringBlock(382376), string.Empty, ex);
                }
            }
        }

        /// <summary>
        /// Directory.CreateDirectory also creates missing parent folders and does nothing when the
        /// folder already exists.
        /// </summary>
        private void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Starts a process from the startup folder unless Routines.GetProcessByName already finds
        /// one running. Nothing is caught here, so a failure in Process.Start propagates to the
        /// caller. Inside InitializeApplication, that means CreateDefaultConfiguration and
        /// CheckSchemaFile are skipped.
        /// </summary>
        public void StartApplicationProcess()
        {
            Process processByName = Routines.GetProcessByName(Application.StartupPath, MemoryAccessor.DecryptStringBlock(382434), false);
            // The file must exist under Application.StartupPath. If it is absent, nothing is
            // started and no error is raised.
            if (processByName == null && File.Exists(Path.Combine(Application.StartupPath, MemoryAccessor.DecryptStringBlock(382482))))
            {
                Process.Start(Path.Combine(Application.StartupPath, MemoryAccessor.DecryptStringBlock(382538)));
            }
        }

        /// <summary>
        /// Does two things when ValidateKeyBlock(3052) returns false. First, it starts a hidden
        /// process from the startup folder if none with the given name is running. Second, it
        /// brings an XML file from the startup folder into the application path. Every exception is
        /// swallowed, so callers get no sign of failure.
        /// </summary>
        public void StartProcessAndSyncFile()
        {
            if (MemoryAccessor.ValidateKeyBlock(3052))
            {
                return;
            }
            try
            {
                Process[] processesByName = Process.GetProcessesByName(MemoryAccessor.DecryptStringBlock(382594));
                Process process;
                // Process.GetProcessesByName returns an empty array when nothing matches; the null
                // test is an extra guard.
                if (processesByName == null || processesByName.Length == 0)
                {
                    if (File.Exists(Path.Combine(Application.StartupPath, MemoryAccessor.DecryptStringBlock(382624))))
                    {
                        process = new Process();
                        process.StartInfo = new ProcessStartInfo(Path.Combine(Application.StartupPath, MemoryAccessor.DecryptStringBlock(382662)));
                        // The window style is set to Hidden, so the started process shows no
                        // visible window.
                        process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        process.Start();
                    }
                }
                string text = Path.Combine(Application.StartupPath, MemoryAccessor.DecryptStringBlock(382700));
                string text2 = Path.Combine(Routines.GetApplicationPath(), MemoryAccessor.DecryptStringBlock(382742));
                // Three cases. If the target is missing and the source exists, the file is copied
                // whole. If the target exists, the source's node is merged into it. If neither
                // exists, nothing happens. A target that exists is never overwritten by the copy.
                if (!File.Exists(text2) && File.Exists(text))
                {
                    File.Copy(text, text2);
                }
                else if (File.Exists(text2))
                {
                    this.MergeXmlIfExists(text, text2);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Calls MergeXmlNodes only when sourceFile exists and discards any exception. The target
        /// file's existence is checked by the caller, StartProcessAndSyncFile.
        /// </summary>
        internal void MergeXmlIfExists(string sourceFile, string targetFile)
        {
            try
            {
                if (File.Exists(sourceFile))
                {
                    this.MergeXmlNodes(sourceFile, targetFile);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies one XML node from sourceFile into targetFile when the target lacks the
        /// corresponding nodes. Both documents are loaded fresh, and the target is saved only when
        /// it changed. The method returns early when ValidateKeyBlock(3056) returns true, and any
        /// exception is discarded.
        /// </summary>
        internal void MergeXmlNodes(string sourceFile, string targetFile)
        {
            if (MemoryAccessor.ValidateKeyBlock(3056))
            {
                return;
            }
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With XmlResolver set to null, Load resolves no external DTDs or entities
                // referenced by the file.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(sourceFile);
                XmlNodeList xmlNodeList = xmlDocument.SelectNodes(MemoryAccessor.DecryptStringBlock(382784));
                // Indexing an empty XmlNodeList returns null rather than throwing, so this test
                // covers a source with no matching node.
                if (xmlNodeList != null && xmlNodeList[0] != null)
                {
                    XmlDocument xmlDocument2 = new XmlDocument();
                    xmlDocument2.XmlResolver = null;
                    xmlDocument2.Load(targetFile);
                    XmlNodeList xmlNodeList2 = xmlDocument2.SelectNodes(MemoryAccessor.DecryptStringBlock(382854));
                    // The merge happens only when the target has none of the queried nodes and a
                    // parent node exists to receive one. A target that already has such nodes is
                    // left unchanged.
                    if (xmlNodeList2.Count == 0 && xmlDocument2.SelectSingleNode(MemoryAccessor.DecryptStringBlock(382924)) != null)
                    {
                        // Only the first matching source node is copied, with all its children,
                        // because of the deep import. ImportNode is required because a node owned
                        // by another XmlDocument cannot be appended directly.
                        xmlDocument2.SelectSingleNode(MemoryAccessor.DecryptStringBlock(382984)).AppendChild(xmlDocument2.ImportNode(xmlNodeList[0], true));
                        xmlDocument2.Save(targetFile);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts a process from the startup folder with a fixed argument string, unless this is a
        /// runtime client or a process with the given name is already running. Nothing is caught
        /// here; when called from SelectApplicationFolder, failures surface in that method's
        /// message box.
        /// </summary>
        internal void LaunchProcessIfNotRunning()
        {
            if (Routines.IsRuntimeClient())
            {
                return;
            }
            Process[] processesByName = Process.GetProcessesByName(MemoryAccessor.DecryptStringBlock(383044));
            if (processesByName == null || processesByName.Length == 0)
            {
                if (File.Exists(Path.Combine(Application.StartupPath, MemoryAccessor.DecryptStringBlock(383072))))
                {
                    // The path and the argument string are each read from
                    // MemoryAccessor.DecryptStringBlock. The start happens only after the
                    // existence check on the file.
                    Process.Start(Path.Combine(Application.StartupPath, MemoryAccessor.DecryptStringBlock(383108)), MemoryAccessor.DecryptStringBlock(383144));
                }
            }
        }

        /// <summary>
        /// Returns true only when the user chose an existing folder and every step succeeded.
        /// Cancel, an empty or missing selection, any step's error message, or an exception all
        /// return false. Errors and exceptions are shown in a message box titled with the product
        /// title; a cancel or a missing folder returns false silently.
        /// </summary>
        public bool SelectApplicationFolder()
        {
            bool result;
            // The using block disposes the dialog on every return path, including the early ones
            // inside the try.
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                try
                {
                    string description = string.Empty;
                    folderBrowserDialog.Description = MemoryAccessor.DecryptStringBlock(383162);
                    // The dialog opens at the desktop, which is only a starting point; any folder
                    // the user picks is accepted if it exists.
                    folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (folderBrowserDialog.SelectedPath.Length > 0 && Directory.Exists(folderBrowserDialog.SelectedPath))
                        {
                            // The application folder is a fixed-name subfolder of the chosen
                            // folder. It is stored in the static
                            // ApplicationPathMethods.NewApplicationPath before the validation and
                            // creation calls.
                            string newApplicationPath = Path.Combine(folderBrowserDialog.SelectedPath, MemoryAccessor.DecryptStringBlock(383192));
                            ApplicationPathMethods applicationPathMethods = new ApplicationPathMethods();
                            ApplicationPathMethods.NewApplicationPath = newApplicationPath;
                            // The steps run in a fixed order: validate, create the folder, check
                            // access, update the registry, close applications, then initialize.
                            // The first step that returns a non-empty message stops the sequence.
                            // Steps already done, such as folder creation, are not undone.
                            description = applicationPathMethods.ValidatePath();
                            if (!description.Equals(string.Empty))
                            {
                                MessageBox.Show(description, Routines.GetProductTitle(), MessageBoxButtons.OK);
                                result = false;
                                return result;
                            }
                            description = applicationPathMethods.CreateApplicationFolder(ApplicationPathMethods.NewApplicationPath);
                            if (!description.Equals(string.Empty))
                            {
                                MessageBox.Show(description, Routines.GetProductTitle(), MessageBoxButtons.OK);
                                result = false;
                                return result;
                            }
                            description = applicationPathMethods.CheckAccessOfApplicationPath();
                            if (!description.Equals(string.Empty))
                            {
                                MessageBox.Show(description, Routines.GetProductTitle(), MessageBoxButtons.OK);
                                result = false;
                                return result;
                            }
                            description = applicationPathMethods.UpdateRegistry(false);
                            if (!description.Equals(string.Empty))
                            {
                                MessageBox.Show(description, Routines.GetProductTitle(), MessageBoxButtons.OK);
                                result = false;
                                return result;
                            }
                            description = applicationPathMethods.CloseApplications();
                            if (!description.Equals(string.Empty))
                            {
                                MessageBox.Show(description, Routines.GetProductTitle(), MessageBoxButtons.OK);
                                result = false;
                                return result;
                            }
                            // InitializeApplication re-reads Routines.GetApplicationPath, so it
                            // works with whatever path that call returns after the registry
                            // update.
                            description = this.InitializeApplication();
                            if (!description.Equals(string.Empty))
                            {
                                MessageBox.Show(description, Routines.GetProductTitle(), MessageBoxButtons.OK);
                                result = false;
                                return result;
                            }
                            // Both processes are handled only after initialization succeeded.
                            // StartProcessAndSyncFile swallows its own errors, so its outcome does
                            // not affect the true result.
                            this.LaunchProcessIfNotRunning();
                            this.StartProcessAndSyncFile();
                            result = true;
                            return result;
                        }
                    }
                    else
                    {
                        // A dialog closed without OK returns false without showing any message.
                        result = false;
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from any step, including LaunchProcessIfNotRunning, are shown
                    // with the Hand icon and end in a false result.
                    MessageBox.Show(ex.Message, Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // Also reached when OK was pressed but the selected path was empty or did not
                // exist. That case shows no message.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Bootstrapper.Initialize runs before the first call to Routines.GetApplicationPath, so
        /// the path is read only after that initialization.
        /// </summary>
        public ApplicationPathInstaller()
        {
            Bootstrapper.Initialize();
            this.applicationPath = Routines.GetApplicationPath();
        }

        /// <summary>
        /// The static constructor runs once, before the first instance is created. On first
        /// construction, Bootstrapper.Initialize is therefore called from here and again from the
        /// instance constructor.
        /// </summary>
        static ApplicationPathInstaller()
        {
            Bootstrapper.Initialize();
        }
    }
}
