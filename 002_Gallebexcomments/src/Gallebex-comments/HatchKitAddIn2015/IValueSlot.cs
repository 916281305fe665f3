internal interface IValueSlot<T> : IStateHolder, IRefreshable
{
    new T GetCurrent();
}
