/*
 * Holds a fixed table of 16 channel entries and exposes them as a read-only list. Each entry is
 * created with its index and a back-reference to the table.
 */
using System.Diagnostics;
using ObveDex.Model;

namespace ObveDex.Data.Model.Services;

public class AdbTable : IReadOnlyList<AdbTable.AdbEntry>
{
	private readonly AdbEntry[] entries;

	public int Count => entries.Count();
	public AdbEntry this[int index] => entries[index];

	public AdbTable()
	{
		entries = new AdbEntry[16];

		for (int i = 0; i < entries.Length; i++)
		{
			entries[i] = new AdbEntry(this, i);
		}
	}

	internal void Configure(int channel, string label, int baseChannel, int refChannel) { }

	public IEnumerator<AdbEntry> GetEnumerator()
	{
		return entries.AsEnumerable().GetEnumerator();
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return entries.GetEnumerator();
	}

	/// <summary>
	/// The debugger view shows the index, base and reference channels padded to two columns,
	/// followed by the label.
	/// </summary>
	[DebuggerDisplay("[{Index,2} {Base,2} {Reference,2} {Label}]")]
	public class AdbEntry
	{
		public int Index { get; }
		public AdbTable Parent { get; }
		public InputLabel Label { get; private set; }
		public int Base { get; private set; }
		public int Reference { get; private set; }

		internal AdbEntry(AdbTable parent, int index)
		{
			Parent = parent;
			Index = index;
		}

		/// <summary>
		/// Sets the label, parsed through InputLabel.Parse, along with the base and reference
		/// channel numbers. These properties have private setters, so only this method changes
		/// them.
		/// </summary>
		internal void Configure(string label, int baseChannel, int refChannel)
		{
			Label = InputLabel.Parse(label);
			Base = baseChannel;
			Reference = refChannel;
		}
	}
}
