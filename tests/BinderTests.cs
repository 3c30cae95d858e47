/*
 * Checks that AssemblyBinder, built from an assembly or its file path, creates objects from type
 * names, reads and writes public and private members on instances and types, and looks types up.
 * The small classes declared here are the targets, and results are checked through ordinary typed
 * casts of BoundInstance as well as through the binder.
 */
using System;
using PrilaTia.DynamicBinder;
using Xunit;

namespace Tests
{
	public class BaseThing
	{
		/// <summary>
		/// Private and declared only on the base, so setting it through a Grandchild needs member
		/// lookup to search two levels of base types.
		/// </summary>
		private int hidden = 1;
	}

	public class Thing : BaseThing
	{
		public string Name = "none";
		public int Count { get; set; }
		private static int secret = 3;
		private static string Label { get; set; }

		/// <summary>
		/// Counts constructor runs for the whole process, so tests compare before and after rather
		/// than absolute values.
		/// </summary>
		public static int Built;

		public Thing() { Built++; }

		public Thing(string name, int count)
		{
			Built++;
			Name = name;
			Count = count;
		}

		public string Greet(string who) { return Name + " greets " + who; }

		private static int Twice(int v) { return v * 2; }
	}

	public class Grandchild : Thing { }

	public class Sized
	{
		public int Size;
		public Sized(int size) { Size = size; }
	}

	public class Broken
	{
		public Broken() { throw new InvalidOperationException("broken"); }
	}

	public enum Colour { Red }

	public class BinderTests
	{
		private readonly AssemblyBinder binder = new AssemblyBinder(typeof(Thing).Assembly);

		[Fact]
		public void CreatesInstancesByPathWithAndWithoutConstructorArguments()
		{
			int before = Thing.Built;
			// Loads by file location; the parameterless constructor leaves Name at its default
			// "none".
			AssemblyBinder byPath = new AssemblyBinder(typeof(Thing).Assembly.Location);
			Assert.Equal("none", ((Thing)byPath.CreateInstance("Tests.Thing").BoundInstance).Name);

			Thing built = (Thing)binder.CreateInstance("Tests.Thing", "pens", 4).BoundInstance;
			Assert.Equal("pens", built.Name);
			Assert.Equal(4, built.Count);
			// Each overload runs one constructor, once.
			Assert.Equal(before + 2, Thing.Built);
			Assert.Equal(3, ((Sized)binder.CreateInstance("Tests.Sized", 3).BoundInstance).Size);

			// The constructor's own exception comes out, not reflection's wrapper.
			Assert.Equal("broken", Assert.Throws<InvalidOperationException>(() => binder.CreateInstance("Tests.Broken")).Message);
			// Other errors come out as they are.
			Assert.Throws<TypeLoadException>(() => binder.CreateInstance("Tests.Missing"));
			Assert.Throws<TypeLoadException>(() => binder.CreateInstance("Tests.Missing", 1));
			// Sized declares only a one-argument constructor, so a call with no arguments matches
			// none.
			Assert.Throws<MissingMethodException>(() => binder.CreateInstance("Tests.Sized"));
		}

		[Fact]
		public void DrivesInstanceMembersIncludingPrivateBaseField()
		{
			InstanceBinder thing = binder.CreateInstance("Tests.Grandchild");
			thing.SetProperty("Count", 7);
			thing.SetField("Name", "Ann");
			thing.SetField("hidden", 5);

			Assert.Equal(7, thing.GetProperty("Count"));
			Assert.Equal("Ann greets Bob", thing.CallMethod("Greet", "Bob"));
			Assert.Equal(5, thing.GetField("hidden"));
		}

		[Fact]
		public void DrivesPrivateStaticMembers()
		{
			binder.SetStaticProperty("Tests.Thing", "Label", "shelf");
			binder.SetStaticField("Tests.Thing", "secret", 9);

			// Twice is private static; 21 doubled gives 42.
			Assert.Equal(42, binder.CallStaticMethod("Tests.Thing", "Twice", 21));
			Assert.Equal("shelf", binder.GetStaticProperty("Tests.Thing", "Label"));
			Assert.Equal(9, binder.GetStaticField("Tests.Thing", "secret"));
		}

		[Fact]
		public void LooksUpTypes()
		{
			Assert.True(binder.ValidateType("Tests.Thing", typeof(BaseThing)));
			// Grandchild derives from Thing, which derives from BaseThing, yet false is expected,
			// so ValidateType must match the immediate base type only.
			Assert.False(binder.ValidateType("Tests.Grandchild", typeof(BaseThing)));
			// A missing name gives null here, whereas CreateInstance throws TypeLoadException for
			// it.
			Assert.Null(binder.GetType("Tests.Missing"));
			Assert.Equal(typeof(Colour), binder.GetEnum("Tests.Colour"));
			// Thing exists but is not an enum, so the result is null as for a missing name.
			Assert.Null(binder.GetEnum("Tests.Thing"));
			Assert.Null(binder.GetEnum("Tests.Missing"));
		}
	}
}
