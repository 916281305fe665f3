internal interface IStateHolder
{
    bool IsReady();

    object GetCurrent();

    void Reset();
}
