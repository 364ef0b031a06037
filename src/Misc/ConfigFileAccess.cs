using System;
using System.Xml;
using System.IO;
using System.Configuration;
using System.Web;

namespace P3Tools.Misc
{
    /// <remarks>
    /// This library will either take the name of an assembly (created with default settings),
    /// or can take the name of a plain-text file which may or may not include .xml,
    /// or .config inside the static XML tags "&lt;configuration>&lt;/configuration>"
    /// </remarks>
    public class ConfigFileAccess : System.Configuration.AppSettingsReader
    {
        private XmlNode node;
        private string m_ConfigId;
        private string m_ConfigFileName;

        /// <summary>
        /// Constructor for ConfigAccess
        /// </summary>
        /// <param name="p_ConfigId">THe name of the base config file to open, i.e. "Web", or "exe"</param>
        /// <returns>A reference to a new instance of ConfigAccess</returns>
        public ConfigFileAccess(string p_ConfigId)
        {
            m_ConfigId = p_ConfigId;
            // The path is chosen once here. A file created or removed later does not change which
            // file is read and written.
            m_ConfigFileName = GetXmlDocumentFilePath();
        }
        /// <summary>
        /// Get the running configuration file.
        /// </summary>
        /// <returns>Name</returns>
        public string ConfigId
        {
            get
            {
                return m_ConfigId;
            }
        }
        /// <summary>
        /// Generate a key to traverse the tree returned by m_ConfigXmlDoc
        /// </summary>
        /// <param name="p_Node">The section of the XML file to traverse; i.e. appSettings</param>
        /// <param name="p_Tag">The XML tag inside section p_Node; i.e. add</param>
        /// <param name="p_Value">The unqieu value for the key; i.e. ConnectionString</param>
        public string NodeTagKey(string p_Node, string p_Tag, string p_Value)
        {
            // For example, ("appSettings", "add", "Port") gives "//appSettings//add[@key='Port']".
            // The other methods split this string on its last "//".
            return String.Format("//{0}//{1}[@key='{2}']", p_Node, p_Tag, p_Value);
        }
        /// <summary>
        /// Get a value for a string inside a configuration file.
        /// </summary>
        /// <param name="p_NodeTagKey">The key inside file name assembly.[file name assembly].config </param>
        /// <returns>If found return it as a string typecast, else return nothing</returns>
        public string GetValue(string p_NodeTagKey)
        {
            string result = "";
            object val = GetValue(p_NodeTagKey, typeof(string));
            if (val != null)
            {
                result = (string)val;
            }
            return result;
        }
        /// <summary>
        /// Using a string result return the default value if not found, or nothing if the p_Default is not set
        /// </summary>
        /// <param name="p_NodeTagKey">The key inside file name assembly.[file name assembly].config </param>
        /// <param name="p_Default">Result to return if the result from p_NodeTagKey and p_Encoding is blank</param>
        /// <returns>If found return it as a string typecast, else return p_Default</returns>
        public string GetValue(string p_NodeTagKey, string p_Default)
        {
            string result = "";
            object val = GetValue(p_NodeTagKey, typeof(string));
            // A string read of a missing key yields "", so p_Default is returned for a blank value
            // as well as when the lookup throws.
            if (val != null && (string)val != "")
            {
                result = (string)val;
            }
            else
            {
                result = p_Default;
            }
            return result;
        }
        /// <summary>
        /// Using a string result return the default value if not found, or nothing if the p_Default is not set
        /// </summary>
        /// <param name="p_NodeTagKey">The key inside file name assembly.[file name assembly].config </param>
        /// <param name="p_Default">Result to return if the result from p_NodeTagKey and p_Encoding is blank</param>
        /// <param name="sType">The type to typecast the return result</param>
        /// <returns>If found return it as a string typecast, else return p_Default</returns>
        public object GetValue(string p_NodeTagKey, object p_Default, Type sType)
        {
            // Non-string types cannot convert an empty value and come back null, so a missing key
            // gets p_Default here.
            object result = GetValue(p_NodeTagKey, sType);
            if (result == null)
                result = p_Default;
            return result;
        }
        /// <summary>
        /// Return a value using p_NodeTagKey and typecast to a specific type.
        /// </summary>
        /// <param name="p_NodeTagKey">The key inside file name assembly.[file name assembly].config </param>
        /// <param name="sType">The type to typecast the return result</param>
        /// <returns>An typecasted object</returns>
        public object GetValue(string p_NodeTagKey, Type sType)
        {
            // The file is loaded on every call, outside the try block, so a missing or malformed
            // file throws to the caller.
            XmlDocument doc = LoadDoc();
            object result = null;
            string strval = "";

            // With "//appSettings//add[@key='Port']" this is "//appSettings". A key without "//"
            // makes Substring throw here, outside the try block.
            string strNode = p_NodeTagKey.Substring(0, p_NodeTagKey.LastIndexOf("//"));

