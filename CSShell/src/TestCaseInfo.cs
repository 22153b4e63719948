using System;
using System.Collections;

namespace CSShell
{
	/// <summary>
	/// Contains the information to describe a test case.  This might be a full fledged
	/// test case, or a proxy.
	/// </summary>
	public class TestCaseInfo : ICloneable, ITextStorage
	{
        /// <summary>
        /// Creates a property Dictionary useful for initializing a TestCase.
        /// The TestCase should take the string key and object value.
        /// This is safer then doing it yourself because the TestCase looks for
        /// certain default keys like "Manual" and doesn't store them with other keys.
        /// </summary>
        /// <param name="props">Specify a group of key-value pairs you want to be converted into an IDictionary.  The number must be even.  The array can't be null or zero length.  It shouldn't be empty.</param>
        public static IDictionary Properties(params object[] props)
        {
            if(props == null) throw new ArgumentNullException("props");
            if(props.Length == 0) throw new ArgumentException("The array should have positive even length", "props");
            if(props.Length % 2 != 0) throw new ArgumentException("The array should have even length", "props");
            Hashtable list = new Hashtable();
            // Each pair is key then value; keys go through ToString, so a null key throws
            // NullReferenceException and a repeated key makes Hashtable.Add throw
            // ArgumentException.
            for(int i = 0; i < props.Length; i += 2)
                list.Add(props[i].ToString(), props[i+1]);
            return list;
        }

        /// <summary>
        /// Updates the live props dictionary from a dictionary.  This shouldn't
        /// be used by external functions, it should be internal so that PropertyDictionary
        /// can be overridden.
        /// </summary>
        private void GetProperties(IDictionary props)
        {
            if(props == null) throw new ArgumentNullException("props");
            foreach(string key in props.Keys)
            {
                // String.IsInterned returns the interned instance or null, and a switch on strings
                // compares by value, so "Manual" matches whether or not the caller's key was
                // interned; a null result falls to default.
                switch(String.IsInterned(key))
                {
                    // "Manual" is never stored in LiveProps; its value must be a boxed bool or the
                    // cast throws InvalidCastException.
                    case "Manual": m_ManualTest = (bool)props[key]; break;
                    default:
                        // Later keys overwrite earlier ones instead of throwing, unlike the
                        // Hashtable built by Properties.
                        if(m_LiveProps.Contains(key)) m_LiveProps[key] = props[key];
                        else m_LiveProps.Add(key, props[key]);
                        break;
                }
            }
        }

		//result
		private TestResult m_Result = TestResult.NotRun;

		//parameters
		private IDictionary m_Params = new Hashtable();
		private IDictionary m_LiveProps = new Hashtable();
		private string m_Name = "Unnamed";
		private string m_Desc = "...";
		private int m_Iterations = 1;
		private bool m_RandomOrder = false;
		private bool m_ReverseResult = false;
		private bool m_ExitParOnFail = false;
		private TestCaseInfo m_Parent = null;

        public TestCaseInfo(TestCaseInfo baseCopy, bool cloneChildren)
        {
            if(baseCopy == null) throw new ArgumentNullException("baseCopy");
            TestCaseInfo newChild = null;

            m_Parent = null;
            m_Name = baseCopy.m_Name;
            m_Desc = baseCopy.m_Desc;
            // LiveProps are shared by reference with baseCopy, and Params are copied, so editing a
            // clone's parameters leaves the source alone. Result and Iterations are not copied: the copy
            // starts NotRun with one iteration.
            m_LiveProps = baseCopy.m_LiveProps;
            m_Params = new Hashtable(baseCopy.m_Params);
            m_ReverseResult = baseCopy.m_ReverseResult;
            m_ExitParOnFail = baseCopy.m_ExitParOnFail;
            m_RandomOrder = baseCopy.m_RandomOrder;
            m_ManualTest = baseCopy.m_ManualTest;
            // The GUID is copied so the copy can still be matched against the base tests by
            // FindTest.
            m_GUID = baseCopy.m_GUID;
            m_Function = baseCopy.m_Function;

            if(cloneChildren)
            {
                foreach(TestCaseInfo child in baseCopy.m_Children)
                {
                    // Restores the source child's parent link before it is copied; the copy itself
                    // is then reparented to this node.
                    child.m_Parent = baseCopy;
                    newChild = new TestCaseInfo(child, true);
                    newChild.m_Parent = this;
                    m_Children.Add(newChild);
                }
            }
        }

