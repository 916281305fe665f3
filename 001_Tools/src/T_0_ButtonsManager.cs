internal interface IUpdatable
{
	void Refresh();
}
internal interface IValueSource<T> : IStateProvider
{
	new IValueProvider<T> GetState();
}
internal interface IStateProvider
{
	IStateHolder GetState();
}

internal partial interface IStateHolder
{
	bool IsReady();
	object GetValue();
	void Reset();
}
internal interface IValueProvider<T> : IUpdatable, IStateHolder
{
	[System.Runtime.CompilerServices.SpecialName]
	new T GetValue();
}
