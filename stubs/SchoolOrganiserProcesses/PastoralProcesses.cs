// Stand-in for the school-records client's SchoolOrganiserProcesses.dll: the tiers, years and
// registration groups of the sample school's students, and a group's members.
using System;
using System.Collections;
using SIMS.Entities;

namespace SIMS.Processes
{
	public class YearGroupsSetup
	{
		public ArrayList Tiers { get; private set; }

		/// <summary>
		/// Builds the tiers, years and groups in the order that the student records first name them.
		/// </summary>
		public void Load(DateTime date)
		{
			Tiers = new ArrayList();
			foreach (string[] student in Database.Current.Records("Student"))
			{
				PastoralTier tier = (PastoralTier)Find(Tiers, student[5], name => new PastoralTier(name));
				PastoralYear year = (PastoralYear)Find(tier.PastoralYears, student[6], name => new PastoralYear(name));
				Find(year.RegistrationGroups, student[7], name => new RegistrationGroup(name));
			}
		}

		private static object Find(IList list, string name, Func<string, object> make)
		{
			foreach (object item in list)
				if (item.ToString() == name)
					return item;
			object made = make(name);
			list.Add(made);
			return made;
		}
	}

	public class MaintainPastoralMemberships
	{
		public MaintainPastoralMemberships(DateTime effectiveDate)
		{
		}

		public ArrayList AllMemberships { get; private set; }

		/// <summary>
		/// Loads the memberships of the students in the group, and adds the group to the collection.
		/// </summary>
		public void Load(RegistrationGroup group, BaseGroupCollection groups)
		{
			AllMemberships = new ArrayList();
			foreach (string[] student in Database.Current.Records("Student"))
				if (student[7] == group.Description)
					AllMemberships.Add(new PastoralMembership(new StudentSummary(student[1])));
			groups.Add(group);
		}
	}
}