		//tree
		private string m_GUID = "{00000000-0000-0000-0000-000000000000}";
		private ArrayList m_Children = new ArrayList();
		/// <summary>
		/// Until a constructor replaces it, the delegate is EmptyTestCase, which reports Ignored.
		/// </summary>
		private TestCase m_Function = new TestCase(TestModule.EmptyTestCase);

		/// <summary>
		/// Creates a new TestCaseInfo with the specified name, delegate and GUID.
		/// </summary>
		/// <param name="testName">Specify the name of the test</param>
        /// <param name="methodName">Specify the delegate that will run the test</param>
		public TestCaseInfo(string testName, TestCase methodName, string guid)
		{
            if(testName == null) throw new ArgumentNullException("testName");
            if(methodName == null) throw new ArgumentNullException("methodName");
            if(guid == null) throw new ArgumentNullException("guid");

			m_Name = testName;
            m_Function = methodName;
            m_GUID = guid;
		}

        /// <summary>
        /// Creates a new TestCaseInfo with the specified name, delegate, GUID
        /// and properties.
        /// </summary>
        /// <param name="testName">Specify the name of the test</param>
        /// <param name="methodName">Specify the delegate that will run the test</param>
        /// <param name="properties">Specify properties to be returned as LiveProps</param>
        public TestCaseInfo(string testName, TestCase methodName, string guid,
            IDictionary properties)
        {
            if(testName == null) throw new ArgumentNullException("testName");
            if(methodName == null) throw new ArgumentNullException("methodName");
            if(guid == null) throw new ArgumentNullException("guid");
            if(properties == null) throw new ArgumentNullException("properties");
            m_Name = testName;
            m_Function = methodName;
            m_GUID = guid;
            GetProperties(properties);
        }

		/// <summary>
		/// This method is responsible for creating the root node of the tree.  The constructor
		/// specifies the tests to be a child of this node.
		/// </summary>
		/// <param name="children">The children beneath this node.</param>
        public TestCaseInfo(string testName, params TestCaseInfo[] children)
		{
            if(testName == null) throw new ArgumentNullException("testName");
            m_Name = testName;
			// The children array is not null-checked here; a null array or a null element throws
			// NullReferenceException.
			foreach(TestCaseInfo child in children)
			{
				m_Children.Add(child);
				child.Parent = this;
			}
		}

        public TestCaseInfo(string testName, string guid, TestCase methodName, 
            params TestCaseInfo[] children)
        {
            if(testName == null) throw new ArgumentNullException("testName");
            if(guid == null) throw new ArgumentNullException("guid");
            if(methodName == null) throw new ArgumentNullException("methodName");
            if(children == null) throw new ArgumentNullException("children");
            m_Name = testName;
            m_GUID = guid;
            m_Function = methodName;
            foreach(TestCaseInfo child in children)
            {
                m_Children.Add(child);
                child.Parent = this;
            }
        }

		/// <summary>
		/// Simplistic add- will die if you pass null or lots of other things.
		/// </summary>
		/// <returns>True for success.</returns>
		public bool Add(TestCaseInfo Child)
		{
			m_Children.Add(Child);
			Child.Parent = this;
			return true;
		}

		/// <summary>
		/// Similar to add, but adds after the specified peer
		/// </summary>
		/// <param name="PeerChild">The TestCaseInfo to come before.</param>
		/// <param name="NewChild">The TestCaseInfo to come after.</param>
		/// <returns>True for success.</returns>
		public bool AddAfter(TestCaseInfo PeerChild, TestCaseInfo NewChild)
		{
			int index = m_Children.IndexOf(PeerChild);
			if (index < 0)
				return false;
			// With the peer last, index+1 equals Count, so Add is used; Insert at Count would also
			// append.
			if (index+1 >= m_Children.Count)
				m_Children.Add(NewChild);
			else
				m_Children.Insert(index+1, NewChild);
			// NewChild is not removed from any previous parent's list, so moving a node needs a
			// separate Remove first.
			NewChild.Parent = this;
			return true;
		}

		/// <summary>
		/// Similar to add, but adds before the specified peer
		/// </summary>
		/// <param name="PeerChild">The TestCaseInfo to come after.</param>
		/// <param name="NewChild">The TestCaseInfo to come before.</param>
		/// <returns>True for success.</returns>
		public bool AddBefore(TestCaseInfo PeerChild, TestCaseInfo NewChild)
		{
			int index = m_Children.IndexOf(PeerChild);
			if (index < 0)
				return false;
			// IndexOf only returns values below Count here, so this branch is never taken and
			// Insert always runs.
			if (index >= m_Children.Count)
				m_Children.Add(NewChild);
			else
				m_Children.Insert(index, NewChild);
			NewChild.Parent = this;
			return true;
		}

