/*
 * Holds one record's values (date, work type, begin and end text, hours, break, employee,
 * vacation, place, project, expenses, country, overtime flag, hotel) as a mutable object whose
 * properties mostly store and return their backing fields. Three kinds of setter do more:
 * Description and Notes rewrite quotes, and VacationID and HotelID also fill display texts that
 * are exposed through read-only properties.
 */
using System;

namespace FenneFen.NET.DataTypes
{
	public sealed class FenneFenEntry 
	{

        public FenneFenEntry()
        {
        }

        /// <summary>
        /// Evaluated at construction, so an entry whose Date is never set carries the local
        /// creation time, including the time of day.
        /// </summary>
        private DateTime m_dtDate = DateTime.Now;
        private int m_iEntryID = 0;
        private int m_iWorkTypeID = 0;
        private string m_sWorkType = "";
        /// <summary>
        /// Begin, end and Hours are stored separately; nothing here parses the texts or derives
        /// Hours from them.
        /// </summary>
        private string m_sWorkBegin = "";
        private string m_sWorkEnd = "";
        private double m_dHours = 0;
        private string m_sBreak = "";
        private string m_sDescription = "";
        private string m_sNotes = "";
        private int m_iEmployeeID = 0;
        private string m_sEmployee = "";
        private int m_iVacation = 0;
        /// <summary>
        /// These display texts stay empty until VacationID is assigned, even though code 0 would
        /// map them to "Nein".
        /// </summary>
        private string m_sVacation = "";
        private string m_sVacationLong = "";
        private int m_sFulfilmentPlaceID = 0;
        private string m_sFulfilmentPlace = "";
        private int m_iProjectID = 0;
        private string m_sProjectName = "";
        private bool m_bExpenses = false;
        private string m_sCountry = "";
        private bool m_bRegisterAsOvertime = false;
        private int m_iHotel = 0;
        /// <summary>
        /// Likewise empty until HotelID is assigned.
        /// </summary>
        private string m_sHotel = "";
        
        public DateTime Date
		{
			get
			{
				return m_dtDate;
			}
			set
			{
				m_dtDate = value;
			}
		}

		public int EntryID
		{
			get
			{
				return m_iEntryID;
			}
			set
			{
				m_iEntryID = value;
			}
		}

		public int WorkTypeID
		{
			get
			{
				return m_iWorkTypeID;
			}
			set
			{
				m_iWorkTypeID = value;
			}
		}

		public string WorkType
		{
			get
			{
				return m_sWorkType;
			}
			set
			{
				m_sWorkType = value;
			}
		}

		public string WorkBegin
		{
			get
			{
				return m_sWorkBegin;
			}
			set
			{
				m_sWorkBegin = value;
			}
		}

		public string WorkEnd
		{
			get
			{
				return m_sWorkEnd;
			}
			set
			{
				m_sWorkEnd = value;
			}
		}

		public double Hours
		{
			get
			{
				return m_dHours;
			}
			set
			{
				m_dHours = value;
			}
		}

		public string Break
		{
			get
			{
				return m_sBreak;
			}
			set
			{
				m_sBreak = value;
			}
		}

		public string Description
		{
			get
			{
				return m_sDescription;
			}
			set
			{
				// Every single quote becomes a double quote, so "it's" is stored as it"s;
				// assigning null throws NullReferenceException.
				m_sDescription = value.Replace("'", "\"");
			}
		}
        
		public string Notes
		{
			get
			{
				return m_sNotes;
			}
			set
			{
				m_sNotes = value.Replace("'", "\"");
			}
		}

		public int EmployeeID
		{
			get
			{
				return m_iEmployeeID;
			}
			set
			{
				m_iEmployeeID = value;
			}
		}

		public string Employee
		{
			get
			{
				return m_sEmployee;
			}
			set
			{
				m_sEmployee = value;
			}
		}

		public int VacationID
		{
			get
			{
				return m_iVacation;
			}
			set
			{
				m_iVacation = value;
				// Codes 1, 2 and 3 each get their own long text, with 2 and 3 sharing the short
				// "1/2 Tag"; any other value, such as 0 or -1, falls to the else branch.
				if(m_iVacation == 1)
				{
					m_sVacation = "1 Tag";
					m_sVacationLong = "Ganzer Tag Urlaub";
				}
				else if(m_iVacation == 2)
				{
					m_sVacation = "1/2 Tag";
					m_sVacationLong = "Halber Tag Urlaub (Vormittag)";
				}
				else if(m_iVacation == 3)
				{
					m_sVacation = "1/2 Tag";
					m_sVacationLong = "Halber Tag Urlaub (Nachmittag)";
				}
				else
				{
					m_sVacation = "Nein";
					m_sVacationLong = "Kein Urlaub";
				}
			}
		}

		/// <summary>
		/// Read-only; changes only through VacationID.
		/// </summary>
		public string VacationAsString
		{
			get
			{
				return m_sVacation;
			}
		}

		public string VacationAsLongString
		{
			get
			{
				return m_sVacationLong;
			}
			// Can overwrite the long text on its own, leaving it out of step with VacationID and
			// VacationAsString until VacationID is set again.
			set
			{
				m_sVacationLong = value;
			}
		}

		public int FulfilmentPlaceID
		{
			get
			{
				return m_sFulfilmentPlaceID;
			}
			set
			{
				m_sFulfilmentPlaceID = value;
			}
		}

		public string FulfilmentPlace
		{
			get
			{
				return m_sFulfilmentPlace;
			}
			set
			{
				m_sFulfilmentPlace = value;
			}
		}

		public int ProjectID
		{
			get
			{
				return m_iProjectID;
			}
			set
			{
				m_iProjectID = value;
			}
		}

		public string ProjectName
		{
			get
			{
				return m_sProjectName;
			}
			set
			{
				m_sProjectName = value;
			}
		}

		public bool Expenses
		{
			get
			{
				return m_bExpenses;
			}
			set
			{
				m_bExpenses = value;
			}
		}

		public string Country
		{
			get
			{
				return m_sCountry;
			}
			set
			{
				m_sCountry = value;
			}
		}

		public bool RegisterAsOvertime
		{
			get
			{
				return m_bRegisterAsOvertime;
			}
			set
			{
				m_bRegisterAsOvertime = value;
			}
		}

		public int HotelID
		{
			get
			{
				return m_iHotel;
			}
			set
			{
				m_iHotel = value;
				// With no default case, a value outside 0 to 2 keeps the previous text: setting 1
				// and then 5 leaves Hotel at "Ja, mF".
				switch(m_iHotel)
				{
					case 0: //kein Hotel
						m_sHotel = "Nein";
						break;
					case 1: //Hotel mit Frühstück
						m_sHotel = "Ja, mF";
						break;
					case 2: //Hotel ohne Frühstück
						m_sHotel = "Ja, oF";
						break;
				}
			}
		}

		/// <summary>
		/// Read-only; filled only by the HotelID setter.
		/// </summary>
		public string Hotel
		{
			get
			{
				return m_sHotel;
			}
		}
    }
}
