/*
 * Runs MTP device tests inside a CSShell test shell, either from the shell's own test list or from
 * a command line. Main fills llDeviceEnum and the device counts through
 * MTPUtils.CDeviceEnum.GetDevice, then AddDevice builds a camera, media player or phone suite for
 * each listed device and registers each suite's test case info with the module. With arguments,
 * Main sets static flags and may arm a one-shot timer whose callback, AutoStartTests, either runs
 * the shell's registered tests or hands the saved arguments to RunCmdLine. RunCmdLine parses
 * switches through ParseCmdLineParams and ParseArguments, and CreateDevice builds one suite for
 * the chosen device. TestDevice then walks the XML test file section by section, and
 * ReadAndExecuteTests shares its reader to pull each test name and send it to that suite by device
 * type and section.
 */
using System;
using CSShell;
using System.Xml;

namespace MTPTestMod
{
	/// <summary>
	/// Instance state is filled in two stages: device data and suites at startup in Main, then
	/// command-line settings when RunCmdLine runs. The two static flags are written by the static
	/// Main and read by the static timer callback, which reaches the instance through the shell's
	/// Module.
	/// </summary>
	public class CMTPTest : TestModule
	{	
        /// <summary>
        /// PASS and FAIL are the result codes of ParseCmdLineParams, CreateDevice and TestDevice;
        /// ParseCmdLineParams can also return DEVICEENUM.
        /// </summary>
        private const int PASS = 0;
        private const int FAIL = 1;

        CSShell.TestShell               Shell;                          // Pointer to the Test Shell
        CSShell.TestCaseInfo            TCIDeviceSuite;                 // information about the test cases

        protected bool	m_bDoDevEnum				= false;
        /// <summary>
        /// Set by /HCT only in command-line mode; it is passed unchanged into every Run*TestCase
        /// call.
        /// </summary>
        protected bool m_bHCTEnable					   = false;
        /// <summary>
        /// Zero-based position in llDeviceEnum chosen with /D, the same numbering
        /// EnumDevicetoCmdLine prints. It defaults to 0.
        /// </summary>
        protected uint m_uDeviceNo					   = 0;
        /// <summary>
        /// Set from the value after /F; TestDevice opens this path.
        /// </summary>
        protected String m_szTestCasesFile            = null;
        /// <summary>
        /// Set by /P; ReadAndExecuteTests then shows a message box after each test.
        /// </summary>
        protected bool	m_bPauseBetweenTests		= false;

        /// <summary>
        /// shDeviceCount goes into GetDevice by ref, so its starting value of 0 is what GetDevice
        /// receives. The camera and media player counts come back as out values. The phone array
        /// size is the difference between the total and those two counts.
        /// </summary>
        private short				shDeviceCount		= 0;
        private short shCameraCount;
        private short shMedPlayerCount;
        private short shCellphoneCount;

        /// <summary>
        /// Third result of ParseCmdLineParams, returned after /E has listed the devices. RunCmdLine
        /// then neither shows the help nor runs tests.
        /// </summary>
        private const int			DEVICEENUM			= 2;

        protected short				m_shDeviceIndex     = 0;
        /// <summary>
        /// Copied from the selected device by CreateDevice. ReadAndExecuteTests switches on it to
        /// pick the suite array.
        /// </summary>
        protected long				m_lDeviceType		= 0;

        /// <summary>
        /// Holds MTPUtils.MTPDEVICEDATA entries in the order GetDevice added them. AddDevice,
        /// CreateDevice and EnumDevicetoCmdLine all walk it in that order, which is what makes the
        /// /D number match the /E listing.
        /// </summary>
        private System.Collections.ArrayList    llDeviceEnum = new System.Collections.ArrayList();
        MTPUtils.CDeviceEnum            deviceEnum = new MTPUtils.CDeviceEnum();
        /// <summary>
        /// AddDevice sizes these arrays by the device counts. CreateDevice replaces them with
        /// one-slot arrays, and ReadAndExecuteTests only uses slot 0.
        /// </summary>
        MTPDevices.CCamera[]			cameraTestSuite;
        MTPDevices.CMediaPlayer[]       mediaTestSuite;
        MTPDevices.CCellphone[]         cellphoneTestSuite;
        /// <summary>
        /// Scratch slot for the entry being handled. AddDevice, CreateDevice and
        /// EnumDevicetoCmdLine each overwrite it in turn.
        /// </summary>
        MTPUtils.MTPDEVICEDATA          mtpDeviceData = new MTPUtils.MTPDEVICEDATA();

        /// <summary>
        /// Rebuilt on every ParseArguments call. Each switch maps to its own marker followed by any
        /// plain values that came after it.
        /// </summary>
        System.Collections.Specialized.NameValueCollection CmdOptions;
        /// <summary>
        /// Shared by TestDevice and ReadAndExecuteTests, so its position after one method's reads
        /// is where the other continues.
        /// </summary>
        System.Xml.XmlTextReader        XMLTestCaseReader;
        /// <summary>
        /// Non-null only when Main saw an argument other than /A, /C or /HCT. RunCmdLine uses that
        /// to choose command-line mode over the shell's own test run.
        /// </summary>
        String[]                        m_szCmdLine         = null;

        public CMTPTest()
        {
            m_Name = "MTP";
        }

