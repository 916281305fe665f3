internal partial interface IStateHolder
{
    object GetCurrent();
}
