using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using log4net;

namespace Selletec.ErpLink
{
	/// <summary>
	/// Represents the COM library wrapper.
	/// </summary>
	public class Library
	{
		private readonly Assembly _assembly;

		[DllImport("oleaut32.dll", CharSet = CharSet.Unicode, PreserveSig = false)]
		private static extern void LoadTypeLibEx(
			string strTypeLibName,
			RegKind regKind,
			[MarshalAs(UnmanagedType.Interface)]out object typeLib);

		/// <summary>
		/// Loads the specified library filename.
		/// </summary>
		/// <param name="assemblyFileName">Name of the assembly file.</param>
		/// <param name="assemblyNamespace">The assembly namespace.</param>
		/// <param name="libraryFileName">Name of the library file.</param>
		/// <param name="saveInteropAssembly">if set to <c>true</c> [save interop assembly].</param>
		public static Library Load(string assemblyFileName, string assemblyNamespace, string libraryFileName, bool saveInteropAssembly)
		{
			// An existing interop assembly file is loaded by name through Assembly.Load, so it
			// must be resolvable from the probing path; its directory is ignored. When there is no
			// file, the assembly is generated from the type library.
			var assembly =
				File.Exists(assemblyFileName)
					? LoadAssembly(Path.GetFileNameWithoutExtension(assemblyFileName))
					: GenerateInteropAssembly(libraryFileName, assemblyFileName, assemblyNamespace, saveInteropAssembly);

			return new Library(assembly);
		}

