using System;

// The compiler-generated iterator that Resources2 mixes its stream key with:
// IWrapper<T> stands for IEnumerable<T>, IValueHolder<T> for IEnumerator<T>.
internal static class GeneratedSequences
{
	internal sealed class SequenceIterator : IWrapper<int>, IValueHolder<int>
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
		bool IResource.IsActive()
		{
			if (state == 0)
			{
				index = 0;
				state = 1;
			}
			if (state != 1 || index == 4)
			{
				state = -1;
				return false;
			}
			current = (seed >> (index * 8)) & 0xFF;
			index++;
			return true;
		}

		int IValueHolder<int>.Value()
		{
			return current;
		}

		object IResource.Value()
		{
			return current;
		}

		void IResource.Release()
		{
			throw new NotSupportedException();
		}

		void IResettable.Reset()
		{
			state = -1;
		}

		IValueHolder<int> IWrapper<int>.GetResource()
		{
			SequenceIterator iterator = (state == -2 && initialThreadId == Environment.CurrentManagedThreadId) ? this : new SequenceIterator(0);
			iterator.state = 0;
			iterator.seed = SourceSeed;
			return iterator;
		}

		IResource IResourceSource.GetResource()
		{
			return ((IWrapper<int>)this).GetResource();
		}
	}
}
