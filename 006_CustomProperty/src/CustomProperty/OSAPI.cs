internal interface IProvider<T0> : IReaderFactory
{
	ITypedReader<T0> GetReader();
}
