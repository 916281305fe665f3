internal interface IReaderFactory
{
	IValueReader GetReader();
}
