namespace FenneFen.NET
{
	using System;
	using System.Data;
	using System.Diagnostics;
	using System.Data.OleDb;
	using System.Xml.Serialization;
	using FenneFen.NET.DataTypes;

	/// <summary>
	/// All database-accessing functions are stored in this class.
	/// </summary>
	public class cDBConnection
	{
		private OleDbConnection	m_oConnection;
		/// <summary>
		/// One command object is shared by every method. Each method sets its own CommandText, and
		/// parameters must be cleared after use, or the next query would inherit stale positional
		/// values. CloseConnection does this clearing on the error paths.
		/// </summary>
		private OleDbCommand	m_oCommand;

		/// <summary>
		/// Creates the connection and command objects.
		/// </summary>
		public cDBConnection ()
		{
			// Create new connection and command objects
			string strDBPathAndName			= Global.GlobalCfg.DBPath+"\\FenneFenDB.NET.store";

			// then built the connection string
			m_oConnection					= new OleDbConnection (Global.GlobalCfg.ConnectionString+strDBPathAndName);
			// The command is bound to the connection once here. Every method reuses this pair, so
			// a method that leaves the connection open makes the next Open throw.
			m_oCommand						= new OleDbCommand ();
			m_oCommand.Connection			= m_oConnection;
		}

		#region work type related routines
		/// <summary>
		/// Gets all worktypes from database
		/// </summary>
		/// <returns>Returns a table containing all work types retrieved from DB.</returns>
		public DataTable GetAllWorkTypes () 
		{
			// set sql string
			m_oCommand.CommandText			= "SELECT WorkTypeID,WorkTypeName,WorkTypeVisible FROM Worktypes";

			// set database adapter	
			OleDbDataAdapter oDBAdapter		= new OleDbDataAdapter (m_oCommand);

			// This stays null only if the constructor of DataTable throws. A failed Fill returns
			// the new, partially filled table.
			DataTable dWorkTypesTable		= null;
			try 
			{
				// create new table and fill it with data from database
				dWorkTypesTable				= new DataTable ();
				oDBAdapter.Fill				(dWorkTypesTable);

				return dWorkTypesTable;
			} 
			catch (Exception ex)
			{
				// Fill opens and closes the connection itself, and this call only resets any
				// leftover state.
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return dWorkTypesTable;
			}
		}

		/// <summary>
		/// Gets only not disabled work types from database
		/// </summary>
		/// <returns>Returns a table containing all not disabled work types retrieved from DB.</returns>
		public DataTable GetVisibleWorkTypes () 
		{
			// set sql string
			m_oCommand.CommandText			= "SELECT WorkTypeID,WorkTypeName FROM Worktypes WHERE WorkTypeVisible=True";

			// set database adapter	
			OleDbDataAdapter oDBAdapter		= new OleDbDataAdapter (m_oCommand);

			DataTable dWorkTypesTable		= null;
			try 
			{
				// create new table and fill it with data from database
				dWorkTypesTable				= new DataTable ();
				oDBAdapter.Fill				(dWorkTypesTable);

				return dWorkTypesTable;
			} 
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return dWorkTypesTable;
			}
		}

		/// <summary>
		/// Gets the unique id (number key) from table Worktypes and retreives it.
		/// </summary>
		/// <param name="Work Type" WorkType>sWorktTypeName</param>
		/// <returns></returns>
		public int GetWorkTypeID (string sWorktTypeName)
		{
			try 
			{
				int iWorkTypeID				= -1;
				
				// set sql string
				m_oCommand.CommandText		= "SELECT WorkTypeID FROM Worktypes WHERE WorkTypeName=?";
				m_oCommand.Parameters.AddWithValue ("@WorkTypeName", sWorktTypeName ?? "");

				// open connection and read WorkTypeID
				m_oConnection.Open			();
				// When no work type has this name, the scalar is null and converts to 0. So 0
				// means not found, and -1 means an error occurred.
				iWorkTypeID					= Convert.ToInt32 (m_oCommand.ExecuteScalar());
				m_oConnection.Close			();
				m_oCommand.Parameters.Clear	();

				return iWorkTypeID;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return -1;
			}
		}