		/// <summary>
		/// Adds to parents list, a peer.
		/// </summary>
		public bool AddPeer(TestCaseInfo Peer)
		{
			if (m_Parent == null)
				return false;
			return m_Parent.Add(Peer);
		}

		/// <summary>
		/// Moves me  up a peer slot
		/// </summary>
		public bool MoveUpPeerList()
		{
			if (m_Parent == null)
				return false;
			int index = m_Parent.Children.IndexOf(this);
			// Index 0 means already first; a negative index (not in the parent's list) also
			// returns false.
			if (index <= 0)
				return false;
			// Remove then Insert at index-1: for siblings [A,B,C], moving C gives [A,C,B].
			m_Parent.Children.Remove(this);
			index -= 1;
			m_Parent.Children.Insert(index, this);
			return true;
		}

		/// <summary>
		/// Moves me  down a peer slot
		/// </summary>
		public bool MoveDownPeerList()
		{
			if (m_Parent == null)
				return false;
			int index = m_Parent.Children.IndexOf(this);
			// Already last returns false; if this node is missing from the list, IndexOf gives -1
			// and the move continues, inserting this node at position 0.
			if (index >= m_Parent.Children.Count - 1)
				return false;
			// After Remove the list is one shorter, so index+1 lands one slot past the old place:
			// [A,B,C] moving A gives [B,A,C].
			m_Parent.Children.Remove(this);
			index += 1;
			if (index >= m_Parent.Children.Count)
				m_Parent.Children.Add(this);
			else
				m_Parent.Children.Insert(index, this);
			return true;
		}

		/// <summary>
		/// Adds to parents list, a peer (after myself).
		/// </summary>
		public bool AddPeerAfterMe(TestCaseInfo Peer)
		{
			if (m_Parent == null)
				return false;
			return m_Parent.AddAfter(this, Peer);
		}

		/// <summary>
		/// Adds to parents list, a peer (before myself).
		/// </summary>
		public bool AddPeerBeforeMe(TestCaseInfo Peer)
		{
			if (m_Parent == null)
				return false;
			return m_Parent.AddBefore(this, Peer);
		}

		/// <summary>
		/// Simplistic remove-will die if you pass null  or lots of other things.
		/// </summary>
		/// <param name="Child">The child to remove.</param>
		/// <returns>The removed child, or null if it was not found.</returns>
		public TestCaseInfo Remove(TestCaseInfo Child)
		{
			// Contains and Remove compare with Equals, which this class does not override, so this
			// is reference identity.
			if (m_Children.Contains(Child))
			{
				Child.Parent = null;
				m_Children.Remove(Child);
                return Child;
			}
            return null;
		}

		/// <summary>
		/// Removes all children.  Ensures that the parents
		/// point to null.
		/// </summary>
		/// <returns>True for success.</returns>
		public bool RemoveAll()
		{
			foreach(TestCaseInfo child in m_Children)
				child.Parent=null;
			m_Children.Clear();
			return true;
		}

		/// <summary>
		/// Removes all children that come after the specified child.
		/// </summary>
		/// <returns>False if the child was not found.</returns>
		public bool RemoveAllAfter(TestCaseInfo Child)
		{
			int index = m_Children.IndexOf(Child);
			if (index < 0)
				return false;
			index += 1;
			if (index >= m_Children.Count)
				return true;
			// Removing at the same index until the list is that long: for [A,B,C,D] after B, C
			// then D are removed. Removed nodes keep their Parent link, unlike RemoveAll.
			while (index < m_Children.Count)
				m_Children.RemoveAt(index);
			return true;
		}

		/// <summary>
		/// Removes from parents list all peers coming after myself.
		/// </summary>
		public bool RemoveAllComingPeers()
		{
			if (m_Parent == null)
				return false;
			return m_Parent.RemoveAllAfter(this);
		}

		/// <summary>
		/// Does a linear scan (and is recursive), to find the matching TestCaseInfo by GUID.
		/// Going to be a C.P.U. intensive operation for larger trees.
		/// </summary>
		public TestCaseInfo FindTest(string GUID)
		{
			// Checks this node before its children, so a GUID repeated in the tree matches the
			// first one in depth-first order.
			if (GUID == m_GUID)
				return this;
			return FindTest(GUID, m_Children);
		}

