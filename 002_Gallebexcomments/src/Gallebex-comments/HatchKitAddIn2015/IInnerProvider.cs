internal interface IInnerProvider
{
    IStateHolder GetInner();
}
