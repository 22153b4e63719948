/*
 * Holds a test run's settings, the tree of TestCaseInfo tests, a dictionary of custom string
 * values and a list of logging devices, and saves or restores all of them as an XML profile. Start
 * loads the default profile and then runs the window's message loop. RunTestsInThread starts
 * RunTests on a worker thread, and RunTests walks the test tree through RunTest, RunChildTests and
 * RunChildTestsRandom. BreakOnChildResult passes failures up to parent tests and sets the shared
 * abort event, which Sleep, RunTests and AbortTestRun also use. Every message goes through Log,
 * which sends text only to the window while m_SafeLog is raised during profile loading. In and Out
 * change the shared depth m_Level, which Logi turns into indentation.
 */
namespace CSShell
{
    #region Usings

    using System;
    using System.IO;
    using System.Threading;
    using System.Reflection;
    using System.Collections;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// The actual Shell object
    /// </summary>
    public class TestShell : ITestShellAccess, ITestModuleAccess 
    {
        #region Constructors
        /// <summary>
        /// Basic Constructor
        /// </summary>
        /// <param name="Module">The TestModule object responsible for the shell.</param>
        public TestShell(TestModule Module)
        {
            // The module is stored first because Clear, DefaultPath and WindowTitle all read it.
            m_Module = Module;
            // The window must exist before Clear runs, because Clear installs it as the first
            // logging device.
            m_Window = new ShellWindow();
            Helper.Associate(m_Window, this, m_Module);
            // Clear also sets RandSeed through its property, so m_Rand is non-null as soon as
            // construction finishes.
            Clear();
        }
        #endregion

        // Internal utility functions

        #region General Utility Functions
        
        /// <summary>
        /// Put the shell into its default state.
        /// 
        /// This erases persistant data loaded.
        /// </summary>
        public void Clear()
        {
            // Every device is removed, the window included, and only the window is added back at
            // the end, so a cleared shell logs to the window alone. m_RunIterations, m_Quiet and
            // m_FileName are left as they were.
            Helper.RemoveAllLogDevices(m_LogDevices);
            m_CustomValues.Clear();
            m_Tests.Clear();
            m_DisableScreenSaver = true;
            m_ExitAfterRun = false;
            // This goes through the property rather than the field so that m_Rand is rebuilt. The
            // long tick count is cast to int, which in C#'s default unchecked context keeps only
            // its low 32 bits.
            RandSeed = (int)DateTime.Now.Ticks;
            m_RunAutomated = true;
            m_RunManual = true;
            m_RunRandom = false;
            m_RunStress = false;
            m_TopLevelStatsOn = true;
            m_TotalStatsOn = false;
            Helper.InstallLogDevice(m_LogDevices, m_Window);            
        }

        /// <summary>
        /// The default profile is loaded, or created, before the window is shown. Application.Run
        /// then blocks until Application.Exit is called, for example by Stop or by AfterSuite when
        /// ExitAfterRun is set.
        /// </summary>
        public void Start()
        {
            LoadDefaultProfile();
            Application.Run(m_Window);
        }

        /// <summary>
        /// If a run is active and the shell is not quiet, the user can cancel the exit, and
        /// answering No returns with the tests still running. Otherwise AbortTestRun runs on this
        /// thread and can block for two joins of up to 5000 ms each.
        /// </summary>
        public void Stop()
        {
            if (RunningTests)
            {
                if (!m_Quiet)
                {
                    DialogResult r = MessageBox.Show(m_Window,
                        "Tests are still running.  Abort?", "Abort tests and exit?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (r == DialogResult.No)
                        return;
                }
                AbortTestRun();
            }
            // Devices are detached only after the abort, so the abort messages still reach them.
            Helper.RemoveAllLogDevices(m_LogDevices);
            Application.Exit();
        }
        #endregion

        #region ITestShellAccess
        /// <summary>
        /// These explicit interface members hand out the shell and its module to code that holds
        /// only the interface. Their setters do nothing.
        /// </summary>
        TestShell ITestShellAccess.AccessShell
        {
            get { return this; } set {}
        }
        TestModule ITestModuleAccess.AccessModule
        {
            get { return Module; } set {}
        }

        #endregion

        #region Custom Save/Load Object Pairs
        /// <summary>
        /// Save a custom value into the dictionary.  If the name already exists, 
        /// its value will be overwritten.
        /// </summary>
        /// <param name="Name">Key name of the value</param>
        /// <param name="Value">The value to save</param>
        public void SaveValue(string Name, string Value)
        {
            // Contains is checked first because IDictionary.Add throws on a key that already
            // exists. m_CustomValues can be any IDictionary after a profile load, not only the
            // original Hashtable.
            if (m_CustomValues.Contains(Name))
                m_CustomValues[Name] = Value;
            else
                m_CustomValues.Add(Name, Value);
        }

        /// <summary>
        /// Loads a value form the dictionary.  If no such value exists with the
        /// given name, then an empty string is returned.
        /// 
        /// Modules will likely check also to see if the string is empty or null.
        /// </summary>
        /// <param name="Name">Key name of the value to load</param>
        /// <returns>The value, or empty string on failure.</returns>
        public string LoadValue(string Name)
        {
            // A missing name makes GetObject yield null, so ToString throws, and that failure
            // becomes the empty string, as does any other exception.
            try
            {
                return Helper.GetObject(m_CustomValues, Name).ToString();
            }
            catch { return ""; }
        }
        #endregion
        
        #region Profiles

        /// <summary>
        /// The file name of the current profile, as viewed on the window title bar.
        /// </summary>
        private string m_FileName = "";
        /// <summary>
        /// Setting this does not refresh the window title. SaveToFile and LoadFromFile do that
        /// themselves.
        /// </summary>
        public string FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }

        private string m_DefaultPath = "";
        /// <summary>
        /// The path is derived lazily. Any stored value that does not end in a backslash, including
        /// the initial empty string, is replaced by the directory of the module's assembly.
        /// </summary>
        public string DefaultPath
        {
            get
            {
                if (!m_DefaultPath.EndsWith("\\"))
                {
                    m_DefaultPath = m_Module.GetType().Assembly.Location;
                    // The trailing backslash is kept, so C:\Tests\Mod.dll becomes C:\Tests\ and
                    // the profile name can be appended directly.
                    m_DefaultPath = m_DefaultPath.Substring(0,m_DefaultPath.LastIndexOf("\\")+1);
                }
                return m_DefaultPath;
            }
            set { m_DefaultPath=value; }
        }