        /// <summary>
        /// Stores the fixed value "Test" under the key "MTP" in the shell's profile and logs it.
        /// </summary>
        public override void SavingProfile(CSShell.TestShell Shell)
        {
            Shell.Logi("Value saving (MTP) = \"Test\"\n");
            Shell.SaveValue("MTP", "Test");
        }

        /// <summary>
        /// Only logs what the profile holds under "MTP"; no field is changed.
        /// </summary>
        public override void LoadingProfile(CSShell.TestShell Shell)
        {
            Shell.Logi("Value loaded (MTP) = \"" + Shell.LoadValue("MTP") + "\"\n");
        }

        /// <summary>
        /// Builds one suite per enumerated device and adds its test case info to the module.
        /// Returns false when the list is empty.
        /// </summary>
        bool AddDevice()
        {
            // Cameras and media players are placed at the shIndex that GetDevice gave them, so
            // each shIndex must be below the matching count.
            if (shCameraCount > 0)
                cameraTestSuite = new MTPDevices.CCamera[shCameraCount];
            if (shMedPlayerCount > 0)
                mediaTestSuite = new MTPDevices.CMediaPlayer[shMedPlayerCount];
            // GetDevice counts and indexes no phones, so they are counted here among the devices
            // that are neither cameras nor media players.
            shCellphoneCount = 0;
            // For example, 4 devices with 1 camera and 1 media player give a phone array of length
            // 4 - 1 - 1 = 2.
            if (shDeviceCount > shCameraCount + shMedPlayerCount)
                cellphoneTestSuite = new MTPDevices.CCellphone[shDeviceCount - shCameraCount - shMedPlayerCount];
            System.Collections.IEnumerator enumr = llDeviceEnum.GetEnumerator();

            // An empty list allocates suites but adds none. Main shows the no-device message when
            // this returns false.
            if (0 < llDeviceEnum.Count)
            {
                enumr.Reset();
                while (enumr.MoveNext ())
                {
                    mtpDeviceData = (MTPUtils.MTPDEVICEDATA) enumr.Current;
                    // Type 2 is a camera, type 3 a media player and type 4 a phone. Other types get
                    // no suite and are skipped.
                    switch(mtpDeviceData.lDeviceType)
                    {
    	              case 2:
                          cameraTestSuite[mtpDeviceData.shIndex] = new MTPDevices.CCamera (Shell);
                          cameraTestSuite[mtpDeviceData.shIndex].InitializeCamera (mtpDeviceData.szFriendlyName);
                          cameraTestSuite[mtpDeviceData.shIndex].szDevFileName = mtpDeviceData.szFileName;
                          cameraTestSuite[mtpDeviceData.shIndex].m_szDeviceFriendlyName = mtpDeviceData.szFriendlyName;
                          // base.Add puts the suite's test case info into the module, which is
                          // what the shell lists and runs on RunTests.
                          base.Add(cameraTestSuite[mtpDeviceData.shIndex].TCICameraSuite);
                          break;
                      case 3:
                          mediaTestSuite[mtpDeviceData.shIndex] = new MTPDevices.CMediaPlayer (Shell);
                          mediaTestSuite[mtpDeviceData.shIndex].InitializeMediaPlayer (mtpDeviceData.szFriendlyName);
                          mediaTestSuite[mtpDeviceData.shIndex].szDevFileName = mtpDeviceData.szFileName;
                          mediaTestSuite[mtpDeviceData.shIndex].m_szDeviceFriendlyName = mtpDeviceData.szFriendlyName;
                          base.Add(mediaTestSuite[mtpDeviceData.shIndex].TCIMediaPlayerSuite);
                          break;
                      case 4:
                          // Phones fill their array in list order through the running counter,
                          // which increments after the suite is added.
                          cellphoneTestSuite[shCellphoneCount] = new MTPDevices.CCellphone (Shell);
                          cellphoneTestSuite[shCellphoneCount].InitializeCellphone (mtpDeviceData.szFriendlyName);
                          cellphoneTestSuite[shCellphoneCount].szDevFileName = mtpDeviceData.szFileName;
                          cellphoneTestSuite[shCellphoneCount].m_szDeviceFriendlyName = mtpDeviceData.szFriendlyName;
                          base.Add(cellphoneTestSuite[shCellphoneCount++].TCICellphoneSuite);
                          break;

                    }
                }
                return true;
            }
            else
                return false;


        }

        /// <summary>
        /// Timer callback, run on a thread-pool thread with the shell as its state object. It
        /// reaches this module through shell.Module and uses only the static flags set by Main.
        /// </summary>
        public static void AutoStartTests(object state)
        {
            CSShell.TestShell shell = state as CSShell.TestShell;
            // A command line of DisplayHelp's is run in place of the run list.
            if (((CMTPTest) shell.Module).RunCmdLine())
                return;
            // ExitAfterRun is only set on the path that runs the shell's test list; command-line
            // mode returns before this.
            if (m_bExitAfterRun)
                shell.ExitAfterRun = true;
            shell.RunTests();
        }

