/*
 * Finds, loads and releases add-in assemblies, and acts as their host. FindPlugins scans a folder,
 * while LoadPlugins takes a semicolon-separated list of file names. Both empty the shared
 * collection first, then pass each file to AddPlugin, which creates one instance per public,
 * non-abstract type that implements IPlugin, sets this object as its Host and calls Initialize.
 * ClosePlugins disposes the instances and empties the collection. The IPluginHost methods trace
 * which plugin is calling and then delegate to mainModule.m_oDB or cCalculations.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using FenneFen.NET.DataTypes;
using FenneFen.NET.PluginInterface;

namespace FenneFen.NET
{
	public class PluginServices : IPluginHost
	{
		/// <summary>
		/// Holds the plugins added by the last FindPlugins or LoadPlugins call; both methods clear
		/// it before adding.
		/// </summary>
		AvailablePlugins	colAvailablePlugins = new AvailablePlugins();				
		
		public PluginServices()
		{
		}
		
		#region Properties
		public AvailablePlugins AvailablePlugins
		{
			get
			{
				return colAvailablePlugins;
			}
			// After the collection is replaced here, later loads and ClosePlugins work on the new
			// object.
			set
			{
				colAvailablePlugins = value;
			}
		}

		#endregion
		
		#region Methods
		public void FindPlugins()
		{
			// The default location is a PlugIns folder inside the application's base directory,
			// which is created if it does not exist.
			string strPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlugIns");			

			Directory.CreateDirectory(strPath);
			FindPlugins(strPath);
		}

		public void FindPlugins(string Path)
		{
			if(!Directory.Exists(Path))
				Directory.CreateDirectory(Path);
			
			//Clean the available plugins collection
			colAvailablePlugins.Clear();

			string strFile;
			FileInfo oFile;
			// Only files directly in the folder are scanned, and the extension test is
			// case-sensitive, so a file named X.DLL is skipped.
			foreach (string strFile_loopVariable in Directory.GetFiles(Path))
			{
				strFile = strFile_loopVariable;
				oFile = new FileInfo(strFile);
				if (oFile.Extension.Equals(".dll"))
				{
					AddPlugin(strFile);					
				}
			}			
		}
		
		/// <summary>
		/// Filenames is a semicolon-separated list of names relative to the PlugIns folder; for
		/// "A.dll; B.dll;" the entries are trimmed to A.dll and B.dll, and the empty last entry is
		/// skipped.
		/// </summary>
		public void LoadPlugins(string Filenames)
		{
			string strPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlugIns");
			if(!Directory.Exists(strPath))
				Directory.CreateDirectory(strPath);
			
			//Clean the available plugins collection
			colAvailablePlugins.Clear();			
			
			string[] strFiles = Filenames.Split(new char[]{';'});

			foreach (string strFile in strFiles)
			{
				if (!strFile.Trim().Equals(string.Empty))
					AddPlugin(System.IO.Path.Combine(strPath, strFile.Trim()));
			}
		}
		/// <summary>
		/// Each instance is disposed before the list is cleared; after this the collection stays
		/// empty until the next load.
		/// </summary>
		public void ClosePlugins()
		{			
			//Dispose the open instances of all Plugins
			foreach (AvailablePlugin oPlugin in colAvailablePlugins)
			{
				oPlugin.Instance.Dispose();
				oPlugin.Instance = null;				
			}

			//Clean the available plugins collection
			colAvailablePlugins.Clear();
		}
		private void AddPlugin(string FileName)
		{
			Assembly oAssembly;
			Type[] arTypes;
			// A file that is no assembly (a native dll) or whose types cannot all be loaded is
			// skipped, so the other add-ins of the folder still load.
			try
			{
				oAssembly = System.Reflection.Assembly.LoadFrom(FileName);
				arTypes = oAssembly.GetTypes();
			}
			catch (Exception ex)
			{
				Trace.WriteLine("PlugIn " + FileName + " nicht geladen: " + ex.Message);
				return;
			}

			Type oType;
			AvailablePlugin oPlugin;
			foreach (Type oType_loopVariable in arTypes)
			{
				oType = oType_loopVariable;

				// Only public, non-abstract types qualify, and the interface is looked up by its
				// full name with case ignored.
				if (oType.IsPublic)
				{
					if (!oType.IsAbstract)
					{
						Type oTypeInterface = oType.GetInterface("FenneFen.NET.PluginInterface.IPlugin", true);
						if (oTypeInterface != null)
						{
							oPlugin = new AvailablePlugin();
							oPlugin.AssemblyPath = FileName;
							// CreateInstance needs a public parameterless constructor on the
							// plugin type; if it throws, the exception leaves AddPlugin, since
							// this part is outside the try.
							oPlugin.Instance = (IPlugin)System.Activator.CreateInstance(oAssembly.GetType(oType.ToString()));
							// Host is set before Initialize, so a plugin can already call back
							// into this object during Initialize.
							oPlugin.Instance.Host = (IPluginHost)this;
							oPlugin.Instance.Initialize();

							// If Global.Plugins already lists a plugin with the same name, "2" is
							// appended, so a second "Export" becomes "Export2".
							if (Global.Plugins.AvailablePlugins.Find(oPlugin.Instance.Name) != null)
							{
								oPlugin.Instance.Name = oPlugin.Instance.Name + "2";
							}

							colAvailablePlugins.Add(oPlugin);				
							oPlugin = null;
						}

						oTypeInterface = null;
					}
				}
			}
			oAssembly = null;
		}
		#region IPlugInHost Members
		
		/// <summary>
		/// Each host method builds a trace message from the calling plugin's Name, Version, Author
		/// and Description, so Plugin must not be null; it then returns the delegated call's result
		/// unchanged.
		/// </summary>
		public bool WriteEntry(FenneFenEntry oEntry, IPlugin Plugin)
		{
			string strMessage = "Folgendes Plugin versucht, einen Eintrag in die Datenbank zu schreiben:";
			strMessage = strMessage + "\r\nPlugin-Name: " + Plugin.Name;
			strMessage = strMessage + "\r\nVersion: " + Plugin.Version;
			strMessage = strMessage + "\r\nAuthor: " + Plugin.Author;
			strMessage = strMessage + "\r\nBeschreibung: " + Plugin.Description;
			System.Diagnostics.Trace.WriteLine(strMessage);

			return mainModule.m_oDB.InsertEntry(oEntry);
		}

		/// <summary>
		/// Delegates to m_oDB.GetEntriesAsCollection with the same start and end days.
		/// </summary>
		public FenneFenEntryCollection GetEntries(DateTime StartDay, DateTime EndDay, IPlugin Plugin)
		{
			string strMessage = "Folgendes Plugin versucht, einen Eintrag aus der Datenbank zu holen:";
			strMessage = strMessage + "\r\nPlugin-Name: " + Plugin.Name;
			strMessage = strMessage + "\r\nVersion: " + Plugin.Version;
			strMessage = strMessage + "\r\nAuthor: " + Plugin.Author;
			strMessage = strMessage + "\r\nBeschreibung: " + Plugin.Description;
			System.Diagnostics.Trace.WriteLine(strMessage);
			return mainModule.m_oDB.GetEntriesAsCollection(StartDay, EndDay);
		}

		/// <summary>
		/// HalfOrFullDay is passed through to cCalculations.ReportVacation without any check.
		/// </summary>
		public bool InsertVacation(DateTime StartDay, DateTime EndDay, int HalfOrFullDay, IPlugin Plugin)
		{
			string strMessage = "Folgendes Plugin versucht, einen UrlaubsEintrag in die Datenbank zu schreiben:";
			strMessage = strMessage + "\r\nPlugin-Name: " + Plugin.Name;
			strMessage = strMessage + "\r\nVersion: " + Plugin.Version;
			strMessage = strMessage + "\r\nAuthor: " + Plugin.Author;
			strMessage = strMessage + "\r\nBeschreibung: " + Plugin.Description;
			System.Diagnostics.Trace.WriteLine(strMessage);

			return cCalculations.ReportVacation(StartDay, EndDay, HalfOrFullDay);
		}
		
		public double GetRemainingVacation(DateTime Year, IPlugin Plugin)
		{
			string strMessage = "Folgendes Plugin versucht, einen UrlaubsEintrag in die Datenbank zu schreiben:";
			strMessage = strMessage + "\r\nPlugin-Name: " + Plugin.Name;
			strMessage = strMessage + "\r\nVersion: " + Plugin.Version;
			strMessage = strMessage + "\r\nAuthor: " + Plugin.Author;
			strMessage = strMessage + "\r\nBeschreibung: " + Plugin.Description;
			System.Diagnostics.Trace.WriteLine(strMessage);
				
			return cCalculations.GetRestOfVacation(Year);
		}

		/// <summary>
		/// Records the taken overtime through m_oDB.InsertTakenOvertime and returns its success
		/// flag.
		/// </summary>
		public bool ReduceOvertime(DateTime OverTimeTaken, string OvertimeReason, double OvertimeHours, IPlugin Plugin)
		{
			string strMessage = "Folgendes Plugin versucht, einen Eintrag in die Datenbank OvertimesTaken zu schreiben:";
			strMessage = strMessage + "\r\nPlugin-Name: " + Plugin.Name;
			strMessage = strMessage + "\r\nVersion: " + Plugin.Version;
			strMessage = strMessage + "\r\nAuthor: " + Plugin.Author;
			strMessage = strMessage + "\r\nBeschreibung: " + Plugin.Description;
			System.Diagnostics.Trace.WriteLine(strMessage);
			
			return mainModule.m_oDB.InsertTakenOvertime(OverTimeTaken, OvertimeReason, OvertimeHours);
		}

		public double GetOvertimeHours(DateTime Year, IPlugin Plugin)
		{
			string strMessage = "Folgendes Plugin versucht, die Überstunden aus der Datenbank zu holen:";
			strMessage = strMessage + "\r\nPlugin-Name: " + Plugin.Name;
			strMessage = strMessage + "\r\nVersion: " + Plugin.Version;
			strMessage = strMessage + "\r\nAuthor: " + Plugin.Author;
			strMessage = strMessage + "\r\nBeschreibung: " + Plugin.Description;
			System.Diagnostics.Trace.WriteLine(strMessage);

			return cCalculations.GetRemainingOvertimeOfYear(Year);
		}
	
		#endregion

		#endregion

	}
}