		/// <summary>
		/// Does a linear scan (and is recursive), to find the matching GUID 
		/// in a list of TestCaseInfo.
		/// </summary>
		public static TestCaseInfo FindTest(string GUID, IList Tests)
		{
			TestCaseInfo match = null;
			// Throws if Tests is null; FindBaseTest passes ms_BaseTests, which is null until
			// BaseTests is set.
			foreach(TestCaseInfo child in Tests)
			{
				match = child.FindTest(GUID);
				if (match != null)
					break;
			}
			return match;
		}

        private static IList ms_BaseTests = null;
        
        public static TestCaseInfo FindBaseTest(string GUID) { return FindTest(GUID, ms_BaseTests); }

        /// <summary>
        /// The shell specifies its test array through this property.
        /// </summary>
        public static IList BaseTests { get { return ms_BaseTests; } set { ms_BaseTests = value; } }

        /// <summary>
        /// Gives access to the TestCaseInfo's Result property.  Setting NotRun stores Ignored.
        /// </summary>
        public TestResult Result
        {
            get
            {
                return m_Result;
            }
            set
            {
                // Setting NotRun stores Ignored, so only ResetResult and the initializer put a
                // node back to NotRun.
                if(value == TestResult.NotRun) m_Result = TestResult.Ignored;
                else m_Result = value;
            }
        }

		/// <summary>
		/// Gets the number of tests 
		/// This method is very recursive, so be warned about huge stacks.
		/// </summary>
		/// <param name="Result">Specify the result you want to count for.</param>
		/// <returns>A count of the number of matches for this and the test's root.</returns>
		public uint ResultCount(TestResult Result)
		{
			// Counts this node and all descendants; for a root that passed with two passing
			// children, ResultCount(Passed) gives 3.
			uint Count = (this.Result == Result)?(uint)1:(uint)0;
			foreach(TestCaseInfo child in Children)
			{
				Count += child.ResultCount(Result);
			}
			return Count;
		}

		/// <summary>
		/// Resets the result for this test, and all children.
		/// </summary>
		public void ResetResult()
		{
			m_Result = TestResult.NotRun;
			foreach(TestCaseInfo child in Children)
				child.ResetResult();
		}

        /// <summary>
        /// This method should do something very recursive,  which is write the 
        /// Parent-Child tree of test cases to the data dictionary with their GUIDs.
        /// GUID is used, because test case names might not be unique.
        /// </summary>
        public static void PersistTestCases(ArrayList Tests, IDictionary Data)
        {
            ArrayList data = new ArrayList();
            StorageNode stnd;
            ITextStorage test;
            foreach(TestCaseInfo tc in Tests)
            {
                stnd = new StorageNode();
                // Only the GUID goes in the header; LoadAndCreateTest uses it to find the matching
                // base test.
                stnd.Header["GUID"] = tc.m_GUID;
                test = tc;
                test.SaveTo(stnd.Body);
                data.Add(stnd);
            }
            // Data.Add throws if Data already has a "TC" key, so each dictionary can hold one
            // list.
            Data.Add("TC", data);
        }

        /// <summary>
        /// Loads a testcase and creates a clone that is ready for use.
        /// </summary>
        /// <returns>A TestCaseInfo object that is ready to be used as a profile TestCaseInfo.</returns>
        public static TestCaseInfo LoadAndCreateTest(StorageNode TestNode)
        {
            // Throws if the header has no "GUID" entry. Returns null when no base test matches,
            // and callers leave that test out.
            TestCaseInfo baseTest = FindBaseTest(TestNode.Header["GUID"].ToString());
            if(baseTest == null) return null;
            // Children are not cloned here; LoadFrom clears them and rebuilds them from the stored
            // node.
            TestCaseInfo newTest = new TestCaseInfo(baseTest, false);
            ITextStorage profile = newTest;
            profile.LoadFrom(TestNode.Body);
            return newTest;
        }

        /// <summary>
        /// This method clones out GUID's and stuff that matches another tree of blank test cases.
        /// I call this test cloning, because parameters are also read in.
        /// </summary>
        public static void LoadTestCases(object Node, IList List)
        {
            if(Node == null) return;
            StorageNode current = Node as StorageNode;
            IList list = Node as IList;

            TestCaseInfo test;
            // if it is a single node, load it
            if(current != null)
            {
                if((test = LoadAndCreateTest(current)) != null) List.Add(test);
            }
            // if it's a list (of things to go in a list)
            else if(list != null) foreach(StorageNode node in list)
                    if((test = LoadAndCreateTest(node)) != null) List.Add(test);
        }