		/// <summary>
		/// Set's the status which defines if a work type will be shown in entry dialogue or not.
		/// </summary>
		/// <param name="WorkType ID">iWorkTypeID, WorkTypeName to disable</param>
		/// <param name="Flag">bEnabled, specifies if the worktypename is disabled or not</param>
		/// <returns></returns>
		public bool SetWorkTypeVisible (int iWorkTypeID, bool bEnabled)
		{
			try 
			{
				//Set up a SQL query
				string strSQL				= "";
				strSQL						= "UPDATE WorkTypes ";
				strSQL						= strSQL + "SET WorkTypeVisible=" + bEnabled.ToString();
				strSQL						= strSQL + " WHERE WorkTypeID=" + iWorkTypeID.ToString();

				m_oCommand.CommandText		= strSQL;

				// execute command
				m_oConnection.Open();
				m_oCommand.ExecuteScalar();
				m_oConnection.Close();

				return true;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}


		/// <summary>
		/// Saves the new work type name with desription
		/// </summary>
		/// <param name="Work Type" WorkType>sName</param>
		/// <param name="Work Description" Work Description>sDescription</param>
		/// <returns></returns>
		public int InsertWorkType (string sName, string sDescription)
		{
			try 
			{
				// If this returns null after a database error, reading Rows throws, and the catch
				// below returns -1.
				DataTable dTable			= GetAllWorkTypes();
				bool bItemAlreadyExists		= false;
				int iWorkTypeID				= -1;

				// check if item already exists
				foreach (DataRow row in dTable.Rows)
				{
					// The duplicate check ignores case, so "Travel" matches an existing "TRAVEL"
					// and returns that ID without inserting.
					if (row[cConstants.DataBase.WorkTypeName].ToString().ToUpper()==sName.ToUpper())
					{
						iWorkTypeID			= Convert.ToInt32 (row[cConstants.DataBase.WorkTypeID].ToString());
						bItemAlreadyExists	= true;
					}
				}

				if (bItemAlreadyExists)	return iWorkTypeID;

				// set sql string
				m_oCommand.CommandText		= "INSERT INTO Worktypes(WorkTypeName, Description, WorkTypeVisible) VALUES(?, ?, True)";
				m_oCommand.Parameters.AddWithValue ("@WorkTypeName", sName ?? "");
				m_oCommand.Parameters.AddWithValue ("@Description", sDescription ?? "");

				// open connection and write new WorkTypeName
				m_oConnection.Open			();
				m_oCommand.ExecuteNonQuery	();
				m_oConnection.Close			();
				// Parameters must be cleared before GetWorkTypeID adds its own single parameter on
				// the shared command.
				m_oCommand.Parameters.Clear	();

				// retrieve unique id key
				iWorkTypeID					= GetWorkTypeID (sName);

				return iWorkTypeID;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return -1;
			}
		}


		/// <summary>
		/// Deletes a WorkType
		/// </summary>
		/// <param name="Work Type ID" WorkTypeID>iWorkTypeID, WorkTypeID to delete</param>
		/// <returns></returns>
		public bool DeleteWorkType (int iWorkType)
		{
			try 
			{
				// set sql string
				m_oCommand.CommandText		= "DELETE FROM WorkTypes WHERE WorkTypeID="+iWorkType.ToString();

				// open connection und delete work type
				m_oConnection.Open			();
				m_oCommand.ExecuteNonQuery	();
				m_oConnection.Close			();

				return true;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}


		/// <summary>
		/// Check's if the work type is used. If true a delete won't be possible.
		/// </summary>
		/// <param name="Work Type ID" WorkTypeID>iWorkTypeID, WorkTypeID to check</param>
		/// <returns></returns>
		public int IsWorkTypeUsed (int iWorkTypeID)
		{
			try 
			{
				// set sql string
				m_oCommand.CommandText		= "SELECT COUNT(*) FROM Entries WHERE WorkTypeID="+iWorkTypeID.ToString();

				// open connection und count entries
				m_oConnection.Open			();
				// The count of entries using this type; callers treat any positive value as in
				// use. -1 means an error, not zero uses.
				int iCount					= Convert.ToInt32 (m_oCommand.ExecuteScalar());
				m_oConnection.Close			();

				return iCount;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return -1;
			}
		}
		#endregion

		#region project related routines
		/// <summary>
		/// Gets all projects from database
		/// </summary>
		/// <returns>Returns a table containing all projects retrieved from DB.</returns>
		public DataTable GetAllProjects () 
		{
			// set sql string
			m_oCommand.CommandText			= "SELECT ProjectName,DLA,ProjectID,ProjectVisible FROM Projects";

			// set database adapter	
			OleDbDataAdapter oDBAdapter		= new OleDbDataAdapter (m_oCommand);

			DataTable dProjectsTable		= null;
			try 
			{
				// create new table and fill it with data from database
				dProjectsTable				= new DataTable ();
				oDBAdapter.Fill				(dProjectsTable);

				return dProjectsTable;
			}
			catch (Exception ex)
			{
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				// On error the project queries return an empty table, not null, so callers can
				// iterate the result directly.
				return new DataTable();
			}
		}

		/// <summary>
		/// Gets only not disabled projects from database
		/// </summary>
		/// <returns>Returns a table containing all not disabled projects retrieved from DB.</returns>
		public DataTable GetVisibleProjects () 
		{
			// set sql string
			m_oCommand.CommandText			= "SELECT ProjectName,DLA,ProjectID FROM Projects WHERE ProjectVisible=True";

			// set database adapter	
			OleDbDataAdapter oDBAdapter		= new OleDbDataAdapter (m_oCommand);

			DataTable dProjectsTable		= null;
			try 
			{
				// create new table and fill it with data from database
				dProjectsTable				= new DataTable ();
				oDBAdapter.Fill				(dProjectsTable);

				return dProjectsTable;
			}
			catch (Exception ex)
			{
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return new DataTable();
			}
		}

		/// <summary>
		/// Gets the unique id (number key) from table Project and retreives it.
		/// </summary>
		/// <param name="Project Name>sProjectName</param>
		/// <returns></returns>
		public int GetProjectID (string sProjectName)
		{
			try 
			{
				int iProjectID				= -1;
				
				// set sql string
				m_oCommand.CommandText		= "SELECT ProjectID FROM Projects WHERE ProjectName=?";
				m_oCommand.Parameters.AddWithValue ("@ProjectName", sProjectName ?? "");

				// open connection and read project id
				m_oConnection.Open			();
				// As with work types, 0 means no project has this name and -1 means an error.
				iProjectID					= Convert.ToInt32 (m_oCommand.ExecuteScalar());
				m_oConnection.Close			();
				m_oCommand.Parameters.Clear	();

				return iProjectID;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return -1;
			}
		}


		/// <summary>
		/// Set's the flag if a project will be shown in entry dialogue or not.
		/// </summary>
		/// <param name="Project ID">iProjectID: Project id which belongs to a project name</param>
		/// <param name="Project Enable/Disable">bEnabled: Project is set disabled or enabled</param>
		/// <returns></returns>
		public bool SetProjectVisible (int iProjectID, bool bEnabled)
		{
			try 
			{
				//Set up a SQL query
				string strSQL				= "";
				strSQL						= "UPDATE Projects ";
				strSQL						= strSQL + "SET ProjectVisible=" + bEnabled.ToString();
				strSQL						= strSQL + " WHERE ProjectID=" + iProjectID.ToString();

				m_oCommand.CommandText		= strSQL;

				// execute command
				m_oConnection.Open();
				m_oCommand.ExecuteScalar();
				m_oConnection.Close();

				return true;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}


		/// <summary>
		/// Saves the new project name
		/// </summary>
		/// <param name="Project Name" WorkType>sProjectName</param>
		/// <param name="Project Name" WorkType>sDLA</param>
		/// <param name="Project Description" Work Description>sProjectDescription</param>
		/// <returns></returns>
		public bool InsertProject (string sProjectName, string sDLA, string sProjectDescription)
		{
			try 
			{
				// set sql string
				m_oCommand.CommandText		= "INSERT INTO Projects(ProjectName, DLA, ProjectDescription, ProjectVisible) VALUES(?, ?, ?, True)";
				m_oCommand.Parameters.AddWithValue ("@ProjectName", sProjectName ?? "");
				m_oCommand.Parameters.AddWithValue ("@DLA", sDLA ?? "");
				m_oCommand.Parameters.AddWithValue ("@ProjectDescription", sProjectDescription ?? "");

				// open connection and write new ProjectName
				m_oConnection.Open			();
				m_oCommand.ExecuteNonQuery	();
				m_oConnection.Close			();
				m_oCommand.Parameters.Clear	();

				return true;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}


		/// <summary>
		/// Deletes a project
		/// </summary>
		/// <param name="Project ID" Project ID>iProjectID, Project ID to delete</param>
		/// <returns></returns>
		public bool DeleteProject (int iProjectID)
		{
			try 
			{
				// set sql string
				m_oCommand.CommandText		= "DELETE FROM Projects WHERE ProjectID="+iProjectID.ToString();

				// open connection und delete project
				m_oConnection.Open			();
				m_oCommand.ExecuteNonQuery	();
				m_oConnection.Close			();

				return true;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}


		/// <summary>
		/// Check's if the project is in use. If true a delete won't be possible.
		/// </summary>
		/// <param name="Project ID" ProjectID>iProjectID, ProjectID to check</param>
		/// <returns></returns>
		public int IsProjectUsed (int iProjectID)
		{
			try 
			{
				// set sql string
				m_oCommand.CommandText		= "SELECT COUNT(*) FROM Entries WHERE ProjectID="+iProjectID.ToString();

				// open connection und count entries
				m_oConnection.Open			();
				// The count of entries using this project; -1 means an error.
				int iCount					= Convert.ToInt32 (m_oCommand.ExecuteScalar());
				m_oConnection.Close			();

				return iCount;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return -1;
			}
		}
		#endregion

		#region vacation related routines
		/// <summary>
		/// Gets the vacation days of a given year
		/// </summary>
		/// <param name="Year" name="Year">dtYear, DateTime object which defines the year</param>
		/// <returns></returns>
		public double GetVacationOfYear (DateTime dtYear, int iEmployeeNumber)
		{
			try 
			{
				// set sql string
				m_oCommand.CommandText		= "SELECT days FROM Vacation WHERE Year="+dtYear.ToString ("yyyy")+" AND EmployeeID="+iEmployeeNumber;

				// open connection und read vacation days
				m_oConnection.Open			();
				// A missing row yields a null scalar, which converts to 0 rather than throwing.
				double dVacDays				= Convert.ToDouble (m_oCommand.ExecuteScalar());
				m_oConnection.Close			();

				return dVacDays;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return -1;
			}
		}

		
		public bool SetVacationOfYear (DateTime dtYear, int iEmployeeNumber, double dVacDays)
		{
			try 
			{
				//Set up a SQL query
				string strSQL				= "";

				// A row is inserted only when none exists for this year and employee; otherwise
				// it is updated, also when it holds 0 days.
				m_oCommand.CommandText		= "SELECT COUNT(*) FROM Vacation WHERE [Year]=? AND EmployeeID=?";
				m_oCommand.Parameters.AddWithValue ("@Year", dtYear.Year);
				m_oCommand.Parameters.AddWithValue ("@EmployeeID", iEmployeeNumber);
				m_oConnection.Open			();
				bool bRowExists				= Convert.ToInt32 (m_oCommand.ExecuteScalar())>0;
				m_oConnection.Close			();
				m_oCommand.Parameters.Clear	();

				if (!bRowExists)
				{
					// insert vacation and year
					strSQL						= "INSERT INTO Vacation ([Year], [Days], [EmployeeID]) ";
					strSQL						= strSQL + "VALUES (" + dtYear.ToString ("yyyy");
					// A decimal comma (e.g. 12,5 under a German culture) is written as a dot, as in
					// InsertEntry.
					strSQL						= strSQL + ", " + System.Convert.ToString (Math.Round(dVacDays, 2)).Replace(",", ".");
					strSQL						= strSQL + ", " + iEmployeeNumber +")";
				}
				else
				{
					// update days
					strSQL						= "UPDATE Vacation ";
					strSQL						= strSQL + "SET Days='" + System.Convert.ToString (Math.Round(dVacDays, 2)) +"'";
					strSQL						= strSQL + " WHERE Year=" + dtYear.ToString ("yyyy") + " AND EmployeeID=" + iEmployeeNumber;
				}

				m_oCommand.CommandText		= strSQL;

				// execute command
				m_oConnection.Open();
				m_oCommand.ExecuteScalar();
				m_oConnection.Close();

				return true;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}
		#endregion

		#region entry date and time related routines
		/// <summary>
		/// Saves a new entry into table Entries.
		/// </summary>
		/// <param name="Entry" Entry>FenneFenEntry, The entry object.</param>
		/// <returns></returns>
		public bool InsertEntry (FenneFenEntry Entry)
		{
			try 
			{
				// set sql string
				string strSQL				= "INSERT INTO Entries (EntryDate, WorkTypeID, WorkBegin, WorkEnd, Break, Description, Notes, EmployeeID, Vacation, FulfilmentPlaceID, ProjectID, Expenses, Hotel, RegisterAsOvertime, Hours, Country) ";
				// Hours is written as a literal into the SQL text. The decimal comma that some
				// cultures produce is turned into a dot so the database reads it as a number. For
				// example, 7,5 from a German culture becomes 7.5; without the Replace, the comma
				// would split the value into two columns.
				strSQL						= strSQL + "VALUES (#"+Entry.Date.ToString("yyyy-MM-dd")+"#, "+Entry.WorkTypeID.ToString()+", ?, ?, ?, ?, ?, "+Entry.EmployeeID.ToString()+", "+Entry.VacationID.ToString()+", "+Entry.FulfilmentPlaceID+", "+Entry.ProjectID.ToString()+", "+Entry.Expenses.ToString()+", "+Entry.HotelID.ToString()+", "+Entry.RegisterAsOvertime.ToString()+", "+Entry.Hours.ToString().Replace(",", ".");
				strSQL						= strSQL + ", ?)";
				m_oCommand.CommandText		= strSQL;
				// OleDb ignores parameter names and binds by position, so these AddWithValue calls
				// must follow the order of the "?" marks in the SQL: WorkBegin, WorkEnd, Break,
				// Description, Notes, then Country for the final "?" added after Hours.
				m_oCommand.Parameters.AddWithValue ("@WorkBegin", Entry.WorkBegin ?? "");
				m_oCommand.Parameters.AddWithValue ("@WorkEnd", Entry.WorkEnd ?? "");
				m_oCommand.Parameters.AddWithValue ("@Break", Entry.Break ?? "");
				m_oCommand.Parameters.AddWithValue ("@Description", Entry.Description ?? "");
				m_oCommand.Parameters.AddWithValue ("@Notes", Entry.Notes ?? "");
				m_oCommand.Parameters.AddWithValue ("@Country", Entry.Country.ToString());

				// open connection und write new entry
				m_oConnection.Open			();
				m_oCommand.ExecuteScalar	();
				m_oConnection.Close			();
				m_oCommand.Parameters.Clear	();

				return true;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}

		/// <summary>
		/// Updates the work entry in db.
		/// </summary>
		/// <param name="Entry" Entry>FenneFenEntry, The entry object.</param>
		/// <param name="Quick Edit" QuickEdit>bool, true if editing dialoque was in quick mode.</param>
		/// <returns></returns>
		public bool UpdateEntry (FenneFenEntry Entry, bool QuickEdit)
		{
			try 
			{
				//Set up a SQL query
				string strSQL				= "UPDATE Entries ";
				strSQL						= strSQL + "SET WorkTypeID=" + Entry.WorkTypeID.ToString() + ", WorkBegin=?, WorkEnd=?";
				// As in InsertEntry, parameters bind by position, so they are added in the same
				// order as the "?" marks are appended to strSQL. Both branches below must keep
				// that order.
				m_oCommand.Parameters.AddWithValue ("@WorkBegin", Entry.WorkBegin ?? "");
				m_oCommand.Parameters.AddWithValue ("@WorkEnd", Entry.WorkEnd ?? "");

				// only update this on quick edit
				if (QuickEdit)
				{
					strSQL					= strSQL + ", Break=?, Description=?";
					m_oCommand.Parameters.AddWithValue ("@Break", Entry.Break ?? "");
					m_oCommand.Parameters.AddWithValue ("@Description", Entry.Description ?? "");
					// The WHERE clause must be appended last in each branch. Without it, the
					// update would apply to every entry.
					strSQL					= strSQL + ", ProjectID=" + Entry.ProjectID.ToString() + ", Hours=" + Entry.Hours.ToString().Replace(",",".");
					strSQL					= strSQL + " WHERE EntryID=" + Entry.EntryID;		// don't forget where statement for ex,im
				}
				else
				{
					strSQL					= strSQL + ", Break=?, Description=?, Notes=?";
					m_oCommand.Parameters.AddWithValue ("@Break", Entry.Break ?? "");
					m_oCommand.Parameters.AddWithValue ("@Description", Entry.Description ?? "");
					m_oCommand.Parameters.AddWithValue ("@Notes", Entry.Notes ?? "");
					strSQL					= strSQL + ", FulfilmentPlaceID=" + Entry.FulfilmentPlaceID.ToString();
					strSQL					= strSQL + ", ProjectID=" + Entry.ProjectID.ToString() + ", RegisterAsOvertime=" + Entry.RegisterAsOvertime.ToString();
					strSQL					= strSQL + ", Expenses=" + Entry.Expenses.ToString() + ", Hotel=" + Entry.HotelID.ToString() + ", Hours=" + Entry.Hours.ToString().Replace(",",".");
					strSQL					= strSQL + ", Country=?";
					m_oCommand.Parameters.AddWithValue ("@Country", Entry.Country.ToString());
					strSQL					= strSQL + " WHERE EntryID=" + Entry.EntryID;		// don't forget where statement for ex,im
				}
				m_oCommand.CommandText		= strSQL;

				// execute command
				m_oConnection.Open();
				m_oCommand.ExecuteScalar();
				m_oConnection.Close();
				m_oCommand.Parameters.Clear();

				return true;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}

		/// <summary>
		/// Deletes a work entry from db.
		/// </summary>
		/// <param name="Entry ID" EntryID>iEntryID, EntryID of entry which should be deleted</param>
		/// <returns></returns>
		public bool DeleteEntry (int iEntryID)
		{
			try 
			{
				// set sql string
				m_oCommand.CommandText		= "DELETE FROM Entries WHERE EntryID="+iEntryID.ToString();

				// open connection und delete entry
				m_oConnection.Open			();
				m_oCommand.ExecuteNonQuery	();
				m_oConnection.Close			();

				return true;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}


		/// <summary>
		/// Moves an entry to another date.
		/// </summary>
		/// <param name="Entry ID" EntryID>iEntryID, EntryID of entry which should be moved</param>
		/// <param name="Move to date">dtMoveTo, New day where entry should be moved</param>
		/// <returns></returns>
		public bool MoveEntry (int iEntryID, DateTime dtMoveTo)
		{
			try 
			{
				//Set up a SQL query
				string strSQL				= "UPDATE Entries ";
				// The date is written as an Access date literal in yyyy-MM-dd form, which does not
				// depend on the current culture.
				strSQL						= strSQL + "SET EntryDate=#" + dtMoveTo.ToString("yyyy-MM-dd") + "#";
				strSQL						= strSQL + " WHERE EntryID=" + iEntryID.ToString();

				m_oCommand.CommandText		= strSQL;

				// execute command
				m_oConnection.Open			();
				m_oCommand.ExecuteScalar	();
				m_oConnection.Close			();

				return true;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}	
		}


		/// <summary>
		/// Gets the current day entries and normally fills it into the table UI element.
		/// </summary>
		/// <param name="Date" Day>dtDay, To get entries of this day</param>
		/// <returns></returns>
		public DataTable GetEntries (DateTime dtDay)
		{
			// set sql string
			m_oCommand.CommandText			= "SELECT Entries.EntryID, Entries.EntryDate, Entries.WorkBegin, Entries.WorkEnd, Entries.Hours, Entries.Break, Entries.Vacation, Entries.RegisterAsOvertime, Projects.ProjectName, Projects.ProjectID, FulfilmentPlaces.FulfilmentPlaceName, FulfilmentPlaces.FulfilmentPlaceID, WorkTypes.WorkTypeName, WorkTypes.WorkTypeID, Entries.Description, Entries.Notes, Entries.Expenses, Entries.Hotel, Entries.Country "+
				"FROM WorkTypes INNER JOIN (Projects INNER JOIN (FulfilmentPlaces INNER JOIN (Employees INNER JOIN Entries ON Employees.EmployeeID = Entries.EmployeeID) ON FulfilmentPlaces.FulfilmentPlaceID = Entries.FulfilmentPlaceID) ON Projects.ProjectID = Entries.ProjectID) ON WorkTypes.WorkTypeID = Entries.WorkTypeID "+
				"WHERE Entries.EntryDate=#"+dtDay.ToString("yyyy-MM-dd")+"# ORDER BY Entries.EntryDate, Entries.WorkBegin";

			// set database adapter	
			OleDbDataAdapter oDBAdapter		= new OleDbDataAdapter (m_oCommand);

			// GetEntries always returns a table and never null, which the collection builders
			// below rely on.
			DataTable dEntriesTable			= null;
			try 
			{
				// create new table and fill it with data from database
				dEntriesTable				= new DataTable ();
				oDBAdapter.Fill				(dEntriesTable);

				return dEntriesTable;
			}
			catch (Exception ex)
			{
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return new DataTable();
			}
		}


		/// <summary>
		/// Gets the entries of a date range and save them into FenneFenEntry objects.
		/// </summary>
		/// <param name="DateFrom" Day>dtDayFrom, Date to get entries from</param>
		/// <param name="Date To" Days with count>dtDayTo, Date to get entries to</param>
		/// <returns></returns>		
		public FenneFenEntryCollection GetEntriesAsCollection (DateTime dtDayFrom, DateTime dtDayTo)
		{
			DataTable dEntriesTable			= null;
			try 
			{
				FenneFenEntryCollection oEntryCollection	= new FenneFenEntryCollection();

				// loop throu date range
				for (; dtDayFrom!=dtDayTo; dtDayFrom = dtDayFrom.AddDays(1))
				{
					// get all entries of this day
					dEntriesTable				= GetEntries (dtDayFrom);

					FenneFenEntry Entry			= null;

					// save all data as FenneFenEntry objects, put then into FenneFenEntryCollection and return it.
					foreach (DataRow row in dEntriesTable.Rows)
					{
						Entry							= new FenneFenEntry ();
						Entry.EntryID					= Convert.ToInt32 (row[cConstants.DataBase.EntryID].ToString());
						Entry.WorkBegin					= row[cConstants.DataBase.WorkBegin].ToString();
						Entry.WorkEnd					= row[cConstants.DataBase.WorkEnd].ToString();
						Entry.Break						= row[cConstants.DataBase.Break].ToString();
						Entry.VacationID				= Convert.ToInt32 (row[cConstants.DataBase.Vacation]);
						Entry.ProjectName				= row[cConstants.DataBase.ProjectName].ToString();
						Entry.ProjectID					= Convert.ToInt32 (row[cConstants.DataBase.ProjectID].ToString());
						Entry.FulfilmentPlace			= row[cConstants.DataBase.FulfilmentPlace].ToString();
						Entry.WorkType					= row[cConstants.DataBase.WorkTypeName].ToString();
						Entry.WorkTypeID				= Convert.ToInt32 (row[cConstants.DataBase.WorkTypeID].ToString());
						Entry.Notes						= row[cConstants.DataBase.Notes].ToString();
						Entry.Expenses					= Convert.ToBoolean (row[cConstants.DataBase.Expenses].ToString());
						Entry.Country					= row[cConstants.DataBase.Country].ToString();
						Entry.HotelID					= Convert.ToInt32 (row[cConstants.DataBase.Hotel]);
						Entry.Description				= row[cConstants.DataBase.Description].ToString();
						Entry.RegisterAsOvertime		= Convert.ToBoolean (row[cConstants.DataBase.RegisterAsOvertime].ToString());
						// Entries from before the Hours column was filled have an empty value
						// there; those are read as 0 hours.
						if (row[cConstants.DataBase.Hours].ToString()=="")	Entry.Hours = 0;
						else Entry.Hours				= Convert.ToDouble (row[cConstants.DataBase.Hours].ToString());
						
						oEntryCollection.Add(Entry);
					}
				}

				return oEntryCollection;
			}
			catch (Exception ex)
			{
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return null;
			}
		}



		/// <summary>
		/// Gets the current day entries and save it into FenneFenEntry object.
		/// </summary>
		/// <param name="Date" Day>dtDay, Date to get entries of</param>
		/// <returns></returns>		
		public FenneFenEntryCollection GetEntriesAsCollection (DateTime dtDay)
		{
			DataTable dEntriesTable			= null;
			try 
			{
				// get all entries of this day
				dEntriesTable				= GetEntries (dtDay);

				FenneFenEntry Entry			= null;
				// save all data as FenneFenEntry objects, put then into FenneFenEntryCollection and return it.
				FenneFenEntryCollection oEntryCollection	= new FenneFenEntryCollection();
				foreach (DataRow row in dEntriesTable.Rows)
				{
					Entry							= new FenneFenEntry ();
					Entry.EntryID					= Convert.ToInt32 (row[cConstants.DataBase.EntryID].ToString());
					Entry.WorkBegin					= row[cConstants.DataBase.WorkBegin].ToString();
					Entry.WorkEnd					= row[cConstants.DataBase.WorkEnd].ToString();
					Entry.Break						= row[cConstants.DataBase.Break].ToString();
					Entry.VacationID				= Convert.ToInt32 (row[cConstants.DataBase.Vacation]);
					Entry.ProjectName				= row[cConstants.DataBase.ProjectName].ToString();
					Entry.ProjectID					= Convert.ToInt32 (row[cConstants.DataBase.ProjectID].ToString());
					Entry.FulfilmentPlace			= row[cConstants.DataBase.FulfilmentPlace].ToString();
					Entry.WorkType					= row[cConstants.DataBase.WorkTypeName].ToString();
					Entry.WorkTypeID				= Convert.ToInt32 (row[cConstants.DataBase.WorkTypeID].ToString());
					Entry.Notes						= row[cConstants.DataBase.Notes].ToString();
					Entry.Expenses					= Convert.ToBoolean (row[cConstants.DataBase.Expenses].ToString());
					Entry.Country					= row[cConstants.DataBase.Country].ToString();
					Entry.HotelID					= Convert.ToInt32 (row[cConstants.DataBase.Hotel]);
					Entry.Description				= row[cConstants.DataBase.Description].ToString();
					Entry.RegisterAsOvertime		= Convert.ToBoolean (row[cConstants.DataBase.RegisterAsOvertime].ToString());
					if (row[cConstants.DataBase.Hours].ToString()=="")	Entry.Hours = 0;
					else Entry.Hours				= Convert.ToDouble (row[cConstants.DataBase.Hours].ToString());
						
					oEntryCollection.Add(Entry);
				}

				return oEntryCollection;
			}
			catch (Exception ex)
			{
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return null;
			}	
		}


		/// <summary>
		/// Gets the current day entry in db.
		/// </summary>
		/// <param name="Date" Date>dtDate, Date of entry to get</param>
		/// <param name="Entry ID" EntryID>iEntryID, EntryID of entry to get</param>
		/// <returns></returns>
		public FenneFenEntry GetEntry (DateTime dtDay, int iEntryID)
		{
			DataTable dEntriesTable			= null;
			try 
			{
				dEntriesTable				= GetEntries (dtDay);

				FenneFenEntry Entry			= null;
				foreach (DataRow row in dEntriesTable.Rows)
				{
					// Only the row with the matching ID gives the entry. The entry returned is
					// null when no row of that day has the ID, or when an exception occurs.
					if (Convert.ToInt32 (row[cConstants.DataBase.EntryID].ToString()) == iEntryID)
					{
						Entry					= new FenneFenEntry ();
						Entry.EntryID			= iEntryID;
						Entry.Date				= dtDay;
						Entry.WorkBegin			= row[cConstants.DataBase.WorkBegin].ToString();
						Entry.WorkEnd			= row[cConstants.DataBase.WorkEnd].ToString();
						Entry.Break				= row[cConstants.DataBase.Break].ToString();
						Entry.VacationID		= Convert.ToInt32 (row[cConstants.DataBase.Vacation]);
						Entry.ProjectName		= row[cConstants.DataBase.ProjectName].ToString();
						Entry.ProjectID			= Convert.ToInt32 (row[cConstants.DataBase.ProjectID].ToString());
						Entry.FulfilmentPlaceID	= Convert.ToInt32 (row[cConstants.DataBase.FulfilmentPlaceID].ToString());
						Entry.FulfilmentPlace	= row[cConstants.DataBase.FulfilmentPlace].ToString();
						Entry.WorkType			= row[cConstants.DataBase.WorkTypeName].ToString();
						Entry.WorkTypeID		= Convert.ToInt32 (row[cConstants.DataBase.WorkTypeID].ToString());
						Entry.Notes				= row[cConstants.DataBase.Notes].ToString();
						Entry.Expenses			= Convert.ToBoolean (row[cConstants.DataBase.Expenses].ToString());
						Entry.Country			= row[cConstants.DataBase.Country].ToString();
						Entry.HotelID			= Convert.ToInt32 (row[cConstants.DataBase.Hotel]);
						Entry.Description		= row[cConstants.DataBase.Description].ToString();
						Entry.RegisterAsOvertime= Convert.ToBoolean (row[cConstants.DataBase.RegisterAsOvertime].ToString());
						// As in the collection builders, an empty Hours value gives 0.
						if (row[cConstants.DataBase.Hours].ToString()=="")	Entry.Hours = 0;
						else Entry.Hours		= Convert.ToDouble (row[cConstants.DataBase.Hours].ToString());
					}
				}

				return Entry;
			}
			catch (Exception ex)
			{
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return null;
			}	
		}



		/// <summary>
		/// Gets all dates of the current month with entries.
		/// </summary>
		/// <param name="Month" Month>dtMonth, DateTime object to determine current month</param>
		/// <returns>Returns a DateTime array that holds all dates with entries.</returns>
		public DateTime [] GetDatesWithEntries (DateTime dtMonth) 
		{
			DataTable dt					= null;
			// daysInMonth gives the last day for the BETWEEN bound; February 2024 gives 29, so the
			// range is 2024-02-01 to 2024-02-29.
			int daysInMonth					= DateTime.DaysInMonth (Convert.ToInt32 (dtMonth.ToString("yyyy")), dtMonth.Month);

			// set sql string
			m_oCommand.CommandText			= "SELECT DISTINCT Entries.EntryDate FROM Entries WHERE Entries.EntryDate BETWEEN #"+dtMonth.ToString("yyyy-MM-")+"01# AND #"+dtMonth.ToString("yyyy-MM-")+daysInMonth.ToString()+"#";
			// The connection is opened before Fill. Fill then leaves it open instead of managing
			// it itself, which is why it is closed explicitly on both paths. An error returns null
			// rather than an empty array.
			m_oConnection.Open();

			// set database adapter	
			OleDbDataAdapter oDBAdapter		= new OleDbDataAdapter (m_oCommand);
			try 
			{
				dt							= new DataTable ();
				oDBAdapter.Fill				(dt);
				m_oConnection.Close();

				int i						= 0;
				DateTime [] dtDates			= new DateTime [dt.Rows.Count];
				foreach (DataRow row in dt.Rows)
				{
					dtDates[i]				= Convert.ToDateTime (row[0]);
					i++;
				}

				return dtDates;
			}
			catch (Exception ex)
			{
				Trace.WriteLine ("Error in GetDatesWithEntries(): "+ex.Message+"; Source: "+ex.Source);
				m_oConnection.Close();
				return null;
			}
		}
		#endregion

		#region report and export related work entry routines
		/// <summary>
		/// Gets all entries in a specific date range to serialize them to xml.
		/// </summary>
		/// <param name="Date From" Date>dtDayFrom, start of date range</param>
		/// <param name="Date To" Date>dtDayTo, end of date range</param>
		/// <returns>Returns a table containing all entires in this date range</returns>
		public DataTable GetRangeOfEntries (DateTime dtDayFrom, DateTime dtDayTo)
		{
			DataTable dt					= null;
			// set sql string
			m_oCommand.CommandText			= "SELECT "+
				// Entry.Date
				"Entries.EntryDate AS "+cConstants.ColsLocalized.Date+""+
				// Entry.WorkBegin
				", Entries.WorkBegin AS "+cConstants.ColsLocalized.WorkBegin+""+
				// Entry.WorkEnd
				", Entries.WorkEnd AS "+cConstants.ColsLocalized.WorkEnd+""+
				// Entry.Break
				", Entries.Break AS "+cConstants.ColsLocalized.Break+""+
				// Entry.Vacation
				", Entries.Vacation AS "+cConstants.ColsLocalized.Vacation+""+
				// Entry.ProjectName, m_oEntries.ProjectID
				", Projects.ProjectName AS "+cConstants.ColsLocalized.ProjectName+""+
				// Entry.FulfilmentPlace, m_oEntries.FulfilmentPlaceID
				", FulfilmentPlaces.FulfilmentPlaceName AS "+cConstants.ColsLocalized.FulfilmentPlace+""+
				// Entry.WorkType, m_oEntries.WorkTypeID
				", WorkTypes.WorkTypeName AS "+cConstants.ColsLocalized.WorkTypeName+""+
				// Entry.Description
				", Entries.Description AS "+cConstants.ColsLocalized.Description+""+
				// Entry.Notes
				", Entries.Notes AS "+cConstants.ColsLocalized.Notes+""+
				// Entry.Expenses, -- bool --
				", Entries.Expenses AS "+cConstants.ColsLocalized.Expenses+""+
				// Entry.HotelID, -- int --
				", Entries.Hotel AS "+cConstants.ColsLocalized.Hotel+""+
				// Entry.RegisterAsOvertime, -- bool --
				", Entries.RegisterAsOvertime AS "+cConstants.ColsLocalized.Overtime+
				" FROM WorkTypes INNER JOIN (Projects INNER JOIN (FulfilmentPlaces INNER JOIN (Employees INNER JOIN Entries ON Employees.EmployeeID = Entries.EmployeeID) ON FulfilmentPlaces.FulfilmentPlaceID = Entries.FulfilmentPlaceID) ON Projects.ProjectID = Entries.ProjectID) ON WorkTypes.WorkTypeID = Entries.WorkTypeID "+
				"WHERE Entries.EntryDate BETWEEN #"+dtDayFrom.ToString("yyyy-MM-dd")+"# AND #"+dtDayTo.ToString("yyyy-MM-dd")+"# ORDER BY Entries.EntryDate, Entries.WorkBegin";

			// set database adapter	
			OleDbDataAdapter oDBAdapter		= new OleDbDataAdapter (m_oCommand);

			try 
			{
				// create new table and fill it with data from database
				dt							= new DataTable ();
				oDBAdapter.Fill				(dt);

				return dt;
			}
			catch (Exception ex)
			{
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return new DataTable ();
			}
		}



		/// <summary>
		/// Only for the report! Don't use for other special things!!
		/// </summary>
		/// <param name="dtDayFrom" DateTime> DateTime</param>
		/// <param name="dtDayTo" DateTime> DateTime</param>
		/// <returns></returns>
		public DataTable GetRangeOfEntriesWithProjectTimes (DateTime dtDayFrom, DateTime dtDayTo)
		{
			// This query omits FulfilmentPlaces and keeps only the columns the report reads.
			DataTable dt					= null;
			// set sql string
			m_oCommand.CommandText			= "SELECT Entries.EntryDate, Entries.WorkBegin, Entries.WorkEnd, Entries.Break, Projects.ProjectName, WorkTypes.WorkTypeName "+
				"FROM WorkTypes INNER JOIN (Projects INNER JOIN (Employees INNER JOIN Entries ON Employees.EmployeeID = Entries.EmployeeID) ON Projects.ProjectID = Entries.ProjectID) ON WorkTypes.WorkTypeID = Entries.WorkTypeID "+
				"WHERE Entries.EntryDate BETWEEN #"+dtDayFrom.ToString("yyyy-MM-dd")+"# AND #"+dtDayTo.ToString("yyyy-MM-dd")+"# ORDER BY Entries.EntryDate, Entries.WorkBegin";

			// set database adapter	
			OleDbDataAdapter oDBAdapter		= new OleDbDataAdapter (m_oCommand);

			try 
			{
				// create new table and fill it with data from database
				dt							= new DataTable ();
				oDBAdapter.Fill				(dt);

				return dt;
			} 
			catch (Exception ex)
			{
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return new DataTable ();
			}
		}
		#endregion

		#region holidays related routines
		/// <summary>
		/// Gets all holidays.
		/// </summary>
		/// <returns>Returns a table containing all national holidays data.</returns>
		public DataTable GetHolidays () 
		{
			// set sql string
			m_oCommand.CommandText			= "SELECT HolidayID, HolidayDate, HolidayDesc FROM Holidays";

			// set database adapter	
			OleDbDataAdapter oDBAdapter		= new OleDbDataAdapter (m_oCommand);

			DataTable dResultTable			= null;
			try 
			{
				// create new table and fill it with data from database
				dResultTable				= new DataTable ();
				oDBAdapter.Fill				(dResultTable);

				return dResultTable;
			} 
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return dResultTable;
			}
		}


		/// <summary>
		/// Returns the holidays of the selected year.
		/// </summary>
		/// <returns>Returns a DataTable with this year's holidays as date objects.</returns>
		/// <remarks>
		/// Holidays are saved as strings into db. The year of the holiday date is not important.
		/// Use C# to convert it to a real date.
		/// </remarks>
		public DataTable GetHolidaysAsDate ()
		{
			// create new table
			DataTable dResultTable			= new DataTable ();
			// The table is built before the try block, so callers get these three columns even
			// when conversion fails part way.
			dResultTable.Columns.Add			("ID", typeof(int));
			dResultTable.Columns.Add			("HolidayDate", typeof(DateTime));
			dResultTable.Columns.Add			("HolidayDesc", typeof(string));
				
			try 
			{
				// convert the holidays
				foreach (DataRow Holiday in GetHolidays().Rows)
				{
					// ( 0 =ID, 1 =HolidayDate, 2 =HolidayDesc )
					dResultTable.Rows.Add (new object [] {Holiday[0], 
																Convert.ToDateTime(	mainModule.m_dtActSelectedYear.Year.ToString()+"-"+
																				Holiday[1].ToString().Substring(0, 2)+"-"+
																				Holiday[1].ToString().Substring(3, 2) ),
																Holiday[2]  });

				}

				return dResultTable;
			} 
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return dResultTable;
			}
		}


		/// <summary>
		/// Saves a new holiday in db.
		/// </summary>
		/// <param name="Holiday" Holiday>sHolidayName, Holiday name</param>
		/// <param name="Holiday Date" HDDate>sHdDate, Date of holiday (mm-dd)</param>
		/// <returns>TRUE if query was successful, otherwise FALSE.</returns>
		public bool InsertHoliday (string sHolidayName, string sHdDate)
		{
			try 
			{
				// set sql string
				m_oCommand.CommandText		= "INSERT INTO Holidays(HolidayDesc, HolidayDate) VALUES(?, ?)";
				m_oCommand.Parameters.AddWithValue ("@HolidayDesc", sHolidayName ?? "");
				m_oCommand.Parameters.AddWithValue ("@HolidayDate", sHdDate ?? "");

				// open connection and write new holiday
				m_oConnection.Open			();
				m_oCommand.ExecuteNonQuery	();
				m_oConnection.Close			();
				m_oCommand.Parameters.Clear	();

				return true;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}


		/// <summary>
		/// Deletes a holiday from db.
		/// </summary>
		/// <param name="Holiday ID" Holiday ID>iHolidayID, Holiday ID</param>
		/// <returns>TRUE if query was successful, otherwise FALSE.</returns>
		public bool DeleteHoliday (int iHolidayID)
		{
			try 
			{
				// set sql string
				m_oCommand.CommandText		= "DELETE FROM Holidays WHERE HolidayID="+iHolidayID.ToString();

				// open connection und delete holiday
				m_oConnection.Open			();
				m_oCommand.ExecuteNonQuery	();
				m_oConnection.Close			();

				return true;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}


		/// <summary>
		/// Gets a holiday's unique id from db.
		/// </summary>
		/// <param name="Holiday date" Holiday Date>sHolidayDate, Holiday date string</param>
		/// <returns>Holiday ID</returns>
		public int GetHolidayID (string sHolidayDate)
		{
			try 
			{
				int iHolidayID				= -1;
				
				// set sql string
				m_oCommand.CommandText		= "SELECT HolidayID FROM Holidays WHERE HolidayDate=?";
				m_oCommand.Parameters.AddWithValue ("@HolidayDate", sHolidayDate ?? "");

				// open connection and read holiday id
				m_oConnection.Open			();
				// 0 means no holiday has this date string, and -1 means an error.
				iHolidayID					= Convert.ToInt32 (m_oCommand.ExecuteScalar());
				m_oConnection.Close			();
				m_oCommand.Parameters.Clear	();

				return iHolidayID;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return -1;
			}
		}
		#endregion

		#region vacation related routines
		/// <summary>
		/// Gets the taken vacation days of a given year. Queries table Entries, Vacation parameter.
		/// </summary>
		/// <param name="Year" Year>dtYear, DateTime object which defines the year</param>
		/// <returns>Taken vacation days as Double value.</returns>
		public double GetTakenVacation (DateTime dtYear)
		{
			try 
			{
				// get first and last day of year
				DateTime dtDayFrom			= Convert.ToDateTime (dtYear.ToString("yyyy")+"-01-01");
				// The whole calendar year is covered, both ends inclusive through BETWEEN.
				DateTime dtDayTo			= Convert.ToDateTime (dtYear.ToString("yyyy")+"-12-31");

				// first query full days
				// set sql string
				m_oCommand.CommandText			= "SELECT COUNT(*) FROM Entries WHERE Vacation=1 "+
					" AND Entries.EntryDate BETWEEN #"+dtDayFrom.ToString("yyyy-MM-dd")+"# AND #"+dtDayTo.ToString("yyyy-MM-dd")+"#";
				// open connection und query it if set
				m_oConnection.Open			();
				// Vacation=1 marks a full day off. Values 2 and 3 are both counted below as half
				// days.
				int iHolidays				= Convert.ToInt32 (m_oCommand.ExecuteScalar());

				// then query half days
				// set sql string
				m_oCommand.CommandText			= "SELECT COUNT(*) FROM Entries WHERE (Vacation=2 OR Vacation=3) "+
					" AND Entries.EntryDate BETWEEN #"+dtDayFrom.ToString("yyyy-MM-dd")+"# AND #"+dtDayTo.ToString("yyyy-MM-dd")+"#";
				// query it if set
				double dHalfHolidays		= Convert.ToInt32 (m_oCommand.ExecuteScalar());
				// half days / 2
				dHalfHolidays				= dHalfHolidays / 2d;

				m_oConnection.Close			();
				return iHolidays+dHalfHolidays;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return -1;
			}
		}
		#endregion

		#region Export related routines
		/// <summary>
		/// Extracts all entries of given date range to calculate time of used hours.
		/// </summary>
		/// <param name="Date from" DateFrom>dtDayFrom, DateTime object which defines the start day</param>
		/// <param name="Date to" DateTo>dtDayTo, DateTime object which defines the last day</param>
		/// <returns>Table with the work entries of the date range.</returns>
		public DataTable ExtractWorkHours (DateTime dtDayFrom, DateTime dtDayTo)
		{

			DataTable dt					= null;
			// set sql string
			m_oCommand.CommandText			= "SELECT "+
				// Entry.Date
				"EntryDate"+
				// Entry.WorkBegin
				", WorkBegin"+
				// Entry.WorkEnd
				", WorkEnd"+
				// Entry.Break
				", Break"+
				" FROM Entries WHERE EntryDate BETWEEN #"+dtDayFrom.ToString("yyyy-MM-dd")+"# AND #"+dtDayTo.ToString("yyyy-MM-dd")+"# AND Vacation=0";

			// set database adapter	
			OleDbDataAdapter oDBAdapter		= new OleDbDataAdapter (m_oCommand);

			try 
			{
				// create new table and fill it with data from database
				dt							= new DataTable ();
				oDBAdapter.Fill				(dt);

				return dt;
			} 
			catch (Exception ex)
			{
				Trace.WriteLine ("Error in ExtractWorkHours(): "+ex.Message+"; Source: "+ex.Source);
				return new DataTable();
			}
		}


		/// <summary>
		/// Extracts all overtime entries of given date range to calculate time of overtime.
		/// </summary>
		/// <param name="Date from" DateFrom>dtDayFrom, DateTime object which defines the start day</param>
		/// <param name="Date to" DateTo>dtDayTo, DateTime object which defines the last day</param>
		/// <returns>Table with the overtime entries of the date range.</returns>
		public DataTable ExtractOvertime (DateTime dtDayFrom, DateTime dtDayTo)
		{

			DataTable dt					= null;
			// set sql string
			m_oCommand.CommandText			= "SELECT "+
				// Entry.Date
				"EntryDate"+
				// Entry.WorkBegin
				", WorkBegin"+
				// Entry.WorkEnd
				", WorkEnd"+
				// Entry.Break
				", Break"+
				" FROM Entries WHERE EntryDate BETWEEN #"+dtDayFrom.ToString("yyyy-MM-dd")+"# AND #"+dtDayTo.ToString("yyyy-MM-dd")+"# AND Vacation=0 AND RegisterAsOvertime=true";

			// set database adapter	
			OleDbDataAdapter oDBAdapter		= new OleDbDataAdapter (m_oCommand);

			try 
			{
				// create new table and fill it with data from database
				dt							= new DataTable ();
				oDBAdapter.Fill				(dt);

				return dt;
			} 
			catch (Exception ex)
			{
				Trace.WriteLine ("Error in ExtractOvertime(): "+ex.Message+"; Source: "+ex.Source);
				return new DataTable();
			}
		}


		/// <summary>
		/// Gets all overtime taken entries of selected year.
		/// </summary>
		/// <param name="dtDayFrom" DateFrom>DateTime for start day of query</param>
		/// <param name="dtDayTo" DateTo>DateTime for end day of query</param>
		/// <returns>Datatable with queried data</returns>
		public DataTable ExtractTakenOvertime (DateTime dtDayFrom, DateTime dtDayTo)
		{

			DataTable dt					= null;
			// set sql string
			m_oCommand.CommandText			= "SELECT OvertimeID, OvertimeDate, OvertimeHours, OvertimeReason "+
				"FROM OvertimesTaken WHERE OvertimeDate BETWEEN #"+dtDayFrom.ToString("yyyy-MM-dd")+"# AND #"+dtDayTo.ToString("yyyy-MM-dd")+"#";

			// set database adapter	
			OleDbDataAdapter oDBAdapter		= new OleDbDataAdapter (m_oCommand);

			try 
			{
				// create new table and fill it with data from database
				dt							= new DataTable ();
				oDBAdapter.Fill				(dt);

				return dt;
			} 
			catch (Exception ex)
			{
				Trace.WriteLine ("Error in ExtractTakenOvertime(): "+ex.Message+"; Source: "+ex.Source);
				return new DataTable();
			}
		}


		/// <summary>
		/// Saves a taken overtime to db; hands on to the overload that writes the row.
		/// </summary>
		/// <param name="Overtime Date" OvertimeDate>dtDate</param>
		/// <param name="Hours" Hours>dHours</param>
		/// <returns></returns>
		public bool InsertTakenOvertime (DateTime dtDate, double dHours, string sDescription)
		{
			try 
			{
				return InsertTakenOvertime (dtDate, sDescription, dHours);
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}



		/// <summary>
		/// Deletes an overtime entry from db.
		/// </summary>
		/// <param name="Overtime ID" OvertimeID>iOvertimeID, ID to delete</param>
		/// <returns></returns>
		public bool DeleteOvertime (int iOvertimeID)
		{
			try 
			{
				// set sql string
				m_oCommand.CommandText		= "DELETE FROM OvertimesTaken WHERE OvertimeID="+iOvertimeID.ToString();

				// open connection und delete entry
				m_oConnection.Open			();
				m_oCommand.ExecuteNonQuery	();
				m_oConnection.Close			();

				return true;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}


		/// <summary>
		/// Saves a taken overtime to db.
		/// </summary>
		/// <param name="dtOvertimeTaken" DateTime>DateTime, Date of overtime</param>
		/// <param name="sOvertimeReason" OvertimeReason>String, reason for taken overtime</param>
		/// <param name="dHours" OvertimeHours>Double, hours which will be taken</param>
		/// <returns></returns>
		public bool InsertTakenOvertime (DateTime dtOvertimeTaken, string sOvertimeReason, double dOvertimeHours)
		{
			try 
			{
				// set sql string
				m_oCommand.CommandText		= "INSERT INTO OvertimesTaken(OvertimeDate, OvertimeReason, OvertimeHours, EmployeeID) VALUES(#"+dtOvertimeTaken.ToString("yyyy-MM-dd")+"#, ?, "+dOvertimeHours.ToString().Replace(",", ".")+", "+mainModule.m_iLastUsedEmployeeID.ToString()+")";
				m_oCommand.Parameters.AddWithValue ("@OvertimeReason", sOvertimeReason ?? "");

				// open connection und write new entry
				m_oConnection.Open			();
				m_oCommand.ExecuteNonQuery	();
				m_oConnection.Close			();
				m_oCommand.Parameters.Clear	();

				return true;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error in InsertOvertime: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}


		public bool InsertOvertimePerYear (int iOvertimeYear, double dOvertimeHours)
		{
			try 
			{
				// set sql string
				m_oCommand.CommandText		= "SELECT COUNT(*) FROM OvertimesPerYear WHERE OvertimeYear="+iOvertimeYear.ToString()+" AND EmployeeID="+mainModule.m_iLastUsedEmployeeID.ToString();

				// open connection and write new entry
				m_oConnection.Open			();
				// Both statements run on this one open connection. The year row is updated when it
				// exists for the current employee and inserted otherwise, keeping at most one row
				// per year and employee.
				bool bEntryExists			= Convert.ToInt32 (m_oCommand.ExecuteScalar())>0;

				if (bEntryExists)	m_oCommand.CommandText		= "UPDATE OvertimesPerYear SET OvertimeHours="+dOvertimeHours.ToString().Replace(",", ".")+" WHERE OvertimeYear="+iOvertimeYear.ToString()+" AND EmployeeID="+mainModule.m_iLastUsedEmployeeID.ToString();
				else				m_oCommand.CommandText		= "INSERT INTO OvertimesPerYear(OvertimeYear, OvertimeHours, EmployeeID) VALUES("+iOvertimeYear.ToString()+", "+dOvertimeHours.ToString().Replace(",", ".")+", "+mainModule.m_iLastUsedEmployeeID.ToString()+")";

				m_oCommand.ExecuteNonQuery	();
				m_oConnection.Close			();

				return true;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error in InsertOvertime: "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}


		/// <summary>
		/// Gets the overtime hours of given year
		/// </summary>
		/// <param name="Year" year>iYear, int object which defines the year</param>
		/// <returns>Overtime hours of given year as int value.</returns>
		public int GetOvertimeOfYear (int iYear)
		{
			try 
			{
				int iOvertimeHours			= 0;
				// set sql string
				m_oCommand.CommandText		= "SELECT OvertimeHours FROM OvertimesPerYear WHERE OvertimeYear="+iYear.ToString()+" AND EmployeeID="+mainModule.m_iLastUsedEmployeeID.ToString();
				// open connection und read overtime hours
				m_oConnection.Open			();
				// Convert.ToInt32 rounds the stored hours to a whole number (12.5 becomes 12 under
				// banker's rounding). A missing year converts to 0, and -1 means an error.
				iOvertimeHours				= Convert.ToInt32 (m_oCommand.ExecuteScalar());
				m_oConnection.Close			();

				return iOvertimeHours;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return -1;
			}
		}



		/// <summary>
		/// Extracts all entries of selected date range to calculate day and overnight hotel payment.
		/// </summary>
		/// <param name="Date from" DateFrom>dtDayFrom, DateTime object which defines the start day</param>
		/// <param name="Date to" DateTo>dtDayTo, DateTime object which defines the last day</param>
		/// <returns>Table with the expense entries of the date range.</returns>
		public DataTable ExtractAbsenceHours (DateTime dtDayFrom, DateTime dtDayTo)
		{

			DataTable dt					= null;
			// set sql string
			m_oCommand.CommandText			= "SELECT "+
				// Entry.Date
				"Entries.EntryDate"+
				// Entry.WorkBegin
				", Entries.WorkBegin"+
				// Entry.WorkEnd
				", Entries.WorkEnd"+
				// Entry.ProjectName
				", Projects.ProjectName"+
				// Entry.HotelID
				", Entries.Hotel"+
				// Entry.Country
				", Entries.Country"+
				" FROM Projects INNER JOIN Entries ON Projects.ProjectID = Entries.ProjectID "+
				"WHERE Entries.EntryDate BETWEEN #"+dtDayFrom.ToString("yyyy-MM-dd")+"# AND #"+dtDayTo.ToString("yyyy-MM-dd")+"# AND Entries.Vacation=0 AND Entries.Expenses=true";

			// set database adapter	
			OleDbDataAdapter oDBAdapter		= new OleDbDataAdapter (m_oCommand);

			try 
			{
				// create new table and fill it with data from database
				dt							= new DataTable ();
				oDBAdapter.Fill				(dt);

				return dt;
			} 
			catch (Exception ex)
			{
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return new DataTable();
			}
		}


		/// <summary>
		/// Determines if overnight hotel should be paid. Used by export routine.
		/// </summary>
		/// <param name="dDay" Day>dDay, Day to get info about hotel</param>
		/// <returns>True if overnight hotel is set to yes.</returns>
		public bool DayHasHotel (DateTime dtDay)
		{
			try 
			{
				int iCount					= 0;
				
				// set sql string
				m_oCommand.CommandText		= "SELECT COUNT(Hotel) FROM Entries WHERE EntryDate=#"+dtDay.ToString("yyyy-MM-dd")+"# AND Hotel>0";

				// open connection and read sum
				m_oConnection.Open			();
				iCount						= Convert.ToInt32 (m_oCommand.ExecuteScalar());
				// CloseConnection also clears parameters; none are set here, so this only closes.
				CloseConnection				();

				return iCount>0;
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error in DayHasHotel(): "+ex.Message+"; Source: "+ex.Source);
				return false;
			}
		}
		#endregion

		#region database connection routines
		/// <summary>
		/// Reusable, always close connection after database query.
		/// </summary>
		private void CloseConnection ()
		{
			// Checking the state first lets this run after any failure point, whether or not Open
			// succeeded, without throwing on an already closed connection.
			if (m_oConnection.State != System.Data.ConnectionState.Closed)	m_oConnection.Close ();
			// The shared command keeps its parameters between calls, so they are cleared here too.
			m_oCommand.Parameters.Clear ();
		}
		#endregion

		#region update related routines
		/// <summary>
		/// Store file updater from 4 to 5
		/// </summary>
		/// <returns></returns>
		public string UpdateDBFrom4To5 ()
		{
			try 
			{
				// add entry "Hours" to table "Entries"
				// set sql add column string
				m_oCommand.CommandText		= "ALTER TABLE Entries ADD Hours double NULL";
				// open connection und query it if set
				m_oConnection.Open			();
				m_oCommand.ExecuteNonQuery	();

				// get all entries of the last version and write changes of hours in table
				DateTime dtTemptTime		= new DateTime (2005, 7, 1);
				// while not date of writing of new hours entry column
				while (dtTemptTime != new DateTime (2006, 1, 1))
				{
					// The date is advanced before the query, so the days processed are 2005-07-02
					// through 2006-01-01 inclusive.
					dtTemptTime				= dtTemptTime.AddDays(1.0);
					// get entries
					FenneFenEntryCollection oCollection			= GetEntriesAsCollection (dtTemptTime);

					double dHours			= 0;
					string sSqlTempt		= "";

					// calculate hours
					foreach (FenneFenEntry oEntry in oCollection)
					{
						// calculate and save hours
						dHours				= cCalculations.CalcWorkHours (oEntry.WorkBegin, oEntry.WorkEnd, oEntry.Break);

						sSqlTempt			= "";
						sSqlTempt			= "UPDATE Entries ";
						sSqlTempt			= sSqlTempt + "SET Hours=" + dHours.ToString ().Replace(",",".");
						sSqlTempt			= sSqlTempt + " WHERE EntryID=" + oEntry.EntryID.ToString();

						m_oCommand.CommandText		= sSqlTempt;

						// execute write command
						m_oCommand.ExecuteScalar();
					}
				}

				// close connection
				m_oConnection.Close			();

				// On success this fixed text is returned. Failures return a string starting with
				// "Error:", so callers can tell the two apart only by the content of the string.
				return "Alles fein geklappt!";
			}
			catch (Exception ex)
			{
				CloseConnection();
				Trace.WriteLine ("Error: "+ex.Message+"; Source: "+ex.Source);
				return "Error: "+ex.Message+"; Source: "+ex.Source+"!!!!!";
			}

		}
		#endregion
	}
}