		/// <summary>
		/// Creates the library for specified <paramref name="interopAssembly"/>.
		/// </summary>
		/// <param name="interopAssembly">The interop assembly.</param>
		/// <exception cref="System.ArgumentNullException">Interop assemlby is not specified</exception>
		public Library(Assembly interopAssembly)
		{
			if (interopAssembly == null)
			{
				throw new ArgumentNullException("interopAssembly");
			}

			_assembly = interopAssembly;
			_log.Debug("Interop assembly loaded: " + _assembly.FullName);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Library"/> class.
		/// </summary>
		/// <param name="libraryFileName">Name of the library file.</param>
		/// <param name="assemblyNamespace">The assembly namespace.</param>
		public Library(string libraryFileName, string assemblyNamespace)
		{
			if (string.IsNullOrEmpty(libraryFileName))
			{
				throw new ArgumentNullException("libraryFileName");
			}
			if (string.IsNullOrEmpty(assemblyNamespace))
			{
				throw new ArgumentNullException("assemblyNamespace");
			}

			var assemblyName = string.Format("Interop.{0}.dll", Path.GetFileNameWithoutExtension(libraryFileName));

			// Example: "C:\x\Foo.tlb" gives the assembly name "Interop.Foo.dll". The assembly is
			// never saved in this case.
			_assembly = GenerateInteropAssembly(libraryFileName, assemblyName, assemblyNamespace, false);
		}

		/// <summary>
		/// Creates instance of component with component name.
		/// </summary>
		/// <param name="name">The component name.</param>
		/// <param name="arguments">Arguments to pass to the constructor. This array must be of the same length as params and must contain the values of the arguments to be passed to the constructor that is invoked.</param>
		public virtual object CreateComponent(string name, params object[] arguments)
		{
			var componentType = GetType(name);
			return Activator.CreateInstance(componentType, arguments);
		}

		/// <summary>
		/// Gets a type from the assembly with a given name.
		/// </summary>
		/// <param name="name">The name of the assembly type.</param>
		public Type GetType(string name)
		{
			// The lookup ignores case and throws when the type does not exist, so CreateComponent
			// never receives a null type.
			return _assembly.GetType(name, true, true);
		}

		private static Assembly GenerateInteropAssembly(string library, string assemblyFileName, string assemblyNamespace, bool saveInteropAssembly)
		{
			const TypeLibImporterFlags flags = TypeLibImporterFlags.None;

			object typeLib;
			// RegKind_None loads the type library without registering it. PreserveSig = false
			// turns a failing HRESULT into an exception.
			LoadTypeLibEx(library, RegKind.RegKind_None, out typeLib);
			if (typeLib == null)
			{
				throw new ApplicationException(string.Format("Could not load type library '{0}'", library));
			}

			var importer = new TypeLibConverter();

			var asmBuilder = importer.ConvertTypeLibToAssembly(
				typeLib,
				assemblyFileName,
				flags,
				new ConversionEventHandler(saveInteropAssembly),
				null, // by default there is no key and no public/private key pair (no assembly level restriction)
				null,
				assemblyNamespace, // assemblyNamespace
				null); // assemblyVersion

			_log.Debug("Interop assembly generated: " + asmBuilder.FullName);

			// Unless it is saved, the generated assembly exists only in memory and is generated
			// again on every load.
			if (saveInteropAssembly)
			{
				asmBuilder.Save(assemblyFileName);
			}
			return asmBuilder;
		}

		private static Assembly LoadAssembly(string assemblyName)
		{
			return Assembly.Load(assemblyName);
		}
		
		private class ConversionEventHandler : ITypeLibImporterNotifySink
		{
			private readonly bool _saveInteropAssembly;

			/// <summary>
			/// Initializes a new instance of the <see cref="ConversionEventHandler"/> class.
			/// </summary>
			/// <param name="saveInteropAssembly">if set to <c>true</c> the interop assembly will be generated.</param>
			public ConversionEventHandler(bool saveInteropAssembly)
			{
				_saveInteropAssembly = saveInteropAssembly;
			}

			/// <summary>
			/// Reports an event that occurred during type library importing.
			/// </summary>
			/// <param name="eventKind">One of the <see cref="T:System.Runtime.InteropServices.ImporterEventKind"/> values.</param>
			/// <param name="eventCode">The cause of the event.</param>
			/// <param name="eventMsg">The message associated with the event.</param>
			public void ReportEvent(ImporterEventKind eventKind, int eventCode, string eventMsg)
			{
				// Type-converted notifications are skipped because one is raised for every type
				// and would flood the log.
				if (eventKind != ImporterEventKind.NOTIF_TYPECONVERTED)
					_log.DebugFormat("[{0}] {1} (Code: 0x{2:x8})", eventKind, eventMsg, eventCode);
			}

			/// <summary>
			/// Resolves a reference to a type library by returning the appropriate assembly.
			/// </summary>
			/// <param name="typeLib">An object that represents a type library.</param>
			public Assembly ResolveRef(object typeLib)
			{
				var name = GetTypeLibName(typeLib as ITypeLib);
				var assemblyName = string.Format("{0}.dll", name);

				// recursively convert the type library to an assembly
				// and return the RCW for the RCO in both Main and Helper
				var converter = new TypeLibConverter();
				// This sink is passed on again, so nested dependencies are resolved the same way.
				// The namespace stays null, which means the library's own name is used.
				var asmBuilder = converter.ConvertTypeLibToAssembly(
					typeLib,
					assemblyName,
					TypeLibImporterFlags.None,
					this,
					null,
					null,
					null,
					null);
				if (_saveInteropAssembly)
				{
					asmBuilder.Save(assemblyName);
				}
				return asmBuilder;
			}

			private static string GetTypeLibName(ITypeLib typeLib)
			{
				if (typeLib == null)
				{
					_log.Debug("Unknown dependent type lib.");
					// A random name keeps each unknown dependency distinct, but a saved file will
					// then have a name that changes between runs.
					return Guid.NewGuid().ToString();
				}

				string name;
				string doc;
				int helpContext;
				string helpFile;
				typeLib.GetDocumentation(-1, out name, out doc, out helpContext, out helpFile);

				_log.DebugFormat("Resolving dependent type lib: {0} [Description: \"{1}\"]", name, doc);

				return name;
			}
		}

		private static readonly ILog _log = LogManager.GetLogger(typeof(Library));

		/// <summary>
		/// The values are passed to LoadTypeLibEx as integers and must keep these numbers.
		/// </summary>
		public enum RegKind
		{
			RegKind_Default = 0,
			RegKind_Register = 1,
			RegKind_None = 2
		}
	}
}
