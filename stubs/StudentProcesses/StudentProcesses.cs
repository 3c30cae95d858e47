// Stand-in for the school-records client's "student processes.dll": the sample school's
// students, browsed by pattern or read one by one.
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using SIMS.Entities;

namespace SIMS.Entities
{
	public class Student
	{
		/// <summary>
		/// Made from a record: Student, admission number, forename, surname, chosen full name,
		/// tier, year, registration group, photo file.
		/// </summary>
		public Student(string[] record)
		{
			AdmissionNumber = record[1];
			Forename = record[2];
			Surname = record[3];
			ChosenFullName = record[4];
			Photo = Database.Current.Photo(record[8]);
		}

		public string AdmissionNumber { get; private set; }
		public string Forename { get; private set; }
		public string Surname { get; private set; }
		public string ChosenFullName { get; private set; }
		public Image Photo { get; private set; }
	}
}

namespace SIMS.Processes
{
	public class StudentBrowseProcess
	{
		/// <summary>
		/// The students whose fields match the patterns, % matching any text. Every sample
		/// student is on roll, and the sample school has no houses.
		/// </summary>
		public ArrayList GetStudents(string status, string surname, string forename, string registrationGroup,
			string yearGroup, string tier, string house, DateTime date, bool current)
		{
			Database database = Database.Current;
			if (!Database.Like(status, "On Roll"))
				return new ArrayList();
			return new ArrayList(database.Records("Student")
				.Where(r => Database.Like(surname, r[3]) && Database.Like(forename, r[2])
					&& Database.Like(registrationGroup, r[7]) && Database.Like(yearGroup, r[6]) && Database.Like(tier, r[5]))
				.Select(r => new Student(r)).ToArray());
		}
	}

	public class EditStudentInformationReadOnly
	{
		public Student Student { get; private set; }

		public void Load(StudentSummary summary, DateTime date)
		{
			Student = new Student(Database.Current.Records("Student").First(r => r[1] == summary.AdmissionNumber));
		}
	}
}