            try
            {
                node = doc.SelectSingleNode(strNode);

                if (node != null)
                {
                    // A match that is not an element fails the cast and is caught, giving null.
                    XmlElement el = (XmlElement)node.SelectSingleNode(p_NodeTagKey.Replace(strNode, ""));
                    if (el != null)
                        strval = el.GetAttribute("value");
                }

                // Converting "" to bool, byte, int, double or DateTime throws and is caught below,
                // so those reads return null. An overflow, such as "300" read as a byte, ends the
                // same way.
                if (sType == typeof(string))
                {
                    result = System.Convert.ToString(strval);
                }
                else if (sType == typeof(bool))
                {
                    result = System.Convert.ToBoolean(strval);
                }
                else if (sType == typeof(byte))
                {
                    return System.Convert.ToByte(strval);
                }
                else if (sType == typeof(int))
                {
                    return System.Convert.ToInt32(strval);
                }
                else if (sType == typeof(double))
                {
                    result = System.Convert.ToDouble(strval);
                }
                else if (sType == typeof(DateTime))
                {
                    return System.Convert.ToDateTime(strval);
                }
                else
                {
                    result = null;
                }
            }
            catch
            {
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Method used to set the value for an exisiting, or new key/value pair and save it to the configuration
        /// in use
        /// </summary>
        /// <param name="p_NodeTagKey">The Key to set</param>
        /// <param name="val">The value to set</param>
        /// <returns>TRUE if the setting was a success</returns>
        public bool SetValue(string p_NodeTagKey, string val)
        {
            XmlDocument doc = LoadDoc();
            try
            {
                string strNode = p_NodeTagKey.Substring(0, p_NodeTagKey.LastIndexOf("//"));
                // An absent section is not created; the call just returns false.
                node = doc.SelectSingleNode(strNode);

                if (node == null)
                    return false;

                XmlElement el = (XmlElement)node.SelectSingleNode(p_NodeTagKey.Replace(strNode, ""));

                XmlElement newel;

                if (el != null)
                {
                    el.SetAttribute("value", val);
                }
                else
                {
                    // From "//appSettings//add[@key='Port']" the tail is "add[@key='Port']". That
                    // gives the element name "add" and, after the first quote, the key "Port".
                    strNode = p_NodeTagKey.Substring(p_NodeTagKey.LastIndexOf("//") + 2);
                    newel = doc.CreateElement(strNode.Substring(0, strNode.IndexOf("[@")).Trim());

                    strNode = strNode.Substring(strNode.IndexOf("'") + 1);
                    newel.SetAttribute("key", strNode.Substring(0, strNode.IndexOf("'")));
                    newel.SetAttribute("value", val);
                    node.AppendChild(newel);

                }
                // False when SaveDoc skips the write or a write error stops it.
                return SaveDoc(doc);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Method used to delete a key/value pair in the config in use
        /// </summary>
        /// <remarks>Note you should *never* delete a key/value pair from your base config file !</remarks>
        /// <param name="p_NodeTagKey">The key/value pair to remove</param>
        /// <returns>TRUE if the setting was a success</returns>
        public bool RemoveElement(string p_NodeTagKey)
        {
            XmlDocument doc = LoadDoc();
            try
            {
                string strNode = p_NodeTagKey.Substring(0, p_NodeTagKey.LastIndexOf("//"));
                // The section is the part of the key before the last "//", as in SetValue.
                node = doc.SelectSingleNode(strNode);

                if (node == null)
                    return false;

                // If the key is absent, RemoveChild gets null and throws, so the method returns
                // false.
                node.RemoveChild(node.SelectSingleNode(p_NodeTagKey.Replace(strNode, "")));

                return SaveDoc(doc);
            }
            catch
            {
                return false;
            }
        }
        private bool SaveDoc(XmlDocument doc)
        {
            // web.config is never written, so changes to it last only in the in-memory document,
            // which is then discarded, and false is returned.
            if (m_ConfigId.ToLower() == "web" || m_ConfigId.ToLower() == "web.config")
                return false;
            try
            {
                using (XmlTextWriter writer = new XmlTextWriter(m_ConfigFileName, null))
                {
                    writer.Formatting = Formatting.Indented;
                    doc.WriteTo(writer);
                    writer.Flush();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        private XmlDocument LoadDoc()
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, DTDs and external entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            doc.Load(m_ConfigFileName);
            return doc;
        }
        private string GetXmlDocumentFilePath()
        {
            string fn = "";
            // Ids are compared case-insensitively. For an entry assembly named Tool, "app" or
            // "exe" maps to Tool.exe.config in the executable's directory.
            if (m_ConfigId.ToLower() == "app" || m_ConfigId.ToLower() == "app.config" || m_ConfigId.ToLower() == "exe" || m_ConfigId.ToLower() == "exe.config")
            {
                fn = Utilities.GetExeDirectory() + System.Reflection.Assembly.GetEntryAssembly().GetName().Name + ".exe.config";
            }
            else if (m_ConfigId.ToLower() == "web" || m_ConfigId.ToLower() == "web.config")
            {
                // This needs a current HTTP request, since HttpContext.Current is null outside
                // one.
                fn = HttpContext.Current.Server.MapPath("web.config");
            }
            else
            {
                fn = Utilities.GetExeDirectory() + System.Reflection.Assembly.GetEntryAssembly().GetName().Name + ".config";
                // If <entry>.config is absent, the id is used relative to the working directory.
                // "Settings" becomes "Settings.config", whether or not that file exists.
                if (!File.Exists(fn))
                    fn = m_ConfigId + ".config";
            }
            return fn;
        }
    }
}
