// Stand-in for the school-records client's EmployeeProcesses.dll: the sample school's staff,
// browsed by name pattern.
using System;
using System.Collections.Generic;
using System.Linq;
using SIMS.Entities;

namespace SIMS.Processes
{
	public enum EmployeeFilter
	{
		All
	}

	public class BrowseEmployee
	{
		public List<Employee> Employees { get; private set; }

		/// <summary>
		/// Loads the staff whose names match the patterns, % matching any text. The sample school
		/// keeps no staff codes, roles or posts, and every member of its staff is current.
		/// </summary>
		public void Load(EmployeeFilter filter, string surname, string forename, string code, string role, string post,
			bool current, DateTime date)
		{
			Employees = Database.Current.Records("Staff")
				.Where(r => Database.Like(surname, r[2]) && Database.Like(forename, r[1]))
				.Select(r => new Employee(r)).ToList();
		}
	}
}