        bool ITextStorage.SaveTo(IDictionary Data)
        {
            Data.Add("Name", m_Name);
            // Saves fields as strings so LoadFrom can parse them back with bool.Parse and
            // int.Parse; Params is stored as the dictionary itself.
            Data.Add("Description", m_Desc.ToString());
            Data.Add("ManualTest", m_ManualTest.ToString());
            Data.Add("RandomOrder", m_RandomOrder.ToString());
            Data.Add("ReverseResult", m_ReverseResult.ToString());
            Data.Add("ExitParOnFail", m_ExitParOnFail.ToString());
            Data.Add("Iterations", m_Iterations.ToString());
            Data.Add("Parameters", m_Params);
            Hashtable list = new Hashtable();
            PersistTestCases(m_Children, list);
            Data.Add("Children", list);
            return true;
        }

        /// <summary>
        /// Might throw an exception.  Use a try-catch block.
        /// </summary>
        bool ITextStorage.LoadFrom(IDictionary Data)
        {
            // Clears the children and the Params dictionary before loading.
            m_Children.Clear();
            m_Params.Clear();
            try
            {
                m_Name = Helper.GetObject(Data, "Name").ToString();
                m_Desc = Helper.GetObject(Data, "Description").ToString();
                m_ManualTest = bool.Parse(Helper.GetObject(Data, "ManualTest").ToString());
                m_RandomOrder = bool.Parse(Helper.GetObject(Data, "RandomOrder").ToString());
                m_ReverseResult = bool.Parse(Helper.GetObject(Data, "ReverseResult").ToString());
                m_ExitParOnFail = bool.Parse(Helper.GetObject(Data, "ExitParOnFail").ToString());
                m_Iterations = int.Parse(Helper.GetObject(Data, "Iterations").ToString());
            }
            catch(NullReferenceException) { return false; }
            // A missing entry gives a new empty Hashtable.
            m_Params = Helper.GetObject(Data, "Parameters") as IDictionary;
            if(m_Params == null) m_Params = new Hashtable();
            IDictionary kids = Helper.GetObject(Data, "Children") as IDictionary;
            if(kids != null)
            {
                // If for some reason this is serialized using the same code that serializes
                // clusters, this code should be OK.
                StorageNode currentNode = kids["TC"] as StorageNode;
                IList currentList = kids["TC"] as IList;
                TestCaseInfo child;
                if(currentNode != null)
                {
                    if((child = LoadAndCreateTest(currentNode)) != null) Add(child);
                }
                else if(currentList != null) foreach(StorageNode node in currentList)
                            if((child = LoadAndCreateTest(node)) != null) Add(child);
            }
            return true;
        }

        /// <summary>
        /// Params are oppose to props because props are non serializable garbage like
        /// a database source.
        /// Params are like to serializable garbage like fonts.
        /// </summary>
		public IDictionary Params
		{
			get { return m_Params;}
		}

		public IDictionary LiveProps
		{
			get { return m_LiveProps; }
		}

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public string Desc
		{
			get { return m_Desc; }

			set { m_Desc = value; }
		}

		public int Iterations
		{
			get { return m_Iterations; }

			set
			{
				// Zero or negative values become 1.
				if(value <= 0) m_Iterations = 1;
				else m_Iterations = value;
			}
		}

		public bool RandomOrder
		{
			get { return m_RandomOrder; }

			set { m_RandomOrder = value; }
		}

		public bool ReverseResult
		{
			get { return m_ReverseResult; }

			set { m_ReverseResult = value; }
		}

		public bool ExitParOnFail
		{
			get { return m_ExitParOnFail; }

			set { m_ExitParOnFail = value; }
		}

		public TestCaseInfo Parent
		{
			get { return m_Parent; }

			set { m_Parent = value; }
		}

		public string FullPath
		{
			get 
            {
                // Names joined with backslashes from the root down, for example "Root\Suite\Test";
                // names are not escaped, so a name holding a backslash makes the path ambiguous.
                if(Parent != null)
                    return Parent.FullPath + "\\" + Name;
                return Name;
            }
		}

		public string GUID
		{
			get { return m_GUID; }
		}

		public IList Children
		{
			get { return m_Children; }
		}

        public TestCase Function
        {
            get { return m_Function; }
        }

        private bool m_ManualTest = false;

        public bool ManualTest 
        { 
            get { return m_ManualTest; } 
        }

        public object Clone()
		{
			TestCaseInfo clone = new TestCaseInfo(this, true);
			return clone;
		}
    }
}
