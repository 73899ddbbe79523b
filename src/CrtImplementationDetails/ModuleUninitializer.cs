using System;
using System.Collections;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace CrtImplementationDetails
{
	/// <summary>
	/// Provides a container for cleanup code that shuts down the C++ environment when the application domain unloads; that is, when the main program exits, when Application.Exit is called, or when AppDomain::Unload is called.
	/// </summary>
	internal class ModuleUninitializer : Stack
	{
		/// <summary>
		/// A single lock guards the handler stack both while handlers are added and while they run,
		/// so the two never overlap.
		/// </summary>
		private static object @lock;

		internal static ModuleUninitializer _ModuleUninitializer;

		/// <summary>
		/// Adds a delegate and its parameters to a list of actions to be performed when the application domain unloads; that is, when the main program exits, when Application.Exit is called, or when AppDomain::Unload is called.
		/// </summary>
		/// <param name="handler">The delegate and its parameters to be invoked when the application domain unloads.</param>
		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool lockTaken = false;
			// The constrained region ensures the finally block, and with it Monitor.Exit, runs
			// even under asynchronous failures.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref lockTaken);
				// The delegate is prepared in advance so it can run during unload without needing
				// to be compiled then.
				RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}
		[SecurityCritical]
		static ModuleUninitializer()
		{
			@lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ModuleUninitializer" /> class.
		/// </summary>
		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			// The same handler is hooked to both DomainUnload and ProcessExit, so whichever event
			// is raised runs the cleanup.
			EventHandler handler = new EventHandler(SingletonDomainUnload);
			AppDomain.CurrentDomain.DomainUnload += handler;
			AppDomain.CurrentDomain.ProcessExit += handler;
		}
		/// <summary>
		/// Calls each registered action when the application domain unloads; that is, when the main program exits, when Application.Exit is called, or when AppDomain::Unload is called.
		/// </summary>
		/// <param name="source">The code that invoked SingletonDomainUnload.</param>
		/// <param name="arguments">Parameters that specify the behavior of module uninitializer.</param>
		[SecurityCritical]
		[PrePrepareMethod]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref lockTaken);
				// Stack enumeration gives the most recently added handler first, so cleanup runs
				// in reverse order of registration. A handler that throws stops the ones after it.
				foreach (EventHandler eventHandler in this)
				{
					eventHandler(source, arguments);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}
	}
}
