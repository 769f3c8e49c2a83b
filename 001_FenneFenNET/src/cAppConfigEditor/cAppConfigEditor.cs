using System;
using System.IO;
using System.Xml;
using System.Diagnostics;

namespace cAppConfigEditor
{
	/// <summary>
	/// All state is static, so every instance shares one document, one path and one write flag. The
	/// most recently constructed instance decides which file every instance edits and saves.
	/// </summary>
	public class cAppConfigEditor:IDisposable
	{
		/// <summary>
		/// Dient dazu, um beim Dispose ein Save anzustossen.
		/// </summary>
		static private bool m_bWriteOnDispose=false;

		/// <summary>
		/// Dient zum Xpath eines AppSettings Eintrages.
		/// </summary>
		static private readonly string m_r_sAddPath = "/configuration/appSettings/add";

		/// <summary>
		/// Kennzeichnet, ob es sich um eine web.config handelt.
		/// </summary>
		static private bool m_bIsWebApplication = false;

		/// <summary>
		/// Pfad der Config-Datei.
		/// </summary>
		static private string m_strPathConfigFile;

		/// <summary>
		/// Das FileInfo-Objekt der app.config.
		/// </summary>
		static private FileInfo fiFileInfo;

		/// <summary>
		/// Das XmlDocument der Config-Datei.
		/// </summary>
		static private XmlDocument m_xmlConfFile;