        /// <summary>
        /// Gets the name of the default profile.  This is the default profile's
        /// file name, and does not include any directory information.
        /// 
        /// Prefix it with DefaultPath for the full path of the file name for
        /// load and save methods.
        /// </summary>
        public string DefaultProfileName
        {
            get 
            { 
                string str = this.m_Module.Name + "-defaults.xml"; 
                // Character codes 0 to 31 (the ASCII control characters) in the module name are
                // replaced with underscores, so a name containing a tab still yields a usable file
                // name.
                for (int i = 0; i < 32; i++) str = str.Replace((char)i,'_');
                return str;
            }
        }

        public bool IsUsingDefaultProfile
        {
            get
            {
                // Only the end of the path is compared, so a file with the default name in another
                // directory also counts as the default profile.
                return m_FileName.EndsWith(DefaultProfileName);
            }
        }

        /// <summary>
        /// Loads the default profile, or creates it if it does not exist yet.
        /// </summary>
        /// <returns>True on success</returns>
        public bool LoadDefaultProfile()
        {
            // Clearing first stops settings from an earlier profile leaking in. When no file
            // exists yet, this freshly cleared state is written out as the new default file.
            Clear();
            m_FileName = DefaultPath + DefaultProfileName;
            if (File.Exists(m_FileName))
                return LoadFromFile(m_FileName, true);
            else
                return SaveToFile(m_FileName);
        }

        public bool SaveDefaultProfile()
        {
            // SaveToFile records its argument in m_FileName, so after this call the default file
            // becomes the current profile.
            return SaveToFile(DefaultPath + DefaultProfileName);
        }

        /// <summary>
        /// Persists the current profile to disc.
        /// </summary>
        /// <param name="FileName">the path/name to use when saving</param>
        /// <returns>True on success</returns>
        public bool SaveToFile(string FileName)
        {
            // Each Logi followed by In indents everything after it by one level until the matching
            // Out. Both the success path and the failure path call Out once to close this level.
            Logi("Generating XML Profile ...\n", LogStyle.Informational); In();

            // Hallo!  I build the entire XML string and save that to the file with just
            // one line at the end of this method!
            m_FileName = FileName;

            // The file name and title change before anything is written, so they show the new name
            // even if the save later fails.
            m_Window.Text = WindowTitle;

            Logi("Notifying TestModule (" + m_Module.Name + ")\n");
            // The module is notified before anything is gathered, so values it stores with
            // SaveValue here are included in CustomValues below.
            m_Module.SavingProfile(this);

            StorageNode TopLevel = new StorageNode();

            Logi("Writing primitive shell attributes\n");
            // The header holds flat string attributes that LoadFromFile_ reads back under the same
            // keys. Loading accepts only a Version that parses to 1.1.
            TopLevel.Header.Add("Version", "1.1");
            TopLevel.Header.Add("RunIterations", m_RunIterations.ToString());
            TopLevel.Header.Add("ExitAfterRun", m_ExitAfterRun.ToString());
            TopLevel.Header.Add("RunRandom", m_RunRandom.ToString());
            TopLevel.Header.Add("RandSeed", m_RandSeed.ToString());
            TopLevel.Header.Add("RunAutomated", m_RunAutomated.ToString());
            TopLevel.Header.Add("RunManual", m_RunManual.ToString());
            TopLevel.Header.Add("DisableScreenSaver", m_DisableScreenSaver.ToString());
            TopLevel.Header.Add("Stress",m_RunStress.ToString());
            // Quiet is saved as well, so a restored profile also decides whether load failures
            // show dialogs.
            TopLevel.Header.Add("Quiet",m_Quiet.ToString());

            Logi("Saving Logging Devices ...\n"); In();
            ArrayList LogDevices = new ArrayList();
            // For each device, the profile records its name, its full type name and the file path
            // of the module that declares its type. LoadLogDevice uses all three to recreate the
            // device through reflection.
            foreach (ILogging d in this.m_LogDevices)
            {
                StorageNode DevStore = new StorageNode();
                Type t = d.GetType();

                DevStore.Header.Add("Name", d.Name);
                DevStore.Header.Add("Class", t.FullName);
                DevStore.Header.Add("File", t.Module.FullyQualifiedName);

                Logi(d.Name + " (" + t.FullName + ")\n");

                // Only devices that implement ITextStorage add their own state, written into the
                // node body.
                ITextStorage itext = d as ITextStorage;
                if (itext != null)
                {
                    itext.SaveTo(DevStore.Body);
                }

                LogDevices.Add(DevStore);
            }
            Out(); // saving Logging Devices

            // The devices are stored as a list. The loader also accepts a single node under this
            // key.
            TopLevel.Body.Add("LogDevice", LogDevices);

            Logi("Writing custom string values\n");
            TopLevel.Body.Add("CustomValues", m_CustomValues);

            Logi("Writing test cases\n");
            // The loader reads the test tree back from the body's TC entry.
            TestCaseInfo.PersistTestCases(m_Tests, TopLevel.Body);

            Logi("Saving XML file \"" + FileName + "\" ...\n");
            // CSSHELL is the root name, and LoadFromFile_ expects the same name when reading.
            if (!TopLevel.SaveToFile("CSSHELL", FileName))
            {
                // Out comes first so the failure message is printed at the outer indentation.
                Out(); Logi("Failed to save XML profile \"" + FileName + "\"!\n",LogStyle.Bad);
                return false;
            }

            Out(); Logi("Successfully saved XML profile \"" + FileName + "\"\n",LogStyle.Good);
            return true;
        }

        public bool SaveToFile()
        {
            return SaveToFile(m_FileName);
        }

        /// <summary>
        /// Loads the profile, or file created by the Shell with all execution parameters.
        /// </summary>
        /// <param name="FileName">The path/name of the profile to load.</param>
        /// <returns>True on success</returns>
        public bool LoadFromFile(string FileName) { return LoadFromFile(FileName, false); }
        /// <summary>
        /// Loads the profile, or file created by the Shell with all execution parameters,
        /// from the current file name.
        /// </summary>
        /// <returns>True on success</returns>
        public bool LoadFromFile() { return LoadFromFile(m_FileName, false); }


