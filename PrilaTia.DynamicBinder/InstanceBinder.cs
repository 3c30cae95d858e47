using System;
using System.Reflection;

namespace PrilaTia.DynamicBinder
{
	/// <summary>
	/// Wrapper class for an instance of an object created through AssemblyBinder.CreateInstance
	/// </summary>
	public class InstanceBinder
	{
		/// <summary>
		/// Instance is the wrapped object; t is its runtime type, fixed at construction.
		/// </summary>
		private object Instance;
		private Type t;

		/// <summary>
		/// Creates a new instance binder class
		/// </summary>
		/// <param name="instance">Instance object type returned from AssemblyBinder.CreateInstance</param>
		public InstanceBinder(object instance)
		{
			Instance = instance;
			// The runtime type is cached once so every member lookup starts from the most derived
			// type.
			t = Instance.GetType();
		}

		/// <summary>
		/// Actual called constructor with args
		/// </summary>
		/// <param name="args">Argument array</param>
		public void Constructor(params object[] args)
		{
			Instance = t.InvokeMember(null,
				BindingFlags.NonPublic|BindingFlags.CreateInstance|BindingFlags.Instance|BindingFlags.Public,
				null, null, args);
		}

		/// <summary>
		/// Actual called constructor without parameters
		/// </summary>
		public void Constructor()
		{
			Instance = t.InvokeMember(null,
				BindingFlags.NonPublic|BindingFlags.CreateInstance|BindingFlags.Instance|BindingFlags.Public,
				null, null, null);
		}

		/// <summary>
		/// Allows for calling any non-static method on an instance
		/// </summary>
		/// <param name="Method">Name of method to call</param>
		/// <param name="parameters">Method arguments</param>
		/// <returns>Return value of method</returns>
		public object CallMethod(string Method, params object[] parameters)
		{
			// Overloads are resolved from the runtime types of the parameters.
			return t.InvokeMember( Method, BindingFlags.InvokeMethod | BindingFlags.Instance | 
				   BindingFlags.NonPublic | BindingFlags.Public, null, Instance, parameters );
		}

		/// <summary>
		/// Allows for getting a property on an instance
		/// </summary>
		/// <param name="Property">Property name</param>
		/// <returns>Property value</returns>
		public object GetProperty(string Property)
		{
			// Private properties declared on a base class are not visible from the derived type,
			// so the declaring type is looked up first.
			Type elementType = locateType(Property, MemberTypes.Property);

			return elementType.InvokeMember( Property, BindingFlags.GetProperty |
				   BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
				   null, Instance, null );
		}

		/// <summary>
		/// Allows for setting a property on an instance
		/// </summary>
		/// <param name="Property">Name of property</param>
		/// <param name="Value">Value to set</param>
		public void SetProperty(string Property, object Value)
		{
			Type elementType = locateType(Property, MemberTypes.Property);

			elementType.InvokeMember( Property, BindingFlags.Instance|
				   BindingFlags.NonPublic|BindingFlags.Public |BindingFlags.SetProperty,
				   null, Instance, new object[] { Value } );
		}

		/// <summary>
		/// Allows for setting a field value on an instance
		/// </summary>
		/// <param name="Field">Field name</param>
		/// <param name="Value">New value</param>
		public void SetField(string Field, object Value)
		{
			// The same base-class lookup is done for fields, so private fields inherited from a
			// parent can be set.
			Type elementType = locateType(Field, MemberTypes.Field);

			elementType.InvokeMember( Field, BindingFlags.Instance|BindingFlags.Public | 
				   BindingFlags.NonPublic | BindingFlags.SetField,
				   null, Instance, new object[]{ Value });
		}

		/// <summary>
		/// Allows for getting the value of a field on an instance
		/// </summary>
		/// <param name="Field">Name of the field to retrieve</param>
		/// <returns>Value in field</returns>
		public object GetField(string Field)
		{
			Type elementType = locateType(Field, MemberTypes.Field);

			return elementType.InvokeMember( Field, BindingFlags.Instance | BindingFlags.GetField |
				   BindingFlags.Public | BindingFlags.NonPublic,
				   null, Instance, null );
		}

		/// <summary>
		/// Returns the instance object from the InstanceBinder class
		/// </summary>
		public object BoundInstance
		{
			get
			{
				return Instance;
			}
		}

		/// <summary>
		/// Walks from the runtime type up through its base types until a level declares a member
		/// with this name and kind.
		/// </summary>
		private Type locateType(string Name, MemberTypes type)
		{
			Type baseType = t;

			MemberInfo[] mi = baseType.GetMember( Name, type, BindingFlags.NonPublic |
				BindingFlags.Public | BindingFlags.Instance );
			// The loop body is empty; all the work happens in the condition and the step, which
			// move to the parent type and search again.
			for (; mi.Length == 0 && baseType.BaseType != null;
				 baseType = baseType.BaseType,
				 mi = baseType.GetMember( Name, type, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));

			// The declaring level is returned only when exactly one match exists there. With no
			// match or with several, such as overloads, the runtime type is used instead.
			if (mi.Length == 1)
				return baseType;

			return t;
		}
	}
}
