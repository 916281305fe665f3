internal interface ISourceProvider<T> : IInnerProvider
{
    new IValueSlot<T> GetInner();
}
