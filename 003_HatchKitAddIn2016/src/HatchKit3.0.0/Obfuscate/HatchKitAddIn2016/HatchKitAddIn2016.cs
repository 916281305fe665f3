using System.Runtime.CompilerServices;

internal interface IEntryProvider<T> : IValueProvider
{
    IEntrySource<T> CreateState();
}

internal interface IEntrySource<T> : IRefreshable, IStatefulItem
{
    [SpecialName]
    T ReadValue();
}

internal partial interface IRefreshable
{
    void Refresh();
}

internal interface IValueProvider
{
    IStatefulItem CreateState();
}

internal interface IStatefulItem
{
    bool IsReady();
    object ReadValue();
    void Reset();
}
