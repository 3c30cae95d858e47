// Stand-in for the school-records client's SchoolOrganiserEntities.dll: the pastoral structure
// and memberships of the sample school.
using System;
using System.Collections;

namespace SIMS.Entities
{
	public class BaseGroupCollection : ArrayList
	{
	}

	public class PastoralTier
	{
		public PastoralTier(string description)
		{
			Description = description;
			PastoralYears = new ArrayList();
		}

		public string Description { get; private set; }
		public ArrayList PastoralYears { get; private set; }

		public override string ToString()
		{
			return Description;
		}
	}

	public class PastoralYear
	{
		private readonly string name;

		public PastoralYear(string name)
		{
			this.name = name;
			RegistrationGroups = new ArrayList();
		}

		public ArrayList RegistrationGroups { get; private set; }

		public override string ToString()
		{
			return name;
		}
	}

	public class RegistrationGroup
	{
		public RegistrationGroup(string description)
		{
			Description = description;
		}

		public string Description { get; private set; }

		public override string ToString()
		{
			return Description;
		}
	}

	public class StudentSummary
	{
		public StudentSummary(string admissionNumber)
		{
			AdmissionNumber = admissionNumber;
		}

		public string AdmissionNumber { get; private set; }
	}

	public class PastoralMembership
	{
		public PastoralMembership(StudentSummary studentSummary)
		{
			StudentSummary = studentSummary;
		}

		public StudentSummary StudentSummary { get; private set; }
	}
}
