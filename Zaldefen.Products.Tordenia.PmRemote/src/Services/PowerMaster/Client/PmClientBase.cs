/*
 * Base client that tracks connection state and whether data acquisition is running, and raises
 * events when either changes. Acquisition is counted through a ReferenceCounter. Four named slots
 * (meter test, blinky screen, hot screen, WFG) each hold at most one handle from it, opened and
 * closed by matching protected methods under a lock on the counter. Running is reported only while
 * the client is also connected.
 */
using System;
using Zaldefen.Common.Util;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client;

public class PmClientBase {
	public PmClientBase()
	{
		this.dataAquisition.CountIncreased += (_, _) => {
		};
		this.dataAquisition.CountDecreased += (_, _) => {
		};

		// Forwards the counter's ValueChanged as DataAquisitionRunningChanged, carrying the
		// combined connected-and-running value.
		this.dataAquisition.ValueChanged += (_, _) => DataAquisitionRunningChanged?.Invoke(this, this.IsRunningDataAquisition);
	}

	private readonly ReferenceCounter dataAquisition = new();

	public bool IsConnected
	{
		get => isConnected;
		protected set
		{
			// Setting the current value again raises no events.
			if(isConnected == value) return;
			isConnected = value;
			ConnectionStatusChanged?.Invoke(this, isConnected);
			// Also raised here because IsRunningDataAquisition depends on IsConnected, so a
			// disconnect reports acquisition as stopped.
			DataAquisitionRunningChanged?.Invoke(this, IsRunningDataAquisition);
		}
	}
	/// <summary>
	/// Starts true, so a new client counts as connected until a subclass sets it otherwise.
	/// </summary>
	bool isConnected = true;

	/// <summary>
	/// Uses the ReferenceCounter directly as a bool, combined with the connection state.
	/// </summary>
	public bool IsRunningDataAquisition => IsConnected && dataAquisition;

	public event EventHandler<bool>? ConnectionStatusChanged;
	public event EventHandler<bool>? DataAquisitionRunningChanged;

	/// <summary>
	/// Throws IOException naming the calling member, filled in by CallerMemberName, when the client
	/// is not connected.
	/// </summary>
	protected void EnsureClientOpen([System.Runtime.CompilerServices.CallerMemberName] string from = null)
	{
		if (!this.IsConnected)
		{
			throw new System.IO.IOException($"Call made to {from} on closed client");
		}
	}

	protected IDisposable AquireDataAquisitionHandle()
	{
		lock (this.dataAquisition)
		{
			return this.dataAquisition.AquireHandle();
		}
	}

	IDisposable meterTestDataHandle;
	/// <summary>
	/// Returns true only when this call acquired a new handle. A second call while a handle is held
	/// changes nothing and returns false. The lock is re-entered in AquireDataAquisitionHandle,
	/// which Monitor allows on the same thread.
	/// </summary>
	protected bool OpenMeterTestDataAquisitionHandle()
	{
		lock (dataAquisition)
		{
			bool needed = meterTestDataHandle == null;
			if (meterTestDataHandle == null)
			{
				meterTestDataHandle = AquireDataAquisitionHandle();
			}
			return needed;
		}
	}

	/// <summary>
	/// Disposes the held handle and clears the slot, so a later Open acquires a fresh handle. Does
	/// nothing when no handle is held.
	/// </summary>
	protected void CloseMeterTestDataAquisitionHandle()
	{
		lock (dataAquisition)
		{
			if (meterTestDataHandle != null)
			{
				meterTestDataHandle.Dispose();
				meterTestDataHandle = null;
			}
		}
	}

	IDisposable blinkyScreenDataHandle;
	protected bool OpenBlinkyScreenDataAquisitionHandle()
	{
		lock (dataAquisition)
		{
			bool needed = blinkyScreenDataHandle == null;
			if (blinkyScreenDataHandle == null)
			{
				blinkyScreenDataHandle = AquireDataAquisitionHandle();
			}
			return needed;
		}
	}

	protected void CloseBlinkyScreenDataAquisitionHandle()
	{
		lock (dataAquisition)
		{
			if (blinkyScreenDataHandle != null)
			{
				blinkyScreenDataHandle.Dispose();
				blinkyScreenDataHandle = null;
			}
		}
	}

	IDisposable hotScreenDataHandle;
	protected bool OpenHotScreenDataAquisitionHandle()
	{
		lock (dataAquisition)
		{
			bool needed = hotScreenDataHandle == null;
			if (hotScreenDataHandle == null)
			{
				hotScreenDataHandle = AquireDataAquisitionHandle();
			}
			return needed;
		}
	}

	protected void CloseHotScreenDataAquisitionHandle()
	{
		lock (dataAquisition)
		{
			if (hotScreenDataHandle != null)
			{
				hotScreenDataHandle.Dispose();
				hotScreenDataHandle = null;
			}
		}
	}

	IDisposable wfgDataHandle;
	protected bool OpenWfgDataAquisitionHandle()
	{
		lock (dataAquisition)
		{
			bool needed = wfgDataHandle == null;
			if (wfgDataHandle == null)
			{
				wfgDataHandle = AquireDataAquisitionHandle();
			}
			return needed;
		}
	}

	protected void CloseWfgDataAquisitionHandle()
	{
		lock (dataAquisition)
		{
			if (wfgDataHandle != null)
			{
				wfgDataHandle.Dispose();
				wfgDataHandle = null;
			}
		}
	}
}
