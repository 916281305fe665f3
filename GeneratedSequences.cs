using System;
using System.Collections;
using System.Collections.Generic;

// The compiler-generated iterator that Resources2 mixes its stream key with.
internal static class GeneratedSequences
{
	/// <summary>
	/// Set SourceSeed before enumerating. GetEnumerator copies it into seed, so changing it later
	/// does not affect an enumeration already running.
	/// </summary>
	internal sealed class SequenceIterator : IEnumerable<int>, IEnumerator<int>
	{
		private int state;

		private int current;

		private int seed;

		private int index;

		private readonly int initialThreadId;

		public int SourceSeed;

		public SequenceIterator(int state)
		{
			this.state = state;
			initialThreadId = Environment.CurrentManagedThreadId;
		}

		// yields the four bytes of the seed, low byte first
		bool IEnumerator.MoveNext()
		{
			if (state == 0)
			{
				index = 0;
				state = 1;
			}
			// Once four values are out or Dispose has run, state is -1 and every later call
			// returns false.
			if (state != 1 || index == 4)
			{
				state = -1;
				return false;
			}
			// For example, a seed of 0x01020304 gives 4, 3, 2, then 1.
			current = (seed >> (index * 8)) & 0xFF;
			index++;
			return true;
		}

		int IEnumerator<int>.Current
		{
			get { return current; }
		}

		object IEnumerator.Current
		{
			get { return current; }
		}

		void IEnumerator.Reset()
		{
			throw new NotSupportedException();
		}

		void IDisposable.Dispose()
		{
			state = -1;
		}

		IEnumerator<int> IEnumerable<int>.GetEnumerator()
		{
			// Only the first enumeration, on the thread that built this object with state -2,
			// reuses it. Any other call gets a fresh iterator, so two enumerations never share
			// index or seed.
			SequenceIterator iterator = (state == -2 && initialThreadId == Environment.CurrentManagedThreadId) ? this : new SequenceIterator(0);
			iterator.state = 0;
			iterator.seed = SourceSeed;
			return iterator;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<int>)this).GetEnumerator();
		}
	}
}
