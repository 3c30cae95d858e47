// Stand-in for the school-records client's loginprocesses.dll: checks the sample school's users.
using System;
using System.Linq;
using SIMS.Entities;

namespace SIMS.Processes
{
	public class Login
	{
		/// <summary>
		/// Opens the database and returns it when the user and password match a User record.
		/// </summary>
		public object GetDatabaseSignature(string user, string password, string server, bool trusted)
		{
			Database database = Database.Open();
			string[] record = database.Records("User").FirstOrDefault(r => r[1] == user);
			if (record == null)
				throw new UnauthorizedAccessException("There is no user '" + user + "'.");
			if (record[2] != password)
				throw new UnauthorizedAccessException("The password for '" + user + "' is wrong.");
			return database;
		}

		public void Init(object signature, string user, string password)
		{
			Database database = (Database)signature;
			Cache.CurrentDatabase = database;
			Cache.CurrentSchool = new School(database.Records("School").First()[1]);
		}

		public void Logout()
		{
			Cache.CurrentDatabase = null;
			Cache.CurrentSchool = null;
		}
	}
}
