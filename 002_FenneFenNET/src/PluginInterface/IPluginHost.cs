/*
 * Declares the calls a host offers plug-ins: writing an entry, reading entries between two days,
 * inserting vacation, reducing overtime, and querying remaining vacation and overtime for a year;
 * every call also takes the calling plug-in.
 */
using System;
using FenneFen.NET.DataTypes;

namespace FenneFen.NET.PluginInterface
{

	public interface IPluginHost
	{
		bool WriteEntry(FenneFenEntry oEntry, IPlugin Plugin);

		FenneFenEntryCollection GetEntries(DateTime StartDay, DateTime EndDay, IPlugin Plugin);

		/// <summary>
		/// HalfOrFullDay is expected to use the same codes as FenneFenEntry.VacationID.
		/// </summary>
		bool InsertVacation(DateTime StartDay, DateTime EndDay, int HalfOrFullDay, IPlugin Plugin);

		double GetRemainingVacation(DateTime Year, IPlugin Plugin);

		bool ReduceOvertime(
			DateTime OverTimeTaken,
			string OvertimeReason,
			double OvertimeHours, 
			IPlugin Plugin);

		double GetOvertimeHours(DateTime Year, IPlugin Plugin);
	}

}
