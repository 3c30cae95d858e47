// Stand-in for the school-records client's EmployeeEntities.dll: a member of the sample school's staff.
using System;
using System.Drawing;

namespace SIMS.Entities
{
	public class Employee
	{
		/// <summary>
		/// Made from a record: Staff, forename, surname, photo file.
		/// </summary>
		public Employee(string[] record)
		{
			Forename = record[1];
			Surname = record[2];
			Photo = Database.Current.Photo(record[3]);
		}

		public string Forename { get; private set; }
		public string Surname { get; private set; }
		public Image Photo { get; private set; }
	}
}
