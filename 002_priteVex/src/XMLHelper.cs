/*
 * Wraps an XmlDocument of settings, which is loaded from a file, taken as given, or written fresh
 * from an empty template, and reads and writes text values at paths under its root element.
 * Lookups run as XPath relative to Root, with a manager that binds prefix x to the settings
 * namespace. Writes create any missing section and key elements. Save writes the whole document
 * back to File, and set_Data calls it at once when Autoflush is on.
 */
using System;
using System.Xml;
using System.Text;

namespace priteVex
{
	public class XMLHelper
	{
		public XmlDocument Docu
		{
			get { return vDocu; }
		}
		private XmlDocument vDocu = null;
		private XmlNamespaceManager nsmgr;
		public string File;

		public XmlElement Root;
		public XMLHelper()
			: this(AppDomain.CurrentDomain.BaseDirectory + "Setting.xml")
		{ }

		public XMLHelper(XmlDocument docu)
		{
			//파일을 세이브 안할경우에
			vDocu = docu;
			// No file is read here. Save will write to temp.xml in the base directory, and Exist
			// is true because a document is held.
			File = AppDomain.CurrentDomain.BaseDirectory + "temp.xml";

			nsmgr = new XmlNamespaceManager(new NameTable());
			nsmgr.AddNamespace("x", "http://settings.example");

			Root = vDocu.DocumentElement;
			Autoflush = false;
		}

		public XMLHelper(string Filename)
		{
			File = Filename;
			// When the file is missing, nothing is loaded, so Docu, Root and the namespace manager
			// stay null and Autoflush keeps its default of true; the indexer setter then calls
			// CreateFile.
			if (Exist())
			{
				string strXmlData = System.IO.File.ReadAllText(Filename, System.Text.Encoding.UTF8);
				vDocu = new XmlDocument();
				vDocu.XmlResolver = null;

				nsmgr = new XmlNamespaceManager(new NameTable());
				nsmgr.AddNamespace("x", "http://settings.example");

				try
				{
					vDocu.LoadXml(strXmlData);
					Root = vDocu.DocumentElement;
				}
				catch (Exception)
				{
					// After a parse failure no document is held, yet Exist still returns true from
					// the file check, so the indexer will not recreate the file and set_Data
					// returns false.
					vDocu = null;
					Root = null;
				}

				Autoflush = false;
			}
		}

		public bool Exist()
		{
			if (vDocu != null) return true;
			else return System.IO.File.Exists(File);
		}
		public void CreateFile()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendLine("<?xml version='1.0' encoding='UTF-8'?>");
			sb.AppendLine("<settings xmlns='http://settings.example'> ");
			sb.AppendLine("</settings>");

			// Any existing file is overwritten, and the in-memory document is replaced by the
			// reloaded empty template.
			if (System.IO.File.Exists(File)) System.IO.File.Delete(File);

			// Single quotes in the template become double quotes before the text is written.
			System.IO.File.WriteAllText(File, sb.ToString().Replace('\'', '\"'), System.Text.Encoding.UTF8);

			vDocu = new XmlDocument();
			vDocu.XmlResolver = null;
			vDocu.Load(File);
			nsmgr = new XmlNamespaceManager(new NameTable());
			nsmgr.AddNamespace("x", "http://settings.example");


			Root = vDocu.DocumentElement;

		}

		public XmlNamespaceManager Get_NameSpace()
		{
			return nsmgr;
		}

		public XmlNamespaceManager NS()
		{
			return nsmgr;
		}

		public XmlElement CreateElement(string name)
		{
			return Docu.CreateElement(name, NS().DefaultNamespace);
		}

		public XmlNode GetNode(string appkey)
		{
			if (Docu == null) return null;
			else
				return Root.SelectSingleNode(appkey, nsmgr);
		}
		public XmlNodeList GetNodes(string appkey)
		{
			if (Docu == null) return null;
			else
			{
				XmlNodeList nl = Root.SelectNodes(appkey, nsmgr);

				return nl;
			}
		}

		private bool _autoflush = true;
		public bool Autoflush
		{
			set
			{ _autoflush = value; }
			get { return _autoflush; }
		}

		//기본 키아래 키값 하나
		public string get_Data(string subkey)
		{

			return get_Data("userdata", subkey, "");
		}

		public string get_Data(string appkey, string subkey, string defaltvalue = "")
		{
			if (Root == null) return defaltvalue;
			if (!Exist()) return defaltvalue;
			XmlNode app = Root.SelectSingleNode(appkey, nsmgr);
			if (app == null) return defaltvalue; // appkey 가 없음
			XmlNode sub;
			XmlNode sub2;
			// The key is looked up twice, first with the namespace manager and then without it,
			// and the first match wins.
			sub = app.SelectSingleNode(subkey, nsmgr);
			sub2 = app.SelectSingleNode(subkey);
			if (sub == null && sub2 == null) return defaltvalue; // subkey 가 없을때..
			if (sub != null)
			{
				return sub.InnerText;
			}
			else
			{
				return sub2.InnerText;
			}
		}

		public bool set_Data(string subkey, string value)
		{
			return set_Data("userdata", subkey, value);
		}

		public bool set_Data(string appkey, string subkey, string value)
		{

			if (!Exist() || Root == null) return false;

			XmlNode app = Root.SelectSingleNode(appkey, nsmgr);
			// New section and key elements are created by plain name, while an existing key only
			// has its text replaced.
			if (app == null)
			{
				app = Docu.CreateElement(appkey);
				Root.AppendChild(app);
			}
			XmlNode wksub = app.SelectSingleNode(subkey, nsmgr);
			if (wksub == null)
			{
				wksub = Docu.CreateElement(subkey);
				wksub.InnerText = value;
				app.AppendChild(wksub);
			}
			else
			{
				wksub.InnerText = value;
			}
			// With Autoflush off, changes stay in memory until Save is called.
			if (Autoflush) Save();
			return true;
		}

		// Default indexer over the "userdata" section; a missing file is created first, so the
		// first Setting.Save persists its values.
		public string this[string subkey]
		{
			get { return get_Data(subkey); }
			set { if (!Exist()) CreateFile(); set_Data(subkey, value); }
		}

		public bool Save()
		{
			if (Docu == null) return false;
			Docu.Save(File);
			return true;
		}



	}
}