		/// <summary>
		/// Für die Erstellung von NEUEM XmlNodes anhand des übergebenen XPath.
		/// </summary>
		/// <param name="xmlDoc">das XmlConfigDokument</param>
		/// <param name="sxpath">das noch zu erstellende Node</param>
		/// <returns>Das erstellte Element</returns>
		static private XmlNode CreateNode(XmlDocument xmlDoc, string sxpath)
		{
			// Creates a new element for the last path step and builds any missing ancestors
			// recursively. Existing ancestors are reused, but the last step is always added as a
			// new sibling. For "/configuration/appSettings/add" the last '/' is at 26, so the
			// parent is "/configuration/appSettings" and the element is "add".
			XmlNode xmlNode;
			sxpath.Replace(@"\", "/");
			string sElementName="";
			string sParentNode="";
			int pos = sxpath.LastIndexOf("/");
			// A path with no '/' becomes a child of the document itself. This succeeds only while
			// the document has no root element yet.
			if(pos < 1)
			{
				if(pos < 0)
					pos = 0;
				sElementName = sxpath.Substring(pos);
				xmlNode = xmlDoc.CreateElement(sElementName);
				xmlDoc.AppendChild(xmlNode);
				return xmlNode;
			}
			else
			{
				sParentNode = sxpath.Substring(0, pos);
				sElementName = sxpath.Substring(pos+1);
				XmlNode xmlParentNd = xmlDoc.SelectSingleNode(sParentNode);
				if(xmlParentNd == null)
				{
					// The recursion ends at a path whose only '/' is its first character or which
					// has no '/'.
					xmlParentNd = CreateNode(xmlDoc, sParentNode);
				}
				if(xmlParentNd != null)
				{
					xmlNode = xmlDoc.CreateElement(sElementName);
					xmlParentNd.AppendChild(xmlNode);
					return xmlNode;
				}

				return null;
			}
		}

		#region constructor &  desctructor
		public cAppConfigEditor(string strPathConfigFile)
		{
			m_strPathConfigFile = strPathConfigFile;
			m_xmlConfFile = new XmlDocument();
			// save() needs the file info also for a web.config or a newly created template.
			fiFileInfo = new FileInfo(m_strPathConfigFile);

			// The match is case-sensitive. Only a path containing "web.config" after its first
			// character counts as a web application. A bare "web.config" therefore takes the
			// app.config route.
			if (m_strPathConfigFile.LastIndexOf("web.config") <= 0)
			{
				if (File.Exists(strPathConfigFile))
				{
					// save() leaves the file ReadOnly, so the attribute is cleared when loading.
					fiFileInfo.Attributes = FileAttributes.Normal;
                    m_xmlConfFile.Load(strPathConfigFile);
				}
				else
				{
					// Create Templatefile
					XmlNode rootnode;

					// The template holds only the declaration and an empty configuration root, so
					// later CreateNode calls find "/configuration". If saving fails, the error is
					// only traced and the template stays in memory.
					XmlDeclaration dcl = m_xmlConfFile.CreateXmlDeclaration("1.0", "utf-8", "yes");
					m_xmlConfFile.AppendChild( dcl );
					rootnode = m_xmlConfFile.CreateElement("configuration");
					m_xmlConfFile.AppendChild(rootnode);

					try	{ m_xmlConfFile.Save(strPathConfigFile); }
					catch (Exception ex) { Trace.WriteLine(string.Format("Error writing App-Configfile <{0}>! ErrMsg={1}", strPathConfigFile, ex.Message)); }
				}
			}
			else
			{
				// Webapplication
				m_bIsWebApplication = true;
                m_xmlConfFile.Load(strPathConfigFile);
			}

        }

		#endregion constructor

		#region public Properties

		/// ****************************************************************************
		/// <summary>
		/// Schreibt alle Änderungen in das Config-File.
		/// </summary>
		/// ****************************************************************************
		public void save()
		{
			// Clears ReadOnly first because each save ends by setting it again.
			fiFileInfo.Attributes = System.IO.FileAttributes.Normal;
			XmlTextWriter xtw = new System.Xml.XmlTextWriter(m_strPathConfigFile, System.Text.Encoding.UTF8);
			xtw.Formatting = Formatting.Indented;
			// Writes the whole document, including its XML declaration, indented and in UTF-8.
			m_xmlConfFile.WriteContentTo(xtw);
			xtw.Flush();
			xtw.Close();
			// Clearing the flag keeps Dispose and the finalizer from writing the same changes
			// again.
			m_bWriteOnDispose=false;
			fiFileInfo.Attributes = System.IO.FileAttributes.ReadOnly;
			fiFileInfo.Refresh();
        }

		#region liest einen KeyValue aus app.config bzw Section "appSettings"
        /// ****************************************************************************
        /// <summary>
		/// Retourniert Explain aus key aus app.config bzw der Section "appSetting"
        /// </summary>
        /// <param name="strKey">Key (Case sensitive)</param>
		/// <param name="sDefault">Default-Wert</param>
        /// <returns>Value aus dem KeyParis</returns>
		/// <exception cref="Exception">strKey ist Null oder leer</exception>
		/// ****************************************************************************
		public string getAppValueByKey(string strKey, string sDefault)
		{
			if(strKey==null || strKey.Length==0)
				throw new Exception("Key must not be empty or NULL!");

			try
			{
                // The key is placed inside single quotes in the XPath and compared
                // case-sensitively. If the expression fails, the catch traces the error and
                // returns sDefault.
                XmlNode xmlnd = m_xmlConfFile.SelectSingleNode(m_r_sAddPath + "[attribute::key='" + strKey + "']");
              
                if (xmlnd == null)          // Wenn der KeyValue nicht im ConfigFile gefunden wird
                {
                    if (m_bIsWebApplication) 
                        Trace.WriteLine("Der KeyValue <" + strKey + "> ist in der web.config nicht vorhanden!");
                    else // ansonsten, also in der app.config, eine AppSettings-Section mit dem Wert "sDefault" anlegen
                    {
						// In an app.config, a missing key is added with sDefault as its value,
						// along with any missing appSettings or configuration parent. The file is
						// saved at once, without save(), so the write flag is left unchanged; the
						// ReadOnly mark of an earlier save() is cleared first.
						xmlnd = CreateNode(m_xmlConfFile, m_r_sAddPath);
						if(xmlnd != null)
						{
							XmlAttribute xmlAtt = m_xmlConfFile.CreateAttribute("key");
							xmlAtt.Value = strKey;
							xmlnd.Attributes.Append(xmlAtt);

							xmlAtt = m_xmlConfFile.CreateAttribute("value");
							xmlAtt.Value = sDefault;
							xmlnd.Attributes.Append(xmlAtt);

							fiFileInfo.Attributes = FileAttributes.Normal;
							m_xmlConfFile.Save(m_strPathConfigFile);
						}
					}
                }
                else
                {
                    // An entry without a value attribute yields sDefault.
                    XmlAttribute xmlAtt = xmlnd.Attributes["value"];
                    if (xmlAtt != null)
                    {
                        sDefault = xmlAtt.InnerText.ToString();
                        return sDefault;
                    }
                }
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Fehler beim Lesen eines KeyValue Eintrages. Err = " + ex.Message);
			}
			return sDefault;
		}
		
		public string getAppValueByKey(string strKey)
		{
			// "????" is the value returned and stored when no default is given.
			return getAppValueByKey(strKey, "????");
		}
		#endregion
		#region andern eines KeyValue aus app.config bzw Section "appSettings"
        /// ****************************************************************************
        /// <summary>
        /// Ändert den Value eines KeyNames in der app.config bzw der Section "appSetting"
        /// </summary>
        /// <param name="strKey">Key-Name</param>
        /// <param name="strValue">Neuer Value</param>
        /// <remarks>Zu schreiben am File -> SAVE aufrufen</remarks>
		/// <exception cref="Exception">strKey ist Null oder leer</exception>
		/// ****************************************************************************
		public void  setAppValueByKey(string strKey, string strValue)
        {
			if(strKey=="" || strKey==null)
				throw new Exception("Key must not be empty or NULL!");
				
			bool bFound=false;
			// The path starts at the document node. Every add element with an equal key, compared
			// case-sensitively, is updated, duplicates included. Each add element must carry key
			// and value attributes, or the lookup throws.
			XmlNodeList xnListOfAdds = m_xmlConfFile.SelectNodes("configuration/appSettings/add");

			foreach (XmlNode xmlNode in xnListOfAdds)
			{
				if (xmlNode.Attributes["key"].Value.ToString() == strKey)
				{
					bFound = true;
					xmlNode.Attributes["value"].Value = strValue;
				}
			}

			// Unlike getAppValueByKey, this method never creates a missing key.
			if (!bFound)
				throw new Exception("Key "+ strKey+" nicht gefunden!");

			m_bWriteOnDispose=true;
		}
		#endregion
		#region anlegen eines KeyValue aus app.config bzw Section "appSettings"
        /// ****************************************************************************
        /// <summary>
        /// Legt einen KeyName in der app.config bzw der Section "appSetting" an
        /// </summary>
        /// <param name="strKey">Key-Name</param>
        /// <param name="strValue">Neuer Value</param>
        /// <remarks>Zu schreiben am File -> SAVE aufrufen</remarks>
        /// ****************************************************************************
		public void  createAppKey(string strKey, string strValue)
		{
			if(strKey=="" || strKey==null)
				throw new Exception("Key must not be empty or NULL!");
				
			bool bFound=false;
			XmlNodeList xnListOfAdds = m_xmlConfFile.SelectNodes("configuration/appSettings/add");
            
			// An existing key is overwritten in place, so this method also acts as an update.
			foreach (XmlNode xmlNode in xnListOfAdds)
			{
				if (xmlNode.Attributes["key"].Value.ToString() == strKey)
				{
					bFound = true;
					xmlNode.Attributes["value"].Value = strValue;
				}
			}

			if (!bFound)
            {
                //Create the appropriate XmlElement
                XmlElement xmlElmt = m_xmlConfFile.CreateElement("add");
                //Set the attributes
                xmlElmt.SetAttribute("key", strKey);
                xmlElmt.SetAttribute("value", strValue);

                //Add it
               XmlNode xmlNd = m_xmlConfFile.SelectSingleNode("configuration/appSettings");
                xmlNd.AppendChild(xmlElmt);
            }

			m_bWriteOnDispose=true;
		}
		#endregion
		#region loeschen eines KeyValue aus app.config bzw Section "appSettings"
        /// ****************************************************************************
        /// <summary>
        /// Löscht einen KeyName in der app.config bzw der Section "appSetting"
        /// </summary>
        /// <param name="strKey">Key-Name</param>
        /// <remarks>Zu schreiben am File -> SAVE aufrufen</remarks>
        /// ****************************************************************************
		public void deleteAppKey(string strKey)
		{
			// The search for the add element covers the whole document, not only appSettings. If
			// appSettings itself is missing, the plain Exception below is not caught here.
			XmlNode xmlAppSettings = m_xmlConfFile.SelectSingleNode("//appSettings");
            try
            {
                if (xmlAppSettings == null) throw new Exception("AppSettings Section nicht gefunden!");
                // A missing key makes SelectSingleNode return null. RemoveChild(null) then throws
                // the NullReferenceException that is reported as "not found".
                xmlAppSettings.RemoveChild(xmlAppSettings.SelectSingleNode(string.Format("//add[@key='{0}']", strKey)));
                m_bWriteOnDispose = true;
            }
            catch (NullReferenceException ex)
            {
                throw new Exception("Key " + strKey + " not found!", ex);
            }
		}
		#endregion

		#region DiagnoseSwitch lesen, anlegen, ändern und löschen der Value eines Keyvaluepairs aus system.diagnostics bzw Section "switches"
        /// ****************************************************************************
        /// <summary>
        /// Liest den Value eines KeyNames in der app.config bzw der Section "switches"
        /// </summary>
        /// <param name="strName">Switch-Name</param>
        /// ****************************************************************************
		public string getDiagSwitchValueByName(string strName)
		{
			if(strName=="" || strName==null)
				throw new Exception("Name must not be empty or NULL!");

			// Returns null when no switch matches, unlike the appSettings getter, which returns a
			// default. The match is case-sensitive, and each add element must carry name and value
			// attributes.
			XmlNodeList xnListOfAdds = m_xmlConfFile.SelectNodes("configuration/system.diagnostics/switches/add");
			
			foreach (XmlNode xmlNode in xnListOfAdds)
			{
				if (xmlNode.Attributes["name"].Value.ToString() == strName)
				{
					return xmlNode.Attributes["value"].Value.ToString();
				}
			}
			return null;
		}
		
        /// ****************************************************************************
        /// <summary>
        /// Ändert den Value eines KeyNames in der app.config bzw der Section "switches"
        /// </summary>
        /// <param name="strName">Key-Name</param>
        /// <param name="strValue">Neuer Value</param>
        /// <remarks>Zu schreiben am File -> SAVE aufrufen</remarks>
        /// ****************************************************************************
		public void setDiagSwitchValueByName(string strName, string strValue)
		{
			if(strName=="" || strName==null)
				throw new Exception("Name must not be empty or NULL!");
				
			bool bFound=false;
			// Every switch with an equal name is updated. The method throws only when none
			// matches.
			XmlNodeList xnListOfAdds = m_xmlConfFile.SelectNodes("configuration/system.diagnostics/switches/add");

			foreach (XmlNode xmlNode in xnListOfAdds)
			{
				if (xmlNode.Attributes["name"].Value.ToString() == strName)
				{
					bFound = true;
					xmlNode.Attributes["value"].Value = strValue;
				}
			}

			if (!bFound)
				throw new Exception("Name "+ strName+" nicht gefunden!");

			m_bWriteOnDispose=true;
		}
		
        /// ****************************************************************************
        /// <summary>
        /// Legt einen KeyName in der app.config bzw der Section "switches" an
        /// </summary>
        /// <param name="strName">Key-Name</param>
        /// <param name="strValue">Value</param>
        /// <remarks>Zu schreiben am File -> SAVE aufrufen</remarks>
        /// ****************************************************************************
		public void createDiagSwitchName(string strName, string strValue)
		{

			if(strName=="" || strName==null)
				throw new Exception("Name must not be empty or NULL!");
				
			bool bFound=false;
			XmlNodeList xnListOfAdds = m_xmlConfFile.SelectNodes("configuration/system.diagnostics/switches/add");
            
			foreach (XmlNode xmlNode in xnListOfAdds)
			{
				if (xmlNode.Attributes["name"].Value.ToString() == strName)
				{
					bFound = true;
					xmlNode.Attributes["value"].Value = strValue;
				}
			}

			if (!bFound)
            {
                //Create the appropriate XmlElement
                XmlElement xmlElmt = m_xmlConfFile.CreateElement("add");
                //Set the attributes
                xmlElmt.SetAttribute("name", strName);
                xmlElmt.SetAttribute("value", strValue);

                //Add it, also as the first switch of the section
                XmlNode xmlNd = m_xmlConfFile.SelectSingleNode("configuration/system.diagnostics/switches");
                xmlNd.AppendChild(xmlElmt);
            }

			m_bWriteOnDispose=true;
		}

		#endregion
        #region Remoting-Client lesen, anlegen, ändern und löschen der Value eines Keyvaluepairs anhand WellknownType bzw DisplayName
        /// ****************************************************************************
        /// <summary>
        /// Liest die URL eines Remoting-Clients anhand des WellknownType
        /// </summary>
        /// <param name="strType">WellknownType</param>
        /// ****************************************************************************
		public string getRemotingClientURLByType(string strType)
		{
			if(strType=="" || strType==null)
				throw new Exception("WellknownType must not be empty or NULL!");

			// The type match ignores case. Only the first child of each client element is checked,
			// so the wellknown entry must be that first child. The first match wins.
			XmlNodeList xnListOfAdds = m_xmlConfFile.SelectNodes("configuration/system.runtime.remoting/application/client");
			
			foreach (XmlNode xmlNode in xnListOfAdds)
			{
                if (xmlNode.HasChildNodes)
				    if (xmlNode.FirstChild.Attributes["type"].Value.ToString().ToLower() == strType.ToLower())
				    {
					    return xmlNode.FirstChild.Attributes["url"].Value.ToString();
				    }
			}
			return null;
		}
		
        /// ****************************************************************************
        /// <summary>
        /// Ändert die URL eines Remoting-Clients anhand des WellknownType
        /// </summary>
        /// <param name="strType">WellknownType</param>
        /// <param name="strURL">Neue URL</param>
        /// <remarks>Zu schreiben am File -> SAVE aufrufen</remarks>
        /// ****************************************************************************
		public void setRemotingClientURLByType(string strType, string strURL)
		{
			if(strType=="" || strType==null || strURL=="" || strURL==null)
				throw new Exception("WellknownType and URL must not be empty or NULL!");
				
			bool bFound=false;
			XmlNodeList xnListOfAdds = m_xmlConfFile.SelectNodes("configuration/system.runtime.remoting/application/client");

			// Every client whose first child matches is updated.
			foreach (XmlNode xmlNode in xnListOfAdds)
			{
                if (xmlNode.HasChildNodes)
				    if (xmlNode.FirstChild.Attributes["type"].Value.ToString().ToLower() == strType.ToLower())
				    {
					    bFound = true;
					    xmlNode.FirstChild.Attributes["url"].Value = strURL;
				    }
            }

			if (!bFound)
				throw new Exception("WellknownType "+ strType+" nicht gefunden!");

			m_bWriteOnDispose=true;
		}
		
        /// ****************************************************************************
        /// <summary>
        /// Legt einen Remoting-Client in der app.config an
        /// </summary>
        /// <param name="strDisplayName">DisplayName</param>
        /// <param name="strType">WellknownType</param>
        /// <param name="strURL">URL</param>
        /// <remarks>Zu schreiben am File -> SAVE aufrufen</remarks>
        /// ****************************************************************************
		public void createRemotingClientByType(string strDisplayName, string strType, string strURL)
		{
			if(strType=="" || strType==null || strURL=="" || strURL==null)
				throw new Exception("WellknownType and URL must not be empty or NULL!");
				
			bool bFound=false;
            XmlNodeList xnListOfAdds = m_xmlConfFile.SelectNodes(@"configuration/system.runtime.remoting/application/client");
			
			// Here the type, displayName and url attributes are read from and written to the
			// client element itself. A client without its own type attribute is skipped; a
			// matching one must carry all three.
			foreach (XmlNode xmlNode in xnListOfAdds)
			{
                if (xmlNode.Attributes["type"] != null && xmlNode.Attributes["type"].Value.ToString().ToLower() == strType.ToLower())
    				{
	    				bFound = true;
					    xmlNode.Attributes["displayName"].Value = strDisplayName;
					    xmlNode.Attributes["type"].Value = strType;
					    xmlNode.Attributes["url"].Value = strURL;
				    }
			}

			if (!bFound)
            {
                //Create the appropriate XmlElement
                XmlElement xmlElmt = m_xmlConfFile.CreateElement("client");
                //Set the attributes
                xmlElmt.SetAttribute("displayName", strDisplayName);
                xmlElmt.SetAttribute("type", strType);
                xmlElmt.SetAttribute("url", strURL);
                XmlElement xmlWellknown = m_xmlConfFile.CreateElement("wellknown");
                xmlWellknown.SetAttribute("type", strType);
                xmlWellknown.SetAttribute("url", strURL);
                xmlElmt.AppendChild(xmlWellknown);

                //Add it
                XmlNode xmlNd = m_xmlConfFile.SelectSingleNode("configuration/system.runtime.remoting/application/client");
                xmlNd.ParentNode.InsertAfter(xmlElmt, xmlNd);
            }

			m_bWriteOnDispose=true;
        }

        /// ****************************************************************************
        /// <summary>
        /// Löscht einen Remoting-Client anhand des WellknownType
        /// </summary>
        /// <param name="strType">WellknownType</param>
        /// <remarks>Zu schreiben am File -> SAVE aufrufen</remarks>
        /// ****************************************************************************
		public void deleteRemotingClientByType(string strType)
		{
			if(strType=="" || strType==null)
				throw new Exception("WellknownType must not be empty or NULL!");

			// The type match ignores case and reads the attribute on the client element; a
			// client without it is skipped.
			XmlNodeList xnListOfAdds = m_xmlConfFile.SelectNodes("configuration/system.runtime.remoting/application/client");
			
			foreach (XmlNode xmlNode in xnListOfAdds)
			{
				if (xmlNode.Attributes["type"] != null && xmlNode.Attributes["type"].Value.ToString().ToLower() == strType.ToLower())
				{
                    xmlNode.ParentNode.RemoveChild(xmlNode);
				}
            }
            // The flag is set even when nothing matched.
            m_bWriteOnDispose = true;
		}
        /// ****************************************************************************
        /// <summary>
        /// Liest die URL eines Remoting-Clients anhand des DisplayName
        /// </summary>
        /// <param name="strDisplayName">DisplayName</param>
        /// ****************************************************************************
		public string getRemotingClientURLByDispName(string strDisplayName)
		{
			if(strDisplayName=="" || strDisplayName==null)
				throw new Exception("DisplayName must not be empty or NULL!");

			XmlNodeList xnListOfAdds = m_xmlConfFile.SelectNodes("configuration/system.runtime.remoting/application/client");
			
			foreach (XmlNode xmlNode in xnListOfAdds)
			{
				// The displayName match ignores case. Every client element must carry displayName
				// and url attributes. The first match wins.
				if (xmlNode.Attributes["displayName"].Value.ToString().ToLower() == strDisplayName.ToLower())
				{
					return xmlNode.Attributes["url"].Value.ToString();
				}
			}
			return null;
		}
		
        /// ****************************************************************************
        /// <summary>
        /// Ändert die URL eines Remoting-Clients anhand des DisplayName
        /// </summary>
        /// <param name="strDisplayName">DisplayName</param>
        /// <param name="strURL">Neue URL</param>
        /// <remarks>Zu schreiben am File -> SAVE aufrufen</remarks>
        /// ****************************************************************************
		public void setRemotingClientURLByDispName(string strDisplayName, string strURL)
		{
			if(strDisplayName=="" || strDisplayName==null || strURL=="" || strURL==null)
				throw new Exception("DisplayName and URL must not be empty or NULL!");
				
			bool bFound=false;
			XmlNodeList xnListOfAdds = m_xmlConfFile.SelectNodes("configuration/system.runtime.remoting/application/client");

			// Every client with a matching displayName is updated.
			foreach (XmlNode xmlNode in xnListOfAdds)
			{
				if (xmlNode.Attributes["displayName"].Value.ToString().ToLower() == strDisplayName.ToLower())
				{
					bFound = true;
					xmlNode.Attributes["url"].Value = strURL;
				}
			}

			if (!bFound)
				throw new Exception("WellknownType "+ strDisplayName+" nicht gefunden!");

			m_bWriteOnDispose=true;
		}
		
        /// ****************************************************************************
        /// <summary>
        /// Löscht einen Remoting-Client anhand des DisplayName
        /// </summary>
        /// <param name="strDisplayName">DisplayName</param>
        /// <remarks>Zu schreiben am File -> SAVE aufrufen</remarks>
        /// ****************************************************************************
		public void deleteRemotingClientByDispName(string strDisplayName)
		{
			if(strDisplayName=="" || strDisplayName==null)
				throw new Exception("DisplayName must not be empty or NULL!");

			XmlNodeList xnListOfAdds = m_xmlConfFile.SelectNodes("configuration/system.runtime.remoting/application/client");
			
			foreach (XmlNode xmlNode in xnListOfAdds)
			{
				if (xmlNode.Attributes["displayName"].Value.ToString().ToLower() == strDisplayName.ToLower())
				{
					xmlNode.ParentNode.RemoveChild(xmlNode);
					// Unlike the delete by type, this method sets the flag only when an entry was
					// removed.
					m_bWriteOnDispose=true;
				}
			}
		}

        /// ****************************************************************************
        /// <summary>
        /// Global Remoting channel holen
        /// </summary>
        /// ****************************************************************************
        public void getGlobalRemotingChannelData(ref string strProtocol, ref string strPort, ref string strMachineName)
        {
            // Uses the first channel element only. That element and its ref and port attributes
            // must exist, because a missing attribute is null and reading Specified then throws;
            // a missing machineName is left out.
            XmlNode xmlNode = m_xmlConfFile.SelectSingleNode("configuration/system.runtime.remoting/application/channels/channel");
            if (xmlNode.Attributes["ref"].Specified)
                strProtocol = xmlNode.Attributes["ref"].Value.ToString();
            if (xmlNode.Attributes["port"].Specified)
                strPort = xmlNode.Attributes["port"].Value.ToString();
            if (xmlNode.Attributes["machineName"] != null)
                strMachineName = xmlNode.Attributes["machineName"].Value.ToString();
        }

        /// ****************************************************************************
        /// <summary>
        /// Global Remoting channel setzen
        /// </summary>
        /// ****************************************************************************
        public void setGlobalRemotingChannelData(string strProtocol, string strPort, string strMachineName)
        {
            // machineName may be empty or null. Only protocol and port are checked.
            if (strProtocol == "" || strProtocol == null || strPort == "" || strPort == null)
                throw new Exception("Protocol and Port must not be empty or NULL!");

            XmlNode xmlNode = m_xmlConfFile.SelectSingleNode("configuration/system.runtime.remoting/application/channels/channel");
            // Existing attributes are overwritten, and none is created. The write flag is not set,
            // so only an explicit save() writes these values.
            if (xmlNode.Attributes["ref"].Specified) xmlNode.Attributes["ref"].Value = strProtocol; else { }
            if (xmlNode.Attributes["port"].Specified) xmlNode.Attributes["port"].Value = strPort; else { }
            if (xmlNode.Attributes["machineName"] != null) xmlNode.Attributes["machineName"].Value = strMachineName; else { }
        }

        #endregion

		#endregion public Properties

		#region IDisposable für das aufräumen nach Destructor
        /// ****************************************************************************
        /// <summary>
        /// Hier werden beim Aufräumen die anstehenden Änderungen geschrieben
        /// </summary>
        /// ****************************************************************************
		public void Dispose()
		{
			// zu schreiben am File ist nun am Ende enthalten
			if (m_bWriteOnDispose)
			{
				// There is no finalizer: pending changes are written only by save() or Dispose(),
				// never from the finalizer thread while other instances use the shared document.
				this.save();
			}
		}
		#endregion
    }
}
