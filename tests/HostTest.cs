using System;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with no saved data, input or time, and ends with no script
/// exception logged.
/// </summary>
public abstract class HostTest : IDisposable
{
	protected HostTest ()
	{
		Host.Reset ();
	}

	public virtual void Dispose ()
	{
		Assert.Empty (Host.exceptions);
	}

	protected static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}
}
