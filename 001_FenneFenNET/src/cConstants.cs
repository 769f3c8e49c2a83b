/*
 * Central string constants: database table and column names, the German display names of report
 * columns, the stored hotel payment codes and a template file name. cExport reads its rows by the
 * ColsLocalized names, so changing a value here changes which column is read.
 */
namespace FenneFen.NET
{
	public sealed class cConstants
	{
		/// <summary>
		/// The private constructor keeps the class from being instantiated outside itself; it only
		/// groups nested types.
		/// </summary>
		private cConstants()
		{
		}

		/// <summary>
		/// Table names come first, then column names; each value is the name as used in the
		/// database, not the field name, so Date holds "EntryDate".
		/// </summary>
		public struct DataBase
		{
			// Tabellennamen
			public static readonly string tblEntries					= "Entries";
			public static readonly string tblEmployees					= "Employees";
			public static readonly string tblFulfilmentPlaces			= "FulfilmentPlaces";
			public static readonly string tblProjects					= "Projects";
			public static readonly string tblVacation					= "Vacation";
			public static readonly string tblWorkTypes					= "WorkTypes";
			/// <summary>
			/// Unlike the other table name fields, this one has no tbl prefix.
			/// </summary>
			public static readonly string OvertimeTaken					= "OvertimeTaken";

			// Spaltennamen
			public static readonly string Date							= "EntryDate";
			
			public static readonly string WorkTypeName					= "WorkTypeName";
			public static readonly string WorkTypeID					= "WorkTypeID";
			public static readonly string WorkTypeVisible					= "WorkTypeVisible";
		
			public static readonly string ProjectName					= "ProjectName";
			public static readonly string ProjectID						= "ProjectID";
			public static readonly string ProjectVisible					= "ProjectVisible";
			
			
			public static readonly string EntryID						= "EntryID";
			
			public static readonly string WorkBegin						= "WorkBegin";
			public static readonly string WorkEnd						= "WorkEnd";
			public static readonly string Break							= "Break";
			
			public static readonly string Description					= "Description";
			public static readonly string Notes							= "Notes";

			public static readonly string Employee						= "Employee";
			
			public static readonly string Vacation						= "Vacation";
			/// <summary>
			/// The field is named FulfilmentPlace, but the column it names is FulfilmentPlaceName,
			/// next to the separate FulfilmentPlaceID column.
			/// </summary>
			public static readonly string FulfilmentPlace				= "FulfilmentPlaceName";
			public static readonly string FulfilmentPlaceID			= "FulfilmentPlaceID";
			public static readonly string Expenses						= "Expenses";
			public static readonly string Hotel							= "Hotel";
			public static readonly string DLA							= "DLA";
			public static readonly string HolidayDesc					= "HolidayDesc";
			public static readonly string HolidayDate					= "HolidayDate";
			public static readonly string HolidayID						= "HolidayID";
			public static readonly string RegisterAsOvertime			= "RegisterAsOvertime";
			public static readonly string Hours							= "Hours";
			public static readonly string WorkDuration					= "WorkDuration";
			public static readonly string AbsenceHours					= "AbsenceHours";
			public static readonly string AbsenceBegin					= "AbsenceBegin";
			public static readonly string AbsenceEnd					= "AbsenceEnd";
			public static readonly string Country						= "Country";
			public static readonly string Formula						= "Formula";
			public static readonly string Breakfast						= "Breakfast";
			public static readonly string OvertimeID					= "OvertimeID";
			public static readonly string OvertimeDate					= "OvertimeDate";
			public static readonly string OvertimeHours					= "OvertimeHours";
			public static readonly string OvertimeReason				= "OvertimeReason";
		}

		/// <summary>
		/// These are the column captions of result tables as shown to the user;
		/// cExport.BuildExportString looks up row values by these names, so they must match the
		/// columns of the table it receives.
		/// </summary>
		public struct ColsLocalized
		{
			// Spaltennamen (Anzeige, lokalisiert)
			public static readonly string Date						= "Datum";
        
			public static readonly string WorkTypeName				= "Typ";
			public static readonly string ProjectName				= "Projekt";

			public static readonly string WorkBegin					= "Beginn";
			public static readonly string WorkEnd					= "Ende";

			public static readonly string Break						= "Pause";
        
			public static readonly string Description				= "Beschreibung";
			public static readonly string Notes						= "Notizen";

			public static readonly string Vacation					= "Urlaub";
			public static readonly string FulfilmentPlace			= "Erfüllungsort";
			public static readonly string Expenses					= "Spesen";
			public static readonly string Hotel						= "Hotel";
			public static readonly string DLA						= "DLA";
			/// <summary>
			/// HolidayDesc and HolidayDate keep the database spelling rather than a German caption.
			/// </summary>
			public static readonly string HolidayDesc				= "HolidayDesc";
			public static readonly string HolidayDate				= "HolidayDate";
			/// <summary>
			/// WorkHours, WorkUnits and Overtime have no counterpart in the DataBase struct.
			/// </summary>
			public static readonly string WorkHours					= "Stunden";
			public static readonly string WorkUnits					= "ZE";
			public static readonly string Overtime					= "ÜberStd";
		}

		/// <summary>
		/// Hotel codes as btnSave_Click stores them in the Hotel column.
		/// </summary>
		public enum HotelPayment
		{
			/// <summary>
			/// These numbers are what is written to the Hotel column, so existing rows depend on
			/// them and they must stay unchanged.
			/// </summary>
			payNo				= 0,
			payHotelBreakfast	= 1,
			payHotel			= 2
		}

		public struct Common
		{
			/// <summary>
			/// A bare file name, with no folder.
			/// </summary>
			public static readonly string ExpensesTemplate			= "Spesenabrechnung.tpl";
		}
	}
}
