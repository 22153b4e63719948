/*
 * Saves a tree of string-keyed values to an XML file and loads it back. A StorageNode's Header
 * becomes the element's attributes and its Body becomes its child elements. Saving recurses
 * through nested nodes, dictionaries, lists, ITextStorage objects and plain values. Loading
 * rebuilds the tree: an element with attributes becomes a StorageNode, one with only text a
 * string, an empty one null, and one with children a Hashtable.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace CSShell {
	public class StorageNode {
		private Hashtable m_Header;
		private Hashtable m_Body;


		public StorageNode() {
			m_Header = new Hashtable();
			m_Body = new Hashtable();
		}

		public IDictionary Header {
			get { return m_Header; }
		}

		public IDictionary Body {
			get { return m_Body; }
		}

		/// <summary>
		/// Root names the outermost element; the node's own Header and Body are written beneath it.
		/// </summary>
		public bool SaveToFile(string Root, string FileName) {
			bool retval;
			XmlTextWriter xWriter = new XmlTextWriter(FileName, null);

			xWriter.WriteStartDocument(true);
			retval = WriteXmlNode_(xWriter, Root, this);
			xWriter.WriteEndDocument();
			xWriter.Close();
			return retval;
		}

		private bool WriteXmlNode_(XmlTextWriter xWriter, string Name, object Node) {
			bool ret = true;
			if(Node is StorageNode) {
				StorageNode sNode = Node as StorageNode;
				xWriter.WriteStartElement(Name);
				// Header values are written through ToString, so they come back from LoadFromFile
				// as strings.
				foreach(String key in sNode.Header.Keys)
					xWriter.WriteAttributeString(key, sNode.Header[key].ToString());
				foreach(string key in sNode.Body.Keys) {
					if(!WriteXmlNode_(xWriter, key, sNode.Body[key]))
						ret = false;
				}
				xWriter.WriteEndElement();
			}
			else if(Node is ITextStorage) {
				Hashtable h = new Hashtable();
				ITextStorage ts = Node as ITextStorage;
				// The object fills a fresh Hashtable, which is then written as a dictionary
				// element under the same name.
				ts.SaveTo(h);
				WriteXmlNode_(xWriter, Name, h);
			}
			else if(Node is IDictionary) {
				IDictionary iDict = Node as IDictionary;
				xWriter.WriteStartElement(Name);
				foreach(String key in iDict.Keys) {
					if(!WriteXmlNode_(xWriter, key, iDict[key]))
						ret = false;
				}
				xWriter.WriteEndElement();
			}

			else if(Node is IList) {
				// Items become sibling elements sharing Name, with no wrapper: a list ["a","b"]
				// under "x" gives <x>a</x><x>b</x>, which loading gathers back into an ArrayList.
				IList iList = Node as IList;
				foreach(object o in iList) {
					if(!WriteXmlNode_(xWriter, Name, o))
						ret = false;
				}
			}
			else if(Node == null) {
				xWriter.WriteStartElement(Name);
				xWriter.WriteEndElement();
			}
			else
				xWriter.WriteElementString(Name, Node.ToString());
			return ret;
		}


		public bool LoadFromFile(string Root, string FileName) {
			bool retval = false;
			XmlTextReader xReader = null;
			xReader = new XmlTextReader(FileName);
			xReader.XmlResolver = null;
			xReader.WhitespaceHandling = WhitespaceHandling.Significant;
			// Skips ahead to the first start tag named Root; if input ends first, the Name check
			// below fails and false is returned.
			while(! (xReader.NodeType == XmlNodeType.Element && xReader.Name == Root) )
				if(! xReader.Read()) 
					break;

			if(xReader.Name == Root) {
				if(xReader.HasAttributes) 
					ReadXmlAttribs_(xReader, this.Header);

				retval = true;
				if(! xReader.IsEmptyElement) {
					// Steps past the root start tag onto its first child.
					xReader.Read();
					retval = ReadXmlNodesIntoTable_(xReader, this.Body);
				}
			}
			xReader.Close();
			return retval;
		}

		private void ReadXmlAttribs_(XmlTextReader xReader, IDictionary Table) {
			if(xReader.MoveToFirstAttribute()) {
				do {
					// Hashtable.Add throws if the name is already present, such as when loading
					// into a node whose Header already holds that key.
					Table.Add(xReader.Name, xReader.Value);
				} while (xReader.MoveToNextAttribute());
			}
			// Returns the reader to the element so IsEmptyElement and Read act on the element, not
			// the last attribute.
			xReader.MoveToElement();
		}

		private bool ReadXmlNodesIntoTable_(XmlTextReader xReader, IDictionary Table) {
			// Reads siblings until the parent's end tag; reaching end of input instead makes the
			// method return false.
			do {
				if(xReader.NodeType == XmlNodeType.Element) {
					object child = Helper.GetObject(Table, xReader.Name);
					// Containment is checked as well, so a key stored with a null value still
					// counts as a repeat. A second <x> turns the stored value into an ArrayList of
					// both, and later ones are appended.
					if(child != null || Table.Contains(xReader.Name)) {
						if(child is IList) {
							((IList) child).Add(ReadXmlNode_(xReader));
						}
						else {
							object v1 = Table[xReader.Name];
							ArrayList Lst = new ArrayList();
							Table[xReader.Name] = Lst;
							Lst.Add(v1);
							Lst.Add(ReadXmlNode_(xReader));
						}
					}
					else
						Table.Add(xReader.Name, ReadXmlNode_(xReader));
				}
				else if(xReader.NodeType != XmlNodeType.EndElement && xReader.NodeType != XmlNodeType.None)
					xReader.Read();
			} while ( xReader.NodeType != XmlNodeType.EndElement && xReader.NodeType != XmlNodeType.None);

			if(xReader.NodeType != XmlNodeType.EndElement) return false;
			return true;
		}



		/// <summary>
		/// Each branch consumes the whole element, end tag included, so the caller's loop lands on
		/// the next sibling.
		/// </summary>
		private object ReadXmlNode_(XmlTextReader xReader) { 
			if(xReader.HasAttributes) {
				StorageNode sNode = new StorageNode();
				ReadXmlAttribs_(xReader, sNode.Header);
				if(xReader.IsEmptyElement) {
					xReader.Read();
					return sNode;
				}
				else {
					xReader.Read();
					ReadXmlNodesIntoTable_(xReader, sNode.Body);
					xReader.Read();
					return sNode;
				}

			}
			else {
				if(xReader.IsEmptyElement) {
					xReader.Read();
					return null;
				}
				else {
					xReader.Read();
					if(xReader.NodeType == XmlNodeType.Text) {
						// ReadString collects the text up to the end tag, and the following Read
						// steps past that tag.
						string s = xReader.ReadString();
						xReader.Read();
						return s;
					}
					else {
						Hashtable h = new Hashtable();
						ReadXmlNodesIntoTable_(xReader, h);
						xReader.Read();
						return h;
					}

				}								
			}

		}
	}
}
