using System.Threading;

internal sealed class ItemStateHolder
{
	private int state;

	/// <summary>
	/// Reading and clearing happen in one atomic step, so each request set here is taken at most
	/// once.
	/// </summary>
	internal ItemState TakeState()
	{
		return (ItemState)Interlocked.Exchange(ref state, (int)ItemState.None);
	}

	internal void SetState(ItemState value)
	{
		Interlocked.Exchange(ref state, (int)value);
	}
}
