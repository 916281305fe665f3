internal partial interface IRefreshable
{
}