        /// <summary>
        /// Default tells the error handling whether this load was the default profile, which
        /// decides what to fall back to.
        /// </summary>
        public bool LoadFromFile(string FileName, bool Default)
        {
            // While m_SafeLog is above zero, Log writes only to the window, because the load
            // clears the device list and rebuilds it.
            m_SafeLog++;
            Logi("Loading XML profile \"" + FileName + "\" ...\n", LogStyle.Informational); In();
            m_FileName = FileName;

            // A failed load may leave part of a profile applied. The catch below offers to replace
            // that state.
            try
            {
                // Wrap the  meat of the method in an exception handler so 
                // we can undo any partial load that did occur.
                LoadFromFile_(FileName,Default);
            }
            catch (Exception e)
            {
                // The depth left by a partial load is unknown, so indentation is reset to zero
                // rather than unwound with Out.
                m_Level = 0;

                Logi("Failed to load XML profile \"" + FileName + "\"!\n",LogStyle.Bad);
                Logi("Load profile exception: " + e.Message + "\n",LogStyle.Bad);                

                // In quiet mode, a failed normal load falls back to the default profile. A failed
                // default load only clears, since loading the default again would repeat the same
                // failure.
                if (m_Quiet)
                {
                    if (!Default)
                        LoadDefaultProfile();
                    else
                        Clear();
                }
                else
                {
                    DialogResult r; // this is used twice, so be the only var
                    if (!Default)
                    {
                        r = MessageBox.Show(m_Window,
                            "An exception occurred while attempting to load the profile.  The profile may " +
                            "have been partially loaded.  Load the default profile (this will not effect the file)?\n\n" +
                            "File: \"" + FileName + "\"\n" +
                            "Exception: \"" + e.Message + "\"",
                            "Clear current profile?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (r == DialogResult.Yes)
                            LoadDefaultProfile();
                    }
                    else
                    {
                        r = MessageBox.Show(m_Window,
                            "An exception occurred while attempting to load the default profile.  The profile may " +
                            "have been partially loaded.  Clear the current profile to a blank state (this will not effect the file)?\n\n" +
                            "File: \"" + FileName + "\"\n" +
                            "Exception: \"" + e.Message + "\"",
                            "Clear current profile?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (r == DialogResult.Yes)
                            Clear();
                    }
                }
                return false;
            }
            finally
            {
                // This runs on both paths. The fallback in the catch calls LoadDefaultProfile,
                // which raises and lowers the counter again inside this one.
                m_SafeLog--;
            }

            // The title is refreshed only on success. On failure the fallback has already set it,
            // or it keeps the old name.
            m_Window.Text = WindowTitle;

            Out(); Logi("Successfully loaded XML profile \"" + FileName + "\"!\n",LogStyle.Good);
            return true;
        }


        /// <summary>
        /// Any step that fails throws, and LoadFromFile catches it and shows the message. Steps
        /// with their own checks throw SystemException with text meant for the user.
        /// </summary>
        private void LoadFromFile_(string FileName, bool Default)
        {
            Logi("Clearing current data\n");
            // Clear runs before anything is read, so settings missing from the file fall back to
            // their cleared values.
            Clear();

            StorageNode TopLevel = new StorageNode();

            Logi("Loading and parsing XML\n", LogStyle.Informational);
            if (!TopLevel.LoadFromFile("CSSHELL", FileName))
                throw new SystemException("Failed to read and parse file");

            object v;
            v = Helper.GetObject(TopLevel.Header, "Version");
            if (v == null)
                throw new SystemException("Profile does not contain version!");

            Logi("Checking version compatibility (" + v + " <> 1.1?)\n");
            // The invariant culture makes sure "1.1" is not misread where the decimal separator is
            // a comma. The parsed float equals the 1.1f literal exactly, so the version written by
            // SaveToFile is accepted.
            if (float.Parse(v.ToString(), System.Globalization.CultureInfo.InvariantCulture) != 1.1f)
                throw new SystemException("Cannot parse this version of profile!");

            Logi("Reading primitive root attributes\n"); In();
            // The outer try/finally pairs Out with the In above even when an attribute throws.
            try // for smaller try/finally block
            {
                try // catch this exception in case file is bad
                {
                    // A missing key makes GetObject return null, so ToString throws a
                    // NullReferenceException, which is turned into a clearer message below. A
                    // value that fails to parse throws FormatException, which goes on to
                    // LoadFromFile.
                    m_RunIterations = uint.Parse(Helper.GetObject(TopLevel.Header, "RunIterations").ToString());
                    Logi("Run Iterations = " + m_RunIterations + "\n");

                    m_ExitAfterRun = bool.Parse(Helper.GetObject(TopLevel.Header, "ExitAfterRun").ToString());
                    Logi("Exit After Run = " + m_ExitAfterRun + "\n");
                    
                    m_RunRandom = bool.Parse(Helper.GetObject(TopLevel.Header, "RunRandom").ToString());
                    Logi("Run Random = " + m_RunRandom + "\n");

                    // This uses the property, so m_Rand is reseeded and a saved seed repeats the
                    // same random test order.
                    RandSeed = int.Parse(Helper.GetObject(TopLevel.Header, "RandSeed").ToString());
                    Logi("Random Seed = " + m_RandSeed + "\n");

                    m_RunAutomated = bool.Parse(Helper.GetObject(TopLevel.Header, "RunAutomated").ToString());
                    Logi("Run Automated = " + m_RunAutomated + "\n");

                    m_RunManual = bool.Parse(Helper.GetObject(TopLevel.Header, "RunManual").ToString());
                    Logi("Run Manual = " + m_RunManual + "\n");

                    m_DisableScreenSaver = bool.Parse(Helper.GetObject(TopLevel.Header, "DisableScreenSaver").ToString());
                    Logi("Disable Screen Saver = " + m_DisableScreenSaver + "\n");

                    m_RunStress = bool.Parse(Helper.GetObject(TopLevel.Header, "Stress").ToString());
                    Logi("Stress = " + m_RunStress + "\n");

                    // Quiet is read here, so its loaded value already decides how LoadFromFile
                    // reports any failure later in this same load.
                    m_Quiet = bool.Parse(Helper.GetObject(TopLevel.Header, "Quiet").ToString());
                    Logi("Quiet = " + m_Quiet + "\n");
                }
                catch (NullReferenceException)
                {
                    throw new SystemException("One or more primitive root attributes is missing!");
                }
            }
            finally { Out(); } // primitive attributes            

            Logi("Loading log devices ...\n"); In();
            // A single device may come back as a lone node rather than as a list, so both shapes
            // are handled.
            object obj = Helper.GetObject(TopLevel.Body, "LogDevice");
            if (obj != null)
            {
                if (obj is IList)
                {
                    foreach (StorageNode s in (obj as IList))
                        LoadLogDevice(s);
                }
                else // guess it wasn't an IList, so must be single
                    LoadLogDevice(obj as StorageNode);
            }
            Out(); // loading log devices

            Logi("Loading custom values\n");
            object cv = Helper.GetObject(TopLevel.Body, "CustomValues");
            if (cv != null)
            {
                // The values may come back as a node whose body is the dictionary, or as the
                // dictionary itself. Either way the loaded dictionary replaces m_CustomValues
                // rather than being merged into it.
                if (cv is StorageNode)
                {
                    StorageNode s = (cv as StorageNode);
                    m_CustomValues = s.Body;
                }
                else if (cv is IDictionary)
                    m_CustomValues = (cv as IDictionary);
            }

            Logi("Loading test cases\n"); In();
            // BaseTests is a static member set to this module's tests just before LoadTestCases
            // runs, so these two lines must stay in this order.
            TestCaseInfo.BaseTests = m_Module.Tests;
            TestCaseInfo.LoadTestCases(TopLevel.Body["TC"], m_Tests);
            Logi("Loaded " + m_Tests.Count + " top-level tests\n");
            Out(); // Loading Test Cases
            
            Logi("Notifying TestModule (" + m_Module.Name + ")\n");
            // The module is notified last, after the custom values are in place, so it can read
            // them with LoadValue.
            m_Module.LoadingProfile(this);
        }


        /// <summary>
        /// A private method to load and create log devices used to save/load
        /// file data.
        /// </summary>
        /// <param name="DeviceStore"></param>
        private void LoadLogDevice(StorageNode DeviceStore)
        {
            // A null node is skipped before the counter is raised, so the counter stays balanced.
            if (DeviceStore == null)
                return;
            m_SafeLog++;

            object cls = Helper.GetObject(DeviceStore.Header, "CLASS");
            object file = Helper.GetObject(DeviceStore.Header, "FILE");
            object name = Helper.GetObject(DeviceStore.Header, "NAME");

            ILogging dev = null;
            Type type;
            object[] args;
            Assembly asm;
            object[] ctorArgs;

            Logi("Loading log device \"" + name.ToString() + "\" (" + cls + ")\n"); In();

            // The window is matched by type name and reused instead of being created again. Clear
            // has already installed it, so it is not installed a second time, but its saved state
            // still loads below.
            if (cls.ToString() == m_Window.GetType().FullName)
                dev = m_Window;
            else if (cls.ToString() == this.GetType().FullName)
                Logi("Shell cannot be loaded as a logging device!\n", LogStyle.Bad);
            else
            {
                try
                {
                    // A type name without an assembly is resolved by Type.GetType only in the
                    // calling assembly and mscorlib. The constructor must take the device name as
                    // its single argument.
                    type = Type.GetType(cls.ToString(), true);
                    args = new object[] { name };
                    dev = Activator.CreateInstance(type, args) as ILogging;
                    if (dev == null)
                        throw new SystemException("Type does not support logging");
                    Helper.InstallLogDevice(m_LogDevices, dev);
                }
                catch
                {
                    try
                    {
                        // This fallback loads the assembly from the recorded file path and creates
                        // the type by name, ignoring case, with the same single name argument.
                        asm = Assembly.LoadFrom(file.ToString());
                        if (asm == null)
                            throw new SystemException("Failed to load assembly");
                        ctorArgs = new object[] { name };
                        dev = asm.CreateInstance(cls.ToString(), true,
                            BindingFlags.CreateInstance | BindingFlags.ExactBinding,
                            null, ctorArgs, null, null) as ILogging;
                        if (dev == null)
                            throw new SystemException("Type does not support logging");
                        Helper.InstallLogDevice(m_LogDevices, dev);
                    }
                    catch
                    {
                        // Failure on both paths leaves dev null, so no saved state is applied and
                        // loading moves on to the next device.
                        Logi("Unable to create instance of logging device\n", LogStyle.Bad);
                        dev = null;
                    }
                }
            }

            // A device that does not implement ITextStorage, or could not be created, just skips
            // restoring saved data.
            ITextStorage itext = dev as ITextStorage;
            if (itext != null)
            {
                Logi("Loading persisted device data\n");
                itext.LoadFrom(DeviceStore.Body);
            }
            Out(); // installing a logging device
            m_SafeLog--;
        }

        #endregion

        #region Test Management and Execution

        #region Test Running Thread Control

        /// <summary>
        /// The wait is on the abort event rather than Thread.Sleep, so an abort wakes a sleeping
        /// test at once. The TestException that follows becomes the test's AbortAll result in
        /// RunTheTest. uint.MaxValue casts to -1, which WaitOne treats as an infinite wait.
        /// </summary>
        public void Sleep(uint Millis)
        {
            if (m_AbortRun.WaitOne((int)Millis, false))
                throw new TestException(TestResult.AbortAll);
        }

        public bool RunningTests
        {
            get
            {
                // This is false before the first run and after the worker thread has ended.
                return (m_TestThread != null && m_TestThread.IsAlive);
            }
        }

        public bool AbortingTests
        {
            get
            {
                return (m_AbortThread != null && m_AbortThread.IsAlive);
            }
        }

        /// <summary>
        /// In quiet mode, a request made while a run is active is ignored. Otherwise the question
        /// repeats while the user answers No and the run is still alive. If the run ends after a
        /// No, result is still No, so nothing new starts. Only Yes aborts the current run and
        /// starts a new one.
        /// </summary>
        public void RunTestsInThread()
        {
            if (m_TestThread != null && m_TestThread.IsAlive)
            {
                if (m_Quiet) return;
                DialogResult result;
                do
                {
                    result = MessageBox.Show(m_Window, "There are currently tests running, abort?", "Abort test run?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                }
                while (result == DialogResult.No && m_TestThread != null && m_TestThread.IsAlive);
                if (result == DialogResult.Yes)
                    AbortTestRun();
                else return;
            }
            // RunTests runs on a new worker thread, and the window thread returns at once.
            m_TestThread = new Thread(new ThreadStart(RunTests));
            Logi("Starting Test Thread\n");
            m_TestThread.Start();
        }

        /// <summary>
        /// Each device is associated with the shell and module before its BeforeSuite call. Devices
        /// are notified before the module.
        /// </summary>
        protected void BeforeSuite()
        {
            foreach (ILogging d in m_LogDevices)
            {
                Helper.Associate(d, this, m_Module);
                d.BeforeSuite(m_Tests);
            }
            m_Module.BeforeSuite(this, m_Tests);
        }

        public void RunTests()
        {
            // Indentation starts from zero for every run.
            m_Level = 0;
            // This clears an abort left set by an earlier run, for example by a top-level break in
            // its last iteration.
            m_AbortRun.Reset();
            // Both counters restart, so the statistics cover this run only.
            m_TopLevelStats.Reset(); m_TotalStats.Reset();
            BeforeSuite();
            Log(0, "Starting Tests:" + m_Module.Name + ":[" + DateTime.Now.ToString("ddd MMM dd HH:mm:ss yyyy") + "]\n", LogStyle.Important);            
            try
            {
                uint i;
                // The loop runs m_RunIterations times, or forever in stress mode, where i wraps
                // back to zero. With 3 iterations it goes 0, 1, 2, 0, and so on. With
                // RunIterations 0 and stress off, no tests run.
                for (i = 0; (i < m_RunIterations) || m_RunStress; i++)
                {
                    if (i >= m_RunIterations) i = 0;
                    foreach (TestCaseInfo t in m_Tests)
                        t.ResetResult();
                    if (m_RunRandom)
                        RunChildTestsRandom(null, m_Tests);
                    else
                        RunChildTests(null, m_Tests);
                    // Both counters add up results across iterations. The top-level counter counts
                    // only the listed tests, while the total counter also counts every child
                    // recursively.
                    m_TopLevelStats.AddResults(m_Tests);
                    m_TotalStats.AddResults(m_Tests);
                    // A zero-timeout poll. An abort set by a top-level BreakOnChildResult or by
                    // AbortTestRun ends the loop after the current iteration, and the event is
                    // reset so it does not affect the next run.
                    if (m_AbortRun.WaitOne(0, false))
                    {
                        m_AbortRun.Reset();
                        Log(0, "Test run aborting softly!\n", LogStyle.Important);
                        break;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // AbortTestRun's Thread.Abort lands here. The runtime raises the exception again
                // at the end of this catch, but the finally still runs.
                Log(0, "Test run forcefully aborted!\n", LogStyle.Horrible);
            }
            finally
            {
                // The closing log, the statistics and AfterSuite run on every exit path, including
                // a forced abort.
                Log(0, "Finished Tests:" + m_Module.Name + ":[" + DateTime.Now.ToString("ddd MMM dd HH:mm:ss yyyy") + "]\n", LogStyle.Important);
                if (m_TopLevelStatsOn)
                {
                    Logi(0, "Top Level Statistics\n");
                    m_TopLevelStats.Log(this);
                }
                if (m_TotalStatsOn)
                {
                    Log(0, "Total Statistics\n");
                    m_TotalStats.Log(this);
                }
                AfterSuite();
            }
        }

        /// <summary>
        /// The module is notified before the devices, the reverse of BeforeSuite. ExitAfterRun ends
        /// the application once a run completes.
        /// </summary>
        protected void AfterSuite()
        {
            m_Module.AfterSuite(this, m_Tests);
            foreach (ILogging d in m_LogDevices) d.AfterSuite(m_Tests);
            if (m_ExitAfterRun)
                Application.Exit();
        }

        /// <summary>
        /// Devices are notified before the module here, and AfterTest uses the reverse order, so
        /// the notifications nest.
        /// </summary>
        protected void BeforeTest(TestCaseInfo Test)
        {
            foreach (ILogging d in m_LogDevices) d.BeforeTest(Test);            
            m_Module.BeforeTest(this, Test);
        }

        protected void RunTheTest(TestCaseInfo Test)
        {
            try
            {
                // Function is the test body. It gets the shell so it can log, sleep and use Rand.
                Test.Result = Test.Function(this, Test);
                // ReverseResult swaps only Passed and Failed, and every other result is kept. For
                // example, Passed becomes Failed and is logged as "Reversing result from Passed to
                // Failed".
                if (Test.ReverseResult)
                    if (Test.Result == TestResult.Passed || Test.Result == TestResult.Failed)
                    {
                        Logi("Reversing result from " + Test.Result + " to ");
                        if (Test.Result == TestResult.Passed)
                            Test.Result = TestResult.Failed;
                        else
                            Test.Result = TestResult.Passed;
                        Log(Test.Result + "\n");
                    }
            }
            catch (TestException e)
            {
                // A TestException carries its own result, such as the AbortAll thrown by Sleep.
                Test.Result = e.Result;
            }
            catch (ThreadAbortException)
            {
                // AbortAll is recorded here, and the runtime raises the exception again, so the
                // handler in RunTests still sees the forced abort.
                Test.Result = TestResult.AbortAll;
            }
        }

        protected void RunTest(TestCaseInfo Test)
        {
            // A test is skipped when its kind, manual or automated, is switched off. Its children
            // are skipped with it.
            if ((Test.ManualTest && !m_RunManual) ||
                (!Test.ManualTest && !m_RunAutomated))
            {
                Test.ResetResult();
                Logi("Skip:" + Test.FullPath + " [" + DateTime.Now.ToString("ddd MMM dd HH:mm:ss yyyy") + "]\n", LogStyle.Informational);
                return;
            }

            Logi("Run(" + Test.Iterations + "x): " + Test.FullPath +
                " [" + DateTime.Now.ToString("ddd MMM dd HH:mm:ss yyyy") + "]\n", LogStyle.Important);
            In();
            int i;
            // Each iteration runs the test and then its children. Children can lower Test.Result
            // through BreakOnChildResult, hence the second check. With 3 iterations failing on the
            // second, the break leaves i at 1 and the log shows "(1/3x)". If every iteration
            // passes, it shows "(3/3x)".
            for (i = 0; i < Test.Iterations; i++)
            {
                BeforeTest(Test);
                RunTheTest(Test);
                AfterTest(Test);
                if (Test.Result != TestResult.Passed && Test.Result != TestResult.Ignored)
                {
                    // AfterChildTests still fires when the test's own failure means its children
                    // are not run.
                    AfterChildTests(Test);
                    break;
                }
                if (Test.RandomOrder)
                    RunChildTestsRandom(Test);
                else
                    RunChildTests(Test);
                AfterChildTests(Test);
                if (Test.Result != TestResult.Passed && Test.Result != TestResult.Ignored)
                {
                    break;
                }
            }
            LogStyle s;
            // This maps the final result to a display style. Failed and Abort share the Bad style.
            switch (Test.Result)
            {
                case TestResult.Passed: s = LogStyle.Good; break;
                case TestResult.Ignored: s = LogStyle.Unimportant; break;
                case TestResult.Failed:
                case TestResult.Abort: s = LogStyle.Bad; break;
                case TestResult.AbortAll: s = LogStyle.Horrible; break;
                default: s = LogStyle.Normal; break;
            }
            // Out comes first so the result line lines up with its Run line.
            Out();
            Logi(Test.Result.ToString().ToUpper() + ": " + Test.FullPath +
                " [" + DateTime.Now.ToString("ddd MMM dd HH:mm:ss yyyy") + "]" +
                " (" + i + "/" + Test.Iterations + "x)\n", s);
        }

        protected void AfterTest(TestCaseInfo Test)
        {
            m_Module.AfterTest(this, Test);
            foreach (ILogging d in m_LogDevices) d.AfterTest(Test);

        }

        /// <summary>
        /// Run the child tests of a test in a normal order.
        /// </summary>
        /// <param name="Parent">The test whose children are run.</param>
        public void RunChildTests(TestCaseInfo Parent)
        {
            // A test with no children adds no header and no indentation.
            if (Parent.Children.Count < 1)
                return;
            Logi("Running Child Tests of \"" + Parent.Name + "\"\n", LogStyle.Informational);
            In();
            RunChildTests(Parent, Parent.Children);
            Out();
        }

        /// <summary>
        /// Run tests in a normal order.
        /// </summary>
        /// <param name="Parent">THe parent tests of the test cases in Tests.  If this
        /// is null, then the parent is the top-level Shell.</param>
        /// <param name="Tests">The list of tests to run</param>
        public void RunChildTests(TestCaseInfo Parent, IList Tests)
        {
            // A null Parent means the top-level list, and in that case BreakOnChildResult sets the
            // shared abort event instead of changing a parent's result.
            foreach (TestCaseInfo t in Tests)
            {            
                RunTest(t);
                if (BreakOnChildResult(Parent, t))
                {
                    break;
                }
            }
        }

        /// <summary>	
        /// Run the child tests of a test randomly.
        /// </summary>
        /// <param name="Parent">The test whose children are run.</param>
        protected void RunChildTestsRandom(TestCaseInfo Parent)
        {
            // A test with no children adds no header and no indentation.
            if (Parent.Children.Count < 1)
                return;
            Logi("Randomly Running Child Tests of \"" + Parent.Name + "\"\n", LogStyle.Informational);
            In();
            RunChildTestsRandom(Parent, Parent.Children);
            Out();
        
        }
        
        /// <summary>	
        /// Run child tests randomly.
        /// </summary>
        /// <param name="Parent">THe parent tests of the test cases in Tests.  If this
        /// is null, then the parent is the top-level Shell.</param>
        /// <param name="Tests">The list of tests to randomize and run.</param>
        protected void RunChildTestsRandom(TestCaseInfo Parent, IList Tests)
        {
            // This builds a random order by putting each test into a random empty slot of r,
            // drawing again when the slot is taken. With three tests A, B, C and draws 2, 2, 0, 1,
            // the order becomes B, C, A. m_Rand follows RandSeed, so the same seed gives the same
            // order for the same sequence of draws. An empty list runs nothing.
            ArrayList r = new ArrayList();
            int i = 0, j=0;
            for (i = 0; i < Tests.Count; i++)
                r.Add(null);

            for (i = 0; i < Tests.Count; )
            {
                do
                {
                    j = m_Rand.Next(Tests.Count);
                } while (r[j] != null);
                
                r[j] = Tests[i];
                i++;
            }

            foreach (TestCaseInfo t in r)
            {
                RunTest(t);
                // breakign out if we need to 
                if (BreakOnChildResult(Parent, t))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// The module is notified before the devices.
        /// </summary>
        protected void AfterChildTests(TestCaseInfo Test)
        {            
            m_Module.AfterChildTests(this, Test);
            foreach (ILogging d in m_LogDevices) d.AfterChildTests(Test);
        }

        /// <summary>
        /// Abort, or Failed with ExitParOnFail, stops the remaining siblings and marks the parent
        /// Failed. AbortAll marks the parent AbortAll, and each level then breaks in turn until the
        /// top sets the abort event. A plain Failed marks the parent Failed but lets siblings
        /// continue. Returns true when the caller should stop running siblings.
        /// </summary>
        protected bool BreakOnChildResult(TestCaseInfo Parent, TestCaseInfo Child)
        {
            if (Child.Result == TestResult.Abort ||
                (Child.Result == TestResult.Failed && Child.ExitParOnFail))
            {
                if (Parent == null)
                    m_AbortRun.Set();
                else
                    Parent.Result = TestResult.Failed;
                return true;
            }
            else if (Child.Result == TestResult.AbortAll)
            {
                if (Parent == null)
                    m_AbortRun.Set();
                else
                    Parent.Result = TestResult.AbortAll;
                return true;
            }
            else if (Child.Result == TestResult.Failed)
            {                
                if (Parent != null)
                    Parent.Result = TestResult.Failed;                    
                return false;
            }
            return false;
        }

        #region Aborting Test Run

        /// <summary>
        /// The abort runs on its own thread, so the caller does not block on AbortTestRun's joins.
        /// A request is ignored while an earlier abort thread is still alive.
        /// </summary>
        public void AbortInNewThread()
        {
            if (m_AbortThread == null || !m_AbortThread.IsAlive)
            {
                m_AbortThread = new Thread(new ThreadStart(AbortTestRun));
                m_AbortThread.Start();
            }
        }

        /// <summary>
        /// First a soft abort: the event wakes any Sleep and stops RunTests after its iteration,
        /// and the thread gets up to 5000 ms to finish. After that, Thread.Abort raises
        /// ThreadAbortException in the worker, which gets another 5000 ms before the failure is
        /// logged.
        /// </summary>
        public void AbortTestRun()
        {
            int millis = 5000;
            Log(0, "Aborting test run ... \n", LogStyle.Horrible);
            m_AbortRun.Set();
            if (!m_TestThread.Join(millis))
            {
                this.m_TestThread.Abort();
                if (!this.m_TestThread.Join(millis))
                    Log(0, "Could not abort test run!\n", LogStyle.Horrible);
            }
        }
        #endregion

        #endregion

        #region Properties

        private bool m_RunStress = false;
        public bool Stress
        {
            get { return m_RunStress; }
            set { m_RunStress = value; }
        }

        private uint m_RunIterations = 1;
        public uint RunIterations
        {
            get { return m_RunIterations; }
            set { m_RunIterations = value; }
        }

        private bool m_ExitAfterRun = false;
        public bool ExitAfterRun
        {
            get { return m_ExitAfterRun; }
            set { m_ExitAfterRun = value; }
        }

        private bool m_RunRandom = false;
        public bool RunRandom
        {
            get { return m_RunRandom; }
            set { m_RunRandom = value; }
        }

        /// <summary>
        /// The setter rebuilds m_Rand, so assigning the same seed restarts the same random
        /// sequence.
        /// </summary>
        private int m_RandSeed;
        public int RandSeed
        {
            get { return m_RandSeed; }
            set { m_RandSeed = value; m_Rand = new Random(m_RandSeed); }
        }

        private bool m_RunAutomated = true;
        public bool RunAutomated
        {
            get { return m_RunAutomated; }
            set { m_RunAutomated = value; }
        }

        private bool m_RunManual = true;
        public bool RunManual
        {
            get { return m_RunManual; }
            set { m_RunManual=value; }
        }

        private bool m_DisableScreenSaver = true;
        public bool DisableScreenSaver
        {
            get { return m_DisableScreenSaver; }
            set { m_DisableScreenSaver = value; }
        }

        /// <summary>
        /// Determines whether or not to print top level statistics.
        /// </summary>
        private bool m_TopLevelStatsOn = true;
        public bool TopLevelStats
        {
            get { return m_TopLevelStatsOn; }
            set { m_TopLevelStatsOn = value; }
        }

        private bool m_TotalStatsOn = false;
        public bool TotalStats
        {
            get { return m_TotalStatsOn; }
            set { m_TotalStatsOn = value; }
        }

        /// <summary>
        /// The top-level counter counts only the listed tests, and the total counter also counts
        /// their descendants.
        /// </summary>
        private Stats m_TopLevelStats = new Stats(false);
        private Stats m_TotalStats = new Stats(true);

        /// <summary>
        /// This is the window's MaxLevel, which Log compares against. With MaxLevel 2, messages at
        /// level 3 are not shown.
        /// </summary>
        public uint WindowLogLevel
        {
            get { return ((ILogging)m_Window).MaxLevel; }
            set { ((ILogging)m_Window).MaxLevel = value; }
        }

        private bool m_Quiet = false;
        public bool Quiet
        {
            get { return m_Quiet; }
            set { m_Quiet = value; }
        }

        #endregion

        #region Statistics Class

        /// <summary>
        /// Small helper class that holds how many tests have failed,
        /// passed, etc.
        /// </summary>
        private class Stats
        {
            /// <summary>
            /// When CountAll is set, AddResult also walks each test's children recursively.
            /// </summary>
            public Stats(bool CountAll) { m_CountAll = CountAll; }

            public void Reset()
            {
                m_TotalPass = m_TotalFail = m_TotalAbort = m_TotalIgnore = 
                    m_TotalNotRun = m_TotalPending = m_TotalRun = m_TotalCount = m_Total = 0;
            }

            public void AddResults(ArrayList Tests)
            {
                foreach (TestCaseInfo t in Tests)
                    AddResult(t);
            }

            public void AddResult(TestCaseInfo Test)
            {
                // Abort and AbortAll both count as aborted.
                if (Test.Result == TestResult.Passed)
                    m_TotalPass++;
                if (Test.Result == TestResult.Failed)
                    m_TotalFail++;
                if (Test.Result == TestResult.Abort || Test.Result == TestResult.AbortAll)
                    m_TotalAbort++;
                if (Test.Result == TestResult.Ignored)
                    m_TotalIgnore++;
                if (Test.Result == TestResult.NotRun)
                    m_TotalNotRun++;
                // Pending results are left out of Run. Ignored results count in Run but not in
                // Count, which is the divisor for the pass rate.
                if (Test.Result == TestResult.Pending)
                    m_TotalPending++;
                else
                {
                    m_TotalRun++;
                    if (Test.Result != TestResult.Ignored)
                        m_TotalCount++;
                }
                
                
                m_Total++;

                if (m_CountAll)
                {
                    foreach (TestCaseInfo t in Test.Children)
                        AddResult(t);
                }
            }

            private bool m_CountAll = false;

            private uint m_TotalPass = 0;
            private uint m_TotalFail = 0;
            private uint m_TotalAbort = 0;
            private uint m_TotalIgnore = 0;
            private uint m_TotalNotRun = 0;
            private uint m_TotalPending = 0;
            private uint m_TotalRun = 0;
            private uint m_TotalCount = 0;
            private uint m_Total = 0;

            public void Log(TestShell Shell)
            {
                Shell.In();
                if (m_TotalPass > 0)
                    Shell.Logi("Passed: " + m_TotalPass + "\n", LogStyle.Good);
                if (m_TotalFail > 0)
                    Shell.Logi("Failed: " + m_TotalFail + "\n", LogStyle.Bad);
                if (m_TotalPending > 0)
                    Shell.Logi("Pending: " + m_TotalPending + "\n", LogStyle.Informational);
                if (m_TotalAbort > 0)
                    Shell.Logi("Aborted: " + m_TotalAbort + "\n", LogStyle.Horrible);
                if (m_TotalIgnore > 0)
                    Shell.Logi("Ignored: " + m_TotalIgnore + "\n");
                if (m_TotalNotRun > 0)
                    Shell.Logi("Not Run: " + m_TotalNotRun + "\n");
                Shell.Out();

                if (m_TotalCount > 0)
                {
                    // For example, with 8 passed, 2 failed and 1 ignored, Count is 10 and Run and
                    // Total are 11. The format gives "Status: 80% Passed in 11/11 Tests Run".
                    float percentage = (float)m_TotalPass / (float)m_TotalCount;
                    Shell.Logi("Status: " + percentage.ToString("##0.#%") + " Passed in " + m_TotalRun + "/" + m_Total + " Tests Run\n", LogStyle.Informational);
                }
                // Only the first matching summary is printed, so "No tests run" comes before the
                // ignored, passed and failed checks.
                if (m_TotalRun == 0)
                    Shell.Logi("No tests run!\n", LogStyle.Horrible);
                else if (m_TotalIgnore == m_Total)
                    Shell.Logi("Everything was ignored!\n", LogStyle.Informational);
                else if (m_TotalPass == m_TotalCount)
                    Shell.Logi("All tests passed!\n", LogStyle.Great);
                else if (m_TotalFail + m_TotalAbort == m_TotalCount)
                    Shell.Logi("Everything failed!\n", LogStyle.Horrible);
                Shell.Logi("\n", LogStyle.Unimportant);
            }

        }

        #endregion

        #endregion
        
        #region Logging Mechanisms

        private ShellWindow m_Window = null;

        public TestModule Module { get { return m_Module; } }
        private TestModule m_Module = null;

        public IList Tests { get { return m_Tests; } }
        private ArrayList m_Tests = new ArrayList();

        /// <summary>
        /// Test running thread.
        /// </summary>
        private Thread m_TestThread = null;
        /// <summary>
        /// Test aborting thread
        /// </summary>
        private Thread m_AbortThread = null;
        /// <summary>
        /// Test running is aborted via this object.
        /// </summary>
        private ManualResetEvent m_AbortRun = new ManualResetEvent(false);

        /// <summary>
        /// This stays null until RandSeed is set, which Clear does during construction.
        /// </summary>
        private Random m_Rand = null;
        /// <summary>
        /// Access a random object for this Shell!
        /// </summary>
        public Random Rand { get { return m_Rand; } }

        /// <summary>
        /// A profile load replaces this with the dictionary read from the file.
        /// </summary>
        private IDictionary m_CustomValues = new Hashtable();
        /// <summary>
        /// Used as a counter so that DO NOT propogate to log devices and sub-log devices!
        /// </summary>
        private uint m_SafeLog = 0;
        private ArrayList m_LogDevices = new ArrayList();
        public IList LogDevices { get { return m_LogDevices; } }

        /// <summary>
        /// Only the part after the last backslash is kept. For example, C:\P\Mod-defaults.xml shows
        /// as "Mod (Mod-defaults.xml)". A path without a backslash is shown whole, and an empty
        /// module name becomes "C# Shell".
        /// </summary>
        public string WindowTitle
        {
            get 
            {
                string str = m_FileName;
                int breakLoc = str.LastIndexOf("\\") + 1;
                if(breakLoc > 1)
                    str = str.Substring(breakLoc,str.Length-breakLoc);
                return (m_Module.Name.Length>0?m_Module.Name:"C# Shell") + " (" + str + ")"; 
            }
        }

        /// <summary>
        /// Log levels that the MTP tests name through the shell instance.
        /// </summary>
        public readonly uint INFO = (uint)LogLevel.Info;
        public readonly uint LOGERR = (uint)LogLevel.Error;
        public readonly uint LOG_NESTING_LEVEL0 = 0;

        /// <summary>
        /// This is the indentation depth, and also the level used by the overloads that take no
        /// level. Deeper nesting therefore also means a higher level, which devices with a lower
        /// MaxLevel filter out.
        /// </summary>
        private uint m_Level = 0;
        public uint Level
        {
            get { return m_Level; }
            set { m_Level = value; }
        }

        public void Log(uint Level, string Text, LogStyle Style)
        {
            // During a load, only the window gets text, without checking its MaxLevel, because the
            // device list is being rebuilt.
            if (m_SafeLog > 0)
            {
                (m_Window as ILogging).Log(Level, Text, Style);
            }
            else
            {
                // Otherwise every device whose MaxLevel is at least Level gets the text, while the
                // list is locked.
                lock (m_LogDevices)
                {
                    foreach (ILogging d in m_LogDevices)
                        if (Level <= d.MaxLevel)
                            d.Log(Level, Text, Style);
                }
            }
        }
        public void Log(string Text) { Log(m_Level, Text, LogStyle.Normal); }
        public void Log(uint Level, string Text) { Log(Level, Text, LogStyle.Normal); }
        public void Log(string Text, LogStyle Style) { Log(m_Level, Text, Style); }

        public void Logi(uint Level, string Text, LogStyle Style)
        {
            // Two spaces are added per nesting level, whatever Level is. At depth 2, the text gets
            // four leading spaces.
            string tabs = "";
            for (uint i = 0; i < m_Level; i++) tabs += "  ";
            Text = tabs + Text;
            Log(Level, Text, Style);
        }

        public void Logi(string Text) { Logi(m_Level, Text, LogStyle.Normal); }
        public void Logi(uint Level, string Text) { Log(Level, Text, LogStyle.Normal); }
		/// <summary>
		/// The numeric LogLevel value becomes the level that devices filter on. Bug and Error use
		/// the Bad style and Warning uses Informational.
		/// </summary>
		public void Logl(LogLevel level, string text)
		{
			LogStyle style;
			if (level == LogLevel.Bug || level == LogLevel.Error)
				style = LogStyle.Bad;
			else if (level == LogLevel.Warning)
				style = LogStyle.Informational;
			else
				style = LogStyle.Normal;
			// Environment.NewLine is appended here, where the other overloads expect the caller to
			// end text with "\n".
			Logi((uint)level,text + Environment.NewLine,style);
		}

        public void Logi(string Text, LogStyle Style) { Logi(m_Level, Text, Style); }

        public void In() { m_Level++; }
        /// <summary>
        /// Out stops at zero, so an extra Out after a reset cannot wrap the unsigned depth.
        /// </summary>
        public void Out() { if (m_Level > 0) m_Level--; }

        #endregion

        #region Test Shell Executable Menu Manipulation

        /// <summary>
        /// This exposes the window's Tests menu so other code can add items to it.
        /// </summary>
        public MenuItem GetTestsMenu() { return m_Window.TheTestsMenu; }

        #endregion

    }
}