        /// <summary>
        /// Marks the main thread as a single-threaded apartment, as Windows Forms expects of the
        /// thread that shows its windows and message boxes.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
		{
            const int PASS = 0;
            const int FAIL = 1;
            int lRetVal = FAIL;
            CMTPTest oTest = new CMTPTest();

		    // The shell must exist before AddDevice, because each suite is constructed with it.
		    oTest.Shell			    = new CSShell.TestShell(oTest);
		    
		    // The list and counts must be filled before AddDevice, which sizes the suite arrays
		    // from these counts.
		    oTest.deviceEnum.GetDevice(oTest.llDeviceEnum,
                                        out oTest.shCameraCount,
                                        out oTest.shMedPlayerCount,
                                        ref oTest.shDeviceCount);
		    // With no arguments the suites are still registered, and the shell starts for
		    // interactive use even when no device was found.
		    if ( args.Length == 0 )
		    {
                if (!oTest.AddDevice())
                    System.Windows.Forms.MessageBox.Show("There are no Active MTP devices");
                oTest.Shell.Start();
             	lRetVal = PASS;
		    }
		    else
		    {
                // With arguments and no devices, only the message box is shown; the shell is never
                // started and the arguments are ignored.
                if (!oTest.AddDevice())
                    System.Windows.Forms.MessageBox.Show("There are no Active MTP devices");
                else
                {
                    // Worked cases. "/HCT" alone matches the flag pattern, so it sets auto-start
                    // and exit-after-run, and the timer runs the shell's test list. "/D 0 /F t.xml
                    // /HCT" has arguments outside the pattern, so the whole array becomes the
                    // command line and RunCmdLine takes over.
                    foreach (string arg in args)
                    {
                        if (arg.ToUpper() == "/C" || arg.ToUpper() == "-C")
                            m_bExitAfterRun = true;
                        if (arg.ToUpper() == "/A" || arg.ToUpper() == "-A")
                            m_bAutoStart = true;
                        if (arg.ToUpper() == "/HCT" || arg.ToUpper() == "-HCT")
                        {
                            m_bAutoStart = true;
                            m_bExitAfterRun = true;
                        }
                        // Any other argument makes it the command line that DisplayHelp shows,
                        // which the timer runs once the window is up.
                        if (!System.Text.RegularExpressions.Regex.IsMatch(arg, "^[-/](A|C|HCT)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                        {
                            // The whole array is kept, flags included. ParseArguments does not
                            // accept A or C as switches, so combining /A or /C with command-line
                            // switches ends in the help text.
                            oTest.m_szCmdLine = args;
                            m_bAutoStart = true;
                        }
                    }

                    // Without auto-start the shell just starts, with the flags set but unused.
                    if (m_bAutoStart)
                    {
                        System.Threading.TimerCallback timerDelegate = new System.Threading.TimerCallback(AutoStartTests);
                        System.Threading.Timer stateTimer = null;

                        // The callback fires once after 5000 ms, because the period is
                        // Timeout.Infinite. Being on a pool thread, RunCmdLine and everything it
                        // calls run off the window's thread.
                        stateTimer = new System.Threading.Timer(timerDelegate, oTest.Shell, 5000, System.Threading.Timeout.Infinite);

                        oTest.Shell.Start();

                        // Disposing only after Start returns keeps the timer referenced while the
                        // shell runs; an unreferenced System.Threading.Timer can be garbage
                        // collected before it fires.
                        stateTimer.Dispose();
                    }
                    else
                    {
                        oTest.Shell.Start();
                        lRetVal = PASS;
                    }

                }
		    }
            // The exit code is PASS on every path, whatever the tests did.
            lRetVal = PASS;
         	return lRetVal;
		}
        /// <summary>
        /// This runs the command line that DisplayHelp describes, once the shell window is up: /E
        /// lists the devices, [/D n] /F file runs the file's tests on device n, and /? or a bad
        /// switch shows the usage. It returns false when there is no such command line.
        /// </summary>
        bool RunCmdLine()
        {
            // A null m_szCmdLine sends AutoStartTests on to the shell's own test run.
            if (null == m_szCmdLine)
                return false;
            // FAIL shows the usage, PASS builds the device and runs the XML tests, and DEVICEENUM
            // (already listed during parsing) does nothing more. Returning true in each of these
            // cases stops AutoStartTests from also calling RunTests.
            int lRetVal = ParseCmdLineParams(m_szCmdLine);
            if (FAIL == lRetVal)
                DisplayHelp();
            else if (PASS == lRetVal && PASS == CreateDevice())
                TestDevice();
            return true;
        }
        void MTPGUIThread()
        {
            Shell.Start();
        }
        //*************************************************************************
        int  CreateDevice()
        {
            // Positions an enumerator on entry m_uDeviceNo of llDeviceEnum and builds a single
            // suite for it in slot 0. The suite is not added to the module; ReadAndExecuteTests
            // calls it directly. It returns FAIL if the entry cannot be read or its type has no
            // suite.
            int lRetVal = FAIL;
            uint uIndex = 0;
            System.Collections.IEnumerator enumr = llDeviceEnum.GetEnumerator();
            try
            {
                enumr.Reset();
                enumr.MoveNext();
                // One MoveNext reaches entry 0, and each further one steps one entry. For /D 2 the
                // loop runs twice, landing on the third entry.
                for (; uIndex < m_uDeviceNo; uIndex++)
                    enumr.MoveNext();   // go to desired device
            }
            catch (Exception ex)
            {
                Shell.Log ("\nGoTo in linked list failed" + ex.Message);
                return lRetVal;
            }
            // The arrays are sized by the whole device population, not by the chosen device. Only
            // the one matching the device's type gets a suite below.
            if (shCameraCount > 0)
                cameraTestSuite = new MTPDevices.CCamera[1];
            if (shMedPlayerCount > 0)
                mediaTestSuite = new MTPDevices.CMediaPlayer[1];
            if (shDeviceCount > shCameraCount + shMedPlayerCount)
                cellphoneTestSuite = new MTPDevices.CCellphone[1];
            try
            {       
                // For an index past the end, MoveNext just returns false, and reading Current then
                // throws. This handler is where an out-of-range /D, which ParseCmdLineParams only
                // logged, ends as FAIL. For example, /D 5 with two devices ends here.
                mtpDeviceData = (MTPUtils.MTPDEVICEDATA) enumr.Current;
            }
            catch (Exception ex)
            {
                Shell.Log ("Unable to instantiate Device object, Exception: " + ex.Message);
                return lRetVal;
            }
            // m_lDeviceType decides which suite ReadAndExecuteTests calls: 2 for a camera, 3 for a
            // media player, 4 for a phone. Any other type returns FAIL below before a suite is built.
            m_lDeviceType = mtpDeviceData.lDeviceType;
            switch(mtpDeviceData.lDeviceType)
            {
	            case 2:
                    cameraTestSuite[0] = new MTPDevices.CCamera (Shell);
                    cameraTestSuite[0].InitializeCamera (mtpDeviceData.szFriendlyName);
                    cameraTestSuite[0].szDevFileName = mtpDeviceData.szFileName;
                    cameraTestSuite[0].m_szDeviceFriendlyName = mtpDeviceData.szFriendlyName;
                    break;
                case 3:
                    mediaTestSuite[0] = new MTPDevices.CMediaPlayer (Shell);
                    mediaTestSuite[0].InitializeMediaPlayer (mtpDeviceData.szFriendlyName);
                    mediaTestSuite[0].szDevFileName = mtpDeviceData.szFileName;
                    mediaTestSuite[0].m_szDeviceFriendlyName = mtpDeviceData.szFriendlyName;
                    break;
                case 4:
                    cellphoneTestSuite[0] = new MTPDevices.CCellphone (Shell);
                    cellphoneTestSuite[0].InitializeCellphone (mtpDeviceData.szFriendlyName);
                    cellphoneTestSuite[0].szDevFileName = mtpDeviceData.szFileName;
                    cellphoneTestSuite[0].m_szDeviceFriendlyName = mtpDeviceData.szFriendlyName;
                    break;
                default:
                    return lRetVal;

            }
            lRetVal = PASS;
            return lRetVal;
        }
        /// <summary>
        /// Reads m_szTestCasesFile from start to end and handles only elements named
        /// DeviceProperties, ObjectProperties, Events, Operations, Scenarios or Performances, in
        /// any letter case. Each must be followed directly by a NumberOfTests element, as in
        /// &lt;Events&gt;&lt;NumberOfTests&gt;2&lt;/NumberOfTests&gt;&lt;T&gt;a&lt;/T&gt;&lt;T&gt;b&lt;/T&gt;&lt;/Events&gt;.
        /// Other elements are passed over.
        /// </summary>
        int TestDevice()
        {
            //*********************************************************************
            //Function to read through the entire XML file and direct the executing of 
            //tests one by one by calling the specific methods
            //*********************************************************************
            int lRetVal = FAIL;
            try
            {

                XMLTestCaseReader = new XmlTextReader(m_szTestCasesFile);
                // With no resolver, the reader does not fetch external resources such as a
                // referenced DTD.
                XMLTestCaseReader.XmlResolver = null;
                // Dropping whitespace nodes is what lets the single Read calls below step straight
                // from a section tag to NumberOfTests and from there to its text.
                XMLTestCaseReader.WhitespaceHandling = WhitespaceHandling.None;

                try
                {
                    // Comments, text and end tags are skipped here. ReadAndExecuteTests has
                    // already consumed the test entries of each handled section before this loop
                    // reads on.
                    while (XMLTestCaseReader.Read())
                    {
                        //Check if starting-tag
                        if(XMLTestCaseReader.NodeType != XmlNodeType.Element)
                            continue;

                        switch(XMLTestCaseReader.Name.ToUpper ())
                        {
                            //Based on the Test case-tag, call specific functions and or read specific formats
                            case("DEVICEPROPERTIES"):
                                uint uTestCaseCount;
                                // This Read moves to the node right after the section tag, which
                                // must be the NumberOfTests element.
                                XMLTestCaseReader.Read();

                                if(XMLTestCaseReader.Name.ToUpper() ==  "NUMBEROFTESTS" )
                                {
                                    uTestCaseCount = 0;
                                    // A second Read moves onto the count's text. An empty
                                    // NumberOfTests lands on a node with no value, leaving the
                                    // count at 0.
                                    XMLTestCaseReader.Read();
                                    if(XMLTestCaseReader.HasValue)
                                        uTestCaseCount = Convert.ToUInt32(XMLTestCaseReader.Value);

                                    // For the sample above the count is 2, so ReadAndExecuteTests
                                    // pulls "a" and "b" from the shared reader.
                                    if (uTestCaseCount == 0)
                                    {
                                        Shell.Log ("\nNumber of Property test cases are zero");
                                    }
                                    else
                                        ReadAndExecuteTests(uTestCaseCount, "DEVICEPROPERTIES");
                                }
                                else
                                    Shell.Log ("\nInCorrect format of Property test cases " +
                                        "\n\tTag indicating NumberOfTests is not found");

                            
                                // continue resumes the read loop from wherever ReadAndExecuteTests
                                // left the reader.
                                continue;
                            // The remaining five sections repeat the same steps and differ only in
                            // the name handed to ReadAndExecuteTests.
                            case("OBJECTPROPERTIES"):
                                uint uObjectTestCaseCount;
                                XMLTestCaseReader.Read();

                                if(XMLTestCaseReader.Name.ToUpper() ==  "NUMBEROFTESTS" )
                                {
                                    uObjectTestCaseCount = 0;
                                    XMLTestCaseReader.Read();
                                    if(XMLTestCaseReader.HasValue)
                                        uObjectTestCaseCount = Convert.ToUInt32(XMLTestCaseReader.Value);

                                    if (uObjectTestCaseCount == 0)
                                    {
                                        Shell.Log ("\nNumber of Property test cases are zero");
                                    }
                                    else
                                        ReadAndExecuteTests(uObjectTestCaseCount, "OBJECTPROPERTIES");
                                }
                                else
                                    Shell.Log ("\nInCorrect format of Property test cases " +
                                        "\n\tTag indicating NumberOfTests is not found");

                           
                                continue;

                            case("EVENTS"):

                                uint uEventTestCaseCount;
                                XMLTestCaseReader.Read();

                                if(XMLTestCaseReader.Name.ToUpper() ==  "NUMBEROFTESTS" )
                                {
                                    uEventTestCaseCount = 0;
                                    XMLTestCaseReader.Read();
                                    if(XMLTestCaseReader.HasValue)
                                        uEventTestCaseCount = Convert.ToUInt32(XMLTestCaseReader.Value);

                                    if (uEventTestCaseCount == 0)
                                    {
                                        Shell.Log ("\nNumber of Property test cases are zero");
                                    }
                                    else
                                        ReadAndExecuteTests(uEventTestCaseCount, "EVENTS");
                                }
                                else
                                    Shell.Log ("\nInCorrect format of Property test cases " +
                                        "\n\tTag indicating NumberOfTests is not found");

                                continue;

                            case("OPERATIONS"):

                                uint uOperationTestCaseCount;
                                XMLTestCaseReader.Read();

                                if(XMLTestCaseReader.Name.ToUpper() ==  "NUMBEROFTESTS" )
                                {
                                    uOperationTestCaseCount = 0;
                                    XMLTestCaseReader.Read();
                                    if(XMLTestCaseReader.HasValue)
                                        uOperationTestCaseCount = Convert.ToUInt32(XMLTestCaseReader.Value);

                                    if (uOperationTestCaseCount == 0)
                                    {
                                        Shell.Log ("\nNumber of Property test cases are zero");
                                    }
                                    else
                                        ReadAndExecuteTests(uOperationTestCaseCount, "OPERATIONS");
                                }
                                else
                                    Shell.Log ("\nInCorrect format of Property test cases " +
                                        "\n\tTag indicating NumberOfTests is not found");

                                continue;

                            case("SCENARIOS"):

                                uint uScenariosTestCaseCount;
                                XMLTestCaseReader.Read();

                                if(XMLTestCaseReader.Name.ToUpper() ==  "NUMBEROFTESTS" )
                                {
                                    uScenariosTestCaseCount = 0;
                                    XMLTestCaseReader.Read();
                                    if(XMLTestCaseReader.HasValue)
                                        uScenariosTestCaseCount = Convert.ToUInt32(XMLTestCaseReader.Value);

                                    if (uScenariosTestCaseCount == 0)
                                    {
                                        Shell.Log ("\nNumber of Property test cases are zero");
                                    }
                                    else
                                        ReadAndExecuteTests(uScenariosTestCaseCount, "SCENARIOS");
                                }
                                else
                                    Shell.Log ("\nInCorrect format of Property test cases " +
                                        "\n\tTag indicating NumberOfTests is not found");

                                continue;

                            case("PERFORMANCES"):

                                uint uPerformancesTestCaseCount;
                                XMLTestCaseReader.Read();

                                if(XMLTestCaseReader.Name.ToUpper() ==  "NUMBEROFTESTS" )
                                {
                                    uPerformancesTestCaseCount = 0;
                                    XMLTestCaseReader.Read();
                                    if(XMLTestCaseReader.HasValue)
                                        uPerformancesTestCaseCount = Convert.ToUInt32(XMLTestCaseReader.Value);

                                    if (uPerformancesTestCaseCount == 0)
                                    {
                                        Shell.Log ("\nNumber of Property test cases are zero");
                                    }
                                    else
                                        ReadAndExecuteTests(uPerformancesTestCaseCount, "PERFORMANCES");
                                }
                                else
                                    Shell.Log ("\nInCorrect format of Property test cases " +
                                        "\n\tTag indicating NumberOfTests is not found");

                                continue;

                        }
                    }
                }
                
                catch (Exception ex)
                {
                    // Any failure while reading or running, conversion errors included, ends the
                    // whole file here with FAIL.
                    Shell.Log ("\nNot able to read the file" + ex.Message);
                    return lRetVal;                    
                }
            }
            catch (XmlException ex)
            {
                // Covers XML errors raised outside the inner block while setting up the reader.
                Shell.Log ("\nError occured: " + ex.Message);
                return lRetVal;                
            }
        
            lRetVal = PASS;
            return lRetVal;
        }
        /// <summary>
        /// Runs uTestCaseCount tests of one section. Each pass reads forward from the current
        /// reader position to the next node that has a value and treats that value as the test
        /// name. Element names of the entries play no part. The suite used is slot 0 from
        /// CreateDevice, and the method is chosen by the section name.
        /// </summary>
        private void ReadAndExecuteTests(uint uTestCaseCount, 
                                            string szTestType)
        {
            //********************************************************************************
            //Function to read through the entire Test case format and executing test cases
            //********************************************************************************
            int i;
            int blnExecResult = 0;           
            String szTemString;
            
            // The count must equal the number of entries. A larger count reads on past the
            // section's end tag, so the next section's NumberOfTests text would be taken as a test
            // name.
            for (i = 0; i < uTestCaseCount; i++)
            {
                try
                {
                    while (XMLTestCaseReader.Read())
                    {
                        // Any node with a value counts, so an XML comment inside a section is
                        // taken as a test name as well.
                        if(XMLTestCaseReader.HasValue )
                        {// Capture the TestCase-Name/Value to a variable to indicate TC in the log
                            // szTemString is both the test name handed to the suite and the label
                            // used in the log and the pause box.
                            szTemString = XMLTestCaseReader.Value.ToString();
                            // When the device type is not 2, 3 or 4, the node is still consumed
                            // but no test runs.
                            switch(m_lDeviceType)
                            {
	                          case 2:
                                  switch (szTestType.ToUpper())
                                  {
                                      case "DEVICEPROPERTIES":
                                          blnExecResult = cameraTestSuite[0].RunDevicePropertyTestCase(szTemString, Shell, 
                                                                                      TCIDeviceSuite,
                                                                                      m_bHCTEnable);
                                          break;

                                      case "OBJECTPROPERTIES":
                                          blnExecResult = cameraTestSuite[0].RunObjectPropertyTestCase(szTemString, Shell, 
                                                                                      TCIDeviceSuite,
                                                                                      m_bHCTEnable);
                                          break;
                                      case "EVENTS":
                                          blnExecResult = cameraTestSuite[0].RunEventTestCase(szTemString, Shell, 
                                                                                      TCIDeviceSuite,
                                                                                      m_bHCTEnable);
                                          break;

                                      case "PERFORMANCES":
                                          blnExecResult = cameraTestSuite[0].RunPerformenceTestCase(szTemString, Shell, 
                                                                                      TCIDeviceSuite,
                                                                                      m_bHCTEnable);
                                          break;
                                      case "SCENARIOS":
                                          blnExecResult = cameraTestSuite[0].RunScenarioTestCase(szTemString, Shell, 
                                                                                      TCIDeviceSuite,
                                                                                      m_bHCTEnable);
                                          break;

                                      case "OPERATIONS":
                                          blnExecResult = cameraTestSuite[0].RunOperationTestCase(szTemString, Shell, 
                                                                                      TCIDeviceSuite,
                                                                                      m_bHCTEnable);
                                          break;
                                  }
                                  break;
                              case 3:
                                  switch (szTestType.ToUpper())
                                  {
                                      case "DEVICEPROPERTIES":
                                          blnExecResult = mediaTestSuite[0].RunDevicePropertyTestCase(szTemString, Shell,
                                              TCIDeviceSuite,
                                              m_bHCTEnable);
                                         break;

                                      case "OBJECTPROPERTIES":
                                          blnExecResult = mediaTestSuite[0].RunObjectPropertyTestCase(szTemString, Shell, 
                                              TCIDeviceSuite,
                                              m_bHCTEnable);
                                          break;
                                      case "EVENTS":
                                          blnExecResult = mediaTestSuite[0].RunEventTestCase(szTemString, Shell,
                                              TCIDeviceSuite,
                                              m_bHCTEnable);
                                          break;

                                      case "PERFORMANCES":
                                          blnExecResult = mediaTestSuite[0].RunPerformenceTestCase(szTemString, Shell,
                                              TCIDeviceSuite,
                                              m_bHCTEnable);
                                          break;
                                      case "SCENARIOS":
                                          blnExecResult = mediaTestSuite[0].RunScenarioTestCase(szTemString, Shell,
                                              TCIDeviceSuite,
                                              m_bHCTEnable);
                                          break;

                                      case "OPERATIONS":
                                          blnExecResult = mediaTestSuite[0].RunOperationTestCase(szTemString, Shell,
                                              TCIDeviceSuite,
                                              m_bHCTEnable);
                                          break;
                                  }
                                  break;
                              case 4:
                                  switch (szTestType.ToUpper())
                                  {
                                      case "DEVICEPROPERTIES":
                                          blnExecResult = cellphoneTestSuite[0].RunDevicePropertyTestCase(szTemString, Shell,
                                              TCIDeviceSuite,
                                              m_bHCTEnable);
                                          break;
                                      case "OBJECTPROPERTIES":
                                          blnExecResult = cellphoneTestSuite[0].RunObjectPropertyTestCase(szTemString, Shell,
                                              TCIDeviceSuite,
                                              m_bHCTEnable);
                                          break;
                                      case "EVENTS":
                                          blnExecResult = cellphoneTestSuite[0].RunEventTestCase(szTemString, Shell,
                                              TCIDeviceSuite,
                                              m_bHCTEnable);
                                          break;
                                      case "PERFORMANCES":
                                          blnExecResult = cellphoneTestSuite[0].RunPerformenceTestCase(szTemString, Shell,
                                              TCIDeviceSuite,
                                              m_bHCTEnable);
                                          break;
                                      case "SCENARIOS":
                                          blnExecResult = cellphoneTestSuite[0].RunScenarioTestCase(szTemString, Shell,
                                              TCIDeviceSuite,
                                              m_bHCTEnable);
                                          break;
                                      case "OPERATIONS":
                                          blnExecResult = cellphoneTestSuite[0].RunOperationTestCase(szTemString, Shell,
                                              TCIDeviceSuite,
                                              m_bHCTEnable);
                                          break;
                                  }
                                  break;

                            }
                            // Each result is logged, and /P waits for the user before the next test.
                            // The media player's dispatchers return a TestResult, the others 1 for a pass.
                            Shell.Log ("\n" + szTemString + ": " + (blnExecResult == (3 == m_lDeviceType ? (int)TestResult.Passed : 1) ? "PASSED" : "FAILED") + "\n");
                            // The box is shown by the window's thread, as Mono's windows hang when two
                            // threads run them at once.
                            if (m_bPauseBetweenTests)
                            {
                                System.Windows.Forms.Form oWindow = Shell.GetTestsMenu().GetMainMenu().GetForm();
                                oWindow.Invoke(new System.Windows.Forms.MethodInvoker(delegate { System.Windows.Forms.MessageBox.Show(oWindow, szTemString + " is over.\nClick on OK to go on", "MTP Compliance Tool", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information); }));
                            }

                            // Leaves the inner read loop after one test, so each pass of the for
                            // loop consumes exactly one value node. At the end of the file Read
                            // keeps returning false, and the remaining passes do nothing.
                            break; //breaks from the NODES
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception fails only this pass. The for loop goes on with the next entry
                    // from wherever the reader stopped.
                    Shell.Log ("\nError reading XML file in ReadExecuteTest " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes the usage text to the shell log. RunCmdLine calls it when ParseCmdLineParams
        /// returns FAIL, which includes /? and an unrecognised switch.
        /// </summary>
        public void DisplayHelp()
        {
            Shell.Log ("\nUsage : \n\n");
            Shell.Log ("MTPTest.exe \t[/E]\t[/D] <DeviceNo>\t[/F] <XMLFile>\t[/P]\t[/HCT]");
            Shell.Log ("\n\nDescription:");
            Shell.Log ("\nEnables automated/manual testing of MTP test scripts");
            Shell.Log ("\nParameter List:");
            Shell.Log ("\n    /E \t\tEnumerates all MTP compliant devices.");
            Shell.Log ("\n    /D <DeviceNo> \tMTP Device No as enumerated.");
            Shell.Log ("\n    /F <XMLFile> \tSpecifies the XML file name for test cases. ");
            Shell.Log ("\n    /P \t\tPauses between TestCase execution.");
            Shell.Log ("\n    /HCT \t\tEnables HCT testing.");

            Shell.Log ("\nExamples:\n");
            Shell.Log ("    MTPTest.exe   /E\n");
            Shell.Log ("    MTPTest.exe   /D 0 /F MTPTestCases.xml /HCT\n");
            Shell.Log ("    MTPTest.exe   /D 1 /P /F MTPTestCases.xml /HCT\n");   
            Shell.Log ("    MTPTest.exe   /F MTPTestCases.xml \n");   
        }
        /// <summary>
        /// Turns the parsed switches into settings and returns PASS, FAIL or DEVICEENUM. Lookups go
        /// through CmdOptions, whose default NameValueCollection keys ignore case, so /d and /D
        /// find the same entry.
        /// </summary>
        protected int ParseCmdLineParams(String[] Args)
        {
            //********************************************************************************
            //Parse the command line parameters and set the device number, test case file name,
            //pause indicator and HCT mode
            //********************************************************************************
            int lRetVal = FAIL;
            String[] szSplitString = null;

            // An empty array is FAIL; ParseArguments FAIL (an unrecognised switch) is FAIL too.
            if (Args.Length == 0)
            {
                return lRetVal;
            }

            //Parse Commandline and get the parameters
            if (ParseArguments(Args) == FAIL)
            {
                return lRetVal;
            }

            // One argument can only be /? (FAIL, so the help is shown) or /E. Anything else alone,
            // such as a lone file name, fails. The test uses the raw argument count, so "/E /P"
            // takes the longer path below and fails for want of /F.
            if(Args.Length == 1)
            {
                szSplitString = CmdOptions.GetValues("?");
                if(szSplitString != null)
                {
                    return lRetVal;
                }
                szSplitString = CmdOptions.GetValues("E");
                if(szSplitString != null)
                {
                    m_bDoDevEnum = true;
                    EnumDevicetoCmdLine();
                    // The devices are logged during parsing. DEVICEENUM tells RunCmdLine that
                    // nothing is left to do.
                    return DEVICEENUM;
                }
                else
                {
                    return lRetVal;
                }
            }
            {
                // GetValues returns the switch's marker first and the values after it, so for "/D
                // 1" it is ["D", "1"] and index 1 is the number. /D and /F therefore need a
                // following value.
                szSplitString = CmdOptions.GetValues("D");
                if(szSplitString != null)
                {
                    m_uDeviceNo = Convert.ToUInt32 (szSplitString[1]);
                    // Out of range is only logged here. The device is not rejected until
                    // CreateDevice fails to read that entry.
                    if (m_uDeviceNo >= llDeviceEnum.Count)
                    {
                        Shell.Log ("\nDevice selected is out of range");
                    }
                }
                else
                {
                    Shell.Log ("\nDevice is not selected; going with default device");
                    m_uDeviceNo = 0;
                }

                szSplitString = CmdOptions.GetValues ("P");
                if (szSplitString != null)
                {
                    m_bPauseBetweenTests = true;
                }

                szSplitString = CmdOptions.GetValues ("F");
                if (szSplitString != null)
                {
                    // An empty argument after /F, as from a quoted "", is refused here.
                    if(szSplitString[1].Length == 0)
                    {
                        Shell.Log ("\nXML Filename not specified.");
                        return lRetVal;
                    }
                    m_szTestCasesFile = szSplitString[1];
                }
                else
                {
                    // /F is the one required switch when more than one argument is given.
                    Shell.Log ("\nSpecify XML Filename for testcases.");
                    return lRetVal;
                }
            
                szSplitString = CmdOptions.GetValues ("HCT");
                if (szSplitString != null)
                {
                    m_bHCTEnable = true;
                }
            }

            lRetVal = PASS;
            return lRetVal;
        }
        private static bool m_bAutoStart = false;
        private static bool m_bExitAfterRun = false;

        private String[] m_szAllowedSwitches = new String[]{"?", "e", "E", "d", "D", "f", "F", "p", "P", "hct", "HCT"};

        /// <summary>
        /// Splits each argument on a leading - or /. An argument with the prefix becomes the
        /// current switch, which must be in m_szAllowedSwitches. A plain argument is stored as a
        /// value of the switch before it, and values that come before any switch are dropped.
        /// Returns FAIL at the first unrecognised switch.
        /// </summary>
        private int ParseArguments(string[] szArguments)
        {
            //*********************************************************************
            //Regular Expressions code to parse valid command line arguments
            //*********************************************************************
            int lRetVal = FAIL;
            string sSwitch = null;
            string[] splitString = null;

            CmdOptions = new System.Collections.Specialized.NameValueCollection();
            // Both alternatives are anchored at the start, so a split yields either one part (no
            // prefix) or an empty part and the switch name.
            System.Text.RegularExpressions.Regex oArgsRegx = new System.Text.RegularExpressions.Regex(@"^-|^/", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            foreach (string szArg in szArguments)
            {
                splitString = oArgsRegx.Split(szArg, 3);

                switch (splitString.Length)
                {
                    // For "/D 1", "1" splits into one part and is added under D after the marker
                    // added for "/D". A value that itself begins with - or /, such as a rooted
                    // path, is read as a switch instead and is refused.
                    case 1:
                        if (sSwitch != null)
                        {
                            if (Array.IndexOf(m_szAllowedSwitches, sSwitch) >= 0)
                                CmdOptions.Add(sSwitch, splitString[0]);
                            else
                            {
                                Shell.Log ("\nUnrecognised switch " + sSwitch);
                                return lRetVal;
                            }
                        }
                        break;

                    case 2:
                        sSwitch = splitString[1];

                        if (sSwitch == null)
                            return lRetVal;

                        // Array.IndexOf compares exactly, so only the spellings in
                        // m_szAllowedSwitches pass; /Hct is refused while /hct and /HCT are
                        // accepted.
                        if (Array.IndexOf(m_szAllowedSwitches, sSwitch) < 0)
                        {
                            Shell.Log ("\nUnrecognised switch " + sSwitch);
                            return lRetVal;
                        }

                        // Each switch first gets a marker value, so GetValues returns non-null
                        // even for a switch with no value, such as /P. For "/e" the marker is "E",
                        // added under the key "e".
                        if ("?" == sSwitch)
                            CmdOptions.Add(sSwitch, "?");

                        if ("E" == sSwitch.ToUpper())
                            CmdOptions.Add(sSwitch, "E");

                        if ("D" == sSwitch.ToUpper())
                            CmdOptions.Add(sSwitch, "D");

                        if ("F" == sSwitch.ToUpper())
                            CmdOptions.Add(sSwitch, "F");

                        if ("P" == sSwitch.ToUpper())
                            CmdOptions.Add(sSwitch, "P");

                        if ("HCT" == sSwitch.ToUpper())
                            CmdOptions.Add(sSwitch, "HCT");
                        break;
                    default:
                        sSwitch = null;
                        break;
                }
            }
            lRetVal = PASS;
            return lRetVal;
        }
        /// <summary>
        /// Logs each list entry with its zero-based number, the number that /D expects. The log
        /// calls pass 3u as their first argument.
        /// </summary>
        private void EnumDevicetoCmdLine()
        {
            //*********************************************************************
            //Function to show all the MTP devices present in system on the Log
            //*********************************************************************
            System.Collections.IEnumerator enumr = llDeviceEnum.GetEnumerator();
            enumr.Reset();
            int iEnum = 0;
            if (llDeviceEnum.Count > 0)
            {
                while (enumr.MoveNext ())
                {
                    mtpDeviceData = (MTPUtils.MTPDEVICEDATA) enumr.Current;
                    Shell.Log ( 3u, "\n Device\t\t : " + iEnum.ToString());
                    Shell.Log ( 3u, "\n Description\t : " + mtpDeviceData.szDriverDesc);
                    Shell.Log ( 3u, "\n FriendlyName\t : " + mtpDeviceData.szFriendlyName);
                    Shell.Log ( 3u, "\n Device ID\t : " + mtpDeviceData.szDeviceID);
                    Shell.Log ( 3u, "\n FileName\t\t : " + mtpDeviceData.szFileName + "\n\n");
                    iEnum ++;

                }
            }
            else
                Shell.Log ("\nThere are no active MTP device");
        }
    }          
}
