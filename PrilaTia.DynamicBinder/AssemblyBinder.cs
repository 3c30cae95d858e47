using System;
using System.IO;
using System.Reflection;

namespace PrilaTia.DynamicBinder
{
	/// <summary>
	/// Wrapper representing a single wild assembly
	/// </summary>
	public class AssemblyBinder
	{
		private Assembly asm;

		/// <summary>
		/// Constructs a new AssemblyBinder with a specified assembly from a file
		/// </summary>
		/// <param name="assemblyPath">File path to the .NET assembly</param>
		public AssemblyBinder(string assemblyPath)
		{
			// LoadFrom loads by path, so types are then looked up only in this assembly by their
			// full names.
			asm = Assembly.LoadFrom( assemblyPath );
		}

		/// <summary>
		/// Wraps an assembly that is already loaded, for callers that loaded it some other way.
		/// </summary>
		public AssemblyBinder(Assembly a)
		{
			asm = a;
		}

		/// <summary>
		/// Returns a wrapper around an instance of a type in an assembly
		/// </summary>
		/// <param name="InstanceType">Name of the type to instantiate</param>
		/// <returns>Instance of type wrapped in an InstanceBinder class</returns>
		public InstanceBinder CreateInstance(string InstanceType)
		{
			// Reflection wraps any exception thrown inside a constructor, so the inner one is
			// rethrown to show the constructor's own error. Other errors, such as an unknown type
			// name, come out as they are.
			try
			{
				  // An uninitialized object of the type only gives the binder its type.
				  InstanceBinder i = new InstanceBinder( System.Runtime.Serialization.FormatterServices.GetUninitializedObject(asm.GetType(InstanceType, true, true)) );
				  // The parameterless constructor then builds the instance that is kept, so it runs
				  // once.
				  i.Constructor();
				  return i;
			}
			catch(TargetInvocationException x)
			{
				throw x.InnerException;
			}

		}

		/// <summary>
		/// Returns a wrapper around an instance of a type in an assembly
		/// </summary>
		/// <param name="InstanceType">Name of the type to instantiate</param>
		/// <param name="args">Array of constructor arguments</param>
		/// <returns>Instance of type wrapped in an InstanceBinder class</returns>
		public InstanceBinder CreateInstance(string InstanceType, params object[] args)
		{
			// Construction errors are unwrapped here the same way as in the parameterless
			// overload.
			try
			{
				// An uninitialized object of the type only gives the binder its type.
				InstanceBinder i = new InstanceBinder( System.Runtime.Serialization.FormatterServices.GetUninitializedObject(asm.GetType(InstanceType, true, true)) );
				// The instance is then replaced by the one that the constructor matching the args
				// builds.
				i.Constructor(args);
				return i;
			}
			catch(TargetInvocationException x)
			{
				throw x.InnerException;
			}
		}

		#region Static Method
		/// <summary>
		/// Calls a static member in the local assembly
		/// </summary>
		/// <param name="type">Name of the type to call</param>
		/// <param name="Method">Name of the static method to call</param>
		/// <param name="Value">Value to pass to the first value in the method argument list.</param>
		/// <returns>Returns the return value from the static assembly member</returns>
		public object CallStaticMethod(string type, string Method, object Value)
		{
			// GetType is called with throwOnError true, so an unknown type name throws instead of
			// returning null. Value is always passed as the single argument, so only one-argument
			// static methods bind.
			return asm.GetType(type, true)
				.InvokeMember( Method,
							   BindingFlags.InvokeMethod | BindingFlags.Static |
							   BindingFlags.NonPublic | BindingFlags.Public,
							   null, null, new object[] { Value } );
		}
		#endregion

		#region Static Property

		/// <summary>
		/// Allows for setting a static property value in the loaded assembly.
		/// </summary>
		/// <param name="type">Name of the type to call</param>
		/// <param name="Property">Name of the static property to call</param>
		/// <param name="Value">Value of the property</param>
		public void SetStaticProperty(string type, string Property, object Value)
		{
			// Private and public static setters are both reachable because NonPublic and Public
			// are combined.
			asm.GetType(type, true)
				.InvokeMember(Property, BindingFlags.SetProperty |
				BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic,
				null, null, new object[]{ Value });
		}

		/// <summary>
		/// Allows for getting a property value out of the loaded assembly
		/// </summary>
		/// <param name="type">Name of the type to call</param>
		/// <param name="Property">Name of the static property to call</param>
		/// <returns>Returns the property value from the requested type</returns>
		public object GetStaticProperty(string type, string Property)
		{
			// No arguments are passed, so indexed static properties cannot be read this way.
			return asm.GetType( type, true )
				.InvokeMember( Property, BindingFlags.GetProperty |
				BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic,
				null, null, null);
		}
		#endregion

		#region Static Fields

		/// <summary>
		/// Allows for setting a field in an assembly
		/// </summary>
		/// <param name="type">Name of the type to call</param>
		/// <param name="Field">Name of the static field to set the value of</param>
		/// <param name="Value">New value</param>
		public void SetStaticField( string type, string Field, object Value )
		{
			// Static fields of any visibility are written, including private ones.
			asm.GetType( type, true)
				.InvokeMember( Field, BindingFlags.SetField | BindingFlags.Public |
				BindingFlags.Static | BindingFlags.NonPublic,
				null, null, new object[] { Value } );
		}

		/// <summary>
		/// Allows for getting the value of a field in an assembly
		/// </summary>
		/// <param name="type">Name of the type to call</param>
		/// <param name="Field">Name of the static field to get the value of</param>
		/// <returns>Value in field</returns>
		public object GetStaticField( string type, string Field )
		{
			return asm.GetType( type, true)
				.InvokeMember( Field, BindingFlags.GetField | BindingFlags.Public |
								BindingFlags.Static | BindingFlags.NonPublic,
				null, null, null );
		}
		#endregion

		/// <summary>
		/// Determines whether the request type is a child of the base specified in BaseType
		/// </summary>
		/// <param name="type">Name of type to validate</param>
		/// <param name="BaseType">Type to test parent heirarchy against</param>
		/// <returns>Returns the value "true" if the type is a child of the model type.</returns>
		public bool ValidateType(string type, Type BaseType)
		{
			// Only the immediate parent is compared, so a grandparent type or an interface never
			// counts as a match.
			Type t = asm.GetType( type, true).BaseType;
			if(t == BaseType)
				return true;
			return false;
		}

		/// <summary>
		/// Returns a type from the current assembly
		/// </summary>
		/// <param name="name">Name of the type to return</param>
		/// <returns>Type from assembly or null</returns>
		public Type GetType(string name)
		{
			// Unlike the other lookups, this overload returns null for an unknown name instead of
			// throwing.
			return(asm.GetType( name ));
		}

		/// <summary>
		/// Returns an enum from the current assembly
		/// </summary>
		/// <param name="EnumName">Name of the enum to return</param>
		/// <returns>Specified enum type</returns>
		public Type GetEnum(string EnumName)
		{
			// Only enum types are returned; an unknown name or any other type yields null.
			Type t = asm.GetType( EnumName );
			if(t == null || t.IsEnum == false)
				return null;
			return t;
		}
	}
}
