/*
 * Keeps settings as child elements of one config root element in an XML file, and creates the file
 * and its folder on first use. Each getter looks up a section by XPath under the root and falls
 * back to a default when nothing matches. Each setter updates the matching node or appends a new
 * element named after the section. While AutoSave is true, every change rewrites the whole file;
 * SuspendSave and bBlockEditValueChanged are inverse views of that same flag, and Flush, Save or
 * SpecificEditValueChanged writes the pending changes.
 */
using System;
using System.IO;
using System.Xml;

namespace Configuration
{
    public class XmlSettings
    {
        private XmlDocument m_document;
        private String m_fileName;
        private bool m_autoSave;

        public XmlSettings(String fileName, String defaultXml = "", bool autoSave = true)
        {
            m_document = new XmlDocument();
            // With no resolver, external resources referenced by the file are not fetched.
            m_document.XmlResolver = null;
            m_fileName = fileName;
            m_autoSave = autoSave;

            if (!File.Exists(m_fileName))
            {
                // Defaults of 21 characters or fewer are ignored and an empty root is written.
                // Longer ones are inserted inside the root as given, so they must be a well-formed
                // XML fragment or LoadXml throws.
                if (defaultXml.Length > 21)
                    m_document.LoadXml("<config version=\"3\">" + defaultXml + "</config>");
                else
                    m_document.LoadXml("<config version=\"3\"></config>");

                // GetDirectoryName is empty for a bare file name; such a file goes to the current
                // directory and no folder is created.
                String path = Path.GetDirectoryName(m_fileName);
                if (!String.IsNullOrEmpty(path) && !Directory.Exists(path))
                {
                    DirectoryInfo diTemp = Directory.CreateDirectory(path);
                }

                m_document.Save(m_fileName);
            }

            // Runs in both cases, so a newly created file is read back from disk.
            m_document.Load(m_fileName);
        }

        public bool AutoSave
        {
            get { return m_autoSave; }
            set { m_autoSave = value; }
        }

        public void Flush()
        {
            if (m_document != null)
                m_document.Save(m_fileName);
        }

        /// <summary>
        /// While set, a change is kept in memory only, until Save writes them all at once.
        /// </summary>
        public bool SuspendSave
        {
            get { return !m_autoSave; }
            set { m_autoSave = !value; }
        }

        public bool bBlockEditValueChanged
        {
            get { return SuspendSave; }
            set { SuspendSave = value; }
        }

        public void Save() => Flush();

        public void SpecificEditValueChanged() => Flush();

        public bool GetBool(String section, bool defaultValue = false)
        {
            // SelectSingleNode treats section as an XPath relative to the root; when several nodes
            // match, the first is used.
            XmlNode node = m_document.DocumentElement.SelectSingleNode(section);

            // Accepts True or False in any letter case; any other text throws FormatException to
            // the caller.
            if (node != null)
                return Convert.ToBoolean(node.InnerText);
            else
                return defaultValue;
        }

        public void SetBool(String section, bool value)
        {
            XmlNode node = m_document.DocumentElement.SelectSingleNode(section);

            if (node != null)
            {
                // Convert writes True or False, which GetBool reads back.
                node.InnerText = Convert.ToString(value);

                if (m_autoSave)
                    m_document.Save(m_fileName);
            }
            else
            {
                bool succeeded = true;
                // CreateElement runs outside the try, so a section that is not a valid element
                // name, such as a path containing a slash, throws to the caller. Only the append
                // is guarded.
                XmlElement newValue = m_document.CreateElement(section);

                try
                {
                    newValue.InnerText = Convert.ToString(value);
                    m_document.DocumentElement.AppendChild(newValue);
                }
                catch
                {
                    succeeded = false;
                }
                finally
                {
                    // A failed append leaves the file untouched. With AutoSave off, the new
                    // element waits in memory until Flush.
                    if (succeeded && m_autoSave)
                        m_document.Save(m_fileName);
                }
            }
        }

        public String GetString(String section, String defaultValue = "")
        {
            XmlNode node = m_document.DocumentElement.SelectSingleNode(section);

            if (node != null)
                return node.InnerText;
            else
                return defaultValue;
        }

        public void SetString(String section, String value)
        {
            XmlNode node = m_document.DocumentElement.SelectSingleNode(section);

            if (node != null)
            {
                node.InnerText = value;

                if (m_autoSave)
                    m_document.Save(m_fileName);
            }
            else
            {
                bool succeeded = true;
                // As in SetBool, an invalid element name throws here, before the guarded append.
                XmlElement newValue = m_document.CreateElement(section);

                try
                {
                    newValue.InnerText = value;
                    m_document.DocumentElement.AppendChild(newValue);
                }
                catch
                {
                    succeeded = false;
                }
                finally
                {
                    if (succeeded && m_autoSave)
                        m_document.Save(m_fileName);
                }
            }
        }

        public int GetInt(String section, int defaultValue = 0)
        {
            int retVal = 0;
            XmlNode node = m_document.DocumentElement.SelectSingleNode(section);

            if (node != null)
            {
                try
                {
                    // Text that fails to parse yields 0, not defaultValue: "abc" gives 0, while a
                    // missing node gives defaultValue.
                    retVal = Convert.ToInt32(node.InnerText);
                }
                catch
                {
                }
            }
            else
                return defaultValue;
            return retVal;
        }

        public void SetInt(String section, int value)
        {
            XmlNode node = m_document.DocumentElement.SelectSingleNode(section);

            if (node != null)
            {
                node.InnerText = Convert.ToString(value);

                if (m_autoSave)
                    m_document.Save(m_fileName);
            }
            else
            {
                bool succeeded = true;
                XmlElement newValue = m_document.CreateElement(section);
                try
                {
                    newValue.InnerText = Convert.ToString(value);
                    XmlNode xmlnode = m_document.DocumentElement.AppendChild(newValue);
                }
                catch
                {
                    succeeded = false;
                }
                finally
                {
                    // Same save rule as the other setters: the file is written only on a
                    // successful append with AutoSave on.
                    if (succeeded && m_autoSave)
                        m_document.Save(m_fileName);
                }
            }
        }
    }
}
